using System;
using CSShell;
using MTPUtils;
using MTPHelperLibrary;
namespace MTPDevices
{
    /* CCellphone Derived Class. */
	public partial class CCellphone : TestModule
	{
        /**************************************************************
         * Function to dispatch function for property test.
         **************************************************************/
        public int RunDevicePropertyTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // Starts at 1, so an unknown test name also returns 1. Only a check that ran and did
            // not report eTestPassed turns the result to 0.
            int iResult = 1;
            // The flag is stored on the instance before dispatch so the selected check can read
            // it. It stays set after this call returns, until the next dispatch overwrites it.
            m_bHCTEnable = bHCTEnable;
            
            // Names are matched after ToUpper, so matching ignores case. Every case label must
            // therefore be written fully upper-case, or it can never match. A null szTestCase
            // throws here before anything is logged.
            switch(szTestCase.ToUpper())
            {
            case "BATTERYLEVELPROPERTY":
                // Any TestResult other than eTestPassed counts as a failure and gives 0. Each case
                // follows this pattern.
                if (TestResult.eTestPassed != BatteryLevelProperty(Shell, test))
                    iResult = 0;
                break;
            case "BURSTINTERVALPROPERTY":
                if (TestResult.eTestPassed != BurstIntervalPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "BURSTNUMBERPROPERTY":
                if (TestResult.eTestPassed != BurstNumberPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "CAPTUREDELAYPROPERTYTEST":
                if (TestResult.eTestPassed != CaptureDelayPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "COMPRESSIONSETTINGPROPERTY":
                if (TestResult.eTestPassed != CompressionSettingPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "CONTRASTPROPERTY":
                if (TestResult.eTestPassed != ContrastPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "DATETIMEPROPERTYTEST":
                // This label's string and the method it calls are the pair this dispatcher uses
                // for this name. Changing either one changes which check runs for it.
                if (TestResult.eTestPassed != ContrastPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "DIGITALZOOMPROPERTYTEST":
                if (TestResult.eTestPassed != DigitalZoomPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "EFFECTMODEPROPERTYTEST":
                if (TestResult.eTestPassed != EffectModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "EXPOSUREPROGRAMMODEPROPERTYTEST":
                if (TestResult.eTestPassed != ExposureProgramModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "EXPOSURECOMPENSATIONPROPERTYTEST":
                if (TestResult.eTestPassed != ExposureCompensationPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "EXPOSUREINDEXPROPERTYTEST":
                if (TestResult.eTestPassed != ExposureIndexPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "EXPOSUREMETERINGMODEPROPERTYTEST":
                if (TestResult.eTestPassed != ExposureMeteringModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "EXPOSURETIMEPROPERTYTEST":
                if (TestResult.eTestPassed != ExposureTimePropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "FOCUSMODEPROPERTYTEST":
                if (TestResult.eTestPassed != FocusModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "FLASHMODEPROPERTYTEST":
                if (TestResult.eTestPassed != FlashModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "FNUMBERPROPERTYTEST":
                if (TestResult.eTestPassed != FNumberPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "IMAGESIZEPROPERTYTEST":
                if (TestResult.eTestPassed != ImageSizePropertyTest(Shell, test))
                    iResult = 0;
                break;
            // The label has to match the incoming name letter for letter after upper-casing. Keep
            // it as it stands unless the callers' names change too.
            case "TIMELAPSENUMBERPROPERTTEST":
                if (TestResult.eTestPassed != TimelapseNumberPropertTest(Shell, test))
                    iResult = 0;
                break;
            case "FOCALLENGTHPROPERTYTEST":
                if (TestResult.eTestPassed != FocalLengthPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "FOCUSDISTANCEPROPERTYTEST":
                if (TestResult.eTestPassed != FocusDistancePropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "FOCUSMETERINGMODEPROPERTYTEST":
                if (TestResult.eTestPassed != FocusMeteringModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "FUNCTIONALMODEPROPERTYTEST":
                if (TestResult.eTestPassed != FunctionalModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "TIMELAPSEINTERVALPROPERTYTEST":
                if (TestResult.eTestPassed != TimelapseIntervalPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "STILLCAPTUREMODEPROPERTYTEST":
                if (TestResult.eTestPassed != StillCaptureModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "SHARPNESSPROPERTYTEST":
                if (TestResult.eTestPassed != SharpnessPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "RGBGAINPROPERTYTEST":
                if (TestResult.eTestPassed != RGBGainPropertyTest(Shell, test))
                    iResult = 0;
                break;
            // An unknown name is logged and still returns 1, so a misspelled or unsupported test
            // case is reported as passed. Callers that need to detect it must read the log.
            default:
                Shell.Log(0,"\n" + szTestCase
                                    + " is not supported by Cellphone\n");
                break;
            }
			// The method returns 1 or 0 only: 1 for a passed check or an unknown name, 0 for a
			// check that did not pass.
			return iResult;
		}

        /**************************************************************
         * Function to dispatch function for Operation.
         **************************************************************/
        public int RunOperationTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // As in the property dispatcher, 1 is the default. It is kept for unknown names and
            // for checks that report eTestPassed.
            int iResult = 1;
            // This is set before the switch so the operation check sees the flag value for this
            // run.
            m_bHCTEnable = bHCTEnable;
            
            // Matching ignores case through ToUpper. A null name throws here.
            switch(szTestCase.ToUpper())
            {
            case "CLOSESESSIONOPERATION":
                if (TestResult.eTestPassed != CloseSessionOperation(Shell, test))
                    iResult = 0;
                break;
            case "COPYOBJECTOPERATION":
                if (TestResult.eTestPassed != CopyObjectOperation(Shell, test))
                    iResult = 0;
                break;
            case "DELETEOBJECTOPERATION":
                if (TestResult.eTestPassed != DeleteObjectOperation(Shell, test))
                    iResult = 0;
                break;
            case "FORMATSTOREOPERATION":
                if (TestResult.eTestPassed != FormatStoreOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETDEVICEINFOOPERATION":
                if (TestResult.eTestPassed != GetDeviceInfoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETDEVPROPDESCOPERATION":
                if (TestResult.eTestPassed != GetDevPropDescOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETDEVPROPVALUEOPERATION":
                if (TestResult.eTestPassed != GetDevPropValueOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETNUMOBJECTSOPERATION":
                if (TestResult.eTestPassed != GetNumObjectsOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTHANDLESOPERATION":
                if (TestResult.eTestPassed != GetObjectHandlesOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTINFOOPERATION":
                if (TestResult.eTestPassed != GetObjectInfoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTOPERATION":
                if (TestResult.eTestPassed != GetObjectOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETPARTIALOBJECTOPERATION":
                if (TestResult.eTestPassed != GetPartialObjectOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETSTORAGEIDSOPERATION":
                if (TestResult.eTestPassed != GetStorageIDsOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETSTORAGEINFOOPERATION":
                if (TestResult.eTestPassed != GetStorageInfoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETTHUMBOPERATION":
                if (TestResult.eTestPassed != GetThumbOperation(Shell, test))
                    iResult = 0;
                break;
            case "INITIATECAPTUREOPERATION":
                if (TestResult.eTestPassed != InitiateCaptureOperation(Shell, test))
                    iResult = 0;
                break;
            case "INITIATEOPENCAPTUREOPERATION":
                if (TestResult.eTestPassed != InitiateOpenCaptureOperation(Shell, test))
                    iResult = 0;
                break;
            case "MOVEOBJECTOPERATION":
                if (TestResult.eTestPassed != MoveObjectOperation(Shell, test))
                    iResult = 0;
                break;
            case "OPENSESSIONOPERATION":
                if (TestResult.eTestPassed != OpenSessionOperation(Shell, test))
                    iResult = 0;
                break;
            case "POWERDOWNOPERATION":
                if (TestResult.eTestPassed != PowerDownOperation(Shell, test))
                    iResult = 0;
                break;
            case "RESETDEVICEOPERATION":
                if (TestResult.eTestPassed != ResetDeviceOperation(Shell, test))
                    iResult = 0;
                break;
            case "RESETDEVPROPVALUEOPERATION":
                if (TestResult.eTestPassed != ResetDevPropValueOperation(Shell, test))
                    iResult = 0;
                break;
            case "SELFTESTOPERATION":
                if (TestResult.eTestPassed != SelfTestOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTINFOOPERATION":
                if (TestResult.eTestPassed != SendObjectInfoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTOPERATION":
                if (TestResult.eTestPassed != SendObjectOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETDEVPROPVALUEOPERATION":
                if (TestResult.eTestPassed != SetDevPropValueOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTPROTECTIONOPERATION":
                if (TestResult.eTestPassed != SetObjectProtectionOperation(Shell, test))
                    iResult = 0;
                break;
            case "TERMINATEOPENCAPTUREOPERATION":
                if (TestResult.eTestPassed != TerminateOpenCaptureOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTPROPSSUPPOPERATION":
                if (TestResult.eTestPassed != GetObjectPropsSuppOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTPROPDESCOPERATION":
                if (TestResult.eTestPassed != GetObjectPropDescOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTPROPVALUEOPERATION":
                if (TestResult.eTestPassed != GetObjectPropValueOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTPROPVALUEOPERATION":
                if (TestResult.eTestPassed != SetObjectPropValueOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTPROPLISTOPERATION":
                if (TestResult.eTestPassed != GetObjectPropListOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTPROPLISTOPERATION":
                if (TestResult.eTestPassed != SetObjectPropListOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTPROPLISTOPERATION":
                if (TestResult.eTestPassed != SendObjectPropListOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTREFERENCESOPERATION":
                if (TestResult.eTestPassed != GetObjectReferencesOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTREFERENCESOPERATION":
                if (TestResult.eTestPassed != SetObjectReferencesOperation(Shell, test))
                    iResult = 0;
                break;
            // This label does not end in OPERATION, unlike its neighbours, but the method name
            // does. Callers must send the name exactly as the label spells it, ignoring case.
            case "GETINTERDEPENDENTPROPDESC":
                if (TestResult.eTestPassed != GetInterdependentPropDescOperation(Shell, test))
                    iResult = 0;
                break;
            // The labels from here to the default form further groups of operation checks. Each
            // one maps a single name to a single method, in the same pass/fail pattern as above.
            case "CLOSESESSIONNEGAUTOOPERATION":
                if (TestResult.eTestPassed != CloseSessionNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "COPYOBJECTNEGAUTOOPERATION":
                if (TestResult.eTestPassed != CopyObjectNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "DELETEOBJECTNEGAUTOOPERATION":
                if (TestResult.eTestPassed != DeleteObjectNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "FORMATSTORENEGAUTOOPERATION":
                if (TestResult.eTestPassed != FormatStoreNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETDEVPROPDESCNEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetDevPropDescNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETDEVPROPVALUENEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetDevPropValueNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETNUMOBJECTSNEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetNumObjectsNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTHANDLESNEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetObjectHandlesNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTINFONEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetObjectInfoNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTNEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetObjectNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETPARTIALOBJECTNEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetPartialObjectNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETSTORAGEIDSNEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetStorageIDsNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETSTORAGEINFONEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetStorageInfoNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETTHUMBNEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetThumbNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "INITIATECAPTURENEGAUTOOPERATION":
                if (TestResult.eTestPassed != InitiateCaptureNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "INITIATEOPENCAPTURENEGAUTOOPERATION":
                if (TestResult.eTestPassed != InitiateOpenCaptureNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "MOVEOBJECTNEGAUTOOPERATION":
                if (TestResult.eTestPassed != MoveObjectNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "OPENSESSIONNEGAUTOOPERATION":
                if (TestResult.eTestPassed != OpenSessionNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "RESETDEVPROPVALUENEGAUTOOPERATION":
                if (TestResult.eTestPassed != ResetDevPropValueNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SELFTESTNEGAUTOOPERATION":
                if (TestResult.eTestPassed != SelfTestNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTINFONEGAUTOOPERATION":
                if (TestResult.eTestPassed != SendObjectInfoNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTNEGAUTOOPERATION":
                if (TestResult.eTestPassed != SendObjectNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETDEVPROPVALUENEGAUTOOPERATION":
                if (TestResult.eTestPassed != SetDevPropValueNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTPROTECTIONNEGAUTOOPERATION":
                if (TestResult.eTestPassed != SetObjectProtectionNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "TERMINATEOPENCAPTURENEGAUTOOPERATION":
                if (TestResult.eTestPassed != TerminateOpenCaptureNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            // The label spells out PROPSSUPPORTED, while the non-NEGAUTO case above uses
            // PROPSSUPP. The two names are not interchangeable.
            case "GETOBJECTPROPSSUPPORTEDNEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetObjectPropsSupportedNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTPROPVALUENEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetObjectPropValueNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTPROPVALUENEGAUTOOPERATION":
                if (TestResult.eTestPassed != SetObjectPropValueNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTPROPDESCNEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetObjectPropDescNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTPROPLISTNEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetObjectPropListNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTPROPLISTNEGAUTOOPERATION":
                if (TestResult.eTestPassed != SetObjectPropListNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTPROPLISTNEGAUTOOPERATION":
                if (TestResult.eTestPassed != SendObjectPropListNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTREFERENCESNEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetObjectReferencesNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTREFERENCESNEGAUTOOPERATION":
                if (TestResult.eTestPassed != SetObjectReferencesNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETINTERDEPENDENTPROPDESCNEGAUTOOPERATION":
                if (TestResult.eTestPassed != GetInterdependentPropDescNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "DELETEOBJECTNEGMANUOPERATION":
                if (TestResult.eTestPassed != DeleteObjectNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETNUMOBJECTSNEGMANUOPERATION":
                if (TestResult.eTestPassed != GetNumObjectsNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTHANDLESNEGMANUOPERATION":
                if (TestResult.eTestPassed != GetObjectHandlesNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTINFONEGMANUOPERATION":
                if (TestResult.eTestPassed != GetObjectInfoNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTNEGMANUOPERATION":
                if (TestResult.eTestPassed != GetObjectNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETPARTIALOBJECTNEGMANUOPERATION":
                if (TestResult.eTestPassed != GetPartialObjectNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETSTORAGEINFONEGMANUOPERATION":
                if (TestResult.eTestPassed != GetStorageInfoNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETTHUMBNEGMANUOPERATION":
                if (TestResult.eTestPassed != GetThumbNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "INITIATECAPTURENEGMANUOPERATION":
                if (TestResult.eTestPassed != InitiateCaptureNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "INITIATEOPENCAPTURENEGMANUOPERATION":
                if (TestResult.eTestPassed != InitiateOpenCaptureNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "MOVEOBJECTNEGMANUOPERATION":
                if (TestResult.eTestPassed != MoveObjectNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTINFONEGMANUOPERATION":
                if (TestResult.eTestPassed != SendObjectInfoNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTNEGMANUOPERATION":
                if (TestResult.eTestPassed != SendObjectNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTPROTECTIONNEGMANUOPERATION":
                if (TestResult.eTestPassed != SetObjectProtectionNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            // These STOREFULL cases dispatch exactly like the others. Whatever state they need on
            // the device is left to the called method.
            case "COPYOBJECTNEGSTOREFULLOPERATION":
                if (TestResult.eTestPassed != CopyObjectNegStoreFullOperation(Shell, test))
                    iResult = 0;
                break;
            case "INITIATECAPTURENEGSTOREFULLOPERATION":
                if (TestResult.eTestPassed != InitiateCaptureNegStoreFullOperation(Shell, test))
                    iResult = 0;
                break;
            case "INITIATEOPENCAPTURENEGSTOREFULLOPERATION":
                if (TestResult.eTestPassed != InitiateOpenCaptureNegStoreFullOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTINFONEGSTOREFULLOPERATION":
                if (TestResult.eTestPassed != SendObjectInfoNegStoreFullOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTNEGSTOREFULLOPERATION":
                if (TestResult.eTestPassed != SendObjectNegStoreFullOperation(Shell, test))
                    iResult = 0;
                break;
            // An unknown operation name is logged and returns 1, the same as in the other
            // dispatchers.
            default:
                Shell.Log(0,"\n" + szTestCase
                                    + " is not supported by Cellphone\n");
                break;
            }
			// The return value is 1 or 0, with the same meaning as in RunDevicePropertyTestCase.
			return iResult;
		}
        
        /**************************************************************
         * Function to dispatch function for Scenario.
         **************************************************************/
        public int RunScenarioTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // 1 is the default, so unknown scenario names do not fail the run.
            int iResult = 1;
            // The flag is stored before dispatch so the scenario method can read it.
            m_bHCTEnable = bHCTEnable;
            
            // Matching ignores case. A null name throws before anything is logged.
            switch(szTestCase.ToUpper())
            {
            // Each numbered scenario name maps to exactly one method. Adding a scenario needs both
            // a new label and a new method.
            case "PULLSCENARIO1":
                if (TestResult.eTestPassed != PullScenario1(Shell, test))
                    iResult = 0;
                break;
            case "PULLSCENARIO2":
                if (TestResult.eTestPassed != PullScenario2(Shell, test))
                    iResult = 0;
                break;
            case "PULLSCENARIO3":
                if (TestResult.eTestPassed != PullScenario3(Shell, test))
                    iResult = 0;
                break;
            case "PULLSCENARIO4":
                if (TestResult.eTestPassed != PullScenario4(Shell, test))
                    iResult = 0;
                break;
            case "PUSHSCENARIO1":
                if (TestResult.eTestPassed != PushScenario1(Shell, test))
                    iResult = 0;
                break;
            case "PUSHSCENARIO2":
                if (TestResult.eTestPassed != PushScenario2(Shell, test))
                    iResult = 0;
                break;
            // An unknown scenario name is only logged, and the method still returns 1.
            default:
                Shell.Log(0, "\n" + szTestCase + " is not supported by Cellphone\n");
                break;
            }
			// The return value is 1 or 0, with the same meaning as the other two dispatchers.
			return iResult;
		}
	}
}
