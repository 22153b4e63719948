/*
 * Exposes MTP checks as individual test cases of this test module. Each case is a thin wrapper
 * that forwards fixed arguments to a static RunTestCase on one of five runner classes and turns
 * the integer result into a TestResult. Every case takes the same three steps: call the runner
 * with szDevFileName and the case's constants, write one log line to the shell, then return Passed
 * only when the result is 0. The fields szDevFileName, m_szDeviceFriendlyName and m_bHCTEnable are
 * shared by all cases, and none of these methods assigns them. No case here reads another case's
 * result or any value another case writes.
 */
using System;
using CSShell;
using MtpLib;
using MTPTestMod;

namespace MTPDevices
{
	public partial class CMediaPlayer : TestModule
	{
		//MTP PERFORMANCE

		public TestResult SetObjectReferencesPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			// Performance cases pass false and only an opcode. The opcode decides which operation
			// is timed.
			int iRet = MTPTestPerformances.RunTestCase(szDevFileName,false,MTP_OPCODE.MTP_OPCODE_SET_OBJECT_REFERENCES);
			// The log line is written after RunTestCase returns, so in the shell output it follows
			// whatever the run itself produced. It is written whether the case passed or failed.
			Shell.Log("\nMediaPlayer Set Object References Perf Operation Test\n");
			// Only a return of exactly 0 passes. Every other value, positive or negative, is
			// reported as Fail with no further detail here.
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);
		}

		/// <summary>
		/// The test argument is not read by any case in this file. Each case's behaviour is fixed
		/// by the constants it passes.
		/// </summary>
		public TestResult GetInterdependentPropDescPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			// The performance runner gets the same argument shape as in
			// SetObjectReferencesPerfOperation, and only the opcode changes. Adding another timed
			// operation means copying this call with a new opcode.
			int iRet = MTPTestPerformances.RunTestCase(szDevFileName,false,MTP_OPCODE.MTP_OPCODE_GET_INTERDEPENDENT_PROP_DESC);
			// This label has no Perf in it, unlike the other performance case. A search of shell
			// output for Perf finds only the Set Object References case.
			Shell.Log("\nMediaPlayer Get Interdependent Prop Desc Operation Test\n");
			// The integer result is dropped after this comparison, so a failure code never reaches
			// the shell log from this method.
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);
		}


		//MTP SCENARIO
		public TestResult PullScenario1(TestShell Shell, TestCaseInfo test)
		{
			// The number selects the scenario. Pull scenarios use 1 through 4.
			int iRet = MTPTestScenarios.RunTestCase(szDevFileName,false,1);
			// The label names the scenario by its number. Keep it in step with the argument above
			// so each log line points at the scenario that actually ran.
			Shell.Log("\nMediaPlayer PullScenario1 Test\n");
			// The scenario runner's result is reduced to pass or fail, and no code is kept.
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);
		}

		/// <summary>
		/// Identical to PullScenario1 apart from the scenario number and the log label.
		/// </summary>
		public TestResult PullScenario2(TestShell Shell, TestCaseInfo test)
		{
			// Passes 2, the second of the four pull scenario numbers. The false flag matches the
			// performance cases, not the negative ones.
			int iRet = MTPTestScenarios.RunTestCase(szDevFileName,false,2);
			// Written after the scenario returns, whatever its result.
			Shell.Log("\nMediaPlayer PullScenario2 Test\n");
			// A result of 1 here yields Failed, just as -1 would.
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);
		}

		/// <summary>
		/// Third pull scenario. The number 3 is the only input that differs from the first two.
		/// </summary>
		public TestResult PullScenario3(TestShell Shell, TestCaseInfo test)
		{
			// Scenario 3 runs against the same szDevFileName as every other case in this file.
			int iRet = MTPTestScenarios.RunTestCase(szDevFileName,false,3);
			Shell.Log("\nMediaPlayer PullScenario3 Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);
		}

		/// <summary>
		/// Last of the pull scenarios. Its number, 4, is the highest pull number, and the push
		/// cases start right after it.
		/// </summary>
		public TestResult PullScenario4(TestShell Shell, TestCaseInfo test)
		{
			// Passing 5 here would run the first push scenario instead, because the push cases use
			// 5 and 6.
			int iRet = MTPTestScenarios.RunTestCase(szDevFileName,false,4);
			Shell.Log("\nMediaPlayer PullScenario4 Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);
		}

		/// <summary>
		/// Push scenarios use the same runner and the same false flag as the pull ones. Only the
		/// number range differs.
		/// </summary>
		public TestResult PushScenario1(TestShell Shell, TestCaseInfo test)
		{
			// Push scenarios continue the numbering after the four pull scenarios, so
			// PushScenario1 passes 5 and PushScenario2 passes 6. A new pull scenario cannot take 5
			// without shifting both push cases.
			int iRet = MTPTestScenarios.RunTestCase(szDevFileName,false,5);
			Shell.Log("\nMediaPlayer PushScenario1 Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);
		}

		/// <summary>
		/// Second and final push case. Its number, 6, is the highest scenario number used in this
		/// file.
		/// </summary>
		public TestResult PushScenario2(TestShell Shell, TestCaseInfo test)
		{
			// Across the six scenario cases the numbers run from 1 to 6 with no gaps.
			int iRet = MTPTestScenarios.RunTestCase(szDevFileName,false,6);
			Shell.Log("\nMediaPlayer PushScenario2 Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);
		}

		//ALL USB TESTS
		public TestResult USBGetDeviceStatusTest(TestShell Shell, TestCaseInfo test)
		{
			// The test is chosen by this exact string. Keep it
			// identical to the name the transport runner expects, and pass the device friendly
			// name with it.
			int iRet = MTPTestTransportSpecific.RunTestCase(szDevFileName,m_szDeviceFriendlyName,"USBGetDeviceStatusTest");
			// These four USB cases are the only ones in this file that read
			// m_szDeviceFriendlyName. The transport runner takes it where the other runners take a
			// boolean.
			Shell.Log("\nMediaPlayer USB Get Device Status Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);
		}

		/// <summary>
		/// Same transport call as the status test. The test name string is the only difference.
		/// </summary>
		public TestResult USBDataTransferRateTest(TestShell Shell, TestCaseInfo test)
		{
			// Each USB string repeats its method name exactly, in mixed case. The misc names below
			// are all uppercase instead.
			int iRet = MTPTestTransportSpecific.RunTestCase(szDevFileName,m_szDeviceFriendlyName,"USBDataTransferRateTest");
			Shell.Log("\nMediaPlayer USB Data Transfer Rate Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);
		}

		/// <summary>
		/// Cancel request and cancel recovery are separate cases, and each selects its own check by
		/// its own string.
		/// </summary>
		public TestResult USBCancelRequestTest(TestShell Shell, TestCaseInfo test)
		{
			// Both the device file and the friendly name are passed unchanged, as in the other USB
			// cases.
			int iRet = MTPTestTransportSpecific.RunTestCase(szDevFileName,m_szDeviceFriendlyName,"USBCancelRequestTest");
			Shell.Log("\nMediaPlayer USB Cancel Request Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);
		}

		/// <summary>
		/// Last of the four USB cases. All four share the same device file and friendly name
		/// arguments.
		/// </summary>
		public TestResult USBCancelRecoveryTest(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestTransportSpecific.RunTestCase(szDevFileName,m_szDeviceFriendlyName,"USBCancelRecoveryTest");
			Shell.Log("\nMediaPlayer USB Cancel Recovery Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);
		}

		//MISC TEST
		
		public TestResult MTPObjectConventionMiscTest(TestShell Shell, TestCaseInfo test)
		{
			// The misc runner selects its check by this exact uppercase string, no newline
			// included. The three misc names do not share one suffix pattern, so copy each as it
			// stands rather than deriving it from the method name.
			int iRet = MTPTestMiscellaneous.RunTestCase(szDevFileName,"MTPOBJECTCONVENTIONMISC");
			// The misc runner gets neither a boolean, nor the HCT flag, nor the friendly name. The
			// device file and the name string are its only inputs.
			Shell.Log("\nMediaPlayer MTP Object Convention Misc Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// The three misc cases share the runner and differ only in the selecting string and the
		/// log label.
		/// </summary>
		public TestResult MTPStorageConventionMiscTest(TestShell Shell, TestCaseInfo test)
		{
			// This name ends in "TEST" while the object convention name does not. Match the string
			// exactly, not by analogy with its neighbours.
			int iRet = MTPTestMiscellaneous.RunTestCase(szDevFileName,"MTPSTORAGECONVENTIONMISCTEST");
			Shell.Log("\nMediaPlayer MTP Storage Convention Misc Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Thumb verification follows the storage string's pattern of ending in TEST.
		/// </summary>
		public TestResult MTPThumbVerificationTest(TestShell Shell, TestCaseInfo test)
		{
			// This string is the method name in uppercase. The object convention string is the one
			// that drops the TEST suffix.
			int iRet = MTPTestMiscellaneous.RunTestCase(szDevFileName,"MTPTHUMBVERIFICATIONTEST");
			Shell.Log("\nMediaPlayer MTP Thumb Verification Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}
		
		
		//NEG AUTO

		public TestResult CloseSessionNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			// The third argument groups the negative cases in this file: 0 for the auto section, 1
			// for the manual section, 2 for the store-full section. The second argument is true
			// for every negative case and false for the performance and scenario cases.
			// m_bHCTEnable is passed through unchanged.
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_CLOSE_SESSION);
			// The label says Neg Auto, matching the group value 0 passed above.
			Shell.Log("\nMediaPlayer Close Session Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Copy Object appears in the auto and store-full groups but has no manual case.
		/// </summary>
		public TestResult CopyObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			// Group 0 with the copy opcode. The store-full copy case differs only by passing 2.
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_COPY_OBJECT);
			Shell.Log("\nMediaPlayer Copy Object Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Delete Object is tested in both the auto and the manual group.
		/// </summary>
		public TestResult DeleteObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			// Only the group value separates this call from DeleteObjectNegManuOperation.
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_DELETE_OBJECT);
			Shell.Log("\nMediaPlayer Delete Object Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Format Store has only this auto case. Neither the manual nor the store-full group passes
		/// its opcode.
		/// </summary>
		public TestResult FormatStoreNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_FORMAT_STORE);
			Shell.Log("\nMediaPlayer Format Store Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// The device property cases (desc, get value, set value and reset) all appear only in the
		/// auto group.
		/// </summary>
		public TestResult GetDevPropDescNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_DEVICE_PROP_DESC);
			Shell.Log("\nMediaPlayer Get Dev Prop Desc Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult GetDevPropValueNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_DEVICE_PROP_VALUE);
			Shell.Log("\nMediaPlayer Get Dev Prop Value Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult GetNumObjectsNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_NUM_OBJECTS);
			Shell.Log("\nMediaPlayer Get Num Objects  Neg Auto Operation Test\n");
			// Several labels in this group, this one included, contain a doubled space. An exact
			// text search of the log must include both spaces.
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Handles, info, object and partial object are each tested in both the auto and the manual
		/// group.
		/// </summary>
		public TestResult GetObjectHandlesNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_OBJECT_HANDLES);
			Shell.Log("\nMediaPlayer Get Obj Handles Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult GetObjectInfoNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_OBJECT_INFO);
			Shell.Log("\nMediaPlayer Get Object Info  Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult GetObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_OBJECT);
			Shell.Log("\nMediaPlayer Get Object  Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult GetPartialObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_PARTIAL_OBJECT);
			Shell.Log("\nMediaPlayer Get Partial Object Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Storage IDs has only an auto case, while Storage Info has both auto and manual cases.
		/// </summary>
		public TestResult GetStorageIDsNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_STORAGE_IDS);
			Shell.Log("\nMediaPlayer Get Storage IDs Neg Auto  Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult GetStorageInfoNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_STORAGE_INFO);
			Shell.Log("\nMediaPlayer Get Storage Info Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult GetThumbNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_THUMB);
			Shell.Log("\nMediaPlayer Get Thumb Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Initiate Capture is one of three opcodes that appear in all three negative groups. The
		/// other two are Initiate Open Capture and Send Object Info.
		/// </summary>
		public TestResult InitiateCaptureNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_INITIATE_CAPTURE);
			Shell.Log("\nMediaPlayer Initiate Capture Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult InitiateOpenCaptureNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_INITIATE_OPEN_CAPTURE);
			Shell.Log("\nMediaPlayer Initiate Open Capture Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult MoveObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_MOVE_OBJECT);
			Shell.Log("\nMediaPlayer Move Object Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Open Session and Close Session are both tested in the auto group only.
		/// </summary>
		public TestResult OpenSessionNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_OPEN_SESSION);
			Shell.Log("\nMediaPlayer Open Session Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult ResetDevPropValueNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_RESET_DEVICE_PROP_VALUE);
			Shell.Log("\nMediaPlayer Reset Dev Prop Value Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult SelfTestNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_SELF_TEST);
			// This label ends in Operation rather than Operation Test, and it also has a doubled
			// space before Neg.
			Shell.Log("\nMediaPlayer Self Test  Neg Auto Operation \n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Send Object Info is passed with group 0 here, 1 in the manual section and 2 in the
		/// store-full section.
		/// </summary>
		public TestResult SendObjectInfoNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_SEND_OBJECT_INFO);
			Shell.Log("\nMediaPlayer Send Object Info  Neg Auto Operation Test \n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Send Object has auto and manual cases but no store-full case.
		/// </summary>
		public TestResult SendObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_SEND_OBJECT);
			Shell.Log("\nMediaPlayer Send Object Neg Auto Operation Test \n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult SetDevPropValueNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_SET_DEVICE_PROP_VALUE);
			Shell.Log("\nMediaPlayer Set Dev Prop Value Neg Auto Operation Test \n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Set Object Protection also closes the manual section. The two cases pass the same opcode
		/// and differ only in the group value.
		/// </summary>
		public TestResult SetObjectProtectionNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_SET_OBJECT_PROTECTION);
			Shell.Log("\nMediaPlayer Set Object Protection Neg Auto Operation Test \n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);
		}

		/// <summary>
		/// Terminate Open Capture appears only here, although Initiate Open Capture is in every
		/// negative group.
		/// </summary>
		public TestResult TerminateOpenCaptureNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_TERMINATE_OPEN_CAPTURE);
			Shell.Log("\nMediaPlayer Terminate Open Caputre Neg Auto Operation Test \n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult GetObjectPropsSupportedNegAutoOperation(TestShell Shell, TestCaseInfo test)
		{
			// Same pattern as the other auto cases: auto group 0, with the opcode naming the
			// operation under test.
			int iRet=  MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROPS_SUPPORTED);
			Shell.Log("\nMediaPlayer Get Object Props Supported Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// The object property cases from here down form a block that appears only in the auto
		/// group.
		/// </summary>
		public TestResult GetObjectPropDescNegAutoOperation(TestShell Shell,TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROP_DESC);
			Shell.Log("\nMediaPlayer Get Object Prop Desc Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult GetObjectPropValueNegAutoOperation(TestShell Shell,TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROP_VALUE);
			Shell.Log("\nMediaPlayer Get Object Prop Value Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		
		/// <summary>
		/// Set Object Prop Value follows the same auto-group call. Only the opcode differs from the
		/// neighbouring prop cases.
		/// </summary>
		public TestResult SetObjectPropValueNegAutoOperation(TestShell Shell,TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_SET_OBJECT_PROP_VALUE);
			Shell.Log("\nMediaPlayer Set Object Prop Value Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// The property list cases use opcodes spelled PROPLIST, with no underscore between PROP
		/// and LIST.
		/// </summary>
		public TestResult GetObjectPropListNegAutoOperation(TestShell Shell,TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROPLIST);
			Shell.Log("\nMediaPlayer Get Object Prop List Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult SetObjectPropListNegAutoOperation(TestShell Shell,TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_SET_OBJECT_PROPLIST);
			Shell.Log("\nMediaPlayer Set Object Prop List Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult SendObjectPropListNegAutoOperation(TestShell Shell,TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_SEND_OBJECT_PROPLIST);
			Shell.Log("\nMediaPlayer Send Object Prop List Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Get Object References has a negative case but no performance case. Set Object References
		/// has both.
		/// </summary>
		public TestResult GetObjectReferencesNegAutoOperation(TestShell Shell,TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_OBJECT_REFERENCES);
			Shell.Log("\nMediaPlayer Get Object References Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);
		}

		/// <summary>
		/// The same SET_OBJECT_REFERENCES opcode goes to the performance runner at the top of this
		/// file, with false and no group.
		/// </summary>
		public TestResult SetObjectReferencesNegAutoOperation(TestShell Shell,TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_SET_OBJECT_REFERENCES);
			Shell.Log("\nMediaPlayer Set Object References Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// The interdependent prop description opcode is used twice in this file. The performance
		/// case passes false and no group, and this negative case passes true with group 0. The two
		/// are not interchangeable.
		/// </summary>
		public TestResult GetInterdependentPropDescNegAutoOperation(TestShell Shell,TestCaseInfo test)
		{
			// m_bHCTEnable is read when the call is made, so the runner gets whatever value the
			// field holds when the shell reaches this case.
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,0,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_INTERDEPENDENT_PROP_DESC);
			Shell.Log("\nMediaPlayer Get Interdependent Prop Desc Neg Auto Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}


		//MANU

		public TestResult DeleteObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			// This section passes 1 as the third argument. Copying a case from the auto section
			// without changing 0 to 1 silently runs the auto variant.
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,1,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_DELETE_OBJECT);
			Shell.Log("\nMediaPlayer Delete Object Neg Manu Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Get Num Objects is tested in both the auto and the manual group.
		/// </summary>
		public TestResult GetNumObjectsNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,1,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_NUM_OBJECTS);
			Shell.Log("\nMediaPlayer Get Num Objects Neg Manu Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult GetObjectHandlesNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,1,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_OBJECT_HANDLES);
			Shell.Log("\nMediaPlayer Get Object Handles Neg Manu Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed);  
		}

		public TestResult GetObjectInfoNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,1,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_OBJECT_INFO);
			Shell.Log("\nMediaPlayer Get Object Info Neg Manu Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult GetObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,1,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_OBJECT);
			Shell.Log("\nMediaPlayer Get Object Neg Manu Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult GetPartialObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,1,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_PARTIAL_OBJECT);
			Shell.Log("\nMediaPlayer Get Partial Object Neg Manu Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Storage Info is the only storage opcode with a manual case.
		/// </summary>
		public TestResult GetStorageInfoNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,1,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_STORAGE_INFO);
			Shell.Log("\nMediaPlayer Get Storage Info Neg Manu Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Get Thumb has this manual case and an auto case above. The misc thumb verification case
		/// goes to a different runner entirely.
		/// </summary>
		public TestResult GetThumbNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,1,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_GET_THUMB);
			Shell.Log("\nMediaPlayer Get Thumb Neg Manu Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Initiate Capture passes group 1 here, while its auto and store-full cases pass 0 and 2.
		/// </summary>
		public TestResult InitiateCaptureNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,1,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_INITIATE_CAPTURE);
			Shell.Log("\nMediaPlayer Initiate Capture Neg Manu Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult InitiateOpenCaptureNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,1,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_INITIATE_OPEN_CAPTURE);
			Shell.Log("\nMediaPlayer Initiate Open Capture Neg Manu Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Move Object appears in the auto and manual groups but not in store-full.
		/// </summary>
		public TestResult MoveObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,1,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_MOVE_OBJECT);
			Shell.Log("\nMediaPlayer Move Object Neg Manu Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult SendObjectInfoNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,1,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_SEND_OBJECT_INFO);
			Shell.Log("\nMediaPlayer Send Object Info Neg Manu Operation Test \n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult SendObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,1,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_SEND_OBJECT);
			Shell.Log("\nMediaPlayer Send Object Neg Manu Operation Test \n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Last manual case. The manual group has fourteen cases, and each opcode in it is also
		/// tested in the auto group.
		/// </summary>
		public TestResult SetObjectProtectionNegManuOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,1,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_SET_OBJECT_PROTECTION);
			Shell.Log("\nMediaPlayer Set Object Protection Neg Manu Operation Test \n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}
		






		//STORE FULL
		public TestResult CopyObjectNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
		{
			// The store-full section passes 2 as the third argument. It covers only the four
			// operations listed here.
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,2,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_COPY_OBJECT);
			Shell.Log("\nMediaPlayer Copy Object Neg StoreFull Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Initiate Capture with group 2. This call differs from its auto case only in the group
		/// value.
		/// </summary>
		public TestResult InitiateCaptureNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,2,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_INITIATE_CAPTURE);
			Shell.Log("\nMediaPlayer Initiate Capture Neg StoreFull Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		public TestResult InitiateOpenCaptureNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
		{
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,2,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_INITIATE_OPEN_CAPTURE);
			Shell.Log("\nMediaPlayer Initiate Open Capture Neg StoreFull Operation Test\n");
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}

		/// <summary>
		/// Last case in the file. Send Object Info is the only store-full opcode that is not a
		/// capture or copy operation.
		/// </summary>
		public TestResult SendObjectInfoNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
		{
			// Group 2 with the send object info opcode. The other three store-full calls differ
			// only in the opcode.
			int iRet = MTPTestOperations.RunTestCase(szDevFileName,true,2,m_bHCTEnable,MTP_OPCODE.MTP_OPCODE_SEND_OBJECT_INFO);
			Shell.Log("\nMediaPlayer Send Object Info Neg StoreFull Operation Test \n");
			// As in every other case, only a return of 0 passes.
			return ((iRet==0)?TestResult.Passed:TestResult.Failed); 
		}
	}
}
