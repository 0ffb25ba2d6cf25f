"""Device stand-in mode "sniffer_mesh": stands in for the Mesh sniffer module (TinyOnePro / NE50,
the radio module, not rebuilt).

It overhears a small simulated Mesh network (a gateway, routers, end devices placed on a plan) and
streams every transmission it can hear as `B0 N D[N]`: B0 the RSSI of the transmitter at the
sniffer, N the count of D, D = system ID, sequence, type, client ID (LSB, MSB), jumper (the
transmitter, LSB, MSB), hops, packet number (2), latency (2), then the type's fields (beacon:
capacities, depth, router position; data: 4 payload bytes), then AA AA AA. Beacons of the gateway
and routers, data of the end devices routed hop by hop to the gateway, pings and acks; transmitters
out of range are not heard, RSSI follows distance with a little noise.

Configuration (sources 3..5, see sniffer_hayes): "+++", ATS307=<band>, ATS330=<RSSI format:
0 levels 0-3, 1 0-255, 2 absolute dBm>, ATO. Traffic comes in rounds of 3 s: about 0.8 s of frames,
then silence (the host's flush waits for 1 s of quiet, then sends "+++": both fit in the silence).

    python3 standin.py --mode sniffer_mesh --port /dev/ttyUSB8 [--rssi-format 1] [--seed 1]
"""
import argparse
import math
import random

from sniffer_hayes import HayesSniffer, stream

BEACON, DATA, PING, PONG, ACK = 0x64, 0x65, 0x6A, 0x6B, 0x70
SYSTEM_ID = 0x01
ROUND = 3.0        # seconds between traffic rounds
BURST = 0.8        # the part of a round that carries frames
SNIFFER_AT = (0.0, 0.0)


class Node:
    def __init__(self, uid, x, y, router, capacity=0):
        self.uid, self.x, self.y, self.router, self.capacity = uid, x, y, router, capacity
        self.parent = None
        self.depth = 0
        self.counter = 0
        self.value = random.randint(150, 250)


class Mode(HayesSniffer):
    def __init__(self, options):
        parser = argparse.ArgumentParser()
        parser.add_argument("--rssi-format", type=int, default=0)
        parser.add_argument("--seed", type=int, default=None)
        own, _ = parser.parse_known_args(options.extra)
        super().__init__(options, {307: 2, 330: own.rssi_format})
        self.random = random.Random(own.seed)
        self.nodes = self.build_network()
        self.queue = []
        self.next_round = 0.0
        self.round = 0

    def build_network(self):
        # uid: 0x0001 gateway; 0x01xx routers; 0x02xx end devices; positions in metres.
        gateway = Node(0x0001, 20, 10, True, 4)
        nodes = [gateway,
                 Node(0x0101, 60, 30, True, 3), Node(0x0102, -40, 50, True, 3),
                 Node(0x0103, 110, 70, True, 2),
                 Node(0x0201, 75, 55, False), Node(0x0202, -60, 80, False),
                 Node(0x0203, 140, 100, False), Node(0x0204, 10, -30, False),
                 Node(0x0205, 400, 400, False)]
        # Each joins the nearest router already placed that is closer to the gateway.
        placed = [gateway]
        for node in nodes[1:]:
            parent = min(placed, key=lambda p: self.distance(p, node) if p.router else 1e9)
            node.parent, node.depth = parent, parent.depth + 1
            if node.router:
                placed.append(node)
        return nodes

    @staticmethod
    def distance(a, b):
        return max(1.0, math.hypot(a.x - b.x, a.y - b.y))

    def dbm(self, node):
        d = max(1.0, math.hypot(node.x - SNIFFER_AT[0], node.y - SNIFFER_AT[1]))
        return -30.0 - 28.0 * math.log10(d) + self.random.uniform(-2.0, 2.0)

    def rssi_byte(self, dbm):
        fmt = self.registers.get(330, 0)
        if fmt == 2:
            return min(255, int(round(-dbm)))
        if fmt == 1:
            return max(0, min(255, int(round(2 * (dbm + 130)))))
        return 3 if dbm > -70 else 2 if dbm > -85 else 1 if dbm > -100 else 0

    def frame(self, kind, client, jumper, hops, fields):
        jumper.counter = (jumper.counter + 1) & 0xFFFF
        d = bytes([SYSTEM_ID, self.round & 0xFF, kind, client.uid & 0xFF, client.uid >> 8,
                   jumper.uid & 0xFF, jumper.uid >> 8, hops, jumper.counter & 0xFF, jumper.counter >> 8,
                   0x00, 10 * hops]) + bytes(fields) + b"\xAA\xAA\xAA"
        dbm = self.dbm(jumper)
        if dbm < -110:
            return None   # the sniffer does not hear this transmitter
        return bytes([self.rssi_byte(dbm), len(d)]) + d

    def traffic(self):
        """One round: the frames on air, in order."""
        frames = []
        for node in self.nodes:
            if node.router:
                children = sum(1 for n in self.nodes if n.parent is node)
                position = self.nodes.index(node)
                frames.append(self.frame(BEACON, node, node, 0, [max(0, node.capacity - children), node.depth, position]))
        for node in self.nodes:
            if node.router:
                continue
            node.value = max(0, min(255, node.value + self.random.randint(-3, 3)))
            hop, hops = node, 0
            while hop.parent is not None:    # hop by hop to the gateway, each hop heard on its own
                frames.append(self.frame(DATA, node, hop, hops, [node.value, self.round & 0xFF, 0, 0]))
                frames.append(self.frame(ACK, hop.parent, hop.parent, hops, []))
                hop, hops = hop.parent, hops + 1
        if self.round % 3 == 0:
            target = self.nodes[1 + self.round // 3 % (len(self.nodes) - 1)]
            frames.append(self.frame(PING, self.nodes[0], self.nodes[0], 0, []))
            frames.append(self.frame(PONG, target, target, 0, []))
        return [f for f in frames if f]

    def tick(self, now):
        if self.command_mode:
            self.queue = []
            return
        if now >= self.next_round:
            frames = self.traffic()
            self.round += 1
            step = BURST / max(1, len(frames))
            self.queue = [(now + i * step, f) for i, f in enumerate(frames)]
            self.next_round = now + ROUND
        while self.queue and self.queue[0][0] <= now:
            stream(self, self.queue.pop(0)[1])
