/*
 * Maps a test-case name to one object-property check on CCellphone and turns that check's
 * TestResult into an integer status. RunObjectPropertyTestCase first stores the HCT flag in
 * m_bHCTEnable, then upper-cases the name and switches on it. A matching label calls its check
 * once, handing on the same Shell and test objects. A result equal to TestResult.Passed breaks out
 * to the shared return of 1, and any other result jumps to the TESTCASE_FAILED label, which
 * returns 0. A name with no label is logged through Shell.Log and also returns 1. The stored flag
 * stays set after the call whichever branch ran, and an exception from a check leaves the method
 * without reaching either return.
 */
using System;
using CSShell;
using MTPDevices;
using MTPUtils;
using MTPHelperLibrary;

namespace MTPDevices
{
    public partial class CCellphone : TestModule
    {
        /// <summary>
        /// Runs one object-property test case chosen by name. It uses the same return rule as the
        /// other dispatchers: 1 on Pass or on an unknown name, and 0 only when a known check does
        /// not pass. The list of names here is separate from the performance and event lists, so a
        /// name is recognised only by the dispatcher that holds its label.
        /// </summary>
        public int RunObjectPropertyTestCase(string szTestCase, TestShell Shell, TestCaseInfo test, bool bHCTEnable)
        {
            // The HCT flag is stored on the instance before dispatch so the property check reads
            // the value passed on this call.
            m_bHCTEnable = bHCTEnable;
            // The name is upper-cased before matching, so the lookup ignores case. Labels with
            // underscores, such as CORRUPT_UNPLAYABLEOBJPROPERTY, must keep the underscore in the
            // name callers send. A null name throws here.
            switch (szTestCase.ToUpper())
            {
                // For example, "storageIdObjProperty" and "StorageIDObjProperty" both become
                // STORAGEIDOBJPROPERTY and reach this case. "StorageIDProperty" does not, because
                // a switch on a string compares the whole text, not a prefix.
                case "STORAGEIDOBJPROPERTY":
                    {
                        #region "StorageIDObjProperty"
                        // Only an exact TestResult.Passed keeps the 1 return. Any other result jumps
                        // to the shared 0 return.
                        if (TestResult.Passed == StorageIDObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            // Jumping here skips "return 1". Every property case depends on this
                            // jump to report a failure, so a new case that only breaks would turn
                            // every failure into a pass.
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        // Only a passing check reaches this break, because the else branch has
                        // already left by goto. Leaving the switch here leads straight to the
                        // return of 1 after it.
                        break;
                    }
                // Each case passes Shell and test through as received. Neither szTestCase nor
                // bHCTEnable is handed to the check as an argument; the only place this method
                // puts the flag is m_bHCTEnable.
                case "OBJECTFORMATOBJPROPERTY":
                    {
                        #region "ObjectFormatObjProperty"
                        // TestResult.Passed is on the left of ==, and the check's return value is
                        // compared once and then discarded. The caller never learns which non-pass
                        // value came back, only the 0 returned at the end.
                        if (TestResult.Passed == ObjectFormatObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            // C# allows a goto from inside a switch section to a label in the
                            // enclosing block. The jump ends the switch at once, so nothing after
                            // this case runs before the return of 0.
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        // C# does not let one case section fall into the next, so each section
                        // needs this break or the goto as its last reachable statement. Removing
                        // it gives a compile error, not a silent fall-through.
                        break;
                    }
                // Labels are compared as whole strings, so the order of the cases has no effect on
                // which one runs. A new property can go anywhere in the switch, but C# rejects a
                // second case with the same text at compile time.
                case "PROTECTIONSTATUSOBJPROPERTY":
                    {
                        #region "ProtectionStatusObjProperty"
                        // The then-block is empty, so a pass does nothing inside the case. All
                        // pass handling happens after the switch.
                        if (TestResult.Passed == ProtectionStatusObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            // Every non-pass result takes this same jump, whatever TestResult
                            // value it is. No code here treats one kind of failure differently
                            // from another.
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // ToUpper changes only letter case and trims nothing. " ObjectSizeObjProperty"
                // with a leading space therefore fails to match this label and goes to the default
                // branch.
                case "OBJECTSIZEOBJPROPERTY":
                    {
                        #region "ObjectSizeObjProperty"
                        // ObjectSizeObjProperty is called only when this exact label matched. No
                        // other check runs before or after it in the same call.
                        if (TestResult.Passed == ObjectSizeObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // ASSOCIATIONTYPEOBJPROPERTY and the next label, ASSOCIATIONDESCOBJPROPERTY, share
                // a prefix but are different strings. Each caller name reaches only its own check.
                case "ASSOCIATIONTYPEOBJPROPERTY":
                    {
                        #region "AssociationTypeObjProperty"
                        if (TestResult.Passed == AssociationTypeObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // Callers must send the short "Desc" form. "AssociationDescriptionObjProperty"
                // upper-cases to a string with no label and returns 1 from the default branch.
                case "ASSOCIATIONDESCOBJPROPERTY":
                    {
                        #region "AssociationDescObjProperty"
                        if (TestResult.Passed == AssociationDescObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // OBJECTFILENAMEOBJPROPERTY ends with the same letters as NAMEOBJPROPERTY further
                // down. Because whole strings are compared, "ObjectFileNameObjProperty" never runs
                // NameObjProperty.
                case "OBJECTFILENAMEOBJPROPERTY":
                    {
                        #region "ObjectFileNameObjProperty"
                        if (TestResult.Passed == ObjectFileNameObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // DATECREATEDOBJPROPERTY, DATEMODIFIEDOBJPROPERTY, DATEAUTHOREDOBJPROPERTY and
                // DATEADDEDOBJPROPERTY begin alike, but each goes to its own check. A name such as
                // "DateObjProperty" matches none of them.
                case "DATECREATEDOBJPROPERTY":
                    {
                        #region "DateCreatedObjProperty"
                        if (TestResult.Passed == DateCreatedObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The ending MODIFIED is part of the label, so "DateModifiedObjProperty" reaches
                // this check and "DateModifyObjProperty" does not.
                case "DATEMODIFIEDOBJPROPERTY":
                    {
                        #region "DateModifiedObjProperty"
                        if (TestResult.Passed == DateModifiedObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The label uses the plural. "KeywordObjProperty" upper-cases to
                // KEYWORDOBJPROPERTY, which has no label here.
                case "KEYWORDSOBJPROPERTY":
                    {
                        #region "KeywordsObjProperty"
                        if (TestResult.Passed == KeywordsObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // PARENTOBJPROPERTY and PARENTALRATINGOBJPROPERTY start with the same six letters.
                // "ParentObjProperty" runs only ParentObjProperty, and "ParentalRatingObjProperty"
                // runs only its own check.
                case "PARENTOBJPROPERTY":
                    {
                        #region "ParentObjProperty"
                        if (TestResult.Passed == ParentObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The label keeps the spelling PERSISUNIOBJID exactly as the method name has it.
                // Any other spelling of that part reaches the default branch.
                case "PERSISUNIOBJIDOBJPROPERTY":
                    {
                        #region "PersisUniObjIdObjProperty"
                        if (TestResult.Passed == PersisUniObjIdObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // "SyncIdObjProperty" and "SyncIDObjProperty" both upper-case to this label, so
                // callers can capitalise "Id" either way.
                case "SYNCIDOBJPROPERTY":
                    {
                        #region "SyncIDObjProperty"
                        if (TestResult.Passed == SyncIDObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The name must arrive as one word. "Property BagObjProperty" keeps its space
                // after upper-casing and matches nothing.
                case "PROPERTYBAGOBJPROPERTY":
                    {
                        #region "PropertyBagObjProperty"
                        if (TestResult.Passed == PropertyBagObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // NAMEOBJPROPERTY matches only the bare name. It is not reached by
                // ALBUMNAMEOBJPROPERTY or OBJECTFILENAMEOBJPROPERTY, even though both contain it.
                case "NAMEOBJPROPERTY":
                    {
                        #region "NameObjProperty"
                        if (TestResult.Passed == NameObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // CREATEDBYOBJPROPERTY is a different string from DATECREATEDOBJPROPERTY above.
                // The word order in the caller's name decides which check runs.
                case "CREATEDBYOBJPROPERTY":
                    {
                        #region "CreatedByObjProperty"
                        if (TestResult.Passed == CreatedByObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // ARTISTOBJPROPERTY and ALBUMARTISTOBJPROPERTY are separate cases. One call
                // dispatches exactly one check, so a result from one never affects the return for
                // the other.
                case "ARTISTOBJPROPERTY":
                    {
                        #region "ArtistObjProperty"
                        if (TestResult.Passed == ArtistObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // DATEAUTHOREDOBJPROPERTY gets the same Shell and test as every other case. No
                // per-property arguments are built anywhere in this method.
                case "DATEAUTHOREDOBJPROPERTY":
                    {
                        #region "DateAuthoredObjProperty"
                        if (TestResult.Passed == DateAuthoredObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // DESCRIPTIONOBJPROPERTY is a different string from SUBDESCRIPTIONOBJPROPERTY
                // further down. A caller must include the Sub prefix to reach that other check.
                case "DESCRIPTIONOBJPROPERTY":
                    {
                        #region "DescriptionObjProperty"
                        if (TestResult.Passed == DescriptionObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // Any capitalisation of "UrlReferenceObjProperty" reaches this case, because the
                // acronym is upper-cased along with the rest of the name.
                case "URLREFERENCEOBJPROPERTY":
                    {
                        #region "URLReferenceObjProperty"
                        if (TestResult.Passed == URLReferenceObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The label joins both words. "LanguageObjProperty" or "LocaleObjProperty" on its
                // own has no label.
                case "LANGUAGELOCALEOBJPROPERTY":
                    {
                        #region "LanguageLocaleObjProperty"
                        if (TestResult.Passed == LanguageLocaleObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "COPYRIGHTINFORMATIONOBJPROPERTY":
                    {
                        #region "CopyrightInformationObjProperty"
                        if (TestResult.Passed == CopyrightInformationObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // SOURCEOBJPROPERTY matches only its exact text. The later label
                // ORIGINLOCATIONOBJPROPERTY has no link to it in this switch.
                case "SOURCEOBJPROPERTY":
                    {
                        #region "SourceObjProperty"
                        if (TestResult.Passed == SourceObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "ORIGINLOCATIONOBJPROPERTY":
                    {
                        #region "OriginLocationObjProperty"
                        // OriginLocationObjProperty's result is tested the same way as every other
                        // check's. No case here accepts any non-pass result as good enough.
                        if (TestResult.Passed == OriginLocationObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // DATEADDEDOBJPROPERTY is the last label that starts with DATE.
                // ORIGINALRELEASEDATEOBJPROPERTY puts the word at the end, and callers must use
                // that order.
                case "DATEADDEDOBJPROPERTY":
                    {
                        #region "DateAddedObjProperty"
                        if (TestResult.Passed == DateAddedObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // REPSAMPLEFORMAT, SIZE, HEIGHT, WIDTH, DURATION and DATA are six separate labels.
                // Only the one whose full text matches runs, and no label runs all six.
                case "REPSAMPLEFORMATOBJPROPERTY":
                    {
                        #region "RepSampleFormatObjProperty"
                        if (TestResult.Passed == RepSampleFormatObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "REPSAMPLESIZEOBJPROPERTY":
                    {
                        #region "RepSampleSizeObjProperty"
                        if (TestResult.Passed == RepSampleSizeObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "REPSAMPLEHEIGHTOBJPROPERTY":
                    {
                        #region "RepSampleHeightObjProperty"
                        if (TestResult.Passed == RepSampleHeightObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // REPSAMPLEWIDTHOBJPROPERTY differs from WIDTHOBJPROPERTY below only by its
                // prefix. The two names call different checks.
                case "REPSAMPLEWIDTHOBJPROPERTY":
                    {
                        #region "RepSampleWidthObjProperty"
                        if (TestResult.Passed == RepSampleWidthObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "REPSAMPLEDURATIONOBJPROPERTY":
                    {
                        #region "RepSampleDurationObjProperty"
                        if (TestResult.Passed == RepSampleDurationObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // A name with no suffix, such as "RepSampleObjProperty", matches none of the six
                // RepSample labels and goes to the default branch.
                case "REPSAMPLEDATAOBJPROPERTY":
                    {
                        #region "RepSampleDataObjProperty"
                        if (TestResult.Passed == RepSampleDataObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // WIDTHOBJPROPERTY and HEIGHTOBJPROPERTY below are separate single-word labels. A
                // caller wanting both must call this method twice, once per name, and gets one
                // integer from each call.
                case "WIDTHOBJPROPERTY":
                    {
                        #region "WidthObjProperty"
                        if (TestResult.Passed == WidthObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "HEIGHTOBJPROPERTY":
                    {
                        #region "HeightObjProperty"
                        if (TestResult.Passed == HeightObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // DURATIONOBJPROPERTY matches only the bare word. REPSAMPLEDURATIONOBJPROPERTY
                // above runs a different check.
                case "DURATIONOBJPROPERTY":
                    {
                        #region "DurationObjProperty"
                        if (TestResult.Passed == DurationObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The label uses the singular. "TracksObjProperty" would reach the default branch.
                case "TRACKOBJPROPERTY":
                    {
                        #region "TrackObjProperty"
                        if (TestResult.Passed == TrackObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // GENREOBJPROPERTY and METAGENREOBJPROPERTY further down are separate labels. The
                // Meta prefix must be present in the caller's name to reach that other check.
                case "GENREOBJPROPERTY":
                    {
                        #region "GenreObjProperty"
                        if (TestResult.Passed == GenreObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "CREDITSOBJPROPERTY":
                    {
                        #region "CreditsObjProperty"
                        if (TestResult.Passed == CreditsObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "LYRICSOBJPROPERTY":
                    {
                        #region "LyricsObjProperty"
                        if (TestResult.Passed == LyricsObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // Callers must send the short ConID part as it stands. There is no longer alias
                // for this label.
                case "SUBSCRIPTIONCONIDOBJPROPERTY":
                    {
                        #region "SubscriptionConIDObjProperty"
                        if (TestResult.Passed == SubscriptionConIDObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // PRODUCEDBYOBJPROPERTY, like CREATEDBYOBJPROPERTY, ends its word pair with BY,
                // and the full pair is required.
                case "PRODUCEDBYOBJPROPERTY":
                    {
                        #region "ProducedByObjProperty"
                        if (TestResult.Passed == ProducedByObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // USECOUNTOBJPROPERTY and SKIPCOUNTOBJPROPERTY below share the COUNT ending. Each
                // maps to its own check, and neither accepts a bare "CountObjProperty".
                case "USECOUNTOBJPROPERTY":
                    {
                        #region "UseCountObjProperty"
                        if (TestResult.Passed == UseCountObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "SKIPCOUNTOBJPROPERTY":
                    {
                        #region "SkipCountObjProperty"
                        if (TestResult.Passed == SkipCountObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The label needs the past tense ACCESSED with its double S.
                // "LastAccessObjProperty" is unsupported.
                case "LASTACCESSEDOBJPROPERTY":
                    {
                        #region "LastAccessedObjProperty"
                        if (TestResult.Passed == LastAccessedObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // PARENTALRATINGOBJPROPERTY, USERRATINGOBJPROPERTY and EFFECTIVERATINGOBJPROPERTY
                // all end in RATINGOBJPROPERTY. Whole-string matching keeps the three apart.
                case "PARENTALRATINGOBJPROPERTY":
                    {
                        #region "ParentalRatingObjProperty"
                        if (TestResult.Passed == ParentalRatingObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The IS prefix is part of the label. "CroppedObjProperty" on its own is
                // unsupported.
                case "ISCROPPEDOBJPROPERTY":
                    {
                        #region "IsCroppedObjProperty"
                        if (TestResult.Passed == IsCroppedObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The label spells COLOUR with a U. A name written with COLOR upper-cases to
                // ISCOLORCORROBJPROPERTY, finds no label and returns 1 as unsupported.
                case "ISCOLOURCORROBJPROPERTY":
                    {
                        #region "IsColourCorrObjProperty"
                        if (TestResult.Passed == IsColourCorrObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "USERRATINGOBJPROPERTY":
                    {
                        #region "UserRatingObjProperty"
                        if (TestResult.Passed == UserRatingObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // A hyphenated caller name such as "Non-ConsumableObjProperty" keeps its hyphen
                // after upper-casing and goes to the default branch.
                case "NONCONSUMABLEOBJPROPERTY":
                    {
                        #region "NonConsumableObjProperty"
                        if (TestResult.Passed == NonConsumableObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // This is the only label with an underscore. Upper-casing does not remove it, so a
                // caller name without the underscore reaches the default branch and is treated as
                // unsupported.
                case "CORRUPT_UNPLAYABLEOBJPROPERTY":
                    {
                        #region "Corrupt_UnplayableObjProperty"
                        // The method name keeps the underscore too, so the label, the region name
                        // and the call all carry the same text.
                        if (TestResult.Passed == Corrupt_UnplayableObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            // A failing Corrupt_Unplayable check uses the same jump as every other
                            // case. It has no return value of its own.
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "METAGENREOBJPROPERTY":
                    {
                        #region "MetaGenreObjProperty"
                        if (TestResult.Passed == MetaGenreObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "COMPOSEROBJPROPERTY":
                    {
                        #region "ComposerObjProperty"
                        if (TestResult.Passed == ComposerObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "EFFECTIVERATINGOBJPROPERTY":
                    {
                        #region "EffectiveRatingObjProperty"
                        if (TestResult.Passed == EffectiveRatingObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // SUBTITLEOBJPROPERTY shares only the SUB start with SUBDESCRIPTIONOBJPROPERTY and
                // SUBSCRIPTIONCONIDOBJPROPERTY. Each of the three needs its full name.
                case "SUBTITLEOBJPROPERTY":
                    {
                        #region "SubtitleObjProperty"
                        if (TestResult.Passed == SubtitleObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // This is the one date label with DATE at the end. "ReleaseDateObjProperty"
                // without Original does not match it.
                case "ORIGINALRELEASEDATEOBJPROPERTY":
                    {
                        #region "OriginalReleaseDateObjProperty"
                        if (TestResult.Passed == OriginalReleaseDateObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // ALBUMNAMEOBJPROPERTY and ALBUMARTISTOBJPROPERTY below share ALBUM, and the
                // caller's suffix chooses between them. Neither is reached by the bare NAME or
                // ARTIST labels.
                case "ALBUMNAMEOBJPROPERTY":
                    {
                        #region "AlbumNameObjProperty"
                        if (TestResult.Passed == AlbumNameObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "ALBUMARTISTOBJPROPERTY":
                    {
                        #region "AlbumArtistObjProperty"
                        if (TestResult.Passed == AlbumArtistObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "MOODOBJPROPERTY":
                    {
                        #region "MoodObjProperty"
                        if (TestResult.Passed == MoodObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // "DrmStatusObjProperty" matches as well, because every letter is upper-cased
                // before the comparison.
                case "DRMSTATUSOBJPROPERTY":
                    {
                        #region "DRMStatusObjProperty"
                        if (TestResult.Passed == DRMStatusObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "SUBDESCRIPTIONOBJPROPERTY":
                    {
                        #region "SubDescriptionObjProperty"
                        if (TestResult.Passed == SubDescriptionObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // TOTALBITRATEOBJPROPERTY, BITRATETYPEOBJPROPERTY, AUDIOBITRATEOBJPROPERTY and
                // VIDEOBITRATEOBJPROPERTY all contain BITRATE. Each is an exact label with its own
                // check.
                case "TOTALBITRATEOBJPROPERTY":
                    {
                        #region "TotalBitRateObjProperty"
                        if (TestResult.Passed == TotalBitRateObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // This method name writes Bitrate, while the others write BitRate. After
                // upper-casing, the caller's capitalisation makes no difference to either.
                case "BITRATETYPEOBJPROPERTY":
                    {
                        #region "BitrateTypeObjProperty"
                        if (TestResult.Passed == BitrateTypeObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // SAMPLERATE is one joined word in this label and has no link to the REPSAMPLE
                // labels, since each label is compared whole.
                case "SAMPLERATEOBJPROPERTY":
                    {
                        #region "SampleRateObjProperty"
                        if (TestResult.Passed == SampleRateObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The label keeps the word OF. "ChannelsObjProperty" or "NumChannelsObjProperty"
                // would be unsupported.
                case "NUMBEROFCHANNELSOBJPROPERTY":
                    {
                        #region "NumberOfChannelsObjProperty"
                        if (TestResult.Passed == NumberOfChannelsObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "AUDIOBITDEPTHOBJPROPERTY":
                    {
                        #region "AudioBitDepthObjProperty"
                        if (TestResult.Passed == AudioBitDepthObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "SCANTYPEOBJPROPERTY":
                    {
                        #region "ScanTypeObjProperty"
                        if (TestResult.Passed == ScanTypeObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The region and method write WAVE in capitals. A caller may write
                // "AudioWaveCodecObjProperty", which upper-cases to this label.
                case "AUDIOWAVECODECOBJPROPERTY":
                    {
                        #region "AudioWAVECodecObjProperty"
                        if (TestResult.Passed == AudioWAVECodecObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "AUDIOBITRATEOBJPROPERTY":
                    {
                        #region "AudioBitRateObjProperty"
                        if (TestResult.Passed == AudioBitRateObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The label has three C letters in a row, from FOURCC followed by CODEC. Dropping
                // one, as in "VideoFourCCodecObjProperty", leaves no match.
                case "VIDEOFOURCCCODECOBJPROPERTY":
                    {
                        #region "VideoFourCCCodecObjProperty"
                        if (TestResult.Passed == VideoFourCCCodecObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "VIDEOBITRATEOBJPROPERTY":
                    {
                        #region "VideoBitRateObjProperty"
                        if (TestResult.Passed == VideoBitRateObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        // Reaching this break means VideoBitRateObjProperty returned exactly
                        // Passed. Nothing else inside the case leads here.
                        break;
                    }
                // The label must hold the full upper-cased name exactly. A shortened or reworded
                // form of this long name is not matched and would return 1 as unsupported.
                case "FRAMESPERTHOUSANDSECONDSOBJPROPERTY":
                    {
                        #region "FramesPerThousandSecondsObjProperty"
                        if (TestResult.Passed == FramesPerThousandSecondsObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            // TESTCASE_FAILED sits after the switch in the method's outer block.
                            // C# lets a goto jump outward to it, but would not allow a jump into a
                            // nested block.
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // "KeyFrameDistanceObjProperty" and "KeyframeDistanceObjProperty" both upper-case
                // to this label, so the capital F is optional for callers.
                case "KEYFRAMEDISTANCEOBJPROPERTY":
                    {
                        #region "KeyFrameDistanceObjProperty"
                        if (TestResult.Passed == KeyFrameDistanceObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // BUFFERSIZEOBJPROPERTY has no link to OBJECTSIZEOBJPROPERTY or
                // REPSAMPLESIZEOBJPROPERTY. Each label ending in SIZE runs its own check.
                case "BUFFERSIZEOBJPROPERTY":
                    {
                        #region "BufferSizeObjProperty"
                        if (TestResult.Passed == BufferSizeObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "ENCODINGQUALITYOBJPROPERTY":
                    {
                        #region "EncodingQualityObjProperty"
                        if (TestResult.Passed == EncodingQualityObjProperty(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
               
                // Property names that are not listed are logged with the caller's spelling and
                // return 1. Missing coverage therefore shows up only in the log, never as a failed
                // result.
                default:
                    {
                        // No check runs for an unknown name, yet m_bHCTEnable has already been
                        // overwritten with this call's flag. For a name "Foo", the text is a
                        // newline, then "Foo is not supported by Cellphone", then a newline.
                        Shell.Log(0, "\n" + szTestCase +
                            " is not supported by Cellphone\n");
                        // This break gives the unsupported path the same exit as a pass. If it
                        // jumped to TESTCASE_FAILED instead, every unlisted name would return 0.
                        break;
                    }
            }
            // Both a pass and an unknown name return 1 here.
            return 1;

        // This label is reached only from a failing known property case. The return just above
        // keeps normal flow from falling into it.
        TESTCASE_FAILED:
            return 0;
        }

    }
}
