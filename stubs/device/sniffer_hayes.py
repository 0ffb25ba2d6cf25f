"""Device stand-in helpers of the sniffer modes (the radio modules, not rebuilt): stream(), and the
command mode of the Mesh and WM-Bus sniffer modules. "+++" enters it, CR-terminated "ATSnnn=v" commands set registers, "ATSnnn?"
reads one back, "ATO" returns to streaming; every command is answered "OK\\r" (a read with the
value). While in command mode the module streams nothing.
"""
import select

from standin import Device


def stream(device, frame):
    """Sends one overheard frame, or drops it when the host does not take the stream in (nobody has
    the port open and its buffer is full): a sniffer never waits for its host."""
    if device.link is None:
        return
    _, writable, _ = select.select([], [device.link], [], 0)
    if writable:
        device.send(frame)


class HayesSniffer(Device):
    def __init__(self, options, registers):
        super().__init__(options)
        self.registers = dict(registers)
        self.command_mode = False
        self.pending = b""

    def received(self, data):
        self.pending += data
        while self.pending:
            if not self.command_mode:
                at = self.pending.find(b"+++")
                if at < 0:
                    self.pending = self.pending[-2:]
                    return
                self.pending = self.pending[at + 3:]
                self.command_mode = True
                self.send(b"OK\r")
                continue
            cr = self.pending.find(b"\r")
            if cr < 0:
                return
            line = self.pending[:cr].decode("ascii", "replace").strip().upper()
            self.pending = self.pending[cr + 1:]
            self.command(line)

    def command(self, line):
        if line == "ATO":
            self.command_mode = False
            self.send(b"OK\r")
            self.run()
        elif line.startswith("ATS") and "=" in line:
            register, value = line[3:].split("=", 1)
            try:
                self.registers[int(register)] = int(value)
                self.log("S%s = %s" % (register, value))
                self.send(b"OK\r")
            except ValueError:
                self.send(b"ERROR\r")
        elif line.startswith("ATS") and line.endswith("?"):
            try:
                self.send(b"%d\rOK\r" % self.registers.get(int(line[3:-1]), 0))
            except ValueError:
                self.send(b"ERROR\r")
        else:
            self.send(b"ERROR\r")

    def run(self):
        """Called when the module leaves command mode."""
        pass
