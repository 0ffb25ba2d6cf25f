/*
 * Serialises a GenealogicTree into the topology XML that XmlReadFromFile reads back. The
 * constructor writes the prolog and root element. addXmlNodes then writes the coordinator and
 * walks the tree so that each device's Device element follows its father's. formatXmlNodes fixes
 * the child order and the first-field text that the reader splits, and findNode finds the node for
 * each queued address.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using ZigBeeCommissioning;

namespace ZentaNex.SOURCE.CommonCommissioning
{
    class XmlSaveOnFile
    {
        GenealogicTree aGenealogicTree;

        public XmlSaveOnFile(GenealogicTree aGenealogicTree, string fileName, string directory)
        {
            this.aGenealogicTree = aGenealogicTree;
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

                // Left open here; WriteEndDocument closes it.
                writer.WriteStartElement("ZigBee_Network_by_Jalvemex_Wireless_Solutions");
                //scrivo dentro il file xml i nostri nodi e le informazioni relative ad ognuno di loro

                addXmlNodes(aGenealogicTree, writer);

                //fine document
                writer.WriteEndDocument();
            }
        }//end constructor

        private void addXmlNodes(GenealogicTree aGenealogicTree, XmlWriter wr)
        {
            // An empty tree gives a file with only the prolog and root element.
            TreeNodeZigBee root = aGenealogicTree.get();
            if (root == null)
            {
                Console.WriteLine("The data structure is empty! ");
                return;
            }
            Queue inspectionQueue = new Queue();
            // The root address is queued so that the walk begins by looking up the root's
            // children.
            inspectionQueue.Enqueue(new QueueElement(root.getNetAddress()));
            //metto il formato xml in un metodo
            formatXmlNodes(root, wr);
            ChildrenVisitForXML(root, inspectionQueue, wr);
        }

        private void formatXmlNodes(TreeNodeZigBee aNode, XmlWriter wr)
        {
            String netAddress = aNode.getNetAddressString();
            String fatherAddress = aNode.getFatherAddressString();
            String MACAddress = aNode.getMACAddressString();
            String ROWI = aNode.getROWI();
            String type = aNode.getType();
            String panID = this.aGenealogicTree.get_panIdString();
            String currentChannel = this.aGenealogicTree.get_currentChannelString();
            //se il nodo e il coordinator
            if (aNode.getNetAddressString() == "00-00")
            {
                wr.WriteStartElement("Device", "");
                // Pan id and channel share one element, separated by a space that the reader
                // splits on.
                wr.WriteElementString("PanID_and_Channel", panID + " " + currentChannel);
                // XmlReadFromFile reads these five children by position, so both branches must
                // keep this order.
                wr.WriteElementString("NetworkAddress", netAddress);
                wr.WriteElementString("MACAddress", MACAddress);
                wr.WriteElementString("Receiver_on_when_idle", ROWI);
                wr.WriteElementString("TypeOfDevice", type);
                wr.WriteEndElement();
            }
            else
            {
                wr.WriteStartElement("Device", "");
                // " nothing" fills the second word so the reader's split still yields two parts;
                // when the reader sees it, it skips the channel.
                wr.WriteElementString("Father", fatherAddress + " nothing");
                wr.WriteElementString("NetworkAddress", netAddress);
                wr.WriteElementString("MACAddress", MACAddress);
                wr.WriteElementString("Receiver_on_when_idle", ROWI);
                wr.WriteElementString("TypeOfDevice", type);
                wr.WriteEndElement();
            }
        }

        private void ChildrenVisitForXML(TreeNodeZigBee nodeZB, Queue inspectionQueue, XmlWriter wr)
        {
            do
            {
                // Trace: the root is queued and then dequeued. Each child is written and queued,
                // and the recursive call dequeues that same child and writes its children before
                // the next sibling. The output is depth-first with parents first, for example
                // root, A, A's child, B.
                QueueElement queue = (QueueElement)inspectionQueue.Dequeue();
                byte[] addr = queue.getAddress();
                TreeNodeZigBee current = this.findNode(addr, nodeZB);
                int z = (current.children).Count;
                foreach (TreeNodeZigBee value in current.children)
                {
                    //per ogni figlio devo scrivere il suo elemento dentro xml
                    formatXmlNodes(value, wr);
                    //dopo aver scritto il figlo devo inserirlo nella coda e visitare i suoi figli
                    inspectionQueue.Enqueue(new QueueElement(value.getNetAddress()));
                    // After the recursive call the queue is empty again, so the do-while ends once
                    // the current node's children are done.
                    ChildrenVisitForXML(value, inspectionQueue, wr);
                }
            }
            while (inspectionQueue.Count != 0);
        }//end ChildrenVisit

        /// <summary>
        /// Depth-first search, starting at current, for the node whose two-byte address matches;
        /// returns null when no node in the subtree matches.
        /// </summary>
        private TreeNodeZigBee findNode(byte[] ancestorAddress, TreeNodeZigBee current)
        {
            //se ci troviamo nel nodo chiamante
            if (current.netAddress[0] == ancestorAddress[0] && current.netAddress[1] == ancestorAddress[1])
                return current;
            //se non ci troviamo nel nodo chiamante allora visitiamo i suoi figli ricorsivamente
            int count = 0;
            bool notFound = true;
            TreeNodeZigBee obtainedFather = null;
            // Stops at the first child subtree that yields a match.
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
