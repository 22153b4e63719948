/*
 * Maps camera test-case names to MTP test methods and runs one per call. RunDevicePropertyTestCase
 * and RunOperationTestCase store the caller's HCT flag in the shared field m_bHCTEnable,
 * upper-case the name and switch on it. They return 1 when the chosen method gives Passed, 0
 * otherwise, or 1 with a log line when no case matches. The five NegStoreFull methods send one
 * opcode through MTPTestOperations.RunTestCase for the device in szDevFileName and treat a zero
 * result as Passed. They read m_bHCTEnable when called, so the dispatcher must set it first. The
 * value stays in the field afterwards.
 */
using System;
using MtpLib;
using CSShell;
using MTPUtils;
using MTPTestMod;

namespace MTPDevices
{
    public partial class CCamera : TestModule
    {
        /// <summary>
        /// Negative test: runs Copy Object through MTPTestOperations.RunTestCase with this
        /// harness's fixed arguments true and 2 and the current m_bHCTEnable. The result is
        /// not inverted: zero from RunTestCase counts as Pass and a nonzero return as Fail.
        /// </summary>
        public TestResult CopyObjectNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
        {
            // Only whether this value equals zero is used. The exact nonzero code RunTestCase
            // returns is neither logged nor returned.
            int nRet;
            // The test runs before the log line, so the description appears in the log after any
            // output RunTestCase writes.
            nRet = MTPTestOperations.RunTestCase(szDevFileName, true, 2, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_COPY_OBJECT);
            // The logged text is fixed and never includes nRet or the outcome, so the log shows
            // which test ran. Pass or Fail appears only in the returned TestResult.
            Shell.Log("\nDeviceUnderTest: Copy Object Neg StoreFull Operation Test\n");
            // Only an exact zero from RunTestCase gives Pass. Every other value,
            // negative ones included, gives Fail.
            if (nRet == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Negative test for Initiate Capture under a full store. It calls RunTestCase with the
        /// same fixed arguments as the other NegStoreFull methods and reads the result the same
        /// way.
        /// </summary>
        public TestResult InitiateCaptureNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
        {
            // Apart from the opcode and the log text, this body matches
            // CopyObjectNegStoreFullOperation line for line. If the fixed arguments true and 2
            // change in one method but not in the others, the five tests run under different
            // conditions.
            int nRet;
            // Runs before the log line, so the description follows the test's own output.
            nRet = MTPTestOperations.RunTestCase(szDevFileName, true, 2, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_INITIATE_CAPTURE);
            // The \n before and after the text keep the description on a line of its own in the
            // log.
            Shell.Log("\nDeviceUnderTest: Initiate Capture Neg StoreFull Operation Test\n");
            // Exactly zero gives Pass and a nonzero result gives Fail.
            if (nRet == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Negative test for Initiate Open Capture under a full store. It uses the same call shape
        /// and the same reading of the result as the other NegStoreFull methods.
        /// </summary>
        public TestResult InitiateOpenCaptureNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
        {
            // m_bHCTEnable is read here, not passed in, so a caller that invokes this method
            // directly gets whatever value the last dispatcher call left in the field.
            int nRet;
            // The test runs first and its description is logged afterwards.
            nRet = MTPTestOperations.RunTestCase(szDevFileName, true, 2, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_INITIATE_OPEN_CAPTURE);
            // The test's inputs come only from szDevFileName, m_bHCTEnable and the opcode. Shell
            // serves just this log line.
            Shell.Log("\nDeviceUnderTest: Initiate Open Capture Neg StoreFull Operation Test\n");
            // Zero gives Pass and a nonzero result gives Fail.
            if (nRet == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Negative test for Send Object Info under a full store. It uses the same fixed arguments
        /// and the same check as its siblings.
        /// </summary>
        public TestResult SendObjectInfoNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
        {
            // Example: RunTestCase returns 0, so nRet is 0 and the method returns Passed. A return
            // of 5 or -1 gives Failed.
            int nRet;
            // The test runs before the log line below.
            nRet = MTPTestOperations.RunTestCase(szDevFileName, true, 2, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SEND_OBJECT_INFO);
            // The space before the closing \n is part of the logged text, as in the Send Object
            // message below.
            Shell.Log("\nDeviceUnderTest: Send Object Info Neg StoreFull Operation Test \n");
            // Zero gives Pass and a nonzero result gives Fail.
            if (nRet == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Negative test for Send Object under a full store. It uses the same fixed arguments and
        /// the same check as the other NegStoreFull methods.
        /// </summary>
        public TestResult SendObjectNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
        {
            // RunOperationTestCase reaches each of the five NegStoreFull methods through a label
            // that is the method name upper-cased.
            int nRet;
            // The test runs before the description is logged.
            nRet = MTPTestOperations.RunTestCase(szDevFileName, true, 2, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SEND_OBJECT);
            // The description is logged whatever nRet holds, so every call writes exactly one line
            // here, pass or fail.
            Shell.Log("\nDeviceUnderTest: Send Object Neg StoreFull Operation Test \n");
            // Zero gives Pass and a nonzero result gives Fail.
            if (nRet == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// Runs one device-property test picked by name and turns its TestResult into an int: 1 for
        /// Pass and 0 for anything else. A name that matches no case is logged and returns 1, the
        /// value nRet starts with, so callers cannot tell an unsupported name from a pass by the
        /// return value alone.
        /// </summary>
        public int RunDevicePropertyTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // Starts at 1 so the default branch, which does not assign nRet, returns 1.
            int nRet = 1;

            // Stored in the field before dispatch so the test each case calls reads this run's
            // setting, not the one left by an earlier call.
            m_bHCTEnable = bHCTEnable;

            // The switch labels are all upper case, so upper-casing the name makes the match
            // case-insensitive. A null name throws here, before anything is logged.
            var szTestcase = szTestCase.ToUpper();
            // Example: "contrastProperty" becomes "CONTRASTPROPERTY" and runs
            // ContrastPropertyTest, and if that returns Failed this method returns 0.
            // "ContrastPropertyTest" becomes "CONTRASTPROPERTYTEST", matches no label and returns
            // 1 through default.
            switch (szTestcase)
            {
                // Each case below follows the same pattern: exact Pass gives 1 and every other
                // result gives 0. A new case must keep that mapping so both dispatchers report
                // results the same way.
                case "BATTERYLEVELPROPERTY":
                    // Only TestResult.Passed counts. Any other value the test returns, not just
                    // Failed, sets nRet to 0.
                    if (TestResult.Passed == BatteryLevelProperty(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    // Every case ends in break because C# does not let one case section run into
                    // the next. A new case without it will not compile.
                    break;
                // This label drops the TEST suffix that the called method
                // BurstIntervalPropertyTest carries, so the caller must pass
                // "BurstIntervalProperty". The same holds for the burst number, compression and
                // contrast cases below.
                case "BURSTINTERVALPROPERTY":
                    if (TestResult.Passed == BurstIntervalPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // Example: "burstnumberproperty" and "BurstNumberProperty" both upper-case to this
                // label and run BurstNumberPropertyTest.
                case "BURSTNUMBERPROPERTY":
                    if (TestResult.Passed == BurstNumberPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // From here on most labels keep the TEST suffix, so whether a name needs that
                // suffix depends on the case and follows no single rule.
                case "CAPTUREDELAYPROPERTYTEST":
                    if (TestResult.Passed == CaptureDelayPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // Like the burst cases, this label omits TEST although
                // CompressionSettingPropertyTest has it.
                case "COMPRESSIONSETTINGPROPERTY":
                    if (TestResult.Passed == CompressionSettingPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // This label has no TEST and calls ContrastPropertyTest. A caller passing the full
                // method name lands in default and gets 1.
                case "CONTRASTPROPERTY":
                    if (TestResult.Passed == ContrastPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // Label and method agree here: the label is DateTimePropertyTest upper-cased.
                case "DATETIMEPROPERTYTEST":
                    if (TestResult.Passed == DateTimePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "DIGITALZOOMPROPERTYTEST":
                    if (TestResult.Passed == DigitalZoomPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "EFFECTMODEPROPERTYTEST":
                    if (TestResult.Passed == EffectModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // The exposure labels differ only in their middle word. Each must call its own
                // method, or the wrong test would run under a correct-looking name.
                case "EXPOSUREPROGRAMMODEPROPERTYTEST":
                    if (TestResult.Passed == ExposureProgramModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "EXPOSURECOMPENSATIONPROPERTYTEST":
                    if (TestResult.Passed == ExposureCompensationPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "EXPOSUREINDEXPROPERTYTEST":
                    if (TestResult.Passed == ExposureIndexPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "EXPOSUREMETERINGMODEPROPERTYTEST":
                    if (TestResult.Passed == ExposureMeteringModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "EXPOSURETIMEPROPERTYTEST":
                    if (TestResult.Passed == ExposureTimePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // FOCUSMODEPROPERTYTEST and FOCUSMETERINGMODEPROPERTYTEST are separate labels.
                // Matching is on the whole string, so one never selects the other.
                case "FOCUSMODEPROPERTYTEST":
                    if (TestResult.Passed == FocusModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FLASHMODEPROPERTYTEST":
                    if (TestResult.Passed == FlashModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FNUMBERPROPERTYTEST":
                    if (TestResult.Passed == FNumberPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "IMAGESIZEPROPERTYTEST":
                    if (TestResult.Passed == ImageSizePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // The label and the method name are spelled as shown. The incoming name must match
                // this label once it is upper-cased.
                case "TIMELAPSENUMBERPROPERTTEST":
                    if (TestResult.Passed == TimelapseNumberPropertTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // Case order does not affect matching. A name selects the one label equal to it
                // wherever that label sits in the switch.
                case "FOCALLENGTHPROPERTYTEST":
                    if (TestResult.Passed == FocalLengthPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FOCUSDISTANCEPROPERTYTEST":
                    if (TestResult.Passed == FocusDistancePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FOCUSMETERINGMODEPROPERTYTEST":
                    if (TestResult.Passed == FocusMeteringModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FUNCTIONALMODEPROPERTYTEST":
                    if (TestResult.Passed == FunctionalModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // The two timelapse labels are spelled differently: this one has PROPERTY in full,
                // and the one above does not.
                case "TIMELAPSEINTERVALPROPERTYTEST":
                    if (TestResult.Passed == TimelapseIntervalPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "STILLCAPTUREMODEPROPERTYTEST":
                    if (TestResult.Passed == StillCaptureModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SHARPNESSPROPERTYTEST":
                    if (TestResult.Passed == SharpnessPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // The label is RGBGainPropertyTest upper-cased, so "rgbgainpropertytest" also
                // matches.
                case "RGBGAINPROPERTYTEST":
                    if (TestResult.Passed == RGBGainPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // Logs the name as it was passed in, not the upper-cased copy, so the log shows
                // the caller's spelling.
                default:
                    // An empty name reaches this line as well. "" upper-cases to "", matches no
                    // label, is logged and returns 1.
                    Shell.Log("\n" + szTestCase + " is not supported by Camera\n");
                    break;
            }
            // Each call reaches exactly one branch, so each call runs at most one test.
            return nRet;
        }

        /// <summary>
        /// Runs one protocol-operation test picked by name, including the NegAuto, NegManu and
        /// NegStoreFull variants. It uses the same mapping as the property dispatcher: 1 for Pass,
        /// 0 for any other result, and 1 with a log line for an unknown name.
        /// </summary>
        public int RunOperationTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // Starts at 1 so the default branch returns 1 without assigning nRet.
            int nRet = 1;

            // Set before dispatch because the NegStoreFull methods pass m_bHCTEnable straight to
            // MTPTestOperations.RunTestCase. Other test methods may read it as well.
            m_bHCTEnable = bHCTEnable;

            // Matching is case-insensitive because every label is upper case. A null name throws
            // before the switch is reached.
            var szTestcase = szTestCase.ToUpper();
            // Labels are mostly the method name upper-cased, so "CopyObjectOperation" selects
            // CopyObjectOperation. The exceptions are noted at their cases. Duplicate labels would
            // not compile, so each name maps to at most one method.
            switch (szTestcase)
            {
                // Each case turns only an exact TestResult.Passed into 1. Keep this mapping for any
                // case added later.
                case "CLOSESESSIONOPERATION":
                    // Before calling the chosen test, the dispatcher sets up nothing except
                    // m_bHCTEnable.
                    if (TestResult.Passed == CloseSessionOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "COPYOBJECTOPERATION":
                    if (TestResult.Passed == CopyObjectOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "DELETEOBJECTOPERATION":
                    if (TestResult.Passed == DeleteObjectOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FORMATSTOREOPERATION":
                    if (TestResult.Passed == FormatStoreOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // GetDeviceInfo has only this positive case. It has no NEGAUTO or NEGMANU label,
                // so such a name goes to default and returns 1.
                case "GETDEVICEINFOOPERATION":
                    if (TestResult.Passed == GetDeviceInfoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // GETDEVPROPDESC and GETDEVPROPVALUE also have NEGAUTO labels below but no NEGMANU
                // ones.
                case "GETDEVPROPDESCOPERATION":
                    if (TestResult.Passed == GetDevPropDescOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETDEVPROPVALUEOPERATION":
                    if (TestResult.Passed == GetDevPropValueOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETNUMOBJECTSOPERATION":
                    if (TestResult.Passed == GetNumObjectsOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTHANDLESOPERATION":
                    if (TestResult.Passed == GetObjectHandlesOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTINFOOPERATION":
                    if (TestResult.Passed == GetObjectInfoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTOPERATION":
                    if (TestResult.Passed == GetObjectOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETPARTIALOBJECTOPERATION":
                    if (TestResult.Passed == GetPartialObjectOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // GETSTORAGEIDS has a NEGAUTO label but no NEGMANU one, while GETSTORAGEINFO has
                // both.
                case "GETSTORAGEIDSOPERATION":
                    if (TestResult.Passed == GetStorageIDsOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETSTORAGEINFOOPERATION":
                    if (TestResult.Passed == GetStorageInfoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETTHUMBOPERATION":
                    if (TestResult.Passed == GetThumbOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // InitiateCapture, InitiateOpenCapture, SendObjectInfo and SendObject are the only
                // operations with positive, NEGAUTO, NEGMANU and NEGSTOREFULL labels.
                case "INITIATECAPTUREOPERATION":
                    if (TestResult.Passed == InitiateCaptureOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATEOPENCAPTUREOPERATION":
                    if (TestResult.Passed == InitiateOpenCaptureOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "MOVEOBJECTOPERATION":
                    if (TestResult.Passed == MoveObjectOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "OPENSESSIONOPERATION":
                    if (TestResult.Passed == OpenSessionOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // PowerDown, like ResetDevice below, has a positive label only.
                case "POWERDOWNOPERATION":
                    if (TestResult.Passed == PowerDownOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "RESETDEVICEOPERATION":
                    if (TestResult.Passed == ResetDeviceOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "RESETDEVPROPVALUEOPERATION":
                    if (TestResult.Passed == ResetDevPropValueOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SELFTESTOPERATION":
                    if (TestResult.Passed == SelfTestOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTINFOOPERATION":
                    if (TestResult.Passed == SendObjectInfoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTOPERATION":
                    if (TestResult.Passed == SendObjectOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETDEVPROPVALUEOPERATION":
                    if (TestResult.Passed == SetDevPropValueOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTPROTECTIONOPERATION":
                    if (TestResult.Passed == SetObjectProtectionOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "TERMINATEOPENCAPTUREOPERATION":
                    if (TestResult.Passed == TerminateOpenCaptureOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // This label shortens SUPPORTED to SUPP, matching GetObjectPropsSuppOperation. The
                // NEGAUTO label further down spells SUPPORTED in full, so the two names differ by
                // more than the NEGAUTO infix.
                case "GETOBJECTPROPSSUPPOPERATION":
                    if (TestResult.Passed == GetObjectPropsSuppOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTPROPDESCOPERATION":
                    if (TestResult.Passed == GetObjectPropDescOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTPROPVALUEOPERATION":
                    if (TestResult.Passed == GetObjectPropValueOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTPROPVALUEOPERATION":
                    if (TestResult.Passed == SetObjectPropValueOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTPROPLISTOPERATION":
                    if (TestResult.Passed == GetObjectPropListOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTPROPLISTOPERATION":
                    if (TestResult.Passed == SetObjectPropListOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTPROPLISTOPERATION":
                    if (TestResult.Passed == SendObjectPropListOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTREFERENCESOPERATION":
                    if (TestResult.Passed == GetObjectReferencesOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTREFERENCESOPERATION":
                    if (TestResult.Passed == SetObjectReferencesOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // This label has no OPERATION suffix, unlike its neighbours, but it still calls
                // GetInterdependentPropDescOperation. The incoming name must match this shorter
                // label.
                case "GETINTERDEPENDENTPROPDESC":
                    // Example: "GetInterdependentPropDesc" runs this test, but
                    // "GetInterdependentPropDescOperation" matches no label and returns 1 from
                    // default. The NEGAUTO form below does carry the OPERATION suffix.
                    if (TestResult.Passed == GetInterdependentPropDescOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // NegAuto cases begin here. Their labels keep the NEGAUTO infix, so a name without
                // it reaches the positive case above or the default branch.
                case "CLOSESESSIONNEGAUTOOPERATION":
                    // Each NEGAUTO label inserts NEGAUTO before OPERATION. For example,
                    // CloseSessionOperation becomes CLOSESESSIONNEGAUTOOPERATION.
                    if (TestResult.Passed == CloseSessionNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "COPYOBJECTNEGAUTOOPERATION":
                    if (TestResult.Passed == CopyObjectNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "DELETEOBJECTNEGAUTOOPERATION":
                    if (TestResult.Passed == DeleteObjectNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FORMATSTORENEGAUTOOPERATION":
                    if (TestResult.Passed == FormatStoreNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETDEVPROPDESCNEGAUTOOPERATION":
                    if (TestResult.Passed == GetDevPropDescNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETDEVPROPVALUENEGAUTOOPERATION":
                    if (TestResult.Passed == GetDevPropValueNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETNUMOBJECTSNEGAUTOOPERATION":
                    if (TestResult.Passed == GetNumObjectsNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTHANDLESNEGAUTOOPERATION":
                    if (TestResult.Passed == GetObjectHandlesNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTINFONEGAUTOOPERATION":
                    if (TestResult.Passed == GetObjectInfoNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTNEGAUTOOPERATION":
                    if (TestResult.Passed == GetObjectNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETPARTIALOBJECTNEGAUTOOPERATION":
                    if (TestResult.Passed == GetPartialObjectNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // Unlike the NEGMANU cases, this block covers GetStorageIDs as well as
                // GetStorageInfo.
                case "GETSTORAGEIDSNEGAUTOOPERATION":
                    if (TestResult.Passed == GetStorageIDsNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETSTORAGEINFONEGAUTOOPERATION":
                    if (TestResult.Passed == GetStorageInfoNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETTHUMBNEGAUTOOPERATION":
                    if (TestResult.Passed == GetThumbNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATECAPTURENEGAUTOOPERATION":
                    if (TestResult.Passed == InitiateCaptureNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATEOPENCAPTURENEGAUTOOPERATION":
                    if (TestResult.Passed == InitiateOpenCaptureNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "MOVEOBJECTNEGAUTOOPERATION":
                    if (TestResult.Passed == MoveObjectNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "OPENSESSIONNEGAUTOOPERATION":
                    if (TestResult.Passed == OpenSessionNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "RESETDEVPROPVALUENEGAUTOOPERATION":
                    if (TestResult.Passed == ResetDevPropValueNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SELFTESTNEGAUTOOPERATION":
                    if (TestResult.Passed == SelfTestNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTINFONEGAUTOOPERATION":
                    if (TestResult.Passed == SendObjectInfoNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTNEGAUTOOPERATION":
                    if (TestResult.Passed == SendObjectNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETDEVPROPVALUENEGAUTOOPERATION":
                    if (TestResult.Passed == SetDevPropValueNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTPROTECTIONNEGAUTOOPERATION":
                    if (TestResult.Passed == SetObjectProtectionNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "TERMINATEOPENCAPTURENEGAUTOOPERATION":
                    if (TestResult.Passed == TerminateOpenCaptureNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // The only NEGAUTO label for object-props-supported spells SUPPORTED in full, and
                // "GetObjectPropsSuppNegAutoOperation" would fall to default.
                case "GETOBJECTPROPSSUPPORTEDNEGAUTOOPERATION":
                    if (TestResult.Passed == GetObjectPropsSupportedNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTPROPVALUENEGAUTOOPERATION":
                    if (TestResult.Passed == GetObjectPropValueNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTPROPVALUENEGAUTOOPERATION":
                    if (TestResult.Passed == SetObjectPropValueNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTPROPDESCNEGAUTOOPERATION":
                    if (TestResult.Passed == GetObjectPropDescNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTPROPLISTNEGAUTOOPERATION":
                    if (TestResult.Passed == GetObjectPropListNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTPROPLISTNEGAUTOOPERATION":
                    if (TestResult.Passed == SetObjectPropListNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTPROPLISTNEGAUTOOPERATION":
                    if (TestResult.Passed == SendObjectPropListNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTREFERENCESNEGAUTOOPERATION":
                    if (TestResult.Passed == GetObjectReferencesNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTREFERENCESNEGAUTOOPERATION":
                    if (TestResult.Passed == SetObjectReferencesNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // The NEGAUTO label keeps OPERATION, so the positive and negative interdependent
                // names follow different patterns.
                case "GETINTERDEPENDENTPROPDESCNEGAUTOOPERATION":
                    if (TestResult.Passed == GetInterdependentPropDescNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // NegManu cases begin here. Only the operations listed below have a NEGMANU entry.
                // Any other NEGMANU name falls through to the default log and returns 1.
                case "DELETEOBJECTNEGMANUOPERATION":
                    // DeleteObject has the first NEGMANU label here. CloseSession, CopyObject and
                    // FormatStore have none.
                    if (TestResult.Passed == DeleteObjectNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETNUMOBJECTSNEGMANUOPERATION":
                    if (TestResult.Passed == GetNumObjectsNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTHANDLESNEGMANUOPERATION":
                    if (TestResult.Passed == GetObjectHandlesNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTINFONEGMANUOPERATION":
                    if (TestResult.Passed == GetObjectInfoNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTNEGMANUOPERATION":
                    if (TestResult.Passed == GetObjectNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETPARTIALOBJECTNEGMANUOPERATION":
                    if (TestResult.Passed == GetPartialObjectNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // GetStorageInfo has a NEGMANU label but GetStorageIDs does not.
                case "GETSTORAGEINFONEGMANUOPERATION":
                    if (TestResult.Passed == GetStorageInfoNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETTHUMBNEGMANUOPERATION":
                    if (TestResult.Passed == GetThumbNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATECAPTURENEGMANUOPERATION":
                    if (TestResult.Passed == InitiateCaptureNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATEOPENCAPTURENEGMANUOPERATION":
                    if (TestResult.Passed == InitiateOpenCaptureNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "MOVEOBJECTNEGMANUOPERATION":
                    if (TestResult.Passed == MoveObjectNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTINFONEGMANUOPERATION":
                    if (TestResult.Passed == SendObjectInfoNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTNEGMANUOPERATION":
                    if (TestResult.Passed == SendObjectNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTPROTECTIONNEGMANUOPERATION":
                    if (TestResult.Passed == SetObjectProtectionNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // The NegStoreFull methods already return Pass when RunTestCase reports a nonzero
                // result. That Pass becomes 1 here, so a nonzero run ends as 1 and a zero run ends
                // as 0.
                case "COPYOBJECTNEGSTOREFULLOPERATION":
                    // CopyObjectNegStoreFullOperation returns Passed only when RunTestCase gives
                    // exactly zero, so this case returns 1 for a zero result and 0 for any other.
                    if (TestResult.Passed == CopyObjectNegStoreFullOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATECAPTURENEGSTOREFULLOPERATION":
                    // The same holds here: a zero from RunTestCase ends as 1, and anything else
                    // ends as 0.
                    if (TestResult.Passed == InitiateCaptureNegStoreFullOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATEOPENCAPTURENEGSTOREFULLOPERATION":
                    if (TestResult.Passed == InitiateOpenCaptureNegStoreFullOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTINFONEGSTOREFULLOPERATION":
                    if (TestResult.Passed == SendObjectInfoNegStoreFullOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // SendObject is the last NEGSTOREFULL label. Only these five operations have one.
                case "SENDOBJECTNEGSTOREFULLOPERATION":
                    if (TestResult.Passed == SendObjectNegStoreFullOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;

                // Logs the caller's original spelling of the name, and nRet stays 1.
                default:
                    // An unmatched name ends here, including a NegStoreFull name for an operation
                    // not listed above such as "DeleteObjectNegStoreFullOperation", and returns 1.
                    Shell.Log("\n" + szTestCase + " is not supported by Camera\n");
                    break;
            }
            // Exactly one branch runs per call, so each call runs at most one test.
            return nRet;
        }
    }

}
