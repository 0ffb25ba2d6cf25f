/*
 * Writes a string array of commands to an XML file when constructed. The file holds a declaration,
 * three comments and a root element, then a Command_List element with the array length, then one
 * Element/Command pair per entry. XmlReadCommand reads this layout back and sizes its array from
 * the Length value.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

namespace ZentaNex.SOURCE.CommonCommissioning
{
    class XmlSaveCommand
    {
        public XmlSaveCommand(String[] anArrayString, String fileName, string directory)
        {
            string path = directory + "\\" + fileName;
            using (XmlWriter writer = XmlWriter.Create(path))
            {

                DateTime date = DateTime.Now;
                string date2 = date.ToLongDateString();
                string date3 = date.ToLongTimeString();

                writer.WriteStartDocument();
                writer.WriteComment("This XML File contains the command list");
                writer.WriteComment("File created " + date2 + " " + date3);
                writer.WriteComment("File located in " + path);

                writer.WriteStartElement("Command_List_by_Jalvemex_Wireless_Solutions");

                //scrivo dentro il file xml i miei comandi
                writer.WriteStartElement("Command_List", "");
                // Length is written even when no entries follow.
                writer.WriteElementString("Length", anArrayString.Length.ToString());
                writer.WriteEndElement();

                addXmlCommands(anArrayString, writer);

                //fine document
                writer.WriteEndDocument();
            }
        }//end constructor

        private void addXmlCommands(String[] anArrayString, XmlWriter wr)
        {
            // An empty array or a null first entry writes no entries, though Length still records
            // the full array size.
            if (anArrayString.Length == 0 || anArrayString[0] == null)
            {
                Console.WriteLine("Command List is empty");
                return;
            }
            for (int i = 0; i < anArrayString.Length; i++)
            {
                wr.WriteStartElement("Element", "");
                wr.WriteElementString("Command", anArrayString[i]);
                wr.WriteEndElement();
            }
        }

    }
}
