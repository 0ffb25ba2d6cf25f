/*
 * Decodes raw endpoint simple-descriptor bytes into objects. Each TreeNodeEndPoint reads the fixed
 * header fields and two length-prefixed cluster lists, and each cluster ID becomes a
 * TreeNodeCluster holding two bytes. SimpleDescriptor groups endpoints under a name and an
 * integer. Data flows from AddEndPoint into the TreeNodeEndPoint constructor, which fills both
 * lists through AddClusterInput and AddClusterOutput. The lists are later read by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZigBeeCommissioning
{
    public class SimpleDescriptor
    {
        public List<TreeNodeEndPoint> EndPointList { get; set; }

        public String Name;          //zigbee 'type' name_value         
        public int Value;


        #region Construct/Destruct

        /// <summary>
        /// EndPointList is left null here, so AddEndPoint works only on instances built with the
        /// name/value constructor.
        /// </summary>
        public SimpleDescriptor()
        {
            Name = "";
            Value = 0;
            EndPointList = null;
        }

        public SimpleDescriptor(string name, int val)
        {
            Name = name;
            Value = val;

            EndPointList = new List<TreeNodeEndPoint>();
        }

        #endregion



        #region Find method
        /// <summary>
        /// Every call appends a new endpoint, even one repeating a name or bytes, and the result is
        /// always true.
        /// </summary>
        public bool AddEndPoint(string name, byte[] epsimpldescr)
        {
            EndPointList.Add(new TreeNodeEndPoint(name, epsimpldescr));
            return true;
        }
        #endregion

        #region Accessor Method
        public string NAME
        {
            get { return Name; }
        }
        public int VALUE
        {
            get { return Value; }
        }
        #endregion
    }

    public class TreeNodeEndPoint
    {
        public string Name;

        private byte EndPoint_Value;
        public byte[] ApplicationProfileIdentifier = new byte[2];
        private byte[] ApplicationDeviceIdentifier = new byte[2];
        private byte ApplicationDeviceVersion;
        private byte Reserved; 

        private byte ApplicationInputClusterCount;
        public List<TreeNodeCluster> ApplicationInputClusterList { get; set; }

        private byte ApplicationOutputClusterCount;
        public List<TreeNodeCluster> ApplicationOutputClusterList { get; set; }


        /// <summary>
        /// Expected layout: byte 0 is the endpoint, bytes 1-2 the profile ID, bytes 3-4 the device
        /// ID, and byte 5 the version in its low nibble. Byte 6 holds the input count n, followed
        /// by 2n input bytes. The output count m sits at 7+2n, followed by 2m output bytes. A
        /// shorter array throws IndexOutOfRangeException.
        /// </summary>
        public TreeNodeEndPoint(string name, byte[] epsimpldescr)
        {
            Name = name;
            EndPoint_Value = epsimpldescr[0];

            ApplicationProfileIdentifier[0] = epsimpldescr[1];
            ApplicationProfileIdentifier[1] = epsimpldescr[2];

            ApplicationDeviceIdentifier[0] = epsimpldescr[3];
            ApplicationDeviceIdentifier[1] = epsimpldescr[4];

            ApplicationDeviceVersion = (byte)(epsimpldescr[5] & 0x0F);
            // The high nibble is not shifted down, so 0x21 gives a version of 0x01 and Reserved of
            // 0x20.
            Reserved = (byte)(epsimpldescr[5] & 0xF0);

            ApplicationInputClusterCount = epsimpldescr[6];
            // Example: with n = 2, input clusters use bytes 7-10, so the output count is read from
            // byte 11.
            ApplicationOutputClusterCount = epsimpldescr[7 + 2 * ApplicationInputClusterCount];


            ApplicationInputClusterList = new List<TreeNodeCluster>();

            // Index is incremented before each read, so the first pair comes from bytes 7 and 8
            // and the next from bytes 9 and 10.
            int index = 6;
            for (int i = 0; i < ApplicationInputClusterCount; i++)
            {                
                index++;
                // A new array is needed for each cluster because TreeNodeCluster keeps the array
                // it receives, not a copy.
                byte[] value = new byte[2];   
                             
                value[0] = epsimpldescr[index];
                index++;
                value[1] = epsimpldescr[index];
               
                this.AddClusterInput("Cluster: ", value);
                
            }

            ApplicationOutputClusterList = new List<TreeNodeCluster>();

            // This points at the output count byte (7+2n), so the pre-increment starts the first
            // output pair at 8+2n, which is byte 12 when n = 2.
            index = 6 + ApplicationInputClusterCount*2 + 1;
            for (int i = 0; i < ApplicationOutputClusterCount; i++)
            {
                index++;
                byte[] value = new byte[2];

                value[0] = epsimpldescr[index];
                index++;
                value[1] = epsimpldescr[index];

                this.AddClusterOutput("Cluster: ", value);

            }
        }

        public TreeNodeCluster GetClusterInput(int index)
        {
            if (index < 0 || index >= this.ApplicationInputClusterList.Count)
            {
                throw new Exception("Error in retrieving child" + index);
            }

            return this.ApplicationInputClusterList[index];
        }

        public TreeNodeCluster GetClusterOutput(int index)
        {
            if (index < 0 || index >= this.ApplicationOutputClusterList.Count)
            {
                throw new Exception("Error in retrieving child" + index);
            }

            return this.ApplicationOutputClusterList[index];
        }

        public bool AddClusterInput(string name, byte[] value)
        {
            this.ApplicationInputClusterList.Add(new TreeNodeCluster(name, value));
            return true;
        }
        public bool AddClusterOutput(string name, byte[] value)
        {
            this.ApplicationOutputClusterList.Add(new TreeNodeCluster(name, value));
            return true;
        }

        #region Accessor Method
        public string NAME
        {
            get { return Name; }
            set { Name=value; }
        }

        public byte EPVALUE
        {
            get { return EndPoint_Value; }
            set { this.EndPoint_Value = value; }
        }

        /// <summary>
        /// Setting this changes only the stored byte; neither cluster list is touched.
        /// </summary>
        public byte INPUTCLUSTERCOUNT
        {
            get { return ApplicationInputClusterCount; }
            set { this.ApplicationInputClusterCount = value; }
        }

        public byte OUTPUTCLUSTERCOUNT
        {
            get { return ApplicationOutputClusterCount; }
            set { this.ApplicationOutputClusterCount = value; }
        }

        #endregion
    }

    public class TreeNodeCluster
    {
        public string Name;         //cluster name
        public byte[] Value = new byte[2];

        /// <summary>
        /// Value ends up null, replacing the two-byte array from the field initializer.
        /// </summary>
        public TreeNodeCluster()
        {
            Name = "";
            Value = null;
        }

        public TreeNodeCluster(string name, byte[] val)
        {
            Name = name;
            Value = val;
        }

        #region Accessor Method
        public string NAME
        {
            get { return Name; }
        }
        public byte[] VALUE
        {
            get { return Value; }
        }
        #endregion

    }


}
