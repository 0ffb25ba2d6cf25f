/*
 * Collects, from an XML file, the values of a fixed list of attributes on every element with a
 * given tag name, giving one string array per element. Callers construct it, call InitParser and
 * go on only when it returns 0, then call GetAllAttributes and finally Deinit to close the reader.
 * GetAllAttributes returns null before initialisation and on any failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Common.CommissioningXmlParser
{
    class SrXmlParser
    {
        private String _strFile;
        private String _strTag;
        /// <summary>
        /// Names of the attributes to fetch; each result array keeps this order.
        /// </summary>
        private String[] _strAttributes;//gli attributi del tag
        private XmlTextReader _xtReader;


        public SrXmlParser(String pFile, String pTag, String[] pAttributes)
        {
            this._strFile = pFile;
            this._strTag = pTag;
            this._strAttributes = pAttributes;
            this._xtReader = null;
        }

        /// <summary>
        /// Inizializzazione del parser
        /// </summary>
        /// <returns>0 se corretto != 0 altrimenti</returns>
        public int InitParser()
        {
            if (File.Exists(this._strFile) == false)
                return -1;
            if (this._strTag == "")
                return -1;
            if (this._strAttributes == null)//non ci sono attributi, strattributes is null
                return -1;

            this._xtReader = new XmlTextReader(this._strFile);
            // A null resolver keeps the reader from fetching external resources such as a
            // referenced DTD.
            this._xtReader.XmlResolver = null;

            return 0;
        }


        public List<String[]> GetAllAttributes()
        {
            List<String[]> list = new List<String[]>();
            if (this._xtReader == null)
                return null;

            try
            {
                // The reader only moves forward, so a second call after the document is consumed
                // finds no nodes and returns an empty list.
                while (this._xtReader.Read())
                {
                    this._xtReader.MoveToElement();
                    if (this._xtReader.Name == this._strTag)
                    {
                        // End tags carry the same name, so this check keeps only start elements.
                        if (this._xtReader.NodeType == XmlNodeType.Element)
                        {
                            String[] strAtt = this.GetAttributesValue();
                            // One element missing an attribute discards everything gathered so
                            // far.
                            if (strAtt == null)
                                return null;
                            list.Add(strAtt);
                        }
                    }
                }
            }
            catch (XmlException)
            { 
                return null; 
            }
            return list;
        }

        private String[] GetAttributesValue()
        {
            String[] strValues = new String[this._strAttributes.Length];
            // Having fewer attributes than requested is rejected at once; the loop still checks
            // each name. Example: names {"id","name"} on <x id="1" name="a"/> give {"1","a"},
            // while name="" makes the result null.
            if (this._xtReader.AttributeCount >= this._strAttributes.Length)
            {
                for (int i = 0; i < this._strAttributes.Length; i++)
                {
                    strValues[i] = this._xtReader.GetAttribute(this._strAttributes[i]);
                    if (strValues[i] == "" || strValues[i] == null)
                        return null;
                }
            }
            else
                return null;

            return strValues;
        }


        public void Deinit()
        {
            if (this._xtReader != null)
                this._xtReader.Close();
        }
    }
}
