#!/usr/bin/env python3
"""Stand-in for the TM203 Lux/FC light meter, a device these machines lack.

Opens a pseudo-terminal, links it in the current folder under the port name given as the
first argument (COM3 by default) and answers the meter's serial protocol, as frmMain uses
it, from the memory file given as the second argument (meter.txt beside this file by
default). The commands change that state while it runs; the file is not written back.
"""
import os
import signal
import sys
import time
import tty

FC_PER_LUX = 0.0929


class Meter:
    def __init__(self, path):
        self.status, self.battery, self.reading = 0, 9000, 0.0
        self.clock, self.zone, self.interval = "000101000000", 1, 1
        self.groups = []  # [start yyMMddHHmmss, interval, zone, [readings]]
        for line in open(path):
            words = line.split()
            if not words:
                continue
            key, values = words[0], words[1:]
            if key == "group":
                self.groups.append([values[0], int(values[1]), int(values[2]),
                                    [float(v) for v in values[3:]]])
            elif key == "clock":
                self.clock = values[0]
            elif key == "reading":
                self.reading = float(values[0])
            else:
                setattr(self, key, int(values[0]))
        self.set_clock(self.clock)
        self.next_record = 0

    def set_clock(self, stamp):
        self.clock_set = time.mktime(time.strptime(stamp, "%y%m%d%H%M%S"))
        self.clock_at = time.monotonic()

    def records(self):
        return [value for group in self.groups for value in group[3]]

    def answer(self, command):
        """The reply to one command ("[...]" or "!"), or None when the meter does not know it."""
        if command == "!":
            records = self.records()
            if self.next_record >= len(records):
                return None
            self.next_record += 1
            return ("%.1f" % records[self.next_record - 1]).rjust(7)[-7:] + "\r"
        name, _, argument = command[1:-1].partition(",")
        if name == "?":
            value = "TM203"
        elif name == "v":
            value = self.battery
        elif name == "f":
            value = "%03d" % self.status
        elif name == "a":
            value = len(self.groups)
        elif name == "s":
            value = len(self.records())
        elif name == "i":
            value = self.interval
        elif name == "z":
            value = self.zone
        elif name == "R":
            value = round(self.reading * FC_PER_LUX, 2) if self.status & 0x08 else self.reading
        elif name == "j":
            now = self.clock_set + time.monotonic() - self.clock_at
            value = time.strftime("%y%m%d%H%M%S", time.localtime(now))
        elif name == "b":
            number = int(argument)
            if not 1 <= number <= len(self.groups):
                return None
            first = sum(len(group[3]) for group in self.groups[:number - 1]) + 1
            start, interval, zone, readings = self.groups[number - 1]
            value = "%d,%d,%d,%d,%s,%d" % (number, first, first + len(readings) - 1,
                                          interval, start, zone)
        elif name in ("F", "I", "Z", "J", "P") and argument.isdigit():
            if name == "F":
                self.status = int(argument)
            elif name == "I":
                self.interval = int(argument)
            elif name == "Z":
                self.zone = int(argument)
            elif name == "J":
                self.set_clock(argument)
            else:
                self.next_record = int(argument) - 1
            return command + "\r"
        elif name == "Era":
            self.groups = []
            return command + "\r"
        else:
            return None
        return "[%s,%s]\r" % (name, value)


def main():
    port = sys.argv[1] if len(sys.argv) > 1 else "COM3"
    memory = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(__file__), "meter.txt")
    meter = Meter(memory)
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(port):
        os.remove(port)
    os.symlink(os.ttyname(slave), port)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    try:
        command = ""
        while True:
            for c in os.read(master, 256).decode("ascii", "replace"):
                if c == "!" and not command:
                    reply = meter.answer("!")
                elif c == "[" or command:
                    command = "[" if c == "[" else command + c
                    if c != "]":
                        continue
                    reply, command = meter.answer(command), ""
                else:
                    continue
                if reply:
                    os.write(master, reply.encode("ascii"))
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(port)


if __name__ == "__main__":
    main()
