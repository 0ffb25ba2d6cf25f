using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;

namespace MeshCommissioning
{
    /************************************** QueueElement **************************************/
	///<summary>This class implements the element of the queue of the commissioning with SR booster</summary>
    public class QueueElement
    {
		/// <summary>Client ID that identifies the device</summary> 
        private byte[] clientID;

        /// <summary>
        /// Only the first two bytes are copied, so a longer array is truncated and a shorter one
        /// throws.
        /// </summary>
        public QueueElement(byte[] clieid)
        {
            clientID = new byte[2];
            
            clientID[0] = clieid[0];
            clientID[1] = clieid[1];
        }

        //GET AND SET METHODS
        public byte[] getClientID()
        {
            return clientID;
        }
    }

	/************************************** nodeMeshLite **************************************/
	///<summary>This class implements a node data type</summary>
    public class nodeMeshLite
    {
		/// <summary>Client ID</summary> 
        public byte[] clientID = new byte[2];
		/// <summary>Serial number of the device</summary> 
        public byte[] serialNumber = new byte[11];
		/// <summary>Type of device (EndPoint, Router, Coordinator)</summary> 
        public String moduleType;
		/// <summary>Client ID of the parent device</summary> 
        public byte[] parentID = new byte[2];
		/// <summary>Vector that containts childrens nodes</summary> 
        public List<nodeMeshLite> children {get; set;}
		/// <summary>Low power configuration</summary>
        public String lowPowerMode;
		/// <summary>Periodic wakeup in low power</summary>
        public int periodicWakeup;
		/// <summary>FW version</summary>
        public String firmwareVersion;



        /// <summary>
        /// IDs and serial number are copied byte by byte into the node's own arrays, so the
        /// caller's arrays can be reused. Client and parent IDs need at least 2 bytes and the
        /// serial at least 11, or this throws.
        /// </summary>
        public nodeMeshLite(byte[] clientid, byte[] parentid, byte[] serialid, String type, String lowpowermode, int periodicwakeup, String firmwareversion)
        {

            clientID[0] = clientid[0];
            clientID[1] = clientid[1];

            parentID[0] = parentid[0];
            parentID[1] = parentid[1];

            serialNumber[0] = serialid[0];
            serialNumber[1] = serialid[1];
            serialNumber[2] = serialid[2];
            serialNumber[3] = serialid[3];
            serialNumber[4] = serialid[4];
            serialNumber[5] = serialid[5];
            serialNumber[6] = serialid[6];
            serialNumber[7] = serialid[7];
            serialNumber[8] = serialid[8];
            serialNumber[9] = serialid[9];
            serialNumber[10] = serialid[10];

            moduleType = type;

            lowPowerMode = lowpowermode;

            periodicWakeup = periodicwakeup;

            firmwareVersion = firmwareversion;

            // Every node starts with an empty child list, so tree walks never meet a null list.
            children = new List<nodeMeshLite>();
        }

		/// <summary>Method to add a child to a node. It only adds the child to the its parent children vector</summary>
		/// <param name="clientid">Client ID of the device</param>
		/// <param name="parentid">Client ID of the parent device</param>
		/// <param name="serialid">Serial number of the device</param>
		/// <param name="type">Device type (Coordinator, Router, EndPoint)</param> 
		/// <param name="lowpowermode">Low power configuration of the device</param> 
		/// <param name="periodicwakeup">Periodic period wakeup</param> 
		/// <param name="firmwareversion">Firmware version of the device</param> 
        public bool addChild(byte[] clientid, byte[] parentid, byte[] serialid, String type, String lowpowermode, int periodicwakeup, String firmwareversion)
        {

            // Always returns true; the parent ID is not checked against this node's client ID.
            children.Add(new nodeMeshLite(clientid, parentid, serialid, type, lowpowermode, periodicwakeup, firmwareversion));
            return true;
        }

		/// <summary>Mehtod to get a node children</summary>
		/// <param name="index">Index of the children vector</param> 
		/// <returns>Returns the children at the given index from the children vector</returns>
        public nodeMeshLite getChild(int index)
        {
            // Out-of-range indexes throw a plain Exception rather than
            // ArgumentOutOfRangeException.
            if ((index < 0) || (index >= children.Count))
            {
                throw new Exception("Error in retrieving child" + index.ToString());
            }
            return children[index];
        }

        // GET AND SETS METHODS 
		public byte[] getClientID()
        {
            return this.clientID;
        }

        public void setClientID(byte[] clientID)
        {
            // Unlike the constructor, this stores the caller's array itself and does not check its
            // length.
            this.clientID = clientID;
        }

        public String getClientIDString()
        {
            // BitConverter gives hyphenated hex, e.g. {0x00, 0x1F} becomes "00-1F".
            String clientIDString = BitConverter.ToString(clientID);

            return clientIDString;
        }

        public String getClientIDForTreeview()
        {
            // FF-FF is shown as "COORD"; any other ID is shown as its two bytes read as
            // characters, e.g. {0x41, 0x42} gives "AB".
            if ((this.clientID[0] == 255) && (this.clientID[1] == 255))
            {
                return "COORD";
            }
            else
            {
                // Convert.ToChar maps each byte value straight to the character with that code, so
                // non-printable bytes give non-printable text.
                char secondbyte = Convert.ToChar(clientID[1]);
                char firstbyte = Convert.ToChar(clientID[0]);

                String secondbytes = secondbyte.ToString();
                String firstbytes = firstbyte.ToString();

                String returnstring = firstbytes + secondbytes;
                return returnstring;
            }
            
        }


        public byte[] getSerialNumber()
        {
            return this.serialNumber;
        }

        public bool setSerialNumber(byte[] serialid)
        {
            // Stores the caller's array without copying; later edits to it change this node's
            // serial number.
            this.serialNumber = serialid;
            return true;
        }

        public String getSerialNumberString()
        {
            String serialNumberString = BitConverter.ToString(serialNumber);
            return serialNumberString;
        }

        public String getSerialNumberForTreeview()
        {
            // The eleven serial bytes are read back as characters and joined in index order 0 to
            // 10, e.g. bytes for "ABC" give "ABC". Throws if the array has fewer than 11 entries
            // after setSerialNumber.
            char versionbyte = Convert.ToChar(serialNumber[10]);
            char modtypebyte = Convert.ToChar(serialNumber[9]);
            char hdftbyte = Convert.ToChar(serialNumber[8]);
            char maperiodbyte = Convert.ToChar(serialNumber[7]);
            char macpersbyte = Convert.ToChar(serialNumber[6]);
            char arqbyte = Convert.ToChar(serialNumber[5]);
            char redtypebyte = Convert.ToChar(serialNumber[4]);
            char techbytes = Convert.ToChar(serialNumber[3]);
            char modeltbyte = Convert.ToChar(serialNumber[2]);
            char fwbyte = Convert.ToChar(serialNumber[1]);
            char familybyte = Convert.ToChar(serialNumber[0]);

            String verstring = versionbyte.ToString();
            String modtypestring = modtypebyte.ToString();
            String hdftstring = hdftbyte.ToString();
            String mapestring = maperiodbyte.ToString();
            String macpstring = macpersbyte.ToString();
            String arqstring = arqbyte.ToString();
            String redstring = redtypebyte.ToString();
            String techstring = techbytes.ToString();
            String modelstring = modeltbyte.ToString();
            String fwstring = fwbyte.ToString();
            String familystring = familybyte.ToString();

            String serialreturn = familystring + fwstring + modelstring + techstring + redstring + arqstring + macpstring + mapestring + hdftstring + modtypestring + verstring;

            return serialreturn;
        }

        public bool setModuleType(String type)
        {
            this.moduleType = type;
            return true;
        }

        public String getModuleType()
        {
            String type = this.moduleType;
            return type;
        }

        public String getModuleTypeForTreeview()
        {
            // Module type codes: "2" Coordinator, "1" Router, "0" EndPoint; any other code is
            // shown as it is.
            switch (moduleType)
            {
                case "2":
                    return "Coordinator";

                case "1":
                    return "Router";

                case "0":
                    return "EndPoint";

                default:
                    return this.moduleType;

            }
        }

        public String getLowPowerMode()
        {
            return this.lowPowerMode;
        }

        public String getLowPowerModeForTreeview()
        {
            // Low power codes: "2" total, "1" children side, "0" disabled; any other code is shown
            // as it is.
            switch (lowPowerMode)
            {
                case "2":
                    return "LP Total";

                case "1":
                    return "LP Children side";

                case "0":
                    return "LP Disable";

                default:
                    return this.lowPowerMode;
            }
        }

        public int getPeriodicWakeup()
        {
            return this.periodicWakeup;
            }

        public String getPeriodicWakeupString()
        {
            String periodicwakeup = Convert.ToString(this.periodicWakeup);
            return periodicwakeup;
        }

        public byte[] getParentID()
        {
            return this.parentID;
        }

        public void setParentID(byte[] parentid)
        {
            this.parentID = parentid;
            return;
        }

        public String getParentIDString()
        {
            String parentIDString = BitConverter.ToString(this.parentID);
            return parentIDString;
        }
        public String getParentIDForTreeview()
        {
            // Same display rule as the client ID: FF-FF is "COORD", otherwise the two bytes as
            // characters in order.
            if ((parentID[0] == 255) && (parentID[1] == 255))
            {
                return "COORD";
            }
            else
            {
                char secondbyte = Convert.ToChar(parentID[1]);
                char firstbyte = Convert.ToChar(parentID[0]);

                String secondbytes = secondbyte.ToString();
                String firstbytes = firstbyte.ToString();

                String returnstring = firstbytes + secondbytes;
                return returnstring;
            }
        }

        public String getFirmwareVersion()
        {
            return this.firmwareVersion;
        }

    }
	
		/************************************** netMeshLite **************************************/
	///<summary>This Class implements a node of Network Mesh Lite</summary> 
	///<summary>The network data type only contain the root of the network and the network information</summary> 
    public class netMeshLite
    {
		
        /// <summary>Node root of the network</summary>
        private nodeMeshLite root; //Node Root of Network

		/// <summary>Radio band of the network</summary>
        private String radioBand;

		/// <summary>Network period of data requests</summary>
        private int networkPeriod;

		/// <summary>Network ID</summary>
        private byte[] networkID = new byte[1];
        
        // Create Network
		/// <summary>Constructor of Network Mesh Lite</summary>
		/// <param name="ancestorClientID">Usually 0x0000. Client ID of network root</param> 
		/// <param name="mac">Serial number of the device</param> 
		/// <param name="type">Type of device(Endpoint, Coordinator, Router)</param> 
		/// <param name="lowpowermode">Low power configuration</param> 
		/// <param name="periodicwakeup">Periodic wakeup</param> 
		/// <param name="firmwareversion">Firmware version</param> 
		/// <param name="nwkID">Network ID</param> 
		/// <param name="rb">Radio band</param> 
		/// <param name="netperiod">Network period</param> 
        
        public netMeshLite(byte[] ancestorClientID, byte[] mac, String type, String lowpowermode, int periodicwakeup, String firmwareversion, byte[] nwkID, String rb, int netperiod)
        {
            // The root uses the same ID as both its client and parent ID.
            root = new nodeMeshLite(ancestorClientID, ancestorClientID, mac, type, lowpowermode, periodicwakeup, firmwareversion);

            // The array passed in is stored, not copied, so later changes by the caller show up
            // here.
            networkID = nwkID;
            radioBand = rb;
            networkPeriod = netperiod;
        }

        //Finds the specified parent if it's in the network and then adds a child to it.
		/// <summary>Method to add a descendant to the network tree</summary>
		/// <param name="clientid">Client ID of the node to add</param>
		/// <param name="parentid">Client ID of the parent of the node to add</param>
		/// <param name="mac">Serial number of the device</param> 
		/// <param name="type">Type of device(Endpoint, Coordinator, Router)</param> 
		/// <param name="lowpowermode">Low power configuration</param> 
		/// <param name="periodicwakeup">Periodic wakeup</param> 
		/// <param name="firmwareversion">Firmware version</param> 

        public bool addDescendant(byte[] clientid, byte[] parentid, byte[] mac, String type, String lowpowermode, int periodicwakeup, String firmwareversion)
        {
            // Parent ID FF-FF is the coordinator and goes straight under the root, whatever the
            // root's own client ID is.
            if ((parentid[0] == 255) && (parentid[1] == 255))
            {
                return root.addChild(clientid, parentid, mac, type, lowpowermode, periodicwakeup, firmwareversion);
            }
            else
            {
                // Any other parent is searched for depth-first from the root; if no node carries
                // that client ID nothing is added and false is returned.
                return addDescendant(clientid, parentid, root, mac, type, lowpowermode, periodicwakeup, firmwareversion);
            }
        }

		/// <summary>Method to add a descendant to the network tree</summary>
		/// <param name="clientid">Client ID of the node to add</param>
		/// <param name="parentid">Client ID of the parent of the node to add</param>
		/// <param name="ancestor">Node ancestor. Usually Root nodo will be sended to traversal all the network tree starting from the root</param>
		/// <param name="mac">Serial number of the device</param> 
		/// <param name="type">Type of device(Endpoint, Coordinator, Router)</param> 
		/// <param name="lowpowermode">Low power configuration</param> 
		/// <param name="periodicwakeup">Periodic wakeup</param> 
		/// <param name="firmwareversion">Firmware version</param> 
        private bool addDescendant(byte[] clientid, byte[] parentid, nodeMeshLite ancestor, byte[] mac, String type, String lowpowermode, 
                                   int periodicwakeup, String firmwareversion)
        {
			// If the ancestor is the parent searched, adds the node as a child
            if ((ancestor.clientID[0] == parentid[0]) && (ancestor.clientID[1] == parentid[1]))
            {
                // The first node whose client ID matches wins; with duplicate client IDs in the
                // tree the child lands under the earliest one in depth-first order.
                return ancestor.addChild(clientid, parentid, mac, type, lowpowermode, periodicwakeup, firmwareversion);
            }
            else // If the ancestor is not the parent, sends the childs to addDescendant() again
            {
                bool value = false;
                // The loop stops as soon as one subtree accepts the node, so the child is never
                // added twice.
                for (int i = 0; (i < ancestor.children.Count) && (value == false); i++)
                {
                    value = addDescendant(clientid, parentid, ancestor.children[i], mac, type, lowpowermode, periodicwakeup, firmwareversion);
                }

                return value;
            }            
        }

        public int countNode()
        {
            int count = 0;

            if (root == null)
            {
                count = 0;
            }
                /* If root is null, network size is 0
                 * otherwise, it has to count every node in the root
                 * The private method countInternalNode is called to traversal the tree
                 */
            else
            {
                countInternalNode(root, ref count);
            }
            
            // The root is counted by the +1, so a root with no children gives 1. When root is null
            // this still returns 1, not 0.
            return (count + 1);

            /* We add 1 because		We start counting from 0
             * 						'count' starts at 0
             * 						that way, if the root isn't null
             *		 				but has no children, the actual 
             *		 				size is 1		 
             */
        }

		/// <summary>Private method to count nodes in the network tree</summary>
		/// <param name="node">Node from which to count, usually is the root</param>
		/// <param name="count">Counter variable passed by reference</param> 
		private void countInternalNode(nodeMeshLite node, ref int count)
        {
            
			// For every child of the node
            foreach (nodeMeshLite child in node.children)
            {
                // Each child is counted before its subtree is walked, so every descendant at any
                // depth adds exactly one.
                count++;
                countInternalNode(child, ref count);
            }
        }

        public int countNodeNotDet()
        {
            int count = 0;

            if (root == null)
            {
                count = 0;
            }
            /* If root is null, the count is 0
             * otherwise, it has to count every not detected node in the root
             * The private method countInternalNodeNotDet is called to traversal the tree
             */
            else if ((root.getSerialNumber()[0] == 0) && (root.getSerialNumber()[1] == 0) && (root.getSerialNumber()[2] == 0) && (root.getSerialNumber()[3] == 0) &&
                (root.getSerialNumber()[4] == 0) && (root.getSerialNumber()[5] == 0) && (root.getSerialNumber()[6] == 0) && (root.getSerialNumber()[7] == 0) &&
                (root.getSerialNumber()[8] == 0) && (root.getSerialNumber()[9] == 0) && (root.getSerialNumber()[10] == 0) || 
                (root.getModuleType() == "5") ||(root.getLowPowerMode() == "7") || (root.getPeriodicWakeup() == 0) || (root.getFirmwareVersion() == "------------------"))
            {
                    // The subtree is walked in both branches; a not-detected node does not hide
                    // its children from the count.
                    count++;
                    countInternalNodeNotDet(root, ref count);
            }
            else
            {
                countInternalNodeNotDet(root, ref count);
            }

            return count;
        }
        private void countInternalNodeNotDet(nodeMeshLite node, ref int count)
        {

            // For every child of the node
            foreach (nodeMeshLite child in node.children)
            {
                // Same not-detected test as for the root; it must stay in step with the root test
                // or the two counts will disagree.
                if ((child.getSerialNumber()[0] == 0) && (child.getSerialNumber()[1] == 0) && (child.getSerialNumber()[2] == 0) && (child.getSerialNumber()[3] == 0) &&
                (child.getSerialNumber()[4] == 0) && (child.getSerialNumber()[5] == 0) && (child.getSerialNumber()[6] == 0) && (child.getSerialNumber()[7] == 0) &&
                (child.getSerialNumber()[8] == 0) && (child.getSerialNumber()[9] == 0) && (child.getSerialNumber()[10] == 0) ||
                (child.getModuleType() == "5") || (child.getLowPowerMode() == "7") || (child.getPeriodicWakeup() == 0) || (child.getFirmwareVersion() == "------------------"))
                {
                    count++;
                    countInternalNodeNotDet(child, ref count);
                }
                else
                {
                    countInternalNodeNotDet(child, ref count);
                }
            }
        }

		/// <summary>Method to return the root node of the tree</summary>
        public nodeMeshLite get()
        {
            return this.root;
        }

        public void set_NetworkID(byte[] nwkid)
        {
            this.networkID = nwkid;
        }

        public byte[] get_NetworkID()
        {
            return this.networkID;
        }

        public String get_NetworkIDString()
        {
            String nwkID = BitConverter.ToString(this.networkID);
            return nwkID;
        }

        public String get_NetworkIDForTreeview()
        {
            // The network ID is turned into hex text and parsed back, giving the first byte as a
            // decimal string, e.g. {0x1A} becomes "26". With more than one byte the hyphenated
            // text fails to parse and Convert.ToByte throws.
            String nwkID = BitConverter.ToString(this.networkID);
            byte[] bindingID = new byte[1];
            bindingID[0] = Convert.ToByte(nwkID, 16);
            return bindingID[0].ToString();
        }
        

        public void set_RadioBand(String rb)
        {
            this.radioBand = rb;
        }
        
        public String get_RadioBandString()
        {
            return this.radioBand;
        }

        /// <summary>
        /// The frequency table is chosen by the root's firmware string, not by radioBand alone:
        /// characters 8-11 matching "3.12", "3.13" or "3.14" select the three-channel table,
        /// otherwise the first two characters pick the GC, GD or GJ table. Substring throws if the
        /// root's firmware string is shorter than 12 characters when checked at 8, or null.
        /// </summary>
        public String get_RadioBandForTreeview()
        {
            
            // The same radioBand code means different frequencies per table, e.g. "3" is 865.600
            // MHz under GC and GJ but 433.800 MHz under GD, so the root's firmware must be set
            // before this is read.
            switch (get().getFirmwareVersion().Substring(8, 4))
            {
                
                case "3.12":
                case "3.13":
                case "3.14":
                    switch (radioBand)
                    {
                        case "0":
                            return "868.300 MHz";
                        case "1":
                            return "869.000 MHz";
                        case "2":
                            return "869.525 MHz";
                        default:
                            return "Undefined";
                    }
                default:
                    // Only reached when characters 8-11 are not one of the listed versions; any
                    // prefix other than GC, GD or GJ yields "Undefined" whatever the radioBand
                    // code.
                    switch (get().getFirmwareVersion().Substring(0, 2))
                    { 
                        case "GC":
                            switch (radioBand)
                            {
                                case "0":
                                    return "868.300 MHz";
                                case "1":
                                    return "869.000 MHz";
                                case "2":
                                    return "869.525 MHz";
                                case "3":
                                    return "865.600 MHz";
                                case "4":
                                    return "865.800 MHz";
                                case "5":
                                    return "866.000 MHz";
                                case "6":
                                    return "866.200 MHz";
                                case "7":
                                    return "866.400 MHz";
                                case "8":
                                    return "866.600 MHz";
                                case "9":
                                    return "866.800 MHz";
                                case "10":
                                    return "867.000 MHz";
                                case "11":
                                    return "867.200 MHz";
                                case "12":
                                    return "867.400 MHz";
                                default:
                                    return "Undefined";
                            }
                        case "GD":
                            switch (radioBand)
                            {
                                case "0":
                                    return "433.200 MHz";
                                case "1":
                                    return "433.400 MHz";
                                case "2":
                                    return "433.600 MHz";
                                case "3":
                                    return "433.800 MHz";
                                case "4":
                                    return "434.000 MHz";
                                case "5":
                                    return "434.200 MHz";
                                case "6":
                                    return "434.400 MHz";
                                case "7":
                                    return "434.600 MHz";
                                default:
                                    return "Undefined";
                            }
                        case "GJ":
                            switch (radioBand)
                            {
                                case "0":
                                    return "868.300 MHz";
                                case "1":
                                    return "869.000 MHz";
                                case "2":
                                    return "869.525 MHz";
                                case "3":
                                    return "865.600 MHz";
                                case "4":
                                    return "865.800 MHz";
                                case "5":
                                    return "866.000 MHz";
                                case "6":
                                    return "866.200 MHz";
                                case "7":
                                    return "866.400 MHz";
                                case "8":
                                    return "866.600 MHz";
                                case "9":
                                    return "866.800 MHz";
                                case "10":
                                    return "867.000 MHz";
                                case "11":
                                    return "867.200 MHz";
                                case "12":
                                    return "867.400 MHz";
                                case "13":
                                    return "865.100 MHz";
                                case "14":
                                    return "865.300 MHz";
                                case "15":
                                    return "865.500 MHz";
                                case "16":
                                    return "865.700 MHz";
                                case "17":
                                    return "865.900 MHz";
                                case "18":
                                    return "866.100 MHz";
                                case "19":
                                    return "866.300 MHz";
                                case "20":
                                    return "866.500 MHz";
                                case "21":
                                    return "866.700 MHz";
                                case "22":
                                    return "866.900 MHz";
                                default:
                                    return "Undefined";
                            }
                        default:
                            return "Undefined";
                    }
            }
        }

        public int get_NetworkPeriod()
        {
            return this.networkPeriod;
        }

        public String get_NetworkPeriodString()
        {
            String netPeriod = networkPeriod.ToString();
            return netPeriod;
            
        }
    }
    
}
