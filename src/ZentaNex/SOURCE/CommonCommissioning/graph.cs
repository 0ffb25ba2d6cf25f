/*
 * Turns the topology XML into a Graphviz drawing. readGraph stores each Device's first field and
 * network address in consecutive slots of a 2048-entry array. createGraph writes a DOT graph with
 * one numbered node per address and one edge from each father to its child. CreateBatchFile writes
 * a command that runs dot on graph.txt to produce Graph.png.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace ZentaNex.SOURCE.CommonCommissioning
{
   public class Graph
    {
        String path;
        /// <summary>
        /// Holds pairs: each even index holds a device's first field (pan and channel for the
        /// coordinator, "father nothing" for others), and the next odd index holds its network
        /// address. At most 1024 devices fit.
        /// </summary>
        String[] anArrayString = new String[2048];

        public Graph(String fileName, String directory)
       {
           this.path = directory + "\\" + fileName;
           
       }

        public String[] readGraph(String path)
        {
            using (XmlReader reader = XmlReader.Create(path))
            {
                int a = 0;
                //salto gli elementi che non mi servono
                reader.Read();
                reader.Read();
                reader.Read();
                reader.Read();
                reader.Read();
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {

                        case XmlNodeType.Element:
                            if (reader.Name == "Device")
                            {
                                // Moves to the Device's first child, whose name picks the branch
                                // below.
                                reader.Read();

                                if (reader.Name.StartsWith("PanID"))
                                {
                                    anArrayString[a] = reader.ReadElementString();
                                    a++;
                                    // Skips forward to the NetworkAddress element, passing over
                                    // whatever comes before it.
                                    while (reader.Name != "NetworkAddress")
                                        reader.Read();
                                    anArrayString[a] = reader.ReadElementString();
                                    reader.Read();
                                    //fa diventare a pari        
                                    a++;
                                }
                                else if (reader.Name == "Father")
                                {
                                    anArrayString[a] = reader.ReadElementString();
                                    a++;
                                    while (reader.Name != "NetworkAddress")
                                        reader.Read();
                                    anArrayString[a] = reader.ReadElementString();
                                    reader.Read();
                                    //fa diventare a pari
                                    a++;
                                }
                            }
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
            return anArrayString;
        }//end readGraph

       public void createGraph(String fileName, String[] Arraystring)
       {
           System.IO.StreamWriter txt = new System.IO.StreamWriter(fileName);
           String c = Arraystring[0].Substring(0, 2);
           c = c.Insert(2, Arraystring[0].Substring(3, 2));
           txt.Write("graph TEMP {");
           int num = 1;
           // Odd slots hold addresses; each non-null one becomes node 1, 2, 3 and so on, labelled
           // with its address, for example 1[label = "00-00"];.
           for (int i = 1; i < Arraystring.Length; i = i + 2)
           {
               if (Arraystring[i] != null)
               {
                   txt.Write(num + "[label = " + '"' + Arraystring[i] + '"' + "];");
                   num = num + 1;
               }

           }

           // Starting at slot 2 skips the coordinator's pan and channel in slot 0; each
           // father/child pair becomes one edge.
           for (int i = 2; i < Arraystring.Length; i = i + 2)
           {
               if (Arraystring[i] != null)
               {
                   // The father is stored as "address nothing", so only its first word is looked
                   // up.
                   int app = ControlIndex(Arraystring, Arraystring[i].Split(' ')[0]);
                   txt.Write(app + "--");
                   int appo = ControlIndex(Arraystring,Arraystring[i+1]);
                   txt.Write(appo + ";");
               }

           }
           txt.Write("}");
           txt.Close();
       }
       /// <summary>
       /// Maps an address to the node number createGraph gave it. count tracks how many odd slots
       /// were passed, so i - count turns slots 1, 3, 5 into 1, 2, 3; for example, an address first
       /// found at slot 3 gives 3 - 1 = 2. Matching uses Contains, so the first label containing
       /// the text wins.
       /// </summary>
       public int ControlIndex(String[] Array,String nodo)
       {
           int count = -1;
           for (int i = 1; i < Array.Length; i = i + 2)
           {
               count++;
                if (Array[i] != null)
                {
                    if (Array[i].Contains(nodo))
                    {
                        int index = i - count;
                        return (index);
                    }
                }
           }
            // 10000000 is returned when no label contains the text.
            int err = 10000000;
            return (err);
       }

       public String getPath()
       {
           return this.path;
       }

       public void CreateBatchFile(String directory, String filename)
       {
           String batchPath = directory + "\\" + filename;
           System.IO.StreamWriter bat = new System.IO.StreamWriter(batchPath);
           // The batch changes to the directory and runs Graphviz dot to render graph.txt as
           // Graph.png.
           bat.Write("Cd \"" + directory + "\"&&dot -Tpng -oGraph.png graph.txt");
           bat.Close();
       }
    }
}
