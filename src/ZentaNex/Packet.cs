/*
 * Holds a packet's number, time, PAN id and filter text; sorting orders packets by number.
 */
using System;

namespace ZentaNex
{
    public class Packet : IComparable
    {
        public int number;
        public String time;
        public String panId;
        public String filter;

        public int CompareTo (Object obj)
        {
            // A non-Packet argument throws InvalidCastException here; null throws on the next
            // line.
            Packet comparePacket = (Packet) obj;
            return number.CompareTo (comparePacket.number);
        }
    }
}
