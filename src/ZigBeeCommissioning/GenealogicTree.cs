using System;
using System.Collections.Generic;

namespace ZigBeeCommissioning
{
    /// <summary>
    /// Class that represent a node of the Zigbee genealogic tree 
    /// </summary>
	public class TreeNodeZigBee
	{
		public string type_of_device;			//Coordinator, Router, Enddevice
		public string receiverOnWhenIdle;		//ON, OFF, UNKNOWN
		public int level = 0;
		public List<TreeNodeZigBee> children { get; set; }	//list of zigbee node

        public byte[] netAddress= new byte[2];				//network address
		public byte[] MACAddress= new byte[8];				//MAC address

		public byte[] fatherAddress= new byte[2];

				
		public TreeNodeZigBee(byte[] address)
		{
			// Copies the first two bytes, so the node does not share the caller's array; fewer
			// than two bytes throws.
			netAddress[0] = address[0];
			netAddress[1] = address[1];

			children = new List<TreeNodeZigBee>();
		}
		
        
		public TreeNodeZigBee(byte[] address, byte[] father, string mac)
		{
			netAddress[0] = address[0];
			netAddress[1] = address[1];
			
			fatherAddress[0]= father[0];
			fatherAddress[1]= father[1];
			children = new List<TreeNodeZigBee>();
		}
        
        
        public TreeNodeZigBee(byte[] address, byte[] fatheraddress)
		{
			netAddress[0] = address[0];
			netAddress[1] = address[1];
			
			fatherAddress[0]= fatheraddress[0];
			fatherAddress[1]= fatheraddress[1];
			children = new List<TreeNodeZigBee>();
		}

		
		/// <param name="index">Index of children to return</param>
		/// <returns>Child of index-th</returns>
		public TreeNodeZigBee getChild(int index)
		{	
		    // Bounds are checked here so a bad index raises this message instead of the list's own
		    // exception.
		    if(index < 0 || index >= this.children.Count)
			{
				throw new Exception("Error in retrieving child" + index);
			}
		    
            return this.children[index];
		}
		
		/// <summary>
		/// Create a child and append it to the children of this node
		/// </summary>
		public bool addChild(byte[] address)
		{
		    children.Add(new TreeNodeZigBee(address));
		    return true;
		}
		
		public bool addChild(byte[] address, byte[] father, string mac)
		{
		    children.Add(new TreeNodeZigBee(address, father, mac));
		    return true;
		}
		
		public bool addChild(byte[] address, byte[] fatheraddress)
		{
		    children.Add(new TreeNodeZigBee(address, fatheraddress));
		    return true;
		}
		
		/// <summary>
		/// Get the 16-bit network address of the node
		/// </summary>
		public byte[] getNetAddress()
		{
			return this.netAddress;
		}
		
		public void setAddress(byte[] anAddress)
		{
			// Stores the caller's array itself, so later changes to it change this node's address
			// and tree searches.
			this.netAddress = anAddress;
		}
		
		public string getNetAddressString()
		{
			// Only the hyphenated hex form such as "3A-01" is returned; the decimal concatenation
			// is printed to the console and not returned.
			string net = BitConverter.ToString(this.netAddress);
			
			string a = this.netAddress[1].ToString();
			string b = this.netAddress[0].ToString();
			string net1 = a + b;
			
			Console.WriteLine(a);
			Console.WriteLine(b);
			Console.WriteLine(net1);
			
			return net;
		}
		
		
		/// <summary>
		/// Set the MAC address of the node
		/// </summary>
		public bool setMACAddress(byte[] anAddress)
		{
			// Keeps the caller's array, not a copy.
			this.MACAddress = anAddress;
			return true;
		}
		public string getMACAddressString()
		{
            string mac = BitConverter.ToString(this.MACAddress);
			return mac;
		}
		

		
		/// <summary>
		/// Set the type of the node (coordinator, router, enddevice, unknown)
		/// </summary>
		public bool setType(string type)
		{
			type_of_device = type;
			return true;
		}
		public string getType()
		{
			string typeofnode = type_of_device;

			return typeofnode;
		}
		
		
		/// <summary>
		/// Set RECEIVER ON WHEN IDLE SELECTION of the node 
		/// </summary>
		public bool setROWI(string field)
		{
			receiverOnWhenIdle = field;
			return true;
		}
		public string getROWI()
		{
			string rowi = receiverOnWhenIdle;
			return rowi;
		}
		
		
		/// <summary>
		/// Set level in the tree of the node
		/// </summary>
		public bool setLevel(int field)
		{
			this.level = field;
			return true;
		}
		public int getLevel()
		{
			return this.level;
		}
		
		public void setFatherAddress(byte[] anAd)
		{
			this.fatherAddress=anAd;
		}
		public string getFatherAddressString()
		{
				string net = BitConverter.ToString(this.fatherAddress);
				return net;
		}
	}
	
	
	
	/// <summary>
	/// Tree of TreeNodeZigBee nodes
	/// </summary>
	public class GenealogicTree
	{
		private TreeNodeZigBee root;
		private byte[] panID= new byte[2];
		private byte[] currentChannel= new byte[1];
		
		
		
		/// <summary>
		/// Create the genealogic tree, and only add the root ancestor
		/// </summary>
		/// <param name="ancestorAddress">address of the root node</param>
		public GenealogicTree(byte[] ancestorAddress)
		{
			// The root starts with no MAC, type or receiver setting; these are filled in later
			// through the add methods with its address.
			this.root = new TreeNodeZigBee(ancestorAddress);
			Console.Write("Creato un node ancestor di address :   ");
            Console.Write(ancestorAddress[0]);
            Console.Write(ancestorAddress[1]);
            Console.WriteLine();
		}
		public GenealogicTree(byte[] ancestorAddress, int level)
		{
			this.root = new TreeNodeZigBee(ancestorAddress);
			this.root.setLevel(level);
			Console.Write("Creato un node ancestor di address :   ");
            Console.Write(ancestorAddress[0]);
            Console.Write(ancestorAddress[1]);
            Console.WriteLine();
		}
		
		
		/// <summary>
		/// Method that add a node to the genealogic tree
		/// </summary>
		/// <param name="address">The address of the node I want to add</param>
		/// <param name="parentAddress">The address of the parent for the node</param>
		/// <returns>True if the node has been added correctly, false otherwise</returns>
		public bool addDescendant(byte[] address, byte[] parentAddress)
		{
			// A parent address of 0x0000 always means the root, whatever address the root was
			// created with.
			if (parentAddress[0] == 0 && parentAddress[1] == 0)
			{
				return this.root.addChild(address);
			}
			// Returns false and adds nothing when no node in the tree has the given parent
			// address.
			return addDescendant(address, parentAddress, this.root);
		}
		

		private bool addDescendant(byte[] address, byte[] parentAddress, TreeNodeZigBee ancestor)
		{
			if(ancestor.netAddress[0] == parentAddress[0] && ancestor.netAddress[1] == parentAddress[1])
			{
				return ancestor.addChild(address);
			}
			
			int i = 0;
			bool done = false;
			// Depth-first search that stops at the first subtree reporting success, so if two
			// nodes share a short address only the first one found gets the child.
			for(; i<ancestor.children.Count && !done; done = this.addDescendant(address, parentAddress, ancestor.children[i]), i++);
			
			return done;
		}
		
		
		/// <summary>
		/// Same search as addDescendant, but the new child also records the parent address it was
		/// attached under.
		/// </summary>
		public bool addDescendant2(byte[] address, byte[] parentAddress)
		{
			if (parentAddress[0] == 0 && parentAddress[1] == 0)
			{
				return this.root.addChild(address, parentAddress);
			}
			return addDescendant2(address, parentAddress, this.root);
		}
		

		private bool addDescendant2(byte[] address, byte[] parentAddress, TreeNodeZigBee ancestor)
		{
			if(ancestor.netAddress[0] == parentAddress[0] && ancestor.netAddress[1] == parentAddress[1])
			{
				return ancestor.addChild(address, parentAddress);
			}
			
			int i = 0;
			bool done = false;
			for(; i<ancestor.children.Count && !done; done = this.addDescendant2(address, parentAddress, ancestor.children[i]), i++);
			
			return done;
		}
		
		
		public int countNode()
		{
			int count=0;
			
			//tree is empty
			if (this.root == null)
			{
				count = 0;
			}
				
			else
			{
				countInternalNode(this.root, ref count);
			}
			
			// The root is not counted by the recursion, so one is added; a root with three
			// children gives 3 + 1 = 4.
			return (count+1);
		}
		private void countInternalNode(TreeNodeZigBee node, ref int count)
		{
			foreach(TreeNodeZigBee elem in node.children)
			{
					count++;
					countInternalNode(elem, ref count);
			}
		}
		
		public int countNodeNotRil()
		{
			int count=0;
			
			//tree is empty
			if (this.root == null)
			{
				count = 0;
			}
				
			else
			{
				countInternalNodeNotRil(this.root, ref count);
			}
			
			return count;
		}
		private void countInternalNodeNotRil(TreeNodeZigBee node, ref int count)
		{
			foreach(TreeNodeZigBee elem in node.children)
			{
				// Matches only the exact text "NOT DETECTED"; the root's own type is never checked
				// and the search continues below every child either way.
				if ( elem.getType() == "NOT DETECTED")
				{
					count++;
					countInternalNodeNotRil(elem, ref count);
				}
				else
				{
					countInternalNodeNotRil(elem, ref count);
				}
			}
		}
		
		
		/// <summary>
		/// Method that add a mac addresss to a node in the genealogic tree
		/// </summary>
		public bool addMAC(byte[] mac, byte[] address)
		{
			// Address 0x0000 goes straight to the root without comparing, as in the other add
			// methods.
			if (address[0] == 0 && address[1] == 0)
			{
				return this.root.setMACAddress(mac);
			}
			return addMAC(mac, address, this.root);
		}
		

		private bool addMAC(byte[] mac, byte[] address, TreeNodeZigBee ancestor)
		{
			if(ancestor.netAddress[0] == address[0] && ancestor.netAddress[1] == address[1])
			{
				return ancestor.setMACAddress(mac);
			}
						
			int i = 0;
			bool done = false;
			// Stops at the first node with a matching short address; returns false if none
			// matches.
			for(; i<ancestor.children.Count && !done; done = this.addMAC(mac, address, ancestor.children[i]), i++);
			
			return done;
		}
		
		
		/// <summary>
		/// Method that add a field of the type in a node of the tree. 
		/// The type is used as node description
		/// </summary>
		public bool addType(string type, byte[] address)
		{
			if (address[0] == 0 && address[1] == 0)
			{
				return this.root.setType(type);
			}
			return addType(type, address, this.root);
		}
		

		private bool addType(string type, byte[] address, TreeNodeZigBee ancestor)
		{
			if(ancestor.netAddress[0] == address[0] && ancestor.netAddress[1] == address[1])
			{
				return ancestor.setType(type);
			}
						
			int i = 0;
			bool done = false;
			for(; i<ancestor.children.Count && !done; done = this.addType(type, address, ancestor.children[i]), i++);
			
			return done;
		}
		
		
		/// <summary>
		/// Method that add a field of the receiverOnWenIdle in a node of the tree. 
		/// The RECEIVER ON WHEN IDLE selection is  used as node description
		/// </summary>
		public bool addROWI(string field, byte[] address)
		{
			if (address[0] == 0 && address[1] == 0)
			{
				return this.root.setROWI(field);
			}
			return addROWI(field, address, this.root);
		}
		

		private bool addROWI(string field, byte[] address, TreeNodeZigBee ancestor)
		{
			if(ancestor.netAddress[0] == address[0] && ancestor.netAddress[1] == address[1])
			{
				return ancestor.setROWI(field);
			}
						
			int i = 0;
			bool done = false;
			for(; i<ancestor.children.Count && !done; done = this.addROWI(field, address, ancestor.children[i]), i++);
			
			return done;
		}
		
		
		/// <summary>
		/// Method that add a field of the level in a node of the tree. 
		/// The level is used as node description
		/// </summary>
		public bool addLevel(int field, byte[] address)
		{
			if (address[0] == 0 && address[1] == 0)
			{
				return this.root.setLevel(field);
			}
			return addLevel(field, address, this.root);
		}
		

		private bool addLevel(int field, byte[] address, TreeNodeZigBee ancestor)
		{
			if(ancestor.netAddress[0] == address[0] && ancestor.netAddress[1] == address[1])
			{
				return ancestor.setLevel(field);
			}
						
			int i = 0;
			bool done = false;
			for(; i<ancestor.children.Count && !done; done = this.addLevel(field, address, ancestor.children[i]), i++);
			
			return done;
		}
		
		
		/// <summary>
		/// Method that return the root TreeNodeZigBee
		/// </summary>
		public TreeNodeZigBee get()
		{
			return this.root;
		}
		
		
		/// <summary>
		/// Method that set the PANID of the Zigbee network
		/// </summary>
		public void set_panId(byte[] panID)
		{
			this.panID = panID;
		}
		

		public string get_panIdString()
		{
			string pan = BitConverter.ToString(this.panID);
			return pan;
		}
		
		
		/// <summary>
		/// Method that set the channel = { 0x00 ... 0xFF}
		/// </summary>
		public void set_currentChannel(byte[] currCh)
		{
			this.currentChannel = currCh;
		}
		
		
		public string get_currentChannelString()
		{
			// Pads the single channel byte to two so it can be read as a 16-bit value; the result
			// is 0 to 255 in decimal, such as 0x0F giving "15".
			byte[] ch = new byte[2];
			ch[0]= this.currentChannel[0];
			ch[1]=0;
			
			return Convert.ToString(BitConverter.ToInt16(ch, 0));
		}
	}
}
