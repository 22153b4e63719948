/*
 * Runs one device check per public method by handing a fixed selector to a shared runner: an MTP
 * opcode for performance and operation cases, a numeric id for scenarios, and a name string for
 * transport and miscellaneous cases. Each method passes the device file name held in fields from
 * elsewhere in this partial class, writes a fixed heading to the shell after the runner returns,
 * and maps a runner result of 0 to Passed and anything else to Failed. The methods keep no state
 * of their own, and nothing here makes one call depend on another having run first.
 */
namespace MTPDevices
{
    //	Library Imports

    using System;
    using System.Windows.Forms;

    //	Test Harness Imports
    using CSShell;
    using MTPHelperLibrary;
    using MTPTestMod;

    // Library MTP imports
    using MtpLib;

    public partial class CCamera : TestModule
    {
        #region Performance Test
        /// <summary>
        /// Each performance check hands a single opcode to the shared performance runner. Adding a
        /// check means adding one method with a new opcode, following this same shape.
        /// </summary>
        public TestResult SetObjectPropListPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            // The performance and scenario runners get false as their second argument, while every
            // operation case gets true. Copying a method from one group to another must also carry
            // this flag across.
            int iResult = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OPCODE_SetObjectPropList);

            // The log line is written after the run finishes and does not depend on iResult. It
            // appears whether the check passed or failed, and the outcome itself is reported only
            // through the return value.
            Shell.Log("\nDeviceUnderTest: " +
                "Set Object Prop List Perf Operation Test\n");
            // Only a return value of exactly 0 counts as a pass. Any other value, positive or
            // negative, maps to Fail.
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Performance check for SendObjectPropList, built like the SetObjectPropList check above.
        /// Only the opcode and the log heading differ.
        /// </summary>
        public TestResult SendObjectPropListPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            // szDevFileName is read from the class field each time the method runs, so the device
            // tested is whatever that field holds when the harness makes the call.
            int iResult = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OPCODE_SendObjectPropList);

            // The heading only names the check for a reader of the shell log. The verdict is not
            // written here.
            Shell.Log("\nDeviceUnderTest: " +
                "Send Object Prop List Perf Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetObjectReferences is the third of the five performance opcodes. The same five opcodes
        /// also close the automatic negative operation list below, in the same order, so each one
        /// has both a timing run and a negative run.
        /// </summary>
        public TestResult GetObjectReferencesPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            // Apart from the file name, only the opcode reaches the runner. Renaming the method
            // changes neither the selected test nor the logged heading.
            int iResult = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OPCODE_GetObjectReferences);

            Shell.Log("\nDeviceUnderTest: " +
                "Get Object References Perf Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// SetObjectReferences performance check. It sits beside the GetObjectReferences check just
        /// as the two prop list checks sit together above.
        /// </summary>
        public TestResult SetObjectReferencesPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OPCODE_SetObjectReferences);

            Shell.Log("\nDeviceUnderTest: " +
                "Set Object References Perf Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// The last performance check. Its opcode, GetInterdependentPropDesc, is also the last
        /// automatic negative case in the operations region.
        /// </summary>
        public TestResult GetInterdependentPropDescPerfOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestPerformances.RunTestCase(szDevFileName, false, MTP_OPCODE.MTP_OPCODE_GetInterdependentPropDesc);

            Shell.Log("\nDeviceUnderTest: " +
                "Get Interdependent Prop Desc Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
        #endregion

        #region Scenarios
        /// <summary>
        /// First pull scenario. The method name is never passed to the runner, so only the numeric
        /// id decides which scenario runs.
        /// </summary>
        public TestResult PullScenario1(TestShell Shell, TestCaseInfo test)
        {
            // Scenario ids start at 1 and are passed as unsigned values. Pull scenarios use 1
            // through 4, in the order of the method names.
            int iResult = MTPTestScenarios.RunTestCase(szDevFileName, false, 1u);

            Shell.Log("\nDeviceUnderTest: " +
                "PullScenario1 Test\n");
            // The result goes back to the harness without being stored, so this class keeps no
            // record of which scenarios passed.
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Pull scenario 2, the same call as PullScenario1 with the id raised by one.
        /// </summary>
        public TestResult PullScenario2(TestShell Shell, TestCaseInfo test)
        {
            // The u suffix writes the id as an unsigned literal, the form every scenario id in
            // this region uses.
            int iResult = MTPTestScenarios.RunTestCase(szDevFileName, false, 2u);

            Shell.Log("\nDeviceUnderTest: " +
                "PullScenario2 Test\n");

            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Pull scenario 3.
        /// </summary>
        public TestResult PullScenario3(TestShell Shell, TestCaseInfo test)
        {
            // Third pull id. Apart from the id and the log heading, this matches the other pull
            // methods exactly.
            int iResult = MTPTestScenarios.RunTestCase(szDevFileName, false, 3u);

            Shell.Log("\nDeviceUnderTest: " +
                "PullScenario3 Test\n");

            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Pull scenario 4, the last pull case.
        /// </summary>
        public TestResult PullScenario4(TestShell Shell, TestCaseInfo test)
        {
            // 4u is the highest pull id. The next id, 5u, is taken by PushScenario1.
            int iResult = MTPTestScenarios.RunTestCase(szDevFileName, false, 4u);

            Shell.Log("\nDeviceUnderTest: " +
                "PullScenario4 Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// First push scenario.
        /// </summary>
        public TestResult PushScenario1(TestShell Shell, TestCaseInfo test)
        {
            // Push scenarios continue the numbering after the four pull scenarios, so
            // PushScenario1 runs scenario 5 and PushScenario2 runs scenario 6. Renumbering either
            // side shifts which scenario each method runs.
            int iResult = MTPTestScenarios.RunTestCase(szDevFileName, false, 5u);

            // The heading names the method, not the numeric id. Matching this log line to runner
            // output for scenario 5 has to go through the method body.
            Shell.Log("\nDeviceUnderTest: " +
                "PushScenario1 Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
        /// <summary>
        /// Second and last push scenario.
        /// </summary>
        public TestResult PushScenario2(TestShell Shell, TestCaseInfo test)
        {
            // This is scenario 6, the second push case. A new pull scenario therefore cannot take
            // id 5 or 6 without moving these two.
            int iResult = MTPTestScenarios.RunTestCase(szDevFileName, false, 6u);

            // Like every heading in this file, it starts with a newline so each case begins on a
            // fresh log line after whatever the runner printed.
            Shell.Log("\nDeviceUnderTest: " +
                "PushScenario2 Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
        #endregion

        #region Transport Specific Tests
        /// <summary>
        /// Transport checks are the only group that needs the friendly name as well as the device
        /// file name.
        /// </summary>
        public TestResult USBGetDeviceStatusTest(TestShell Shell, TestCaseInfo test)
        {
            // The test is selected by this string, whatever its case. Keep
            // the text exactly as it is, character for character, in this call and in the three
            // transport calls below.
            int iResult = MTPTestTransportSpecific.RunTestCase(szDevFileName, m_szDeviceFriendlyName, "USBGetDeviceStatusTest");

            // The heading spells the case out in separate words, while the runner key runs them
            // together. The two strings are kept apart, and only the key reaches the runner.
            Shell.Log("\nDeviceUnderTest: " +
                "USB Get Device Status Test\n");
            // Neither friendly name nor file name affects the verdict here. Only the runner's
            // return value does.
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// USB data transfer rate check. It takes the same three arguments as the device status
        /// check, with only the key string changed.
        /// </summary>
        public TestResult USBDataTransferRateTest(TestShell Shell, TestCaseInfo test)
        {
            // m_szDeviceFriendlyName is set elsewhere in the class and goes to the runner
            // unchanged, next to the file name.
            int iResult = MTPTestTransportSpecific.RunTestCase(szDevFileName, m_szDeviceFriendlyName, "USBDataTransferRateTest");

            Shell.Log("\nDeviceUnderTest: " +
                "USB Data Transfer Rate Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// USB cancel request check.
        /// </summary>
        public TestResult USBCancelRequestTest(TestShell Shell, TestCaseInfo test)
        {
            // This key and the one in USBCancelRecoveryTest share the USBCancel prefix and differ
            // only in the last word. Making one method by copying the other means changing that
            // word too.
            int iResult = MTPTestTransportSpecific.RunTestCase(szDevFileName, m_szDeviceFriendlyName, "USBCancelRequestTest");

            Shell.Log("\nDeviceUnderTest: " +
                "USB Cancel Request Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// USB cancel recovery check, the last transport case.
        /// </summary>
        public TestResult USBCancelRecoveryTest(TestShell Shell, TestCaseInfo test)
        {
            // Same argument order as the other three transport calls: file name, friendly name,
            // then key.
            int iResult = MTPTestTransportSpecific.RunTestCase(szDevFileName, m_szDeviceFriendlyName, "USBCancelRecoveryTest");

            // The heading is written after the runner returns, whether the check passed or failed.
            Shell.Log("\nDeviceUnderTest: " +
                "USB Cancel Recovery Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
        #endregion

        #region Miscellaneous Tests
        /// <summary>
        /// The miscellaneous checks share one runner and differ only in the name string they pass.
        /// </summary>
        public TestResult MTPObjectConventionMiscTest(TestShell Shell, TestCaseInfo test)
        {
            // The misc test is chosen by an upper-case name. The exact
            // string is the key, so it must not be re-cased or trimmed.
            int iResult = MTPTestMiscellaneous.RunTestCase(szDevFileName, "MTPOBJECTCONVENTIONMISC");

            // The mixed-case heading with spaces is separate from the upper-case key. Editing one
            // leaves the other unchanged.
            Shell.Log("\nDeviceUnderTest: " +
                "MTP Object Convention Misc Test\n");
            // A non-zero return from the miscellaneous runner fails the case just as it does for
            // every other runner.
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Storage convention check, the second of the three miscellaneous cases.
        /// </summary>
        public TestResult MTPStorageConventionMiscTest(TestShell Shell, TestCaseInfo test)
        {
            // This key ends in "TEST", unlike the object-convention key above. Copy the keys as
            // they stand rather than deriving them from a pattern.
            int iResult = MTPTestMiscellaneous.RunTestCase(szDevFileName, "MTPSTORAGECONVENTIONMISCTEST");

            // The heading has no Test suffix in its first part even though the key has one. The
            // two strings follow no common rule.
            Shell.Log("\nDeviceUnderTest: " +
                "MTP Storage Convention Misc Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// The thumbnail verification is selected here by its key string, with no opcode.
        /// </summary>
        public TestResult MTPThumbVerificationTest(TestShell Shell, TestCaseInfo test)
        {
            // Key for the thumbnail check. Like the storage key, and unlike the object-convention
            // key, it ends in TEST.
            int iResult = MTPTestMiscellaneous.RunTestCase(szDevFileName, "MTPTHUMBVERIFICATIONTEST");

            // The heading gives the check's name in words. The runner never sees it.
            Shell.Log("\nDeviceUnderTest: " +
                "MTP Thumb Verification Test\n");
            // Thumbnail verification passes only when the runner returns 0.
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
        #endregion

        #region Operation Tests
        /// <summary>
        /// Negative operation cases all call the same runner. Only the mode and the opcode vary
        /// between them.
        /// </summary>
        public TestResult CloseSessionNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            // Run Test
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_CloseSession);
            // No exception from the runner is caught here. If the call throws, this log line is
            // skipped and the exception reaches the caller instead of a Failed result.
            Shell.Log("\nDeviceUnderTest: " +
                "Close Session Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Negative CopyObject case. It has an automatic run only; no method in this file passes
        /// this opcode with mode 1.
        /// </summary>
        public TestResult CopyObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            // Every method ending in NegAutoOperation passes mode 0. m_bHCTEnable is passed
            // straight through, so the runner gets the class setting as it stands at the moment of
            // the call.
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_CopyObject);
            Shell.Log("\nDeviceUnderTest: " +
                "Copy Object Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Negative DeleteObject case. DeleteObjectNegManuOperation further down runs the same
        /// opcode with mode 1.
        /// </summary>
        public TestResult DeleteObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_DeleteObject);
            Shell.Log("\nDeviceUnderTest: " +
                "Delete Object Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
        
        /// <summary>
        /// FormatStore has only this automatic negative case.
        /// </summary>
        public TestResult FormatStoreNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_FormatStore);
            Shell.Log("\nDeviceUnderTest: " +
                "Format Store Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// The method name shortens Device to Dev, while the opcode spells it out. The opcode, not
        /// the name, decides what the runner tests.
        /// </summary>
        public TestResult GetDevPropDescNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetDevicePropDesc);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Dev Prop Desc Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetDevicePropValue negative case, automatic only, like its PropDesc neighbour.
        /// </summary>
        public TestResult GetDevPropValueNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetDevicePropValue);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Dev Prop Value Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetNumObjects negative case. A mode-1 twin appears in the manual group.
        /// </summary>
        public TestResult GetNumObjectsNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetNumObjects);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Num Objects  Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetObjectHandles negative case. Its heading shortens Object to Obj, while the manual
        /// twin's heading spells the word out.
        /// </summary>
        public TestResult GetObjectHandlesNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetObjectHandles);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Obj Handles Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetObjectInfo negative case, with a manual twin below.
        /// </summary>
        public TestResult GetObjectInfoNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetObjectInfo);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Object Info  Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetObject negative case, also run with mode 1 further down.
        /// </summary>
        public TestResult GetObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetObject);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Object  Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetPartialObject negative case, paired with a manual twin.
        /// </summary>
        public TestResult GetPartialObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetPartialObject);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Partial Object Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetStorageIDs is run in automatic mode only, while GetStorageInfo, next, is run in both
        /// modes.
        /// </summary>
        public TestResult GetStorageIDsNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetStorageIDs);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Storage IDs Neg Auto  Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetStorageInfo negative case. GetStorageInfoNegManuOperation repeats it with mode 1.
        /// </summary>
        public TestResult GetStorageInfoNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetStorageInfo);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Storage Info Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetThumb negative case. It has a manual twin as well.
        /// </summary>
        public TestResult GetThumbNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetThumb);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Thumb Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// InitiateCapture negative case, mode 0. The manual group reuses this opcode with mode 1.
        /// </summary>
        public TestResult InitiateCaptureNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_InitiateCapture);
            Shell.Log("\nDeviceUnderTest: " +
                "Initiate Capture Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// InitiateOpenCapture negative case. It has both modes, while TerminateOpenCapture further
        /// down has only this automatic one.
        /// </summary>
        public TestResult InitiateOpenCaptureNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_InitiateOpenCapture);
            Shell.Log("\nDeviceUnderTest: " +
                "Initiate Open Capture Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// MoveObject negative case, run again in manual mode below.
        /// </summary>
        public TestResult MoveObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_MoveObject);
            Shell.Log("\nDeviceUnderTest: " +
                "Move Object Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// OpenSession and CloseSession are tested through the same runner as the other opcodes,
        /// with no separate session handling in this class.
        /// </summary>
        public TestResult OpenSessionNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            // OpenSession follows the same pattern as every other opcode here: one runner call and
            // no extra setup.
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_OpenSession);
            Shell.Log("\nDeviceUnderTest: " +
                "Open Session Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
        
        /// <summary>
        /// ResetDevicePropValue negative case, automatic only.
        /// </summary>
        public TestResult ResetDevPropValueNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_ResetDevicePropValue);
            Shell.Log("\nDeviceUnderTest: " +
                "Reset Dev Prop Value Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// SelfTest negative case, automatic only.
        /// </summary>
        public TestResult SelfTestNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            // Like the rest of the group, the third argument stays 0 and the opcode is the only
            // value that changes.
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SelfTest);
            Shell.Log("\nDeviceUnderTest: " +
                "Self Test  Neg Auto Operation \n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// SendObjectInfo negative case. It is run in both modes, as is SendObject below.
        /// </summary>
        public TestResult SendObjectInfoNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SendObjectInfo);
            Shell.Log("\nDeviceUnderTest: " +
                "Send Object Info  Neg Auto Operation Test \n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// SendObject negative case, paired with SendObjectNegManuOperation.
        /// </summary>
        public TestResult SendObjectNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SendObject);
            Shell.Log("\nDeviceUnderTest: " +
                "Send Object Neg Auto Operation Test \n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// SetDevicePropValue negative case, automatic only, like the other device property opcodes
        /// in this file.
        /// </summary>
        public TestResult SetDevPropValueNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SetDevicePropValue);
            Shell.Log("\nDeviceUnderTest: " +
                "Set Dev Prop Value Neg Auto Operation Test \n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// SetObjectProtection negative case. Its manual twin closes the file.
        /// </summary>
        public TestResult SetObjectProtectionNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SetObjectProtection);
            Shell.Log("\nDeviceUnderTest: " +
                "Set Object Protection Neg Auto Operation Test \n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// TerminateOpenCapture negative case, automatic only.
        /// </summary>
        public TestResult TerminateOpenCaptureNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_TerminateOpenCapture);
            Shell.Log("\nDeviceUnderTest: " +
                "Terminate Open Caputre Neg Auto Operation Test \n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
       
        /// <summary>
        /// The object property opcodes start here. From this method on, every remaining automatic
        /// case has no manual twin.
        /// </summary>
        public TestResult GetObjectPropsSupportedNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetObjectPropsSupported);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Object Props Supported Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetObjectPropDesc negative case.
        /// </summary>
        public TestResult GetObjectPropDescNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetObjectPropDesc);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Object Prop Desc Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetObjectPropValue negative case. Its setter counterpart follows.
        /// </summary>
        public TestResult GetObjectPropValueNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetObjectPropValue);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Object Prop Value Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// SetObjectPropValue negative case.
        /// </summary>
        public TestResult SetObjectPropValueNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SetObjectPropValue);
            Shell.Log("\nDeviceUnderTest: " +
                "Set Object Prop Value Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetObjectPropList negative case. The three prop list opcodes run here in get, set, send
        /// order.
        /// </summary>
        public TestResult GetObjectPropListNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetObjectPropList);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Object Prop List Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// From here on the opcodes match the performance region one for one. A change to that list
        /// may need the matching change here.
        /// </summary>
        public TestResult SetObjectPropListNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SetObjectPropList);
            Shell.Log("\nDeviceUnderTest: " +
                "Set Object Prop List Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// SendObjectPropList negative case, also run by SendObjectPropListPerfOperation.
        /// </summary>
        public TestResult SendObjectPropListNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SendObjectPropList);
            Shell.Log("\nDeviceUnderTest: " +
                "Send Object Prop List Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetObjectReferences negative case, the counterpart of GetObjectReferencesPerfOperation.
        /// </summary>
        public TestResult GetObjectReferencesNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetObjectReferences);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Object References Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// SetObjectReferences negative case.
        /// </summary>
        public TestResult SetObjectReferencesNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SetObjectReferences);
            Shell.Log("\nDeviceUnderTest: " +
                "Set Object References Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// GetInterdependentPropDesc negative case, the last automatic method.
        /// </summary>
        public TestResult GetInterdependentPropDescNegAutoOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 0, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetInterdependentPropDesc);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Interdependent Prop Desc Neg Auto Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        public TestResult DeleteObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
        {
            // This is the first manual-mode case, with mode 1. Each manual method has an automatic
            // twin that differs only in this argument and in its log text.
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 1, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_DeleteObject);
            // The heading uses Manu where the automatic twin uses Auto, so log lines for the two
            // runs of one opcode can be told apart.
            Shell.Log("\nDeviceUnderTest: " +
                "Delete Object Neg Manu Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
        
        /// <summary>
        /// Manual GetNumObjects case, mode 1.
        /// </summary>
        public TestResult GetNumObjectsNegManuOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 1, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetNumObjects);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Num Objects Neg Manu Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
       
        /// <summary>
        /// Manual GetObjectHandles case.
        /// </summary>
        public TestResult GetObjectHandlesNegManuOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 1, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetObjectHandles);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Object Handles Neg Manu Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
        
        /// <summary>
        /// Manual GetObjectInfo case.
        /// </summary>
        public TestResult GetObjectInfoNegManuOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 1, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetObjectInfo);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Object Info Neg Manu Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
       
        /// <summary>
        /// Manual GetObject case.
        /// </summary>
        public TestResult GetObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 1, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetObject);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Object Neg Manu Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Manual GetPartialObject case.
        /// </summary>
        public TestResult GetPartialObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 1, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetPartialObject);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Partial Object Neg Manu Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Manual GetStorageInfo case. GetStorageIDs has no manual counterpart.
        /// </summary>
        public TestResult GetStorageInfoNegManuOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 1, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetStorageInfo);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Storage Info Neg Manu Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
        
        /// <summary>
        /// Manual GetThumb case.
        /// </summary>
        public TestResult GetThumbNegManuOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 1, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_GetThumb);
            Shell.Log("\nDeviceUnderTest: " +
                "Get Thumb Neg Manu Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
        
        /// <summary>
        /// The manual capture cases reuse the opcodes of the automatic ones above, with mode 1.
        /// </summary>
        public TestResult InitiateCaptureNegManuOperation(TestShell Shell, TestCaseInfo test)
        {
            // The mode argument here is 1, while the automatic InitiateCapture case passes 0. The
            // other arguments are identical.
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 1, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_InitiateCapture);
            Shell.Log("\nDeviceUnderTest: " +
                "Initiate Capture Neg Manu Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Manual InitiateOpenCapture case.
        /// </summary>
        public TestResult InitiateOpenCaptureNegManuOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 1, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_InitiateOpenCapture);
            Shell.Log("\nDeviceUnderTest: " +
                "Initiate Open Capture Neg Manu Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Manual MoveObject case.
        /// </summary>
        public TestResult MoveObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 1, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_MoveObject);
            Shell.Log("\nDeviceUnderTest: " +
                "Move Object Neg Manu Operation Test\n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
        
        /// <summary>
        /// Manual SendObjectInfo case.
        /// </summary>
        public TestResult SendObjectInfoNegManuOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 1, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SendObjectInfo);
            Shell.Log("\nDeviceUnderTest: " +
                "Send Object Info Neg Manu Operation Test \n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }

        /// <summary>
        /// Manual SendObject case.
        /// </summary>
        public TestResult SendObjectNegManuOperation(TestShell Shell, TestCaseInfo test)
        {
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 1, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SendObject);
            Shell.Log("\nDeviceUnderTest: " +
                "Send Object Neg Manu Operation Test \n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
        
        /// <summary>
        /// Manual SetObjectProtection case, the last method. Fourteen opcodes have a mode-1 case,
        /// and each one also appears in the automatic list.
        /// </summary>
        public TestResult SetObjectProtectionNegManuOperation(TestShell Shell, TestCaseInfo test)
        {
            // m_bHCTEnable reaches the manual cases exactly as it reaches the automatic ones, so
            // both modes see the same setting during one run.
            int iResult = MTPTestOperations.RunTestCase(szDevFileName, true, 1, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SetObjectProtection);
            Shell.Log("\nDeviceUnderTest: " +
                "Set Object Protection Neg Manu Operation Test \n");
            return iResult == 0 ? TestResult.Passed : TestResult.Failed;
        }
        #endregion
        
    }
}
