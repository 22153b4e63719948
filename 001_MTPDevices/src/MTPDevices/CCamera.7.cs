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
        /// inverted, so a nonzero return from RunTestCase counts as Pass and zero counts as Fail.
        /// </summary>
        public TestResult CopyObjectNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
        {
            int nRet;
            // The test runs before the log line, so the description appears in the log after any
            // output RunTestCase writes.
            nRet = MTPTestOperations.RunTestCase(szDevFileName, true, 2, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_COPY_OBJECT);
            Shell.Log("\nDeviceUnderTest: Copy Object Neg StoreFull Operation Test\n");
            // Inverted check: only an exact zero from RunTestCase gives Fail. Every other value,
            // negative ones included, gives Pass.
            if (nRet != 0)
                return TestResult.Pass;
            else
                return TestResult.Fail;
        }

        /// <summary>
        /// Negative test for Initiate Capture under a full store. It calls RunTestCase with the
        /// same fixed arguments as the other NegStoreFull methods and inverts the result the same
        /// way.
        /// </summary>
        public TestResult InitiateCaptureNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
        {
            int nRet;
            // Runs before the log line, so the description follows the test's own output.
            nRet = MTPTestOperations.RunTestCase(szDevFileName, true, 2, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_INITIATE_CAPTURE);
            Shell.Log("\nDeviceUnderTest: Initiate Capture Neg StoreFull Operation Test\n");
            // A nonzero result gives Pass and exactly zero gives Fail.
            if (nRet != 0)
                return TestResult.Pass;
            else
                return TestResult.Fail;
        }

        /// <summary>
        /// Negative test for Initiate Open Capture under a full store. It uses the same call shape
        /// and the same inverted result as the other NegStoreFull methods.
        /// </summary>
        public TestResult InitiateOpenCaptureNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
        {
            int nRet;
            // The test runs first and its description is logged afterwards.
            nRet = MTPTestOperations.RunTestCase(szDevFileName, true, 2, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_INITIATE_OPEN_CAPTURE);
            Shell.Log("\nDeviceUnderTest: Initiate Open Capture Neg StoreFull Operation Test\n");
            // A nonzero result gives Pass and zero gives Fail.
            if (nRet != 0)
                return TestResult.Pass;
            else
                return TestResult.Fail;
        }

        /// <summary>
        /// Negative test for Send Object Info under a full store. It uses the same fixed arguments
        /// and the same inverted check as its siblings.
        /// </summary>
        public TestResult SendObjectInfoNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
        {
            int nRet;
            // The test runs before the log line below.
            nRet = MTPTestOperations.RunTestCase(szDevFileName, true, 2, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SEND_OBJECT_INFO);
            Shell.Log("\nDeviceUnderTest: Send Object Info Neg StoreFull Operation Test \n");
            // A nonzero result gives Pass and zero gives Fail.
            if (nRet != 0)
                return TestResult.Pass;
            else
                return TestResult.Fail;
        }

        /// <summary>
        /// Negative test for Send Object under a full store. It uses the same fixed arguments and
        /// the same inverted check as the other NegStoreFull methods.
        /// </summary>
        public TestResult SendObjectNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
        {
            int nRet;
            // The test runs before the description is logged.
            nRet = MTPTestOperations.RunTestCase(szDevFileName, true, 2, m_bHCTEnable, MTP_OPCODE.MTP_OPCODE_SEND_OBJECT);
            Shell.Log("\nDeviceUnderTest: Send Object Neg StoreFull Operation Test \n");
            // A nonzero result gives Pass and zero gives Fail.
            if (nRet != 0)
                return TestResult.Pass;
            else
                return TestResult.Fail;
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
            switch (szTestcase)
            {
                // Each case below follows the same pattern: exact Pass gives 1 and every other
                // result gives 0. A new case must keep that mapping so both dispatchers report
                // results the same way.
                case "BATTERYLEVELPROPERTY":
                    if (TestResult.Pass == BatteryLevelProperty(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "BURSTINTERVALPROPERTY":
                    if (TestResult.Pass == BurstIntervalPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "BURSTNUMBERPROPERTY":
                    if (TestResult.Pass == BurstNumberPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "CAPTUREDELAYPROPERTYTEST":
                    if (TestResult.Pass == CaptureDelayPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "COMPRESSIONSETTINGPROPERTY":
                    if (TestResult.Pass == CompressionSettingPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "CONTRASTPROPERTY":
                    if (TestResult.Pass == ContrastPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // This label calls ContrastPropertyTest, the same method as the CONTRASTPROPERTY
                // case above. Its result decides nRet here.
                case "DATETIMEPROPERTYTEST":
                    if (TestResult.Pass == ContrastPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "DIGITALZOOMPROPERTYTEST":
                    if (TestResult.Pass == DigitalZoomPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "EFFECTMODEPROPERTYTEST":
                    if (TestResult.Pass == EffectModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "EXPOSUREPROGRAMMODEPROPERTYTEST":
                    if (TestResult.Pass == ExposureProgramModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "EXPOSURECOMPENSATIONPROPERTYTEST":
                    if (TestResult.Pass == ExposureCompensationPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "EXPOSUREINDEXPROPERTYTEST":
                    if (TestResult.Pass == ExposureIndexPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "EXPOSUREMETERINGMODEPROPERTYTEST":
                    if (TestResult.Pass == ExposureMeteringModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "EXPOSURETIMEPROPERTYTEST":
                    if (TestResult.Pass == ExposureTimePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FOCUSMODEPROPERTYTEST":
                    if (TestResult.Pass == FocusModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FLASHMODEPROPERTYTEST":
                    if (TestResult.Pass == FlashModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FNUMBERPROPERTYTEST":
                    if (TestResult.Pass == FNumberPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "IMAGESIZEPROPERTYTEST":
                    if (TestResult.Pass == ImageSizePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // The label and the method name are spelled as shown. The incoming name must match
                // this label once it is upper-cased.
                case "TIMELAPSENUMBERPROPERTTEST":
                    if (TestResult.Pass == TimelapseNumberPropertTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FOCALLENGTHPROPERTYTEST":
                    if (TestResult.Pass == FocalLengthPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FOCUSDISTANCEPROPERTYTEST":
                    if (TestResult.Pass == FocusDistancePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FOCUSMETERINGMODEPROPERTYTEST":
                    if (TestResult.Pass == FocusMeteringModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FUNCTIONALMODEPROPERTYTEST":
                    if (TestResult.Pass == FunctionalModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "TIMELAPSEINTERVALPROPERTYTEST":
                    if (TestResult.Pass == TimelapseIntervalPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "STILLCAPTUREMODEPROPERTYTEST":
                    if (TestResult.Pass == StillCaptureModePropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SHARPNESSPROPERTYTEST":
                    if (TestResult.Pass == SharpnessPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "RGBGAINPROPERTYTEST":
                    if (TestResult.Pass == RGBGainPropertyTest(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // Logs the name as it was passed in, not the upper-cased copy, so the log shows
                // the caller's spelling.
                default:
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
            switch (szTestcase)
            {
                // Each case turns only an exact TestResult.Pass into 1. Keep this mapping for any
                // case added later.
                case "CLOSESESSIONOPERATION":
                    if (TestResult.Pass == CloseSessionOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "COPYOBJECTOPERATION":
                    if (TestResult.Pass == CopyObjectOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "DELETEOBJECTOPERATION":
                    if (TestResult.Pass == DeleteObjectOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FORMATSTOREOPERATION":
                    if (TestResult.Pass == FormatStoreOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETDEVICEINFOOPERATION":
                    if (TestResult.Pass == GetDeviceInfoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETDEVPROPDESCOPERATION":
                    if (TestResult.Pass == GetDevPropDescOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETDEVPROPVALUEOPERATION":
                    if (TestResult.Pass == GetDevPropValueOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETNUMOBJECTSOPERATION":
                    if (TestResult.Pass == GetNumObjectsOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTHANDLESOPERATION":
                    if (TestResult.Pass == GetObjectHandlesOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTINFOOPERATION":
                    if (TestResult.Pass == GetObjectInfoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTOPERATION":
                    if (TestResult.Pass == GetObjectOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETPARTIALOBJECTOPERATION":
                    if (TestResult.Pass == GetPartialObjectOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETSTORAGEIDSOPERATION":
                    if (TestResult.Pass == GetStorageIDsOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETSTORAGEINFOOPERATION":
                    if (TestResult.Pass == GetStorageInfoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETTHUMBOPERATION":
                    if (TestResult.Pass == GetThumbOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATECAPTUREOPERATION":
                    if (TestResult.Pass == InitiateCaptureOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATEOPENCAPTUREOPERATION":
                    if (TestResult.Pass == InitiateOpenCaptureOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "MOVEOBJECTOPERATION":
                    if (TestResult.Pass == MoveObjectOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "OPENSESSIONOPERATION":
                    if (TestResult.Pass == OpenSessionOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "POWERDOWNOPERATION":
                    if (TestResult.Pass == PowerDownOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "RESETDEVICEOPERATION":
                    if (TestResult.Pass == ResetDeviceOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "RESETDEVPROPVALUEOPERATION":
                    if (TestResult.Pass == ResetDevPropValueOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SELFTESTOPERATION":
                    if (TestResult.Pass == SelfTestOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTINFOOPERATION":
                    if (TestResult.Pass == SendObjectInfoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTOPERATION":
                    if (TestResult.Pass == SendObjectOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETDEVPROPVALUEOPERATION":
                    if (TestResult.Pass == SetDevPropValueOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTPROTECTIONOPERATION":
                    if (TestResult.Pass == SetObjectProtectionOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "TERMINATEOPENCAPTUREOPERATION":
                    if (TestResult.Pass == TerminateOpenCaptureOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTPROPSSUPPOPERATION":
                    if (TestResult.Pass == GetObjectPropsSuppOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTPROPDESCOPERATION":
                    if (TestResult.Pass == GetObjectPropDescOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTPROPVALUEOPERATION":
                    if (TestResult.Pass == GetObjectPropValueOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTPROPVALUEOPERATION":
                    if (TestResult.Pass == SetObjectPropValueOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTPROPLISTOPERATION":
                    if (TestResult.Pass == GetObjectPropListOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTPROPLISTOPERATION":
                    if (TestResult.Pass == SetObjectPropListOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTPROPLISTOPERATION":
                    if (TestResult.Pass == SendObjectPropListOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTREFERENCESOPERATION":
                    if (TestResult.Pass == GetObjectReferencesOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTREFERENCESOPERATION":
                    if (TestResult.Pass == SetObjectReferencesOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // This label has no OPERATION suffix, unlike its neighbours, but it still calls
                // GetInterdependentPropDescOperation. The incoming name must match this shorter
                // label.
                case "GETINTERDEPENDENTPROPDESC":
                    if (TestResult.Pass == GetInterdependentPropDescOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // NegAuto cases begin here. Their labels keep the NEGAUTO infix, so a name without
                // it reaches the positive case above or the default branch.
                case "CLOSESESSIONNEGAUTOOPERATION":
                    if (TestResult.Pass == CloseSessionNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "COPYOBJECTNEGAUTOOPERATION":
                    if (TestResult.Pass == CopyObjectNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "DELETEOBJECTNEGAUTOOPERATION":
                    if (TestResult.Pass == DeleteObjectNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "FORMATSTORENEGAUTOOPERATION":
                    if (TestResult.Pass == FormatStoreNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETDEVPROPDESCNEGAUTOOPERATION":
                    if (TestResult.Pass == GetDevPropDescNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETDEVPROPVALUENEGAUTOOPERATION":
                    if (TestResult.Pass == GetDevPropValueNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETNUMOBJECTSNEGAUTOOPERATION":
                    if (TestResult.Pass == GetNumObjectsNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTHANDLESNEGAUTOOPERATION":
                    if (TestResult.Pass == GetObjectHandlesNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTINFONEGAUTOOPERATION":
                    if (TestResult.Pass == GetObjectInfoNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTNEGAUTOOPERATION":
                    if (TestResult.Pass == GetObjectNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETPARTIALOBJECTNEGAUTOOPERATION":
                    if (TestResult.Pass == GetPartialObjectNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETSTORAGEIDSNEGAUTOOPERATION":
                    if (TestResult.Pass == GetStorageIDsNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETSTORAGEINFONEGAUTOOPERATION":
                    if (TestResult.Pass == GetStorageInfoNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETTHUMBNEGAUTOOPERATION":
                    if (TestResult.Pass == GetThumbNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATECAPTURENEGAUTOOPERATION":
                    if (TestResult.Pass == InitiateCaptureNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATEOPENCAPTURENEGAUTOOPERATION":
                    if (TestResult.Pass == InitiateOpenCaptureNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "MOVEOBJECTNEGAUTOOPERATION":
                    if (TestResult.Pass == MoveObjectNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "OPENSESSIONNEGAUTOOPERATION":
                    if (TestResult.Pass == OpenSessionNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "RESETDEVPROPVALUENEGAUTOOPERATION":
                    if (TestResult.Pass == ResetDevPropValueNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SELFTESTNEGAUTOOPERATION":
                    if (TestResult.Pass == SelfTestNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTINFONEGAUTOOPERATION":
                    if (TestResult.Pass == SendObjectInfoNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTNEGAUTOOPERATION":
                    if (TestResult.Pass == SendObjectNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETDEVPROPVALUENEGAUTOOPERATION":
                    if (TestResult.Pass == SetDevPropValueNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTPROTECTIONNEGAUTOOPERATION":
                    if (TestResult.Pass == SetObjectProtectionNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "TERMINATEOPENCAPTURENEGAUTOOPERATION":
                    if (TestResult.Pass == TerminateOpenCaptureNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTPROPSSUPPORTEDNEGAUTOOPERATION":
                    if (TestResult.Pass == GetObjectPropsSupportedNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTPROPVALUENEGAUTOOPERATION":
                    if (TestResult.Pass == GetObjectPropValueNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTPROPVALUENEGAUTOOPERATION":
                    if (TestResult.Pass == SetObjectPropValueNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTPROPDESCNEGAUTOOPERATION":
                    if (TestResult.Pass == GetObjectPropDescNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTPROPLISTNEGAUTOOPERATION":
                    if (TestResult.Pass == GetObjectPropListNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTPROPLISTNEGAUTOOPERATION":
                    if (TestResult.Pass == SetObjectPropListNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTPROPLISTNEGAUTOOPERATION":
                    if (TestResult.Pass == SendObjectPropListNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTREFERENCESNEGAUTOOPERATION":
                    if (TestResult.Pass == GetObjectReferencesNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTREFERENCESNEGAUTOOPERATION":
                    if (TestResult.Pass == SetObjectReferencesNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETINTERDEPENDENTPROPDESCNEGAUTOOPERATION":
                    if (TestResult.Pass == GetInterdependentPropDescNegAutoOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // NegManu cases begin here. Only the operations listed below have a NEGMANU entry.
                // Any other NEGMANU name falls through to the default log and returns 1.
                case "DELETEOBJECTNEGMANUOPERATION":
                    if (TestResult.Pass == DeleteObjectNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETNUMOBJECTSNEGMANUOPERATION":
                    if (TestResult.Pass == GetNumObjectsNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTHANDLESNEGMANUOPERATION":
                    if (TestResult.Pass == GetObjectHandlesNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTINFONEGMANUOPERATION":
                    if (TestResult.Pass == GetObjectInfoNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETOBJECTNEGMANUOPERATION":
                    if (TestResult.Pass == GetObjectNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETPARTIALOBJECTNEGMANUOPERATION":
                    if (TestResult.Pass == GetPartialObjectNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETSTORAGEINFONEGMANUOPERATION":
                    if (TestResult.Pass == GetStorageInfoNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "GETTHUMBNEGMANUOPERATION":
                    if (TestResult.Pass == GetThumbNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATECAPTURENEGMANUOPERATION":
                    if (TestResult.Pass == InitiateCaptureNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATEOPENCAPTURENEGMANUOPERATION":
                    if (TestResult.Pass == InitiateOpenCaptureNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "MOVEOBJECTNEGMANUOPERATION":
                    if (TestResult.Pass == MoveObjectNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTINFONEGMANUOPERATION":
                    if (TestResult.Pass == SendObjectInfoNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTNEGMANUOPERATION":
                    if (TestResult.Pass == SendObjectNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SETOBJECTPROTECTIONNEGMANUOPERATION":
                    if (TestResult.Pass == SetObjectProtectionNegManuOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                // The NegStoreFull methods already return Pass when RunTestCase reports a nonzero
                // result. That Pass becomes 1 here, so a nonzero run ends as 1 and a zero run ends
                // as 0.
                case "COPYOBJECTNEGSTOREFULLOPERATION":
                    if (TestResult.Pass == CopyObjectNegStoreFullOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATECAPTURENEGSTOREFULLOPERATION":
                    if (TestResult.Pass == InitiateCaptureNegStoreFullOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "INITIATEOPENCAPTURENEGSTOREFULLOPERATION":
                    if (TestResult.Pass == InitiateOpenCaptureNegStoreFullOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTINFONEGSTOREFULLOPERATION":
                    if (TestResult.Pass == SendObjectInfoNegStoreFullOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;
                case "SENDOBJECTNEGSTOREFULLOPERATION":
                    if (TestResult.Pass == SendObjectNegStoreFullOperation(Shell, test))
                        nRet = 1;
                    else
                        nRet = 0;
                    break;

                // Logs the caller's original spelling of the name, and nRet stays 1.
                default:
                    Shell.Log("\n" + szTestCase + " is not supported by Camera\n");
                    break;
            }
            // Exactly one branch runs per call, so each call runs at most one test.
            return nRet;
        }
    }

}
