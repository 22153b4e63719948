/*
 * Dispatches a test case name to one of the camera's event, object property, operation timing or
 * transfer scenario checks, which are CCamera methods that each take the shell and the test case
 * info and return a TestResult. Each of the four public dispatchers does the same steps in the
 * same order. It copies bHCTEnable into m_bHCTEnable, upper-cases the name, calls the one check
 * whose label matches in full, and reduces its TestResult to 1 for Passed or 0 for any other
 * value. The flag has to be on the instance before the switch, because the checks read it from
 * there and not from an argument. A name that matches no label is written to the shell log and
 * returns 1.
 */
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
            // other than TestResult.Passed. Any other result value, not just a fail, therefore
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
                // A name such as "storefulleventauto" is upper-cased to "STOREFULLEVENTAUTO" and
                // selects this branch. ToUpper() with no argument uses the current culture's
                // casing rules, so a label matches only when the caller's letters map to these
                // capitals under that culture. StoreFullEventAuto has only this automatic label
                // here.
                case "STOREFULLEVENTAUTO":
                    // Every case follows the same pattern: one check is called, and only a result
                    // other than PASS changes retVal. Adding a case means copying this shape and
                    // keeping the break, since C# does not allow fall-through.
                    if (TestResult.Passed != StoreFullEventAuto(Shell, test))
                    {
                        // retVal is a local that is assigned at most once per call, so the value
                        // returned reflects exactly one check. The dispatcher keeps no tally
                        // across calls, and a caller running several names must combine the
                        // results itself.
                        retVal = 0;
                    }
                    // If the check throws instead of returning, control never reaches this break
                    // or the return below. The exception then goes to the caller with no 0 or 1,
                    // while m_bHCTEnable already holds the new flag.
                    break;

                // CAPTURECOMPLETEEVENTAUTO has no manual counterpart among the labels, so this is
                // the only route to CaptureCompleteEventAuto through this method.
                case "CAPTURECOMPLETEEVENTAUTO":
                    if (TestResult.Passed != CaptureCompleteEventAuto(Shell, test))
                    {
                        retVal = 0;
                    }
                    // After the break, control goes straight to the return. No other check runs in
                    // the same call, even when several event names would apply to one device.
                    break;

                // The case label and the method share the same spelling, so renaming either one
                // alone breaks the match.
                case "DEVICEINFOCHAGEDEVENTAUTO":
                    if (TestResult.Passed != DeviceInfoChagedEventAuto(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // Labels are compared by whole-string equality, so DEVICEPROPCHANGEDEVENTAUTO and
                // DEVICEPROPCHANGEDEVENTMANUAL cannot be confused despite their shared prefix.
                // Only the full suffix picks the automatic or the manual check.
                case "DEVICEPROPCHANGEDEVENTAUTO":
                    if (TestResult.Passed != DevicePropChangedEventAuto(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // Trace: "ObjectAddedEventAuto" becomes "OBJECTADDEDEVENTAUTO" and
                // ObjectAddedEventAuto runs. A Passed result leaves retVal at 1, and any other
                // result sets it to 0, so the caller never receives a value other than 1 or 0.
                case "OBJECTADDEDEVENTAUTO":
                    if (TestResult.Passed != ObjectAddedEventAuto(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "OBJECTINFOCHANGEDEVENTAUTO":
                    if (TestResult.Passed != ObjectInfoChangedEventAuto(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // STORAGEINFOCHANGEDEVENTAUTO is the last automatic label. Every label after it
                // ends in MANUAL.
                case "STORAGEINFOCHANGEDEVENTAUTO":
                    if (TestResult.Passed != StorageInfoChangedEventAuto(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // The manual labels start here. Each one calls a separate method whose name ends
                // in Manual, so the automatic and manual checks for the same event never run in
                // the same dispatch.
                case "DEVICEINFOCHAGEDEVENTMANUAL":
                    if (TestResult.Passed != DeviceInfoChagedEventManual(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DEVICEPROPCHANGEDEVENTMANUAL":
                    if (TestResult.Passed != DevicePropChangedEventManual(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // OBJECTADDEDEVENTMANUAL and OBJECTADDEDEVENTAUTO differ only in the suffix. A
                // test list must name each variant it wants to run, because one name never
                // triggers both.
                case "OBJECTADDEDEVENTMANUAL":
                    if (TestResult.Passed != ObjectAddedEventManual(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "OBJECTINFOCHANGEDEVENTMANUAL":
                    if (TestResult.Passed != ObjectInfoChangedEventManual(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // OBJECTREMOVEDEVENTMANUAL, STOREADDEDEVENTMANUAL and STOREREMOVEDEVENTMANUAL have
                // only manual labels, so the same names ending in AUTO are treated as unsupported
                // and return 1.
                case "OBJECTREMOVEDEVENTMANUAL":
                    if (TestResult.Passed != ObjectRemovedEventManual(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "STOREADDEDEVENTMANUAL":
                    if (TestResult.Passed != StoreAddedEventManual(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "STOREREMOVEDEVENTMANUAL":
                    if (TestResult.Passed != StoreRemovedEventManual(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // The log line uses szTestCase as the caller passed it, not the upper-cased copy,
                // so the log shows the original spelling and letter case.
                default:
                    // An unknown name is only logged. retVal keeps its starting value of 1, so the
                    // caller cannot tell an unsupported case from one that passed.
                    Shell.Log("\n" + szTestCase + " is not supported by Camera\n");
                    break;
            }
            // Every path through the switch reaches this return with retVal equal to 1 or 0. The
            // value alone does not say whether a check ran, so the log is the only place to see an
            // unsupported name.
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
                // Like every label in this method, this one ends in OBJPROPERTY and equals the
                // upper-cased name of the check it calls. "StorageIdObjProperty", for example,
                // becomes "STORAGEIDOBJPROPERTY" and calls StorageIDObjProperty.
                case "STORAGEIDOBJPROPERTY":
                    if (TestResult.Passed != StorageIDObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "OBJECTFORMATOBJPROPERTY":
                    if (TestResult.Passed != ObjectFormatObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PROTECTIONSTATUSOBJPROPERTY":
                    if (TestResult.Passed != ProtectionStatusObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // The label is matched whole and no trimming is done, so a name with a trailing
                // space, such as "ObjectSizeObjProperty ", does not reach ObjectSizeObjProperty
                // and is logged as unsupported.
                case "OBJECTSIZEOBJPROPERTY":
                    if (TestResult.Passed != ObjectSizeObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // ASSOCIATIONTYPEOBJPROPERTY and ASSOCIATIONDESCOBJPROPERTY each call their own
                // check. Selecting one never runs the other.
                case "ASSOCIATIONTYPEOBJPROPERTY":
                    if (TestResult.Passed != AssociationTypeObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ASSOCIATIONDESCOBJPROPERTY":
                    if (TestResult.Passed != AssociationDescObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "OBJECTFILENAMEOBJPROPERTY":
                    if (TestResult.Passed != ObjectFileNameObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // DATECREATED, DATEMODIFIED, DATEAUTHORED, DATEADDED and ORIGINALRELEASEDATE each
                // have their own label and method and share no branch. Changing the handling of
                // one leaves the others unchanged.
                case "DATECREATEDOBJPROPERTY":
                    if (TestResult.Passed != DateCreatedObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DATEMODIFIEDOBJPROPERTY":
                    if (TestResult.Passed != DateModifiedObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "KEYWORDSOBJPROPERTY":
                    if (TestResult.Passed != KeywordsObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PARENTOBJPROPERTY":
                    if (TestResult.Passed != ParentObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // PERSISUNIOBJIDOBJPROPERTY is spelled exactly as the method
                // PersisUniObjIdObjProperty, upper-cased. A test list entry must use this
                // spelling, though its letter case does not matter.
                case "PERSISUNIOBJIDOBJPROPERTY":
                    if (TestResult.Passed != PersisUniObjIdObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SYNCIDOBJPROPERTY":
                    if (TestResult.Passed != SyncIDObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // Like every branch here, PROPERTYBAGOBJPROPERTY passes Shell and test through
                // unchanged. The dispatcher adds no setup or cleanup around the check, so any
                // preparation must happen inside the check itself.
                case "PROPERTYBAGOBJPROPERTY":
                    if (TestResult.Passed != PropertyBagObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "NAMEOBJPROPERTY":
                    if (TestResult.Passed != NameObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "CREATEDBYOBJPROPERTY":
                    if (TestResult.Passed != CreatedByObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ARTISTOBJPROPERTY":
                    if (TestResult.Passed != ArtistObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DATEAUTHOREDOBJPROPERTY":
                    if (TestResult.Passed != DateAuthoredObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DESCRIPTIONOBJPROPERTY":
                    if (TestResult.Passed != DescriptionObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "URLREFERENCEOBJPROPERTY":
                    if (TestResult.Passed != URLReferenceObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "LANGUAGELOCALEOBJPROPERTY":
                    if (TestResult.Passed != LanguageLocaleObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "COPYRIGHTINFORMATIONOBJPROPERTY":
                    if (TestResult.Passed != CopyrightInformationObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SOURCEOBJPROPERTY":
                    if (TestResult.Passed != SourceObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ORIGINLOCATIONOBJPROPERTY":
                    if (TestResult.Passed != OriginLocationObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DATEADDEDOBJPROPERTY":
                    if (TestResult.Passed != DateAddedObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // The six REPSAMPLE labels differ only in their middle word, FORMAT, SIZE, HEIGHT,
                // WIDTH, DURATION and DATA. Each calls its own check.
                case "REPSAMPLEFORMATOBJPROPERTY":
                    if (TestResult.Passed != RepSampleFormatObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "REPSAMPLESIZEOBJPROPERTY":
                    if (TestResult.Passed != RepSampleSizeObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "REPSAMPLEHEIGHTOBJPROPERTY":
                    if (TestResult.Passed != RepSampleHeightObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "REPSAMPLEWIDTHOBJPROPERTY":
                    if (TestResult.Passed != RepSampleWidthObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "REPSAMPLEDURATIONOBJPROPERTY":
                    if (TestResult.Passed != RepSampleDurationObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "REPSAMPLEDATAOBJPROPERTY":
                    if (TestResult.Passed != RepSampleDataObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // WIDTHOBJPROPERTY and HEIGHTOBJPROPERTY are separate from
                // REPSAMPLEWIDTHOBJPROPERTY and REPSAMPLEHEIGHTOBJPROPERTY. Whole-string matching
                // keeps the shorter names from selecting the REPSAMPLE checks, and the reverse.
                case "WIDTHOBJPROPERTY":
                    if (TestResult.Passed != WidthObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "HEIGHTOBJPROPERTY":
                    if (TestResult.Passed != HeightObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // DURATIONOBJPROPERTY is likewise distinct from REPSAMPLEDURATIONOBJPROPERTY.
                // "Duration" alone, without the OBJPROPERTY suffix, matches neither label.
                case "DURATIONOBJPROPERTY":
                    if (TestResult.Passed != DurationObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "TRACKOBJPROPERTY":
                    if (TestResult.Passed != TrackObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GENREOBJPROPERTY":
                    if (TestResult.Passed != GenreObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "CREDITSOBJPROPERTY":
                    if (TestResult.Passed != CreditsObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "LYRICSOBJPROPERTY":
                    if (TestResult.Passed != LyricsObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SUBSCRIPTIONCONIDOBJPROPERTY":
                    if (TestResult.Passed != SubscriptionConIDObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PRODUCEDBYOBJPROPERTY":
                    if (TestResult.Passed != ProducedByObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // USECOUNTOBJPROPERTY and SKIPCOUNTOBJPROPERTY are adjacent but independent. The
                // order of labels in a string switch has no effect on which one matches.
                case "USECOUNTOBJPROPERTY":
                    if (TestResult.Passed != UseCountObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SKIPCOUNTOBJPROPERTY":
                    if (TestResult.Passed != SkipCountObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "LASTACCESSEDOBJPROPERTY":
                    if (TestResult.Passed != LastAccessedObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PARENTALRATINGOBJPROPERTY":
                    if (TestResult.Passed != ParentalRatingObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ISCROPPEDOBJPROPERTY":
                    if (TestResult.Passed != IsCroppedObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // The label uses the spelling COLOUR, as the method IsColourCorrObjProperty does.
                // An entry spelled another way matches no label and returns 1.
                case "ISCOLOURCORROBJPROPERTY":
                    if (TestResult.Passed != IsColourCorrObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "USERRATINGOBJPROPERTY":
                    if (TestResult.Passed != UserRatingObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "NONCONSUMABLEOBJPROPERTY":
                    if (TestResult.Passed != NonConsumableObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // The underscore is part of the name, so a test list entry without it falls
                // through to the default branch and is reported as passed.
                case "CORRUPT_UNPLAYABLEOBJPROPERTY":
                    if (TestResult.Passed != Corrupt_UnplayableObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "METAGENREOBJPROPERTY":
                    if (TestResult.Passed != MetaGenreObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "COMPOSEROBJPROPERTY":
                    if (TestResult.Passed != ComposerObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // EFFECTIVERATINGOBJPROPERTY, USERRATINGOBJPROPERTY and PARENTALRATINGOBJPROPERTY
                // are three separate labels. A name must give the full prefix to select one of
                // them.
                case "EFFECTIVERATINGOBJPROPERTY":
                    if (TestResult.Passed != EffectiveRatingObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SUBTITLEOBJPROPERTY":
                    if (TestResult.Passed != SubtitleObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ORIGINALRELEASEDATEOBJPROPERTY":
                    if (TestResult.Passed != OriginalReleaseDateObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // ALBUMNAMEOBJPROPERTY and ALBUMARTISTOBJPROPERTY share the ALBUM prefix, but only
                // a full match selects AlbumNameObjProperty or AlbumArtistObjProperty.
                case "ALBUMNAMEOBJPROPERTY":
                    if (TestResult.Passed != AlbumNameObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "ALBUMARTISTOBJPROPERTY":
                    if (TestResult.Passed != AlbumArtistObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "MOODOBJPROPERTY":
                    if (TestResult.Passed != MoodObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DRMSTATUSOBJPROPERTY":
                    if (TestResult.Passed != DRMStatusObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SUBDESCRIPTIONOBJPROPERTY":
                    if (TestResult.Passed != SubDescriptionObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // TOTALBITRATE, AUDIOBITRATE and VIDEOBITRATE are three distinct labels, and
                // BITRATETYPEOBJPROPERTY is a fourth. Each maps to its own check.
                case "TOTALBITRATEOBJPROPERTY":
                    if (TestResult.Passed != TotalBitRateObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "BITRATETYPEOBJPROPERTY":
                    if (TestResult.Passed != BitrateTypeObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SAMPLERATEOBJPROPERTY":
                    if (TestResult.Passed != SampleRateObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "NUMBEROFCHANNELSOBJPROPERTY":
                    if (TestResult.Passed != NumberOfChannelsObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "AUDIOBITDEPTHOBJPROPERTY":
                    if (TestResult.Passed != AudioBitDepthObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SCANTYPEOBJPROPERTY":
                    if (TestResult.Passed != ScanTypeObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // This branch calls AudioWAVECodecObjProperty. Because upper-casing removes case
                // differences, "AudioWaveCodecObjProperty" in a test list selects this check as
                // well.
                case "AUDIOWAVECODECOBJPROPERTY":
                    if (TestResult.Passed != AudioWAVECodecObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "AUDIOBITRATEOBJPROPERTY":
                    if (TestResult.Passed != AudioBitRateObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "VIDEOFOURCCCODECOBJPROPERTY":
                    if (TestResult.Passed != VideoFourCCCodecObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "VIDEOBITRATEOBJPROPERTY":
                    if (TestResult.Passed != VideoBitRateObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // FRAMESPERTHOUSANDSECONDSOBJPROPERTY still needs its full spelling, since a
                // string switch tests whole-string equality and never matches a prefix.
                case "FRAMESPERTHOUSANDSECONDSOBJPROPERTY":
                    if (TestResult.Passed != FramesPerThousandSecondsObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "KEYFRAMEDISTANCEOBJPROPERTY":
                    if (TestResult.Passed != KeyFrameDistanceObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "BUFFERSIZEOBJPROPERTY":
                    if (TestResult.Passed != BufferSizeObjProperty(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // ENCODINGQUALITYOBJPROPERTY is the last property label. Any name past this point
                // in a test list goes to the default branch unless a matching case is added above
                // it.
                case "ENCODINGQUALITYOBJPROPERTY":
                    if (TestResult.Passed != EncodingQualityObjProperty(Shell, test))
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
            // Only 1 or 0 comes back to the caller, and the value does not identify which property
            // check ran.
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
                // This is the first timing label. Each label here is the upper-cased name of the
                // method it calls, so "CloseSessionPerfOperation" in a test list selects
                // CloseSessionPerfOperation.
                case "CLOSESESSIONPERFOPERATION":
                    if (TestResult.Passed != CloseSessionPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "COPYOBJECTPERFOPERATION":
                    if (TestResult.Passed != CopyObjectPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "DELETEOBJECTPERFOPERATION":
                    if (TestResult.Passed != DeleteObjectPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // FORMATSTOREPERFOPERATION runs its check through the same pattern as the others.
                // The dispatcher does nothing before or after the call, so any device state the
                // check changes remains for the next dispatched case.
                case "FORMATSTOREPERFOPERATION":
                    if (TestResult.Passed != FormatStorePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETDEVICEINFOPERFOPERATION":
                    if (TestResult.Passed != GetDeviceInfoPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETDEVPROPDESCPERFOPERATION":
                    if (TestResult.Passed != GetDevPropDescPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETDEVPROPVALUEPERFOPERATION":
                    if (TestResult.Passed != GetDevPropValuePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETNUMOBJECTSPERFOPERATION":
                    if (TestResult.Passed != GetNumObjectsPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETOBJECTHANDLESPERFOPERATION":
                    if (TestResult.Passed != GetObjectHandlesPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // GETOBJECTINFOPERFOPERATION and GETOBJECTPERFOPERATION overlap in their text, but
                // because the switch compares whole strings, each name reaches only its own check,
                // whatever order the labels are in.
                case "GETOBJECTINFOPERFOPERATION":
                    if (TestResult.Passed != GetObjectInfoPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETOBJECTPERFOPERATION":
                    if (TestResult.Passed != GetObjectPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETPARTIALOBJECTPERFOPERATION":
                    if (TestResult.Passed != GetPartialObjectPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETSTORAGEIDSPERFOPERATION":
                    if (TestResult.Passed != GetStorageIDsPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETSTORAGEINFOPERFOPERATION":
                    if (TestResult.Passed != GetStorageInfoPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETTHUMBPERFOPERATION":
                    if (TestResult.Passed != GetThumbPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // INITIATECAPTUREPERFOPERATION and INITIATEOPENCAPTUREPERFOPERATION are separate
                // labels. The word OPEN in the name decides which of the two checks runs.
                case "INITIATECAPTUREPERFOPERATION":
                    if (TestResult.Passed != InitiateCapturePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "INITIATEOPENCAPTUREPERFOPERATION":
                    if (TestResult.Passed != InitiateOpenCapturePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "MOVEOBJECTPERFOPERATION":
                    if (TestResult.Passed != MoveObjectPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "OPENSESSIONPERFOPERATION":
                    if (TestResult.Passed != OpenSessionPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "RESETDEVICEPERFOPERATION":
                    if (TestResult.Passed != ResetDevicePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // RESETDEVPROPVALUEPERFOPERATION and RESETDEVICEPERFOPERATION are distinct. A name
                // must match one of them in full to run a check.
                case "RESETDEVPROPVALUEPERFOPERATION":
                    if (TestResult.Passed != ResetDevPropValuePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SELFTESTPERFOPERATION":
                    if (TestResult.Passed != SelfTestPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // SENDOBJECTINFOPERFOPERATION and SENDOBJECTPERFOPERATION are dispatched
                // independently. One call runs only one of them, so a test list that needs both
                // must name both.
                case "SENDOBJECTINFOPERFOPERATION":
                    if (TestResult.Passed != SendObjectInfoPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SENDOBJECTPERFOPERATION":
                    if (TestResult.Passed != SendObjectPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SETDEVPROPVALUEPERFOPERATION":
                    if (TestResult.Passed != SetDevPropValuePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SETOBJECTPROTECTIONPERFOPERATION":
                    if (TestResult.Passed != SetObjectProtectionPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "TERMINATEOPENCAPTUREPERFOPERATION":
                    if (TestResult.Passed != TerminateOpenCapturePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // The labels from here to GETINTERDEPENDENTPROPDESCPERFOPERATION cover object
                // property and reference operations. They follow the same pattern and are reached
                // only by their exact names.
                case "GETOBJECTPROPSSUPPPERFOPERATION":
                    if (TestResult.Passed != GetObjectPropsSuppPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETOBJECTPROPDESCPERFOPERATION":
                    if (TestResult.Passed != GetObjectPropDescPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETOBJECTPROPVALUEPERFOPERATION":
                    if (TestResult.Passed != GetObjectPropValuePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SETOBJECTPROPVALUEPERFOPERATION":
                    if (TestResult.Passed != SetObjectPropValuePerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETOBJECTPROPLISTPERFOPERATION":
                    if (TestResult.Passed != GetObjectPropListPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SETOBJECTPROPLISTPERFOPERATION":
                    if (TestResult.Passed != SetObjectPropListPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // SENDOBJECTPROPLISTPERFOPERATION, SETOBJECTPROPLISTPERFOPERATION and
                // GETOBJECTPROPLISTPERFOPERATION differ only in their leading verb, and each
                // selects its own check.
                case "SENDOBJECTPROPLISTPERFOPERATION":
                    if (TestResult.Passed != SendObjectPropListPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETOBJECTREFERENCESPERFOPERATION":
                    if (TestResult.Passed != GetObjectReferencesPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "SETOBJECTREFERENCESPERFOPERATION":
                    if (TestResult.Passed != SetObjectReferencesPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "GETINTERDEPENDENTPROPDESCPERFOPERATION":
                    if (TestResult.Passed != GetInterdependentPropDescPerfOperation(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                default:
                    // An unknown name is logged and returns 1, the same value as a pass.
                    Shell.Log("\n" + szTestCase + " is not supported by Camera\n");
                    break;
            }
            // If the selected timing check throws, this return is skipped and the caller sees the
            // exception rather than 0.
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
                // Trace: "PullScenario1" becomes "PULLSCENARIO1" and PullScenario1 runs. A Passed
                // result returns 1, and a Failed one returns 0.
                case "PULLSCENARIO1":
                    if (TestResult.Passed != PullScenario1(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PULLSCENARIO2":
                    if (TestResult.Passed != PullScenario2(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PULLSCENARIO3":
                    if (TestResult.Passed != PullScenario3(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // PULLSCENARIO4 is the highest pull label, so a name such as "PullScenario5" takes
                // the default branch and returns 1.
                case "PULLSCENARIO4":
                    if (TestResult.Passed != PullScenario4(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                // The push labels stop at PUSHSCENARIO2, so a third push name is logged as
                // unsupported.
                case "PUSHSCENARIO1":
                    if (TestResult.Passed != PushScenario1(Shell, test))
                    {
                        retVal = 0;
                    }
                    break;

                case "PUSHSCENARIO2":
                    if (TestResult.Passed != PushScenario2(Shell, test))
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
            // As in the other three dispatchers, one call runs at most one scenario. Running
            // several scenarios takes one call per name, and each call overwrites m_bHCTEnable
            // before its scenario starts.
            return retVal;
        }
    }
}
