"""Bootloader mode of the device stand-in: plays the radio module being flashed by the flashing
manager, and the modules it reaches over the air.

The attached module is of one kind (--kind):
  ze    ZigBee ZE module: "+++" -> 0D, then the binary commands of command mode (active mode,
        channel 15, get MAC, data mode, enter bootloader 01 FF / 02 FF 01); in its bootloader it
        answers the 94-byte version query with its version (--version 01.07);
  xe    NE/ME/LE module in AT mode: "+++" -> OK, ATBL / m00ATBL (also stuffed AB..CD) -> OK and
        into its bootloader, AT/V -> its firmware line; its family (--family GC) is reported when
        flashing;
  tiny  a Tiny module, always in its bootloader.
It starts as an application module, or in its bootloader with --bootloader. For flashing over the
air it holds --remotes simulated modules (serial numbers or MAC addresses); --failing N of them
stop answering after the first page, --lossy N never store page 1.

The flash phase is the project's own page protocol spoken by stubs/flash/srflash.c (the stand-in
of the maker's flashing libraries): frames A5 op lenLo lenHi payload sum, reply op + 0x80:
enter (45), page (57), done (44), escape (58). Pages received are counted per module; "done"
gives each module's code (00 all pages, 0B pages missing, AA stopped answering, CC source is not
the attached module). With --record FILE each finished module is written there as a line
  done <address> pages=<received> of=<announced> code=<hex>
The options may also come from the environment variable ZENTANEX_BOOTLOADER (for stubs/start):
  ZENTANEX_BOOTLOADER="--kind ze --version 01.07" stubs/start bootloader --port /dev/ttyUSB10
"""
import argparse
import os

from standin import Device

KIND_XE = 3
KIND_ZEXX = 4


class Module:
    def __init__(self, address, text):
        self.address = address      # as it travels in the page protocol
        self.text = text            # as the window shows it
        self.pages = set()
        self.failing = False
        self.lossy = False
        self.stopped = False


class Mode(Device):
    def __init__(self, options):
        Device.__init__(self, options)
        parser = argparse.ArgumentParser(prog="bootloader mode")
        parser.add_argument("--kind", choices=["ze", "xe", "tiny"], default="xe")
        parser.add_argument("--family", default="GC")
        parser.add_argument("--version", default="01.07")
        parser.add_argument("--bootloader", action="store_true")
        parser.add_argument("--remotes", type=int, default=3)
        parser.add_argument("--failing", type=int, default=0)
        parser.add_argument("--lossy", type=int, default=0)
        parser.add_argument("--record")
        args = parser.parse_args(os.environ.get("ZENTANEX_BOOTLOADER", "").split() + options.extra)
        self.args = args
        self.kind = args.kind
        self.bootloader = args.bootloader or args.kind == "tiny"
        self.command = False
        self.data = False
        self.buf = b""
        self.session = []
        self.source_ok = True
        if self.kind == "ze":
            self.me = Module(bytes.fromhex("0013A20040000001")[::-1], "0013A20040000001")
            self.remotes = [Module(bytes.fromhex("0013A200400000%02X" % (0x10 + i))[::-1],
                                   "0013A200400000%02X" % (0x10 + i)) for i in range(args.remotes)]
        elif self.kind == "tiny":
            self.me = Module(b"TINY0001", "TINY0001")
            self.remotes = []
        else:
            self.me = Module(b"10000000001", "10000000001")
            self.remotes = [Module(b"2000000%04d" % (i + 1), "2000000%04d" % (i + 1)) for i in range(args.remotes)]
        for module in self.remotes[len(self.remotes) - args.failing:] if args.failing else []:
            module.failing = True
        for module in self.remotes[:args.lossy]:
            module.lossy = True

    # ---- input: one command at a time, split by its own shape ----

    def received(self, data):
        self.buf += data
        while self.buf:
            used = self.take(self.buf)
            if used == 0:
                break
            self.buf = self.buf[used:]

    def take(self, b):
        if b[0] == 0xA5:
            if len(b) < 4:
                return 0
            end = 5 + (b[2] | (b[3] << 8))
            if len(b) < end:
                return 0
            self.frame(b[:end])
            return end
        if self.kind == "xe":
            return self.take_at(b)
        if self.kind == "ze":
            return self.take_zigbee(b)
        return 1

    def take_at(self, b):
        if b.startswith(b"+++") or b.startswith(b"\xff+++"):
            self.command = True
            self.send(b"OK\r")
            return 3 if b[0] == 0x2B else 4
        if b[0] == 0xAB:
            end = b.find(b"\xcd")
            if end < 0:
                return 0
            line = b[1:end].replace(b"\xef\xac", b"\xab").replace(b"\xef\xce", b"\xcd").replace(b"\xef\xef", b"\xef")
            reply = self.at_line(line.rstrip(b"\r"))
            if reply:
                body = reply.replace(b"\xef", b"\xef\xef").replace(b"\xab", b"\xef\xac").replace(b"\xcd", b"\xef\xce")
                self.send(b"\xab" + body + b"\xcd")
            return end + 1
        end = b.find(b"\r")
        if end < 0:
            return 0 if len(b) < 64 else len(b)
        reply = self.at_line(b[:end])
        if reply:
            self.send(reply)
        return end + 1

    def at_line(self, line):
        if line == b"ATBL":
            self.bootloader = True
            return b"OK\r"
        if line == b"m00ATBL":
            self.bootloader = True
            return b"n00OK\r"
        if line == b"AT/V":
            return b"%s FW V1.0.0\r" % self.args.family.encode()
        return b"ERROR\r"

    def take_zigbee(self, b):
        if b.startswith(b"+++"):
            if not self.bootloader:
                self.command = True
                self.data = False
                self.send(b"\x0d")
            return 3
        if b[0] == 0xCC:
            if len(b) < 94:
                return 0
            if self.bootloader:
                major, minor = (int(x) for x in self.args.version.split("."))
                reply = bytearray(93)
                reply[0:3] = b"\xcc\x24\x00"
                reply[3:11] = self.me.address
                reply[27] = major
                reply[28] = minor
                self.send(bytes(reply))
            return 94
        if len(b) < b[0] + 1:
            return 0
        frame = b[:b[0] + 1]
        if self.command and not self.bootloader:
            self.zigbee_command(frame)
        return len(frame)

    def zigbee_command(self, frame):
        if frame == b"\x04\x12\x08\x01\x00":
            self.send(b"\x03\x13\x00\x08")
        elif frame == b"\x05\x12\x01\x02\x00\x10":
            self.send(b"\x03\x13\x00\x01")
        elif frame == b"\x02\x14\x6f":
            self.send(b"\x0c\x15\x00\x6f\x08" + self.me.address[::-1])
        elif frame == b"\x01\x00":
            self.command = False
            self.data = True
            self.send(b"\x02\x00\x00")
        elif frame == b"\x01\xff":
            self.bootloader = True
            self.send(b"\x02\xff\x00")
        elif frame == b"\x02\xff\x01":
            self.bootloader = True
            self.send(b"\x03\xff\x00\x02")

    # ---- the page protocol ----

    def reply(self, op, payload):
        frame = bytes([0xA5, op + 0x80, len(payload) & 0xFF, len(payload) >> 8]) + payload
        self.send(frame + bytes([sum(frame) & 0xFF]))

    def frame(self, frame):
        op, payload = frame[1], frame[4:-1]
        if sum(frame[:-1]) & 0xFF != frame[-1]:
            if op == 0x57:
                self.reply(op, bytes([0x03] * len(self.session)))
            return
        if op == 0x45:
            self.enter(payload)
        elif op == 0x57:
            self.page(payload[0] | (payload[1] << 8))
        elif op == 0x44:
            self.done(payload[0] | (payload[1] << 8))
        elif op == 0x58:
            if payload == b"0" * 11 and self.bootloader:
                self.bootloader = False
            self.reply(op, b"\x00")

    def enter(self, payload):
        kind = payload[0]
        wanted = payload[-2] | (payload[-1] << 8)
        target = payload[1:-2]
        self.source_ok = True
        own_kind = {"ze": (0, 1, KIND_ZEXX), "tiny": (2,), "xe": (KIND_XE,)}[self.kind]
        if kind == KIND_XE:
            local, broadcast = target == b"0" * 11, target == b"1" * 11
        elif kind == KIND_ZEXX:
            local, broadcast = target[:8] == bytes(8), target[:8] == b"\xff" * 8
        else:
            local, broadcast = True, False
        if local:
            if not self.bootloader or kind not in own_kind:
                return      # no bootloader running: no answer
            modules = [self.me]
        else:
            if kind == KIND_ZEXX:
                if not self.data:
                    return  # the attached ZigBee module relays only in data mode
                self.source_ok = target[8:] == self.me.address
                address = target[:8]
            else:
                address = target
            modules = self.remotes[:wanted] if broadcast else [m for m in self.remotes if m.address == address]
        for module in modules:
            module.pages = set()
            module.stopped = False
        self.session = modules
        family = {"ze": b"ZE", "tiny": b"TY", "xe": self.args.family.encode()[:2]}[self.kind]
        self.reply(0x45, (family if modules else b"\0\0") + bytes([len(modules) & 0xFF, len(modules) >> 8])
                   + b"".join(m.address for m in modules))

    def page(self, number):
        status = []
        for module in self.session:
            if module.failing and module.pages:
                module.stopped = True
            if module.stopped or (module.lossy and number == 1):
                status.append(0xFF)
            else:
                module.pages.add(number)
                status.append(0x00)
        self.reply(0x57, bytes(status))

    def done(self, announced):
        out = b""
        for module in self.session:
            if module.stopped:
                code = 0xAA
            elif not self.source_ok:
                code = 0xCC
            elif len(module.pages) < announced:
                code = 0x0B
            else:
                code = 0x00
            out += module.address + bytes([code])
            if self.args.record:
                with open(self.args.record, "a") as f:
                    f.write("done %s pages=%d of=%d code=%02X\n" % (module.text, len(module.pages), announced, code))
        if self.session == [self.me] and out[-1] == 0:
            self.bootloader = self.kind == "tiny"   # the new application starts
        self.reply(0x44, out)
