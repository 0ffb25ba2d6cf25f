"""Device stand-in mode "sniffer_mbus": stands in for the WM-Bus sniffer module (TinyLite / ME50 /
ME70, the radio module, not rebuilt).

Configuration (see sniffer_hayes): "+++", ATS403=<mode 0 S, 1 T Meter, 2 T Other, 3 R2, 4 Q,
5 C Meter, 6 C Other, 7 N>, ATS404=<channel 0..9>, ATO starts the stream (the command texts are the
ones the program's SnifferManager chose).

It overhears a small simulated set of meters, each with its manufacturer (M), address (A), radio
mode, channel (channelled modes R2, Q, N) and transmission interval (one or two rounds of 3 s; the
frames of a round come within 0.8 s, then the air is quiet), sending a volume that grows.
Only meters of the configured mode (and channel) are heard; meter 3 of each mode falls silent for a
while (flat battery) and comes back. Frames as the program reads them:
  other modes: [H] L C M0 M1 A0..A5 CRC CRC CI .. CRC CRC (format A, a CRC after each block);
               H (a byte below 9) comes before L on every second meter;
  mode Q:      N C M0 M1 A0..A5 CI .. (N counts the bytes after it, no CRCs);
then, with --source 0 (TinyLite, default) AA AA AA, with --source 1 (ME50/ME70) one RSSI byte
(not in mode Q).

    python3 standin.py --mode sniffer_mbus --port /dev/ttyUSB8 [--source 1]
"""
import argparse
import random
import struct

from sniffer_hayes import HayesSniffer, stream

MODE_REG, CHANNEL_REG = 403, 404
ROUND = 3.0        # seconds between the meters' transmission rounds
BURST = 0.8        # the part of a round that carries frames (then the air is quiet)
CHANNELLED = (3, 4, 7)


def crc(data):
    value = 0
    for byte in data:
        value ^= byte << 8
        for _ in range(8):
            value = ((value << 1) ^ 0x3D65) if value & 0x8000 else (value << 1)
            value &= 0xFFFF
    return struct.pack(">H", value ^ 0xFFFF)


class Meter:
    def __init__(self, number, mode, manufacturer, ident, interval):
        self.number, self.mode = number, mode
        self.m = struct.pack("<H", manufacturer)
        self.a = struct.pack("<I", ident) + bytes([0x01, 0x07])   # ID, version, device type (water)
        self.interval = interval
        self.volume = 1000 * number
        self.due = 0.0
        self.access = 0


class Mode(HayesSniffer):
    def __init__(self, options):
        parser = argparse.ArgumentParser()
        parser.add_argument("--source", type=int, default=0)
        parser.add_argument("--seed", type=int, default=None)
        own, _ = parser.parse_known_args(options.extra)
        super().__init__(options, {})
        self.source = own.source
        self.random = random.Random(own.seed)
        self.meters = []
        for mode in range(8):
            for k in range(4):
                self.meters.append(Meter(k + 1, mode, 0x01FF + k, 0x12345670 + 16 * mode + k, ROUND * (1 + k // 2)))
        self.streaming = False
        self.started = 0.0

    def run(self):
        self.streaming = MODE_REG in self.registers
        self.started = 0.0

    def body(self, meter):
        """C M A CI and the data: short header, one volume record (DIF 04, VIF 13: litres)."""
        meter.access = (meter.access + 1) & 0xFF
        meter.volume += self.random.randint(1, 30)
        return bytes([0x44]) + meter.m + meter.a + bytes([0x7A, meter.access, 0x00, 0x00, 0x00, 0x04, 0x13]) \
            + struct.pack("<I", meter.volume)

    def frame(self, meter):
        body = self.body(meter)
        if self.registers.get(MODE_REG) == 4:
            out = bytes([len(body)]) + body
        else:
            first, rest = body[:9], body[9:]
            out = bytes([len(body)]) + first
            out += crc(out)
            while rest:
                block, rest = rest[:16], rest[16:]
                out += block + crc(block)
            if meter.number % 2 == 0:
                out = b"\x02" + out          # a header byte before L
        if self.source == 0:
            return out + b"\xAA\xAA\xAA"
        if self.registers.get(MODE_REG) == 4:
            return out
        return out + bytes([self.random.randint(60, 120)])

    def heard(self, meter, elapsed):
        mode = self.registers.get(MODE_REG)
        if meter.mode != mode:
            return False
        if mode in CHANNELLED and self.registers.get(CHANNEL_REG, 0) != 0:
            return False                  # the simulated meters all use the first channel
        return not (meter.number == 3 and 20 <= elapsed % 60 < 40)

    def tick(self, now):
        if self.command_mode or not self.streaming:
            return
        if not self.started:
            self.started = now
        if (now - self.started) % ROUND > BURST:
            return
        for meter in self.meters:
            if now >= meter.due:
                meter.due = now + meter.interval
                if self.heard(meter, now - self.started):
                    stream(self, self.frame(meter))
                    return               # one frame per tick, each in its own burst
