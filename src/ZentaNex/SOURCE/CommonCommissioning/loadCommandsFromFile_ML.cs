using System;
using System.Linq;
using System.Xml;

namespace ZentaNex.SOURCE.CommonCommissioning
{
    /// <summary>
    /// Reads a file written by saveCommandsOnFile_ML into an array sized by its Length header.
    /// </summary>
    class loadCommandsFromFile_ML
    {
        //private
        //string path
        string path;

        //constructor
        public loadCommandsFromFile_ML(String fileName, String directory)
        {
            this.path = directory + "\\" + fileName;
        }

        //private
        string[] commands;
        public string[] readFileXml(String path)
        {
            using (XmlReader reader = XmlReader.Create(path))
            {
                int i = 0;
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
                            this.extractInfo(reader, i);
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
                    }// end switch between the types of elements found in xml
                    // Counts every reader node; the command index below depends on that exact node
                    // sequence.
                    i++;
                }//end while
            }//end using

            return commands;
        }//end readFileXml

        //private
        //extract the command from the element of the file and save it in the string array
        private void extractInfo(XmlReader reader, int i)
        {
                if (reader.Name == "Command")
                {
                    reader.Read();
                    // Assumes Command_List was read first, so that commands is allocated.
                    commands[i - 1] = reader.ReadElementString();
                }
                else if (reader.Name == "Command_List")
                {
                    reader.Read();
                    commands = new String[Convert.ToInt32(reader.ReadElementString(), 10)];
                }
        }//end extractInfo
        
        //public
        //getPath
        public String getPath()
        {
            return this.path;
        }
        
    }
}
