/*
 * Flashes firmware onto radio modules through a native flashing library, over either a serial COM
 * port or a socket. The constructor picks the transport, and the matching SR_XE50Flashing overload
 * does the whole job: it probes the module, checks that the two-character reply fits the chosen
 * platform, picks encrypted or plain mode from the firmware file extension, runs the native
 * programming call, and then optionally leaves flashing mode. The result comes back in three ways:
 * as the return code, as a per-module report copied into a caller-supplied byte array, and as a
 * FlashingFinished or FlashingError event. The percentage field is shared with the native
 * programming call, which updates it through a reference, so SR_GetXE50FlashingPercentage can
 * report progress.
 */
using System;
using System.Net.Sockets;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Windows.Forms;

namespace ZentaNex
{
	/// <summary>
	/// Holds one transport's settings (serial handle or base socket) plus the target address and
	/// module limit; both flashing overloads still take these values as parameters rather than
	/// reading the stored fields.
	/// </summary>
	class FlashingXE50Mgr : FlashingMgr
	{
		//Events declaration		
		public event EventHandler FlashingError;

		/// <summary>
		/// Raised only when the native programming call returned 0; it carries
		/// FlashingErrorCode.ERROR when that call reported zero modules, otherwise default
		/// arguments.
		/// </summary>
		public event EventHandler FlashingFinished;

		/// <summary>
		/// Passed by ref into the native programming call, which writes progress into it; read back
		/// through SR_GetXE50FlashingPercentage.
		/// </summary>
		private int percentage;
		//Variables for serial flashing
		private SafeFileHandle hComm;
		//Variables for sockets flashing
		string _address;
		int _max_modules;
		/// <summary>
		/// Only the serial constructor sets this; it decides whether the serial overload sends the
		/// enter/escape pair after programming.
		/// </summary>
		bool _automSwPr;

		[DllImport("SrXE50Flash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "SR_get_dll_version", ExactSpelling = true)]
		public static extern IntPtr SR_get_dll_version();

		/// <summary>
		/// Opens the given COM number and returns the handle through the ref argument; a non-zero
		/// return is treated as failure and ends the serial run before any module is contacted.
		/// </summary>
		[DllImport("SrXE50Flash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "SR_init_COM", ExactSpelling = true)]
		public static extern int SR_init_COM(int com, ref SafeFileHandle hComm);
		
		/// <summary>
		/// Programs the firmware over serial; the report buffer must hold 12 bytes per module up to
		/// max_modules, and number_modules receives how many records were written.
		/// </summary>
		[DllImport("SrXE50Flash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "SR_program_XE50_OTA", ExactSpelling = true)]
		public static extern int SR_program_XE50_OTA(
			string serial_address,
			string fw,
			SafeFileHandle hComm,
			int maxHexPagNum,
			ref int percentage,
			Byte crypt,
			Byte max_retries,
			int max_modules,
			ref int number_modules,
			IntPtr report
		);

		/// <summary>
		/// Sends the flashing-mode request and writes the module's reply into answer; the callers
		/// read the first 11 bytes of that reply.
		/// </summary>
		[DllImport("SrXE50Flash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "enter_flashing_mode", ExactSpelling = true)]
		public static extern int enter_flashing_mode(
			SafeFileHandle hComm,
			string serial_address,
			int max_modules,
			ref int number_of_responding_modules,
			IntPtr answer
		);
		
		[DllImport("SrXE50Flash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "escape_flashing_mode", ExactSpelling = true)]
		public static extern int escape_flashing_mode(
			SafeFileHandle hComm,
			string serial_address
		);

		[DllImport("SrXE50Flash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "SR_CHECK_SOCK", ExactSpelling = true)]
		public static extern int SR_CHECK_SOCK(IntPtr socket);
		
		/// <summary>
		/// Socket counterpart of SR_program_XE50_OTA; it receives the raw OS handle of the managed
		/// Socket rather than the Socket object.
		/// </summary>
		[DllImport("SrXE50Flash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "SR_program_XE50_OTA_sck", ExactSpelling = true)]
		public static extern int SR_program_XE50_OTA_sck(
			string serial_address,
			string fw,
			IntPtr socket,
			int maxHexPagNum,
			ref int percentage,
			Byte crypt,
			Byte max_retries,
			int max_modules,
			ref int number_modules,
			IntPtr report
		);

		[DllImport("SrXE50Flash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "enter_flashing_mode_sck", ExactSpelling = true)]
		public static extern int enter_flashing_mode_sck(
			IntPtr socket,
			string serial_address,
			int max_modules,
			ref int number_of_responding_modules,
			IntPtr answer
		);
		
		[DllImport("SrXE50Flash.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "escape_flashing_mode_sck", ExactSpelling = true)]
		public static extern int escape_flashing_mode_sck(
			IntPtr socket,
			string serial_address
		);
		
		[StructLayout(LayoutKind.Sequential)]
		public struct Report
		{
			public byte[] Address;
			public byte[] ErrorCode;
		}

		//Flashing over the serial interface
		public FlashingXE50Mgr(int technology, int platform, string firmwarepath, SerialInfoFlashingStruct serialstruct, string address, int max_modules, bool bAutomaticSwPr)
			: base(technology, platform, firmwarepath, serialstruct)
		{
			// Gives hComm a non-null placeholder that owns no real handle, so it can be passed by
			// ref to SR_init_COM, which replaces it.
			hComm = new SafeFileHandle(IntPtr.Zero, true);
			_address = address;
			_max_modules = max_modules;
			_automSwPr = bAutomaticSwPr;
		}

		//Flashing over the GSM interface
		public FlashingXE50Mgr(int technology, int platform, string firmwarepath, Socket socket, string address, int max_modules)
			: base(technology, platform, firmwarepath, socket)
		{
			// The socket path leaves hComm null and _automSwPr false; the socket overload neither
			// uses hComm nor reads _automSwPr.
			_address = address;
			_max_modules = max_modules;
		}

		public string GetAddress()
		{
			return _address;
		}

		public int GetMaxModules()
		{
			return _max_modules;
		}

		/// <summary>
		/// Serial flashing run; returns 0 on success, the native error code, -1 for an unsupported
		/// platform or firmware extension, or -2 for a platform/reply mismatch. Failures are
		/// reported by message box and FlashingError rather than rethrown.
		/// </summary>
		public int SR_XE50Flashing(int technology, int platform, string firmwarepath, SerialInfoFlashingStruct serialstruct, string address, int max_modules, ref int number_modules, ref byte[] tmpFlashing_report)
		{
			// Starts at 100, so a failure before any native call still gives MappingError a
			// non-zero code.
			int error = 100;
			byte crypt = 0;
			byte max_retries = 0;
			// Report buffer of 12 bytes per possible module, e.g. max_modules 4 gives 48 bytes;
			// the native call fills one 12-byte record for each module it reports.
			IntPtr hReport = Marshal.AllocHGlobal(max_modules * 12);
			crypt = 0;
			// Two retries are passed to the native programming call; crypt is overwritten later by
			// the extension check.
			max_retries = 2;
			number_modules = 0;

			try
			{
				// The native return value is kept in error, so the general catch shows the COM
				// failure code; number_modules is still 0 there, so no report bytes are touched.
				error = FlashingXE50Mgr.SR_init_COM(serialstruct.serialcom, ref hComm);
				if (error != 0)
				{
					throw new Exception();
				}

					// Only the listed platform codes are flashable; any other value falls to
					// default and fails with -1 before the port is used further.
					switch(platform)
					{
						case (int)PlatformCodes.XE50_868: /* XE50_868 */
						case (int)PlatformCodes.XE150_868: /* XE150_868 */
						case (int)PlatformCodes.SENS_PRO_868: /* SENS_PRO_868 */
						case (int)PlatformCodes.XE50_868S: /* XE50_868S */
						case (int)PlatformCodes.XE150_868S: /* XE150_868S */
						case (int)PlatformCodes.XE50_868C: /* XE50_868C */
						case (int)PlatformCodes.XE150_868C: /* XE150_868C */
						case (int)PlatformCodes.XE50_868M: /* XE50_868M */
						case (int)PlatformCodes.XE150_868M: /* XE150_868M */
						case (int)PlatformCodes.XE200_868M: /* XE200_868M */
						case (int)PlatformCodes.XE200_433M: /* XE200_433M */
						case (int)PlatformCodes.XE150_868L: /* XE150_868L */
							{
								int nmodules = 0;
								// 13 bytes are allocated for the reply, but only the first 11 are
								// copied out, and only the first two are compared.
								IntPtr answer = Marshal.AllocHGlobal(13);
								FlashingXE50Mgr.enter_flashing_mode(hComm, address, 1, ref nmodules, answer);
								byte[] val = new byte[11];
								Marshal.Copy(answer, val, 0, 11);
								Marshal.FreeHGlobal(answer);
								// When the reply starts with one of these known prefixes, the
								// prefix must then match the selected platform. A prefix outside
								// this set that is not DV or DX skips the platform check and goes
								// on to firmware validation.
								if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "GC" ||
									(Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "GD" ||
									(Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "GI" ||
									(Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "GL" ||
									(Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "GJ" ||
									(Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "GO" ||
									(Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "GP") 
								{
									// Maps each platform to the single reply prefix it accepts; a
									// mismatch sets -2 and throws SRToolException, which shows the
									// exception's own text rather than the generic serial message.
									switch (platform)
									{
										case (int)PlatformCodes.XE50_868: /* XE50_868 */
										case (int)PlatformCodes.XE150_868: /* XE150_868 */
										case (int)PlatformCodes.SENS_PRO_868: /* SENS_PRO_868 */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GC")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										case (int)PlatformCodes.XE50_868S: /* XE50_V2 */
										case (int)PlatformCodes.XE150_868S: /* XE150_V2 */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GD")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										case (int)PlatformCodes.XE50_868C: /* XE50_SK_V2 */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GI")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										case (int)PlatformCodes.XE150_868C: /* XE150_SK_V2 */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GL")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										case (int)PlatformCodes.XE50_868M: /* XE50 Mini / TH Mini */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GJ")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										case (int)PlatformCodes.XE150_868M: /* XE150 Mini */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GO")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										case (int)PlatformCodes.XE200_868M: /* XE200-868M Mini */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GP")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;
										// XE200_433M and XE150_868L accept the same GJ prefix as
										// XE50_868M.
										case (int)PlatformCodes.XE200_433M: /* XE200-433M Mini */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GJ")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										case (int)PlatformCodes.XE150_868L: /* Global: 868MHZ */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GJ")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;
									}
								}
								else if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "DV" ||
									(Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "DX") 
								{
									// A DV or DX reply is rejected outright, whatever platform was
									// chosen.
									error = -2;
									throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
								}

								//FW file validation
								string check = firmwarepath.Substring(firmwarepath.Length - 3, 3);
								// The last three characters of the path decide the mode, compared
								// case-insensitively: "fw.TLT" gives crypt 1, "fw.hex" gives crypt
								// 0. A path shorter than three characters makes Substring throw,
								// which lands in the general catch.
								if (check.ToLower() == "tlt")
								{
									crypt = 1;
								}
								else if (check.ToLower() == "hex")
								{
									crypt = 0;
								}
								else
								{
									// Any other extension fails with -1 before programming starts.
									error = -1;
									throw new Exception();
								}
								//Flashing Process

								error = FlashingXE50Mgr.SR_program_XE50_OTA(address, firmwarepath, hComm, base.GetMaxHexPagNum(), ref percentage, crypt, max_retries, max_modules, ref number_modules, hReport);
								//Exit flashing mode
								if (_automSwPr == true)
								{
									// Runs only when automatic switching was requested and the
									// target is not the all-zero address; it sends an enter then
									// an escape to the all-zero address. The result of
									// programming, already held in error, is not changed by these
									// calls.
									if (address != "00000000000")
									{
										// Sized like the report buffer; its contents are not read
										// back.
										IntPtr hAnswer = Marshal.AllocHGlobal(max_modules * 12);
										int n = 1;
										FlashingXE50Mgr.enter_flashing_mode(hComm, "00000000000", 1, ref n, hAnswer);
										FlashingXE50Mgr.escape_flashing_mode(hComm, "00000000000");
									}
								}
								break;
							}
						// Unsupported platform: -1 and a generic exception, so the
						// serial-connection message box is shown.
						default:
							{
								error = -1;
								throw new Exception();
							}
					}

				// error now holds the native programming result.
				if (error == 0)
				{
					// Copies exactly 12 bytes per reported module, so tmpFlashing_report must be
					// at least 12 * number_modules long.
					Marshal.Copy(hReport, tmpFlashing_report, 0, 12 * (int)number_modules);
					hComm.Close();
					// Nulling after Close means a later serial run depends on SR_init_COM to
					// supply a fresh handle.
					hComm = null;
					Marshal.FreeHGlobal(hReport);
					// 0 modules found
					if (number_modules == 0)
					{
						// A zero result with no modules found is still reported through
						// FlashingFinished, with an ERROR code, not through FlashingError.
						FlashingFinished(this, new FlashingEventsArgs(FlashingErrorCode.ERROR));
					}
					else
					{
						FlashingFinished(this, new FlashingEventsArgs());
					}
				}
				else
				{
					// A non-zero native result still copies the partial report before throwing, so
					// the general catch can then stamp the error into each copied record.
					Marshal.Copy(hReport, tmpFlashing_report, 0, 12 * (int)number_modules);
					Marshal.FreeHGlobal(hReport);
					throw new Exception();
				}
			}
			catch (SRToolException ex)
			{
				// SRToolException carries its own text; error is -2 here for every mismatch thrown
				// above.
				MessageBox.Show(ex.GetMyMessage(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				string message = "Flashing Error Type: " + MappingError(error);
				for (int i = 0; i < number_modules; i++)
				{
					// Byte 11 of each 12-byte record receives the error, e.g. with 3 modules it
					// writes offsets 11, 23 and 35; in the default unchecked context -2 is stored
					// as 254.
					tmpFlashing_report[(i * 12) + 11] = (byte)error;//Set Flashing Error
				}

				hComm.Close();
				hComm = null;
				FlashingError(this, new FlashingEventsArgs(message, FlashingErrorCode.ERROR));//error_string
			}
			catch (Exception)
			{
				// Catches the native failure path, unsupported platform or extension, and any
				// runtime exception; the message box text is the same in every one of these cases.
				MessageBox.Show("Flashing error!\rPossible causes:\r--> Check Serial Connection\r--> Check if the Module is in Progr Mode\r--> Check the firmware file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				string message = "Flashing Error Type: " + MappingError(error);
				for (int i = 0; i < number_modules; i++)
				{
					tmpFlashing_report[(i * 12) + 11] = (byte)error;//Set Flashing Error
				}

				hComm.Close();
				hComm = null;
				FlashingError(this, new FlashingEventsArgs(message, FlashingErrorCode.ERROR));//error_string
			}

			return error;
		}
		
		/// <summary>
		/// Socket flashing run with the same result codes and report layout as the serial overload,
		/// preceded by Enter_BTL_Mode and with no COM setup or handle closing.
		/// </summary>
		public int SR_XE50Flashing(int technology, int platform, string firmwarepath, Socket socket, string address, int max_modules, ref int number_modules, ref byte[] tmpFlashing_report)
		{
			int error = 100;
			byte crypt = 0;
			byte max_retries = 0;
			IntPtr hReport = Marshal.AllocHGlobal(max_modules * 12);
			crypt = 0;
			max_retries = 2;
			number_modules = 0;

			try
			{
					switch(platform)
					{
						case (int)PlatformCodes.XE50_868: /* XE50_868 */
						case (int)PlatformCodes.XE150_868: /* XE150_868 */
						case (int)PlatformCodes.SENS_PRO_868: /* SENS_PRO_868 */
						case (int)PlatformCodes.XE50_868S: /* XE50_868S */
						case (int)PlatformCodes.XE150_868S: /* XE150_868S */
						case (int)PlatformCodes.XE50_868C: /* XE50_868C */
						case (int)PlatformCodes.XE150_868C: /* XE150_868C */
						case (int)PlatformCodes.XE50_868M: /* XE50_868M */
						case (int)PlatformCodes.XE150_868M: /* XE150_868M */
						case (int)PlatformCodes.XE200_868M: /* XE200_868M */
						case (int)PlatformCodes.XE200_433M: /* XE200_433M */
						case (int)PlatformCodes.XE150_868L: /* XE150_868L */
							{
								int nmodules = 0;
								IntPtr answer = Marshal.AllocHGlobal(13);
								// The return of Enter_BTL_Mode is stored in error, so error must
								// be reset to its sentinel afterwards.
								if((error = Enter_BTL_Mode(socket, platform)) != 0)
								{
									throw new SRToolException("BTL MODE ERROR");
								}
								// Restores the 100 sentinel, so a failure after this point does
								// not show the 0 left by Enter_BTL_Mode.
								error = 100;
								FlashingXE50Mgr.enter_flashing_mode_sck(socket.Handle, address, 1, ref nmodules, answer);
								byte[] val = new byte[11];
								Marshal.Copy(answer, val, 0, 11);
								Marshal.FreeHGlobal(answer);
								// This set holds only four prefixes, unlike the serial set of
								// seven; a GJ, GO or GP reply is not in it and skips the platform
								// check here.
								if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "GC" ||
									(Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "GD" ||
									(Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "GI" ||
									(Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "GL") 
								{
									switch (platform)
									{
										case (int)PlatformCodes.XE50_868: /* XE50_868 */
										case (int)PlatformCodes.XE150_868: /* XE150_868 */
										case (int)PlatformCodes.SENS_PRO_868: /* SENS_PRO_868 */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GC")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										case (int)PlatformCodes.XE50_868S: /* XE50_V2 */
										case (int)PlatformCodes.XE150_868S: /* XE150_V2 */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GD")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										case (int)PlatformCodes.XE50_868C: /* XE50_SK_V2 */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GI")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										case (int)PlatformCodes.XE150_868C: /* XE150_SK_V2 */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GL")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										case (int)PlatformCodes.XE50_868M: /* XE50 Mini / TH Mini */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GJ")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										case (int)PlatformCodes.XE150_868M: /* XE150 Mini */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GO")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										case (int)PlatformCodes.XE200_868M: /* XE200-868M Mini */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GP")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;
											
										case (int)PlatformCodes.XE200_433M: /* XE200-433M Mini */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GJ")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										case (int)PlatformCodes.XE150_868L: /* Global: 868MHZ */
											if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) != "GJ")
											{
												error = -2;
												throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
											}
											break;

										// Unreachable for the outer case labels, since every one
										// of them has its own branch above.
										default:
											break;
									}
								}
								else if ((Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "DV" ||
									(Convert.ToChar(val[0]).ToString() + Convert.ToChar(val[1]).ToString()) == "DX") 
								{
									error = -2;
									throw new SRToolException("Flashing error: No module responding\rPossible causes:\r--> Check if selected platform matches the module\r--> Check if modules are turned on");
								}

								//FW file validation
								string check = firmwarepath.Substring(firmwarepath.Length - 3, 3);
								if (check.ToLower() == "tlt")
								{
									crypt = 1;
								}
								else if (check.ToLower() == "hex")
								{
									crypt = 0;
								}
								else
								{
									error = -1;
									throw new Exception();
								}
								//Flashing Process
								error = FlashingXE50Mgr.SR_program_XE50_OTA_sck(address, firmwarepath, socket.Handle, base.GetMaxHexPagNum(), ref percentage, crypt, max_retries, max_modules, ref number_modules, hReport);
								//Exit flashing mode
								if (address != "00000000000")
								{
									// Unlike the serial path, this exit step does not depend on
									// _automSwPr and runs for every non-zero address.
									IntPtr hAnswer = Marshal.AllocHGlobal(max_modules * 12);
									int n = 1;
									FlashingXE50Mgr.enter_flashing_mode_sck(socket.Handle, "00000000000", 1, ref n, hAnswer);
									// A two-second pause separates the enter and escape requests
									// on the socket.
									System.Threading.Thread.Sleep(2000);
									FlashingXE50Mgr.escape_flashing_mode_sck(socket.Handle, "00000000000");
								}
								break;
							}
						default:
							{
								error = -1;
								throw new Exception();
							}
					}

				// Same success handling as the serial overload, except that no serial handle is
				// closed.
				if(error == 0)
				{
					Marshal.Copy(hReport, tmpFlashing_report, 0, 12 * (int)number_modules);
					Marshal.FreeHGlobal(hReport);
					// 0 modules found
					if(number_modules == 0)
					{
						// Zero modules after a successful call is signalled as FlashingFinished
						// with an ERROR code.
						FlashingFinished(this, new FlashingEventsArgs(FlashingErrorCode.ERROR));
					}
					else
					{
						FlashingFinished(this, new FlashingEventsArgs());
					}
				}
				else
				{
					Marshal.Copy(hReport, tmpFlashing_report, 0, 12 * (int)number_modules);
					Marshal.FreeHGlobal(hReport);
					throw new Exception();
				}
			}
			catch (SRToolException ex)
			{
				MessageBox.Show(ex.GetMyMessage(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				string message = "Flashing Error Type: " + MappingError(error);
				for (int i = 0; i < number_modules; i++)
				{
					tmpFlashing_report[(i * 12) + 11] = (byte)error;//Set Flashing Error
				}
				// No handle cleanup here, because the socket belongs to the base class and stays
				// open.
				FlashingError(this, new FlashingEventsArgs(message, FlashingErrorCode.ERROR));//error_string
			}
			catch (Exception)
			{
				MessageBox.Show("Flashing error!\rPossible causes:\r--> Check Serial Connection\r--> Check if the Module is in Progr Mode\r--> Check the firmware file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				string message = "Flashing Error Type: " + MappingError(error);
				for (int i = 0; i < number_modules; i++)
				{
					tmpFlashing_report[(i * 12) + 11] = (byte)error;//Set Flashing Error
				}
				FlashingError(this, new FlashingEventsArgs(message, FlashingErrorCode.ERROR));//error_string
			}

			return error;
		}

		/// <summary>
		/// Reads the native library's version as an ANSI string from the pointer it returns.
		/// </summary>
		public string SR_GetDllVersion()
		{
			return Marshal.PtrToStringAnsi(SR_get_dll_version());
		}

		/// <summary>
		/// Returns the last value the native programming call wrote through its ref argument.
		/// </summary>
		public int SR_GetXE50FlashingPercentage()
		{
			return this.percentage;
		}

		/// <summary>
		/// Prepares a module reached over the socket for bootloader access by sending two fixed
		/// messages, each followed by a three-second wait and a short read. It returns 0 in every
		/// case, including when nothing is sent.
		/// </summary>
		public int Enter_BTL_Mode(Socket socket, int platform)
		{
			byte[] PASSWORD_MSG = new byte[] { 0x2B, 0x2B, 0x2B };
			byte[] ATBLMODE_MSG = new byte[] { 0x41, 0x54, 0x42, 0x4C, 0x0d }; //ATBL\r
			byte[] in_buffer = new byte[4];

			// Only these platforms get the messages; XE50_868, SENS_PRO_868, XE50_868S, XE150_868S
			// and XE150_868L send nothing and go straight to return 0.
			if(platform == (int)PlatformCodes.XE150_868 || platform == (int)PlatformCodes.XE50_868C || platform == (int)PlatformCodes.XE150_868C
				|| platform == (int)PlatformCodes.XE50_868M || platform == (int)PlatformCodes.XE150_868M || platform == (int)PlatformCodes.XE200_868M || platform == (int)PlatformCodes.XE200_433M)
			{
				//First (+++) because some Sens Mini module is in AT Serial Mode at this point
				try
				{
					socket.Send(PASSWORD_MSG);
					System.Threading.Thread.Sleep(3000);
					// Reads at most 3 bytes; the reply content is not checked, and any socket
					// exception, such as a timeout or closed connection, is swallowed so the
					// second message is still tried.
					socket.Receive(in_buffer, 0, 3, SocketFlags.None);
				}
				catch (Exception){}

				//Then ATBL \r this command enters in Bootloader mode
				try
				{
					socket.Send(ATBLMODE_MSG);
					System.Threading.Thread.Sleep(3000);
					socket.Receive(in_buffer, 0, 4, SocketFlags.None);
				}
				catch (Exception){}
			}
			// Success is returned even if both send/receive attempts threw, so the caller's check
			// at the start of the socket run does not detect those failures.
			return 0;
		}
	}
}
