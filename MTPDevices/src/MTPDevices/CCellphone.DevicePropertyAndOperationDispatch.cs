/*
 * Selects and runs a single CCellphone check from a test-case name, for three kinds of name:
 * device-property checks, operation checks and scenario checks. Each public dispatcher takes the
 * name, the shell, the test info and a flag. It records the flag in m_bHCTEnable, upper-cases the
 * name, and runs at most one check method with the same Shell and test objects. It then reduces
 * that check's TestResult to the int 1 or 0. The three dispatchers share only m_bHCTEnable and do
 * no setup or cleanup of their own, so any order between checks is up to the caller.
 */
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
            // A caller sending "batteryLevelProperty" matches here after upper-casing. A caller
            // sending "BatteryLevelPropertyTest" does not, because this label has no TEST suffix,
            // so that name reaches the default and returns 1.
            case "BATTERYLEVELPROPERTY":
                // Any TestResult other than eTestPassed counts as a failure and gives 0. Each case
                // follows this pattern.
                if (TestResult.Passed != BatteryLevelProperty(Shell, test))
                    iResult = 0;
                // C# does not let control fall through into the next case section. This break is
                // therefore required, and removing it is a compile error rather than a way to run
                // two checks in one call.
                break;
            // The labels from BATTERYLEVELPROPERTY to CONTRASTPROPERTY end in PROPERTY, but the
            // methods from here on end in PropertyTest. Callers must send the label's form, not
            // the method's name.
            case "BURSTINTERVALPROPERTY":
                // Nothing here catches exceptions. If a check throws, the exception leaves the
                // dispatcher without a 0 or 1 being returned, and m_bHCTEnable has already been
                // changed.
                if (TestResult.Passed != BurstIntervalPropertyTest(Shell, test))
                    iResult = 0;
                break;
            // Only equality with TestResult.Passed is tested. Whatever other TestResult value a
            // check returns, the dispatcher cannot tell them apart, and each becomes 0.
            case "BURSTNUMBERPROPERTY":
                if (TestResult.Passed != BurstNumberPropertyTest(Shell, test))
                    iResult = 0;
                break;
            // From here the property labels end in PROPERTYTEST. For example,
            // "CaptureDelayPropertyTest" upper-cases to "CAPTUREDELAYPROPERTYTEST" and runs
            // CaptureDelayPropertyTest, while "CaptureDelayProperty" matches nothing and returns
            // 1.
            case "CAPTUREDELAYPROPERTYTEST":
                if (TestResult.Passed != CaptureDelayPropertyTest(Shell, test))
                    iResult = 0;
                break;
            // In a C# string switch, the order of the labels does not affect which one matches.
            // Labels must be unique, or the code does not compile, so each name can select only
            // one check.
            case "COMPRESSIONSETTINGPROPERTY":
                if (TestResult.Passed != CompressionSettingPropertyTest(Shell, test))
                    iResult = 0;
                break;
            // Matching is on the whole string, not a prefix. "CONTRAST" or "CONTRASTPROPERTYTEST"
            // would not reach this case.
            case "CONTRASTPROPERTY":
                if (TestResult.Passed != ContrastPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "DATETIMEPROPERTYTEST":
                // This label's string and the method it calls are the pair this dispatcher uses
                // for this name. Changing either one changes which check runs for it.
                if (TestResult.Passed != DateTimePropertyTest(Shell, test))
                    iResult = 0;
                break;
            // Each case calls exactly one method. No other property check runs as a side effect of
            // choosing this name.
            case "DIGITALZOOMPROPERTYTEST":
                if (TestResult.Passed != DigitalZoomPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "EFFECTMODEPROPERTYTEST":
                if (TestResult.Passed != EffectModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            // EXPOSUREPROGRAMMODE comes before EXPOSURECOMPENSATION here. Since label order is
            // irrelevant to matching, the grouping can be rearranged without changing behaviour.
            case "EXPOSUREPROGRAMMODEPROPERTYTEST":
                if (TestResult.Passed != ExposureProgramModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "EXPOSURECOMPENSATIONPROPERTYTEST":
                if (TestResult.Passed != ExposureCompensationPropertyTest(Shell, test))
                    iResult = 0;
                break;
            // Four EXPOSURE labels share a prefix, but because matching is exact, a name such as
            // "EXPOSUREPROPERTYTEST" selects none of them.
            case "EXPOSUREINDEXPROPERTYTEST":
                if (TestResult.Passed != ExposureIndexPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "EXPOSUREMETERINGMODEPROPERTYTEST":
                if (TestResult.Passed != ExposureMeteringModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            // Each check receives the same Shell and test objects that the dispatcher was given.
            // The dispatcher itself does not read or change them.
            case "EXPOSURETIMEPROPERTYTEST":
                if (TestResult.Passed != ExposureTimePropertyTest(Shell, test))
                    iResult = 0;
                break;
            // FOCUSMODE and FLASHMODE sit next to each other out of alphabetical order, and this
            // has no effect on dispatch.
            case "FOCUSMODEPROPERTYTEST":
                if (TestResult.Passed != FocusModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "FLASHMODEPROPERTYTEST":
                if (TestResult.Passed != FlashModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            // ToUpper() without arguments uses the current culture's casing rules. Names made only
            // of ASCII letters give the upper-case form these labels expect under the usual
            // cultures.
            case "FNUMBERPROPERTYTEST":
                if (TestResult.Passed != FNumberPropertyTest(Shell, test))
                    iResult = 0;
                break;
            // The result of this check, like every other, is reduced to a single 0 or 1. No detail
            // of its outcome is passed back through the return value.
            case "IMAGESIZEPROPERTYTEST":
                if (TestResult.Passed != ImageSizePropertyTest(Shell, test))
                    iResult = 0;
                break;
            // The label has to match the incoming name letter for letter after upper-casing. Keep
            // it as it stands unless the callers' names change too.
            case "TIMELAPSENUMBERPROPERTTEST":
                // The method name is spelled the same way as the label, with Propert rather than
                // Property. Renaming either one means changing both the label and the call
                // together.
                if (TestResult.Passed != TimelapseNumberPropertTest(Shell, test))
                    iResult = 0;
                break;
            // The labels from here to RGBGAINPROPERTYTEST are in no sorted order. New labels can
            // be added anywhere inside the switch.
            case "FOCALLENGTHPROPERTYTEST":
                if (TestResult.Passed != FocalLengthPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "FOCUSDISTANCEPROPERTYTEST":
                if (TestResult.Passed != FocusDistancePropertyTest(Shell, test))
                    iResult = 0;
                break;
            // FOCUSMETERINGMODE is separate from both FOCUSMODE and EXPOSUREMETERINGMODE. Each of
            // the three names runs only its own method.
            case "FOCUSMETERINGMODEPROPERTYTEST":
                if (TestResult.Passed != FocusMeteringModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "FUNCTIONALMODEPROPERTYTEST":
                if (TestResult.Passed != FunctionalModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            // This interval label uses the full PROPERTYTEST ending, unlike the TIMELAPSENUMBER
            // label above. "TimelapseIntervalPropertTest" would therefore fall to the default.
            case "TIMELAPSEINTERVALPROPERTYTEST":
                if (TestResult.Passed != TimelapseIntervalPropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "STILLCAPTUREMODEPROPERTYTEST":
                if (TestResult.Passed != StillCaptureModePropertyTest(Shell, test))
                    iResult = 0;
                break;
            case "SHARPNESSPROPERTYTEST":
                if (TestResult.Passed != SharpnessPropertyTest(Shell, test))
                    iResult = 0;
                break;
            // "RgbGainPropertyTest" upper-cases to "RGBGAINPROPERTYTEST" and matches here. The
            // casing of the method name plays no part in matching.
            case "RGBGAINPROPERTYTEST":
                if (TestResult.Passed != RGBGainPropertyTest(Shell, test))
                    iResult = 0;
                break;
            // An unknown name is logged and still returns 1, so a misspelled or unsupported test
            // case is reported as passed. Callers that need to detect it must read the log.
            default:
                // The message uses szTestCase as the caller passed it, in its original casing and
                // not upper-cased, with a newline on each side. This log line is the only trace
                // that an unknown name was skipped.
                Shell.Log(0,"\n" + szTestCase
                                    + " is not supported by Cellphone\n");
                // Even the last section of a C# switch needs its break, because falling out of the
                // end of a case section is not allowed.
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
            // Each call runs one operation check and nothing else. The dispatcher opens or closes
            // no session around the check, so whatever state the check needs comes from earlier
            // calls or from the check itself.
            case "CLOSESESSIONOPERATION":
                if (TestResult.Passed != CloseSessionOperation(Shell, test))
                    iResult = 0;
                break;
            case "COPYOBJECTOPERATION":
                if (TestResult.Passed != CopyObjectOperation(Shell, test))
                    iResult = 0;
                break;
            case "DELETEOBJECTOPERATION":
                if (TestResult.Passed != DeleteObjectOperation(Shell, test))
                    iResult = 0;
                break;
            // The dispatcher adds no confirmation or guard before running this check. The name
            // alone decides whether it runs.
            case "FORMATSTOREOPERATION":
                if (TestResult.Passed != FormatStoreOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETDEVICEINFOOPERATION":
                if (TestResult.Passed != GetDeviceInfoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETDEVPROPDESCOPERATION":
                if (TestResult.Passed != GetDevPropDescOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETDEVPROPVALUEOPERATION":
                if (TestResult.Passed != GetDevPropValueOperation(Shell, test))
                    iResult = 0;
                break;
            // GETNUMOBJECTSOPERATION and GETOBJECTHANDLESOPERATION are matched as whole strings. A
            // shorter form such as "GETNUMOBJECTS" is not accepted.
            case "GETNUMOBJECTSOPERATION":
                if (TestResult.Passed != GetNumObjectsOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTHANDLESOPERATION":
                if (TestResult.Passed != GetObjectHandlesOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTINFOOPERATION":
                if (TestResult.Passed != GetObjectInfoOperation(Shell, test))
                    iResult = 0;
                break;
            // GETOBJECTOPERATION, GETOBJECTINFOOPERATION and GETPARTIALOBJECTOPERATION are three
            // separate exact names. Sending "GetObjectInfoOperation" never runs
            // GetObjectOperation.
            case "GETOBJECTOPERATION":
                if (TestResult.Passed != GetObjectOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETPARTIALOBJECTOPERATION":
                if (TestResult.Passed != GetPartialObjectOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETSTORAGEIDSOPERATION":
                if (TestResult.Passed != GetStorageIDsOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETSTORAGEINFOOPERATION":
                if (TestResult.Passed != GetStorageInfoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETTHUMBOPERATION":
                if (TestResult.Passed != GetThumbOperation(Shell, test))
                    iResult = 0;
                break;
            // INITIATECAPTURE and INITIATEOPENCAPTURE are distinct labels. Likewise,
            // TERMINATEOPENCAPTURE further down has its own case, and the dispatcher does not pair
            // these checks.
            case "INITIATECAPTUREOPERATION":
                if (TestResult.Passed != InitiateCaptureOperation(Shell, test))
                    iResult = 0;
                break;
            case "INITIATEOPENCAPTUREOPERATION":
                if (TestResult.Passed != InitiateOpenCaptureOperation(Shell, test))
                    iResult = 0;
                break;
            case "MOVEOBJECTOPERATION":
                if (TestResult.Passed != MoveObjectOperation(Shell, test))
                    iResult = 0;
                break;
            case "OPENSESSIONOPERATION":
                if (TestResult.Passed != OpenSessionOperation(Shell, test))
                    iResult = 0;
                break;
            // After this check returns, the dispatcher only sets the result and returns. It takes
            // no further action on the device, whatever state the check leaves it in.
            case "POWERDOWNOPERATION":
                if (TestResult.Passed != PowerDownOperation(Shell, test))
                    iResult = 0;
                break;
            case "RESETDEVICEOPERATION":
                if (TestResult.Passed != ResetDeviceOperation(Shell, test))
                    iResult = 0;
                break;
            case "RESETDEVPROPVALUEOPERATION":
                if (TestResult.Passed != ResetDevPropValueOperation(Shell, test))
                    iResult = 0;
                break;
            case "SELFTESTOPERATION":
                if (TestResult.Passed != SelfTestOperation(Shell, test))
                    iResult = 0;
                break;
            // SENDOBJECTINFO and SENDOBJECT are separate names. One call runs only one of them, so
            // the caller must drive any sequence between them.
            case "SENDOBJECTINFOOPERATION":
                if (TestResult.Passed != SendObjectInfoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTOPERATION":
                if (TestResult.Passed != SendObjectOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETDEVPROPVALUEOPERATION":
                if (TestResult.Passed != SetDevPropValueOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTPROTECTIONOPERATION":
                if (TestResult.Passed != SetObjectProtectionOperation(Shell, test))
                    iResult = 0;
                break;
            case "TERMINATEOPENCAPTUREOPERATION":
                if (TestResult.Passed != TerminateOpenCaptureOperation(Shell, test))
                    iResult = 0;
                break;
            // This is the shorter PROPSSUPP form. The NEGAUTO variant further down spells out
            // PROPSSUPPORTED, and each label matches only its own spelling.
            case "GETOBJECTPROPSSUPPOPERATION":
                if (TestResult.Passed != GetObjectPropsSuppOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTPROPDESCOPERATION":
                if (TestResult.Passed != GetObjectPropDescOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTPROPVALUEOPERATION":
                if (TestResult.Passed != GetObjectPropValueOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTPROPVALUEOPERATION":
                if (TestResult.Passed != SetObjectPropValueOperation(Shell, test))
                    iResult = 0;
                break;
            // The three PROPLIST labels (GET, SET and SEND) run three separate methods. Each one
            // is matched independently of the others.
            case "GETOBJECTPROPLISTOPERATION":
                if (TestResult.Passed != GetObjectPropListOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTPROPLISTOPERATION":
                if (TestResult.Passed != SetObjectPropListOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTPROPLISTOPERATION":
                if (TestResult.Passed != SendObjectPropListOperation(Shell, test))
                    iResult = 0;
                break;
            // The GETOBJECTREFERENCES and SETOBJECTREFERENCES checks are separate names. Running
            // one does not run the other.
            case "GETOBJECTREFERENCESOPERATION":
                if (TestResult.Passed != GetObjectReferencesOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTREFERENCESOPERATION":
                if (TestResult.Passed != SetObjectReferencesOperation(Shell, test))
                    iResult = 0;
                break;
            // This label does not end in OPERATION, unlike its neighbours, but the method name
            // does. Callers must send the name exactly as the label spells it, ignoring case.
            case "GETINTERDEPENDENTPROPDESC":
                if (TestResult.Passed != GetInterdependentPropDescOperation(Shell, test))
                    iResult = 0;
                break;
            // The labels from here to the default form further groups of operation checks. Each
            // one maps a single name to a single method, in the same pass/fail pattern as above.
            case "CLOSESESSIONNEGAUTOOPERATION":
                if (TestResult.Passed != CloseSessionNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            // The NEGAUTO labels put NEGAUTO just before OPERATION, matching the NegAuto methods
            // they call. For example, "CopyObjectNegAutoOperation" upper-cases to
            // "COPYOBJECTNEGAUTOOPERATION" and runs CopyObjectNegAutoOperation.
            case "COPYOBJECTNEGAUTOOPERATION":
                if (TestResult.Passed != CopyObjectNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "DELETEOBJECTNEGAUTOOPERATION":
                if (TestResult.Passed != DeleteObjectNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "FORMATSTORENEGAUTOOPERATION":
                if (TestResult.Passed != FormatStoreNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            // The NEGAUTO checks are reduced to 1 or 0 in the same way as the ordinary ones. A
            // check that returns TestResult.Passed gives 1, whatever the check's name.
            case "GETDEVPROPDESCNEGAUTOOPERATION":
                if (TestResult.Passed != GetDevPropDescNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETDEVPROPVALUENEGAUTOOPERATION":
                if (TestResult.Passed != GetDevPropValueNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETNUMOBJECTSNEGAUTOOPERATION":
                if (TestResult.Passed != GetNumObjectsNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTHANDLESNEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectHandlesNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTINFONEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectInfoNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTNEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETPARTIALOBJECTNEGAUTOOPERATION":
                if (TestResult.Passed != GetPartialObjectNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            // GETSTORAGEIDS appears both with and without NEGAUTO. These are two different names,
            // and neither one falls back to the other.
            case "GETSTORAGEIDSNEGAUTOOPERATION":
                if (TestResult.Passed != GetStorageIDsNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETSTORAGEINFONEGAUTOOPERATION":
                if (TestResult.Passed != GetStorageInfoNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETTHUMBNEGAUTOOPERATION":
                if (TestResult.Passed != GetThumbNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "INITIATECAPTURENEGAUTOOPERATION":
                if (TestResult.Passed != InitiateCaptureNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "INITIATEOPENCAPTURENEGAUTOOPERATION":
                if (TestResult.Passed != InitiateOpenCaptureNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "MOVEOBJECTNEGAUTOOPERATION":
                if (TestResult.Passed != MoveObjectNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "OPENSESSIONNEGAUTOOPERATION":
                if (TestResult.Passed != OpenSessionNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            // RESETDEVPROPVALUE has a NEGAUTO label. Its companion RESETDEVICEOPERATION has no
            // NEGAUTO label in this switch, so "RESETDEVICENEGAUTOOPERATION" reaches the default
            // and returns 1.
            case "RESETDEVPROPVALUENEGAUTOOPERATION":
                if (TestResult.Passed != ResetDevPropValueNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SELFTESTNEGAUTOOPERATION":
                if (TestResult.Passed != SelfTestNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTINFONEGAUTOOPERATION":
                if (TestResult.Passed != SendObjectInfoNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTNEGAUTOOPERATION":
                if (TestResult.Passed != SendObjectNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETDEVPROPVALUENEGAUTOOPERATION":
                if (TestResult.Passed != SetDevPropValueNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTPROTECTIONNEGAUTOOPERATION":
                if (TestResult.Passed != SetObjectProtectionNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "TERMINATEOPENCAPTURENEGAUTOOPERATION":
                if (TestResult.Passed != TerminateOpenCaptureNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            // The label spells out PROPSSUPPORTED, while the non-NEGAUTO case above uses
            // PROPSSUPP. The two names are not interchangeable.
            case "GETOBJECTPROPSSUPPORTEDNEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectPropsSupportedNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            // GETOBJECTPROPVALUE and SETOBJECTPROPVALUE have their own NEGAUTO labels, each bound
            // to a single method.
            case "GETOBJECTPROPVALUENEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectPropValueNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTPROPVALUENEGAUTOOPERATION":
                if (TestResult.Passed != SetObjectPropValueNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTPROPDESCNEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectPropDescNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTPROPLISTNEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectPropListNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTPROPLISTNEGAUTOOPERATION":
                if (TestResult.Passed != SetObjectPropListNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTPROPLISTNEGAUTOOPERATION":
                if (TestResult.Passed != SendObjectPropListNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTREFERENCESNEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectReferencesNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            case "SETOBJECTREFERENCESNEGAUTOOPERATION":
                if (TestResult.Passed != SetObjectReferencesNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            // Unlike the ordinary GETINTERDEPENDENTPROPDESC label above, this NEGAUTO label ends
            // in OPERATION. The two names differ in more than the NEGAUTO part.
            case "GETINTERDEPENDENTPROPDESCNEGAUTOOPERATION":
                if (TestResult.Passed != GetInterdependentPropDescNegAutoOperation(Shell, test))
                    iResult = 0;
                break;
            // The NEGMANU labels put NEGMANU just before OPERATION and call the NegManu methods.
            // Dispatch works exactly as for the NEGAUTO labels.
            case "DELETEOBJECTNEGMANUOPERATION":
                if (TestResult.Passed != DeleteObjectNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETNUMOBJECTSNEGMANUOPERATION":
                if (TestResult.Passed != GetNumObjectsNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTHANDLESNEGMANUOPERATION":
                if (TestResult.Passed != GetObjectHandlesNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            // Each NEGMANU name is separate from its NEGAUTO and ordinary forms.
            // "GETOBJECTINFONEGMANUOPERATION" runs only GetObjectInfoNegManuOperation.
            case "GETOBJECTINFONEGMANUOPERATION":
                if (TestResult.Passed != GetObjectInfoNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETOBJECTNEGMANUOPERATION":
                if (TestResult.Passed != GetObjectNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETPARTIALOBJECTNEGMANUOPERATION":
                if (TestResult.Passed != GetPartialObjectNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            // Only the NEGMANU names listed in this switch are accepted. Any other name built from
            // the same pattern reaches the default and returns 1.
            case "GETSTORAGEINFONEGMANUOPERATION":
                if (TestResult.Passed != GetStorageInfoNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "GETTHUMBNEGMANUOPERATION":
                if (TestResult.Passed != GetThumbNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "INITIATECAPTURENEGMANUOPERATION":
                if (TestResult.Passed != InitiateCaptureNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "INITIATEOPENCAPTURENEGMANUOPERATION":
                if (TestResult.Passed != InitiateOpenCaptureNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "MOVEOBJECTNEGMANUOPERATION":
                if (TestResult.Passed != MoveObjectNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTINFONEGMANUOPERATION":
                if (TestResult.Passed != SendObjectInfoNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTNEGMANUOPERATION":
                if (TestResult.Passed != SendObjectNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            // SETOBJECTPROTECTION has three labels in this switch: ordinary, NEGAUTO and NEGMANU.
            // Each one maps to its own method.
            case "SETOBJECTPROTECTIONNEGMANUOPERATION":
                if (TestResult.Passed != SetObjectProtectionNegManuOperation(Shell, test))
                    iResult = 0;
                break;
            // These STOREFULL cases dispatch exactly like the others. Whatever state they need on
            // the device is left to the called method.
            case "COPYOBJECTNEGSTOREFULLOPERATION":
                if (TestResult.Passed != CopyObjectNegStoreFullOperation(Shell, test))
                    iResult = 0;
                break;
            // INITIATECAPTURE also appears here in a fourth form with NEGSTOREFULL. Matching is
            // exact, so each form selects only its own check.
            case "INITIATECAPTURENEGSTOREFULLOPERATION":
                if (TestResult.Passed != InitiateCaptureNegStoreFullOperation(Shell, test))
                    iResult = 0;
                break;
            case "INITIATEOPENCAPTURENEGSTOREFULLOPERATION":
                if (TestResult.Passed != InitiateOpenCaptureNegStoreFullOperation(Shell, test))
                    iResult = 0;
                break;
            case "SENDOBJECTINFONEGSTOREFULLOPERATION":
                if (TestResult.Passed != SendObjectInfoNegStoreFullOperation(Shell, test))
                    iResult = 0;
                break;
            // This is the last operation label. A name that matches none of the labels above goes
            // to the default below.
            case "SENDOBJECTNEGSTOREFULLOPERATION":
                if (TestResult.Passed != SendObjectNegStoreFullOperation(Shell, test))
                    iResult = 0;
                break;
            // An unknown operation name is logged and returns 1, the same as in the other
            // dispatchers.
            default:
                // The message has the same text and layout as the property dispatcher's. It too
                // logs the caller's original casing of szTestCase.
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
                // A scenario check is reduced to 1 or 0 in the same way as a single property or
                // operation check.
                if (TestResult.Passed != PullScenario1(Shell, test))
                    iResult = 0;
                break;
            case "PULLSCENARIO2":
                if (TestResult.Passed != PullScenario2(Shell, test))
                    iResult = 0;
                break;
            case "PULLSCENARIO3":
                if (TestResult.Passed != PullScenario3(Shell, test))
                    iResult = 0;
                break;
            // The PULLSCENARIO labels run from 1 to 4. "PullScenario5" matches nothing and reaches
            // the default.
            case "PULLSCENARIO4":
                if (TestResult.Passed != PullScenario4(Shell, test))
                    iResult = 0;
                break;
            // PUSHSCENARIO labels are numbered separately from PULLSCENARIO labels and stop at 2,
            // so "PushScenario3" returns 1 through the default.
            case "PUSHSCENARIO1":
                if (TestResult.Passed != PushScenario1(Shell, test))
                    iResult = 0;
                break;
            case "PUSHSCENARIO2":
                if (TestResult.Passed != PushScenario2(Shell, test))
                    iResult = 0;
                break;
            // An unknown scenario name is only logged, and the method still returns 1.
            default:
                // This message is built on a single line, but its text is the same as the other
                // two dispatchers' unsupported-name message.
                Shell.Log(0, "\n" + szTestCase + " is not supported by Cellphone\n");
                // This break is required even in the last section, just as in the other two
                // switches.
                break;
            }
			// The return value is 1 or 0, with the same meaning as the other two dispatchers.
			return iResult;
		}
	}
}
