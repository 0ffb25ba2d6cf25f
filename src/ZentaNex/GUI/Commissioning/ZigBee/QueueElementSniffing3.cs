/*
 * Copies the first four strings of a given array into its own array, which getAddress returns.
 */
using System;

namespace ZentaNex.GUI.Commissioning.ZigBee{
    public class QueueElementSniffing3{
        private String[] tsharkResponse;

        public QueueElementSniffing3(String[] anArrayString){
            tsharkResponse = new String[4];
			
			// Fewer than four input entries throw IndexOutOfRangeException; extras are dropped.
			tsharkResponse[0] = anArrayString[0];
			tsharkResponse[1] = anArrayString[1];
			tsharkResponse[2] = anArrayString[2];
			tsharkResponse[3] = anArrayString[3];
        }
		
		public String[] getAddress(){
			return tsharkResponse;
		}
    }//Final Class
}//Final Namespace
