using System;
using System.Collections.Generic;

namespace ZentaNex
{
	/************************************** nodeWMbus **************************************/
	///<summary>This class implements a node of the WM-Bus network (the collector or a meter)</summary>
    public class nodeWMbus
    {
		/// <summary>M field (manufacturer), 2 bytes</summary>
        public int[] M = new int[2];
		/// <summary>A field (address), 6 bytes</summary>
        public int[] A = new int[6];
		/// <summary>Transmission interval in seconds ("-" for the collector)</summary>
        public String transmissionInterval;
		/// <summary>True when the module was heard in its last interval</summary>
        public bool turnedOn;
		/// <summary>Type of module ("Other" for the collector, "Meter")</summary>
        public String moduleType;
		/// <summary>Vector that containts childrens nodes</summary>
        public List<nodeWMbus> children { get; set; }

        /// <summary>
        /// M and A are copied value by value into the node's own arrays, so the caller's arrays
        /// can be reused.
        /// </summary>
        public nodeWMbus(int[] m, int[] a, String ti, bool on, String type)
        {
            M[0] = m[0];
            M[1] = m[1];

            for (int i = 0; i < 6; i++)
                A[i] = a[i];

            transmissionInterval = ti;
            turnedOn = on;
            moduleType = type;

            children = new List<nodeWMbus>();
        }

		/// <summary>Method to add a child to a node</summary>
        public bool addChild(int[] m, int[] a, String ti, bool on, String type)
        {
            children.Add(new nodeWMbus(m, a, ti, on, type));
            return true;
        }

		/// <summary>M as decimal values joined by '-', e.g. "1-255" (the loader splits on '-')</summary>
        public String getMForTreeview()
        {
            return String.Join("-", Array.ConvertAll(M, v => v.ToString()));
        }

		/// <summary>A as decimal values joined by '-', e.g. "1-2-3-4-5-6"</summary>
        public String getAForTreeview()
        {
            return String.Join("-", Array.ConvertAll(A, v => v.ToString()));
        }
    }

	/************************************** netWMbus **************************************/
	///<summary>The WM-Bus network: the collector as root and the meters as its children (one level)</summary>
    public class netWMbus
    {
        /// <summary>Node root of the network (the collector)</summary>
        private nodeWMbus root;

        public netWMbus(int[] M, int[] A, String ti, bool on, String type)
        {
            root = new nodeWMbus(M, A, ti, on, type);
        }

		/// <summary>Adds a meter under the collector</summary>
        public bool addDescendant(int[] M, int[] A, String ti, bool on, String type)
        {
            return root.addChild(M, A, ti, on, type);
        }

		/// <summary>Sets turnedOn of the meter with these M and A fields</summary>
        public void changeStatus(int[] M, int[] A, bool on)
        {
            foreach (nodeWMbus n in root.children)
            {
                if (n.M[0] == M[0] && n.M[1] == M[1] && n.A[0] == A[0] && n.A[1] == A[1] &&
                    n.A[2] == A[2] && n.A[3] == A[3] && n.A[4] == A[4] && n.A[5] == A[5])
                {
                    n.turnedOn = on;
                }
            }
        }

		/// <summary>Method to return the root node of the tree</summary>
        public nodeWMbus get()
        {
            return this.root;
        }
    }

	/************************************** dataStructure **************************************/
	///<summary>Monitoring state of one meter: the second at which it is next checked</summary>
    public class dataStructure
    {
        private nodeWMbus node;
        private int interval;
        /// <summary>Next due second, counted from the start of monitoring; the first check is one
        /// interval after the start.</summary>
        private int time;

        public dataStructure(nodeWMbus n, int intervalSeconds)
        {
            node = n;
            interval = intervalSeconds;
            time = intervalSeconds;
        }

        public int get_time()
        {
            return time;
        }

        public void increment_time()
        {
            time = time + interval;
        }

        public nodeWMbus get_node()
        {
            return node;
        }
    }
}
