"""Device stand-in, mbus mode: plays a Wireless M-Bus radio module (not rebuilt) on the serial line.

Link 8N1, at first 19200 baud (register 430 = 5). The module starts in transparent mode: bytes sent
to it go out over the air and get no answer, except the escape "+++" (one or more 0xFF wake-up
characters may come first), which enters command mode with "OK\r". With the low-power bit of
register 440 set the module sleeps outside command mode: the first byte it then receives only wakes
it (that is what the program's "Serial Wakeup" 0xFF is for) and is lost; woken but not put in
command mode, it sleeps again after 1 s.

In command mode each CR-terminated command gets exactly one answer, written in one burst, ending in
CR and no LF:
    AT/V            firmware and bootloader version, "<FW> <BL>"
    ATS<reg>?       "S<reg>=<value>"            (192: the serial number)
    ATS<reg>=<val>  "OK", the value kept and read back; "ERROR" for an unknown register or a value
                    that is not a decimal number
    ATO             "OK", back to transparent mode
    ATR             "OK", the registers back to their defaults (line 19200)
    anything else   "ERROR"
One store holds the registers of the EN13757-4 parts and of EN13757-5 Mode Q (same numbers).
A write of 460 registers (bit 0 = 1) or removes (bit 0 = 0) the meter named by 461-468 with the key in
470-485 and the options in bits 1-4; removing a meter that is not registered answers "ERROR".
A write of 430 is answered at the old rate, then the line switches (1200 ... 115200 for 1-8, 19200
for any other code). On the pseudo-terminal the rate the program has set on its side is compared with
the module's: bytes sent at another rate are lost, as on a real line.

The firmware string picks the protocol part the wizard accepts: --fw (or the environment variable
MBUS_FW), default "GCAU0301 GBL00102" (EN 13757-4:2013, smart). Others: "GIAU0301 GBL00102" /
"GLAU0301 GBL00102" (2013 low-power FSK / low power), "GCAU0001 GBL00102" (Mode R2), "DXAU0104
DBL00102" (EN13757-4:2005); Mode Q checks none.

    python3 standin.py --mode mbus --port /dev/ttyUSB4 [--fw "GCAU0301 GBL00102"] [--verbose]
"""
import os
import termios
import time

from standin import Device

SERIAL_NUMBER = "0011223344556677"
# Register 430 code -> line rate; any other code is 19200.
RATES = {1: 1200, 2: 2400, 3: 4800, 4: 9600, 5: 19200, 6: 38400, 7: 57600, 8: 115200}


def defaults(fw):
    """The registers of a module just reset: the configuration wizard's own defaults for its
    firmware variant (FW[1]); Mode Q registers, 424 and 460-485 are 0."""
    regs = {r: 0 for r in list(range(400, 425)) + list(range(460, 469)) + list(range(470, 486))}
    regs.update({400: 14 if fw[1] in "IL" else 0, 410: 68, 411: 174, 412: 12, 413: 120, 414: 86,
                 415: 52, 416: 18, 417: 1, 418: 7, 419: 120, 422: 2 if fw[1] == "L" else 3,
                 430: 5, 431: 5, 440: 0, 441: 0, 442: 1, 452: 0, 453: 0, 454: 0, 490: 0,
                 500: 99, 501: 0, 502: 5, 503: 3, 504: 750, 506: 20, 508: 6, 510: 0, 511: 128,
                 512: 0, 513: 0, 514: 0, 515: 0, 516: 0, 517: 0, 520: 3, 521: 3, 522: 16, 530: 0,
                 531: 100, 533: 101, 535: 1100, 537: 1101, 539: 5, 540: 30})
    return regs


class Mode(Device):
    def __init__(self, options):
        Device.__init__(self, options)
        extra = options.extra
        self.version = (extra[extra.index("--fw") + 1] if "--fw" in extra
                        else os.environ.get("MBUS_FW", "GCAU0301 GBL00102"))
        self.regs = defaults(self.version)
        self.meters = {}            # (manufacturer ID, address) -> (key, options)
        self.command_mode = False
        self.buffer = b""
        self.rate = 19200
        self.awake = True
        self.last = 0

    def received(self, data):
        if not self.same_rate():
            self.log("line at %d baud, program at another rate: %d bytes lost" % (self.rate, len(data)))
            return
        self.last = time.time()
        if not self.awake:
            self.log("woken up by %r" % data[:1])
            self.awake = True
            data = data[1:]
        self.buffer += data
        text = self.buffer.lstrip(b"\xff")
        if text == b"+++":
            self.buffer = b""
            self.command_mode = True
            self.send(b"OK\r")
            return
        if not self.command_mode:
            # transparent data goes out over the air; only a burst "+++" after silence escapes
            if not b"+++".startswith(text):
                self.buffer = b""
            return
        while b"\r" in self.buffer:
            line, _, self.buffer = self.buffer.partition(b"\r")
            self.command(line.lstrip(b"\xff").decode("cp1252").strip().upper())

    def tick(self, now):
        # a low-power module that was woken but not put in command mode sleeps again after 1 s
        # (a plain value: the wake-up time-out 441 has no unit the program fixes)
        if self.awake and not self.command_mode and self.regs[440] & 1 and now - self.last > 1:
            self.awake = False
            self.buffer = b""

    def command(self, line):
        new_rate = None
        if line == "AT/V":
            answer = self.version
        elif line == "ATO":
            answer = "OK"
            self.command_mode = False
            self.awake = not self.regs[440] & 1
        elif line == "ATR":
            answer = "OK"
            self.regs = defaults(self.version)
            new_rate = 19200
        elif line == "ATS192?":
            answer = "S192=" + SERIAL_NUMBER
        elif line.startswith("ATS") and line.endswith("?") and line[3:-1].isdigit() \
                and int(line[3:-1]) in self.regs:
            answer = "S%d=%d" % (int(line[3:-1]), self.regs[int(line[3:-1])])
        elif line.startswith("ATS") and "=" in line:
            reg, _, value = line[3:].partition("=")
            answer = "ERROR"
            if reg.isdigit() and int(reg) in self.regs and value.isdigit() and self.write(int(reg), int(value)):
                answer = "OK"
                if int(reg) == 430:
                    new_rate = RATES.get(int(value), 19200)
        else:
            answer = "ERROR"
        self.send((answer + "\r").encode("cp1252"))
        if new_rate is not None:
            self.switch_rate(new_rate)

    def write(self, reg, value):
        if reg == 460:
            meter = (tuple(self.regs[r] for r in (461, 462)), tuple(self.regs[r] for r in range(463, 469)))
            if value & 1:
                self.meters[meter] = (tuple(self.regs[r] for r in range(470, 486)), value >> 1)
            elif meter in self.meters:
                del self.meters[meter]
            else:
                return False
            self.log("registered meters: %s" % sorted(self.meters))
        self.regs[reg] = value
        return True

    def switch_rate(self, rate):
        """After the answer has gone out at the old rate, the line follows the new one."""
        self.rate = rate
        self.log("line now %d baud" % rate)
        fd = getattr(self.link, "fd", None)
        if fd is not None and hasattr(termios, "B%d" % rate):
            attrs = termios.tcgetattr(fd)
            attrs[4] = attrs[5] = getattr(termios, "B%d" % rate)
            termios.tcsetattr(fd, termios.TCSADRAIN, attrs)

    def same_rate(self):
        """On the pty, whether the rate the program set on its end of the line is the module's."""
        if getattr(self.link, "device_side", None) is None or not self.options.port:
            return True
        try:
            fd = os.open(self.options.port, os.O_RDWR | os.O_NOCTTY | os.O_NONBLOCK)
            try:
                speed = termios.tcgetattr(fd)[5]
            finally:
                os.close(fd)
        except OSError:
            return True
        return speed == getattr(termios, "B%d" % self.rate, speed)
