/*
 * Rebuilds a GenealogicTree from the topology XML written by XmlSaveOnFile. readFileXml walks the
 * file node by node and hands each start element to extractNodeInfo, which acts only on Device
 * elements. For each one it reads five child values in the saver's order and parses the hex
 * addresses. Address 00-00 creates the tree, and any other address attaches the device under its
 * father, so the coordinator's Device must come before all others. getGenealogicTree returns the
 * tree built by the last readFileXml call, or null before one.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using ZigBeeCommissioning;

namespace ZentaNex.SOURCE.CommonCommissioning
{
    class XmlReadFromFile
    {
        /// <summary>
        /// Passed by ref to extractNodeInfo, so the tree created there is stored here.
        /// </summary>
        GenealogicTree net = null;
        string path;

        public XmlReadFromFile(string fileName, string directory)
        {
            this.path = directory + "\\" + fileName;
        }

        public void readFileXml(string path)
        {
            using (XmlReader reader = XmlReader.Create(path))
            {

                //salto gli elementi che non mi servono
                reader.Read(); reader.Read();
                // These five reads step past the declaration, the three comments and the root
                // element that the saver writes ahead of the first Device.
                reader.Read(); reader.Read(); reader.Read();

                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            extractNodeInfo(reader, ref net);
                            break;
                        case XmlNodeType.ProcessingInstruction:
                            break;
                        case XmlNodeType.Comment:
                            break;
                        case XmlNodeType.EndElement:
                            break;
                        case XmlNodeType.EndEntity:
                            break;
                        case XmlNodeType.XmlDeclaration:
                            break;
                    }// chiude switch degli elementi xml
                }//end while legge tutti i nodi
            }
        }//end readFileXml

        private void extractNodeInfo(XmlReader r, ref GenealogicTree net)
        {
            String[] fatherAddress = new String[2];
            String[] fatherNetAddress = new String[2];
            String[] netAddress = new String[2];
            String[] macP = new String[8];

            if (r.Name == "Device")
            {
                // Moves from the Device start tag to its first child, so each following
                // ReadElementString consumes one child in turn.
                r.Read();
                String fatherADD = r.ReadElementString();
                Console.WriteLine("Indirizzo padre: " + fatherADD);
                String netADD = r.ReadElementString();
                Console.WriteLine("network address: " + netADD);
                String MACADD = r.ReadElementString();
                Console.WriteLine("mac address: " + MACADD);
                String ROWI = r.ReadElementString();
                Console.WriteLine("Receiver on when idle " + ROWI);
                String type = r.ReadElementString();
                Console.WriteLine("type: " + type);
                // The first child holds two space-separated words: "panId channel" for the
                // coordinator and "fatherAddress nothing" for other devices.
                fatherAddress = fatherADD.Split(' ');

                // In both cases the first word is two hex bytes joined by '-'; for example,
                // "1A-2B" gives 0x1A and 0x2B.
                fatherNetAddress = fatherAddress[0].Split('-');
                netAddress = netADD.Split('-');
                macP = MACADD.Split('-');

                byte[] netAddressB = new byte[2];
                byte[] fatherAddressB = new byte[2];
                byte[] fatherAddressPan = new byte[1];
                byte[] MACAddressB = new byte[8];

                netAddressB[0] = Convert.ToByte(netAddress[0], 16);
                netAddressB[1] = Convert.ToByte(netAddress[1], 16);
                fatherAddressB[0] = Convert.ToByte(fatherNetAddress[0], 16);
                fatherAddressB[1] = Convert.ToByte(fatherNetAddress[1], 16);
                // Only the coordinator carries a decimal channel; for other devices the byte stays
                // 0. Example: "1A-2B 15" gives channel 15.
                if (fatherAddress[1] != "nothing")
                    fatherAddressPan[0] = Convert.ToByte(fatherAddress[1], 10);
                // The MAC is eight hex bytes separated by '-'; fewer parts make this indexing
                // fail.
                MACAddressB[0] = Convert.ToByte(macP[0], 16);
                MACAddressB[1] = Convert.ToByte(macP[1], 16);
                MACAddressB[2] = Convert.ToByte(macP[2], 16);
                MACAddressB[3] = Convert.ToByte(macP[3], 16);
                MACAddressB[4] = Convert.ToByte(macP[4], 16);
                MACAddressB[5] = Convert.ToByte(macP[5], 16);
                MACAddressB[6] = Convert.ToByte(macP[6], 16);
                MACAddressB[7] = Convert.ToByte(macP[7], 16);

                //creo l'indirizzo del coordinator
                if (netAddressB[0] == 0 && netAddressB[1] == 0)
                {
                    // Network address 00-00 marks the coordinator: a new tree is started, and the
                    // first word, here the pan id, and the channel are stored on it.
                    byte[] coordinatorNetAddress = new byte[2];//zero e' l'indirizzo del coordinatore
                    coordinatorNetAddress[0] = 0;
                    coordinatorNetAddress[1] = 0;
                    net = new GenealogicTree(coordinatorNetAddress);
                    net.set_panId(fatherAddressB);
                    net.set_currentChannel(fatherAddressPan);
                    // The MAC, type and receiver-on-when-idle flag are each keyed by network
                    // address.
                    net.addMAC(MACAddressB, coordinatorNetAddress);
                    net.addType(type, netAddressB);
                    net.addROWI(ROWI, netAddressB);
                }
                else
                {
                    // Every other device is linked under the father address parsed from the first
                    // word.
                    net.addDescendant2(netAddressB, fatherAddressB);
                    net.addMAC(MACAddressB, netAddressB);
                    net.addType(type, netAddressB);
                    net.addROWI(ROWI, netAddressB);
                    Console.WriteLine("aggiunto elemento");
                }

            }//end node==device
        }//end extractNodeInfo

        public String getPath()
        {
            return this.path;
        }

        public GenealogicTree getGenealogicTree()
        {
            return this.net;
        }
    }
}
