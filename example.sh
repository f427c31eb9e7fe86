#!/bin/sh
# Starts the example against the board emulator of stubs/, with the serial-line shim preloaded.
# Options go to the emulator: ./example.sh --no-firmware, or ./example.sh --ic 43.
set -e
cd "$(dirname "$0")"
root=$(pwd)
gcc -shared -fPIC -o stubs/serialshim.so stubs/serialshim.c -ldl
dotnet build examples/TLC59xx.Example.csproj
cd examples/bin/Debug/net48
python3 board_emulator.py COM5 "$@" &
emulator=$!
trap 'kill $emulator' EXIT
while [ ! -e Win32_PnPentity.wmi ]; do sleep 0.1; done
LD_PRELOAD="$root/stubs/serialshim.so" MONO_IOMAP=all mono TLC59xx.Example.exe
