/*
 * Writes a netWMbus to XML: a prolog and root element, one Device for the net's root node, then
 * one Device for each direct child of that root. Each Device holds M, A, transmission interval, on
 * state and module type. The root has no interval and gets "-" instead.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace ZentaNex.SOURCE.CommonCommissioning
{
    class saveTopologyOnFile_WMbus
    {
        public saveTopologyOnFile_WMbus(netWMbus aNet, string fileName, string directory)
        {
            string path = directory + "\\" + fileName;
            using (XmlWriter writer = XmlWriter.Create(path))
            {
                DateTime date = DateTime.Now;
                string date2 = date.ToLongDateString();
                string date3 = date.ToLongTimeString();

                writer.WriteStartDocument();
                writer.WriteComment("This XML File contains the network topology");
                writer.WriteComment("File created " + date2 + " " + date3);
                writer.WriteComment("File located in " + path);

                // Left open; WriteEndDocument closes it.
                writer.WriteStartElement("WM-bus_Network_by_Jalvemex_Wireless_Solutions");
                
                //scrivo dentro il file xml gli altri nodi e le informazioni relative ad ognuno di loro
                    addXmlNodes_other(aNet, writer);
                //scrivo dentro il file xml i contatori e le informazioni relative ad ognuno di loro
                addXmlNodes_meters(aNet, writer);

                writer.WriteEndDocument();
            }
        }//end constructor

        private void addXmlNodes_other(netWMbus aNet, XmlWriter wr)
        {
            wr.WriteStartElement("Device", "");
            // get() returns the root node and is called again for each field.
            wr.WriteElementString("M", aNet.get().getMForTreeview());
            wr.WriteElementString("A", aNet.get().getAForTreeview());
            wr.WriteElementString("TransmissionInterval", "-");
            wr.WriteElementString("TurnedOn", aNet.get().turnedOn.ToString());
            wr.WriteElementString("ModuleType", aNet.get().moduleType);
            wr.WriteEndElement();
        }//end addXmlNodes

        private void addXmlNodes_meters(netWMbus aNet, XmlWriter wr)
        {
            // Only the root's direct children are written; nodes below them are not visited.
            foreach (nodeWMbus value in aNet.get().children)
            {
                wr.WriteStartElement("Device", "");
                wr.WriteElementString("M", value.getMForTreeview());
                wr.WriteElementString("A", value.getAForTreeview());
                wr.WriteElementString("TransmissionInterval", value.transmissionInterval);
                // bool.ToString gives "True" or "False".
                wr.WriteElementString("TurnedOn", value.turnedOn.ToString());
                wr.WriteElementString("ModuleType", value.moduleType);
                wr.WriteEndElement();
            }

        }//end addXmlNodes
    }
}
