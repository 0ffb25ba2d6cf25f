-- Dissector for the sniffer's own link types, which Wireshark does not serve (tshark shows 147/148
-- as "User encapsulation not handled" and reads 149 as PKTAP). Loaded by stubs/tshark.exe with
-- -X lua_script:. It stands in for nothing of the program: it only names the fields its queries use.
--   147 (USER0) Mesh:         [0] RSSI, [1] length, [2] system ID, [3] sequence, [4] type,
--                             [5..6] client ID (LSB, MSB), [7..8] jumper (LSB, MSB)
--   148 (USER1) WM-Bus:       [0] H or 00, [1] L, [2] C, [3..4] M, [5..10] A, [11..12] CRC, [13] CI
--   149 (USER2) WM-Bus mode Q: [0] N (the L-field), [1] C, [2..3] M, [4..9] A, [10] CI (no CRCs)
-- wmbus.M and wmbus.A are bytes in frame order: "wmbus.M==01:FF && wmbus.A==01:02:03:04:05:06".

local encaps = wtap_encaps or wtap

local mesh = Proto("meshlite", "Mesh sniffer frame")
local m_rssi = ProtoField.uint8("meshlite.rssi", "RSSI", base.DEC)
local m_len = ProtoField.uint8("meshlite.length", "Length", base.DEC)
local m_system = ProtoField.uint8("meshlite.system", "System ID", base.HEX)
local m_seq = ProtoField.uint8("meshlite.seq", "Sequence", base.DEC)
local m_type = ProtoField.uint8("meshlite.type", "Type", base.HEX, {
    [0x64] = "Beacon", [0x65] = "Data", [0x66] = "Association", [0x68] = "I/O order",
    [0x69] = "I/O response", [0x6A] = "Ping", [0x6B] = "Pong", [0x6D] = "Hayes order",
    [0x6E] = "Hayes response", [0x70] = "Ack" })
local m_client = ProtoField.uint16("meshlite.client", "Client ID", base.HEX)
local m_jumper = ProtoField.uint16("meshlite.jumper", "Jumper", base.HEX)
mesh.fields = { m_rssi, m_len, m_system, m_seq, m_type, m_client, m_jumper }

function mesh.dissector(tvb, pinfo, tree)
    pinfo.cols.protocol = "Mesh"
    local t = tree:add(mesh, tvb())
    local n = tvb:len()
    if n >= 1 then t:add(m_rssi, tvb(0, 1)) end
    if n >= 2 then t:add(m_len, tvb(1, 1)) end
    if n >= 3 then t:add(m_system, tvb(2, 1)) end
    if n >= 4 then t:add(m_seq, tvb(3, 1)) end
    if n >= 5 then t:add(m_type, tvb(4, 1)) end
    if n >= 7 then t:add_le(m_client, tvb(5, 2)) end
    if n >= 9 then t:add_le(m_jumper, tvb(7, 2)) end
    if n >= 9 then
        pinfo.cols.info = string.format("Type 0x%02X from %04X via %04X, RSSI %d",
            tvb(4, 1):uint(), tvb(5, 2):le_uint(), tvb(7, 2):le_uint(), tvb(0, 1):uint())
    end
end

local wmbus = Proto("wmbus", "Wireless M-Bus")
local w_h = ProtoField.uint8("wmbus.H", "Header", base.HEX)
local w_l = ProtoField.uint8("wmbus.L", "L-field", base.DEC)
local w_c = ProtoField.uint8("wmbus.C", "C-field", base.HEX)
local w_m = ProtoField.bytes("wmbus.M", "M-field", base.COLON)
local w_a = ProtoField.bytes("wmbus.A", "A-field", base.COLON)
local w_ci = ProtoField.uint8("wmbus.CI", "CI-field", base.HEX)
wmbus.fields = { w_h, w_l, w_c, w_m, w_a, w_ci }

local function wmbus_fields(tvb, pinfo, tree, first, ci)
    local t = tree:add(wmbus, tvb())
    pinfo.cols.protocol = "WM-Bus"
    if tvb:len() < first + 9 then return t end
    t:add(w_c, tvb(first, 1))
    t:add(w_m, tvb(first + 1, 2))
    t:add(w_a, tvb(first + 3, 6))
    if tvb:len() > ci then t:add(w_ci, tvb(ci, 1)) end
    pinfo.cols.info = "M " .. tostring(tvb(first + 1, 2):bytes()) .. "  A " .. tostring(tvb(first + 3, 6):bytes())
    return t
end

local wmbus_framed = Proto("wmbus_framed", "Wireless M-Bus (sniffer)")
function wmbus_framed.dissector(tvb, pinfo, tree)
    local t = wmbus_fields(tvb, pinfo, tree, 2, 13)
    t:add(w_h, tvb(0, 1))
    t:add(w_l, tvb(1, 1))
end

local wmbus_q = Proto("wmbus_q", "Wireless M-Bus mode Q (sniffer)")
function wmbus_q.dissector(tvb, pinfo, tree)
    local t = wmbus_fields(tvb, pinfo, tree, 1, 10)
    t:add(w_l, tvb(0, 1))
end

local table = DissectorTable.get("wtap_encap")
table:add(encaps.USER0, mesh)
table:add(encaps.USER1, wmbus_framed)
table:add(encaps.USER2, wmbus_q)
