/*
 * Provides device tests for the test shell. Each test is a public method that takes the shell and
 * a test case description and returns a TestResult. Every method makes one call into a runner and
 * passes the device file name held in szDevFileName plus fixed arguments. MTPTestOperations takes
 * five arguments ending in an MTP opcode, MTPTestPerformances takes three ending in an opcode, and
 * MTPTestScenarios takes three ending in a scenario number. The method then logs a fixed name
 * through the shell and turns a runner result of 0 into Passed and anything else into Failed. The
 * methods read szDevFileName but never write it, and this code sets no order between them.
 */
namespace MTPDevices
{
	using System;

	using CSShell;

	using MtpLib;
	using MTPTestMod;

	public partial class CCellphone : TestModule
	{
#region Operations

		/// <summary>
		/// Runs the FormatStore operation against the device named by szDevFileName and maps the
		/// runner's integer result onto the shell's verdict. Every method in this region follows
		/// the same shape: it passes the same fixed arguments and only the opcode differs. Changing
		/// one of the shared arguments in a single method makes that test behave differently from
		/// its siblings.
		/// </summary>
		public TestResult FormatStoreOperation(TestShell Shell, TestCaseInfo test)
		{
			// Only a return value of exactly 0 counts as a pass. Any other value, negative or
			// positive, is reported as a failure.
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_FormatStore) ;

			// The name is logged after the run has finished, so it appears below anything the
			// runner wrote while it ran. Move this line above the run if the name must come first
			// in the log.
			Shell.Log("\nCellphone Format Store Operation Test\n");
			// The verdict carries only pass or fail. The exact value in ret is not logged by this
			// method, so tracing a failure relies on whatever the runner wrote itself.
			if (ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// Same pattern as the FormatStore test, with the GetDeviceInfo opcode.
		/// </summary>
		public TestResult GetDeviceInfoOperation(TestShell Shell, TestCaseInfo test)
		{
			// Only the opcode separates this call from FormatStore's. szDevFileName is read when
			// the call is made, so any change to that field between tests redirects every later
			// test to the new name.
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_GetDeviceInfo) ;

			// The logged wording differs from the method name, so search the log by this string
			// rather than by GetDeviceInfoOperation.
			Shell.Log("\nCellphone Get Device Info Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// In the MTP standard, GetDevicePropDesc describes one device property. No property code
		/// is passed from here, so which property is queried is left to RunTestCase.
		/// </summary>
		public TestResult GetDevPropDescOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_GetDevicePropDesc) ;

			Shell.Log("\nCellphone Get Dev Prop Desc Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// In the standard this operation reads a property value without changing it. The methods
		/// that change the value are SetDevPropValueOperation and ResetDevPropValueOperation
		/// further down.
		/// </summary>
		public TestResult GetDevPropValueOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_GetDevicePropValue) ;

			Shell.Log("\nCellphone Get Dev Prop Value Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// In the standard GetNumObjects returns a count, but the count never reaches this method.
		/// RunTestCase hands back one int, and only whether it equals 0 is tested.
		/// </summary>
		public TestResult GetNumObjectsOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_GetNumObjects	) ;

			Shell.Log("\nCellphone Get Num Objects Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// In the standard, the object tests below act on handles like those this operation lists.
		/// Each of those methods calls RunTestCase on its own, and none receives handles from this
		/// one.
		/// </summary>
		public TestResult GetObjectHandlesOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_GetObjectHandles) ;

			Shell.Log("\nCellphone Get Obj Handles Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		public TestResult GetObjectInfoOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_GetObjectInfo) ;

			// The string keeps two spaces before Operation and is written exactly as given, so
			// match it character for character when searching the log.
			Shell.Log("\nCellphone Get Object Info  Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// GetObject moves an object's data from the device in the standard. This method sees only
		/// the integer result, so no object data is handed back to the shell.
		/// </summary>
		public TestResult GetObjectOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_GetObject) ;

			Shell.Log("\nCellphone Get Object  Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// No offset or length is passed from here, only the same false, 0, false arguments as its
		/// siblings. Any range the partial read uses is decided inside RunTestCase.
		/// </summary>
		public TestResult GetPartialObjectOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_GetPartialObject) ;

			Shell.Log("\nCellphone Get Partial Object Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// The storage list this operation yields in the standard is not kept.
		/// GetStorageInfoOperation below makes its own independent call.
		/// </summary>
		public TestResult GetStorageIDsOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_GetStorageIDs) ;

			Shell.Log("\nCellphone Get Storage IDs Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This uses the same fixed arguments as GetStorageIDsOperation. Because no storage ID is
		/// passed in, this method does not choose which storage is described.
		/// </summary>
		public TestResult GetStorageInfoOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_GetStorageInfo) ;

			Shell.Log("\nCellphone Get Storage Info Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// GetThumb fetches a thumbnail in the standard. Pass or fail depends only on the runner's
		/// return value, not on any image data.
		/// </summary>
		public TestResult GetThumbOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_GetThumb ) ;

			Shell.Log("\nCellphone Get Thumb Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// InitiateCapture asks the device to capture a new object in the standard. Any object it
		/// creates stays on the device as far as this method is concerned, since nothing here
		/// deletes it.
		/// </summary>
		public TestResult InitiateCaptureOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_InitiateCapture ) ;

			Shell.Log("\nCellphone Initiate Capture Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// In the standard an open capture continues until TerminateOpenCapture ends it. That end
		/// is a separate method and is not called here, so the order of the two is whatever order
		/// the shell runs them in.
		/// </summary>
		public TestResult InitiateOpenCaptureOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_InitiateOpenCapture) ;

			Shell.Log("\nCellphone Initiate Open Capture Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// MoveObject changes where an object lives in the standard. The object and destination are
		/// not chosen here, because only the opcode differs from the other calls.
		/// </summary>
		public TestResult MoveObjectOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_MoveObject	) ;

			Shell.Log("\nCellphone Move Object Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// OpenSession is tested here as an operation in its own right. Its result is not stored,
		/// so later methods never learn from this one whether a session was opened.
		/// </summary>
		public TestResult OpenSessionOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_OpenSession ) ;

			Shell.Log("\nCellphone Open Session Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// PowerDown asks the device to turn off in the standard. This verdict reflects only this
		/// call, and tests run after it address the device in whatever state it is then in.
		/// </summary>
		public TestResult PowerDownOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_PowerDown) ;

			Shell.Log("\nCellphone Power Down Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// ResetDevice resets the device in the standard. Like PowerDown, it can leave the device
		/// in a different state for tests that follow, and nothing here restores it.
		/// </summary>
		public TestResult ResetDeviceOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_ResetDevice	) ;

			Shell.Log("\nCellphone Reset Device Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This resets a device property to its default in the standard. It is independent of
		/// SetDevPropValueOperation: no value set there is read back here.
		/// </summary>
		public TestResult ResetDevPropValueOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_ResetDevicePropValue) ;

			Shell.Log("\nCellphone Reset Dev Prop Value Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		public TestResult SelfTestOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_SelfTest ) ;

			// This log line ends with Operation rather than Operation Test, so a search for the
			// usual suffix will not find it.
			Shell.Log("\nCellphone Self Test  Operation \n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// SendObjectInfo announces an object to the device in the standard. No object description
		/// is built in this method, so what is announced is decided by RunTestCase.
		/// </summary>
		public TestResult SendObjectInfoOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_SendObjectInfo ) ;

			Shell.Log("\nCellphone Send Object Info  Operation Test \n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// In the standard, SendObject follows a SendObjectInfo in the same session. This method
		/// makes no earlier call of its own, so any such preparation is left to RunTestCase.
		/// </summary>
		public TestResult SendObjectOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_SendObject) ;

			Shell.Log("\nCellphone Send Object Operation Test \n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This changes a device property in the standard. The value it writes is not visible here,
		/// and GetDevPropValueOperation does not read it back for comparison.
		/// </summary>
		public TestResult SetDevPropValueOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_SetDevicePropValue) ;

			Shell.Log("\nCellphone Set Dev Prop Value Operation Test \n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// In the standard this sets or clears write protection on an object. Which object and
		/// which protection status are not given by this method.
		/// </summary>
		public TestResult SetObjectProtectionOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_SetObjectProtection ) ;

			Shell.Log("\nCellphone Set Object Protection Operation Test \n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the counterpart of InitiateOpenCaptureOperation. It passes the same fixed
		/// arguments and does not depend on the earlier method's result.
		/// </summary>
		public TestResult TerminateOpenCaptureOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_TerminateOpenCapture ) ;

			Shell.Log("\nCellphone Terminate Open Caputre Operation Test \n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// From here on the opcodes carry the OC_MTP_ prefix. These are the object property and
		/// reference operations MTP adds on top of PTP, and they go through the same five-argument
		/// RunTestCase with unchanged values.
		/// </summary>
		public TestResult GetObjectPropsSuppOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_MTP_GetObjectPropsSupported) ;

			Shell.Log("\nCellphone Get Object Props Supported Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// No object format or property code is passed, so the description being requested is
		/// chosen inside RunTestCase.
		/// </summary>
		public TestResult GetObjectPropDescOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_MTP_GetObjectPropDesc ) ;

			Shell.Log("\nCellphone Get Object Prop Desc Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This reads an object property value in the standard. As with device properties, the
		/// value itself does not come back to this method.
		/// </summary>
		public TestResult GetObjectPropValueOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_MTP_GetObjectPropValue) ;

			Shell.Log("\nCellphone Get Object Prop Value Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This writes an object property in the standard. The read and write tests run
		/// independently, so a failure here does not change GetObjectPropValueOperation's outcome
		/// through shared state in this class.
		/// </summary>
		public TestResult SetObjectPropValueOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_MTP_SetObjectPropValue) ;

			Shell.Log("\nCellphone Set Object Prop Value Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// In the standard, GetObjectPropList returns many property values in one exchange. Here it
		/// still reduces to one integer compared with 0.
		/// </summary>
		public TestResult GetObjectPropListOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_MTP_GetObjectPropList) ;

			Shell.Log("\nCellphone Get Object Prop List Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the list form of SetObjectPropValue and takes the same false, 0, false arguments
		/// as every other method in this region.
		/// </summary>
		public TestResult SetObjectPropListOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_MTP_SetObjectPropList	) ;

			Shell.Log("\nCellphone Set Object Prop List Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// In the standard, SendObjectPropList can stand in for SendObjectInfo when announcing an
		/// object. This method calls neither SendObjectInfo nor SendObject itself.
		/// </summary>
		public TestResult SendObjectPropListOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_MTP_SendObjectPropList) ;

			Shell.Log("\nCellphone Send Object Prop List Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// Object references link objects together in the standard. This method lists them through
		/// the runner but keeps none of the result.
		/// </summary>
		public TestResult GetObjectReferencesOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_MTP_GetObjectReferences	) ;

			Shell.Log("\nCellphone Get Object References Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This writes references in the standard. It is separate from
		/// GetObjectReferencesOperation, which does not read back what this call writes.
		/// </summary>
		public TestResult SetObjectReferencesOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_MTP_SetObjectReferences) ;

			Shell.Log("\nCellphone Set Object References Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the last untimed test. Its log string is also used by the timed
		/// GetInterdependentPropDesc method below, so both write identical text.
		/// </summary>
		public TestResult GetInterdependentPropDescOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_MTP_GetInterdependentPropDesc ) ;

			Shell.Log("\nCellphone Get Interdependent Prop Desc Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}


#endregion
#region Performances
		/// <summary>
		/// Timed variants go through MTPTestPerformances, whose RunTestCase takes three arguments:
		/// the file name, a flag and the opcode. The opcode is the only argument that differs
		/// between methods here. Pass and fail are still decided only by a result of 0 or not.
		/// </summary>
		public TestResult CloseSessionPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			// Each timed case runs a single opcode in isolation, so it does not depend on the
			// OpenSession test having run first.
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_CloseSession) ;

			// The Perf tests keep the untimed log wording and add Perf before Operation. That lets
			// a log search tell the timed and untimed runs of one opcode apart.
			Shell.Log("\nCellphone Close Session Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// CopyObject is one of the opcodes the Performances region covers alongside CloseSession
		/// and DeleteObject. It passes the same false flag and file name as every other timed test.
		/// </summary>
		public TestResult CopyObjectPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_CopyObject) ;

			Shell.Log("\nCellphone Copy Object Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// In the standard DeleteObject removes an object. The timed call gets no handle from this
		/// method, so the target is chosen inside MTPTestPerformances.
		/// </summary>
		public TestResult DeleteObjectPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_DeleteObject) ;

			Shell.Log("\nCellphone Delete Object Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the same opcode as FormatStoreOperation, sent through the three-argument runner,
		/// which takes no integer argument. Both tests can run in one pass because their log names
		/// differ.
		/// </summary>
		public TestResult FormatStorePerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_FormatStore) ;

			Shell.Log("\nCellphone Format Store Perf Operation Test\n");
			if (ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed counterpart of GetDeviceInfoOperation. A slow reply fails this test
		/// only if the runner turns it into a nonzero result, since no time is measured in this
		/// method.
		/// </summary>
		public TestResult GetDeviceInfoPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_GetDeviceInfo) ;

			Shell.Log("\nCellphone Get Device Info Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// The timed call takes no property code, just as the untimed one takes none. Changing the
		/// flag here would affect only this test and not its untimed sibling.
		/// </summary>
		public TestResult GetDevPropDescPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_GetDevicePropDesc) ;

			Shell.Log("\nCellphone Get Dev Prop Desc Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed form of the property read. Its verdict depends only on
		/// MTPTestPerformances returning 0.
		/// </summary>
		public TestResult GetDevPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_GetDevicePropValue) ;

			Shell.Log("\nCellphone Get Dev Prop Value Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// The tab before the closing parenthesis is whitespace only. The opcode passed is still
		/// OC_GetNumObjects.
		/// </summary>
		public TestResult GetNumObjectsPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_GetNumObjects	) ;

			Shell.Log("\nCellphone Get Num Objects Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// The timed handle listing runs on its own. Its result is not shared with the timed object
		/// tests that follow.
		/// </summary>
		public TestResult GetObjectHandlesPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_GetObjectHandles) ;

			Shell.Log("\nCellphone Get Obj Handles Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This times GetObjectInfo. Like every method here, it returns Failed for any result other
		/// than 0, including positive values.
		/// </summary>
		public TestResult GetObjectInfoPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_GetObjectInfo) ;

			Shell.Log("\nCellphone Get Object Info Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed transfer of object data. Which object is read and how long it takes
		/// are handled by the runner, and only the int result is seen here.
		/// </summary>
		public TestResult GetObjectPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_GetObject) ;

			Shell.Log("\nCellphone Get Object Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// As in the untimed test, no offset or length is passed from here.
		/// </summary>
		public TestResult GetPartialObjectPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_GetPartialObject) ;

			Shell.Log("\nCellphone Get Partial Object Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// The timed storage listing has no link to GetStorageInfoPerfOperation, which makes its
		/// own call.
		/// </summary>
		public TestResult GetStorageIDsPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_GetStorageIDs	) ;

			Shell.Log("\nCellphone Get Storage IDs Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This times GetStorageInfo with the same fixed false flag used by all other timed tests.
		/// </summary>
		public TestResult GetStorageInfoPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_GetStorageInfo) ;

			Shell.Log("\nCellphone Get Storage Info Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed thumbnail fetch. The stray space before the closing parenthesis has no
		/// effect on the call.
		/// </summary>
		public TestResult GetThumbPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_GetThumb ) ;

			Shell.Log("\nCellphone Get Thumb Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed capture request. Any objects it creates on the device are not removed
		/// by this method.
		/// </summary>
		public TestResult InitiateCapturePerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_InitiateCapture ) ;

			Shell.Log("\nCellphone Initiate Capture Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This starts a timed open capture. The matching terminate test is
		/// TerminateOpenCapturePerfOperation, and this method does not call it.
		/// </summary>
		public TestResult InitiateOpenCapturePerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_InitiateOpenCapture) ;

			Shell.Log("\nCellphone Initiate Open Capture Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This times MoveObject. The object and destination are not set by this method.
		/// </summary>
		public TestResult MoveObjectPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_MoveObject	) ;

			Shell.Log("\nCellphone Move Object Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed form of OpenSession. No session state is stored in this class for
		/// later tests to use.
		/// </summary>
		public TestResult OpenSessionPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_OpenSession) ;

			Shell.Log("\nCellphone Open Session Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This times ResetDevice. The device may be left in a reset state for any test the shell
		/// runs next, and nothing here waits for it to recover.
		/// </summary>
		public TestResult ResetDevicePerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_ResetDevice) ;

			Shell.Log("\nCellphone Reset Device Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed reset of a device property to its default, called with the same fixed
		/// arguments as its neighbours.
		/// </summary>
		public TestResult ResetDevPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_ResetDevicePropValue) ;

			Shell.Log("\nCellphone Reset Dev Prop Value Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		public TestResult SelfTestPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_SelfTest) ;

			// As in the untimed version, this log line ends with Operation and not Operation Test.
			Shell.Log("\nCellphone Self Test Perf Operation \n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed object announcement. It makes no earlier call of its own, as with the
		/// untimed version.
		/// </summary>
		public TestResult SendObjectInfoPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_SendObjectInfo ) ;

			Shell.Log("\nCellphone Send Object Info Perf Operation Test \n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed object upload. It makes no earlier SendObjectInfo call of its own, so
		/// any preparation is left to MTPTestPerformances.
		/// </summary>
		public TestResult SendObjectPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_SendObject) ;

			Shell.Log("\nCellphone Send Object Perf Operation Test \n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This times a device property write. The value written is not visible here.
		/// </summary>
		public TestResult SetDevPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_SetDevicePropValue) ;

			Shell.Log("\nCellphone Set Dev Prop Value Perf Operation Test \n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This times SetObjectProtection. Object and protection status are not chosen by this
		/// method.
		/// </summary>
		public TestResult SetObjectProtectionPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_SetObjectProtection ) ;

			Shell.Log("\nCellphone Set Object Protection Perf Operation Test \n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed counterpart of the open-capture start. It is independent of
		/// InitiateOpenCapturePerfOperation's result.
		/// </summary>
		public TestResult TerminateOpenCapturePerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_TerminateOpenCapture ) ;

			Shell.Log("\nCellphone Terminate Open Caputre Perf Operation Test \n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// The timed MTP-specific object property tests begin here. They use the same
		/// three-argument call with only the opcode changing.
		/// </summary>
		public TestResult GetObjectPropsSuppPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_MTP_GetObjectPropsSupported) ;

			Shell.Log("\nCellphone Get Object Props Supported Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed property description request. No format or property code is passed
		/// from this method.
		/// </summary>
		public TestResult GetObjectPropDescPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_MTP_GetObjectPropDesc ) ;

			Shell.Log("\nCellphone Get Object Prop Desc Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This times the object property read. Pass or fail is still decided only by a result of
		/// 0.
		/// </summary>
		public TestResult GetObjectPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_MTP_GetObjectPropValue) ;

			Shell.Log("\nCellphone Get Object Prop Value Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This times the object property write. It does not share state with
		/// GetObjectPropValuePerfOperation.
		/// </summary>
		public TestResult SetObjectPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_MTP_SetObjectPropValue) ;

			Shell.Log("\nCellphone Set Object Prop Value Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed list read. The list itself never reaches this method.
		/// </summary>
		public TestResult GetObjectPropListPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_MTP_GetObjectPropList) ;

			Shell.Log("\nCellphone Get Object Prop List Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed list write, with the same fixed arguments as every other timed test.
		/// </summary>
		public TestResult SetObjectPropListPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_MTP_SetObjectPropList	) ;

			Shell.Log("\nCellphone Set Object Prop List Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed SendObjectPropList. It makes no call to SendObject, as in the untimed
		/// version.
		/// </summary>
		public TestResult SendObjectPropListPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_MTP_SendObjectPropList) ;

			Shell.Log("\nCellphone Send Object Prop List Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed reference listing. Nothing it returns is kept.
		/// </summary>
		public TestResult GetObjectReferencesPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_MTP_GetObjectReferences	) ;

			Shell.Log("\nCellphone Get Object References Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// This is the timed reference write. GetObjectReferencesPerfOperation does not read back
		/// what it writes.
		/// </summary>
		public TestResult SetObjectReferencesPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_MTP_SetObjectReferences) ;

			Shell.Log("\nCellphone Set Object References Perf Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		/// <summary>
		/// The logged name here matches the untimed version of this test. Search the log by this
		/// exact text when matching results.
		/// </summary>
		public TestResult GetInterdependentPropDescPerfOperation(TestShell Shell, TestCaseInfo test)
		{
			// The timed call differs from the untimed one only in using MTPTestPerformances and
			// omitting the integer 0 argument.
			int ret = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.OC_MTP_GetInterdependentPropDesc ) ;

			Shell.Log("\nCellphone Get Interdependent Prop Desc Operation Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

#endregion
#region Scenarios
		/// <summary>
		/// Scenario tests pick the scenario by the integer passed as the third argument. Scenario 1
		/// passes 1 and scenario 2 passes 2. The number, not the method name, decides what runs on
		/// the device.
		/// </summary>
		public TestResult PullScenario1(TestShell Shell, TestCaseInfo test)
		{
			// As with the other tests, 0 from the runner is the only passing result.
			int ret = MTPTestScenarios.RunTestCase(szDevFileName, false, 1 ) ;

			// The log name repeats the method name exactly, unlike most tests in this file.
			Shell.Log("\nCellphone PullScenario1 Test\n");
			if (ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}

		public TestResult PullScenario2(TestShell Shell, TestCaseInfo test)
		{
			// Passing 2 selects the second scenario. This differs from PullScenario1 only in that
			// number and its log text, so a new scenario test needs only a new number here and a
			// matching log name.
			int ret = MTPTestScenarios.RunTestCase(szDevFileName, false, 2 ) ;

			Shell.Log("\nCellphone PullScenario2 Test\n");
			if(ret == 0)
			{
				return TestResult.Passed;
			}
			else
			{
				return TestResult.Failed;
			}
		}


#endregion Scenarios
	}
}
