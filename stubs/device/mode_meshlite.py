"""Device stand-in, meshlite mode: plays a MeshLite radio module (not rebuilt) on the serial line,
the coordinator of a small simulated mesh network.

Link (19200 8N1): timeout framing (a host frame ends after S214 ms of silence) or, when S214 = 255,
stuffing framing (AB <stuffed payload> CD; AB -> EF AC, CD -> EF CE, EF -> EF EF). The framing follows
S214 at start and at each ATO of the local module. Each reply goes out as one burst, at least 80 ms
after the one before.

Frames: type byte, two address bytes, body, CR. 'm' Hayes command -> 'n' Hayes reply, 'j' ping -> 'k'
pong, 'h' IO order -> 'i' IO reply, 'e' data (kept by the node, no reply). Address "00" is the local
module while in configuration mode (the state it starts in; +++ enters it, ATO leaves it), FF FF the
coordinator (the local module while its S306 = 2), any other pair a node of the network. Registers
written are read back; 351 and the child slots 400+z / 500+z follow the network; a node re-parents
after ATO to the parent in S313/S314.

    python3 standin.py --mode meshlite --port /dev/ttyUSB3 [--stuffing] [--verbose]
"""
import re
import time

from standin import Device

FIRMWARE = "GC-ML-V03.16A"      # 13 characters: platform GC, version 03.16
BOOTLOADER = "GC-BL-V01.04"     # 12 characters
COORD = b"\xff\xff"
LOCAL = b"00"

# Defaults of the writable registers (the 3.16 range file's defaults where it names one).
DEFAULTS = {
    202: 6, 214: 5, 300: 0, 301: 0, 303: 0, 304: 2, 305: 0, 306: 0, 307: 0, 309: 0,
    310: 48, 311: 48, 312: 48, 313: 48, 314: 48, 315: 48, 316: 48, 317: 0, 318: 0,
    320: 136, 321: 19, 322: 0, 323: 3, 324: 1, 325: 0, 330: 0, 332: 0, 333: 0,
    340: 0, 341: 1, 345: 0, 346: 0, 347: 0, 348: 0,
}


def stuff(data):
    out = bytearray()
    for b in data:
        if b in (0xAB, 0xCD):
            out += bytes((0xEF, b + 1))
        elif b == 0xEF:
            out += b"\xef\xef"
        else:
            out.append(b)
    return bytes(out)


def destuff(data):
    out = bytearray()
    i = 0
    while i < len(data):
        if data[i] == 0xEF and i + 1 < len(data):
            i += 1
            out.append(data[i] - 1 if data[i] in (0xAC, 0xCE) else data[i])
        else:
            out.append(data[i])
        i += 1
    return bytes(out)


class Node:
    def __init__(self, address, serial, role, low_power=0, wakeup=1, io=0):
        self.address = address
        self.serial = serial
        self.regs = dict(DEFAULTS)
        self.regs.update({306: role, 340: low_power, 341: wakeup,
                          311: address[0], 312: address[1]})
        self.factory = dict(self.regs)
        self.parent = None
        self.children = []
        self.io = io            # pins IO3..IO9, bit 0 = IO3
        self.data = b""         # last DATA frame delivered to this node

    def attach(self, parent):
        if self.parent is not None:
            self.parent.children.remove(self)
        self.parent = parent
        parent.children.append(self)
        self.regs[313], self.regs[314] = parent.address[0], parent.address[1]

    def subtree(self):
        yield self
        for child in self.children:
            yield from child.subtree()

    def read(self, reg):
        """Value of a readable register, or None."""
        if reg == 351:
            return len(self.children)
        if 400 <= reg < 600:
            z = reg % 100
            return self.children[z].address[reg // 100 - 4] if z < len(self.children) else 0
        return self.regs.get(reg)

    def analog(self):
        """Six channels in mV, moving slowly with time."""
        t = int(time.time()) % 60
        return [(1000 + 400 * ch + 7 * t + sum(self.serial.encode()) % 50) & 0xFFFF for ch in range(6)]


class Mode(Device):
    def __init__(self, options):
        super().__init__(options)
        self.coordinator = Node(COORD, "ML000000001", 2)
        self.coordinator.regs.update({214: 255 if "--stuffing" in options.extra else 5,
                                      311: 255, 312: 255, 313: 255, 314: 255})
        self.coordinator.factory = dict(self.coordinator.regs)
        self.nodes = {COORD: self.coordinator}
        # coordinator -> AA (router) -> AB (end point), AC (router) -> AD, AB CD (end points)
        #             -> BA (router) -> BB (end point)
        #             -> CA (end point, low power)
        for address, parent, role, low_power, wakeup, serial in (
                (b"AA", COORD, 1, 0, 1, "ML000000002"), (b"BA", COORD, 1, 1, 1, "ML000000003"),
                (b"CA", COORD, 0, 2, 30, "ML000000004"), (b"AB", b"AA", 0, 1, 10, "ML000000005"),
                (b"AC", b"AA", 1, 0, 1, "ML000000006"), (b"AD", b"AC", 0, 0, 5, "ML000000007"),
                (b"BB", b"BA", 0, 1, 20, "ML000000008"),
                # bytes the stuffing protocol escapes, shown as two Latin-1 characters
                (b"\xab\xcd", b"AC", 0, 0, 15, "ML000000009")):
            node = Node(address, serial, role, low_power, wakeup, io=len(self.nodes))
            node.attach(self.nodes[parent])
            node.factory = dict(node.regs)
            self.nodes[address] = node
        self.config_mode = True
        self.stuffed = self.coordinator.regs[214] == 255
        self.rx = b""
        self.last_rx = 0.0
        self.outgoing = []
        self.next_out = 0.0

    # ---- link ----

    def received(self, data):
        self.rx += data
        self.last_rx = time.time()
        if self.stuffed:
            while True:
                start = self.rx.find(b"\xab")
                if start < 0:
                    self.rx = b""
                    return
                end = self.rx.find(b"\xcd", start)
                if end < 0:
                    self.rx = self.rx[start:]
                    return
                frame = destuff(self.rx[start + 1:end])
                self.rx = self.rx[end + 1:]
                self.frame(frame)

    def tick(self, now):
        gap = max(self.coordinator.regs[214], 1) / 1000.0
        if not self.stuffed and self.rx and now - self.last_rx >= gap:
            frame, self.rx = self.rx, b""
            self.frame(frame)
        if self.outgoing and now >= self.next_out:
            self.send(self.outgoing.pop(0))
            self.next_out = now + 0.08

    def reply(self, payload):
        self.outgoing.append(b"\xab" + stuff(payload) + b"\xcd" if self.stuffed else payload)

    # ---- frames ----

    def frame(self, frame):
        self.log("frame " + repr(frame))
        if frame == b"+++":
            self.config_mode = True
            self.reply(b"OK\r")
            return
        if len(frame) < 4 or frame[-1:] != b"\r":
            return
        kind, address, body = frame[0:1], frame[1:3], frame[3:-1]
        node = self.addressed(address)
        if node is None:
            return
        if kind == b"m":
            self.hayes(node, address, body.decode("latin-1"))
        elif kind == b"j" and not body:
            self.reply(b"k" + address + b"\r")
        elif kind == b"h":
            self.io_order(node, address, body)
        elif kind == b"e":
            node.data = body

    def addressed(self, address):
        if address == LOCAL:
            return self.coordinator if self.config_mode else None
        if address == COORD:
            return self.coordinator if self.coordinator.regs[306] == 2 else None
        return self.nodes.get(address)

    def hayes(self, node, address, command):
        answer = self.at(node, command)
        self.reply(b"n" + address + answer.encode("latin-1") + b"\r")
        if command == "ATO":
            self.leave_command_mode(node)

    def at(self, node, command):
        if command == "AT/V":
            return FIRMWARE
        if command == "AT/B":
            return BOOTLOADER
        if command == "ATS192?":
            return node.serial
        if command in ("ATO", "ATBL"):
            return "OK"
        if command in ("ATR", "ATF"):
            keep = {k: node.regs[k] for k in (311, 312, 313, 314)}
            node.regs = dict(node.factory)
            node.regs.update(keep)
            return "OK"
        match = re.fullmatch(r"ATS(\d{3})\?", command)
        if match:
            value = node.read(int(match.group(1)))
            return "ERROR" if value is None else "S%s=%d" % (match.group(1), value)
        match = re.fullmatch(r"ATS(\d{3})=(\d{1,3})", command)
        if match:
            reg, value = int(match.group(1)), int(match.group(2))
            if reg not in DEFAULTS or value > 255:
                return "ERROR"
            node.regs[reg] = value
            return "OK"
        return "ERROR"

    def leave_command_mode(self, node):
        if node is self.coordinator:
            self.config_mode = False
            self.stuffed = node.regs[214] == 255
            self.rx = b""
            return
        # A node joins the parent named by S313/S314 when it is a router or the coordinator
        # outside the node's own subtree.
        parent = self.nodes.get(bytes((node.regs[313], node.regs[314])))
        if parent is not None and parent.regs[306] != 0 and parent not in node.subtree() \
                and parent is not node.parent and len(parent.children) < 100:
            node.attach(parent)

    def io_order(self, node, address, body):
        if body == b"\x01":
            self.reply(b"i" + address + bytes((node.io,)) + b"\r")
        elif body == b"\x02":
            values = b"".join(v.to_bytes(2, "little") for v in node.analog())
            self.reply(b"i" + address + values + b"\r")
        elif len(body) == 3 and body[0] == 3:
            mask, value = body[1] & 0x7F, body[2] & 0x7F
            node.io = (node.io & ~mask) | (value & mask)
            self.reply(b"i" + address + b"\r")
