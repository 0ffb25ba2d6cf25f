using System;
using System.Xml;
using System.Windows.Forms;

namespace ZentaNex.SOURCE.CommonCommissioning
{
    /// <summary>
    /// Reads a file written by XmlSaveCommand back into a string array sized from its Length
    /// header.
    /// </summary>
    class XmlReadCommand
    {
        string path;
        String[] anArrayString;

        public XmlReadCommand(String fileName, String directory)
        {
            this.path = directory + "\\" + fileName;
        }

        public String[] readCommand(String path)
        {
            using (XmlReader reader = XmlReader.Create(path))
            {
                int i = 0;
                //salto gli elementi che non mi servono
                reader.Read(); reader.Read(); reader.Read(); reader.Read();
                reader.Read();
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {

                        case XmlNodeType.Element:
                            this.extractCommand(reader, i);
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
                    // i counts every node the reader returns, not only elements, so the array
                    // index in extractCommand depends on the exact node sequence the writer
                    // produced.
                    i++;
                }//end while legge tutti i nodi
            }
            return anArrayString;
        }//end readCommand

        private void extractCommand(XmlReader r, int t)
        {
            //uso lo switch per la lettura degli elementi che mi interessano del mio file

            switch (r.Name)
            {
                case "Element":
                    r.Read();
                    // Indexes by t - 1 from the node counter; this relies on the Command_List
                    // header having been read first to allocate the array.
                    anArrayString[t - 1] = r.ReadElementString();
                    break;
                case "Command_List":
                    //salto un elemento che non mi serve
                    r.Read();
                    // The length is parsed as decimal, e.g. "12" gives a 12-slot array.
                    int value = Convert.ToInt32(r.ReadElementString(),10);//il successivo e' lunghezza
                    anArrayString = new String[value];
                    break;
                default:
                    break;//chiude il default
            }//end switch
        }//end extractCommand
        
        public String getPath()
        {
            return this.path;
        }

    }
}
