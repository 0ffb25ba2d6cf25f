"""Stands in for the ZigBee radio module in command mode (binary attribute frames), on the pty or a
loopback TCP port (REMOTE).

Frames are `L CMD payload...`, L counting the bytes after it. With the checksum on (attribute 0x09)
L is one more and a last byte carries the low byte of the sum of all bytes before it; a request whose
sum is wrong gets the frame-error notice `04 02`. `+++` enters command mode (answered by one byte
0D), `01 00` leaves it; outside command mode nothing is answered. The module keeps an attribute table:
reads (`02 14 AA`, with an endpoint for 0x1B and 0xCD) answer `15 00 AA n value`, writes
(`L 12 AA n value`) answer `13 00 AA` and are read back; resets (`02 10 00` soft, `02 10 01` hard =
factory values) and start network (`01 16`) act on that table. Network requests (0xC2 and up, the
gateway-local 0xAB/0xAD/0xF0/0xF9/0x46 ...) go to the optional zigbee_network module beside this file.

    python3 standin.py --mode zigbee --port /dev/ttyUSB6 [--tcp 5006] [--cks]

--cks: the module starts with the checksum on.
"""
import time

from standin import Device

try:
    import zigbee_network
except ImportError:
    zigbee_network = None

# Stack version: character 4 not '0' = PRO, characters 7-11 "02.01" name the range file
# Info_ZB_PRO_02_01.xml and (second digit > 1) the advanced attributes.
STACK_VERSION = b"ZBPRO1-02.01"

READ, READ_RESP, WRITE, WRITE_RESP = 0x14, 0x15, 0x12, 0x13
RESET, START_NETWORK, LEAVE_CMD_MODE, BOOTLOADER = 0x10, 0x16, 0x00, 0xFF
SUCCESS, UNSUPPORTED, INVALID_EP = 0x00, 0xAA, 0x82
FRAME_ERROR, BAD_CHECKSUM = 0x04, 0x02

# The factory table (attribute -> value as on the wire). Values the program does not fix are plain.
FACTORY = {
    0x00: b"\x0f",                              # current channel 15
    0x01: b"\xff\xff",                          # channel mask, big-endian, bit n = channel 11 + n
    0x02: b"\x01",                              # output power attenuation
    0x04: STACK_VERSION,
    0x05: b"BL-01.02",                          # boot loader version
    0x06: b"\x10",                              # type: PAN coordinator
    0x07: b"\x01",                              # associated (the coordinator runs its network)
    0x08: b"\x00",                              # active mode
    0x09: b"\x00",                              # checksum off
    0x0A: b"APP-02.01.03",                      # application version
    0x0C: b"\x07",                              # serial speed 115200
    0x10: b"\x00",                              # join type
    0x11: b"\x00\x00\x00\x3c", 0x12: b"\x00\x00\x0e\x10",
    0x13: b"\x0f", 0x14: b"\x0f", 0x15: b"\x1e",
    0x1A: b"\x00",                              # complex simple descriptor
    0x50: b"\x62\x1a",                          # PAN id
    0x52: b"\x01",                              # rx on when idle
    0x56: b"\x00\x00\x00\x03",                  # sleeping time (advanced: 4 bytes)
    0x57: b"\x07", 0x58: b"\x00\x00\x00\x3c", 0x59: b"\x00\x00\x03\x84",
    0x5A: b"\xff", 0x5B: b"\x01", 0x5C: b"\x01",
    0x6F: bytes([0x01, 0x00, 0x00, 0x00, 0x6f, 0x0d, 0x00, 0x00]),   # IEEE address, LSB first
    0x96: b"\x00\x00",                          # network address (coordinator)
    0x99: b"\x00",                              # USB device
    0xA3: b"\x00",                              # security
    0xA4: b"\xff" * 16, 0xA5: b"\xff" * 24,     # network key, link key + IEEE
    0xC4: b"\x00" * 8,                          # extended PAN id
    0xC9: b"\x64",                              # inter-frame delay
    0xCA: b"\xff" * 8,                          # trust center
    0xD0: b"\x14",                              # end device bind timeout
    0xE4: b"\x00", 0xE5: b"\x00",               # preconfigured network / link key
}
READ_ONLY = (0x00, 0x04, 0x05, 0x06, 0x07, 0x0A, 0x50, 0x6F, 0x96)
WRITE_ONLY = (0xA4, 0xA5, 0xCA)
# Per endpoint: simple descriptor (0x1B: ep, profile, device, version, in count, out count, clusters,
# in the wizard's text order) and fragmentation window size (0xCD).
FACTORY_DESCRIPTORS = {0x01: bytes([0x01, 0x01, 0x04, 0x00, 0x07, 0x00, 0x02, 0x02,
                                    0x00, 0x00, 0x00, 0x03, 0x00, 0x06, 0x00, 0x08])}
FACTORY_WINDOWS = {0x01: 0x03}


def frame(body, cks):
    """Length byte (+1 and the checksum byte with the checksum on) around a body."""
    if not cks:
        return bytes([len(body)]) + bytes(body)
    data = bytes([len(body) + 1]) + bytes(body)
    return data + bytes([sum(data) & 0xFF])


class Mode(Device):
    def __init__(self, options):
        Device.__init__(self, options)
        self.attributes = dict(FACTORY)
        if "--cks" in options.extra:
            self.attributes[0x09] = b"\x01"
        self.descriptors = dict(FACTORY_DESCRIPTORS)
        self.windows = dict(FACTORY_WINDOWS)
        self.command_mode = False
        self.buffer = b""
        self.last_rx = 0.0
        self.outgoing = []               # (time due, bytes), one burst each
        self.burst_at = 0.0              # when the next answer to the current request goes out
        self.last_due = 0.0
        self.network = zigbee_network.Network(self.attributes) if zigbee_network else None

    @property
    def cks(self):
        return self.attributes[0x09] == b"\x01"

    # ------------------------------------------------------------------ link
    def received(self, data):
        self.last_rx = time.time()
        self.buffer += data
        while self.buffer:
            # The answers to one request go out 20 ms after it, 150 ms apart (the program ends a
            # frame after 100 ms of silence).
            self.burst_at = max(time.time() + 0.02, self.last_due + 0.02)
            if self.buffer.startswith(b"+++"):
                self.buffer = self.buffer[3:]
                self.command_mode = True
                self.reply_raw(b"\x0d")
                continue
            if not self.command_mode:
                # Transparent mode: bytes are data for the air; only the escape is looked for.
                at = self.buffer.find(b"+++")
                if at < 0:
                    keep = min(2, len(self.buffer) - len(self.buffer.rstrip(b"+")))
                    self.buffer = self.buffer[len(self.buffer) - keep:]
                    break
                self.buffer = self.buffer[at:]
                continue
            if b"+++".startswith(self.buffer):
                break                    # maybe the start of an escape
            length = self.buffer[0]
            if len(self.buffer) < 1 + length:
                break
            request, self.buffer = self.buffer[:1 + length], self.buffer[1 + length:]
            self.request(request)

    def tick(self, now):
        if self.buffer and now - self.last_rx > 0.3:
            self.buffer = b""            # a frame gap ends an incomplete frame
        while self.outgoing and self.outgoing[0][0] <= now:
            self.send(self.outgoing.pop(0)[1])

    def reply_raw(self, data):
        self.last_due = self.burst_at
        self.burst_at += 0.15
        self.outgoing.append((self.last_due, bytes(data)))

    def reply(self, body, cks=None):
        self.reply_raw(frame(body, self.cks if cks is None else cks))

    # ------------------------------------------------------------------ requests
    def request(self, data):
        cks = self.cks
        if cks:
            if len(data) < 3 or sum(data[:-1]) & 0xFF != data[-1]:
                self.reply([FRAME_ERROR, BAD_CHECKSUM])
                return
            body = data[1:-1]
        else:
            body = data[1:]
        if not body:
            return
        cmd = body[0]
        if cmd == READ and len(body) >= 2:
            self.read(body[1], body[2] if len(body) > 2 else None)
        elif cmd == WRITE and len(body) >= 3:
            self.write(body[1], bytes(body[3:3 + body[2]]))
        elif cmd == LEAVE_CMD_MODE:
            self.reply([LEAVE_CMD_MODE, SUCCESS])
            self.command_mode = False
        elif cmd == BOOTLOADER:
            self.reply([BOOTLOADER, SUCCESS])
            self.command_mode = False
        elif cmd == RESET:
            self.reply([RESET + 1, SUCCESS])
            if len(body) > 1 and body[1] == 0x01:
                self.factory()
            self.command_mode = False    # the module restarts in transparent mode
        elif cmd == START_NETWORK:
            self.start_network()
            self.reply([START_NETWORK + 1, SUCCESS])
        elif self.network is not None:
            for answer in self.network.handle(bytes(body)):
                self.reply(answer)

    def read(self, attr, param):
        if attr == 0x1B:
            value = self.descriptors.get(param)
            if value is None:
                self.reply([READ_RESP, INVALID_EP, attr])
                return
        elif attr == 0xCD and param is not None:
            if param not in self.windows:
                self.reply([READ_RESP, INVALID_EP, attr])
                return
            value = bytes([param, self.windows[param]])
        elif attr in self.attributes and attr not in WRITE_ONLY:
            value = self.attributes[attr]
        else:
            self.reply([READ_RESP, UNSUPPORTED, attr])
            return
        self.reply(bytes([READ_RESP, SUCCESS, attr, len(value)]) + value)

    def write(self, attr, value):
        cks = self.cks                   # the answer goes out in the mode of the request
        if attr == 0x1B and value:
            if value[0] == 0x00 or value[0] > 0xF0:
                self.reply([WRITE_RESP, INVALID_EP, attr])
                return
            self.descriptors[value[0]] = value
        elif attr == 0xCD and len(value) == 2:
            self.windows[value[0]] = value[1]
        elif attr in self.attributes and attr not in READ_ONLY and value:
            self.attributes[attr] = value
        else:
            self.reply([WRITE_RESP, UNSUPPORTED, attr])
            return
        self.reply([WRITE_RESP, SUCCESS, attr], cks)

    def factory(self):
        # The network holds this same table: it is refilled in place.
        self.attributes.clear()
        self.attributes.update(FACTORY)
        self.descriptors = dict(FACTORY_DESCRIPTORS)
        self.windows = dict(FACTORY_WINDOWS)

    def start_network(self):
        # The coordinator forms its network on the lowest channel of the mask.
        mask = int.from_bytes(self.attributes[0x01], "big")
        channels = [11 + n for n in range(16) if mask & (1 << n)]
        if channels:
            self.attributes[0x00] = bytes([channels[0]])
        self.attributes[0x07] = b"\x01"
