/*
 * Builds the tree of media-player test cases for a TestShell-based test module. The constructor
 * creates eight helper objects from the same shell. InitializeMediaPlayer attaches a named root to
 * the module, places a Functional branch and a Negative branch beneath it, and then calls one Add
 * method per group. Each Add method creates a group node, attaches it under a branch field, and
 * fills it with leaf entries. A leaf pairs a display name, a TestCase delegate bound to a method
 * of this class, and a GUID-formatted string. The branch fields are state shared between these
 * methods, so InitializeMediaPlayer must assign each branch before calling the methods that add to
 * it, and the leaf methods are only wrapped in delegates here, never called.
 */
using CSShell;
using MTPTestMod;
using System;

namespace MTPDevices
{
    public partial class CMediaPlayer : TestModule
    {
        // Number signifying test passed or failed
        private const int PASS = 0;
        /// <summary>
        /// PASS is 0 and FAIL is 1, so a zero result means success; any code comparing results
        /// against these must not treat them as booleans with true meaning pass.
        /// </summary>
        private const int FAIL = 1;

        // Value for the test result log (AUTOMATED and MANUAL TEST)
        private const int AUTOMATED = 0;
        /// <summary>
        /// The three log kinds run 0, 1 and 2 in sequence, so a further kind added beside them
        /// would take 3 to stay distinct.
        /// </summary>
        private const int MANUAL = 1;
        private const int STOREFULL = 2;

        // Test Type
        private const bool FUNCTIONAL = false;
        /// <summary>
        /// Test type is carried as a bool, false for functional and true for negative, so only
        /// these two types can be expressed without changing the field type.
        /// </summary>
        private const bool NEGATIVE = true;

        // Test scenarios
        private const uint PULLSCENARIO1 = 1;
        /// <summary>
        /// Pull scenarios take 1 to 4 and push scenarios continue at 5 and 6, so all six share one
        /// number range; a new scenario needs an unused value such as 7 rather than restarting at 1
        /// for its kind.
        /// </summary>
        private const uint PULLSCENARIO2 = 2;
        private const uint PULLSCENARIO3 = 3;
        private const uint PULLSCENARIO4 = 4;
        private const uint PUSHSCENARIO1 = 5;
        private const uint PUSHSCENARIO2 = 6;

        /// <summary>
        /// Root of the test tree, public while the branch nodes below are private; it stays null
        /// until InitializeMediaPlayer runs.
        /// </summary>
        public TestCaseInfo TCIMediaPlayerSuite;
        /// <summary>
        /// Parent of the functional groups; AddFuncDeviceProperties and AddFuncObjectProperties
        /// both call Add on it, so it must be assigned before they run.
        /// </summary>
        private TestCaseInfo TCIFunctionalTest;


        // Event Categories
        private TestCaseInfo TCIFuncEventTest;

        // Negative Test
        private TestCaseInfo TCINegativeTest;
        /// <summary>
        /// Child of TCINegativeTest rather than of the suite, and the only node that
        /// InitializeMediaPlayer itself places under the Negative branch.
        /// </summary>
        private TestCaseInfo TCINegOperationTest;

        public string szDevFileName; // Stores the INI file name
        public string m_szDeviceFriendlyName; // Contains the device Friendly name
        
        /// <summary>
        /// Starts false, and neither the constructor nor InitializeMediaPlayer changes it.
        /// </summary>
        private bool m_bHCTEnable = false; // Controls if HCT is enabled/disabled;

        /// <summary>
        /// The eight helper fields below are all assigned in the constructor from the one TestShell
        /// passed to it.
        /// </summary>
        private CMTPTestDevProperties MTPTestDevProperties;
        private CMTPTestObjProperties MTPTestObjProperties;
        private CMTPTestEvents MTPTestEvents;
        private CMTPTestOperations MTPTestOperations;
        private CMTPTestPerformances MTPTestPerformances;
        private CMTPTestScenarios MTPTestScenarios;
        private CMTPTestTransportSpecific MTPTestTransportSpecific;
        private CMTPTestMiscellaneous MTPTestMiscellaneous;
        /// <summary>
        /// Only the helpers are created here; the test tree is not, so the TestCaseInfo fields stay
        /// null until InitializeMediaPlayer is called.
        /// </summary>
        public CMediaPlayer(TestShell Shell)
        {
            // Each helper receives the same Shell reference rather than a separate one.
            this.MTPTestDevProperties      = new CMTPTestDevProperties(Shell);
            this.MTPTestObjProperties      = new CMTPTestObjProperties(Shell);
            this.MTPTestEvents             = new CMTPTestEvents(Shell);
            this.MTPTestOperations         = new CMTPTestOperations(Shell);
            this.MTPTestPerformances       = new CMTPTestPerformances(Shell);
            this.MTPTestScenarios          = new CMTPTestScenarios(Shell);
            this.MTPTestTransportSpecific  = new CMTPTestTransportSpecific(Shell);
            this.MTPTestMiscellaneous      = new CMTPTestMiscellaneous(Shell);
        }

        /// <summary>
        /// Builds the whole tree in one pass. Calling it again creates a new root and passes it to
        /// Add a second time, and the fields are overwritten so they point into the newest tree,
        /// not the first one.
        /// </summary>
        public void InitializeMediaPlayer(String szCaseInfoName)
        {
            // Initialize the test case information
            TCIMediaPlayerSuite = new TestCaseInfo(szCaseInfoName);
            // This Add is the module's own, inherited from TestModule, so the root hangs from the
            // module while every other node in this code hangs from a TestCaseInfo.
            Add(TCIMediaPlayerSuite);

            // Functional Test
            TCIFunctionalTest = new TestCaseInfo("Functional Tests");
            // Must come before AddFuncDeviceProperties and AddFuncObjectProperties, which call
            // TCIFunctionalTest.Add; if moved after them, the first call to InitializeMediaPlayer
            // would throw NullReferenceException on the still-null field.
            TCIMediaPlayerSuite.Add(TCIFunctionalTest);


            // Negative Test
            TCINegativeTest = new TestCaseInfo("Negative Tests");
            // Negative Tests sits beside Functional Tests directly under the root, so the suite
            // has these two top-level branches.
            TCIMediaPlayerSuite.Add(TCINegativeTest);

            TCINegOperationTest = new TestCaseInfo("Operations Tests");
            // Nesting gives the path root > Negative Tests > Operations Tests, one level deeper
            // than the functional groups' parent.
            TCINegativeTest.Add(TCINegOperationTest);


            // The device and object property groups are added to Functional Tests before the Event
            // Tests group, because Event Tests is only created and added after these two calls.
            AddFuncDeviceProperties(); 
            
            AddFuncObjectProperties(); 

            // TCIFuncEventTest has to exist before AddFuncAutomatedEvents and AddFuncManualEvents,
            // which add their Automated and Manual groups to it without creating it; building it
            // here lets both share one Event Tests parent.
            TCIFuncEventTest = new TestCaseInfo("Event Tests");
            TCIFunctionalTest.Add(TCIFuncEventTest);

            // Automated is called before Manual, so the Automated group is added to Event Tests
            // first.
            AddFuncAutomatedEvents();

            AddFuncManualEvents();


            // Operation Tests
            AddFuncOperations();
            AddFuncPerformanceOperations();
            // Test Scenario
           
            AddFuncScenariosOperations();


            // TST
            AddFuncTransportSpecific();

            // Misc. Test
           
            AddFuncMiscellaneous();

            // The three negative calls come last, after every functional call; TCINegativeTest and
            // TCINegOperationTest were already assigned above, before any of them runs.
            AddNegAutoOperations();
            
            AddNegManuOperations();

            AddNegStoreFullOperations();

            
        }

        ///=============================================
        /// MEDIA PLAYER FUNCTIONAL TEST
        ///=============================================

        private void AddFuncDeviceProperties()
        {
            // Local node for this group; no field keeps it, so once attached it is reachable only
            // through TCIFunctionalTest.
            TestCaseInfo DevPropertiesFuncTest;

            DevPropertiesFuncTest = new TestCaseInfo("Device Property Tests");
            TCIFunctionalTest.Add(DevPropertiesFuncTest);
            // Each entry pairs a display name, a TestCase delegate bound to a method of this
            // class, and a GUID-formatted string; building the delegate does not call the method.
            DevPropertiesFuncTest.Add(new TestCaseInfo("ArtistPropertyTest", new TestCase(ArtistPropertyTest), "{5704827f-1b79-409e-bb32-d968f88ee3cb}"));


            // The display name and the method name need not match: this entry shows as
            // BatteryLevelPropertyTest but binds BatteryLevelProperty, so look up the method by
            // the name inside new TestCase(...).
            DevPropertiesFuncTest.Add(new TestCaseInfo("BatteryLevelPropertyTest", new TestCase(BatteryLevelProperty), "{cf1d3975-2f27-4c20-8b21-c6c7a19ed29a}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("BurstIntervalPropertyTest", new TestCase(BurstIntervalPropertyTest), "{44fa574b-53fb-4511-8d1a-d00043c544f8}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("BurstNumberPropertyTest", new TestCase(BurstNumberPropertyTest), "{cc53cade-d89e-4ae5-9fdb-a310c75431f8}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("CaptureDelayPropertyTest", new TestCase(CaptureDelayPropertyTest), "{4f0f354d-f414-4b51-8b05-4a783a656d26}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("CompressionSettingPropertyTest", new TestCase(CompressionSettingPropertyTest), "{13ba3eab-b44c-484c-b9f5-cd4a2398f77d}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("ContrastPropertyTest", new TestCase(ContrastPropertyTest), "{5606f57d-ab4c-422e-b4c6-02a397e7c0cb}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("CopyrightInfoPropertyTest", new TestCase(CopyrightInfoPropertyTest), "{8bf75d0c-1646-4338-83af-5d0ad04637f3}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("DateTimePropertyTest", new TestCase(DateTimePropertyTest), "{247136fc-950d-41d5-a51f-ace2ab49c5e1}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("DigitalZoomPropertyTest", new TestCase(DigitalZoomPropertyTest), "{bec5cd35-a9ed-4b7b-b5dd-d517e8c09a69}"));
            

            // ExposureProgramMode is registered before EffectMode, with the other Exposure entries
            // following, so entries in this group are not in alphabetical order.
            DevPropertiesFuncTest.Add(new TestCaseInfo("ExposureProgramModePropertyTest", new TestCase(ExposureProgramModePropertyTest), "{9cc3888d-0b82-4713-89ee-4174a901362c}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("EffectModePropertyTest", new TestCase(EffectModePropertyTest), "{2416f1a5-16b7-46f8-82c1-b45bc8ae1804}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("ExposureCompensationPropertyTest", new TestCase(ExposureCompensationPropertyTest), "{ff22ff4d-65d4-4017-9cc7-19e55d595370}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("ExposureIndexPropertyTest", new TestCase(ExposureIndexPropertyTest), "{422c8538-331f-47fa-a42b-2e37803e88df}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("ExposureMeteringModePropertyTest", new TestCase(ExposureMeteringModePropertyTest), "{8dc36fc1-768c-4820-a22c-b8b7086a24e3}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("ExposureTimePropertyTest", new TestCase(ExposureTimePropertyTest), "{3230d6d7-48cb-4988-9045-43f029ee2416}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("FlashModePropertyTest", new TestCase(FlashModePropertyTest), "{91f279dc-4ac6-4ced-951d-6a92f52240de}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("FNumberPropertyTest", new TestCase(FNumberPropertyTest), "{de74122e-ab8a-4852-ab2a-bb7d9a3d6b0b}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("FocusModePropertyTest", new TestCase(FocusModePropertyTest), "{ba74501e-7bd1-4c75-98f7-c61faef28b0d}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("FocusDistancePropertyTest", new TestCase(FocusDistancePropertyTest), "{8237a783-e7cc-4b5c-bc18-f0bdc0393514}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("FocalLengthPropertyTest", new TestCase(FocalLengthPropertyTest), "{c51ad3b9-09ab-4862-9053-eec8a3caa6d4}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("FocusMeteringModePropertyTest", new TestCase(FocusMeteringModePropertyTest), "{8c82ff4e-f00a-472e-9f1b-9a199bf5d9ee}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("FunctionalModePropertyTest", new TestCase(FunctionalModePropertyTest), "{c77fd6d8-a7fa-43b9-a7ce-8ac83cf17291}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("ImageSizePropertyTest", new TestCase(ImageSizePropertyTest), "{965baf18-73f6-4775-b6d7-97d87b7d0c15}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("RGBGainPropertyTest", new TestCase(RGBGainPropertyTest), "{b34533e3-d83f-44ce-bd54-c391e1b1fbd4}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("StillCaptureModePropertyTest", new TestCase(StillCaptureModePropertyTest), "{d3e3f74f-0e05-47a0-b797-1604befd5f99}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("SharpnessPropertyTest", new TestCase(SharpnessPropertyTest), "{26dfc2b7-0223-4c6f-ade8-39b03c35e3c3}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("TimelapseNumberPropertTest", new TestCase(TimelapseNumberPropertTest), "{5dc484f8-cdaa-4698-a2fb-c3ad8fd1d82f}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("TimelapseIntervalPropertyTest", new TestCase(TimelapseIntervalPropertyTest), "{6a87ce66-2c70-4d45-a5a7-b278d235e663}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("UploadURLPropertyTest", new TestCase(UploadURLPropertyTest), "{5de4742e-f824-4282-91b3-05ddf84d8da7}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("WhiteBalancePropertyTest", new TestCase(WhiteBalancePropertyTest), "{1ca19f95-4247-4ab6-b0c3-9c1656c4d14d}"));


            // The last two entries, synchronization partner and device friendly name, follow the
            // image and capture entries above in the same group rather than forming a group of
            // their own.
            DevPropertiesFuncTest.Add(new TestCaseInfo("SynchronizationPartnerPropertyTest", new TestCase(SynchronizationPartnerPropertyTest), "{7b6b3289-5372-45c9-a601-9dcc69aab415}"));


            DevPropertiesFuncTest.Add(new TestCaseInfo("DeviceFriendlyNamePropertyTest", new TestCase(DeviceFriendlyNamePropertyTest), "{6b41fe75-9cee-4ea0-92f1-fe334a74a99f}"));

        }

        /// <summary>
        /// Follows the same pattern as AddFuncDeviceProperties, adding an Object Property Tests
        /// group to TCIFunctionalTest, so it too depends on that field being set first.
        /// </summary>
        private void AddFuncObjectProperties()
        {
            TestCaseInfo ObjPropertiesFuncTest;

            ObjPropertiesFuncTest = new TestCaseInfo("Object Property Tests");
            TCIFunctionalTest.Add(ObjPropertiesFuncTest);

            // In this group the display names end in ObjectPropertyTest while the bound methods
            // end in ObjProperty; for example, StorageIDObjectPropertyTest binds
            // StorageIDObjProperty.
            ObjPropertiesFuncTest.Add(new TestCaseInfo("StorageIDObjectPropertyTest", new TestCase(StorageIDObjProperty), "{1c839b51-643e-4bef-892b-6ee646f662f6}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("ObjectFormatObjectPropertyTest", new TestCase(ObjectFormatObjProperty), "{e879d2c0-c4f0-4eb2-aac1-e799c12aefa2}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("ProtectionStatusObjectPropertyTest", new TestCase(ProtectionStatusObjProperty), "{9411c8a8-ff7e-48d2-b031-dc695a4a620c}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("ObjectSizeObjectPropertyTest", new TestCase(ObjectSizeObjProperty), "{e908b023-3e19-4e80-a5da-26f3e40bab31}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("AssociationTypeObjectPropertyTest", new TestCase(AssociationTypeObjProperty), "{be843c08-98a3-47f1-b6e4-4d4d857fbdf5}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("AssociationDescObjectPropertyTest", new TestCase(AssociationDescObjProperty), "{ae1485f7-5f03-476a-8841-cd8fbe3236c5}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("ObjectFileNameObjectPropertyTest", new TestCase(ObjectFileNameObjProperty), "{60ea7f96-37d6-4fc8-84dd-0fe58c72c0ee}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("DateCreatedObjectPropertyTest", new TestCase(DateCreatedObjProperty), "{4e66d390-b59e-4dce-8579-313a1f1ada43}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("DateModifiedObjectPropertyTest", new TestCase(DateModifiedObjProperty), "{518b7650-dc9f-48d3-8a92-26ff9031de6c}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("KeywordsObjectPropertyTest", new TestCase(KeywordsObjProperty), "{57d47595-b0e8-4ce4-b7ac-83ff01abb444}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("ParentObjectPropertyTest", new TestCase(ParentObjProperty), "{b7042f31-4d1e-4d5e-b348-8603da38ddee}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("PersisUniObjIdObjectPropertyTest", new TestCase(PersisUniObjIdObjProperty), "{e2d8a7ae-3090-4e8c-a375-ca8a4517fdb8}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("SyncIDObjectPropertyTest", new TestCase(SyncIDObjProperty), "{57a0b83d-bc25-4904-98c9-710b074faa82}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("PropertyBagObjectPropertyTest", new TestCase(PropertyBagObjProperty), "{36426c07-678b-4064-acc1-6d38e18df70f}"));

            ObjPropertiesFuncTest.Add(new TestCaseInfo("NameObjectPropertyTest", new TestCase(NameObjProperty), "{ad65d2d5-c8c8-4a05-94e9-b8ca0747dcbb}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("CreatedByObjectPropertyTest", new TestCase(CreatedByObjProperty), "{023adbf6-f0fb-4826-bb30-3ec40329859d}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("ArtistObjectPropertyTest", new TestCase(ArtistObjProperty), "{4a4e7370-9445-4ad8-8b34-8ec7b430c034}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("DateAuthoredObjectPropertyTest", new TestCase(DateAuthoredObjProperty), "{82392805-b040-40ab-bc8a-7ece069acc71}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("DescriptionObjectPropertyTest", new TestCase(DescriptionObjProperty), "{3212b60f-b0cf-4a96-8561-61f5f0fd719a}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("URLReferenceObjectPropertyTest", new TestCase(URLReferenceObjProperty), "{86aa21d2-f100-4dd9-87a6-e1e3eb731b62}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("LanguageLocaleObjectPropertyTest", new TestCase(LanguageLocaleObjProperty), "{61dd96b2-f258-4978-bb0d-88e939271a81}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("CopyrightInformationObjectPropertyTest", new TestCase(CopyrightInformationObjProperty), "{f13407a5-a686-49ae-b4a4-9e506754ad69}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("SourceObjectPropertyTest", new TestCase(SourceObjProperty), "{68455e49-21f6-40cb-9ea9-f12184b5ed9b}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("OriginLocationObjectPropertyTest", new TestCase(OriginLocationObjProperty), "{44ccf14e-35b9-4a98-a26a-17ce59f34e9f}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("DateAddedObjectPropertyTest", new TestCase(DateAddedObjProperty), "{866a4fbc-ce2d-429e-bd0f-ba58f97c617e}"));


            // Six RepSample entries run back to back here: format, size, height, width, duration
            // and data.
            ObjPropertiesFuncTest.Add(new TestCaseInfo("RepSampleFormatObjectPropertyTest", new TestCase(RepSampleFormatObjProperty), "{04e44e00-bd4b-46c9-aec5-1e31b09f1e04}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("RepSampleSizeObjectPropertyTest", new TestCase(RepSampleSizeObjProperty), "{c524db70-b936-44f2-87ac-574808d2179b}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("RepSampleHeightObjectPropertyTest", new TestCase(RepSampleHeightObjProperty), "{220693e5-b46a-4575-ba1b-8207128b8c10}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("RepSampleWidthObjectPropertyTest", new TestCase(RepSampleWidthObjProperty), "{2ba8732e-29a6-4b69-a88a-26ccdf24f12a}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("RepSampleDurationObjectPropertyTest", new TestCase(RepSampleDurationObjProperty), "{aea6df6c-553c-43c5-a2bb-616ac0d7e177}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("RepSampleDataObjectPropertyTest", new TestCase(RepSampleDataObjProperty), "{c083e2b7-bcd5-42be-bd4f-967c489d26dd}"));


            // Width, height and duration follow as plain entries, separate from the RepSample
            // width, height and duration entries above.
            ObjPropertiesFuncTest.Add(new TestCaseInfo("WidthObjectPropertyTest", new TestCase(WidthObjProperty), "{864669f7-5799-4752-9cf3-a09aaa96711e}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("HeightObjectPropertyTest", new TestCase(HeightObjProperty), "{83e06222-e916-4a7a-bab7-6d17d6aedd44}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("DurationObjectPropertyTest", new TestCase(DurationObjProperty), "{019c0f61-699c-4968-950a-73f4432c320a}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("TrackObjectPropertyTest", new TestCase(TrackObjProperty), "{13f61aa7-5465-4ded-92a4-60b949421e7d}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("GenreObjectPropertyTest", new TestCase(GenreObjProperty), "{5c2ca755-0468-4a2b-aca6-9fe81385ce58}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("CreditsObjectPropertyTest", new TestCase(CreditsObjProperty), "{04689047-def8-4047-85d4-4d12dd1ba9b0}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("LyricsObjectPropertyTest", new TestCase(LyricsObjProperty), "{cd64462f-a5f8-4ea0-a139-798d551f8d02}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("SubscriptionConIDObjectPropertyTest", new TestCase(SubscriptionConIDObjProperty), "{e226ecb0-53f5-4452-aa2c-a6af40b279a6}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("ProducedByObjectPropertyTest", new TestCase(ProducedByObjProperty), "{b728aaa6-b1a4-4048-86fb-789201178398}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("UseCountObjectPropertyTest", new TestCase(UseCountObjProperty), "{58dc9d26-8a68-4c2b-adb9-3a91070e35a6}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("SkipCountObjectPropertyTest", new TestCase(SkipCountObjProperty), "{80206eac-bfad-4d08-a555-0868be94c009}"));


            // The display name here reads LastAccesssedObjectPropertyTest while the bound method
            // is LastAccessedObjProperty, so a search on one name will not find the other.
            ObjPropertiesFuncTest.Add(new TestCaseInfo("LastAccesssedObjectPropertyTest", new TestCase(LastAccessedObjProperty), "{a4aef03c-b55e-4179-a8b8-afafbbd875d8}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("ParentalRatingObjectPropertyTest", new TestCase(ParentalRatingObjProperty), "{29bfadb5-e29b-4731-b4e3-a75abfbf050f}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("IsCroppedObjectPropertyTest", new TestCase(IsCroppedObjProperty), "{813fd0a1-5fc9-46da-b593-df3b5472c872}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("IsColourCorrObjectPropertyTest", new TestCase(IsColourCorrObjProperty), "{44794850-9c91-4f46-9f51-64a0bb4f78b1}"));

            
            ObjPropertiesFuncTest.Add(new TestCaseInfo("UserRatingObjectPropertyTest", new TestCase(UserRatingObjProperty), "{9b4e743a-2485-406d-b4c7-579678ec5cb2}"));


            // From this entry to the end of the group, display names end in ObjPropertyTest
            // instead of ObjectPropertyTest, so naming new entries after either half will not
            // match the other half.
            ObjPropertiesFuncTest.Add(new TestCaseInfo("NonConsumableObjPropertyTest", new TestCase(NonConsumableObjProperty), "{160f3411-5dee-4e9e-a077-a4914c407267}"));


            // The display name and the method both keep the underscore in Corrupt_Unplayable.
            ObjPropertiesFuncTest.Add(new TestCaseInfo("Corrupt_UnplayableObjPropertyTest", new TestCase(Corrupt_UnplayableObjProperty), "{4675a3ae-4d8c-4af1-ad2d-990abe116db6}"));
        

            ObjPropertiesFuncTest.Add(new TestCaseInfo("MetaGenreObjPropertyTest", new TestCase(MetaGenreObjProperty), "{02d6f5ad-caa7-4b8d-9242-b52056f0d416}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("ComposerObjPropertyTest", new TestCase(ComposerObjProperty), "{44bb2bc9-c102-46b6-af37-c915703e4391}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("EffectiveRatingObjPropertyTest", new TestCase(EffectiveRatingObjProperty), "{662d4733-72ae-4291-acfe-4d21d7503473}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("SubtitleObjPropertyTest", new TestCase(SubtitleObjProperty), "{4859d8ea-3d24-4ff1-ade4-aae654def718}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("OriginalReleaseDateObjPropertyTest", new TestCase(OriginalReleaseDateObjProperty), "{e0bba01b-6218-42fe-b14c-1ccd83806ed9}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("AlbumNameObjPropertyTest", new TestCase(AlbumNameObjProperty), "{bda0fe45-c666-4968-a1aa-b01d5bd62c2b}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("AlbumArtistObjPropertyTest", new TestCase(AlbumArtistObjProperty), "{13a7e552-c538-483e-89c7-6a7d2c576f39}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("MoodObjPropertyTest", new TestCase(MoodObjProperty), "{c4029526-52bf-4c64-a0a2-33b920f3a67e}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("DRMStatusObjPropertyTest", new TestCase(DRMStatusObjProperty), "{72adc242-a465-4929-a048-519ab24f639f}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("SubDescriptionObjPropertyTest", new TestCase(SubDescriptionObjProperty), "{d6079224-789a-40b5-ac93-74c043db7085}"));


            // The bit-rate, sample-rate, channel and bit-depth entries from here on sit in this
            // same group alongside the earlier metadata entries.
            ObjPropertiesFuncTest.Add(new TestCaseInfo("TotalBitRateObjPropertyTest", new TestCase(TotalBitRateObjProperty), "{80860229-e46e-4651-8de3-ccc699d8584e}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("BitrateTypeObjPropertyTest", new TestCase(BitrateTypeObjProperty), "{38d40714-5ccc-40a2-ba2b-b10b82e406e8}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("SampleRateObjPropertyTest", new TestCase(SampleRateObjProperty), "{7bdd3b05-b8f1-4d52-b18e-bc4df8602ca0}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("NumberOfChannelsObjPropertyTest", new TestCase(NumberOfChannelsObjProperty), "{248b09eb-6650-4668-8db0-45b995572855}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("AudioBitDepthObjPropertyTest", new TestCase(AudioBitDepthObjProperty), "{3ac9e27f-75c9-4c60-aab8-1b8ca447e698}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("ScanTypeObjPropertyTest", new TestCase(ScanTypeObjProperty), "{9c91b9cb-7d18-4861-97b0-8c8b2ab28e1c}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("AudioWAVECodecObjPropertyTest", new TestCase(AudioWAVECodecObjProperty), "{8dcb4ca3-4572-447f-b33b-141701cc6f4b}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("AudioBitRateObjPropertyTest", new TestCase(AudioBitRateObjProperty), "{fcb6c786-4566-4f12-9257-2202714fb8aa}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("VideoFourCCCodecObjPropertyTest", new TestCase(VideoFourCCCodecObjProperty), "{b70eb228-d5d7-47e2-9ced-448a4ba6f684}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("VideoBitRateObjPropertyTest", new TestCase(VideoBitRateObjProperty), "{3dd6035f-4366-4aeb-a6c2-33402209527b}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("FramesPerThousandSecondsObjPropertyTest", new TestCase(FramesPerThousandSecondsObjProperty), "{4f285ed8-e69c-4274-9214-fb4fb1184e9b}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("KeyFrameDistanceObjPropertyTest", new TestCase(KeyFrameDistanceObjProperty), "{44d9fb21-5285-4e32-9d57-d23bb0dc1b17}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("BufferSizeObjPropertyTest", new TestCase(BufferSizeObjProperty), "{f0596e4e-729a-49b2-8565-1a373d111791}"));


            ObjPropertiesFuncTest.Add(new TestCaseInfo("EncodingQualityObjPropertyTest", new TestCase(EncodingQualityObjProperty), "{345673bd-44ea-4e94-9e15-761559d9f321}"));

        }

        /// <summary>
        /// Builds the Automated event group under TCIFuncEventTest; it does not create that node,
        /// so it relies on InitializeMediaPlayer having done so first.
        /// </summary>
        private void AddFuncAutomatedEvents()
        {
            TestCaseInfo EventAutomated;

            // Automated
            EventAutomated = new TestCaseInfo("Automated");
            TCIFuncEventTest.Add(EventAutomated);
            // With szCaseInfoName set to "Media Player", this first entry ends up at Media Player
            // > Functional Tests > Event Tests > Automated > CaptureCompleteEventAutomatedTest.
            EventAutomated.Add(new TestCaseInfo("CaptureCompleteEventAutomatedTest",   new TestCase(CaptureCompleteEventAuto), "{01b6d166-8e82-4d6e-8b63-8cd7c112e7c4}"));
            // DeviceInfoChaged is spelled the same way in the display names and methods of both
            // event groups, so searches must use that spelling.
            EventAutomated.Add(new TestCaseInfo("DeviceInfoChagedEventAutomatedTest",  new TestCase(DeviceInfoChagedEventAuto), "{6d4850d6-1002-4671-9a8b-004a9811ccd1}"));
            EventAutomated.Add(new TestCaseInfo("DevicePropChangedEventAutomatedTest", new TestCase(DevicePropChangedEventAuto), "{e871161c-344d-46cd-baff-adfad0a17e55}"));
            EventAutomated.Add(new TestCaseInfo("ObjectAddedEventAutomatedTest",       new TestCase(ObjectAddedEventAuto), "{310058f7-c835-4e59-86bd-9d6c58ce9697}"));
            EventAutomated.Add(new TestCaseInfo("ObjectInfoChangedEventAutomatedTest", new TestCase(ObjectInfoChangedEventAuto), "{818f1e7f-33a2-46dc-8fbb-d89115ca62de}"));
            // Compared with the Manual group, only this group has CaptureComplete,
            // StorageInfoChanged and StoreFull; both groups have DeviceInfoChaged,
            // DevicePropChanged, ObjectAdded and ObjectInfoChanged.
            EventAutomated.Add(new TestCaseInfo("StorageInfoChangedEventAutomatedTest", new TestCase(StorageInfoChangedEventAuto), "{8238a51d-6fc8-4a5f-9efd-4754e22f2b59}"));
            EventAutomated.Add(new TestCaseInfo("StoreFullEventAutomatedTest",         new TestCase(StoreFullEventAuto), "{3051b864-a489-46e4-9239-548ac045341c}"));
        }

        /// <summary>
        /// Mirrors AddFuncAutomatedEvents for the Manual group under the same TCIFuncEventTest
        /// parent, and so carries the same dependency on that field.
        /// </summary>
        private void AddFuncManualEvents()
        {
            TestCaseInfo EventManual;

            // Manual
            EventManual = new TestCaseInfo("Manual");
            TCIFuncEventTest.Add(EventManual);
            // Seven entries, like the Automated group. ObjectRemoved, StoreAdded and StoreRemoved
            // appear only here, not in Automated.
            EventManual.Add(new TestCaseInfo("DeviceInfoChagedEventManualTest",  new TestCase(DeviceInfoChagedEventManual), "{9583ad96-f725-46bf-82a0-ecf08d5865c2}"));
            EventManual.Add(new TestCaseInfo("DevicePropChangedEventManualTest", new TestCase(DevicePropChangedEventManual), "{88f82085-2d38-453f-b0ca-53aae65b3c62}"));
            EventManual.Add(new TestCaseInfo("ObjectAddedEventManualTest",       new TestCase(ObjectAddedEventManual), "{181b1cf9-b473-4301-b9ab-167f12f62bd6}"));
            EventManual.Add(new TestCaseInfo("ObjectInfoChangedEventManualTest", new TestCase(ObjectInfoChangedEventManual), "{19b5fbbb-409f-41f6-ba1a-8541df4cba90}"));
            // This display name, ObjectRemovedManualTest, lacks the word Event that the other six
            // Manual names carry, while the bound method ObjectRemovedEventManual has it.
            EventManual.Add(new TestCaseInfo("ObjectRemovedManualTest",          new TestCase(ObjectRemovedEventManual), "{7ef1fd7e-c3e9-4932-bc08-a536550b700d}"));
            EventManual.Add(new TestCaseInfo("StoreAddedEventManualTest",        new TestCase(StoreAddedEventManual), "{856ea6e3-a4c0-4353-a9de-3c041bb9188e}"));
            EventManual.Add(new TestCaseInfo("StoreRemovedEventManualTest",      new TestCase(StoreRemovedEventManual), "{8a38876a-c3a1-43de-917d-f661a5d0027b}"));
        }
    }
}
