#!/usr/bin/env python3
"""Stand-in for the TLC59xx demo board (a device), for tests and the example.

It opens a pseudo-terminal, links its slave end as the port name (COM5 by default) in the working
directory and announces itself to the WMI stand-in by writing "TUSB3410 UART EVM (COM5)" to
Win32_PnPentity.wmi there. It reads 6-byte frames (command, Data1 MSB, Data1 LSB, Data2 MSB,
Data2 LSB, command), keeps what the write commands set and answers each request (0x80-0x8A) at
once with command, source id, target id, data MSB, data LSB, command. SIGTERM removes the link and
the announcement.

usage: board_emulator.py [PORT] [--ic CODE] [--no-firmware]
"""
import argparse
import os
import pty
import signal
import sys
import tty

parser = argparse.ArgumentParser()
parser.add_argument("port", nargs="?", default="COM5")
parser.add_argument("--ic", type=int, default=44, help="IC code that request 0x84 answers")
parser.add_argument("--no-firmware", action="store_true", help="answer nothing, as a board without firmware")
args = parser.parse_args()

ANNOUNCEMENT = "Win32_PnPentity.wmi"
# Requests that read back what a write command set under the same Data1.
READ_OF = {0x80: 0x08, 0x83: 0x09, 0x8A: 0x15}

master, slave = pty.openpty()
# The slave end stays open here, or the master reads EIO whenever the driver closes the port.
tty.setraw(slave)
if os.path.lexists(args.port):
    os.remove(args.port)
os.symlink(os.ttyname(slave), args.port)
with open(ANNOUNCEMENT, "w") as announcement:
    announcement.write("TUSB3410 UART EVM (%s)\n" % args.port)


def stop(*_):
    for path in (args.port, ANNOUNCEMENT):
        if os.path.lexists(path):
            os.remove(path)
    sys.exit(0)


signal.signal(signal.SIGTERM, stop)
signal.signal(signal.SIGINT, stop)

stored = {}    # (write command, Data1) -> Data2
last = {}      # write command -> its last Data1


def answer(command, data1):
    if command in READ_OF:
        return stored.get((READ_OF[command], data1), 0)
    return {
        0x82: last.get(0x07, 0),                   # frame count
        0x84: args.ic,                             # IC code
        0x85: 2,                                   # firmware version
        0x87: 0 if last.get(0x0B, 0) else 1,       # direction: forward is set as 0
        0x88: last.get(0x0C, 0),                   # run (0) or pause (1)
        0x89: 3,                                   # firmware build
    }.get(command, 0)                              # 0x86 chip status: no fault


pending = b""
while True:
    pending += os.read(master, 256)
    while len(pending) >= 6:
        if pending[0] != pending[5]:
            pending = pending[1:]                  # out of step: look for the next frame
            continue
        frame, pending = pending[:6], pending[6:]
        command, data1, data2 = frame[0], frame[1] << 8 | frame[2], frame[3] << 8 | frame[4]
        if args.no_firmware:
            continue
        if 0x80 <= command <= 0x8A:
            value = answer(command, data1)
            os.write(master, bytes([command, 1, 0, value >> 8 & 0xFF, value & 0xFF, command]))
        else:
            stored[(command, data1)] = data2
            last[command] = data1
