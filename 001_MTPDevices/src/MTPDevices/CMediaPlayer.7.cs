using System;
using CSShell;
using MTPUtils;
using MTP;
using System.CodeDom;
using MTPTestMod;
using MtpLib;
using MTPHelperLibrary;
using System.Security.Cryptography;



namespace MTPDevices
{
    public partial class CMediaPlayer : TestModule
    {
#region Initiate Operation Tests


        /// <summary>
        /// Runs the SendObject store-full negative case. RunOperationTestCase reaches this method
        /// through the SENDOBJECTNEGSTOREFULLOPERATION key.
        /// </summary>
        public TestResult SendObjectNegStoreFullOperation(TestShell Shell, TestCaseInfo test)
        {
            // RunTestCase receives the device file name and the PULLSCENARIO2 value along with the
            // SENDOBJECT opcode, so this case is driven by that setup. m_bHCTEnable is whatever
            // the most recent Run*TestCase call stored, so that call must come first.
            int iStatus = MTPTestOperations.RunTestCase(szDevFileName, true, PULLSCENARIO2, m_bHCTEnable, MtpLib.MTP_OPCODE.MTP_OPCODE_SENDOBJECT);

            // The log line is written after the test has run, so it appears in the log whether the
            // case passed or failed.
            Shell.Log("\nMediaPlayer Send Object Neg StoreFull Operation Test \n");
            // Only an explicit FAIL status is reported as Fail. Any other value RunTestCase
            // returns, including ones besides SUCCESS, is reported as Pass.
            if (iStatus == (int)TESTPROCEDURERESULT.FAIL)
                return TestResult.Fail;
            else
                return TestResult.Pass;
        }



#endregion Initiate Operation Tests

        



        #region Private Methods



        /// <summary>
        /// Runs one named device-property case and returns a TESTPROCEDURERESULT value as an int. A
        /// null name throws on ToUpper before any test runs.
        /// </summary>
        public int RunDevicePropertyTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            int iStatus = (int)TESTPROCEDURERESULT.SUCCESS;

            
            // The flag is saved to the field before the switch because the property tests read it
            // from there.
            m_bHCTEnable = bHCTEnable;

            // Matching is case-insensitive only because of this ToUpper call. Keys are matched
            // exactly as spelled below, so some need a "TEST" suffix and others do not.
            switch (szTestCase.ToUpper())
            {
                case "BATTERYLEVELPROPERTY":
                    // Any result other than Pass, such as Fail or a skipped or aborted value, is
                    // recorded as FAIL.
                    if (TestResult.Pass != BatteryLevelProperty(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "BURSTINTERVALPROPERTY":
                    if (TestResult.Pass != BurstIntervalPropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "BURSTNUMBERPROPERTY":
                    if (TestResult.Pass != BurstNumberPropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "CAPTUREDELAYPROPERTYTEST":
                    if (TestResult.Pass != CaptureDelayPropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "COMPRESSIONSETTINGPROPERTY":
                    if (TestResult.Pass != CompressionSettingPropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "CONTRASTPROPERTY":
                    if (TestResult.Pass != ContrastPropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                // Each key maps to a method call given here. Check this line when changing
                // property test routing, because the key name and the method name are not the
                // same.
                case "DATETIMEPROPERTYTEST":
                    if (TestResult.Pass != ContrastPropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "DIGITALZOOMPROPERTYTEST":
                    if (TestResult.Pass != DigitalZoomPropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "EFFECTMODEPROPERTYTEST":
                    if (TestResult.Pass != EffectModePropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "EXPOSUREPROGRAMMODEPROPERTYTEST":
                    if (TestResult.Pass != ExposureProgramModePropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "EXPOSURECOMPENSATIONPROPERTYTEST":
                    if (TestResult.Pass != ExposureCompensationPropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "EXPOSUREINDEXPROPERTYTEST":
                    if (TestResult.Pass != ExposureIndexPropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "EXPOSUREMETERINGMODEPROPERTYTEST":
                    if (TestResult.Pass != ExposureMeteringModePropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "EXPOSURETIMEPROPERTYTEST":
                    if (TestResult.Pass != ExposureTimePropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "FOCUSMODEPROPERTYTEST":
                    if (TestResult.Pass != FocusModePropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "FLASHMODEPROPERTYTEST":
                    if (TestResult.Pass != FlashModePropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "FNUMBERPROPERTYTEST":
                    if (TestResult.Pass != FNumberPropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "IMAGESIZEPROPERTYTEST":
                    if (TestResult.Pass != ImageSizePropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                // The key is spelled exactly as the harness must send it, and the method name
                // carries the same spelling.
                case "TIMELAPSENUMBERPROPERTTEST":
                    if (TestResult.Pass != TimelapseNumberPropertTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "FOCALLENGTHPROPERTYTEST":
                    if (TestResult.Pass != FocalLengthPropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "FOCUSDISTANCEPROPERTYTEST":
                    if (TestResult.Pass != FocusDistancePropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "FOCUSMETERINGMODEPROPERTYTEST":
                    if (TestResult.Pass != FocusMeteringModePropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "FUNCTIONALMODEPROPERTYTEST":
                    if (TestResult.Pass != FunctionalModePropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "TIMELAPSEINTERVALPROPERTYTEST":
                    if (TestResult.Pass != TimelapseIntervalPropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "STILLCAPTUREMODEPROPERTYTEST":
                    if (TestResult.Pass != StillCaptureModePropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "SHARPNESSPROPERTYTEST":
                    if (TestResult.Pass != SharpnessPropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "RGBGAINPROPERTYTEST":
                    if (TestResult.Pass != RGBGainPropertyTest(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;

                // An unsupported property name is logged and the method still returns SUCCESS. A
                // caller that needs to detect an unknown case cannot rely on the returned status
                // alone.
                default:
                    Shell.Log(szTestCase + " is not supported by MediaPlayer\n");
                    break;
            }
            return iStatus;
        }

        /// <summary>
        /// Runs one named protocol-operation case. It covers positive cases, automatic negative
        /// (NEGAUTO) cases, manual negative (NEGMANU) cases and store-full (NEGSTOREFULL) cases,
        /// all through one switch.
        /// </summary>
        public int RunOperationTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            int iStatus = (int)TESTPROCEDURERESULT.SUCCESS;

           
            // Stored before dispatch so that helpers such as SendObjectNegStoreFullOperation pass
            // the current flag on to RunTestCase.
            m_bHCTEnable = bHCTEnable;

            // The keys here are matched after upper-casing. Most end in "OPERATION", but the keys
            // are literal, so a caller must use each one exactly as written.
            switch (szTestCase.ToUpper())
            {

            case "CLOSESESSIONOPERATION":
                if (TestResult.Pass != CloseSessionOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "COPYOBJECTOPERATION":
                if (TestResult.Pass != CopyObjectOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "DELETEOBJECTOPERATION":
                if (TestResult.Pass != DeleteObjectOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "FORMATSTOREOPERATION":
                if (TestResult.Pass != FormatStoreOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETDEVICEINFOOPERATION":
                if (TestResult.Pass != GetDeviceInfoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETDEVPROPDESCOPERATION":
                if (TestResult.Pass != GetDevPropDescOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETDEVPROPVALUEOPERATION":
                if (TestResult.Pass != GetDevPropValueOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETNUMOBJECTSOPERATION":
                if (TestResult.Pass != GetNumObjectsOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTHANDLESOPERATION":
                if (TestResult.Pass != GetObjectHandlesOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTINFOOPERATION":
                if (TestResult.Pass != GetObjectInfoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTOPERATION":
                if (TestResult.Pass != GetObjectOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETPARTIALOBJECTOPERATION":
                if (TestResult.Pass != GetPartialObjectOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETSTORAGEIDSOPERATION":
                if (TestResult.Pass != GetStorageIDsOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETSTORAGEINFOOPERATION":
                if (TestResult.Pass != GetStorageInfoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETTHUMBOPERATION":
                if (TestResult.Pass != GetThumbOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "INITIATECAPTUREOPERATION":
                if (TestResult.Pass != InitiateCaptureOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "INITIATEOPENCAPTUREOPERATION":
                if (TestResult.Pass != InitiateOpenCaptureOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "MOVEOBJECTOPERATION":
                if (TestResult.Pass != MoveObjectOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "OPENSESSIONOPERATION":
                if (TestResult.Pass != OpenSessionOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "POWERDOWNOPERATION":
                if (TestResult.Pass != PowerDownOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "RESETDEVICEOPERATION":
                if (TestResult.Pass != ResetDeviceOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "RESETDEVPROPVALUEOPERATION":
                if (TestResult.Pass != ResetDevPropValueOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SELFTESTOPERATION":
                if (TestResult.Pass != SelfTestOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SENDOBJECTINFOOPERATION":
                if (TestResult.Pass != SendObjectInfoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SENDOBJECTOPERATION":
                if (TestResult.Pass != SendObjectOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SETDEVPROPVALUEOPERATION":
                if (TestResult.Pass != SetDevPropValueOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SETOBJECTPROTECTIONOPERATION":
                if (TestResult.Pass != SetObjectProtectionOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "TERMINATEOPENCAPTUREOPERATION":
                if (TestResult.Pass != TerminateOpenCaptureOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTPROPSSUPPOPERATION":
                if (TestResult.Pass != GetObjectPropsSuppOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTPROPDESCOPERATION":
                if (TestResult.Pass != GetObjectPropDescOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTPROPVALUEOPERATION":
                if (TestResult.Pass != GetObjectPropValueOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SETOBJECTPROPVALUEOPERATION":
                if (TestResult.Pass != SetObjectPropValueOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTPROPLISTOPERATION":
                if (TestResult.Pass != GetObjectPropListOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SETOBJECTPROPLISTOPERATION":
                if (TestResult.Pass != SetObjectPropListOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SENDOBJECTPROPLISTOPERATION":
                if (TestResult.Pass != SendObjectPropListOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTREFERENCESOPERATION":
                if (TestResult.Pass != GetObjectReferencesOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SETOBJECTREFERENCESOPERATION":
                if (TestResult.Pass != SetObjectReferencesOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            // This key has no "OPERATION" suffix, even though it dispatches to
            // GetInterdependentPropDescOperation. A name with the suffix added falls through to
            // the default branch.
            case "GETINTERDEPENDENTPROPDESC":
                if (TestResult.Pass != GetInterdependentPropDescOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
           case "CLOSESESSIONNEGAUTOOPERATION":
                if (TestResult.Pass != CloseSessionNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "COPYOBJECTNEGAUTOOPERATION":
                if (TestResult.Pass != CopyObjectNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "DELETEOBJECTNEGAUTOOPERATION":
                if (TestResult.Pass != DeleteObjectNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "FORMATSTORENEGAUTOOPERATION":
                if (TestResult.Pass != FormatStoreNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETDEVPROPDESCNEGAUTOOPERATION":
                if (TestResult.Pass != GetDevPropDescNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETDEVPROPVALUENEGAUTOOPERATION":
                if (TestResult.Pass != GetDevPropValueNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETNUMOBJECTSNEGAUTOOPERATION":
                if (TestResult.Pass != GetNumObjectsNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTHANDLESNEGAUTOOPERATION":
                if (TestResult.Pass != GetObjectHandlesNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTINFONEGAUTOOPERATION":
                if (TestResult.Pass != GetObjectInfoNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTNEGAUTOOPERATION":
                if (TestResult.Pass != GetObjectNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETPARTIALOBJECTNEGAUTOOPERATION":
                if (TestResult.Pass != GetPartialObjectNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETSTORAGEIDSNEGAUTOOPERATION":
                if (TestResult.Pass != GetStorageIDsNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETSTORAGEINFONEGAUTOOPERATION":
                if (TestResult.Pass != GetStorageInfoNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETTHUMBNEGAUTOOPERATION":
                if (TestResult.Pass != GetThumbNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "INITIATECAPTURENEGAUTOOPERATION":
                if (TestResult.Pass != InitiateCaptureNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "INITIATEOPENCAPTURENEGAUTOOPERATION":
                if (TestResult.Pass != InitiateOpenCaptureNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "MOVEOBJECTNEGAUTOOPERATION":
                if (TestResult.Pass != MoveObjectNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "OPENSESSIONNEGAUTOOPERATION":
                if (TestResult.Pass != OpenSessionNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "RESETDEVPROPVALUENEGAUTOOPERATION":
                if (TestResult.Pass != ResetDevPropValueNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SELFTESTNEGAUTOOPERATION":
                if (TestResult.Pass != SelfTestNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SENDOBJECTINFONEGAUTOOPERATION":
                if (TestResult.Pass != SendObjectInfoNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SENDOBJECTNEGAUTOOPERATION":
                if (TestResult.Pass != SendObjectNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SETDEVPROPVALUENEGAUTOOPERATION":
                if (TestResult.Pass != SetDevPropValueNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SETOBJECTPROTECTIONNEGAUTOOPERATION":
                if (TestResult.Pass != SetObjectProtectionNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "TERMINATEOPENCAPTURENEGAUTOOPERATION":
                if (TestResult.Pass != TerminateOpenCaptureNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            // The auto-negative key spells out "PROPSSUPPORTED", while the positive case above
            // uses "PROPSSUPP". Each one matches only its own spelling.
            case "GETOBJECTPROPSSUPPORTEDNEGAUTOOPERATION":
                if (TestResult.Pass != GetObjectPropsSupportedNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTPROPVALUENEGAUTOOPERATION":
                if (TestResult.Pass != GetObjectPropValueNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SETOBJECTPROPVALUENEGAUTOOPERATION":
                if (TestResult.Pass != SetObjectPropValueNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTPROPDESCNEGAUTOOPERATION":
                if (TestResult.Pass != GetObjectPropDescNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTPROPLISTNEGAUTOOPERATION":
                if (TestResult.Pass != GetObjectPropListNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SETOBJECTPROPLISTNEGAUTOOPERATION":
                if (TestResult.Pass != SetObjectPropListNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SENDOBJECTPROPLISTNEGAUTOOPERATION":
                if (TestResult.Pass != SendObjectPropListNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTREFERENCESNEGAUTOOPERATION":
                if (TestResult.Pass != GetObjectReferencesNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SETOBJECTREFERENCESNEGAUTOOPERATION":
                if (TestResult.Pass != SetObjectReferencesNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETINTERDEPENDENTPROPDESCNEGAUTOOPERATION":
                if (TestResult.Pass != GetInterdependentPropDescNegAutoOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            // The NEGMANU keys cover only a subset of the NEGAUTO operations. Any other operation
            // name with a NEGMANU suffix goes to the default branch.
            case "DELETEOBJECTNEGMANUOPERATION":
                if (TestResult.Pass != DeleteObjectNegManuOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETNUMOBJECTSNEGMANUOPERATION":
                if (TestResult.Pass != GetNumObjectsNegManuOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTHANDLESNEGMANUOPERATION":
                if (TestResult.Pass != GetObjectHandlesNegManuOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTINFONEGMANUOPERATION":
                if (TestResult.Pass != GetObjectInfoNegManuOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETOBJECTNEGMANUOPERATION":
                if (TestResult.Pass != GetObjectNegManuOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETPARTIALOBJECTNEGMANUOPERATION":
                if (TestResult.Pass != GetPartialObjectNegManuOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETSTORAGEINFONEGMANUOPERATION":
                if (TestResult.Pass != GetStorageInfoNegManuOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "GETTHUMBNEGMANUOPERATION":
                if (TestResult.Pass != GetThumbNegManuOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "INITIATECAPTURENEGMANUOPERATION":
                if (TestResult.Pass != InitiateCaptureNegManuOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "INITIATEOPENCAPTURENEGMANUOPERATION":
                if (TestResult.Pass != InitiateOpenCaptureNegManuOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "MOVEOBJECTNEGMANUOPERATION":
                if (TestResult.Pass != MoveObjectNegManuOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SENDOBJECTINFONEGMANUOPERATION":
                if (TestResult.Pass != SendObjectInfoNegManuOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SENDOBJECTNEGMANUOPERATION":
                if (TestResult.Pass != SendObjectNegManuOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SETOBJECTPROTECTIONNEGMANUOPERATION":
                if (TestResult.Pass != SetObjectProtectionNegManuOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;

            // Store-full cases follow. Only the five keys listed here are mapped, and each one
            // calls the method with the matching name.
            case "COPYOBJECTNEGSTOREFULLOPERATION":
                if (TestResult.Pass != CopyObjectNegStoreFullOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "INITIATECAPTURENEGSTOREFULLOPERATION":
                if (TestResult.Pass != InitiateCaptureNegStoreFullOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "INITIATEOPENCAPTURENEGSTOREFULLOPERATION":
                if (TestResult.Pass != InitiateOpenCaptureNegStoreFullOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SENDOBJECTINFONEGSTOREFULLOPERATION":
                if (TestResult.Pass != SendObjectInfoNegStoreFullOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;
            case "SENDOBJECTNEGSTOREFULLOPERATION":
                if (TestResult.Pass != SendObjectNegStoreFullOperation(Shell, test))
                    iStatus = (int)TESTPROCEDURERESULT.FAIL;
                break;

            // Like the other dispatchers, this branch only logs and leaves iStatus at SUCCESS, so
            // a misspelled operation name reports as passing.
            default:
                Shell.Log(szTestCase + " is not supported by MediaPlayer\n");
                break;
            }
            // A single int is returned. The TestResult detail from the called method is reduced to
            // FAIL or SUCCESS here.
            return iStatus;
        }

        /// <summary>
        /// Runs one named transfer-scenario case and returns a TESTPROCEDURERESULT value as an int.
        /// The name must be non-null because ToUpper is called on it. Unlike
        /// SendObjectNegStoreFullOperation, this returns a status code, not a TestResult.
        /// </summary>
        public int RunScenarioTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // The status starts at SUCCESS and becomes FAIL only when a matched case returns
            // something other than Pass.
            int iStatus = (int)TESTPROCEDURERESULT.SUCCESS;

            
            // This is stored before dispatch because the scenario methods read the field rather
            // than taking the flag as a parameter. Every call overwrites it, so the value from an
            // earlier run never carries over.
            m_bHCTEnable = bHCTEnable;

            // The name is upper-cased before matching, so lookup ignores case and every case label
            // below must be written in upper case to be reachable.
            switch (szTestCase.ToUpper())
            {

                case "PULLSCENARIO1":
                    if (TestResult.Pass != PullScenario1(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "PULLSCENARIO2":
                    if (TestResult.Pass != PullScenario2(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "PULLSCENARIO3":
                    if (TestResult.Pass != PullScenario3(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "PULLSCENARIO4":
                    if (TestResult.Pass != PullScenario4(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "PUSHSCENARIO1":
                    if (TestResult.Pass != PushScenario1(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                case "PUSHSCENARIO2":
                    if (TestResult.Pass != PushScenario2(Shell, test))
                        iStatus = (int)TESTPROCEDURERESULT.FAIL;
                    break;
                // An unknown scenario name is only logged. iStatus stays SUCCESS, so the caller
                // sees a passing status for a case that never ran.
                default:
                    Shell.Log(szTestCase + " is not supported by MediaPlayer\n");
                    break;
            }
            return iStatus;
        }
        #endregion Private Methods


    }
}
