/*
 * Rebuilds a netMeshLite from the topology XML written by saveTopologyOnFile_ML. readFileXml
 * passes every start element to extractNodeInfo. A Network element supplies the network id, radio
 * band and period, which are kept in fields. Each Device supplies seven values read in the saver's
 * order. The coordinator, client id FF-FF, creates the net using the stored network values, and
 * every later device is added under its parent, so Network must come before the coordinator and
 * the coordinator before the other devices.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using MeshCommissioning;

namespace ZentaNex.SOURCE.CommonCommissioning
{
    class loadTopologyFromFile_ML
    {
        netMeshLite net;
        String path;
        /// <summary>
        /// Network-level values from the Network element, held until the coordinator's Device is
        /// built.
        /// </summary>
        String rb;
        int netperiod;
        /// <summary>
        /// A one-byte array, because the net's constructor takes the network id as bytes.
        /// </summary>
        byte[] nwkid = new byte[1];

        public loadTopologyFromFile_ML(String fileName, String directory)
        {
            this.path = directory + "\\" + fileName;
        }

        public void readFileXml(String path)
        {
            using (XmlReader reader = XmlReader.Create(path))
            {

                //skip useless elements
                reader.Read(); reader.Read(); reader.Read(); reader.Read(); reader.Read();
                // The five reads before this loop step past the declaration, the three comments
                // and the root element that the saver writes.
                while (reader.Read())
                {
                    switch(reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            this.extractNodeInfo(reader, ref net);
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
                    }//end switch xml elements
                }//end while read nodes
            }//end using
        }//end readFileXml

        private void extractNodeInfo(XmlReader r, ref netMeshLite net)
        {
            String[] ClientID = new String[2];
            String[] SerialNumber  = new String[11];
            String[] ParentID = new String[2];

            if (r.Name == "Network")
            {
                
                // Values are taken by position: network id as one hex byte, radio band as text and
                // period as a decimal integer; for example, "0A" gives id 10.
                String numero = r.ReadElementString();
                String radioband = r.ReadElementString();
                
                String periodo = r.ReadElementString();
                byte[] Network_ID = new byte[1];
                byte value = Convert.ToByte(numero, 16);
                Network_ID[0] = value;
                // Kept in fields because extractNodeInfo runs once per element and the coordinator
                // arrives in a later call.
                this.nwkid[0] = Network_ID[0];
                this.rb = radioband;
                Int32 value1 = Convert.ToInt32(periodo, 10);
                this.netperiod = value1;
            }

            // A separate if, not else, so it tests whatever element the reader is on after the
            // Network reads.
            if(r.Name=="Device")
                {
                    
                    // The order by position matches the saver: ClientID, SerialNumber, ParentID,
                    // ModuleType, LowPowerMode, PeriodicWakeup, FirmwareVersion.
                    String ClientADD = r.ReadElementString();
                    String SerialADD = r.ReadElementString();
                    String ParentADD = r.ReadElementString();
                    String Type = r.ReadElementString();
                    String Wakeup = r.ReadElementString();
                    String Period = r.ReadElementString();
                    String Firmware = r.ReadElementString();
                    // Client and parent ids are two hex bytes joined by '-'; the serial number has
                    // eleven.
                    ClientID = ClientADD.Split('-');
                    SerialNumber = SerialADD.Split('-');
                    ParentID = ParentADD.Split('-');

                    byte[] ClientID_byte = new byte[2];
                    byte[] ParentID_byte = new byte[2];
                    byte[] SerialNumber_byte = new byte[11];

                    ClientID_byte[0] = Convert.ToByte(ClientID[0], 16);
                    ClientID_byte[1] = Convert.ToByte(ClientID[1], 16); 
                    
                    // The parent is parsed for every node but the coordinator (FF-FF).
                    if(ClientID_byte[0]!=255 || ClientID_byte[1]!=255)
                        {
                            // The coordinator's ParentID is non-hex text written by the saver,
                            // which is why it is skipped; its parent bytes stay 0.
                            ParentID_byte[0] = Convert.ToByte(ParentID[0], 16);
                            ParentID_byte[1] = Convert.ToByte(ParentID[1], 16);
                        }
                    SerialNumber_byte[0] = Convert.ToByte(SerialNumber[0], 16);
                    SerialNumber_byte[1] = Convert.ToByte(SerialNumber[1], 16);
                    SerialNumber_byte[2] = Convert.ToByte(SerialNumber[2], 16);
                    SerialNumber_byte[3] = Convert.ToByte(SerialNumber[3], 16);
                    SerialNumber_byte[4] = Convert.ToByte(SerialNumber[4], 16);
                    SerialNumber_byte[5] = Convert.ToByte(SerialNumber[5], 16);
                    SerialNumber_byte[6] = Convert.ToByte(SerialNumber[6], 16);
                    SerialNumber_byte[7] = Convert.ToByte(SerialNumber[7], 16);
                    SerialNumber_byte[8] = Convert.ToByte(SerialNumber[8], 16);
                    SerialNumber_byte[9] = Convert.ToByte(SerialNumber[9], 16);
                    SerialNumber_byte[10] = Convert.ToByte(SerialNumber[10], 16);
                    // PeriodicWakeup is parsed as decimal.
                    Int32 period = Convert.ToInt32(Period, 10);
                    //creo l'indirizzo del coordinator
                    if (ClientID_byte[0] == 255 && ClientID_byte[1] == 255)
                        {
                              // Creating the net replaces any earlier one, so only devices after
                              // the last coordinator stay attached.
                              this.net = new netMeshLite(ClientID_byte, SerialNumber_byte, Type, Wakeup, period, Firmware, this.nwkid, this.rb, this.netperiod);
                        }
                        else
                        {
                             // Relies on net already existing from the coordinator's Device.
                             this.net.addDescendant(ClientID_byte, ParentID_byte, SerialNumber_byte, Type, Wakeup, period, Firmware);
                        }
                        
                }//end node==device
        }//end extractNodeInfo

        public String getPath()
        {
            return this.path;
        }

        public netMeshLite getGenealogicTree()
        {
            return this.net;
        }
    }
}
