"""Mode sone: stands in for the S-One radio module (the AT command set the S-One console, wizard and
SigFox forms speak over the serial line).

Starts in data mode; "+++" enters command mode. Holds the module's registers (the set depends on the
firmware family and variant given by --fw), answers AT/V from --fw and ATS192? from --serial-number,
stores written registers and reads them back, records the line settings written to 210-216 (a pty
has no line to switch), restores factory values on ATR, leaves command mode on ATO / ATX. A module
whose firmware is GP with variant S03 also takes the SigFox commands AT$SB, AT$SF and framed payloads
(A5 LEN TYPE SEQ PAYLOAD SUM_lo SUM_hi 5A), keeps what it sent, and lists it on AT/L.
Every answer is one burst ending in one CR.

    python3 standin.py --mode sone --port /dev/ttyUSB5 [--fw GC.S01.01.00.B1.00.00.01]
"""
import argparse

from standin import Device

BAUD = {"0": 300, "1": 1200, "2": 2400, "3": 4800, "4": 9600, "5": 19200, "6": 38400, "7": 57600,
        "8": 115200}
FACTORY_LINE = {"baud": 19200, "data bits": 8, "parity": "none", "stop bits": 1, "flow": "none"}


class Mode(Device):
    def __init__(self, options):
        super().__init__(options)
        parser = argparse.ArgumentParser()
        parser.add_argument("--fw", default="GP.S03.01.00.B1.00.00.01",
                            help="AT/V answer: F0.F1.F2.F3.B0.B1.B2.B3")
        parser.add_argument("--serial-number", default="0011223344556677")
        extra, _ = parser.parse_known_args(options.extra)
        self.fw = extra.fw
        self.serial_number = extra.serial_number
        fields = self.fw.split(".")
        self.family = fields[0]
        self.variant = fields[1] if len(fields) > 1 else ""
        self.sigfox = self.family == "GP" and self.variant.startswith("S03")
        self.command_mode = False
        self.buffer = b""
        self.registers = self.factory_registers()
        self.line = dict(FACTORY_LINE)
        self.uplinks = []

    def variant_char(self):
        return self.variant[2] if len(self.variant) > 2 else ""

    def factory_registers(self):
        v = self.variant_char()
        regs = {"201": "3", "200": "0", "207": "0", "209": "0", "210": "5", "211": "8", "212": "1",
                "213": "1", "214": "5", "216": "2", "220": "1", "223": "2", "226": "0", "227": "0",
                "228": "255", "240": "0", "243": "1000", "247": "100", "250": "0", "252": "1",
                "255": "1", "256": "0", "296": "0", "280": "0" * 16}
        if self.family != "GD":
            regs["206"] = "6" if self.family == "GJ" and v in ("0", "2") else "0"
        regs["202"] = {"GD": "5", "GJ": "12", "GO": "12"}.get(self.family, "7")
        if self.family == "GO" and v == "1":
            regs["224"] = "0"
        else:
            regs["204"] = "8"
            regs["245"] = "10"
        if not (self.family == "GJ" and v == "2"):
            regs["258"] = "0"
            for reg in range(260, 270):
                regs[str(reg)] = "0"
        if self.family == "GJ" and v in ("0", "2"):
            regs.update({"270": "0", "271": "1", "272": "0", "273": "255", "274": "0", "275": "0"})
            for reg in range(300, 332):
                regs[str(reg)] = "0"
        return regs

    def connected(self):
        self.log("firmware %s, registers %d" % (self.fw, len(self.registers)))

    def answer(self, text):
        self.send((text + "\r").encode("latin-1"))

    def received(self, data):
        self.buffer += data
        while self.buffer:
            if self.buffer[:1] == b"\xff":          # serial wake-up byte
                self.buffer = self.buffer[1:]
            elif self.buffer.startswith(b"+++"):
                self.buffer = self.buffer[3:]
                self.command_mode = True
                self.answer("OK")
            elif b"+++".startswith(self.buffer):      # the rest of "+++" may follow
                return
            elif not self.command_mode:
                self.log("data mode, sent over the air: " + self.buffer.hex())
                self.buffer = b""
            elif self.buffer[:1] == b"\xa5":
                if len(self.buffer) < 2 or len(self.buffer) < 7 + self.buffer[1]:
                    return
                frame = self.buffer[:7 + self.buffer[1]]
                self.buffer = self.buffer[len(frame):]
                self.answer(self.payload(frame))
            elif b"\r" in self.buffer:
                line, _, self.buffer = self.buffer.partition(b"\r")
                self.command(line.decode("latin-1").strip())
            else:
                return

    def payload(self, frame):
        """A SigFox frame from the payload form: checks type, length, sum and tail."""
        length, kind, seq = frame[1], frame[2], frame[3]
        data = frame[4:4 + length]
        total = int.from_bytes(frame[4 + length:6 + length], "little")
        if not self.sigfox or frame[-1] != 0x5A or kind not in (1, 2, 3):
            return "ERROR"
        if (kind == 2 and length != 0) or (kind == 3 and (length != 1 or data[0] > 1)):
            return "ERROR"
        if (length + kind + seq + sum(data)) % 65536 != total:
            return "ERROR"
        self.uplinks.append("PL%d:%02X:%s" % (kind, seq, data.hex().upper()))
        return "OK"

    def command(self, line):
        cmd = line.upper()
        if cmd == "AT":
            self.answer("OK")
        elif cmd == "AT/V":
            self.answer(self.fw)
        elif cmd in ("ATO", "ATX"):
            self.answer("OK")
            self.command_mode = False
        elif cmd == "ATR":
            self.registers = self.factory_registers()
            self.answer("OK")
            self.set_line(dict(FACTORY_LINE))
        elif cmd.startswith("ATS") and cmd.endswith("?"):
            reg = cmd[3:-1]
            if reg == "192":
                self.answer("S192=" + self.serial_number)
            elif reg in self.registers:
                self.answer("S%s=%s" % (reg, self.registers[reg]))
            else:
                self.answer("ERROR")
        elif cmd.startswith("ATS") and "=" in cmd:
            reg, _, value = line[3:].partition("=")
            if reg not in self.registers or not self.valid(reg, value):
                self.answer("ERROR")
                return
            self.registers[reg] = value
            self.answer("OK")
            self.line_change(reg, value)
        elif cmd.startswith("AT$SB=") and self.sigfox:
            args = cmd[6:].split(",")
            if len(args) != 2 or args[0] not in ("0", "1") or args[1] not in ("0", "1"):
                self.answer("ERROR")
                return
            self.uplinks.append("SB:" + args[0])
            self.answer("OK")
        elif cmd.startswith("AT$SF=") and self.sigfox:
            args = cmd[6:].split(",")
            if len(args) != 2 or not self.hex_frame(args[0]) or args[1] not in ("0", "1"):
                self.answer("ERROR")
                return
            self.uplinks.append("SF:" + args[0])
            self.answer("OK")
        elif cmd == "AT/L" and self.sigfox:
            # The uplinks sent since power-up: their count and the last one.
            self.answer("TX=%d" % len(self.uplinks) + ("," + self.uplinks[-1] if self.uplinks else ""))
        else:
            self.answer("ERROR")

    @staticmethod
    def hex_frame(text):
        if len(text) == 0 or len(text) > 24 or len(text) % 2:
            return False
        try:
            bytes.fromhex(text)
        except ValueError:
            return False
        return True

    @staticmethod
    def valid(reg, value):
        if reg == "280":
            return len(value) == 16
        return value.isdigit() and int(value) <= 65535

    def line_change(self, reg, value):
        """The module answers at the old settings, then switches (recorded: a pty has no line)."""
        line = dict(self.line)
        if reg == "210":
            line["baud"] = BAUD.get(value, 19200)
        elif reg == "211":
            line["data bits"] = 7 if value == "7" else 8
        elif reg == "212":
            line["parity"] = {"2": "even", "3": "odd"}.get(value, "none")
        elif reg == "213":
            line["stop bits"] = 2 if value == "2" else 1
        elif reg == "216":
            line["flow"] = {"0": "rts/cts", "1": "xon/xoff"}.get(value, "none")
        else:
            return
        self.set_line(line)

    def set_line(self, line):
        if line != self.line:
            self.line = line
            self.log("line now %(baud)d baud, %(data bits)d data bits, parity %(parity)s, "
                     "%(stop bits)d stop bits, flow %(flow)s" % line)
