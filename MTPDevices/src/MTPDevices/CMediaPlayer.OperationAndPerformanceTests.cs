using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MTPTestMod;
using MtpLib;

using CSShell;

namespace MTPDevices
{
    /// <summary>
    /// Test Class for the Media Player Device Category
    /// </summary>
    public partial class CMediaPlayer : TestModule
    {
        /// <summary>
        /// Copy  Object Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult CopyObjectOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Only the opcode changes between the functional cases. The device file and the three
            // fixed arguments (false, 0, false) are the same in every one, so a change to any of
            // them here should be made in every functional case to keep them alike.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_CopyObject);
            // The name is logged after the run, not before it. Any output the run writes will
            // appear above this header line, not below it.
            Shell.Log("\nMediaPlayer Copy Object Operation Test\n");
            // Zero is the only pass value. Any other return, negative or positive, is reported as
            // a fail, with no code or detail passed to the shell.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Delete Object Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult DeleteObjectOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // DeleteObject removes content from the device. Later cases that expect objects may
            // see a different store depending on the order the shell runs them.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_DeleteObject);
            Shell.Log("\nMediaPlayer Delete Object Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Format Store Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult FormatStoreOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // FormatStore clears a storage on the device. Cases run after it start from an emptied
            // store, so their results can depend on where this case falls in the run order.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_FormatStore);
            Shell.Log("\nMediaPlayer Format Store Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Device Info Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetDeviceInfoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // GetDeviceInfo is the one request a device answers outside a session. That is why
            // this case is a useful first check of the link to the device.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetDeviceInfo);
            Shell.Log("\nMediaPlayer Get Device Info Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Dev Prop Desc Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetDevPropDescOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs the GetDevicePropDesc opcode. It shares the fixed arguments of the other
            // functional cases.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetDevicePropDesc);
            Shell.Log("\nMediaPlayer Get Dev Prop Desc Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Dev Prop Value Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetDevPropValueOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs the GetDevicePropValue opcode, reading the current value rather than the
            // description fetched by the case above.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetDevicePropValue);
            Shell.Log("\nMediaPlayer Get Dev Prop Value Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Num Objects Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetNumObjectsOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs the GetNumObjects opcode. The count the device returns is not checked here;
            // only the zero or non-zero result of the run decides the outcome.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetNumObjects);
            Shell.Log("\nMediaPlayer Get Num Objects Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object Handles Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectHandlesOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs GetObjectHandles. The log text shortens "Object" to "Obj", so a search of the
            // log must use that form.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetObjectHandles);
            Shell.Log("\nMediaPlayer Get Obj Handles Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object Info Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectInfoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs the GetObjectInfo opcode with the shared fixed arguments.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetObjectInfo);
            Shell.Log("\nMediaPlayer Get Object Info  Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs GetObject, which moves object data from the device to the host.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetObject);
            Shell.Log("\nMediaPlayer Get Object  Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Partial Object Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetPartialObjectOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs GetPartialObject. The offset and length, if any, are not passed from here; the
            // fixed 0 argument is shared with every other case.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetPartialObject);
            Shell.Log("\nMediaPlayer Get Partial Object Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Storage IDs Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetStorageIDsOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs GetStorageIDs. Storage-level cases such as GetStorageInfo and FormatStore work
            // on the stores this request lists.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetStorageIDs);
            Shell.Log("\nMediaPlayer Get Storage IDs Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Storage Info Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetStorageInfoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs the GetStorageInfo opcode with the shared fixed arguments.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetStorageInfo);
            Shell.Log("\nMediaPlayer Get Storage Info Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Thumb Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetThumbOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs GetThumb. The outcome depends only on the return code, not on the thumbnail
            // content.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetThumb);
            Shell.Log("\nMediaPlayer Get Thumb Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Initiate Capture Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult InitiateCaptureOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs InitiateCapture. On a media player without capture support, the result follows
            // what the run makes of that.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_InitiateCapture);
            Shell.Log("\nMediaPlayer Initiate Capture Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Initiate Open Capture Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult InitiateOpenCaptureOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs InitiateOpenCapture. This open-ended capture is paired with
            // TerminateOpenCapture further down.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_InitiateOpenCapture);
            Shell.Log("\nMediaPlayer Initiate Open Capture Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Move Object Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult MoveObjectOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs MoveObject, which changes where objects sit on the device and so can affect
            // cases run afterwards.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_MoveObject);
            Shell.Log("\nMediaPlayer Move Object Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Open Session Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult OpenSessionOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs OpenSession. Most other operations in this class take place inside a session.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_OpenSession);
            Shell.Log("\nMediaPlayer Open Session Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Power Down Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult PowerDownOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs PowerDown. The device may stop answering after this, so cases scheduled after
            // it can fail for that reason alone.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_PowerDown);
            Shell.Log("\nMediaPlayer Power Down Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Reset Device Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult ResetDeviceOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs ResetDevice, which ends the open session on the device. Any state built up by
            // earlier cases is not kept across it.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_ResetDevice);
            Shell.Log("\nMediaPlayer Reset Device Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Reset Dev Prop Value Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult ResetDevPropValueOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs ResetDevicePropValue, which returns a device property to its default and can
            // undo a value set by SetDevPropValue.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_ResetDevicePropValue);
            Shell.Log("\nMediaPlayer Reset Dev Prop Value Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Self Test Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SelfTestOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs SelfTest. The log line for this case leaves out the word "Test" at the end,
            // unlike its neighbours.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_SelfTest);
            Shell.Log("\nMediaPlayer Self Test  Operation \n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Send Object Info Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SendObjectInfoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs SendObjectInfo, the first half of an upload that SendObject completes.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_SendObjectInfo);
            Shell.Log("\nMediaPlayer Send Object Info  Operation Test \n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Send Object Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SendObjectOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs SendObject, the data half of an upload. It follows an accepted SendObjectInfo
            // or SendObjectPropList.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_SendObject);
            Shell.Log("\nMediaPlayer Send Object Operation Test \n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Set Dev Prop Value Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SetDevPropValueOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs SetDevicePropValue. This changes device state that persists until it is reset
            // or set again.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_SetDevicePropValue);
            Shell.Log("\nMediaPlayer Set Dev Prop Value Operation Test \n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Set Object Protection Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SetObjectProtectionOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs SetObjectProtection. A protected object can make later delete or move cases
            // behave differently.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_SetObjectProtection);
            Shell.Log("\nMediaPlayer Set Object Protection Operation Test \n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// TerminateOpenCapture Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult TerminateOpenCaptureOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs TerminateOpenCapture, which ends a capture begun by InitiateOpenCapture.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_TerminateOpenCapture);
            Shell.Log("\nMediaPlayer Terminate Open Caputre Operation Test \n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object Props Supported Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectPropsSuppOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs GetObjectPropsSupported. The method name shortens "Supported" to "Supp"; the
            // opcode uses the full word.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetObjectPropsSupported);
            Shell.Log("\nMediaPlayer Get Object Props Supported Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object Prop Desc Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectPropDescOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs the GetObjectPropDesc opcode with the shared fixed arguments.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetObjectPropDesc);
            Shell.Log("\nMediaPlayer Get Object Prop Desc Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object Prop Value Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectPropValueOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs GetObjectPropValue, which reads one property of one object.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetObjectPropValue);
            Shell.Log("\nMediaPlayer Get Object Prop Value Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Set Object Prop Value Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SetObjectPropValueOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs SetObjectPropValue, which writes one property of one object and changes device
            // content.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_SetObjectPropValue);
            Shell.Log("\nMediaPlayer Set Object Prop Value Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object Prop List Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectPropListOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs GetObjectPropList, which reads many object properties in one request.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetObjectPropList);
            Shell.Log("\nMediaPlayer Get Object Prop List Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Set Object Prop List Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SetObjectPropListOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs SetObjectPropList, which writes many properties in one request.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_SetObjectPropList);
            Shell.Log("\nMediaPlayer Set Object Prop List Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Send Object Prop List Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SendObjectPropListOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs SendObjectPropList, an alternative to SendObjectInfo as the first half of an
            // upload.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_SendObjectPropList);
            Shell.Log("\nMediaPlayer Send Object Prop List Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object References Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectReferencesOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs GetObjectReferences, which reads the reference list an object holds, such as
            // the members of a playlist.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetObjectReferences);
            Shell.Log("\nMediaPlayer Get Object References Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Set Object References Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SetObjectReferencesOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Runs SetObjectReferences, which replaces an object's reference list on the device.
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_SetObjectReferences);
            Shell.Log("\nMediaPlayer Set Object References Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Interdependent PropDesc Operation Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetInterdependentPropDescOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // The opcode constant is spelled MTP_OC_GetInterdependendPropDesc and must be used
            // exactly as declared, even though the method and log text spell it "Interdependent".
            iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OC_GetInterdependendPropDesc);
            Shell.Log("\nMediaPlayer Get Interdependent Prop Desc Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Close Session Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult CloseSessionPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // Timing cases call MTPTestPerformances with only the device file, one flag and the
            // opcode. They do not take the extra 0 and false arguments used by the functional
            // cases.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_CloseSession);
            // CloseSession has a timing case only; this class has no functional CloseSession case.
            Shell.Log("\nMediaPlayer Close Session Perf Operation Test\n");
            // As with the functional cases, only a return of zero passes. The timing figures
            // themselves are not examined here.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Copy  Object Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult CopyObjectPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of CopyObjectOperation, with the same opcode run
            // through the performance runner.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_CopyObject);
            Shell.Log("\nMediaPlayer Copy Object Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Delete Object Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult DeleteObjectPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of DeleteObjectOperation. It removes device content,
            // so repeated runs can leave the store different from how they found it.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_DeleteObject);
            Shell.Log("\nMediaPlayer Delete Object Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Format Store Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult FormatStorePerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of FormatStoreOperation. It clears a store, so any
            // case timed after it works on an emptied device.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_FormatStore);
            Shell.Log("\nMediaPlayer Format Store Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Device Info Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetDeviceInfoPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetDeviceInfoOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetDeviceInfo);
            Shell.Log("\nMediaPlayer Get Device Info Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Dev Prop Desc Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetDevPropDescPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetDevPropDescOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetDevicePropDesc);
            Shell.Log("\nMediaPlayer Get Dev Prop Desc Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Dev Prop Value Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetDevPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetDevPropValueOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetDevicePropValue);
            Shell.Log("\nMediaPlayer Get Dev Prop Value Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Num Objects Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetNumObjectsPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetNumObjectsOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetNumObjects);
            Shell.Log("\nMediaPlayer Get Num Objects Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object Handles Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectHandlesPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetObjectHandlesOperation. Its log line also uses
            // "Obj".
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetObjectHandles);
            Shell.Log("\nMediaPlayer Get Obj Handles Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object Info Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectInfoPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetObjectInfoOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetObjectInfo);
            Shell.Log("\nMediaPlayer Get Object Info Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetObjectOperation. Its timing depends on the size
            // of the object transferred.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetObject);
            Shell.Log("\nMediaPlayer Get Object Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Partial Object Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetPartialObjectPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetPartialObjectOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetPartialObject);
            Shell.Log("\nMediaPlayer Get Partial Object Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Storage IDs Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetStorageIDsPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetStorageIDsOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetStorageIDs);
            Shell.Log("\nMediaPlayer Get Storage IDs Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Storage Info Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetStorageInfoPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetStorageInfoOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetStorageInfo);
            Shell.Log("\nMediaPlayer Get Storage Info Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Thumb Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetThumbPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetThumbOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetThumb);
            Shell.Log("\nMediaPlayer Get Thumb Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Initiate Capture Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult InitiateCapturePerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of InitiateCaptureOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_InitiateCapture);
            Shell.Log("\nMediaPlayer Initiate Capture Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Initiate Open Capture Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult InitiateOpenCapturePerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of InitiateOpenCaptureOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_InitiateOpenCapture);
            Shell.Log("\nMediaPlayer Initiate Open Capture Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Move Object Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult MoveObjectPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of MoveObjectOperation. It changes object locations
            // on the device.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_MoveObject);
            Shell.Log("\nMediaPlayer Move Object Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Open Session Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult OpenSessionPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of OpenSessionOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_OpenSession);
            Shell.Log("\nMediaPlayer Open Session Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Reset Device Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult ResetDevicePerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of ResetDeviceOperation. It ends the session, so
            // later cases must not rely on one left open.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_ResetDevice);
            Shell.Log("\nMediaPlayer Reset Device Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Reset Dev Prop Value Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult ResetDevPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of ResetDevPropValueOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_ResetDevicePropValue);
            Shell.Log("\nMediaPlayer Reset Dev Prop Value Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Self Test Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SelfTestPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of SelfTestOperation. Its log line also leaves out
            // the trailing "Test".
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_SelfTest);
            Shell.Log("\nMediaPlayer Self Test Perf Operation \n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Send Object Info Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SendObjectInfoPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of SendObjectInfoOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_SendObjectInfo);
            Shell.Log("\nMediaPlayer Send Object Info Perf Operation Test \n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Send Object Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SendObjectPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of SendObjectOperation. Its timing depends on the
            // amount of data uploaded.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_SendObject);
            Shell.Log("\nMediaPlayer Send Object Perf Operation Test \n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Set Dev Prop Value Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SetDevPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of SetDevPropValueOperation. It leaves the property
            // changed on the device.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_SetDevicePropValue);
            Shell.Log("\nMediaPlayer Set Dev Prop Value Perf Operation Test \n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Set Object Protection Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SetObjectProtectionPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of SetObjectProtectionOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_SetObjectProtection);
            Shell.Log("\nMediaPlayer Set Object Protection Perf Operation Test \n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// TerminateOpenCapture Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult TerminateOpenCapturePerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of TerminateOpenCaptureOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_TerminateOpenCapture);
            Shell.Log("\nMediaPlayer Terminate Open Caputre Perf Operation Test \n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object Props Supported Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectPropsSuppPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetObjectPropsSuppOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetObjectPropsSupported);
            Shell.Log("\nMediaPlayer Get Object Props Supported Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object Prop Desc Operation Peformance  Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectPropDescPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetObjectPropDescOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetObjectPropDesc);
            Shell.Log("\nMediaPlayer Get Object Prop Desc Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object Prop Value Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetObjectPropValueOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetObjectPropValue);
            Shell.Log("\nMediaPlayer Get Object Prop Value Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Set Object Prop Value Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SetObjectPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of SetObjectPropValueOperation. It writes to device
            // content.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_SetObjectPropValue);
            Shell.Log("\nMediaPlayer Set Object Prop Value Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Get Object Prop List Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectPropListPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetObjectPropListOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetObjectPropList);
            Shell.Log("\nMediaPlayer Get Object Prop List Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Set Object Prop List Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SetObjectPropListPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of SetObjectPropListOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_SetObjectPropList);
            Shell.Log("\nMediaPlayer Set Object Prop List Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Send Object Prop List Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult SendObjectPropListPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of SendObjectPropListOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_SendObjectPropList);
            Shell.Log("\nMediaPlayer Send Object Prop List Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;

        }
        /// <summary>
        /// Get Object References Operation Performance Test
        /// </summary>
        /// <param name="Shell"></param>
        /// <param name="test"></param>
        /// <returns></returns>
        public TestResult GetObjectReferencesPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            // This is the timing counterpart of GetObjectReferencesOperation.
            iRetVal = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OC_GetObjectReferences);
            Shell.Log("\nMediaPlayer Get Object References Perf Operation Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
    }
}
