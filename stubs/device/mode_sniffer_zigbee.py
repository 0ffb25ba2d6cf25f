"""Device stand-in mode "sniffer_zigbee": stands in for the ZigBee sniffer module (the radio module,
not rebuilt).

Configuration, as the program sends it: "+++" -> 0D; then commands [len][cmd][args] each answered
[02][cmd][status]: 10 init, 12 08.. radio setting, 12 01 02 HH LL channel mask (one bit, channel
11 + bit), 16 run (starts the stream); "+++" again stops it.

Stream: `02 86 03 LEN LQI TS0..TS3 PSDULEN PSDU FCS`, FCS = XOR of 86..PSDU. The PSDU is an IEEE
802.15.4 frame of a small simulated ZigBee PAN (coordinator, routers, end devices) on one channel;
with Source 0 (default) it ends in two CC24xx metadata bytes (RSSI, 0x80 | correlation) instead of
the FCS, with --no-metadata (Source 1) it ends without them. Traffic comes in rounds of 3 s (frames
for about 0.8 s, then quiet, as the host's drain before configuring needs). Regular traffic (reports
routed to the coordinator, link status, MAC acks) and, every few seconds, a topology change worked
out from the network's state: a device joins (association request/response, device announce, update
device), a joined end device leaves (NWK leave), rejoins (rejoin request/response), the coordinator
asks a router to remove one (leave request/response, remove device), a router reports interference
(network update notify). The first end device (0x2001 under router 0x1001) stays. Nothing is heard
on another channel. Frames are unsecured.

    python3 standin.py --mode sniffer_zigbee --port /dev/ttyUSB8 [--channel 11] [--pan 1A2B]
"""
import argparse
import random
import struct

from sniffer_hayes import stream
from standin import Device

BROADCAST, ROUTERS = 0xFFFF, 0xFFFC
ROUND = 3.0        # seconds between traffic rounds
BURST = 0.8        # the part of a round that carries frames (then the air is quiet)


class Node:
    def __init__(self, short, ieee, router, parent, rssi):
        self.short, self.ieee, self.router, self.parent, self.rssi = short, ieee, router, parent, rssi


class Mode(Device):
    def __init__(self, options):
        super().__init__(options)
        parser = argparse.ArgumentParser()
        parser.add_argument("--channel", type=int, default=11)
        parser.add_argument("--pan", default="1A2B")
        parser.add_argument("--no-metadata", action="store_true")
        parser.add_argument("--seed", type=int, default=None)
        parser.add_argument("--period", type=float, default=0.1, help="seconds between frames")
        own, _ = parser.parse_known_args(options.extra)
        self.own = own
        self.pan = int(own.pan, 16)
        self.random = random.Random(own.seed)
        self.pending = b""
        self.running = False
        self.run_at = None
        self.channel = None
        self.queue = []
        self.next_frame = 0.0
        self.steps = 0
        self.mac_seq = self.nwk_seq = self.aps_counter = self.zdo_seq = 0
        coordinator = Node(0x0000, 0x00124B0000000001, True, None, -45)
        self.nodes = [coordinator,
                      Node(0x1001, 0x00124B0000000011, True, coordinator, -58),
                      Node(0x1002, 0x00124B0000000012, True, coordinator, -71),
                      Node(0x2001, 0x00124B0000000021, False, None, -66)]
        self.nodes[3].parent = self.nodes[1]
        # Devices that are switched on but not in the network yet (they join one by one).
        self.outside = [0x00124B0000000031 + k for k in range(4)]
        self.steady = [n.ieee for n in self.nodes]
        self.next_short = 0x2002

    # ---- configuration -------------------------------------------------------------------
    def received(self, data):
        self.pending += data
        while self.pending:
            if self.pending.startswith(b"+++"):
                self.pending = self.pending[3:]
                self.running = False
                self.send(b"\r")
                continue
            if self.running:                       # bytes while streaming are not commands
                at = self.pending.find(b"+++")
                self.pending = self.pending[at:] if at >= 0 else self.pending[-2:]
                if at < 0:
                    return
                continue
            length = self.pending[0]
            if len(self.pending) < length + 1:
                return
            command, self.pending = self.pending[1:length + 1], self.pending[length + 1:]
            self.command(command)

    def command(self, command):
        status = 0x00
        code = command[0] if command else 0
        if code == 0x12 and len(command) >= 5 and command[1] == 0x01:
            mask = (command[3] << 8) | command[4]
            if mask and mask & (mask - 1) == 0:
                self.channel = 11 + mask.bit_length() - 1
                self.log("channel %d" % self.channel)
            else:
                status = 0x01
        elif code == 0x16:
            self.running = self.channel is not None
            self.run_at = None
            status = 0x00 if self.running else 0x01
        elif code not in (0x10, 0x12):
            status = 0x01
        self.send(bytes([0x02, code, status]))

    # ---- frames --------------------------------------------------------------------------
    def node(self, short):
        return next((n for n in self.nodes if n.short == short), None)

    def psdu(self, mac, sender_rssi):
        if self.own.no_metadata:
            return mac
        rssi = int(max(-100, min(-20, sender_rssi + self.random.randint(-2, 2))))
        correlation = self.random.randint(100, 110)
        return mac + struct.pack("<bB", rssi, 0x80 | correlation)

    def emit(self, mac, sender):
        self.queue.append(self.psdu(mac, sender.rssi if sender else -60))

    def mac_seqn(self):
        self.mac_seq = (self.mac_seq + 1) & 0xFF
        return self.mac_seq

    def mac_data(self, src, dst, payload, ack=True):
        seq = self.mac_seqn()
        fcf = 0x8841 | (0x20 if ack and dst != BROADCAST else 0)
        self.emit(struct.pack("<HBHHH", fcf, seq, self.pan, dst, src.short) + payload, src)
        if ack and dst != BROADCAST:
            self.emit(struct.pack("<HB", 0x0002, seq), self.node(dst))

    def nwk(self, command, dst, src, payload, src_ieee=None, radius=30):
        self.nwk_seq = (self.nwk_seq + 1) & 0xFF
        fcf = (0x0009 if command else 0x0048) | (0x1000 if src_ieee else 0)
        header = struct.pack("<HHHBB", fcf, dst, src, radius, self.nwk_seq)
        return header + (struct.pack("<Q", src_ieee) if src_ieee else b"") + payload

    def aps_data(self, cluster, profile, payload, broadcast=False, endpoint=0):
        self.aps_counter = (self.aps_counter + 1) & 0xFF
        return struct.pack("<BBHHBB", 0x08 if broadcast else 0x00, endpoint, cluster, profile, endpoint,
                           self.aps_counter) + payload

    def aps_command(self, command, payload):
        self.aps_counter = (self.aps_counter + 1) & 0xFF
        return struct.pack("<BBB", 0x01, self.aps_counter, command) + payload

    def zdo(self, payload):
        self.zdo_seq = (self.zdo_seq + 1) & 0xFF
        return bytes([self.zdo_seq]) + payload

    def route(self, src, dst_short, nwk_frame):
        """Sends an NWK frame hop by hop along the tree (up to the coordinator, then down)."""
        path_up = []
        n = src
        while n is not None:
            path_up.append(n)
            n = n.parent
        target = self.node(dst_short)
        path_down = []
        n = target
        while n is not None and n not in path_up:
            path_down.insert(0, n)
            n = n.parent
        hops = path_up[:path_up.index(n) + 1] + path_down if n is not None else path_up
        for a, b in zip(hops, hops[1:]):
            self.mac_data(a, b.short, nwk_frame)

    # ---- the network's life -------------------------------------------------------------
    def regular(self):
        devices = [n for n in self.nodes if not n.router]
        routers = [n for n in self.nodes if n.router and n.parent is not None]
        if devices and self.random.random() < 0.6:
            dev = self.random.choice(devices)
            report = struct.pack("<BBBHBh", 0x18, self.random.randint(0, 255), 0x0A, 0x0000, 0x29,
                                 2000 + self.random.randint(-150, 150))
            self.route(dev, 0x0000, self.nwk(False, 0x0000, dev.short,
                                             self.aps_data(0x0402, 0x0104, report, endpoint=1)))
        elif routers:
            router = self.random.choice(routers)
            neighbours = [n for n in self.nodes if n.router and n is not router]
            entries = b"".join(struct.pack("<HB", n.short, 0x11) for n in neighbours)
            payload = bytes([0x08, 0x60 | len(neighbours)]) + entries
            self.mac_data(router, BROADCAST, self.nwk(True, ROUTERS, router.short, payload, router.ieee, 1), ack=False)

    def joined(self):
        """End devices that joined while sniffing (the first ones stay: they make the steady traffic)."""
        return [n for n in self.nodes if not n.router and n.ieee not in self.steady]

    def change(self):
        devices = self.joined()
        routers = [n for n in self.nodes if n.router and n.parent is not None]
        kinds = []
        if self.outside:
            kinds.append(self.join)
        if devices:
            kinds += [self.leave, self.rejoin]
        if any(d.parent is not self.nodes[0] for d in devices):
            kinds.append(self.remove)
        if routers:
            kinds.append(self.update_notify)
        kinds[self.steps % len(kinds)]()

    def join(self):
        ieee = self.outside.pop(0)
        parent = self.random.choice([n for n in self.nodes if n.router])
        newcomer = Node(self.next_short, ieee, False, parent, self.random.randint(-80, -50))
        self.next_short += 1
        self.emit(struct.pack("<HBHHHQBB", 0xC823, self.mac_seqn(), self.pan, parent.short, 0xFFFF, ieee,
                              0x01, 0x80), newcomer)
        self.emit(struct.pack("<HBHQQBHB", 0xCC63, self.mac_seqn(), self.pan, ieee, parent.ieee, 0x02,
                              newcomer.short, 0x00), parent)
        self.nodes.append(newcomer)
        announce = self.aps_data(0x0013, 0x0000, self.zdo(struct.pack("<HQB", newcomer.short, ieee, 0x80)), True)
        self.mac_data(newcomer, BROADCAST, self.nwk(False, 0xFFFD, newcomer.short, announce), ack=False)
        if parent.parent is not None:           # a router tells the trust center
            update = self.aps_command(0x06, struct.pack("<QHB", ieee, newcomer.short, 0x01))
            self.route(parent, 0x0000, self.nwk(False, 0x0000, parent.short, update))

    def leave(self):
        dev = self.random.choice(self.joined())
        self.mac_data(dev, BROADCAST, self.nwk(True, 0xFFFD, dev.short, bytes([0x04, 0x00]), dev.ieee, 1), ack=False)
        self.nodes.remove(dev)
        self.outside.append(dev.ieee)

    def rejoin(self):
        dev = self.random.choice(self.joined())
        parent = self.random.choice([n for n in self.nodes if n.router])
        self.mac_data(dev, parent.short, self.nwk(True, parent.short, dev.short, bytes([0x06, 0x80]), dev.ieee, 1))
        dev.parent = parent
        self.mac_data(parent, dev.short, self.nwk(True, dev.short, parent.short,
                                                  struct.pack("<BHB", 0x07, dev.short, 0x00), parent.ieee, 1))

    def remove(self):
        dev = next(d for d in self.joined() if d.parent is not self.nodes[0])
        router = dev.parent
        coordinator = self.nodes[0]
        request = self.aps_data(0x0034, 0x0000, self.zdo(struct.pack("<QB", dev.ieee, 0x00)))
        self.route(coordinator, router.short, self.nwk(False, router.short, 0x0000, request))
        response = self.aps_data(0x8034, 0x0000, self.zdo(bytes([0x00])))
        self.route(router, 0x0000, self.nwk(False, 0x0000, router.short, response))
        remove = self.aps_command(0x07, struct.pack("<Q", dev.ieee))
        self.route(coordinator, router.short, self.nwk(False, router.short, 0x0000, remove))
        self.mac_data(dev, BROADCAST, self.nwk(True, 0xFFFD, dev.short, bytes([0x04, 0x00]), dev.ieee, 1), ack=False)
        self.nodes.remove(dev)
        self.outside.append(dev.ieee)

    def update_notify(self):
        router = self.random.choice([n for n in self.nodes if n.router and n.parent is not None])
        notify = self.aps_data(0x8038, 0x0000, self.zdo(struct.pack("<BIHHBB", 0x00, 1 << self.channel, 120,
                                                                      self.random.randint(20, 40), 1, 0xC8)))
        self.route(router, 0x0000, self.nwk(False, 0x0000, router.short, notify))

    def tick(self, now):
        if not self.running or now < self.next_frame:
            return
        self.next_frame = now + self.own.period
        if self.run_at is None:
            self.run_at = now
        if not self.queue and (now - self.run_at) % ROUND > BURST:
            return
        if not self.queue:
            self.steps += 1
            if self.channel != self.own.channel:
                return                             # nothing on air on this channel
            if self.steps % 12 == 4:
                self.change()
            else:
                self.regular()
        psdu = self.queue.pop(0)
        timestamp = int(now * 1000) & 0xFFFFFFFF
        body = bytes([0x86, 0x03, 6 + len(psdu), self.random.randint(150, 255)]) + struct.pack("<I", timestamp) \
            + bytes([len(psdu)]) + psdu
        fcs = 0
        for b in body:
            fcs ^= b
        stream(self, b"\x02" + body + bytes([fcs]))
