/*
 * Turns MTP protocol checks against a camera under test into test cases that the shell can call.
 * Each method is a thin adapter over one of three runners: MTPTestEvents for the store-removed
 * event, MTPTestOperations for functional checks of single operation codes, and
 * MTPTestPerformances for performance runs of the same codes. Every method passes the shared
 * szDevFileName field, some fixed literal arguments and exactly one MtpLib code, so that code
 * alone decides what is exercised. It then logs a banner through the shell and turns the runner's
 * integer result into a verdict: zero gives Passed and any other value gives Failed.
 */
using System;
using CSShell;
using System.Windows.Forms;

namespace MTPDevices
{
    public partial class CCamera : TestModule
    {
        #region Camera Events Test Cases

        /// <summary>
        /// Event case for MTP_EC_StoreRemoved. Unlike the operation wrappers, it calls the events
        /// runner with the literal 1 and the m_bHCTEnable field, so that field's value at call time
        /// is forwarded into the run.
        /// </summary>
        public TestResult StoreRemovedEventManual(TestShell Shell, TestCaseInfo test)
        {
            // The result is captured before any logging. If RunTestCase throws, the banner below
            // is never written and the exception reaches the shell instead of becoming a Failed
            // verdict.
            int nRet = MTPTestEvents.RunTestCase(szDevFileName,
                                                1,
                                                m_bHCTEnable,
                                                MtpLib.MTP_EVENTCODE.MTP_EC_StoreRemoved);

            // Logged only after the runner returns, so in the shell log this banner follows the
            // run it names rather than introducing it.
            Shell.Log("\nDeviceUnderTest: Store Removed Event Manual Test\n");

            // Only an exact zero counts as success: 1, -1 or any other code becomes Failed, and
            // the specific code is dropped rather than logged.
            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;

        }

        #endregion
        #region Camera Operations Test Cases

        /// <summary>
        /// Functional case for MTP_OC_CloseSession, the protocol operation that ends an open
        /// session. The verdict comes solely from the operations runner's return code.
        /// </summary>
        public TestResult CloseSessionOperation(TestShell Shell, TestCaseInfo test)
        {

            // The arguments false, 0, false are the same literals in every operation wrapper in
            // this file, so only the opcode separates one case from another. Editing them here
            // changes this case alone.
            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_CloseSession);

            // The banner text is the only per-case log output here; the runner's return code
            // itself is never written to the log.
            Shell.Log("\nDeviceUnderTest: Close Session Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_CopyObject, which in MTP duplicates an object on the device.
        /// It passes only when the runner returns zero.
        /// </summary>
        public TestResult CopyObjectOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_CopyObject);

            Shell.Log("\nDeviceUnderTest: Copy Object Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_DeleteObject. The opcode is the single argument that differs
        /// from its neighbours, and a nonzero runner result fails the case.
        /// </summary>
        public TestResult DeleteObjectOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_DeleteObject);

            Shell.Log("\nDeviceUnderTest: Delete Object Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_FormatStore, the protocol operation that erases a storage.
        /// Zero from the runner gives Passed, anything else Failed.
        /// </summary>
        public TestResult FormatStoreOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_FormatStore);

            Shell.Log("\nDeviceUnderTest: Format Store Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetDeviceInfo, the dataset request describing the device's
        /// capabilities. The verdict mirrors the runner's return code.
        /// </summary>
        public TestResult GetDeviceInfoOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetDeviceInfo);

            Shell.Log("\nDeviceUnderTest: Get Device Info Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetDevicePropDesc. Note that the method name shortens Device
        /// to Dev while the opcode does not, so search by opcode when matching cases to runs.
        /// </summary>
        public TestResult GetDevPropDescOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetDevicePropDesc);

            Shell.Log("\nDeviceUnderTest: Get Dev Prop Desc Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetDevicePropValue, which reads the current value of a device
        /// property. Passes on a zero result only.
        /// </summary>
        public TestResult GetDevPropValueOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetDevicePropValue);

            Shell.Log("\nDeviceUnderTest: Get Dev Prop Value Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetNumObjects, the object-count request. A nonzero result
        /// from the runner marks it Failed.
        /// </summary>
        public TestResult GetNumObjectsOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetNumObjects);

            Shell.Log("\nDeviceUnderTest: Get Num Objects Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetObjectHandles, which lists object handles on the device.
        /// Its banner abbreviates Object as Obj, unlike the method name.
        /// </summary>
        public TestResult GetObjectHandlesOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObjectHandles);

            Shell.Log("\nDeviceUnderTest: Get Obj Handles Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetObjectInfo, the per-object metadata request. The verdict
        /// is zero-means-pass, like every wrapper here.
        /// </summary>
        public TestResult GetObjectInfoOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObjectInfo);

            Shell.Log("\nDeviceUnderTest: Get Object Info  Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetObject, the full object download. It uses the same fixed
        /// arguments as the other operation wrappers.
        /// </summary>
        public TestResult GetObjectOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObject);

            Shell.Log("\nDeviceUnderTest: Get Object  Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetPartialObject, a ranged read of an object's data in MTP.
        /// Any nonzero runner code fails it.
        /// </summary>
        public TestResult GetPartialObjectOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetPartialObject);

            Shell.Log("\nDeviceUnderTest: Get Partial Object Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetStorageIDs, which enumerates the storages the device
        /// exposes. Passes only when the runner returns zero.
        /// </summary>
        public TestResult GetStorageIDsOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetStorageIDs);

            Shell.Log("\nDeviceUnderTest: Get Storage IDs Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetStorageInfo, the per-storage description request. The
        /// result mapping matches the other operation cases.
        /// </summary>
        public TestResult GetStorageInfoOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetStorageInfo);

            Shell.Log("\nDeviceUnderTest: Get Storage Info Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetThumb, the thumbnail fetch for an object. A zero return
        /// gives Passed.
        /// </summary>
        public TestResult GetThumbOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetThumb);

            Shell.Log("\nDeviceUnderTest: Get Thumb Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_InitiateCapture, the protocol request to take a capture. It
        /// is run with the same literal arguments as every other operation case.
        /// </summary>
        public TestResult InitiateCaptureOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_InitiateCapture);

            Shell.Log("\nDeviceUnderTest: Initiate Capture Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_InitiateOpenCapture, which starts an open-ended capture.
        /// TerminateOpenCapture further down runs the closing opcode as a separate case.
        /// </summary>
        public TestResult InitiateOpenCaptureOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_InitiateOpenCapture);

            Shell.Log("\nDeviceUnderTest: Initiate Open Capture Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_MoveObject, which relocates an object in MTP. A nonzero
        /// runner code yields Failed.
        /// </summary>
        public TestResult MoveObjectOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_MoveObject);

            Shell.Log("\nDeviceUnderTest: Move Object Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_OpenSession, the session-opening request. The verdict depends
        /// only on the runner's return code.
        /// </summary>
        public TestResult OpenSessionOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_OpenSession);

            Shell.Log("\nDeviceUnderTest: Open Session Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_PowerDown. Among the operation wrappers, only this opcode has
        /// no matching Perf wrapper in the performance region below.
        /// </summary>
        public TestResult PowerDownOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_PowerDown);

            Shell.Log("\nDeviceUnderTest: Power Down Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_ResetDevice, the protocol reset request. Passes on zero like
        /// the rest.
        /// </summary>
        public TestResult ResetDeviceOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_ResetDevice);

            Shell.Log("\nDeviceUnderTest: Reset Device Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_ResetDevicePropValue, which returns a device property to its
        /// default. Any other result than zero fails.
        /// </summary>
        public TestResult ResetDevPropValueOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_ResetDevicePropValue);

            Shell.Log("\nDeviceUnderTest: Reset Dev Prop Value Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_SelfTest. Its banner omits the word Test at the end, unlike
        /// most neighbours, which matters when matching log lines.
        /// </summary>
        public TestResult SelfTestOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_SelfTest);

            Shell.Log("\nDeviceUnderTest: Self Test  Operation \n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_SendObjectInfo, the metadata half of an MTP upload. The
        /// verdict is the runner's return code mapped to pass or fail.
        /// </summary>
        public TestResult SendObjectInfoOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_SendObjectInfo);

            Shell.Log("\nDeviceUnderTest: Send Object Info  Operation Test \n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_SendObject, the data half of an upload that follows
        /// SendObjectInfo in the protocol. Here it is run as its own case.
        /// </summary>
        public TestResult SendObjectOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_SendObject);

            Shell.Log("\nDeviceUnderTest: Send Object Operation Test \n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_SetDevicePropValue, which writes a device property. A zero
        /// result is the only passing value.
        /// </summary>
        public TestResult SetDevPropValueOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_SetDevicePropValue);

            Shell.Log("\nDeviceUnderTest: Set Dev Prop Value Operation Test \n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_SetObjectProtection, which changes an object's protection
        /// status. It shares the fixed arguments of all operation cases.
        /// </summary>
        public TestResult SetObjectProtectionOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_SetObjectProtection);

            Shell.Log("\nDeviceUnderTest: Set Object Protection Operation Test \n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_TerminateOpenCapture, the counterpart of InitiateOpenCapture.
        /// Passes on a zero runner result.
        /// </summary>
        public TestResult TerminateOpenCaptureOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_TerminateOpenCapture);

            Shell.Log("\nDeviceUnderTest: Terminate Open Caputre Operation Test \n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetObjectPropsSupported, which lists the object properties
        /// supported per format. The method name shortens Supported to Supp.
        /// </summary>
        public TestResult GetObjectPropsSuppOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObjectPropsSupported);

            Shell.Log("\nDeviceUnderTest: Get Object Props Supported Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetObjectPropDesc, the object property description request.
        /// Nonzero from the runner gives Failed.
        /// </summary>
        public TestResult GetObjectPropDescOperation(TestShell Shell, TestCaseInfo test)
        {
            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObjectPropDesc);

            Shell.Log("\nDeviceUnderTest: Get Object Prop Desc Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetObjectPropValue, which reads one object property. The
        /// verdict follows the runner's return code.
        /// </summary>
        public TestResult GetObjectPropValueOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObjectPropValue);

            Shell.Log("\nDeviceUnderTest: Get Object Prop Value Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_SetObjectPropValue, which writes one object property. Zero
        /// means Passed.
        /// </summary>
        public TestResult SetObjectPropValueOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_SetObjectPropValue);

            Shell.Log("\nDeviceUnderTest: Set Object Prop Value Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetObjectPropList, a bulk read of object properties. It uses
        /// the same literal arguments as the single-property cases.
        /// </summary>
        public TestResult GetObjectPropListOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObjectPropList);

            Shell.Log("\nDeviceUnderTest: Get Object Prop List Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_SetObjectPropList, a bulk write of object properties. Passes
        /// only on a zero result.
        /// </summary>
        public TestResult SetObjectPropListOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_SetObjectPropList);

            Shell.Log("\nDeviceUnderTest: Set Object Prop List Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_SendObjectPropList, which in MTP sends properties ahead of an
        /// object's data. Any nonzero return fails it.
        /// </summary>
        public TestResult SendObjectPropListOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_SendObjectPropList);

            Shell.Log("\nDeviceUnderTest: Send Object Prop List Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetObjectReferences, which reads an object's reference list.
        /// The verdict is zero-means-pass.
        /// </summary>
        public TestResult GetObjectReferencesOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObjectReferences);

            Shell.Log("\nDeviceUnderTest: Get Object References Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_SetObjectReferences, which writes an object's reference list.
        /// It uses the same mapping and arguments as the other cases.
        /// </summary>
        public TestResult SetObjectReferencesOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_SetObjectReferences);

            Shell.Log("\nDeviceUnderTest: Set Object References Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Functional case for MTP_OC_GetInterdependentPropDesc, the last operation case. A nonzero
        /// runner code gives Failed.
        /// </summary>
        public TestResult GetInterdependentPropDescOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetInterdependentPropDesc);

            Shell.Log("\nDeviceUnderTest: Get Interdependent Prop Desc Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }
        #endregion

        #region Camera Performances Test Cases

        #region Camera Operations Performance Test Cases

        /// <summary>
        /// Performance case for MTP_OC_CloseSession. The performance runner takes only the file
        /// name, one false literal and the opcode, with none of the extra 0 and false that the
        /// functional runner receives.
        /// </summary>
        public TestResult CloseSessionPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            // Whatever the performance runner measures, this wrapper sees only its integer result.
            // Zero passes, and no timing figure reaches the shell from here.
            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_CloseSession);

            Shell.Log("\nDeviceUnderTest: Close Session Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_CopyObject. It uses the same zero-means-pass mapping as its
        /// functional counterpart above.
        /// </summary>
        public TestResult CopyObjectPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_CopyObject);

            Shell.Log("\nDeviceUnderTest: Copy Object Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_DeleteObject. A nonzero return from the performance runner
        /// fails it.
        /// </summary>
        public TestResult DeleteObjectPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_DeleteObject);

            Shell.Log("\nDeviceUnderTest: Delete Object Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_FormatStore. The verdict depends only on the runner's return
        /// code.
        /// </summary>
        public TestResult FormatStorePerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_FormatStore);

            Shell.Log("\nDeviceUnderTest: Format Store Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetDeviceInfo. It passes only when the runner returns zero.
        /// </summary>
        public TestResult GetDeviceInfoPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetDeviceInfo);

            Shell.Log("\nDeviceUnderTest: Get Device Info Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetDevicePropDesc. Its banner adds Perf to the functional
        /// banner text so the two cases can be told apart in the log.
        /// </summary>
        public TestResult GetDevPropDescPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetDevicePropDesc);

            Shell.Log("\nDeviceUnderTest: Get Dev Prop Desc Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetDevicePropValue. Any nonzero result yields Failed.
        /// </summary>
        public TestResult GetDevPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetDevicePropValue);

            Shell.Log("\nDeviceUnderTest: Get Dev Prop Value Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetNumObjects. Zero from the runner gives Passed.
        /// </summary>
        public TestResult GetNumObjectsPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetNumObjects);

            Shell.Log("\nDeviceUnderTest: Get Num Objects Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetObjectHandles. Like its functional twin, the banner
        /// abbreviates Object as Obj.
        /// </summary>
        public TestResult GetObjectHandlesPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObjectHandles);

            Shell.Log("\nDeviceUnderTest: Get Obj Handles Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetObjectInfo. The verdict follows the performance runner's
        /// return code.
        /// </summary>
        public TestResult GetObjectInfoPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObjectInfo);

            Shell.Log("\nDeviceUnderTest: Get Object Info Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetObject. A zero result passes.
        /// </summary>
        public TestResult GetObjectPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObject);

            Shell.Log("\nDeviceUnderTest: Get Object Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetPartialObject. Nonzero from the runner fails it.
        /// </summary>
        public TestResult GetPartialObjectPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetPartialObject);

            Shell.Log("\nDeviceUnderTest: Get Partial Object Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetStorageIDs. It uses the same two fixed arguments as every
        /// other performance wrapper.
        /// </summary>
        public TestResult GetStorageIDsPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetStorageIDs);

            Shell.Log("\nDeviceUnderTest: Get Storage IDs Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetStorageInfo. It passes only on zero.
        /// </summary>
        public TestResult GetStorageInfoPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetStorageInfo);

            Shell.Log("\nDeviceUnderTest: Get Storage Info Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetThumb. The runner's code maps to Passed or Failed.
        /// </summary>
        public TestResult GetThumbPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetThumb);

            Shell.Log("\nDeviceUnderTest: Get Thumb Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_InitiateCapture. A nonzero return fails it.
        /// </summary>
        public TestResult InitiateCapturePerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_InitiateCapture);

            Shell.Log("\nDeviceUnderTest: Initiate Capture Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_InitiateOpenCapture. It is run separately from the
        /// terminating case below.
        /// </summary>
        public TestResult InitiateOpenCapturePerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_InitiateOpenCapture);

            Shell.Log("\nDeviceUnderTest: Initiate Open Capture Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_MoveObject. Zero means Passed.
        /// </summary>
        public TestResult MoveObjectPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_MoveObject);

            Shell.Log("\nDeviceUnderTest: Move Object Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_OpenSession. The verdict depends only on the runner's
        /// result.
        /// </summary>
        public TestResult OpenSessionPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_OpenSession);

            Shell.Log("\nDeviceUnderTest: Open Session Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_ResetDevice. In this region it follows OpenSession directly,
        /// with no PowerDown case between them.
        /// </summary>
        public TestResult ResetDevicePerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_ResetDevice);

            Shell.Log("\nDeviceUnderTest: Reset Device Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_ResetDevicePropValue. Any nonzero code yields Failed.
        /// </summary>
        public TestResult ResetDevPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_ResetDevicePropValue);

            Shell.Log("\nDeviceUnderTest: Reset Dev Prop Value Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_SelfTest. Its banner, like the functional one, lacks a
        /// trailing Test.
        /// </summary>
        public TestResult SelfTestPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_SelfTest);

            Shell.Log("\nDeviceUnderTest: Self Test Perf Operation \n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_SendObjectInfo. Passes when the runner returns zero.
        /// </summary>
        public TestResult SendObjectInfoPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_SendObjectInfo);

            Shell.Log("\nDeviceUnderTest: Send Object Info Perf Operation Test \n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_SendObject. A nonzero result fails it.
        /// </summary>
        public TestResult SendObjectPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_SendObject);

            Shell.Log("\nDeviceUnderTest: Send Object Perf Operation Test \n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_SetDevicePropValue. The runner's code alone decides the
        /// verdict.
        /// </summary>
        public TestResult SetDevPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_SetDevicePropValue);

            Shell.Log("\nDeviceUnderTest: Set Dev Prop Value Perf Operation Test \n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_SetObjectProtection. Zero gives Passed.
        /// </summary>
        public TestResult SetObjectProtectionPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_SetObjectProtection);

            Shell.Log("\nDeviceUnderTest: Set Object Protection Perf Operation Test \n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_TerminateOpenCapture. Its banner text matches the functional
        /// banner apart from the added Perf.
        /// </summary>
        public TestResult TerminateOpenCapturePerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_TerminateOpenCapture);

            Shell.Log("\nDeviceUnderTest: Terminate Open Caputre Perf Operation Test \n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetObjectPropsSupported. It uses the same mapping as the
        /// other performance wrappers.
        /// </summary>
        public TestResult GetObjectPropsSuppPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObjectPropsSupported);

            Shell.Log("\nDeviceUnderTest: Get Object Props Supported Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetObjectPropDesc. A nonzero return gives Failed.
        /// </summary>
        public TestResult GetObjectPropDescPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObjectPropDesc);

            Shell.Log("\nDeviceUnderTest: Get Object Prop Desc Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetObjectPropValue. It passes only on zero.
        /// </summary>
        public TestResult GetObjectPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObjectPropValue);

            Shell.Log("\nDeviceUnderTest: Get Object Prop Value Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_SetObjectPropValue. The verdict mirrors the runner's return
        /// code.
        /// </summary>
        public TestResult SetObjectPropValuePerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_SetObjectPropValue);

            Shell.Log("\nDeviceUnderTest: Set Object Prop Value Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance case for MTP_OC_GetObjectPropList, the last wrapper in the file. The
        /// performance region has no cases for SetObjectPropList, SendObjectPropList, the
        /// object-reference opcodes or GetInterdependentPropDesc.
        /// </summary>
        public TestResult GetObjectPropListPerfOperation(TestShell Shell, TestCaseInfo test)
        {

            int nRet = MTPTestPerformances.RunTestCase(szDevFileName, false,
                MtpLib.MTP_OPCODE.MTP_OC_GetObjectPropList);

            Shell.Log("\nDeviceUnderTest: Get Object Prop List Perf Operation Test\n");

            return (nRet == 0) ? TestResult.Passed : TestResult.Failed;
        }
        #endregion
        #endregion

    }
}
