#!/usr/bin/env python3
"""Stand-in for the serial device (not the real unit): a pseudo-terminal that answers the
program's line protocol for one model.

    device.py [MODEL] [LINK]

MODEL is 0091 (the RS-232/ReBus bridge, the default), 0100 or 01B1 (ReBus3 units). LINK is the
name under which the pseudo-terminal's slave side is linked; by default the first free
/dev/ttyUSB<n>. Lines end with "\\r"; an empty line gets no answer. It runs until it is ended,
then removes the link.

Bridge (0091): registers 0 to F, register 0 holding the address (01 at start). A write to
register F that sets bit 0 runs the ReBus command held in registers 8 (mode), 9 (number) and
A (data); for modes 10 to 12 it leaves the 16-bit result number * 256 + data * 16 + mode in
registers B (low byte) and C (high byte), then clears bit 0.

ReBus3 units (0100, 01B1): units 01, 02 and 03 on the bus, each with state, alarm, timbre,
volume and model codes, answer frames "!" + address + data + mode with "*" + hex + "\\r".
"""
import os
import re
import signal
import sys
import tty

MODEL = sys.argv[1] if len(sys.argv) > 1 else "0091"
START_REGISTERS = [0x01] + [0x00] * 15
# state, alarm, timbre, volume, model code of each unit on the ReBus3 line
UNITS = {0x01: [0, 0, 1, 3, 1], 0x02: [0, 1, 2, 5, 1], 0x03: [1, 0, 1, 7, 2]}


def free_link():
    n = 0
    while os.path.lexists("/dev/ttyUSB%d" % n):
        n += 1
    return "/dev/ttyUSB%d" % n


class Bridge:
    def __init__(self):
        self.registers = list(START_REGISTERS)

    def answer(self, line):
        address = "%02X" % self.registers[0]
        m = re.fullmatch(r"\$([0-9A-F]{2})(SN|SR|[0-9A-F]{2})", line)
        if m:
            target, rest = m.groups()
            if rest == "SN":
                return "!%sSN0091" % address if target in (address, "00") else None
            if rest == "SR":
                if target != address:
                    self.registers = list(START_REGISTERS)
                return None
            return "!%s" % rest if target == "00" and rest == address else None
        m = re.fullmatch(r"&([0-9A-F]{2})R([0-9A-F])L", line)
        if m:
            target, r = m.group(1), int(m.group(2), 16)
            return "!%sR%XL%02X" % (address, r, self.registers[r]) if target == address else None
        m = re.fullmatch(r"#([0-9A-F]{2})R([0-9A-F])([MSCX])([0-9A-F]{2})", line)
        if m:
            target, r, op, value = m.group(1), int(m.group(2), 16), m.group(3), int(m.group(4), 16)
            if target not in (address, "00"):
                return None
            old = self.registers[r]
            new = {"M": value, "S": old | value, "C": old & value, "X": old ^ value}[op]
            self.registers[r] = new
            if r == 0xF and new & 1:
                self.run()
            return "!%sR%X%s%02X" % (address, r, op, self.registers[r]) if target == address else None
        return "?"

    def run(self):
        mode, number, data = self.registers[8], self.registers[9], self.registers[0xA]
        if 10 <= mode <= 12:
            result = (number * 256 + data * 16 + mode) & 0xFFFF
            self.registers[0xB], self.registers[0xC] = result & 0xFF, result >> 8
        self.registers[0xF] &= 0xFE


class ReBus3:
    def answer(self, line):
        if line.startswith("$"):
            return "!01SN" + MODEL if line == "$01SN" else None
        m = re.fullmatch(r"!([0-9A-F]{2})([0-9A-F])([0-9A-F])", line)
        if not m:
            return "?"
        address, data, mode = int(m.group(1), 16), int(m.group(2), 16), int(m.group(3), 16)
        unit = UNITS.get(address)
        if mode == 0:
            return "*%X" % unit[data] if unit and data <= 4 else "*"
        if mode == 1:
            block = address & 0xF0
            if data in (0, 1, 2, 3):
                flags = 0
                for n in range(16):
                    u = UNITS.get(block | n)
                    if u and (data >= 2 or u[1]):
                        flags |= 1 << n
                return "*%04X" % flags
            return "*" + MODEL if data == 4 else "*"
        if mode in (2, 3, 11):
            index = {2: 2, 3: 3, 11: 4}[mode]
            for a, u in UNITS.items():
                if address in (0, a):
                    u[index] = data
        return "*"


def main():
    link = sys.argv[2] if len(sys.argv) > 2 else free_link()
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    device = Bridge() if MODEL == "0091" else ReBus3()
    buffer = b""
    try:
        print(link, flush=True)
        while True:
            buffer += os.read(master, 256)
            while b"\r" in buffer:
                raw, buffer = buffer.split(b"\r", 1)
                line = raw.decode("ascii", "replace").strip()
                reply = device.answer(line) if line else None
                if reply is not None:
                    os.write(master, (reply + "\r").encode("ascii"))
    finally:
        os.remove(link)


if __name__ == "__main__":
    main()
