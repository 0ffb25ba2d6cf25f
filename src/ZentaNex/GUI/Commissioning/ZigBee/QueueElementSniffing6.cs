/*
 * Copies the first six strings of a given array into its own array; getAddress returns that array
 * itself, not a copy.
 */
using System;

namespace ZentaNex.GUI.Commissioning.ZigBee{
    public class QueueElementSniffing6{
        private String[] tsharkResponse;

        public QueueElementSniffing6(String[] anArrayString){
            tsharkResponse = new String[6];
			
			// Fewer than six input entries throw IndexOutOfRangeException; extras are dropped.
			tsharkResponse[0] = anArrayString[0];
			tsharkResponse[1] = anArrayString[1];
			tsharkResponse[2] = anArrayString[2];
			tsharkResponse[3] = anArrayString[3];
			tsharkResponse[4] = anArrayString[4];
			tsharkResponse[5] = anArrayString[5];
        }
		
		public String[] getAddress(){
			return tsharkResponse;
		}
    }//Final Class
}//Final Namespace
