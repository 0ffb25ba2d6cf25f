/*
 * Builds a netWMbus from a topology XML. readFileXml hands every start element to extractNodeInfo,
 * which acts only on Device elements. For each one it reads five values in a fixed order and
 * parses two of them into integer arrays. It then either creates the net or adds a meter to it. A
 * device of type "Other" must come before the meters, since they are added to the net it creates.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace ZentaNex.SOURCE.CommonCommissioning
{
    class loadTopologyFromFile_WMbus
    {
        netWMbus net;
        String path;

        public loadTopologyFromFile_WMbus(string fileName, string directory)
        {
            this.path = directory + "\\" + fileName;
        }

        public void readFileXml(string path)
        {
            using (XmlReader reader = XmlReader.Create(path))
            {
                //skip elements useless
                reader.Read(); reader.Read(); reader.Read(); reader.Read(); reader.Read();
                // The five reads before this loop skip the nodes that come ahead of the first
                // Device.
                while(reader.Read())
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
                    }//end switch xml element types
                }//end while, read all nodes
            }//end using
        }//end readFileXml

        private void extractNodeInfo(XmlReader r, ref netWMbus net)
        {
            
            if (r.Name == "Device")
            {
                //variables
                int[] versManParsed = new int[2];
                int[] macParsed = new int[6];
                String ModuleType;
                bool Turned_On;
                String Type;
                String[] versManDevSplit = new String[2];
                String[] MAC = new String[6];
                int i;
                
                //read infos from xml file
                String versManSplitted = r.ReadElementString();
                int am;
                char[] delimiterChar = { '-' };
                // "12-34" gives {12, 34}; fewer than two parts makes the parse loop fail.
                versManDevSplit = versManSplitted.Split(delimiterChar);
                String MACads = r.ReadElementString();
                char[] delimiterChar2 = { '-' };
                MAC = MACads.Split(delimiterChar2);

                //parse
                for (i = 0; i < 2; i++)
                {
                    versManParsed[i] = Convert.ToInt32(versManDevSplit[i], 10);
                }
                for (am = 0; am < 6; am++)
                {
                    // MAC parts are parsed as decimal, not hex.
                    macParsed[am] = Convert.ToInt32(MAC[am], 10);
                }
                
                ModuleType = r.ReadElementString();
                // Convert.ToBoolean accepts "True" or "False" in any letter case.
                Turned_On = Convert.ToBoolean(r.ReadElementString());

                Type = r.ReadElementString();
                
                // "Other" starts a new net, replacing any earlier one; every other type is added
                // as "Meter" whatever its text.
                if(Type=="Other")
                    net = new netWMbus(versManParsed, macParsed, ModuleType, Turned_On, "Other");
                else
                    net.addDescendant(versManParsed, macParsed, ModuleType, Turned_On, "Meter");
            }//end node==device
        }//end extractNodeInfo

        public String getPath()
        {
            return this.path;
        }

        public netWMbus getGenealogicTree()
        {
            return this.net;
        }
    }
}
