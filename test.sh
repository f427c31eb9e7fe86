#!/bin/sh
# Builds everything and runs the tests under Xvfb, with the serial-line shim of stubs/ preloaded.
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/serialshim.so stubs/serialshim.c -ldl
dotnet build TLC59xx.sln
LD_PRELOAD="$PWD/stubs/serialshim.so" MONO_IOMAP=all xvfb-run -a dotnet test tests --no-build
