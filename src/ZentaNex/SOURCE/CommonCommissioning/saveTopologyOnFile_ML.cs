/*
 * Serialises a netMeshLite into XML: prolog, root element, a Network element with id, radio band
 * and period, then one Device element per node. The coordinator is written first, and the tree is
 * walked so that each device follows its parent. loadTopologyFromFile_ML needs this order, since
 * it attaches each device to a parent that is already loaded. findNode finds the node for each
 * queued client id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using MeshCommissioning;

namespace ZentaNex.SOURCE.CommonCommissioning
{
    class saveTopologyOnFile_ML
    {
        netMeshLite aNet;

        public saveTopologyOnFile_ML(netMeshLite aGenealogicTree, string fileName, string directory)
        {
            this.aNet = aGenealogicTree;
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

                writer.WriteStartElement("MeshLite_Network_by_Jalvemex_Wireless_Solutions");
                //prima inserisco tutto cio' che riguarda la network
                writer.WriteStartElement("Network", "");
                writer.WriteElementString("NetworkID", this.aNet.get_NetworkIDString());
                writer.WriteElementString("RadioBand", this.aNet.get_RadioBandString());
                writer.WriteElementString("NetworkPeriod", this.aNet.get_NetworkPeriodString());
                writer.WriteEndElement();
                //scrivo dentro il file xml i nostri nodi e le informazioni relative ad ognuno di loro
                   addXmlNodes_Root(aGenealogicTree, writer);
                // Also closes the root element left open above.
                writer.WriteEndDocument();
            }
        }//end constructor

        private void addXmlNodes_Root(netMeshLite aGenealogicTree, XmlWriter wr)
        {
            nodeMeshLite root = aGenealogicTree.get();
            // With no root node, only the Network element is written.
            if (root == null)
                return;
            Queue inspectionQueue = new Queue();
            // The root's client id is queued so that the walk begins with the root's children.
            inspectionQueue.Enqueue(new QueueElement(root.getClientID()));
            //metto il formato xml in un metodo
            formatXmlNodes(root, wr);
            addXmlNodes_OtherDevices(root, inspectionQueue, wr);
        }

        private void addXmlNodes_OtherDevices(nodeMeshLite nodeML, Queue inspectionQueue, XmlWriter wr)
        {
            do
            {
                // Each child is queued and written, and the recursive call dequeues that same id
                // and writes its children before the next sibling. The result is depth-first with
                // parents first, for example coordinator, A, A's child, B.
                QueueElement queue = (QueueElement)inspectionQueue.Dequeue();
                byte[] addr = queue.getClientID();
                nodeMeshLite current = this.findNode(addr, nodeML);
                int z = (current.children).Count;
                foreach (nodeMeshLite value in current.children)
                {
                    //per ogni figlio devo scrivere il suo elemento dentro xml
                    //dopo aver scritto il figlo devo inserirlo nella coda e visitare i suoi figli
                    inspectionQueue.Enqueue(new QueueElement(value.getClientID()));
                    //metto il formato xml in un metodo
                    formatXmlNodes(value, wr);
                    // The recursion empties the queue, so the do-while ends once the current
                    // node's children are done.
                    addXmlNodes_OtherDevices(value, inspectionQueue, wr);
                }
            }
            while (inspectionQueue.Count != 0);
        }//end ChildrenVisit
        
        private void formatXmlNodes(nodeMeshLite aNode, XmlWriter wr)
        {

            String ID = aNode.getClientIDString();
            String serialnumber = aNode.getSerialNumberString();
            String parentID = aNode.getParentIDString();
            String type = aNode.getModuleType();
            String wakeupMode = aNode.getLowPowerMode();
            String wakeupPeriod = aNode.getPeriodicWakeupString();
            String firmware = aNode.getFirmwareVersion();

            //se il nodo e il coordinator
            if (aNode.getClientIDString() == "FF-FF")
            {
                // Client id FF-FF marks the coordinator; it gets a fixed ParentID text, which the
                // loader leaves unparsed.
                wr.WriteStartElement("Device", "");
                // The loader reads these seven children by position, so both branches must keep
                // this order.
                wr.WriteElementString("ClientID", ID);
                wr.WriteElementString("SerialNumber", serialnumber);
                wr.WriteElementString("ParentID", "It_is_a_coordinator!");
                wr.WriteElementString("ModuleType", type);
                wr.WriteElementString("LowPowerMode", wakeupMode);
                wr.WriteElementString("PeriodicWakeup", wakeupPeriod);
                wr.WriteElementString("FirmwareVersion", firmware);
                wr.WriteEndElement();
            }
            else
            {
                wr.WriteStartElement("Device", "");
                wr.WriteElementString("ClientID", ID);
                wr.WriteElementString("SerialNumber", serialnumber);
                wr.WriteElementString("ParentID", parentID);
                wr.WriteElementString("ModuleType", type);
                wr.WriteElementString("LowPowerMode", wakeupMode);
                wr.WriteElementString("PeriodicWakeup", wakeupPeriod);
                wr.WriteElementString("FirmwareVersion", firmware);
                wr.WriteEndElement();
            }
        }

        /// <summary>
        /// Depth-first search, from current downward, for the node with the two-byte client id;
        /// returns null when no node in the subtree matches.
        /// </summary>
        private nodeMeshLite findNode(byte[] ancestorAddress, nodeMeshLite current)
        {
            //se ci troviamo nel nodo chiamante
            if (current.clientID[0] == ancestorAddress[0] && current.clientID[1] == ancestorAddress[1])
                return current;
            //se non ci troviamo nel nodo chiamante allora visitiamo i suoi figli ricorsivamente
            int count = 0;
            bool notFound = true;
            nodeMeshLite obtainedFather = null;
            // Stops at the first child subtree that returns a match.
            while (notFound && count < (current.children).Count)
            {
                obtainedFather = this.findNode(ancestorAddress, current.children[count]);
                if (obtainedFather != null)
                    notFound = false;
                else//se non lho trovato continuo a cercare
                    count++;
            }
            return obtainedFather;
        }//end findFather
    }
}
