using System;
using System.Windows.Forms;

namespace ML_Network_Analyzer
{
    /// <summary>
    /// Figures computed from the rows the Rx Power Tool collected (IFromGUI.Items).
    /// </summary>
    static class Analyzer
    {
        /// <summary>
        /// All frames view (LSB, MSB, TYPE, RSSI): the integer mean of the RSSI column over the
        /// rows of one module, 0 when it has none.
        /// </summary>
        public static int MuduleAvarage(IFromGUI pInfo, string lsb, string msb)
        {
            int sum = 0;
            int count = 0;
            foreach (ListViewItem l in pInfo.Items)
            {
                if (l.SubItems[0].Text == lsb && l.SubItems[1].Text == msb)
                {
                    sum += Convert.ToInt32(l.SubItems[3].Text);
                    count++;
                }
            }
            if (count == 0)
                return 0;
            return sum / count;
        }

        /// <summary>
        /// Beacons view: {LSB, MSB} of the best router under the checked criteria, compared in the
        /// order RSSI, Capacities, Deep (a tie on one goes to the next). The first row wins a full
        /// tie; no rows give {0, 0}.
        /// Not fixed by the code, chosen: the stronger signal is better (in the 4-level view the
        /// mean level over the beacon counts, in the dBm view the lower absolute value); more
        /// capacities are better; with "Deep" the deeper router is better, with "High" the one
        /// nearer the coordinator.
        /// </summary>
        public static byte[] FindBestResult(IFromGUI pInfo)
        {
            byte[] best = new byte[2];
            ListViewItem bestItem = null;

            foreach (ListViewItem l in pInfo.Items)
            {
                if (bestItem == null || Compare(pInfo, l, bestItem) > 0)
                    bestItem = l;
            }
            if (bestItem != null)
            {
                best[0] = Convert.ToByte(bestItem.SubItems[0].Text);
                best[1] = Convert.ToByte(bestItem.SubItems[1].Text);
            }
            return best;
        }

        /// <summary>Positive when a is better than b.</summary>
        private static int Compare(IFromGUI pInfo, ListViewItem a, ListViewItem b)
        {
            int c;
            if (pInfo.FilterRSSI)
            {
                c = Signal(pInfo, a).CompareTo(Signal(pInfo, b));
                if (c != 0)
                    return c;
            }
            if (pInfo.FilterCapacity)
            {
                c = Convert.ToInt32(a.SubItems[2].Text).CompareTo(Convert.ToInt32(b.SubItems[2].Text));
                if (c != 0)
                    return c;
            }
            if (pInfo.FilterDeep)
            {
                c = Convert.ToInt32(a.SubItems[3].Text).CompareTo(Convert.ToInt32(b.SubItems[3].Text));
                if (c != 0)
                    return pInfo.Deep ? c : -c;
            }
            return 0;
        }

        /// <summary>The row's signal figure, larger = stronger.</summary>
        private static double Signal(IFromGUI pInfo, ListViewItem l)
        {
            if (pInfo.RssiDbm == RxToolConfiguration.RSSI_3_LEVELS)
            {
                // Columns 5..8 count the beacons at levels 0..3, column 9 is the total.
                double total = Convert.ToDouble(l.SubItems[9].Text);
                double levels = 0;
                for (int k = 0; k < 4; k++)
                    levels += k * Convert.ToDouble(l.SubItems[5 + k].Text);
                return total == 0 ? 0 : levels / total;
            }
            if (pInfo.RssiDbm == RxToolConfiguration.RSSI_255_LEVELS)
                return Convert.ToDouble(l.SubItems[5].Text);
            // Absolute dBm: a lower value is a stronger signal.
            return -Convert.ToDouble(l.SubItems[5].Text);
        }
    }
}
