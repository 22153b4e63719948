using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections;

namespace MTPUtils
{
	/// <summary>
	/// Holds one device's registry data; shIndex is only meaningful together with lDeviceType.
	/// </summary>
	public struct MTPDEVICEDATA
	{
		public string szInfPath;       // Inf path
		public string szMatchDevId;    // Match device
		public string szFileName;      // File name
		public string szDriverDesc;
		public string szFriendlyName;
		public string szDeviceID;
		public Int64 lDeviceType;
		public Int16 shIndex;
	}

	public class CDeviceEnum
	{
		public CDeviceEnum()
		{
		}
		/*	FUNCTION:	GetDevice																
		 *  PARAMETERS:  
		 *				ArrayList of MTPDEVICEDATA structure.
		 *				shCameraCount
		 *				shMedPlayerCount
		 *				nDeviceCount
		 *				
		 *  PURPOSE:	This function is the device enumeration wrapper function.
		 *  			This function call the device enumeration to acquire all 
		 *				connected MTP device.
		 *  RETURN:		None
		 *  NOTES:		None
		 */
		public void GetDevice(ArrayList llDeviceEnum, out short shCameraCount, out short shMedPlayerCount, ref short nDeviceCount)
		{
			//--------------  Local Variables ------------------------
			MTPDEVICEDATA device = new MTPDEVICEDATA();
			//--------------  Initialization  ------------------------
			shMedPlayerCount = 0;
			shCameraCount = 0;
			nDeviceCount = 0;
			string sInfData = null;
			string sMatchId = null;
			string sFileName = null;
			object oRet = new object();
			//--------------  Main Processing  -----------------------
			//Open the base registry key to enumerate the WPD MTP devices connected to the client.
			string GUID_DEVCLASS_WPD = "{EEC5AD98-8080-425f-922A-DABF3DE3F69A}";
			RegistryKey oBaseKey = null;
			try
			{
				// OpenSubKey opens the key read-only; a missing key returns null and does not
				// throw.
				oBaseKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\Class\\" + GUID_DEVCLASS_WPD);
			}
			catch (System.Exception e)
			{
				MessageBox.Show("Couldn't Open the WPD class key in DeviceEnum Exception: " + e.Message);
			}
			// A missing WPD class key returns with all three counts at zero and the list
			// untouched.
			if (oBaseKey == null)
				return;
			//Iterate through the subkeys to check for the connected MTP device

			foreach (string sSubKeyName in oBaseKey.GetSubKeyNames())
			{
				RegistryKey oSubKey = null;
				try
				{
					oSubKey = oBaseKey.OpenSubKey(sSubKeyName);
				}
				catch (System.Exception e)
				{
					MessageBox.Show("Couldn't Open the SubKey in DeviceEnum Exception: " + e.Message);
				}
				if (oSubKey != null)
				{
					//Check the  .INF path as well as MatchingDevice ID for
					//connected device, the values must match for the WPDMTP,
					//It is standard and never change for MTP devices.

					try
					{
						// oRet is shared by every read, so a failed GetValue leaves the previous
						// value in place rather than null.
						oRet = oSubKey.GetValue("InfPath");
					}
					catch (System.Exception e)
					{
						MessageBox.Show("Couldn't GetValue InfPath from SubKey in DeviceEnum Exception: " + e.Message);
					}
					sInfData = (oRet != null) ? oRet.ToString() : "";
					try
					{
						oRet = oSubKey.GetValue("MatchingDeviceId");
					}
					catch (System.Exception e)
					{
						MessageBox.Show("Couldn't GetValue MatchingDeviceId from SubKey in DeviceEnum  Exception: " + e.Message);
					}
					sMatchId = (oRet != null) ? oRet.ToString() : "";

					// Both values come from the registry key being walked; a missing value is
					// treated as an empty string.
					if ("WPDMTP.INF" == sInfData.ToUpper() || "USB\\CLASS_06&SUBCLASS_01&PROT_01" == sMatchId.ToUpper())
					{
						//Retreive the unknown filename for connected portable device. 
						//As, per the WPDMTP.INF the trailing "_" is ignored.
						//So, we strip the trailing "_" for valid filename.

						try
						{
							sFileName = Convert.ToString(oSubKey.GetValue("CreateFileName"));
						}
						catch (System.Exception e)
						{
							MessageBox.Show("Couldn't GetValue CreateFileName from SubKey in DeviceEnum  Exception: " + e.Message);
						}
						// sFileName is not reset for each key, so a failed read keeps the previous
						// device's file name.
						if ("" != sFileName)
						{
							// Drops the last character of CreateFileName without checking it, so
							// "ABC_" becomes "ABC"; the value must hold at least one character.
							sFileName = sFileName.Remove(sFileName.Length - 1, 1);
							//Match found for connected device
							//Fill the device struct and gather information about the 
							//device. 

							//Retrive the easily identifiable name of the device.
							//The friendly name is given by the vendor.

							try
							{
								oRet = oSubKey.GetValue("DriverDesc");
							}
							catch (System.Exception e)
							{
								MessageBox.Show("Couldn't GetValue DriverDesc from SubKey in DeviceEnum  Exception " + e.Message);
							}
							if (oRet != null)
								device.szDriverDesc = oRet.ToString();
							try
							{
								oRet = oSubKey.GetValue("FriendlyName");
							}
							catch (System.Exception e)
							{
								MessageBox.Show("Couldn't GetValue FriendlyName from SubKey in DeviceEnum Exception: " + e.Message);
							}
							if (oRet != null)
								device.szFriendlyName = oRet.ToString();
							else
								device.szFriendlyName = oSubKey.GetValue("DriverDesc").ToString();
							try
							{
								oRet = oSubKey.GetValue("DeviceID");
							}
							catch (System.Exception e)
							{
								MessageBox.Show("Couldn't GetValue DeviceID from SubKey in DeviceEnum Exception: " + e.Message);
							}
							if (oRet != null)
								device.szDeviceID = oRet.ToString();
							try
							{
								oRet = oSubKey.GetValue("DeviceType");
							}
							catch (System.Exception e)
							{
								MessageBox.Show("Couldn't GetValue DeviceType from SubKey in DeviceEnum  Exception: " + e.Message);
							}
							// A DeviceType value that is missing or still held over from an
							// earlier read counts as a camera (2); other values get no index of
							// their own.
							if (oRet != null)
								device.lDeviceType = Convert.ToInt32(oRet.ToString());
							else
								device.lDeviceType = 2;
							//Each type of device has a unique Device Type value.
							//Cameras and media players are numbered separately.
							switch (device.lDeviceType)
							{
								case 2:
									// The post-increment gives cameras indexes 0, 1, 2 in the
									// order they are found, and media players keep a separate
									// count from 0.
									device.shIndex = shCameraCount++;
									break;
								case 3:
									device.shIndex = shMedPlayerCount++;
									break;
								default:
									break;
							}

							device.szInfPath = sInfData;
							device.szMatchDevId = sMatchId;
							device.szFileName = sFileName;
							// MTPDEVICEDATA is a struct, so Add boxes a copy; changing "device"
							// later does not touch entries already in the list, but fields a later
							// key does not set keep their earlier values.
							llDeviceEnum.Add(device);
							// nDeviceCount counts every device added, including types that are
							// neither cameras nor media players, so it can be larger than the two
							// other counts added together.
							nDeviceCount++;
						}
					}

					try
					{
						oSubKey.Close();
					}
					catch (System.Exception e)
					{
						MessageBox.Show("Couldn't Close the SubKey in DeviceEnum  Exception: " + e.Message);
					}
				}
			}
			try
			{
				oBaseKey.Close();
			}
			catch (System.Exception e)
			{
				MessageBox.Show("Couldn't Close the MainKey in DeviceEnum Excepiton: " + e.Message);
			}
		}// EO GetDevice 
	}// EO CDeviceEnum  
}
