/*
 * Flashes firmware over a serial port through the native SrSerialFlash.dll library, extending
 * FlashingMgr with a port handle, an unmanaged progress buffer and two completion events.
 * SR_SerialFlashing opens the COM port and chooses the native programming routine from the
 * platform code. On both the success and the failure path it releases the handle and buffer, then
 * raises FlashingFinished or FlashingError. The progress buffer exists only during that call,
 * SR_GetSerialFlashingPercentage reads it, and SR_GetDllVersion reports the library version.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;


namespace ZentaNex
{
    internal class FlashingSerialMgr: FlashingMgr
    {

        public event EventHandler FlashingError;

        public event EventHandler FlashingFinished;

        /// <summary>
        /// Four-byte unmanaged block handed to the native programming routines. It is IntPtr.Zero
        /// outside SR_SerialFlashing and is read as an Int32 by SR_GetSerialFlashingPercentage.
        /// </summary>
        private IntPtr Percentage;



        /// <summary>
        /// Port handle filled by SR_init_COM through its ref parameter and replaced with a fresh
        /// placeholder after each run.
        /// </summary>
        SafeFileHandle hComm;



        [DllImport("SrSerialFlash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern IntPtr SR_get_dll_version();

        [DllImport("SrSerialFlash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int SR_init_COM(int com, ref SafeFileHandle hComm);

        [DllImport("SrSerialFlash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int SR_program(string fw, SafeFileHandle hComm, int module_type, IntPtr percentage);

        [DllImport("SrSerialFlash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int SR_program_XE50(string fw, SafeFileHandle hComm, IntPtr percentage, Byte crypt); //crypt=0 HEX crypt=1 TLT


        public FlashingSerialMgr(int technology, int platform, string firmwarepath, SerialInfoFlashingStruct serialstruct)
            : base(technology, platform, firmwarepath, serialstruct)
        {
            // Starts as a placeholder wrapping a null pointer, so the ref argument passed to
            // SR_init_COM is never a null reference.
            hComm = new SafeFileHandle(IntPtr.Zero, true);
        }

        /// <summary>
        /// Works from its own parameters rather than the values stored by the constructor: the COM
        /// number comes from serialstruct.serialcom and the routine from platform. The call blocks
        /// until the native routine returns, so progress can only be observed from another thread
        /// while it runs. Returns the last native code, which is 0 on success.
        /// </summary>
        public int SR_SerialFlashing(int technology, int platform, string firmwarepath, SerialInfoFlashingStruct serialstruct)
        {
            int irc = 100;

            Percentage = Marshal.AllocHGlobal(4);

            try
            {
                //open com and flash
                irc = SR_init_COM(serialstruct.serialcom, ref hComm);


                // A nonzero code such as -5 skips programming and goes straight to the catch
                // block, where MappingError reports it as OPENCOM_ERR.
                if (irc != 0)
                    throw (new Exception());

                // Platforms 5 and 6 use module type 0, and 21, 41 and 61 use module type 2. The
                // listed XE50 platforms choose by file extension, and every platform not listed
                // falls to module type 1.
                switch (platform)
                {
                    case 5:
                    case 6:
                        {

                            irc = SR_program(firmwarepath, hComm, 0, Percentage);
                            break;

                        }
                    case 22:
                    case 23:
                    case 42:
                    case 43:
                    case 44:
                    case 62:
                    case 63:
					case 64:
					case 65:
					case 24:
					case 66:
                    case 67:
                        {
                            // The extension is the last three characters, compared
                            // case-insensitively. So app.TLT selects crypt 1 and app.hex selects
                            // crypt 0. A path shorter than three characters throws here and ends
                            // in the catch block.
                            string ext = firmwarepath.Substring(firmwarepath.Length - 3, 3);

                            if (ext.ToLower() == "tlt")
                            {
                                irc = SR_program_XE50(firmwarepath, hComm, Percentage, 1);
                            }
                            else if (ext.ToLower() == "hex")
                            {
                                irc = SR_program_XE50(firmwarepath, hComm, Percentage, 0);
                            }
                            else
                            {
                                // An unsupported extension such as .bin sets -1, which
                                // MappingError reports as UNDEFINED ERROR.
                                irc = -1;
                                throw (new Exception());
                            }

                            break;
                        }
                                                
                    case 21:
                    case 41:
                    case 61:
                        {
                            irc = SR_program(firmwarepath, hComm, 2, Percentage);
                            break;
                        }

                    default:
                        {
                            irc = SR_program(firmwarepath, hComm, 1, Percentage);
                            break;
                        }

                        
                }


                 if (irc == 0)
                 {
                     hComm.Close();
                     // The handle is replaced by a fresh invalid one after closing, so the method
                     // can be called again on the same instance.
                     hComm = new SafeFileHandle(IntPtr.Zero, true);
                     Marshal.FreeHGlobal(Percentage);
                     Percentage = IntPtr.Zero;
                     // An exception thrown by a handler is caught below and turns a successful
                     // flash into an error report.
                     FlashingFinished?.Invoke(this, new FlashingEventsArgs());
                 }
                 else
                 {
                     throw (new Exception());
                 }
            }
            catch (Exception)
            {
                MessageBox.Show("Flashing error!\rPossible causes:\r--> Check Serial Connection\r--> Check if the Module is in Progr Mode\r--> Check the firmware file\r--> Check if selected platform matches the module\r--> Check bootloader version","Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // irc holds the code that caused the failure. If the exception came from the
                // SR_init_COM call itself before it returned, irc is still 100 and maps to
                // UNDEFINED ERROR.
                string s = "Flashing Error Type: "+ this.MappingError(irc);
                // Closing again is harmless if the success path already closed the handle.
                hComm.Close();
                hComm = new SafeFileHandle(IntPtr.Zero, true);
                Marshal.FreeHGlobal(Percentage);
                Percentage = IntPtr.Zero;
                FlashingError?.Invoke(this,new FlashingEventsArgs(s,FlashingErrorCode.ERROR));
            }
            return irc;
        }

        public string SR_GetDllVersion()
        {

            // Converts the null-terminated ANSI string returned by the library into a managed
            // string.
            return Marshal.PtrToStringAnsi(SR_get_dll_version());
        }

        public int SR_GetSerialFlashingPercentage()
        {
            // Reads the native progress buffer. Returns 0 when no buffer is allocated, that is
            // before flashing starts or after it ends.
            if (Percentage == IntPtr.Zero)
                return 0;
            // The four bytes are read in native byte order as a signed 32-bit value.
            return Marshal.ReadInt32(Percentage);
        }

    }

}
