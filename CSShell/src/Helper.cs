using System;
using System.Windows.Forms;
using System.Collections;

namespace CSShell
{
	/// <summary>
	/// Static helper methods for the test shell.
	/// </summary>
	public class Helper
	{

		//
		// Summary:
		//     Associate a generic object with a test shell and a test module.
		//
		public static void Associate(System.Object Obj, TestShell Shell, TestModule Module)
		{
			AssociateShell(Obj, Shell);
			AssociateModule(Obj, Module);
		}

		//
		// Summary:
		//     Associate a generic object with a test shell.
		//
		public static void AssociateShell(System.Object Obj, TestShell Shell)
		{
			ITestShellAccess Acc = (Obj as ITestShellAccess);
			if (Acc != null) Acc.AccessShell = Shell;
		}

		//
		// Summary:
		//     Associate a generic object with a test module.
		//
		public static void AssociateModule(System.Object Obj, TestModule Module)
		{
			ITestModuleAccess Acc = (Obj as ITestModuleAccess);
			if (Acc != null) Acc.AccessModule = Module;
		}


		//
		// Summary:
		//     Add a log device to a list and invoke its Install() method.
		//
		public static void InstallLogDevice(System.Collections.IList List, System.Object Device)
		{
			ILogging Logging = (Device as ILogging);
			ILogInstall Install = (Device as ILogInstall);

			// Objects that are not logging devices and null lists are ignored silently.
			if  (Logging == null || List == null)
				return;
			// The device is in the list before Install runs.
			List.Add(Device);
			if (Install != null) Install.Install();
		}
		//
		// Summary:
		//     Remove a log device from a list and invoke its Uninstall() method.
		//
		public static void RemoveLogDevice(System.Collections.IList List, System.Object Device)
		{
			ILogging Logging = (Device as ILogging);
			ILogInstall Install = (Device as ILogInstall);

			if  (Logging == null || List == null)
				return;
			// Uninstall runs after removal, even if the device was not in the list.
			List.Remove(Device);
			if (Install != null) Install.Uninstall();
		}
		//
		// Summary:
		//     Remove all log devices from a list and invoke their Uninstall() method.
		//
		public static void RemoveAllLogDevices(System.Collections.IList List)
		{
			if (List == null)
				return;
			// The lock covers both the Uninstall calls and the Clear. Every entry must implement
			// ILogging, or the foreach cast throws.
			lock (List)
			{
				ILogInstall Install;
				foreach (ILogging Logging in List )
				{
					Install = (Logging as ILogInstall);
					if (Install != null)
						Install.Uninstall();
				}
				List.Clear();
			}
		}
		//
		// Summary:
		//     Tell whether or not a hash table contains an item by case-insensitive key.
		//
		public static bool Contains(System.Collections.IDictionary Table, string Name)
		{
			return (GetObject(Table, Name) != null);
		}
		//
		// Summary:
		//     Retrieve an item from a hash table by a case-insensitive key.
		//
		public static System.Object GetObject(System.Collections.IDictionary Table, string Name)
		{
			// A linear scan that lowercases both sides. The first match wins when keys differ only
			// in case. A null value is reported the same as a missing key.
			Name = Name.ToLower();
			foreach (string Key in Table.Keys)
				if (Key.ToLower() == Name)
					return Table[Key];
			return null;
		}

		public static int TallestControl(params System.Windows.Forms.Control [] Ctls)
		{
			int Max = 0;
			foreach (System.Windows.Forms.Control Ctl in Ctls)
				if (Ctl.Height > Max) Max = Ctl.Height;

			return Max;
		}

		/// <summary>
		/// Offset that centres a shorter control on the tallest one, for example (24 - 16) / 2 = 4.
		/// Odd differences round down.
		/// </summary>
		public static int OffsetFromTallest(int Height, int Tallest)
		{
			if (Height >= Tallest) return 0;
			return (Tallest - Height) / 2;
		}

		public static void ArrangeCtlsByTallest(int Tallest, int Base, params System.Windows.Forms.Control [] Ctls)
		// Tallest: the height of the "tallest" control (pass -1 to auto-calc)
		// Base: the baseline (top) of all the controls (pass -1 to ignore)
		{
			// Pass -1 to measure the tallest control. With no controls the result is 0 and nothing
			// is moved.
			if (Tallest < 0) Tallest = TallestControl(Ctls);
			// With Base given, the controls are placed from Base. Otherwise each control is
			// shifted from its current Top, so repeated calls keep moving it.
			foreach (System.Windows.Forms.Control Ctl in Ctls)
				if (Base >= 0)
					Ctl.Top = Base + OffsetFromTallest(Ctl.Height, Tallest);
				else  
					Ctl.Top += OffsetFromTallest(Ctl.Height, Tallest);
		}

	}
}
