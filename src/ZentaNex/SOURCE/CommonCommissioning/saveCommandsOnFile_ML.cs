/*
 * Writes a command string array to XML when constructed. The file holds a prolog, a root element
 * and a Command_List element with the array length. Then comes one Command element per entry, each
 * wrapping a CommandId_address_info element. loadCommandsFromFile_ML reads this layout and sizes
 * its array from the length.
 */
using System;
using System.Xml;

namespace ZentaNex.SOURCE.CommonCommissioning
{
    class saveCommandsOnFile_ML
    {
        //constructor
        public saveCommandsOnFile_ML(String[] commands, String fileName, String directory)
        {
            string path = directory + "\\" + fileName;
            using (XmlWriter writer = XmlWriter.Create(path))
            {

                DateTime date = DateTime.Now;

                writer.WriteStartDocument();
                writer.WriteComment("This xml file contains the command list");
                writer.WriteComment("File created " + date.ToLongDateString() + " " + date.ToLongTimeString());
                writer.WriteComment("File located in " + path);

                writer.WriteStartElement("Command_List_by_Jalvemex_Wireless_Solutions");

                //write command list inside xml file
                writer.WriteStartElement("Command_List", "");
                // The length is written even when no commands follow.
                writer.WriteElementString("Length", commands.Length.ToString());
                writer.WriteEndElement();

                addXmlCommands(commands, writer);
                writer.WriteEndDocument();
            }//end using
        }//end constructor

        //private
        //add commands to the xml file
        private void addXmlCommands(String[] commands, XmlWriter writer)
        {
            // An empty array or a null first entry writes no Command elements.
            if (commands.Length == 0 || commands[0] == null)
                return;
            for (int i = 0; i < commands.Length; i++)
            {
                writer.WriteStartElement("Command", "");
                writer.WriteElementString("CommandId_address_info", commands[i]);
                writer.WriteEndElement();
            }
        }//end addXmlCommands
    }
}
