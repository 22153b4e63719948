/*
 * Routes test-case names from the test harness to the MediaPlayer test methods of this class, and
 * runs one store-full negative SendObject case directly. Each of the three Run*TestCase
 * dispatchers first copies its bHCTEnable argument into the shared m_bHCTEnable field, then
 * upper-cases the name and runs at most one test method through a string switch. The called
 * method's TestResult is reduced to Passed or Failed and returned as an int, while a name with no
 * label is only logged. SendObjectNegStoreFullOperation reads m_bHCTEnable when it calls
 * MTPTestOperations.RunTestCase, so it relies on a dispatcher having set that field first.
 */
using System;
using CSShell;
using MTPUtils;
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
            // RunTestCase receives the device file name and the STOREFULL mode along with the
            // SENDOBJECT opcode, so this case is driven by that setup. m_bHCTEnable is whatever
            // the most recent Run*TestCase call stored, so that call must come first.
            int iStatus = MTPTestOperations.RunTestCase(szDevFileName, true, STOREFULL, m_bHCTEnable, MtpLib.MTP_OPCODE.MTP_OPCODE_SENDOBJECT);

            // The log line is written after the test has run, so it appears in the log whether the
            // case passed or failed.
            Shell.Log("\nMediaPlayer Send Object Neg StoreFull Operation Test \n");
            // Only an explicit FAIL status is reported as Fail. Any other value RunTestCase
            // returns, including ones besides SUCCESS, is reported as Pass.
            if (iStatus == (int)TestResult.Failed)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }



#endregion Initiate Operation Tests

        



        #region Private Methods



        /// <summary>
        /// Runs one named device-property case and returns a TestResult value as an int. A
        /// null name throws on ToUpper before any test runs.
        /// </summary>
        public int RunDevicePropertyTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // iStatus can change at most once after this, and only to Failed, because exactly one
            // switch branch runs. Its final value is Passed unless the single matched test method
            // returns anything other than Passed.
            int iStatus = (int)TestResult.Passed;

            
            // The flag is saved to the field before the switch because the property tests read it
            // from there.
            m_bHCTEnable = bHCTEnable;

            // Matching is case-insensitive only because of this ToUpper call. Keys are matched
            // exactly as spelled below, so some need a "TEST" suffix and others do not.
            switch (szTestCase.ToUpper())
            {
                // For example, "batteryLevelProperty" upper-cases to "BATTERYLEVELPROPERTY" and
                // lands here. "BatteryLevelPropertyTest" does not match, because this key has no
                // TEST suffix, so it goes to the default branch and the method returns Passed.
                case "BATTERYLEVELPROPERTY":
                    // Any result other than Pass, such as Fail or a skipped or aborted value, is
                    // recorded as FAIL.
                    if (TestResult.Passed != BatteryLevelProperty(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "BURSTINTERVALPROPERTY":
                    // The key has no TEST suffix, but the method it calls does. The key string and
                    // the method name are separate, so renaming the method leaves the name the
                    // harness must send unchanged.
                    if (TestResult.Passed != BurstIntervalPropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "BURSTNUMBERPROPERTY":
                    if (TestResult.Passed != BurstNumberPropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                // Unlike the keys before it, this one ends in TEST. Sending "CaptureDelayProperty"
                // without the suffix reaches the default branch instead and reports Passed without
                // running anything.
                case "CAPTUREDELAYPROPERTYTEST":
                    if (TestResult.Passed != CaptureDelayPropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                // This key and CONTRASTPROPERTY below also omit the TEST suffix. A harness must
                // send COMPRESSIONSETTINGPROPERTY, in any letter case, to reach
                // CompressionSettingPropertyTest.
                case "COMPRESSIONSETTINGPROPERTY":
                    if (TestResult.Passed != CompressionSettingPropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                // CONTRASTPROPERTY is the last suffix-less key. From DATETIMEPROPERTYTEST down to
                // the end of this switch, every label is exactly its method's name upper-cased.
                case "CONTRASTPROPERTY":
                    if (TestResult.Passed != ContrastPropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                // For example, "DateTimePropertyTest" upper-cases to this label. From here on, a
                // key can be derived from the method name by upper-casing it.
                case "DATETIMEPROPERTYTEST":
                    if (TestResult.Passed != DateTimePropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "DIGITALZOOMPROPERTYTEST":
                    if (TestResult.Passed != DigitalZoomPropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "EFFECTMODEPROPERTYTEST":
                    if (TestResult.Passed != EffectModePropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                // Labels are not in alphabetical order. Order has no effect on matching, because a
                // string switch compares whole values. A duplicate label is a compile error, so
                // each key maps to exactly one method.
                case "EXPOSUREPROGRAMMODEPROPERTYTEST":
                    if (TestResult.Passed != ExposureProgramModePropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                // The key matches only the full name. "EXPOSURECOMPENSATIONPROPERTY" or any other
                // prefix of it goes to the default branch.
                case "EXPOSURECOMPENSATIONPROPERTYTEST":
                    if (TestResult.Passed != ExposureCompensationPropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "EXPOSUREINDEXPROPERTYTEST":
                    if (TestResult.Passed != ExposureIndexPropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "EXPOSUREMETERINGMODEPROPERTYTEST":
                    if (TestResult.Passed != ExposureMeteringModePropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "EXPOSURETIMEPROPERTYTEST":
                    if (TestResult.Passed != ExposureTimePropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "FOCUSMODEPROPERTYTEST":
                    if (TestResult.Passed != FocusModePropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "FLASHMODEPROPERTYTEST":
                    if (TestResult.Passed != FlashModePropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "FNUMBERPROPERTYTEST":
                    if (TestResult.Passed != FNumberPropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                // The TestResult that ImageSizePropertyTest returns is used only in this
                // comparison. It is not logged or stored here, so its exact value is lost once
                // this branch has run.
                case "IMAGESIZEPROPERTYTEST":
                    if (TestResult.Passed != ImageSizePropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                // The key is spelled exactly as the harness must send it, and the method name
                // carries the same spelling.
                case "TIMELAPSENUMBERPROPERTTEST":
                    if (TestResult.Passed != TimelapseNumberPropertTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                // FocalLength, FocusDistance and FocusMeteringMode sit after the timelapse key
                // rather than next to FOCUSMODE. A new case can go anywhere in the switch without
                // changing how names are matched.
                case "FOCALLENGTHPROPERTYTEST":
                    if (TestResult.Passed != FocalLengthPropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "FOCUSDISTANCEPROPERTYTEST":
                    if (TestResult.Passed != FocusDistancePropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "FOCUSMETERINGMODEPROPERTYTEST":
                    if (TestResult.Passed != FocusMeteringModePropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "FUNCTIONALMODEPROPERTYTEST":
                    if (TestResult.Passed != FunctionalModePropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                // TIMELAPSEINTERVALPROPERTYTEST has the full "PROPERTYTEST" ending, unlike the
                // timelapse-number key above. The two keys therefore cannot be derived from each
                // other by swapping one word.
                case "TIMELAPSEINTERVALPROPERTYTEST":
                    if (TestResult.Passed != TimelapseIntervalPropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "STILLCAPTUREMODEPROPERTYTEST":
                    if (TestResult.Passed != StillCaptureModePropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "SHARPNESSPROPERTYTEST":
                    if (TestResult.Passed != SharpnessPropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                // RGBGAINPROPERTYTEST is the last mapped property. Any other property name,
                // however close to a listed key, reaches the default branch.
                case "RGBGAINPROPERTYTEST":
                    if (TestResult.Passed != RGBGainPropertyTest(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;

                // An unsupported property name is logged and the method still returns SUCCESS. A
                // caller that needs to detect an unknown case cannot rely on the returned status
                // alone.
                default:
                    // The original szTestCase is logged, not the upper-cased form. The log
                    // therefore shows the name exactly as the harness sent it, which helps spot a
                    // suffix or spelling mismatch.
                    Shell.Log(szTestCase + " is not supported by MediaPlayer\n");
                    break;
            }
            // Only the int status leaves this method. The caller cannot tell a test that ran and
            // passed from a name that matched nothing.
            return iStatus;
        }

        /// <summary>
        /// Runs one named protocol-operation case. It covers positive cases, automatic negative
        /// (NEGAUTO) cases, manual negative (NEGMANU) cases and store-full (NEGSTOREFULL) cases,
        /// all through one switch.
        /// </summary>
        public int RunOperationTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // The status starts at Passed. With one branch executed per call, a single failing
            // operation test is the only way this method returns Failed.
            int iStatus = (int)TestResult.Passed;

           
            // Stored before dispatch so that helpers such as SendObjectNegStoreFullOperation pass
            // the current flag on to RunTestCase.
            m_bHCTEnable = bHCTEnable;

            // The keys here are matched after upper-casing. Most end in "OPERATION", but the keys
            // are literal, so a caller must use each one exactly as written.
            switch (szTestCase.ToUpper())
            {

            // Each session operation runs only when it is named. This dispatcher does no
            // open-session or close-session setup around a case, so any ordering between cases
            // comes from the order in which the harness calls this method.
            case "CLOSESESSIONOPERATION":
                if (TestResult.Passed != CloseSessionOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "COPYOBJECTOPERATION":
                if (TestResult.Passed != CopyObjectOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // DeleteObject has labels in the positive, NEGAUTO and NEGMANU groups, but none in the
            // store-full group. Each label calls a different method.
            case "DELETEOBJECTOPERATION":
                if (TestResult.Passed != DeleteObjectOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "FORMATSTOREOPERATION":
                if (TestResult.Passed != FormatStoreOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // For example, "GetDeviceInfoOperation" upper-cases to "GETDEVICEINFOOPERATION" and
            // runs GetDeviceInfoOperation. "GetDeviceInfo" without the suffix falls to default and
            // returns Passed.
            case "GETDEVICEINFOOPERATION":
                if (TestResult.Passed != GetDeviceInfoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETDEVPROPDESCOPERATION":
                if (TestResult.Passed != GetDevPropDescOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETDEVPROPVALUEOPERATION":
                if (TestResult.Passed != GetDevPropValueOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETNUMOBJECTSOPERATION":
                if (TestResult.Passed != GetNumObjectsOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETOBJECTHANDLESOPERATION":
                if (TestResult.Passed != GetObjectHandlesOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETOBJECTINFOOPERATION":
                if (TestResult.Passed != GetObjectInfoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // GETOBJECTOPERATION and GETOBJECTINFOOPERATION are distinct labels. The whole string
            // must match, so neither name can reach the other's method.
            case "GETOBJECTOPERATION":
                if (TestResult.Passed != GetObjectOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETPARTIALOBJECTOPERATION":
                if (TestResult.Passed != GetPartialObjectOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // GETSTORAGEIDS has positive and NEGAUTO labels but no NEGMANU label, while
            // GETSTORAGEINFO below has all three.
            case "GETSTORAGEIDSOPERATION":
                if (TestResult.Passed != GetStorageIDsOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETSTORAGEINFOOPERATION":
                if (TestResult.Passed != GetStorageInfoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETTHUMBOPERATION":
                if (TestResult.Passed != GetThumbOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // InitiateCapture has a label in every group: positive, NEGAUTO, NEGMANU and
            // store-full. InitiateOpenCapture, SendObjectInfo and SendObject are covered the same
            // way, each group calling its own method.
            case "INITIATECAPTUREOPERATION":
                if (TestResult.Passed != InitiateCaptureOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "INITIATEOPENCAPTUREOPERATION":
                if (TestResult.Passed != InitiateOpenCaptureOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "MOVEOBJECTOPERATION":
                if (TestResult.Passed != MoveObjectOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "OPENSESSIONOPERATION":
                if (TestResult.Passed != OpenSessionOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // POWERDOWN, RESETDEVICE and GETDEVICEINFO have only positive labels here. No NEGAUTO,
            // NEGMANU or store-full name routes to a method for them.
            case "POWERDOWNOPERATION":
                if (TestResult.Passed != PowerDownOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "RESETDEVICEOPERATION":
                if (TestResult.Passed != ResetDeviceOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // RESETDEVPROPVALUE has a NEGAUTO counterpart further down, but there is no label for
            // a manual-negative variant.
            case "RESETDEVPROPVALUEOPERATION":
                if (TestResult.Passed != ResetDevPropValueOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SELFTESTOPERATION":
                if (TestResult.Passed != SelfTestOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SENDOBJECTINFOOPERATION":
                if (TestResult.Passed != SendObjectInfoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SENDOBJECTOPERATION":
                if (TestResult.Passed != SendObjectOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SETDEVPROPVALUEOPERATION":
                if (TestResult.Passed != SetDevPropValueOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SETOBJECTPROTECTIONOPERATION":
                if (TestResult.Passed != SetObjectProtectionOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "TERMINATEOPENCAPTUREOPERATION":
                if (TestResult.Passed != TerminateOpenCaptureOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // The object-property labels start here. They and the reference labels after them all
            // have NEGAUTO counterparts, but none has a NEGMANU counterpart. The counterpart of
            // this key is spelled PROPSSUPPORTED rather than PROPSSUPP.
            case "GETOBJECTPROPSSUPPOPERATION":
                if (TestResult.Passed != GetObjectPropsSuppOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETOBJECTPROPDESCOPERATION":
                if (TestResult.Passed != GetObjectPropDescOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETOBJECTPROPVALUEOPERATION":
                if (TestResult.Passed != GetObjectPropValueOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SETOBJECTPROPVALUEOPERATION":
                if (TestResult.Passed != SetObjectPropValueOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // GETOBJECTPROPLIST, SETOBJECTPROPLIST and SENDOBJECTPROPLIST are three separate keys.
            // A name shared by two of them would fail to compile, so each list operation stays
            // distinct.
            case "GETOBJECTPROPLISTOPERATION":
                if (TestResult.Passed != GetObjectPropListOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SETOBJECTPROPLISTOPERATION":
                if (TestResult.Passed != SetObjectPropListOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SENDOBJECTPROPLISTOPERATION":
                if (TestResult.Passed != SendObjectPropListOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // The reference get and set operations are separate cases. Running one does not run
            // the other, so any object they act on is arranged inside each test method, not by
            // this dispatcher.
            case "GETOBJECTREFERENCESOPERATION":
                if (TestResult.Passed != GetObjectReferencesOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SETOBJECTREFERENCESOPERATION":
                if (TestResult.Passed != SetObjectReferencesOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // This key has no "OPERATION" suffix, even though it dispatches to
            // GetInterdependentPropDescOperation. A name with the suffix added falls through to
            // the default branch.
            case "GETINTERDEPENDENTPROPDESC":
                if (TestResult.Passed != GetInterdependentPropDescOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
           // The NEGAUTO group starts here. For example, "CloseSessionNegAutoOperation"
           // upper-cases to this label, while "CloseSessionOperation" runs the positive method
           // above, so the harness runs each one by its own name.
           case "CLOSESESSIONNEGAUTOOPERATION":
                if (TestResult.Passed != CloseSessionNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "COPYOBJECTNEGAUTOOPERATION":
                if (TestResult.Passed != CopyObjectNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "DELETEOBJECTNEGAUTOOPERATION":
                if (TestResult.Passed != DeleteObjectNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "FORMATSTORENEGAUTOOPERATION":
                if (TestResult.Passed != FormatStoreNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // The NEGAUTO keys keep the positive key's operation stem and insert NEGAUTO before
            // OPERATION. GETDEVICEINFO is the positive stem that has no NEGAUTO form.
            case "GETDEVPROPDESCNEGAUTOOPERATION":
                if (TestResult.Passed != GetDevPropDescNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETDEVPROPVALUENEGAUTOOPERATION":
                if (TestResult.Passed != GetDevPropValueNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETNUMOBJECTSNEGAUTOOPERATION":
                if (TestResult.Passed != GetNumObjectsNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETOBJECTHANDLESNEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectHandlesNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETOBJECTINFONEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectInfoNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETOBJECTNEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETPARTIALOBJECTNEGAUTOOPERATION":
                if (TestResult.Passed != GetPartialObjectNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // This key exists only in the NEGAUTO group. "GetStorageIDsNegManuOperation" has no
            // label and reports Passed without running.
            case "GETSTORAGEIDSNEGAUTOOPERATION":
                if (TestResult.Passed != GetStorageIDsNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETSTORAGEINFONEGAUTOOPERATION":
                if (TestResult.Passed != GetStorageInfoNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETTHUMBNEGAUTOOPERATION":
                if (TestResult.Passed != GetThumbNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "INITIATECAPTURENEGAUTOOPERATION":
                if (TestResult.Passed != InitiateCaptureNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "INITIATEOPENCAPTURENEGAUTOOPERATION":
                if (TestResult.Passed != InitiateOpenCaptureNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "MOVEOBJECTNEGAUTOOPERATION":
                if (TestResult.Passed != MoveObjectNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // OPENSESSIONNEGAUTOOPERATION and CLOSESESSIONNEGAUTOOPERATION are the only session
            // keys outside the positive group. No manual or store-full session case is mapped.
            case "OPENSESSIONNEGAUTOOPERATION":
                if (TestResult.Passed != OpenSessionNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "RESETDEVPROPVALUENEGAUTOOPERATION":
                if (TestResult.Passed != ResetDevPropValueNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SELFTESTNEGAUTOOPERATION":
                if (TestResult.Passed != SelfTestNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SENDOBJECTINFONEGAUTOOPERATION":
                if (TestResult.Passed != SendObjectInfoNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SENDOBJECTNEGAUTOOPERATION":
                if (TestResult.Passed != SendObjectNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // SetDevPropValue has a NEGAUTO label, but GetDevPropDesc, GetDevPropValue,
            // ResetDevPropValue and SetDevPropValue have no NEGMANU labels.
            case "SETDEVPROPVALUENEGAUTOOPERATION":
                if (TestResult.Passed != SetDevPropValueNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SETOBJECTPROTECTIONNEGAUTOOPERATION":
                if (TestResult.Passed != SetObjectProtectionNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "TERMINATEOPENCAPTURENEGAUTOOPERATION":
                if (TestResult.Passed != TerminateOpenCaptureNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // The auto-negative key spells out "PROPSSUPPORTED", while the positive case above
            // uses "PROPSSUPP". Each one matches only its own spelling.
            case "GETOBJECTPROPSSUPPORTEDNEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectPropsSupportedNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETOBJECTPROPVALUENEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectPropValueNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // The object-property NEGAUTO keys are listed in a different order from their positive
            // counterparts above. Order does not matter for matching.
            case "SETOBJECTPROPVALUENEGAUTOOPERATION":
                if (TestResult.Passed != SetObjectPropValueNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETOBJECTPROPDESCNEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectPropDescNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETOBJECTPROPLISTNEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectPropListNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SETOBJECTPROPLISTNEGAUTOOPERATION":
                if (TestResult.Passed != SetObjectPropListNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SENDOBJECTPROPLISTNEGAUTOOPERATION":
                if (TestResult.Passed != SendObjectPropListNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETOBJECTREFERENCESNEGAUTOOPERATION":
                if (TestResult.Passed != GetObjectReferencesNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SETOBJECTREFERENCESNEGAUTOOPERATION":
                if (TestResult.Passed != SetObjectReferencesNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // Unlike its positive counterpart, this key includes the OPERATION suffix.
            // "GETINTERDEPENDENTPROPDESC" reaches the positive method, and only this full name
            // reaches the negative one.
            case "GETINTERDEPENDENTPROPDESCNEGAUTOOPERATION":
                if (TestResult.Passed != GetInterdependentPropDescNegAutoOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // The NEGMANU keys cover only a subset of the NEGAUTO operations. Any other operation
            // name with a NEGMANU suffix goes to the default branch.
            case "DELETEOBJECTNEGMANUOPERATION":
                // For example, "DeleteObjectNegManuOperation" upper-cases to this label.
                // "CloseSessionNegManuOperation" has no label, so it is logged and Passed is
                // returned.
                if (TestResult.Passed != DeleteObjectNegManuOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETNUMOBJECTSNEGMANUOPERATION":
                if (TestResult.Passed != GetNumObjectsNegManuOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETOBJECTHANDLESNEGMANUOPERATION":
                if (TestResult.Passed != GetObjectHandlesNegManuOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETOBJECTINFONEGMANUOPERATION":
                if (TestResult.Passed != GetObjectInfoNegManuOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETOBJECTNEGMANUOPERATION":
                if (TestResult.Passed != GetObjectNegManuOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETPARTIALOBJECTNEGMANUOPERATION":
                if (TestResult.Passed != GetPartialObjectNegManuOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // GETSTORAGEINFO is the only storage operation with a NEGMANU label. GETSTORAGEIDS has
            // none.
            case "GETSTORAGEINFONEGMANUOPERATION":
                if (TestResult.Passed != GetStorageInfoNegManuOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "GETTHUMBNEGMANUOPERATION":
                if (TestResult.Passed != GetThumbNegManuOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "INITIATECAPTURENEGMANUOPERATION":
                if (TestResult.Passed != InitiateCaptureNegManuOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "INITIATEOPENCAPTURENEGMANUOPERATION":
                if (TestResult.Passed != InitiateOpenCaptureNegManuOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // MoveObject has positive, NEGAUTO and NEGMANU labels but no store-full label, unlike
            // CopyObject, which has one.
            case "MOVEOBJECTNEGMANUOPERATION":
                if (TestResult.Passed != MoveObjectNegManuOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SENDOBJECTINFONEGMANUOPERATION":
                if (TestResult.Passed != SendObjectInfoNegManuOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SENDOBJECTNEGMANUOPERATION":
                if (TestResult.Passed != SendObjectNegManuOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // SETOBJECTPROTECTIONNEGMANUOPERATION is the last manual-negative key. After it come
            // only the store-full cases and the default branch.
            case "SETOBJECTPROTECTIONNEGMANUOPERATION":
                if (TestResult.Passed != SetObjectProtectionNegManuOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;

            // Store-full cases follow. Only the five keys listed here are mapped, and each one
            // calls the method with the matching name.
            case "COPYOBJECTNEGSTOREFULLOPERATION":
                // CopyObject, the two capture operations and the two SendObject operations are the
                // only store-full targets. "MoveObjectNegStoreFullOperation" goes to default.
                if (TestResult.Passed != CopyObjectNegStoreFullOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "INITIATECAPTURENEGSTOREFULLOPERATION":
                if (TestResult.Passed != InitiateCaptureNegStoreFullOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "INITIATEOPENCAPTURENEGSTOREFULLOPERATION":
                if (TestResult.Passed != InitiateOpenCaptureNegStoreFullOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            case "SENDOBJECTINFONEGSTOREFULLOPERATION":
                if (TestResult.Passed != SendObjectInfoNegStoreFullOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;
            // This reaches SendObjectNegStoreFullOperation, which passes m_bHCTEnable to
            // RunTestCase. Because this method assigned the field before the switch, that call
            // uses this call's bHCTEnable. Calling the method directly instead would use whatever
            // value the field already held.
            case "SENDOBJECTNEGSTOREFULLOPERATION":
                if (TestResult.Passed != SendObjectNegStoreFullOperation(Shell, test))
                    iStatus = (int)TestResult.Failed;
                break;

            // Like the other dispatchers, this branch only logs and leaves iStatus at SUCCESS, so
            // a misspelled operation name reports as passing.
            default:
                // The name is logged as received rather than upper-cased, so the message keeps the
                // caller's original letter case.
                Shell.Log(szTestCase + " is not supported by MediaPlayer\n");
                break;
            }
            // A single int is returned. The TestResult detail from the called method is reduced to
            // FAIL or SUCCESS here.
            return iStatus;
        }

        /// <summary>
        /// Runs one named transfer-scenario case and returns a TestResult value as an int.
        /// The name must be non-null because ToUpper is called on it. Unlike
        /// SendObjectNegStoreFullOperation, this returns a status code, not a TestResult.
        /// </summary>
        public int RunScenarioTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // The status starts at SUCCESS and becomes FAIL only when a matched case returns
            // something other than Pass.
            int iStatus = (int)TestResult.Passed;

            
            // This is stored before dispatch because the scenario methods read the field rather
            // than taking the flag as a parameter. Every call overwrites it, so the value from an
            // earlier run never carries over.
            m_bHCTEnable = bHCTEnable;

            // The name is upper-cased before matching, so lookup ignores case and every case label
            // below must be written in upper case to be reachable.
            switch (szTestCase.ToUpper())
            {

                // For example, "pullScenario1" upper-cases to "PULLSCENARIO1" and runs
                // PullScenario1. "PullScenario5" has no label, so it is logged and Passed is
                // returned.
                case "PULLSCENARIO1":
                    if (TestResult.Passed != PullScenario1(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "PULLSCENARIO2":
                    if (TestResult.Passed != PullScenario2(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "PULLSCENARIO3":
                    if (TestResult.Passed != PullScenario3(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                // There are four pull labels and two push labels. A pull number above 4 or a push
                // number above 2 reaches the default branch.
                case "PULLSCENARIO4":
                    if (TestResult.Passed != PullScenario4(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                // Push and pull scenarios are selected only by name. Running one does not trigger
                // another, so any order between them is set by the harness.
                case "PUSHSCENARIO1":
                    if (TestResult.Passed != PushScenario1(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                case "PUSHSCENARIO2":
                    if (TestResult.Passed != PushScenario2(Shell, test))
                        iStatus = (int)TestResult.Failed;
                    break;
                // An unknown scenario name is only logged. iStatus stays SUCCESS, so the caller
                // sees a passing status for a case that never ran.
                default:
                    // As in the other dispatchers, the raw name goes to the log and the status is
                    // left unchanged.
                    Shell.Log(szTestCase + " is not supported by MediaPlayer\n");
                    break;
            }
            // The status is Failed only when a matched scenario returned something other than
            // Passed. Otherwise it is Passed, even when no scenario ran.
            return iStatus;
        }
        #endregion Private Methods


    }
}
