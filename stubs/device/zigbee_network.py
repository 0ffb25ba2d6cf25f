"""Stands in for the ZigBee network behind the radio module (coordinator, routers, end devices).

The zigbee mode (mode_zigbee.py) hands every network command here: `Network(attributes)` takes the
mode's attribute table (attr code -> bytes), so the PAN id (0x50), channel (0x00), association flag
(0x07) and the module's IEEE address (0x6F) stay one with the network; `handle(body)` takes a
request without its length byte and checksum (it starts with CMD) and returns the reply bodies
(each starting with CMD+1), which the mode frames and sends as separate bursts.

The network is state, not a transcript: a tree of nodes with endpoints, simple descriptors, user
descriptors, binding tables, permit-join times and group tables. Bind/Unbind edit the source node's
table, Mgmt_Leave drops nodes, the gateway-local commands edit the module's own tables. A node that
is not (or no longer) in the network does not answer, as a real one that is out of reach.
"""
import time

# ZDP status codes (the program's RetCode names them).
SUCCESS = 0x00
INV_REQUESTTYPE = 0x80
DEVICE_NOT_FOUND = 0x81
INVALID_EP = 0x82
NOT_SUPPORTED = 0x84
NO_ENTRY = 0x88
NO_DESCRIPTOR = 0x89
TABLE_FULL = 0x8C
NO_BOUND_DEVICE = 0x8D
NO_ACK = 0x8F

COORDINATOR, ROUTER, END_DEVICE = 0, 1, 2
HA_PROFILE = 0x0104
BINDING_TABLE_SIZE = 8   # entries per node (plain value; a full table answers TABLE_FULL)
GROUP_TABLE_SIZE = 8     # groups of the module
MANUFACTURER = 0x1234    # manufacturer code in the node descriptors (plain value)


class Endpoint:
    def __init__(self, number, device, inputs, outputs, version=1):
        self.number = number
        self.device = device
        self.inputs = inputs
        self.outputs = outputs
        self.version = version

    def simple_descriptor(self):
        desc = bytearray([self.number, HA_PROFILE & 0xFF, HA_PROFILE >> 8,
                          self.device & 0xFF, self.device >> 8, self.version & 0x0F, len(self.inputs)])
        for cluster in self.inputs:
            desc += bytes([cluster & 0xFF, cluster >> 8])
        desc.append(len(self.outputs))
        for cluster in self.outputs:
            desc += bytes([cluster & 0xFF, cluster >> 8])
        return bytes(desc)


class Node:
    def __init__(self, nwk, ieee, kind, parent, user, endpoints, rx_on_idle=True):
        self.nwk = nwk
        self.ieee = bytes(ieee)          # LSB first, as on the wire
        self.kind = kind
        self.parent = parent
        self.children = []
        self.user = user
        self.endpoints = endpoints
        self.rx_on_idle = rx_on_idle
        self.bindings = []               # (srcIEEE, srcEP, cluster(2), mode, dst, dstEP|None)
        self.permit_until = 0.0
        self.received = []               # (srcEP, dstEP, cluster, payload) delivered to this node

    def node_descriptor(self):
        """13 bytes: logical type (+ user descriptor available), band 2.4 GHz, MAC capabilities,
        manufacturer, buffer and transfer sizes, server mask, descriptor capabilities."""
        first = self.kind | (0x10 if self.user else 0)
        capability = 0x80                                  # allocate address
        if self.kind != END_DEVICE:
            capability |= 0x02 | 0x04                      # FFD, mains powered
        if self.kind == COORDINATOR:
            capability |= 0x01                             # alternate PAN coordinator
        if self.rx_on_idle:
            capability |= 0x08
        server = 0x0001 if self.kind == COORDINATOR else 0x0000
        return bytes([first, 0x40, capability, MANUFACTURER & 0xFF, MANUFACTURER >> 8, 0x50,
                      0x00, 0x01, server & 0xFF, server >> 8, 0x00, 0x01, 0x00])

    def endpoint(self, number):
        for ep in self.endpoints:
            if ep.number == number:
                return ep
        return None


def _ieee(serial):
    """A made-up IEEE address (LSB first) for a simulated node."""
    return bytes([serial, 0x00, 0x00, 0x00, 0x00, 0x8D, 0x15, 0x00])


class Network:
    COMMANDS = (0xC2, 0xC4, 0xC8, 0xCA, 0xD0, 0xD8, 0xDA, 0xE2, 0xE4, 0xEA, 0xF3,
                0xAB, 0xAD, 0xF0, 0xF9, 0x46)

    def __init__(self, attributes):
        self.attributes = attributes
        self.nodes = {}
        self.groups = []                 # (group(2, wire order), endpoint) of the module
        self.install_codes = {}          # IEEE (wire order) or b"self" -> code
        self.sent = []                   # application frames the module sent: (kind, details)
        coordinator_ieee = attributes.get(0x6F, _ieee(0x01))
        if 0x07 not in attributes:
            attributes[0x07] = b"\x01"
        self._add(0x0000, coordinator_ieee, COORDINATOR, None, "ZentaNex Gateway",
                  [Endpoint(0x01, 0x0007, [0x0000, 0x0003], [0x0006, 0x0008])])
        self._add(0x0001, _ieee(0x11), ROUTER, 0x0000, "Lamp Kitchen",
                  [Endpoint(0x0A, 0x0100, [0x0000, 0x0003, 0x0004, 0x0006], [])])
        self._add(0x0002, _ieee(0x12), ROUTER, 0x0000, "Smart Plug",
                  [Endpoint(0x01, 0x0051, [0x0000, 0x0006, 0x0702], [0x000A])])
        self._add(0x0003, _ieee(0x13), END_DEVICE, 0x0000, "Wall Switch",
                  [Endpoint(0x01, 0x0000, [0x0000, 0x0003], [0x0006]),
                   Endpoint(0x02, 0x0103, [0x0000], [0x0006, 0x0008])])
        self._add(0x0101, _ieee(0x21), END_DEVICE, 0x0001, "Temperature",
                  [Endpoint(0x01, 0x0302, [0x0000, 0x0402], [])])
        self._add(0x0102, _ieee(0x22), ROUTER, 0x0001, "",
                  [Endpoint(0x01, 0x0008, [0x0000], [])])
        self._add(0x0201, _ieee(0x31), END_DEVICE, 0x0102, "Door Sensor",
                  [Endpoint(0x01, 0x0402, [0x0000, 0x0500], [])], rx_on_idle=False)
        # The wall switch comes bound to the kitchen lamp (on/off), the gateway to group 0x0001.
        switch = self.nodes[0x0003]
        switch.bindings.append((switch.ieee, 0x01, b"\x06\x00", 0x03, self.nodes[0x0001].ieee, 0x0A))
        gateway = self.nodes[0x0000]
        gateway.bindings.append((gateway.ieee, 0x01, b"\x06\x00", 0x01, b"\x01\x00", None))

    def _add(self, nwk, ieee, kind, parent, user, endpoints, rx_on_idle=True):
        node = Node(nwk, ieee, kind, parent, user, endpoints, rx_on_idle)
        self.nodes[nwk] = node
        if parent is not None:
            self.nodes[parent].children.append(nwk)

    # ------------------------------------------------------------------ helpers
    def associated(self):
        return self.attributes.get(0x07, b"\x01")[:1] == b"\x01"

    def node(self, lo, hi):
        return self.nodes.get(lo | (hi << 8))

    def by_ieee(self, ieee):
        for node in self.nodes.values():
            if node.ieee == bytes(ieee):
                return node
        return None

    def _remove(self, nwk, with_children):
        node = self.nodes.pop(nwk)
        if node.parent in self.nodes:
            self.nodes[node.parent].children.remove(nwk)
        for child in list(node.children):
            if with_children:
                self._remove(child, True)
            else:
                # Children left behind rejoin through the parent of the node that left.
                self.nodes[child].parent = node.parent
                if node.parent in self.nodes:
                    self.nodes[node.parent].children.append(child)

    # ------------------------------------------------------------------ requests
    def handle(self, body):
        cmd = body[0]
        if cmd not in self.COMMANDS:
            return []
        handler = getattr(self, "_cmd_%02X" % cmd)
        if cmd in (0xAB, 0xAD, 0xF0, 0xF9, 0x46):
            return handler(body)
        if not self.associated():
            return []                    # no network to talk to
        return handler(body)

    def _cmd_C2(self, body):             # IEEE_addr_req: nwk, type (1 = with children), start index
        node = self.node(body[1], body[2])
        if node is None:
            return []
        reply = bytearray([0xC3, SUCCESS]) + node.ieee + bytes([body[1], body[2]])
        children = node.children if body[3] == 1 else []
        start = body[4] if len(body) > 4 else 0
        reply += bytes([len(children), start])
        for child in children[start:]:
            reply += bytes([child & 0xFF, child >> 8])
        return [bytes(reply)]

    def _cmd_C4(self, body):             # Node_Desc_req
        node = self.node(body[1], body[2])
        if node is None:
            return []
        return [bytes([0xC5, SUCCESS, body[1], body[2]]) + node.node_descriptor()]

    def _cmd_C8(self, body):             # Simple_Desc_req: nwk, endpoint
        node = self.node(body[1], body[2])
        if node is None:
            return []
        ep = node.endpoint(body[3])
        if ep is None:
            return [bytes([0xC9, INVALID_EP, body[1], body[2], 0x00])]
        desc = ep.simple_descriptor()
        return [bytes([0xC9, SUCCESS, body[1], body[2], len(desc)]) + desc]

    def _cmd_CA(self, body):             # Active_EP_req
        node = self.node(body[1], body[2])
        if node is None:
            return []
        eps = bytes(ep.number for ep in node.endpoints)
        return [bytes([0xCB, SUCCESS, body[1], body[2], len(eps)]) + eps]

    def _cmd_D0(self, body):             # User_Desc_req
        node = self.node(body[1], body[2])
        if node is None:
            return []
        if not node.user:
            return [bytes([0xD1, NO_DESCRIPTOR, body[1], body[2], 0x00])]
        text = node.user.encode("latin-1")[:16]
        return [bytes([0xD1, SUCCESS, body[1], body[2], len(text)]) + text]

    def _binding(self, body):
        """Splits a Bind/Unbind request: srcIEEE(8) srcEP cluster(2) mode dst(2|8) [dstEP]."""
        src = bytes(body[1:9])
        src_ep = body[9]
        cluster = bytes(body[10:12])
        mode = body[12]
        if mode == 0x01:
            dst, dst_ep = bytes(body[13:15]), None
        else:
            dst, dst_ep = bytes(body[13:21]), body[21]
        return src, src_ep, cluster, mode, dst, dst_ep

    def _cmd_D8(self, body):             # Bind_req: edits the source node's binding table
        src, src_ep, cluster, mode, dst, dst_ep = self._binding(body)
        node = self.by_ieee(src)
        if node is None:
            return [bytes([0xD9, DEVICE_NOT_FOUND])]
        if node.endpoint(src_ep) is None:
            return [bytes([0xD9, INVALID_EP])]
        entry = (src, src_ep, cluster, mode, dst, dst_ep)
        if entry not in node.bindings:
            if len(node.bindings) >= BINDING_TABLE_SIZE:
                return [bytes([0xD9, TABLE_FULL])]
            node.bindings.append(entry)
        return [bytes([0xD9, SUCCESS])]

    def _cmd_DA(self, body):             # Unbind_req
        src, src_ep, cluster, mode, dst, dst_ep = self._binding(body)
        node = self.by_ieee(src)
        if node is None:
            return [bytes([0xDB, DEVICE_NOT_FOUND])]
        for entry in node.bindings:
            if entry[:5] == (src, src_ep, cluster, mode, dst) and (mode == 0x01 or entry[5] == dst_ep):
                node.bindings.remove(entry)
                return [bytes([0xDB, SUCCESS])]
        return [bytes([0xDB, NO_ENTRY])]

    def _cmd_E2(self, body):             # Mgmt_Bind_req: one entry from start index
        node = self.node(body[1], body[2])
        if node is None:
            return []
        start = body[3]
        total = len(node.bindings)
        reply = bytearray([0xE3, SUCCESS, total, start])
        if start < total:
            src, src_ep, cluster, mode, dst, dst_ep = node.bindings[start]
            reply += bytes([1]) + src + bytes([src_ep]) + cluster + bytes([mode]) + dst
            if mode != 0x01:
                reply.append(dst_ep)
        else:
            reply.append(0)
        return [bytes(reply)]

    def _cmd_E4(self, body):             # Mgmt_Leave_req: nwk, device IEEE (LSB first), mask
        node = self.node(body[1], body[2])
        if node is None:
            return []
        ieee = bytes(body[3:11])
        mask = body[11]
        if ieee == bytes(8) or ieee == node.ieee:
            leaving = node
        else:
            leaving = self.by_ieee(ieee)
            if leaving is None or leaving.parent != node.nwk:
                return [bytes([0xE5, DEVICE_NOT_FOUND])]
        if mask & 0x01:
            # Rejoin: the device comes back at once under the same parent; only its children
            # go when asked to.
            if mask & 0x02:
                for child in list(leaving.children):
                    self._remove(child, True)
        elif leaving.kind == COORDINATOR:
            # The module's own network is gone: it is no longer associated.
            for nwk in list(self.nodes):
                if nwk != leaving.nwk:
                    self.nodes.pop(nwk)
            leaving.children = []
            self.attributes[0x07] = b"\x00"
        else:
            self._remove(leaving.nwk, bool(mask & 0x02))
        return [bytes([0xE5, SUCCESS])]

    def _cmd_EA(self, body):             # Mgmt_Permit_Join_req: nwk, duration, TC significance
        nwk = body[1] | (body[2] << 8)
        duration = body[3]
        until = 0.0 if duration == 0 else (float("inf") if duration == 0xFF else time.time() + duration)
        if nwk >= 0xFFFC:                # broadcast to routers and coordinator
            targets = [n for n in self.nodes.values() if n.kind != END_DEVICE]
        else:
            target = self.nodes.get(nwk)
            if target is None:
                return []
            if target.kind == END_DEVICE:
                return [bytes([0xEB, NOT_SUPPORTED])]
            targets = [target]
        for target in targets:
            target.permit_until = until
        return [bytes([0xEB, SUCCESS])]

    def _cmd_F3(self, body):             # AF direct: nwk, dstEP, srcEP, cluster(2), n, afdu, tx, radius
        nwk = body[1] | (body[2] << 8)
        dst_ep, src_ep, cluster, n = body[3], body[4], bytes(body[5:7]), body[7]
        payload = bytes(body[8:8 + n])
        tx_options = body[8 + n] if len(body) > 8 + n else 0
        node = self.nodes.get(nwk)
        if node is None:
            # Without an APS acknowledgement the module cannot tell the frame was lost.
            status = NO_ACK if tx_options & 0x02 else SUCCESS
        elif node.endpoint(dst_ep) is None:
            status = INVALID_EP
        else:
            node.received.append((src_ep, dst_ep, cluster, payload))
            status = SUCCESS
        # Reply: status, destination, endpoint, then the delivery status the program reads at [6].
        return [bytes([0xF4, status, body[1], body[2], dst_ep, status])]

    # ------------------------------------------------------------------ gateway-local commands
    def _group(self, body, add):
        group, ep = bytes(body[1:3]), body[3]
        gateway = self.nodes.get(0x0000)
        reply = 0xAC if add else 0xAE
        if gateway is None or gateway.endpoint(ep) is None:
            return [bytes([reply, INVALID_EP]) + group + bytes([ep])]
        if add:
            if (group, ep) not in self.groups:
                if len(self.groups) >= GROUP_TABLE_SIZE:
                    return [bytes([reply, TABLE_FULL]) + group + bytes([ep])]
                self.groups.append((group, ep))
            return [bytes([reply, SUCCESS]) + group + bytes([ep])]
        if (group, ep) not in self.groups:
            return [bytes([reply, NO_ENTRY]) + group + bytes([ep])]
        self.groups.remove((group, ep))
        return [bytes([reply, SUCCESS]) + group + bytes([ep])]

    def _cmd_AB(self, body):             # add the module's endpoint to a group
        return self._group(body, True)

    def _cmd_AD(self, body):             # remove it
        return self._group(body, False)

    def _cmd_F0(self, body):             # application frame indirect: through the binding table
        src_ep, cluster, n = body[1], bytes(body[2:4]), body[4]
        payload = bytes(body[5:5 + n])
        gateway = self.nodes.get(0x0000)
        bound = [b for b in (gateway.bindings if gateway else []) if b[1] == src_ep and b[2] == cluster]
        if not bound:
            return [bytes([0xF1, NO_BOUND_DEVICE])]
        for src, _, _, mode, dst, dst_ep in bound:
            if mode == 0x01:
                self.sent.append(("group", dst, payload))
                continue
            node = self.by_ieee(dst)
            if node is not None and node.endpoint(dst_ep) is not None:
                node.received.append((src_ep, dst_ep, cluster, payload))
        return [bytes([0xF1, SUCCESS, len(bound)])]

    def _cmd_F9(self, body):             # application frame to a group
        group, src_ep, cluster, n = bytes(body[1:3]), body[3], bytes(body[4:6]), body[6]
        payload = bytes(body[7:7 + n])
        self.sent.append(("group", group, payload))
        return [bytes([0xFA, SUCCESS]) + group]

    def _cmd_46(self, body):             # set install code: size id, 02, code, [IEEE of the device]
        sizes = {0: 6, 1: 8, 2: 12, 3: 16}
        size = sizes.get(body[1])
        rest = bytes(body[3:])
        if size is None or len(rest) not in (size, size + 8):
            return [bytes([0x47, INV_REQUESTTYPE])]
        key = rest[size:] if len(rest) == size + 8 else b"self"
        self.install_codes[key] = rest[:size]
        return [bytes([0x47, SUCCESS])]
