/*
 * Routes a test-case name to one MTP device check on CMediaPlayer, in three groups: performance
 * operations, device events and object properties. Each dispatcher builds a Hashtable from an
 * upper-cased name to a small int, upper-cases the incoming name, looks it up, and switches on
 * that int to call one check with the shell and test info it received. A name missing from the
 * table becomes -1, reaches the default branch, is logged through the shell and fails. All three
 * dispatchers write the caller's HCT flag into the shared field m_bHCTEnable first, and they can
 * be called in any order.
 */
using System;
using System.Collections;

using CSShell;
using MTPDevices;
using MTPUtils;

namespace MTPDevices
{
    public partial class CMediaPlayer : CSShell.TestModule
    {
        /// <summary>
        /// This method runs one performance check chosen by name, ignoring case, and returns the
        /// int value of TestResult.Passed or TestResult.Failed. The shell is used for logging when the
        /// name is unknown, and both the shell and the test info are passed through unchanged to
        /// the check. Only one check runs per call.
        /// </summary>
        public int RunPerformenceTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // The table is rebuilt on every call and lives only for this call, so no lookup state
            // is shared between calls. The constructor argument 76 is only an initial capacity.
            // The table holds 37 entries, keys 0 through 36, and would grow if more were added.
            // Keys are stored in upper case because the lookup below upper-cases the incoming name
            // and the Hashtable compares string keys exactly.
            Hashtable PerfOperationsHashTable = new Hashtable(76);
            // Each key is the check method's name with every letter upper-cased, and each value is
            // the case label that calls it. Hashtable.Add throws ArgumentException on a duplicate
            // key, so a new entry must use a name not already present, or every call to this
            // method will throw before any check runs. Values are boxed ints, which is why the
            // switch can unbox them with a plain (int) cast.
            PerfOperationsHashTable.Add("CLOSESESSIONPERFOPERATION", 0);
            PerfOperationsHashTable.Add("COPYOBJECTPERFOPERATION", 1);
            PerfOperationsHashTable.Add("DELETEOBJECTPERFOPERATION", 2);
            PerfOperationsHashTable.Add("FORMATSTOREPERFOPERATION", 3);
            PerfOperationsHashTable.Add("GETDEVICEINFOPERFOPERATION", 4);
            PerfOperationsHashTable.Add("GETDEVPROPDESCPERFOPERATION", 5);
            PerfOperationsHashTable.Add("GETDEVPROPVALUEPERFOPERATION", 6);
            PerfOperationsHashTable.Add("GETNUMOBJECTSPERFOPERATION", 7);
            PerfOperationsHashTable.Add("GETOBJECTHANDLESPERFOPERATION", 8);
            PerfOperationsHashTable.Add("GETOBJECTINFOPERFOPERATION", 9);
            // Matching is on the whole key, so GETOBJECTPERFOPERATION does not also catch
            // GETPARTIALOBJECTPERFOPERATION or GETOBJECTINFOPERFOPERATION. Each of those has its
            // own number and its own case.
            PerfOperationsHashTable.Add("GETOBJECTPERFOPERATION", 10);
            PerfOperationsHashTable.Add("GETPARTIALOBJECTPERFOPERATION", 11);
            PerfOperationsHashTable.Add("GETSTORAGEIDSPERFOPERATION", 12);
            PerfOperationsHashTable.Add("GETSTORAGEINFOPERFOPERATION", 13);
            PerfOperationsHashTable.Add("GETTHUMBPERFOPERATION", 14);
            PerfOperationsHashTable.Add("INITIATECAPTUREPERFOPERATION", 15);
            PerfOperationsHashTable.Add("INITIATEOPENCAPTUREPERFOPERATION", 16);
            PerfOperationsHashTable.Add("MOVEOBJECTPERFOPERATION", 17);
            PerfOperationsHashTable.Add("OPENSESSIONPERFOPERATION", 18);
            PerfOperationsHashTable.Add("RESETDEVICEPERFOPERATION", 19);
            PerfOperationsHashTable.Add("RESETDEVPROPVALUEPERFOPERATION", 20);
            PerfOperationsHashTable.Add("SELFTESTPERFOPERATION", 21);
            PerfOperationsHashTable.Add("SENDOBJECTINFOPERFOPERATION", 22);
            PerfOperationsHashTable.Add("SENDOBJECTPERFOPERATION", 23);
            PerfOperationsHashTable.Add("SETDEVPROPVALUEPERFOPERATION", 24);
            PerfOperationsHashTable.Add("SETOBJECTPROTECTIONPERFOPERATION", 25);
            PerfOperationsHashTable.Add("TERMINATEOPENCAPTUREPERFOPERATION", 26);
            // Entries 27 through 36 continue the same numbering for the object property and
            // reference operations. The switch must carry a case with the same number for each
            // one.
            PerfOperationsHashTable.Add("GETOBJECTPROPSSUPPPERFOPERATION", 27);
            PerfOperationsHashTable.Add("GETOBJECTPROPDESCPERFOPERATION", 28);
            PerfOperationsHashTable.Add("GETOBJECTPROPVALUEPERFOPERATION", 29);
            PerfOperationsHashTable.Add("SETOBJECTPROPVALUEPERFOPERATION", 30);
            PerfOperationsHashTable.Add("GETOBJECTPROPLISTPERFOPERATION", 31);
            PerfOperationsHashTable.Add("SETOBJECTPROPLISTPERFOPERATION", 32);
            PerfOperationsHashTable.Add("SENDOBJECTPROPLISTPERFOPERATION", 33);
            PerfOperationsHashTable.Add("GETOBJECTREFERENCESPERFOPERATION", 34);
            PerfOperationsHashTable.Add("SETOBJECTREFERENCESPERFOPERATION", 35);
            // To add a performance check, add a key here with the next free number (37) and a
            // matching case in the switch. A key without a case lands in default and fails, and a
            // case without a key can never be reached.
            PerfOperationsHashTable.Add("GETINTERDEPENDENTPROPDESCPERFOPERATION", 36);

            // The result starts as Passed and is only ever overwritten with Failed, so a call
            // returns Passed exactly when the chosen check returned Passed.
            int ret = (int)TestResult.Passed;
            // The flag is stored in the instance field before the check runs, so the check and
            // anything it calls can read it through m_bHCTEnable. The assignment comes before the
            // name is examined, so even an unknown name, or a null name that throws at ToUpper,
            // leaves the field set to this call's value.
            m_bHCTEnable = bHCTEnable;

            // Upper-casing makes the lookup case-insensitive. For example, "GetThumbPerfOperation"
            // and "getthumbperfoperation" both become "GETTHUMBPERFOPERATION" and map to 14. The
            // original szTestCase is kept for the log message in the default branch. A null
            // szTestCase throws NullReferenceException here.
            string szTestCaseCopy = szTestCase.ToUpper();

            // The Hashtable indexer returns null for a missing key instead of throwing. An unknown
            // name therefore becomes -1, which matches no case label and reaches default. A found
            // value is unboxed to int and selects the case; the key is looked up twice, once for
            // the null test and once for the cast.
            switch (PerfOperationsHashTable[szTestCaseCopy] == null ? -1 : (int)PerfOperationsHashTable[szTestCaseCopy])
            {
                // Every case has the same shape: call one check with the unchanged shell and test
                // info, and downgrade ret to Failed if the check's TestResult is anything other
                // than Passed.
                case 0: // CloseSessionPerfOperation
                    // The comparison is against Passed only, so any other TestResult value the
                    // check returns, not just Failed, is reported to the caller as Failed.
                    if (TestResult.Passed != CloseSessionPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 1: //CopyObjectPerfOperation
                    if (TestResult.Passed != CopyObjectPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 2: //DeleteObjectPerfOperation
                    if (TestResult.Passed != DeleteObjectPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 3: //FormatStorePerfOperation
                    if (TestResult.Passed != FormatStorePerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 4: //GetDeviceInfoPerfOperation
                    if (TestResult.Passed != GetDeviceInfoPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;

                case 5: // GetDevPropDescPerfOperation
                    if (TestResult.Passed != GetDevPropDescPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 6: // GetDevPropValuePerfOperation
                    if (TestResult.Passed != GetDevPropValuePerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 7: // GetNumObjectsPerfOperation
                    if (TestResult.Passed != GetNumObjectsPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 8: // GetObjectHandlesPerfOperation
                    if (TestResult.Passed != GetObjectHandlesPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 9: // GetObjectInfoPerfOperation
                    if (TestResult.Passed != GetObjectInfoPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;

                case 10: // GetObjectPerfOperation
                    if (TestResult.Passed != GetObjectPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 11: // GetPartialObjectPerfOperation
                    if (TestResult.Passed != GetPartialObjectPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 12: // GetStorageIDsPerfOperation
                    if (TestResult.Passed != GetStorageIDsPerfOperation(Shell, test))
                    {
                        ret = (int)TestResult.Failed;
                    }
                    break;
                case 13: // GetStorageInfoPerfOperation
                    if (TestResult.Passed != GetStorageInfoPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 14: // GetThumbPerfOperation
                    if (TestResult.Passed != GetThumbPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;

                case 15: // InitiateCapturePerfOperation
                    if (TestResult.Passed != InitiateCapturePerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 16: // InitiateOpenCapturePerfOperation
                    if (TestResult.Passed != InitiateOpenCapturePerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 17: // MoveObjectPerfOperation
                    if (TestResult.Passed != MoveObjectPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 18: // OpenSessionPerfOperation
                    if (TestResult.Passed != OpenSessionPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 19: // ResetDevicePerfOperation
                    if (TestResult.Passed != ResetDevicePerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;

                case 20: // ResetDevPropValuePerfOperation
                    if (TestResult.Passed != ResetDevPropValuePerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 21: // SelfTestPerfOperation
                    if (TestResult.Passed != SelfTestPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 22: // SendObjectInfoPerfOperation
                    if (TestResult.Passed != SendObjectInfoPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 23: // SendObjectPerfOperation
                    if (TestResult.Passed != SendObjectPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 24: // SetDevPropValuePerfOperation
                    if (TestResult.Passed != SetDevPropValuePerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;

                case 25: // SetObjectProtectionPerfOperation
                    if (TestResult.Passed != SetObjectProtectionPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 26: // TerminateOpenCapturePerfOperation
                    if (TestResult.Passed != TerminateOpenCapturePerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 27: // GetObjectPropsSuppPerfOperation
                    if (TestResult.Passed != GetObjectPropsSuppPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 28: // GetObjectPropDescPerfOperation
                    if (TestResult.Passed != GetObjectPropDescPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 29: // GetObjectPropValuePerfOperation
                    if (TestResult.Passed != GetObjectPropValuePerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;

                case 30: // SetObjectPropValuePerfOperation
                    if (TestResult.Passed != SetObjectPropValuePerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 31: // GetObjectPropListPerfOperation
                    if (TestResult.Passed != GetObjectPropListPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 32: // SetObjectPropListPerfOperation
                    if (TestResult.Passed != SetObjectPropListPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 33: // SendObjectPropListPerfOperation
                    if (TestResult.Passed != SendObjectPropListPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 34: // GetObjectReferencesPerfOperation
                    if (TestResult.Passed != GetObjectReferencesPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;

                case 35: // SetObjectReferencesPerfOperation
                    if (TestResult.Passed != SetObjectReferencesPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 36: // GetInterdependentPropDescPerfOperation
                    if (TestResult.Passed != GetInterdependentPropDescPerfOperation(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                // Reached for any name not in the table. This includes an empty string, which
                // upper-cases to itself and is not a key.
                default:
                    // The message quotes szTestCase as the caller passed it, not the upper-cased
                    // copy, so the log shows the original spelling and case.
                    Shell.Log(string.Format("{0} is not supported by MediaPlayer\n", szTestCase));
                    // An unsupported name counts as a failure rather than a skip. The caller
                    // cannot tell it apart from a check that ran and failed, except through the
                    // logged message.
                    ret = (int)TestResult.Failed;
                    break;
            }
            // Only the int form of TestResult leaves this method, and only two values are
            // possible: Passed or Failed.
            return ret;
        }
        /// <summary>
        /// Dispatches one event check by name, the same way as the performance dispatcher:
        /// case-insensitive lookup, one check per call, and any non-Passed result or unknown name
        /// returned as the int of TestResult.Failed. Names ending in Auto and names ending in
        /// Manual go through this one table. The suffix is part of the key, so the caller picks the
        /// variant by name.
        /// </summary>
        public int RunEventTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // Built fresh on each call with an initial capacity of 30 for 14 entries, keys 0
            // through 13. The same rules apply as for the performance table: keys must be upper
            // case and distinct, since Add throws on a duplicate.
            Hashtable TestCases = new Hashtable(30);
            // Keys mirror the check method names, upper-cased. For example, a caller passing
            // "ObjectAddedEventAuto" gets "OBJECTADDEDEVENTAUTO", value 4, and the call to
            // ObjectAddedEventAuto.
            TestCases.Add("STOREFULLEVENTAUTO", 0);  
            TestCases.Add("CAPTURECOMPLETEEVENTAUTO", 1);  
            TestCases.Add("DEVICEINFOCHAGEDEVENTAUTO", 2);  
            TestCases.Add("DEVICEPROPCHANGEDEVENTAUTO", 3);  
            TestCases.Add("OBJECTADDEDEVENTAUTO", 4);  
            TestCases.Add("OBJECTINFOCHANGEDEVENTAUTO", 5);  
            TestCases.Add("STORAGEINFOCHANGEDEVENTAUTO", 6);  
            // Apart from case, the key must match what callers pass letter for letter. This key
            // and the one at value 2 follow the method names DeviceInfoChagedEventManual and
            // DeviceInfoChagedEventAuto, and a name spelled any other way is not found and fails
            // in default.
            TestCases.Add("DEVICEINFOCHAGEDEVENTMANUAL", 7);  
            TestCases.Add("DEVICEPROPCHANGEDEVENTMANUAL", 8);  
            // Values 7 through 13 are the Manual variants. OBJECTREMOVED, STOREADDED and
            // STOREREMOVED exist only as Manual keys, so an Auto name for those events is not
            // found and fails.
            TestCases.Add("OBJECTADDEDEVENTMANUAL", 9);
            TestCases.Add("OBJECTINFOCHANGEDEVENTMANUAL", 10);
            TestCases.Add("OBJECTREMOVEDEVENTMANUAL", 11);
            TestCases.Add("STOREADDEDEVENTMANUAL", 12);
            TestCases.Add("STOREREMOVEDEVENTMANUAL", 13);
            // Starts as Passed, as in the other dispatchers, and changes only to Failed.
            int ret = (int)TestResult.Passed;
            // Writes the same shared field as the other two dispatchers, so whichever dispatcher
            // ran last decides the value a later check sees.
            m_bHCTEnable = bHCTEnable;

            // Case folding works as in the performance dispatcher. A null name throws here, after
            // the flag has already been stored.
            string szTestCaseCopy = szTestCase.ToUpper();

            // A missing key gives -1 and the default branch; a found key unboxes to a value from 0
            // through 13.
            switch (TestCases[szTestCaseCopy] == null ? -1 : (int)TestCases[szTestCaseCopy])
            {
                // Unlike the performance switch, these labels carry no method-name comments. The
                // mapping from number to check has to be read from the table above and the call
                // below.
                case 0:
                    // Each event check receives the same shell and test info. Its TestResult is
                    // folded to Passed or Failed exactly as in the other switches.
                    if (TestResult.Passed != StoreFullEventAuto(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 1:
                    if (TestResult.Passed != CaptureCompleteEventAuto(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 2:
                    if (TestResult.Passed != DeviceInfoChagedEventAuto(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 3:
                    if (TestResult.Passed != DevicePropChangedEventAuto(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 4:
                    if (TestResult.Passed != ObjectAddedEventAuto(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 5:
                    if (TestResult.Passed != ObjectInfoChangedEventAuto(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 6:
                    if (TestResult.Passed != StorageInfoChangedEventAuto(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 7:
                    if (TestResult.Passed != DeviceInfoChagedEventManual(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 8:
                    if (TestResult.Passed != DevicePropChangedEventManual(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 9:
                    if (TestResult.Passed != ObjectAddedEventManual(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 10:
                    if (TestResult.Passed != ObjectInfoChangedEventManual(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 11:
                    if (TestResult.Passed != ObjectRemovedEventManual(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 12:
                    if (TestResult.Passed != StoreAddedEventManual(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 13:
                    if (TestResult.Passed != StoreRemovedEventManual(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;

                // Also reached for any Auto or Manual variant that has no key in the table.
                default:
                    // The logged text names the rejected test case as given and ends in a newline.
                    Shell.Log(string.Format("{0} is not supported by MediaPlayer\n", szTestCase));
                    ret = (int)TestResult.Failed;
                    break;
            }
            // Returns Passed only when a known name was found and its event check returned Passed.
            return ret;
        }
        /// <summary>
        /// Dispatches one object property check by name, with the same lookup, flag handling and
        /// result folding as the other two dispatchers. It has the largest table: 73 names, each
        /// ending in OBJPROPERTY.
        /// </summary>
        public int RunObjectPropertyTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // Initial capacity 148 for 73 entries, keys 0 through 72, rebuilt on each call.
            // Lookups are exact on the upper-cased name, so a new property needs an upper-case key
            // and a matching case label.
            Hashtable TestCases = new Hashtable(148);
            // Each key is the property check's method name, upper-cased. For instance,
            // StorageIDObjProperty becomes STORAGEIDOBJPROPERTY and maps to 0.
            TestCases.Add("STORAGEIDOBJPROPERTY", 0);
            TestCases.Add("OBJECTFORMATOBJPROPERTY", 1);
            TestCases.Add("PROTECTIONSTATUSOBJPROPERTY", 2);
            TestCases.Add("OBJECTSIZEOBJPROPERTY", 3);
            TestCases.Add("ASSOCIATIONTYPEOBJPROPERTY", 4);
            TestCases.Add("ASSOCIATIONDESCOBJPROPERTY", 5);
            TestCases.Add("OBJECTFILENAMEOBJPROPERTY", 6);
            TestCases.Add("DATECREATEDOBJPROPERTY", 7);
            TestCases.Add("DATEMODIFIEDOBJPROPERTY", 8);
            TestCases.Add("KEYWORDSOBJPROPERTY", 9);
            TestCases.Add("PARENTOBJPROPERTY", 10);
            // Keys keep the shortened forms of their method names, such as
            // PersisUniObjIdObjProperty here, so callers must use those exact spellings, in any
            // case.
            TestCases.Add("PERSISUNIOBJIDOBJPROPERTY", 11);
            TestCases.Add("SYNCIDOBJPROPERTY", 12);
            TestCases.Add("PROPERTYBAGOBJPROPERTY", 13);
            TestCases.Add("NAMEOBJPROPERTY", 14);
            TestCases.Add("CREATEDBYOBJPROPERTY", 15);
            TestCases.Add("ARTISTOBJPROPERTY", 16);
            TestCases.Add("DATEAUTHOREDOBJPROPERTY", 17);
            TestCases.Add("DESCRIPTIONOBJPROPERTY", 18);
            TestCases.Add("URLREFERENCEOBJPROPERTY", 19);
            TestCases.Add("LANGUAGELOCALEOBJPROPERTY", 20);
            TestCases.Add("COPYRIGHTINFORMATIONOBJPROPERTY", 21);
            TestCases.Add("SOURCEOBJPROPERTY", 22);
            TestCases.Add("ORIGINLOCATIONOBJPROPERTY", 23);
            TestCases.Add("DATEADDEDOBJPROPERTY", 24);
            TestCases.Add("REPSAMPLEFORMATOBJPROPERTY", 25);
            TestCases.Add("REPSAMPLESIZEOBJPROPERTY", 26);
            TestCases.Add("REPSAMPLEHEIGHTOBJPROPERTY", 27);
            TestCases.Add("REPSAMPLEWIDTHOBJPROPERTY", 28);
            TestCases.Add("REPSAMPLEDURATIONOBJPROPERTY", 29);
            TestCases.Add("REPSAMPLEDATAOBJPROPERTY", 30);
            TestCases.Add("WIDTHOBJPROPERTY", 31);
            TestCases.Add("HEIGHTOBJPROPERTY", 32);
            TestCases.Add("DURATIONOBJPROPERTY", 33);
            TestCases.Add("TRACKOBJPROPERTY", 34);
            TestCases.Add("GENREOBJPROPERTY", 35);
            TestCases.Add("CREDITSOBJPROPERTY", 36);
            TestCases.Add("LYRICSOBJPROPERTY", 37);
            TestCases.Add("SUBSCRIPTIONCONIDOBJPROPERTY", 38);
            TestCases.Add("PRODUCEDBYOBJPROPERTY", 39);
            TestCases.Add("USECOUNTOBJPROPERTY", 40);
            TestCases.Add("SKIPCOUNTOBJPROPERTY", 41);
            TestCases.Add("LASTACCESSEDOBJPROPERTY", 42);
            TestCases.Add("PARENTALRATINGOBJPROPERTY", 43);
            TestCases.Add("ISCROPPEDOBJPROPERTY", 44);
            TestCases.Add("ISCOLOURCORROBJPROPERTY", 45);
            TestCases.Add("USERRATINGOBJPROPERTY", 46);
            TestCases.Add("NONCONSUMABLEOBJPROPERTY", 47);
            // ToUpper leaves the underscore unchanged, so a caller must include it.
            // "Corrupt_UnplayableObjProperty" matches value 48, while the same name without the
            // underscore does not.
            TestCases.Add("CORRUPT_UNPLAYABLEOBJPROPERTY", 48);
            TestCases.Add("METAGENREOBJPROPERTY", 49);
            TestCases.Add("COMPOSEROBJPROPERTY", 50);
            TestCases.Add("EFFECTIVERATINGOBJPROPERTY", 51);
            TestCases.Add("SUBTITLEOBJPROPERTY", 52);
            TestCases.Add("ORIGINALRELEASEDATEOBJPROPERTY", 53);
            TestCases.Add("ALBUMNAMEOBJPROPERTY", 54);
            TestCases.Add("ALBUMARTISTOBJPROPERTY", 55);
            TestCases.Add("MOODOBJPROPERTY", 56);
            TestCases.Add("DRMSTATUSOBJPROPERTY", 57);
            TestCases.Add("SUBDESCRIPTIONOBJPROPERTY", 58);
            TestCases.Add("TOTALBITRATEOBJPROPERTY", 59);
            TestCases.Add("BITRATETYPEOBJPROPERTY", 60);
            TestCases.Add("SAMPLERATEOBJPROPERTY", 61);
            TestCases.Add("NUMBEROFCHANNELSOBJPROPERTY", 62);
            TestCases.Add("AUDIOBITDEPTHOBJPROPERTY", 63);
            TestCases.Add("SCANTYPEOBJPROPERTY", 64);
            TestCases.Add("AUDIOWAVECODECOBJPROPERTY", 65);
            TestCases.Add("AUDIOBITRATEOBJPROPERTY", 66);
            TestCases.Add("VIDEOFOURCCCODECOBJPROPERTY", 67);
            TestCases.Add("VIDEOBITRATEOBJPROPERTY", 68);
            TestCases.Add("FRAMESPERTHOUSANDSECONDSOBJPROPERTY", 69);
            TestCases.Add("KEYFRAMEDISTANCEOBJPROPERTY", 70);
            TestCases.Add("BUFFERSIZEOBJPROPERTY", 71);
            // This is the last entry. The next free value is 73, and any key added after it also
            // needs a case 73 in the switch, or the name will be found yet still fail in default.
            TestCases.Add("ENCODINGQUALITYOBJPROPERTY", 72);

            // ret starts at Passed and is overwritten only by a non-Passed check or an unknown
            // name.
            int ret = (int)TestResult.Passed;
            // Stores the caller's flag in the shared field before any lookup, as the other
            // dispatchers do.
            m_bHCTEnable = bHCTEnable; 

            // A null name throws NullReferenceException here. An empty name upper-cases to an
            // empty string, which is not a key, and fails in default.
            string szTestCaseCopy = szTestCase.ToUpper();

            // The double lookup gives consistent results because the table is local and does not
            // change between the null test and the cast.
            switch (TestCases[szTestCaseCopy] == null ? -1 : (int)TestCases[szTestCaseCopy])
            {
                // As in the event switch, the labels carry no comments. Each number must agree
                // with the value given to the matching key above.
                case 0:
                    if (TestResult.Passed != StorageIDObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 1:
                    if (TestResult.Passed != ObjectFormatObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 2:
                    if (TestResult.Passed != ProtectionStatusObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 3:
                    if (TestResult.Passed != ObjectSizeObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 4:
                    if (TestResult.Passed != AssociationTypeObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 5:
                    if (TestResult.Passed != AssociationDescObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 6:
                    if (TestResult.Passed != ObjectFileNameObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 7:
                    if (TestResult.Passed != DateCreatedObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 8:
                    if (TestResult.Passed != DateModifiedObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 9:
                    if (TestResult.Passed != KeywordsObjProperty(Shell, test))
                    {
                        ret = (int)TestResult.Failed;
                    }
                    break;
                case 10:
                    if (TestResult.Passed != ParentObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 11:
                    if (TestResult.Passed != PersisUniObjIdObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 12:
                    if (TestResult.Passed != SyncIDObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 13:
                    if (TestResult.Passed != PropertyBagObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 14:
                    if (TestResult.Passed != NameObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 15:
                    if (TestResult.Passed != CreatedByObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 16:
                    if (TestResult.Passed != ArtistObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 17:
                    if (TestResult.Passed != DateAuthoredObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 18:
                    if (TestResult.Passed != DescriptionObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 19:
                    if (TestResult.Passed != URLReferenceObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 20:
                    if (TestResult.Passed != LanguageLocaleObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 21:
                    if (TestResult.Passed != CopyrightInformationObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 22:
                    if (TestResult.Passed != SourceObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 23:
                    if (TestResult.Passed != OriginLocationObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 24:
                    if (TestResult.Passed != DateAddedObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 25:
                    if (TestResult.Passed != RepSampleFormatObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 26:
                    if (TestResult.Passed != RepSampleSizeObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 27:
                    if (TestResult.Passed != RepSampleHeightObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 28:
                    if (TestResult.Passed != RepSampleWidthObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 29:
                    if (TestResult.Passed != RepSampleDurationObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 30:
                    if (TestResult.Passed != RepSampleDataObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                // Cases 31 through 33 route the plain WIDTH, HEIGHT and DURATION names. These are
                // distinct from the REPSAMPLE keys 27 through 29, which carry the same words with
                // a prefix.
                case 31:
                    if (TestResult.Passed != WidthObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 32:
                    if (TestResult.Passed != HeightObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 33:
                    if (TestResult.Passed != DurationObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 34:
                    if (TestResult.Passed != TrackObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 35:
                    if (TestResult.Passed != GenreObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 36:
                    if (TestResult.Passed != CreditsObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 37:
                    if (TestResult.Passed != LyricsObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 38:
                    if (TestResult.Passed != SubscriptionConIDObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 39:
                    if (TestResult.Passed != ProducedByObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 40:
                    if (TestResult.Passed != UseCountObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 41:
                    if (TestResult.Passed != SkipCountObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 42:
                    if (TestResult.Passed != LastAccessedObjProperty(Shell,test))
                        ret = (int)TestResult.Failed;
                    break;
                case 43:
                    if (TestResult.Passed != ParentalRatingObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 44:
                    if (TestResult.Passed != IsCroppedObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 45:
                    if (TestResult.Passed != IsColourCorrObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 46:
                    if (TestResult.Passed != UserRatingObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 47:
                    if (TestResult.Passed != NonConsumableObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 48:
                    if (TestResult.Passed != Corrupt_UnplayableObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 49:
                    if (TestResult.Passed != MetaGenreObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 50:
                    if (TestResult.Passed != ComposerObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 51:
                    if (TestResult.Passed != EffectiveRatingObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 52:
                    if (TestResult.Passed != SubtitleObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 53:
                    if (TestResult.Passed != OriginalReleaseDateObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 54:
                    if (TestResult.Passed != AlbumNameObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 55:
                    if (TestResult.Passed != AlbumArtistObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 56:
                    if (TestResult.Passed != MoodObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 57:
                    if (TestResult.Passed != DRMStatusObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 58:
                    if (TestResult.Passed != SubDescriptionObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 59:
                    if (TestResult.Passed != TotalBitRateObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 60:
                    if (TestResult.Passed != BitrateTypeObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 61:
                    if (TestResult.Passed != SampleRateObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 62:
                    if (TestResult.Passed != NumberOfChannelsObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 63:
                    if (TestResult.Passed != AudioBitDepthObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 64:
                    if (TestResult.Passed != ScanTypeObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 65:
                    if (TestResult.Passed != AudioWAVECodecObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 66:
                    if (TestResult.Passed != AudioBitRateObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 67:
                    if (TestResult.Passed != VideoFourCCCodecObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 68:
                    if (TestResult.Passed != VideoBitRateObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 69:
                    if (TestResult.Passed != FramesPerThousandSecondsObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 70:
                    if (TestResult.Passed != KeyFrameDistanceObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 71:
                    if (TestResult.Passed != BufferSizeObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;
                case 72:
                    if (TestResult.Passed != EncodingQualityObjProperty(Shell, test))
                        ret = (int)TestResult.Failed;
                    break;

                // Any name outside the 73 keys lands here, including a property name given without
                // the OBJPROPERTY suffix.
                default:
                    // Logs the caller's original string, not the upper-cased copy.
                    Shell.Log(string.Format("{0} is not supported by MediaPlayer\n", szTestCase));
                    // Unknown names fail rather than pass, so a caller running a list of names
                    // sees every unsupported one as a failure.
                    ret = (int)TestResult.Failed;
                    break;
            }
            // Returns the int of Passed or Failed; no other value is possible from this method.
            return ret;
        }

    }
}
