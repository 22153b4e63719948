namespace MTPDevices
{
    using CSShell;
    using System;

    public partial class CCamera : TestModule
    {
        /// <summary>
        /// Runs the named device event check and turns its TestResult into an integer, 1 for pass
        /// and 0 for anything else. The names cover both automatic and manual variants, and each
        /// manual name maps to its own method. Names are matched exactly after upper-casing, so
        /// "DEVICEINFOCHAGEDEVENTAUTO" must be spelled the same way in the test list.
        /// </summary>
        public int RunEventTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // The result starts at 1 (pass) and drops to 0 only when a check returns something
            // other than TestResult.PASS. Any other result value, not just a fail, therefore
            // counts as 0.
            int retVal = 1;
            // The flag is stored on the instance before the check runs, because the check methods
            // take only Shell and test. A later call overwrites it, so it holds the value from the
            // most recent dispatch.
            m_bHCTEnable = bHCTEnable;
            // Matching is done on the upper-cased name, so a test case name is accepted in any
            // letter case. Every case label must therefore be written in upper case, or it can
            // never match. A null name throws here, before any check runs and before a result is
            // logged.
            switch (szTestCase.ToUpper())
            {
                case "STOREFULLEVENTAUTO":
                    // Every case follows the same pattern: one check is called, and only a result
                    // other than PASS changes retVal. Adding a case means copying this shape and
                    // keeping the break, since C# does not allow fall-through.
                    if (TestResult.PASS != StoreFullEventAuto(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "CAPTURECOMPLETEEVENTAUTO":
                    if (TestResult.PASS != CaptureCompleteEventAuto(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // The case label and the method share the same spelling, so renaming either one
                // alone breaks the match.
                case "DEVICEINFOCHAGEDEVENTAUTO":
                    if (TestResult.PASS != DeviceInfoChagedEventAuto(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DEVICEPROPCHANGEDEVENTAUTO":
                    if (TestResult.PASS != DevicePropChangedEventAuto(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "OBJECTADDEDEVENTAUTO":
                    if (TestResult.PASS != ObjectAddedEventAuto(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "OBJECTINFOCHANGEDEVENTAUTO":
                    if (TestResult.PASS != ObjectInfoChangedEventAuto(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "STORAGEINFOCHANGEDEVENTAUTO":
                    if (TestResult.PASS != StorageInfoChangedEventAuto(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DEVICEINFOCHAGEDEVENTMANUAL":
                    if (TestResult.PASS != DeviceInfoChagedEventManual(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DEVICEPROPCHANGEDEVENTMANUAL":
                    if (TestResult.PASS != DevicePropChangedEventManual(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "OBJECTADDEDEVENTMANUAL":
                    if (TestResult.PASS != ObjectAddedEventManual(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "OBJECTINFOCHANGEDEVENTMANUAL":
                    if (TestResult.PASS != ObjectInfoChangedEventManual(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "OBJECTREMOVEDEVENTMANUAL":
                    if (TestResult.PASS != ObjectRemovedEventManual(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "STOREADDEDEVENTMANUAL":
                    if (TestResult.PASS != StoreAddedEventManual(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "STOREREMOVEDEVENTMANUAL":
                    if (TestResult.PASS != StoreRemovedEventManual(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                default:
                    // An unknown name is only logged. retVal keeps its starting value of 1, so the
                    // caller cannot tell an unsupported case from one that passed.
                    Shell.Log("\n" + szTestCase + " is not supported by Camera\n");
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Runs the named object property check and maps its result to 1 for pass or 0 otherwise.
        /// As in the other dispatchers, an unknown name is logged and still returns 1.
        /// </summary>
        public int RunObjectPropertyTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // The result starts at 1 and is set to 0 only when the selected check does not return
            // PASS.
            int retVal = 1;
            // The flag is stored on the instance for the check to read, since it is not passed as
            // an argument.
            m_bHCTEnable = bHCTEnable;
            // The name is upper-cased before matching, so every label below must stay fully upper
            // case, including the one with an underscore.
            switch (szTestCase.ToUpper())
            {
                case "STORAGEIDOBJPROPERTY":
                    if (TestResult.PASS != StorageIDObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "OBJECTFORMATOBJPROPERTY":
                    if (TestResult.PASS != ObjectFormatObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PROTECTIONSTATUSOBJPROPERTY":
                    if (TestResult.PASS != ProtectionStatusObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "OBJECTSIZEOBJPROPERTY":
                    if (TestResult.PASS != ObjectSizeObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ASSOCIATIONTYPEOBJPROPERTY":
                    if (TestResult.PASS != AssociationTypeObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ASSOCIATIONDESCOBJPROPERTY":
                    if (TestResult.PASS != AssociationDescObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "OBJECTFILENAMEOBJPROPERTY":
                    if (TestResult.PASS != ObjectFileNameObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DATECREATEDOBJPROPERTY":
                    if (TestResult.PASS != DateCreatedObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DATEMODIFIEDOBJPROPERTY":
                    if (TestResult.PASS != DateModifiedObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "KEYWORDSOBJPROPERTY":
                    if (TestResult.PASS != KeywordsObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PARENTOBJPROPERTY":
                    if (TestResult.PASS != ParentObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PERSISUNIOBJIDOBJPROPERTY":
                    if (TestResult.PASS != PersisUniObjIdObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SYNCIDOBJPROPERTY":
                    if (TestResult.PASS != SyncIDObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PROPERTYBAGOBJPROPERTY":
                    if (TestResult.PASS != PropertyBagObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "NAMEOBJPROPERTY":
                    if (TestResult.PASS != NameObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "CREATEDBYOBJPROPERTY":
                    if (TestResult.PASS != CreatedByObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ARTISTOBJPROPERTY":
                    if (TestResult.PASS != ArtistObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DATEAUTHOREDOBJPROPERTY":
                    if (TestResult.PASS != DateAuthoredObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DESCRIPTIONOBJPROPERTY":
                    if (TestResult.PASS != DescriptionObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "URLREFERENCEOBJPROPERTY":
                    if (TestResult.PASS != URLReferenceObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "LANGUAGELOCALEOBJPROPERTY":
                    if (TestResult.PASS != LanguageLocaleObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "COPYRIGHTINFORMATIONOBJPROPERTY":
                    if (TestResult.PASS != CopyrightInformationObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SOURCEOBJPROPERTY":
                    if (TestResult.PASS != SourceObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ORIGINLOCATIONOBJPROPERTY":
                    if (TestResult.PASS != OriginLocationObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DATEADDEDOBJPROPERTY":
                    if (TestResult.PASS != DateAddedObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "REPSAMPLEFORMATOBJPROPERTY":
                    if (TestResult.PASS != RepSampleFormatObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "REPSAMPLESIZEOBJPROPERTY":
                    if (TestResult.PASS != RepSampleSizeObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "REPSAMPLEHEIGHTOBJPROPERTY":
                    if (TestResult.PASS != RepSampleHeightObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "REPSAMPLEWIDTHOBJPROPERTY":
                    if (TestResult.PASS != RepSampleWidthObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "REPSAMPLEDURATIONOBJPROPERTY":
                    if (TestResult.PASS != RepSampleDurationObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "REPSAMPLEDATAOBJPROPERTY":
                    if (TestResult.PASS != RepSampleDataObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "WIDTHOBJPROPERTY":
                    if (TestResult.PASS != WidthObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "HEIGHTOBJPROPERTY":
                    if (TestResult.PASS != HeightObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DURATIONOBJPROPERTY":
                    if (TestResult.PASS != DurationObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "TRACKOBJPROPERTY":
                    if (TestResult.PASS != TrackObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GENREOBJPROPERTY":
                    if (TestResult.PASS != GenreObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "CREDITSOBJPROPERTY":
                    if (TestResult.PASS != CreditsObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "LYRICSOBJPROPERTY":
                    if (TestResult.PASS != LyricsObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SUBSCRIPTIONCONIDOBJPROPERTY":
                    if (TestResult.PASS != SubscriptionConIDObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PRODUCEDBYOBJPROPERTY":
                    if (TestResult.PASS != ProducedByObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "USECOUNTOBJPROPERTY":
                    if (TestResult.PASS != UseCountObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SKIPCOUNTOBJPROPERTY":
                    if (TestResult.PASS != SkipCountObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "LASTACCESSEDOBJPROPERTY":
                    if (TestResult.PASS != LastAccessedObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PARENTALRATINGOBJPROPERTY":
                    if (TestResult.PASS != ParentalRatingObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ISCROPPEDOBJPROPERTY":
                    if (TestResult.PASS != IsCroppedObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ISCOLOURCORROBJPROPERTY":
                    if (TestResult.PASS != IsColourCorrObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "USERRATINGOBJPROPERTY":
                    if (TestResult.PASS != UserRatingObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "NONCONSUMABLEOBJPROPERTY":
                    if (TestResult.PASS != NonConsumableObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // The underscore is part of the name, so a test list entry without it falls
                // through to the default branch and is reported as passed.
                case "CORRUPT_UNPLAYABLEOBJPROPERTY":
                    if (TestResult.PASS != Corrupt_UnplayableObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "METAGENREOBJPROPERTY":
                    if (TestResult.PASS != MetaGenreObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "COMPOSEROBJPROPERTY":
                    if (TestResult.PASS != ComposerObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "EFFECTIVERATINGOBJPROPERTY":
                    if (TestResult.PASS != EffectiveRatingObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SUBTITLEOBJPROPERTY":
                    if (TestResult.PASS != SubtitleObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ORIGINALRELEASEDATEOBJPROPERTY":
                    if (TestResult.PASS != OriginalReleaseDateObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ALBUMNAMEOBJPROPERTY":
                    if (TestResult.PASS != AlbumNameObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ALBUMARTISTOBJPROPERTY":
                    if (TestResult.PASS != AlbumArtistObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "MOODOBJPROPERTY":
                    if (TestResult.PASS != MoodObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DRMSTATUSOBJPROPERTY":
                    if (TestResult.PASS != DRMStatusObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SUBDESCRIPTIONOBJPROPERTY":
                    if (TestResult.PASS != SubDescriptionObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "TOTALBITRATEOBJPROPERTY":
                    if (TestResult.PASS != TotalBitRateObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "BITRATETYPEOBJPROPERTY":
                    if (TestResult.PASS != BitrateTypeObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SAMPLERATEOBJPROPERTY":
                    if (TestResult.PASS != SampleRateObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "NUMBEROFCHANNELSOBJPROPERTY":
                    if (TestResult.PASS != NumberOfChannelsObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "AUDIOBITDEPTHOBJPROPERTY":
                    if (TestResult.PASS != AudioBitDepthObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SCANTYPEOBJPROPERTY":
                    if (TestResult.PASS != ScanTypeObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "AUDIOWAVECODECOBJPROPERTY":
                    if (TestResult.PASS != AudioWAVECodecObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "AUDIOBITRATEOBJPROPERTY":
                    if (TestResult.PASS != AudioBitRateObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "VIDEOFOURCCCODECOBJPROPERTY":
                    if (TestResult.PASS != VideoFourCCCodecObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "VIDEOBITRATEOBJPROPERTY":
                    if (TestResult.PASS != VideoBitRateObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "FRAMESPERTHOUSANDSECONDSOBJPROPERTY":
                    if (TestResult.PASS != FramesPerThousandSecondsObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "KEYFRAMEDISTANCEOBJPROPERTY":
                    if (TestResult.PASS != KeyFrameDistanceObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "BUFFERSIZEOBJPROPERTY":
                    if (TestResult.PASS != BufferSizeObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ENCODINGQUALITYOBJPROPERTY":
                    if (TestResult.PASS != EncodingQualityObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                default:
                    // This returns 1 for an unknown name, so a mistyped property name in a test
                    // list shows up only in the log and not in the result.
                    Shell.Log("\n" + szTestCase + " is not supported by Camera\n");
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Runs the named operation timing check and maps its result to 1 for pass or 0 otherwise.
        /// Each name ends in PERFOPERATION and maps to the method of the same name.
        /// </summary>
        public int RunPerformenceTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // The result starts at 1 and drops to 0 only on a result other than PASS.
            int retVal = 1;
            // The flag is stored on the instance for the check to read, since it is not passed as
            // an argument.
            m_bHCTEnable = bHCTEnable;
            // Matching ignores letter case, because the name is upper-cased before the switch.
            switch (szTestCase.ToUpper())
            {
                case "CLOSESESSIONPERFOPERATION":
                    if (TestResult.PASS != CloseSessionPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "COPYOBJECTPERFOPERATION":
                    if (TestResult.PASS != CopyObjectPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DELETEOBJECTPERFOPERATION":
                    if (TestResult.PASS != DeleteObjectPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "FORMATSTOREPERFOPERATION":
                    if (TestResult.PASS != FormatStorePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETDEVICEINFOPERFOPERATION":
                    if (TestResult.PASS != GetDeviceInfoPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETDEVPROPDESCPERFOPERATION":
                    if (TestResult.PASS != GetDevPropDescPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETDEVPROPVALUEPERFOPERATION":
                    if (TestResult.PASS != GetDevPropValuePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETNUMOBJECTSPERFOPERATION":
                    if (TestResult.PASS != GetNumObjectsPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETOBJECTHANDLESPERFOPERATION":
                    if (TestResult.PASS != GetObjectHandlesPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETOBJECTINFOPERFOPERATION":
                    if (TestResult.PASS != GetObjectInfoPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETOBJECTPERFOPERATION":
                    if (TestResult.PASS != GetObjectPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETPARTIALOBJECTPERFOPERATION":
                    if (TestResult.PASS != GetPartialObjectPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETSTORAGEIDSPERFOPERATION":
                    if (TestResult.PASS != GetStorageIDsPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETSTORAGEINFOPERFOPERATION":
                    if (TestResult.PASS != GetStorageInfoPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETTHUMBPERFOPERATION":
                    if (TestResult.PASS != GetThumbPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "INITIATECAPTUREPERFOPERATION":
                    if (TestResult.PASS != InitiateCapturePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "INITIATEOPENCAPTUREPERFOPERATION":
                    if (TestResult.PASS != InitiateOpenCapturePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "MOVEOBJECTPERFOPERATION":
                    if (TestResult.PASS != MoveObjectPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "OPENSESSIONPERFOPERATION":
                    if (TestResult.PASS != OpenSessionPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "RESETDEVICEPERFOPERATION":
                    if (TestResult.PASS != ResetDevicePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "RESETDEVPROPVALUEPERFOPERATION":
                    if (TestResult.PASS != ResetDevPropValuePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SELFTESTPERFOPERATION":
                    if (TestResult.PASS != SelfTestPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SENDOBJECTINFOPERFOPERATION":
                    if (TestResult.PASS != SendObjectInfoPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SENDOBJECTPERFOPERATION":
                    if (TestResult.PASS != SendObjectPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SETDEVPROPVALUEPERFOPERATION":
                    if (TestResult.PASS != SetDevPropValuePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SETOBJECTPROTECTIONPERFOPERATION":
                    if (TestResult.PASS != SetObjectProtectionPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "TERMINATEOPENCAPTUREPERFOPERATION":
                    if (TestResult.PASS != TerminateOpenCapturePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETOBJECTPROPSSUPPPERFOPERATION":
                    if (TestResult.PASS != GetObjectPropsSuppPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETOBJECTPROPDESCPERFOPERATION":
                    if (TestResult.PASS != GetObjectPropDescPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETOBJECTPROPVALUEPERFOPERATION":
                    if (TestResult.PASS != GetObjectPropValuePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SETOBJECTPROPVALUEPERFOPERATION":
                    if (TestResult.PASS != SetObjectPropValuePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETOBJECTPROPLISTPERFOPERATION":
                    if (TestResult.PASS != GetObjectPropListPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SETOBJECTPROPLISTPERFOPERATION":
                    if (TestResult.PASS != SetObjectPropListPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SENDOBJECTPROPLISTPERFOPERATION":
                    if (TestResult.PASS != SendObjectPropListPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETOBJECTREFERENCESPERFOPERATION":
                    if (TestResult.PASS != GetObjectReferencesPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SETOBJECTREFERENCESPERFOPERATION":
                    if (TestResult.PASS != SetObjectReferencesPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETINTERDEPENDENTPROPDESCPERFOPERATION":
                    if (TestResult.PASS != GetInterdependentPropDescPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                default:
                    // An unknown name is logged and returns 1, the same value as a pass.
                    Shell.Log("\n" + szTestCase + " is not supported by Camera\n");
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Runs the named transfer scenario check and maps its result to 1 for pass or 0 otherwise.
        /// Only the four pull scenarios and the two push scenarios listed below are recognised.
        /// </summary>
        public int RunScenarioTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // The result starts at 1 and drops to 0 only on a result other than PASS.
            int retVal = 1;
            // The flag is stored on the instance for the scenario to read, since it is not passed
            // as an argument.
            m_bHCTEnable = bHCTEnable;
            // The name is upper-cased, so "pullscenario1" and "PullScenario1" both select
            // PullScenario1.
            switch (szTestCase.ToUpper())
            {
                case "PULLSCENARIO1":
                    if (TestResult.PASS != PullScenario1(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PULLSCENARIO2":
                    if (TestResult.PASS != PullScenario2(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PULLSCENARIO3":
                    if (TestResult.PASS != PullScenario3(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PULLSCENARIO4":
                    if (TestResult.PASS != PullScenario4(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PUSHSCENARIO1":
                    if (TestResult.PASS != PushScenario1(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PUSHSCENARIO2":
                    if (TestResult.PASS != PushScenario2(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                default:
                    // An unknown scenario name is logged and still returns 1, so it is counted as
                    // passed.
                    Shell.Log("\n" + szTestCase + " is not supported by Camera\n");
                    break;
            }
            return retVal;
        }
    }
}
