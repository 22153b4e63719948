/*
 * Maps each test-shell entry point of the cellphone test module to one call into an external MTP
 * test runner, and turns that runner's integer result into a TestResult. Each method reads the
 * device file name field, calls exactly one runner's RunTestCase, logs a fixed label through the
 * shell, and returns Passed only when the runner returned 0. Four runners are used: the scenario
 * runner, keyed by a number; the transport runner, keyed by a string plus the friendly name; the
 * miscellaneous runner, keyed by an upper-case string; and the operations runner, keyed by a
 * boolean, a mode number, the HCT flag and an opcode. No method here keeps state of its own or
 * calls another method in this file.
 */
using System;
using System.Windows.Forms;
using CSShell;
using MtpLib;
using MTPHelperLibrary;
using MTPUtils;

namespace MTPDevices
{
	public partial class CCellphone : TestModule
	{
		#region MTPDevice Definition
		/// <summary>
		/// Runs case 3 of the scenario runner, with its boolean argument set to false.
		/// PullScenario4, PushScenario1 and PushScenario2 below have the same shape and use case
		/// numbers 4, 5 and 6. Together these four entries cover numbers 3 through 6.
		/// </summary>
		public TestResult PullScenario3(TestShell Shell, TestCaseInfo test)
		{
			// The result variable gets its only value from the runner call. C# definite-assignment
			// rules reject any read of it before that assignment.
			int n_Return ;

			// The runner is called before anything is logged, so any output it writes comes ahead
			// of the label line. If it throws, the exception leaves this method, and no label or
			// result is produced.
			n_Return = MTPTestScenarios.RunTestCase(szDevFileName,false,3);
			// The label is logged whatever the outcome, so the log line alone does not show pass
			// or fail. The returned TestResult carries that.
			Shell.Log ("\nCellphone PullScenario3 Test\n");
			// Only an exact 0 counts as success. For example, a return of 0 gives Passed, while a
			// return of 2 or -1 gives Failed with the same log line. The shell never sees which
			// nonzero code came back.
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		
		/// <summary>
		/// This is the same as PullScenario3, apart from case number 4 and the label text.
		/// </summary>
		public TestResult PullScenario4(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The case number 4 is the only argument that differs between the two Pull entries.
			// Both pass false.
			n_Return = MTPTestScenarios.RunTestCase(szDevFileName,false,4);
			Shell.Log ("\nCellphone PullScenario4 Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}

		/// <summary>
		/// Despite the Push name, this goes through the same scenario runner with the same false
		/// argument as the Pull entries. Only case number 5 sets it apart.
		/// </summary>
		public TestResult PushScenario1(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Case 5 follows directly after Pull cases 3 and 4. Changing the number here would run
			// a different scenario while the log still says PushScenario1.
			n_Return = MTPTestScenarios.RunTestCase(szDevFileName,false,5);
			Shell.Log ("\nCellphone PushScenario1 Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}

		/// <summary>
		/// This has the same shape as PushScenario1, but uses case 6.
		/// </summary>
		public TestResult PushScenario2(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Case 6 is the highest scenario number used in this file. No entry here passes a
			// number below 3 to this runner.
			n_Return = MTPTestScenarios.RunTestCase(szDevFileName,false,6);
			Shell.Log ("\nCellphone PushScenario2 Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}

		/// <summary>
		/// The transport-specific runner picks its case by the string it receives and also gets the
		/// device friendly name. The string has no trailing "\n", so the name must match that
		/// form exactly.
		/// </summary>
		public TestResult USBGetDeviceStatusTest(TestShell Shell, TestCaseInfo test)
		{
			// The transport runner gets three arguments: the device file, the
			// m_szDeviceFriendlyName field and the case string. Both fields are read when the call
			// is made, so whatever values they hold then are what the runner receives.
			int n_Return ;

			// The case name is passed without a newline. Adding a "\n" changes the key sent to
			// the runner.
			n_Return = MTPTestTransportSpecific.RunTestCase(szDevFileName, m_szDeviceFriendlyName, "USBGetDeviceStatusTest");
			// The logged label is worded differently from the key string, so searching the log for
			// the key will not find this line.
			Shell.Log ("\nCellphone USB Get Device Status Test\n");
			// As with the scenario entries, any nonzero transport result maps to Failed, whatever
			// its value.
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}

		/// <summary>
		/// This follows the same pattern as USBGetDeviceStatusTest. Only the case-name string
		/// differs.
		/// </summary>
		public TestResult USBDataTransferRateTest(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The key "USBDataTransferRateTest" is spelled the same as the method name. That makes
			// the pairing easy to check when more transport cases are added.
			n_Return = MTPTestTransportSpecific.RunTestCase(szDevFileName, m_szDeviceFriendlyName, "USBDataTransferRateTest");
			// The label is logged only after the runner returns, so it appears once the
			// transfer-rate run has finished, not when it starts.
			Shell.Log ("\nCellphone USB Data Transfer Rate Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}

		/// <summary>
		/// This follows the same pattern as the other USB transport cases, selected by the string
		/// "USBCancelRequestTest".
		/// </summary>
		public TestResult USBCancelRequestTest(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Cancel request and cancel recovery are separate runner calls with separate keys.
			// Running one of these entries does not run the other from here.
			n_Return = MTPTestTransportSpecific.RunTestCase(szDevFileName, m_szDeviceFriendlyName, "USBCancelRequestTest");
			Shell.Log ("\nCellphone USB Cancel Request Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}

		/// <summary>
		/// This follows the same pattern as the other USB transport cases, selected by the string
		/// "USBCancelRecoveryTest".
		/// </summary>
		public TestResult USBCancelRecoveryTest(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// This is the same three-argument call as USBCancelRequestTest. Only the key string
			// changes, so the two entries must stay distinct or both would run one case.
			n_Return = MTPTestTransportSpecific.RunTestCase(szDevFileName, m_szDeviceFriendlyName, "USBCancelRecoveryTest");
			// As in every entry, the label is written after the runner finishes, whatever the
			// result.
			Shell.Log ("\nCellphone USB Cancel Recovery Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}

		/// <summary>
		/// The miscellaneous runner takes no friendly name, only the device file and an upper-case
		/// case key.
		/// </summary>
		public TestResult MTPObjectConventionMiscTest(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The key here has no TEST suffix, unlike the storage and thumb keys below. Copying a
			// neighbor's key pattern would change which case is selected.
			n_Return = MTPTestMiscellaneous.RunTestCase(szDevFileName, "MTPOBJECTCONVENTIONMISC");
			// Neither the friendly name nor the HCT flag plays any part in miscellaneous cases.
			// Only the device file and the key reach the runner.
			Shell.Log ("\nCellphone MTP Object Convention Misc Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		/// <summary>
		/// This miscellaneous case is keyed by "MTPSTORAGECONVENTIONMISCTEST", which ends in TEST,
		/// unlike the object convention key above.
		/// </summary>
		public TestResult MTPStorageConventionMiscTest(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The key is passed as a literal string, so a spelling change here alone is enough to
			// select a different case or none.
			n_Return = MTPTestMiscellaneous.RunTestCase(szDevFileName, "MTPSTORAGECONVENTIONMISCTEST");
			Shell.Log ("\nCellphone MTP Storage Convention Misc Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		/// <summary>
		/// This is a miscellaneous case selected by the key "MTPTHUMBVERIFICATIONTEST".
		/// </summary>
		public TestResult MTPThumbVerificationTest(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			n_Return = MTPTestMiscellaneous.RunTestCase(szDevFileName, "MTPTHUMBVERIFICATIONTEST");
			Shell.Log ("\nCellphone MTP Thumb Verification Test\n");
			// Result handling matches the other entries: zero gives Passed and everything else
			// gives Failed.
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}		
		/// <summary>
		/// This is the first operations-runner entry. Each such entry passes true, a mode number,
		/// the m_bHCTEnable flag and one MTP_OPCODE value. The pair of mode and opcode is what
		/// tells these entries apart.
		/// </summary>
		public TestResult CloseSessionNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 0 is passed by every method in this file whose name ends in NegAutoOperation.
			// m_bHCTEnable is forwarded as it is, so its value at call time is what the runner
			// receives.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_CLOSESESSION);
			Shell.Log ("\nCellphone Close Session Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		/// <summary>
		/// This uses the same arguments as the close-session entry except for the opcode, which is
		/// MTP_OPCODE_COPYOBJECT.
		/// </summary>
		public TestResult CopyObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Copy object runs again with mode 2 in CopyObjectNegStoreFullOperation. The two
			// entries differ only in this mode argument.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_COPYOBJECT);
			Shell.Log ("\nCellphone Copy Object Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult DeleteObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Delete object is also run with mode 1, in DeleteObjectNegManuOperation further down.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_DELETEOBJECT);
			Shell.Log ("\nCellphone Delete Object Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		
		}
		public TestResult FormatStoreNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Format store appears only in this mode 0 entry. No mode 1 or mode 2 entry in this
			// file passes this opcode.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0 ,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_FORMATSTORE);
			Shell.Log ("\nCellphone Format Store Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
			
		}
		public TestResult GetDevPropDescNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The device property description and device property value (next method) use separate
			// opcodes and separate runner calls. Neither depends on the other having run.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETDEVPROPDESC);
			Shell.Log ("\nCellphone Get Dev Prop Desc Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetDevPropValueNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Only the opcode differs from the description entry above. The mode is still 0 and
			// the flag is still forwarded as it is.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETDEVPROPVALUE);
			Shell.Log ("\nCellphone Get Dev Prop Value Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetNumObjectsNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Get number of objects also appears with mode 1 in GetNumObjectsNegManuOperation.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETNUMOBJECTS);
			Shell.Log ("\nCellphone Get Num Objects  Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetObjectHandlesNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The object handles opcode is paired with mode 0 here and with mode 1 in
			// GetObjectHandlesNegManuOperation.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETOBJECTHANDLES);
			Shell.Log ("\nCellphone Get Obj Handles Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetObjectInfoNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Object info also has a mode 1 counterpart, GetObjectInfoNegManuOperation, that
			// passes the same opcode.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETOBJECTINFO);
			Shell.Log ("\nCellphone Get Object Info  Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Get object appears with mode 0 here and with mode 1 further down. The boolean stays
			// true in both.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETOBJECT);
			Shell.Log ("\nCellphone Get Object  Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetPartialObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Partial object is the last of the object-read opcodes that also has a mode 1 entry
			// in this file.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETPARTIALOBJECT);
			Shell.Log ("\nCellphone Get Partial Object Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetStorageIDsNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Storage IDs has no mode 1 counterpart here, while storage info, in the next method,
			// does.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETSTORAGEIDS);
			Shell.Log ("\nCellphone Get Storage IDs Neg Auto  Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetStorageInfoNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Storage info is paired with mode 1 in GetStorageInfoNegManuOperation.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETSTORAGEINFO);
			Shell.Log ("\nCellphone Get Storage Info Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;

		}
		public TestResult GetThumbNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The thumb opcode is run with modes 0 and 1, but not with mode 2.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETTHUMB);
			Shell.Log ("\nCellphone Get Thumb Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult InitiateCaptureNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Initiate capture appears under all three mode values used in this file: 0 here, 1
			// and 2 further down.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_INITIATECAPTURE);
			Shell.Log ("\nCellphone Initiate Capture Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult InitiateOpenCaptureNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Like initiate capture, initiate open capture is run with modes 0, 1 and 2 across
			// separate entries.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_INITIATEOPENCAPTURE);
			Shell.Log ("\nCellphone Initiate Open Capture Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult MoveObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Move object is run with modes 0 and 1 only.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_MOVEOBJECT);
			Shell.Log ("\nCellphone Move Object Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}

		public TestResult OpenSessionNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The open session opcode is only used with mode 0 in this file.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_OPENSESSION);
			Shell.Log ("\nCellphone Open Session Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult ResetDevPropValueNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Reset device property value is used only here, with mode 0.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_RESETDEVPROPVALUE);
			Shell.Log ("\nCellphone Reset Dev Prop Value Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult SelfTestNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The self test opcode is used only in this mode 0 entry.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SELFTEST);
			Shell.Log ("\nCellphone Self Test  Neg Auto Operation \n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;

		}
		public TestResult SendObjectInfoNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Send object info is run with all three mode values: here, in the Manu entry and in
			// the StoreFull entry.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SENDOBJECTINFO);
			Shell.Log ("\nCellphone Send Object Info  Neg Auto Operation Test \n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult SendObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Send object is run with modes 0, 1 and 2, in the same way as send object info.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SENDOBJECT);
			Shell.Log ("\nCellphone Send Object Neg Auto Operation Test \n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		
		public TestResult SetDevPropValueNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Set device property value is used only with mode 0.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SETDEVPROPVALUE);
			Shell.Log ("\nCellphone Set Dev Prop Value Neg Auto Operation Test \n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;

		}
		public TestResult SetObjectProtectionNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Set object protection is paired with mode 0 here and with mode 1 in
			// SetObjectProtectionNegManuOperation.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SETOBJECTPROTECTION);
			Shell.Log ("\nCellphone Set Object Protection Neg Auto Operation Test \n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult TerminateOpenCaptureNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Terminate open capture has no mode 1 or mode 2 entry, even though initiate open
			// capture has both.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_TERMINATEOPENCAPTURE);
			Shell.Log ("\nCellphone Terminate Open Caputre Neg Auto Operation Test \n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
			
			
		}
		public TestResult GetObjectPropsSupportedNegAutoOperation(TestShell Shell, TestCaseInfo test) 
		{
			int n_Return ;

			// This is the first of the object property opcodes. All of them run only with mode 0
			// in this file.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROPS_SUPPORTED);
			Shell.Log ("\nCellphone Get Object Props Supported Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetObjectPropDescNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The shell entry name and the opcode constant are separate. Changing which case runs
			// means editing this constant, not the method name.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROP_DEFAULT_SETTING);
			Shell.Log ("\nCellphone Get Object Prop Desc Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetObjectPropValueNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// This is again mode 0 with the same boolean and flag. Only the opcode constant
			// separates it from the entries around it.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROP_SETTING);
			Shell.Log ("\nCellphone Get Object Prop Value Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult SetObjectPropValueNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The set object property value opcode is used only in this entry.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SET_OBJECT_PROP_SETTING);
			Shell.Log ("\nCellphone Set Object Prop Value Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetObjectPropListNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The get object property list opcode is used only with mode 0.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GET_OBJ_PROP_LIST);
			Shell.Log ("\nCellphone Get Object Prop List Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult SetObjectPropListNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The set object property list opcode is used only with mode 0.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SET_OBJ_PROP_LIST);
			Shell.Log ("\nCellphone Set Object Prop List Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}		
		public TestResult SendObjectPropListNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The send object property list opcode is used only with mode 0.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SENDOBJECTPROPLIST);
			Shell.Log ("\nCellphone Send Object Prop List Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}		
		public TestResult GetObjectReferencesNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Get object references has no other mode entry in this file.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETOBJECTREFERENCES);
			Shell.Log ("\nCellphone Get Object References Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}		
		public TestResult SetObjectReferencesNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Set object references is the mode 0 partner of the get call above, run as a separate
			// case.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SETOBJECTREFERENCES);
			Shell.Log ("\nCellphone Set Object References Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}		
		public TestResult GetInterdependentPropDescNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// This is the last mode 0 entry. After it, the entries switch to mode 1.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,0,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GET_INTERDEPENDENT_PROP_DESC);
			Shell.Log ("\nCellphone Get Interdependent Prop Desc Neg Auto Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}		
		public TestResult DeleteObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 1 is passed by every method whose name ends in NegManuOperation. Each opcode
			// used with it also appears with mode 0 above.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,1,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_DELETEOBJECT);
			Shell.Log ("\nCellphone Delete Object Neg Manu Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetNumObjectsNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// The same opcode as GetNumObjectsNegAutoOperation is used here, and only the mode
			// changes from 0 to 1.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,1,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETNUMOBJECTS);
			Shell.Log ("\nCellphone Get Num Objects Neg Manu Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetObjectHandlesNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 1 with the object handles opcode. Any nonzero runner result still maps to
			// Failed.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,1,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETOBJECTHANDLES);
			Shell.Log ("\nCellphone Get Object Handles Neg Manu Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetObjectInfoNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 1 with the object info opcode, paired with GetObjectInfoNegAutoOperation.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,1,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETOBJECTINFO);
			Shell.Log ("\nCellphone Get Object Info Neg Manu Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 1 with the get object opcode. The HCT flag is forwarded exactly as in mode 0.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,1,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETOBJECT);
			Shell.Log ("\nCellphone Get Object Neg Manu Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetPartialObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 1 with the partial object opcode.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,1,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETPARTIALOBJECT);
			Shell.Log ("\nCellphone Get Partial Object Neg Manu Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetStorageInfoNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 1 with the storage info opcode. Storage IDs has no mode 1 entry to go with it.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,1,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETSTORAGEINFO);
			Shell.Log ("\nCellphone Get Storage Info Neg Manu Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult GetThumbNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 1 with the thumb opcode.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,1,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GETTHUMB);
			Shell.Log ("\nCellphone Get Thumb Neg Manu Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult InitiateCaptureNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 1 with initiate capture. Mode 2 with the same opcode follows in
			// InitiateCaptureNegStoreFullOperation.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,1,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_INITIATECAPTURE);
			Shell.Log ("\nCellphone Initiate Capture Neg Manu Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult InitiateOpenCaptureNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 1 with initiate open capture, which is also used with mode 2 below.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,1,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_INITIATEOPENCAPTURE);
			Shell.Log ("\nCellphone Initiate Open Capture Neg Manu Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult MoveObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 1 with move object. This is its last appearance in the file.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,1,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_MOVEOBJECT);
			Shell.Log ("\nCellphone Move Object Neg Manu Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult SendObjectInfoNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 1 with send object info. This opcode appears once more, with mode 2.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,1,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SENDOBJECTINFO);
			Shell.Log ("\nCellphone Send Object Info Neg Manu Operation Test \n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult SendObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 1 with send object. This opcode appears once more, with mode 2.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,1,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SENDOBJECT);
			Shell.Log ("\nCellphone Send Object Neg Manu Operation Test \n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult SetObjectProtectionNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// This is the last mode 1 entry. After it, the entries switch to mode 2.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,1,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SETOBJECTPROTECTION);
			Shell.Log ("\nCellphone Set Object Protection Neg Manu Operation Test \n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult CopyObjectNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 2 is passed only by the five entries named NegStoreFullOperation at the end of
			// the file. Each opcode used with it also appears with mode 0 above.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,2,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_COPYOBJECT);
			Shell.Log ("\nCellphone Copy Object Neg StoreFull Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult InitiateCaptureNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 2 with initiate capture. Together with the mode 0 and mode 1 entries, this
			// opcode is covered three times.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,2,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_INITIATECAPTURE);
			Shell.Log ("\nCellphone Initiate Capture Neg StoreFull Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult InitiateOpenCaptureNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 2 with initiate open capture.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,2,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_INITIATEOPENCAPTURE);
			Shell.Log ("\nCellphone Initiate Open Capture Neg StoreFull Operation Test\n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult SendObjectInfoNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 2 with send object info.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,2,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SENDOBJECTINFO);
			Shell.Log ("\nCellphone Send Object Info Neg StoreFull Operation Test \n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		public TestResult SendObjectNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
		{
			int n_Return ;

			// Mode 2 with send object. This is the last runner call in the file, and it maps its
			// result the same way as every other entry.
			n_Return = MTPTestOperations.RunTestCase(szDevFileName, true,2,m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SENDOBJECT);
			Shell.Log ("\nCellphone Send Object Neg StoreFull Operation Test \n");
			if (n_Return == 0)
				return TestResult.Passed;
			else
				return TestResult.Failed;
		}
		#endregion
	}
}
