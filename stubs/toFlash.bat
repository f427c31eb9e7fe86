#!/bin/sh
# Stand-in for the external flash programmer that the firmware update wizard runs with the
# board's port name: it records the port it was given in toFlash.log in its working directory.
echo "$1" >> toFlash.log
