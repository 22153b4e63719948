/*
 * Builds the test tree for a cellphone test module and creates the helper objects those tests can
 * use. The constructor creates eight helpers, all from the same shell, but registers no test
 * cases. InitializeCellphone then builds a tree of TestCaseInfo nodes: a root suite attached to
 * the module, with "Functional Tests" and "Negative Tests" groups under it. Leaf cases hang below
 * these groups, and each one ties a display name to a test method and a braced GUID string. The
 * group nodes are kept in fields that the Add* builders read, so InitializeCellphone must assign
 * each field before calling the builders that attach to it, and the constructor must run before
 * any of this.
 */
using System;
using System.Collections.Generic;
using CSShell;
using System.Windows.Forms;
using MTPHelperLibrary;

namespace MTPDevices
{
    public partial class CCellphone : TestModule
    {
        /// <summary>
        /// Result codes: PASS is 0 and FAIL is 1.
        /// </summary>
        const int PASS = 0;
        const int FAIL = 1;
        /// <summary>
        /// AUTOMATED, MANUAL and STOREFULL are 0, 1 and 2. These numbers overlap with PASS and
        /// FAIL, so a bare int does not show which of the two sets it belongs to.
        /// </summary>
        const int AUTOMATED = 0;
        const int MANUAL = 1;
        const int STOREFULL = 2;

        /// <summary>
        /// A single bool selects between the two kinds of test: false means FUNCTIONAL and true
        /// means NEGATIVE.
        /// </summary>
        const bool FUNCTIONAL = false;
        const bool NEGATIVE = true;

        /// <summary>
        /// Pull scenarios are numbered 1 to 4 and push scenarios continue at 5 and 6. All six
        /// scenario numbers are therefore distinct, and one uint can name any of them.
        /// </summary>
        const uint PULLSCENARIO1 = 1;
        const uint PULLSCENARIO2 = 2;
        const uint PULLSCENARIO3 = 3;
        const uint PULLSCENARIO4 = 4;

        const uint PUSHSCENARIO1 = 5;
        const uint PUSHSCENARIO2 = 6;

        /// <summary>
        /// Root of the whole cellphone tree. It stays null until InitializeCellphone runs, which
        /// names it with the caller's string and attaches it to the module.
        /// </summary>
        public TestCaseInfo TCICellphoneSuite;

        /// <summary>
        /// Group nodes the builders attach their cases to. Each is null until InitializeCellphone
        /// assigns it, and a builder that runs before its parent is assigned throws
        /// NullReferenceException when it calls Add.
        /// </summary>
        TestCaseInfo TCIFunctionalTest;
        TestCaseInfo TCIFuncEventTest;
        TestCaseInfo TCINegativeTest;
        TestCaseInfo TCINegOperationTest;

        /// <summary>
        /// Public strings that InitializeCellphone neither reads nor sets.
        /// </summary>
        public string szDevFileName;
        public string m_szDeviceFriendlyName;

        /// <summary>
        /// One helper object per test area. The constructor creates all eight from the same shell,
        /// and building the test tree does not touch them.
        /// </summary>
        MTPTestMod.CMTPTestDevProperties MTPTestDevProperties;
        MTPTestMod.CMTPTestObjProperties MTPTestObjProperties;
        MTPTestMod.CMTPTestEvents MTPTestEvents;
        MTPTestMod.CMTPTestOperations MTPTestOperations;
        MTPTestMod.CMTPTestPerformances MTPTestPerformances;
        MTPTestMod.CMTPTestScenarios MTPTestScenarios;
        MTPTestMod.CMTPTestTransportSpecific MTPTestTransportSpecific;
        MTPTestMod.CMTPTestMiscellaneous MTPTestMiscellaneous;

        /// <summary>
        /// Starts as false, and this class's constructor and InitializeCellphone leave it that way.
        /// </summary>
        private Boolean m_bHCTEnable = false;

        /// <summary>
        /// Creates only the helper objects. The test tree stays empty until InitializeCellphone is
        /// called with a suite name.
        /// </summary>
        public CCellphone(TestShell Shell)
        {
            // The same Shell reference goes to every helper, so all eight work through one shell.
            MTPTestDevProperties = new MTPTestMod.CMTPTestDevProperties(Shell);
            MTPTestObjProperties = new MTPTestMod.CMTPTestObjProperties(Shell);
            MTPTestEvents = new MTPTestMod.CMTPTestEvents(Shell);
            MTPTestOperations = new MTPTestMod.CMTPTestOperations(Shell);
            MTPTestPerformances = new MTPTestMod.CMTPTestPerformances(Shell);
            MTPTestScenarios = new MTPTestMod.CMTPTestScenarios(Shell);
            MTPTestTransportSpecific = new MTPTestMod.CMTPTestTransportSpecific(Shell);
            MTPTestMiscellaneous = new MTPTestMod.CMTPTestMiscellaneous(Shell);

        }
        /// <summary>
        /// Builds the full tree under a suite named szCaseInfoName. Each call creates new group
        /// nodes and overwrites the group fields, so the fields always point at the most recently
        /// built tree. The order of the steps below matters because later builders read fields that
        /// earlier steps assign.
        /// </summary>
        public void InitializeCellphone(string szCaseInfoName)
        {
            // The root starts with an empty child array, and groups are attached afterwards with
            // Add, so the root can exist before any of its children.
            TCICellphoneSuite = new TestCaseInfo(szCaseInfoName, new TestCaseInfo[] { });
            // Add is inherited from TestModule here, which makes this suite a child of the module
            // itself rather than of another node.
            Add(TCICellphoneSuite);
            /// Functional Test Group
            TCIFunctionalTest = new TestCaseInfo("Functional Tests", new TestCaseInfo[] { });
            // Functional Tests sits directly under the suite. It must be assigned before any
            // AddFunc* builder runs, because every builder shown here adds its group to it.
            TCICellphoneSuite.Add(TCIFunctionalTest);
            /// Negative Test Group
            TCINegativeTest = new TestCaseInfo("Negative Tests", new TestCaseInfo[] { });
            // Negative Tests is a sibling of Functional Tests under the suite.
            TCICellphoneSuite.Add(TCINegativeTest);
            /// Negative operations test
            TCINegOperationTest = new TestCaseInfo("Operations Tests", new TestCaseInfo[] { });
            // Operations Tests is nested inside Negative Tests, not placed directly under the
            // suite. It is assigned here, well before the AddNeg* builders at the end of this
            // method.
            TCINegativeTest.Add(TCINegOperationTest);
            /// Functional Test Cases
            /// 
            /// Device Property List
            AddFuncDeviceProperties();
            /// Object Property List
            AddFuncObjectProperties();

            /// Event Test Group
            TCIFuncEventTest = new TestCaseInfo("Event Tests", new TestCaseInfo[] { });
            // Event Tests is created only after the device and object property groups, and before
            // the two event builders. Those builders add to TCIFuncEventTest, so moving them above
            // this line would dereference a null field.
            TCIFunctionalTest.Add(TCIFuncEventTest);

            /// Automated Event Test Group
            AddFuncAutomatedEvents();
            ///Manual Event Test Group
            AddFuncManualEvents();
            ///Functional Operation test
            AddFuncOperations();
            // The remaining functional builders run after the event groups and before any negative
            // builder. The negative builders come last, once TCINegOperationTest is already set.
            AddFuncPerformanceOperations();
            AddFuncScenariosOperations();
            AddFuncTransportSpecific();
            AddFuncMiscellaneous();
            /// Negative Test Cases
            /// 
            /// Automated Negative Test
            AddNegAutoOperations();
            /// Manual Negative Test
            AddNegManuOperations();
            /// Storefull test
            AddNegStoreFullOperations();
        }
        /// <summary>
        /// This provides the sets of device properties to be tested
        /// </summary>
        void AddFuncDeviceProperties()
        {
            /// Device Property List
            TestCaseInfo TCIDevPropList = new TestCaseInfo("Device Property Tests", new TestCaseInfo[] { });
            /// Functional Test
            TCIFunctionalTest.Add(TCIDevPropList);

            TCIDevPropList.Add(new TestCaseInfo("ArtistPropertyTest", ArtistPropertyTest, "{3024ba86-d2d7-4df1-865f-c4c71612be5d}"));
            // The display name does not have to match the method name: the case
            // "BatteryLevelPropertyTest" runs BatteryLevelProperty. The method name is checked by
            // the compiler, but the display string is only text.
            TCIDevPropList.Add(new TestCaseInfo("BatteryLevelPropertyTest", BatteryLevelProperty, "{042bd0cc-ee4b-43b7-bccd-a58906eaf2e2}"));
            TCIDevPropList.Add(new TestCaseInfo("BurstIntervalPropertyTest", BurstIntervalPropertyTest, "{ba1242bb-fab9-4a49-9199-fadc3edd6f18}"));
            TCIDevPropList.Add(new TestCaseInfo("BurstNumberPropertyTest", BurstNumberPropertyTest, "{913eb812-9b30-4570-b8e9-8649823cdb34}"));
            TCIDevPropList.Add(new TestCaseInfo("CaptureDelayPropertyTest", CaptureDelayPropertyTest, "{b485fe35-adc2-47fd-bd49-32f3205cb19a}"));
            TCIDevPropList.Add(new TestCaseInfo("CompressionSettingPropertyTest", CompressionSettingPropertyTest, "{c85bd8ce-77f9-4d0c-b7b8-c0b801ff0ef1}"));
            TCIDevPropList.Add(new TestCaseInfo("ContrastPropertyTest", ContrastPropertyTest, "{106ca6cf-7417-4ef7-b9a8-506a08dfaaae}"));
            TCIDevPropList.Add(new TestCaseInfo("CopyrightInfoPropertyTest", CopyrightInfoPropertyTest, "{fbabfe30-ef9c-4146-87eb-b45222563006}"));
            TCIDevPropList.Add(new TestCaseInfo("DateTimePropertyTest", DateTimePropertyTest, "{0942b361-0fdb-4819-baab-d545c35eda09}"));
            TCIDevPropList.Add(new TestCaseInfo("DigitalZoomPropertyTest", DigitalZoomPropertyTest, "{1bd87cee-f8de-4417-af33-d862045bc888}"));
            TCIDevPropList.Add(new TestCaseInfo("ExposureProgramModePropertyTest", ExposureProgramModePropertyTest, "{3e2f396f-0de3-46c8-87c5-48156f48cb8c}"));
            TCIDevPropList.Add(new TestCaseInfo("EffectModePropertyTest", EffectModePropertyTest, "{20bd0465-fb8c-43f3-99d4-eadfcc9187df}"));
            TCIDevPropList.Add(new TestCaseInfo("ExposureCompensationPropertyTest", ExposureCompensationPropertyTest, "{03842b7e-a950-4c03-972f-4235c30f73da}"));
            TCIDevPropList.Add(new TestCaseInfo("ExposureIndexPropertyTest", ExposureIndexPropertyTest, "{363b21ed-5c07-4282-a8db-21f1fcc82365}"));
            TCIDevPropList.Add(new TestCaseInfo("ExposureMeteringModePropertyTest", ExposureMeteringModePropertyTest, "{4895ad6c-fb85-4eea-936b-81b456994df7}"));
            TCIDevPropList.Add(new TestCaseInfo("ExposureTimePropertyTest", ExposureTimePropertyTest, "{c3f03e05-1e61-49ba-a01c-4a5921e8e759}"));
            TCIDevPropList.Add(new TestCaseInfo("FlashModePropertyTest", FlashModePropertyTest, "{24c625c7-ac5e-4d41-8d25-344150e0e36b}"));
            TCIDevPropList.Add(new TestCaseInfo("FNumberPropertyTest", FNumberPropertyTest, "{752b410b-d8b5-482b-84b0-744eb5e243fa}"));
            TCIDevPropList.Add(new TestCaseInfo("FocusModePropertyTest", FocusModePropertyTest, "{4943514b-b06e-4b64-9bad-5348c99f4c3a}"));
            TCIDevPropList.Add(new TestCaseInfo("FocusDistancePropertyTest", FocusDistancePropertyTest, "{249521ee-bc71-4e48-a435-a9ee7e99c3b5}"));
            TCIDevPropList.Add(new TestCaseInfo("FocalLengthPropertyTest", FocalLengthPropertyTest, "{c6dc02d0-49cd-45b3-9e94-68a30b3549eb}"));
            TCIDevPropList.Add(new TestCaseInfo("FocusMeteringModePropertyTest", FocusMeteringModePropertyTest, "{ab9965b7-5cb0-4c2c-a21f-00e2c09d3dd5}"));
            TCIDevPropList.Add(new TestCaseInfo("FunctionalModePropertyTest", FunctionalModePropertyTest, "{1829831b-fc12-4038-aba2-1aafafe6ea26}"));
            TCIDevPropList.Add(new TestCaseInfo("ImageSizePropertyTest", ImageSizePropertyTest, "{52307b9a-d658-4249-8bf2-e467490274ba}"));
            TCIDevPropList.Add(new TestCaseInfo("RGBGainPropertyTest", RGBGainPropertyTest, "{82c5fa67-b262-4406-8ca1-168d2c2ab329}"));
            TCIDevPropList.Add(new TestCaseInfo("StillCaptureModePropertyTest", StillCaptureModePropertyTest, "{648e0992-a2b2-4094-b542-d605c205ac41}"));
            TCIDevPropList.Add(new TestCaseInfo("SharpnessPropertyTest", SharpnessPropertyTest, "{b2e28159-c867-43da-ae0f-592742f7f28f}"));
            // The display name and the method use the same spelling, TimelapseNumberPropertTest.
            // Renaming the method does not change the displayed name, so the two need separate
            // edits.
            TCIDevPropList.Add(new TestCaseInfo("TimelapseNumberPropertTest", TimelapseNumberPropertTest, "{5d74cfe8-80ed-41c6-896b-338cf742e3ce}"));
            TCIDevPropList.Add(new TestCaseInfo("TimelapseIntervalPropertyTest", TimelapseIntervalPropertyTest, "{f0f12cac-f5d8-4565-9b53-47a141705832}"));
            TCIDevPropList.Add(new TestCaseInfo("UploadURLPropertyTest", UploadURLPropertyTest, "{0949f676-3d99-4333-8879-4e681e82379c}"));
            TCIDevPropList.Add(new TestCaseInfo("WhiteBalancePropertyTest", WhiteBalancePropertyTest, "{21067caa-39de-4cc8-9b18-6abc6ce34586}"));
            TCIDevPropList.Add(new TestCaseInfo("SynchronizationPartnerPropertyTest", SynchronizationPartnerPropertyTest, "{827d6bf8-c156-43a9-8fc9-10bbd5505f29}"));
            // Last of the 33 device property cases.
            TCIDevPropList.Add(new TestCaseInfo("DeviceFriendlyNamePropertyTest", DeviceFriendlyNamePropertyTest, "{4f8e93ae-a394-4974-94af-0e9502dd41fb}"));
        }
        /// <summary>
        /// This provides the sets of object properties to be tested
        /// </summary>
        void AddFuncObjectProperties()
        {
            // The object property group is kept only in a local variable, not in a field. After
            // this method returns it can be reached only through Functional Tests.
            TestCaseInfo TCIObjPropList = new TestCaseInfo("Object Property Tests", new TestCaseInfo[] { });
            /// Functional Test
            TCIFunctionalTest.Add(TCIObjPropList);

            TCIObjPropList.Add(new TestCaseInfo("StorageIDObjectPropertyTest", StorageIDObjProperty, "{8e52f621-b7d0-4c07-baf5-a54d25baec3d}"));
            TCIObjPropList.Add(new TestCaseInfo("ObjectFormatObjectPropertyTest", ObjectFormatObjProperty, "{f604ead8-234a-42f2-b1de-84d50281cdf6}"));
            TCIObjPropList.Add(new TestCaseInfo("ProtectionStatusObjectPropertyTest", ProtectionStatusObjProperty, "{edaf77f2-f80d-4247-8699-66bd992aad5d}"));
            TCIObjPropList.Add(new TestCaseInfo("ObjectSizeObjectPropertyTest", ObjectSizeObjProperty, "{e9aba82b-4179-4971-9c0a-d4687dea71df}"));
            TCIObjPropList.Add(new TestCaseInfo("AssociationTypeObjectPropertyTest", AssociationTypeObjProperty, "{eede4fb8-e5de-4f9e-940e-8e6d2cb7a68e}"));
            TCIObjPropList.Add(new TestCaseInfo("AssociationDescObjectPropertyTest", AssociationDescObjProperty, "{6b3257a4-f499-46c5-b1cd-d4a9002328e0}"));
            TCIObjPropList.Add(new TestCaseInfo("ObjectFileNameObjectPropertyTest", ObjectFileNameObjProperty, "{8d1c17d2-e5ee-42de-8958-83b8627cd4d5}"));
            TCIObjPropList.Add(new TestCaseInfo("DateCreatedObjectPropertyTest", DateCreatedObjProperty, "{e38705c6-cf92-498b-bb3d-7784283badf5}"));
            TCIObjPropList.Add(new TestCaseInfo("DateModifiedObjectPropertyTest", DateModifiedObjProperty, "{5ccb2603-364f-4a6f-8ccb-f5057681c4fd}"));
            TCIObjPropList.Add(new TestCaseInfo("KeywordsObjectPropertyTest", KeywordsObjProperty, "{5b24ea4e-81c2-4cba-90f6-e889065e7bf1}"));
            TCIObjPropList.Add(new TestCaseInfo("ParentObjectPropertyTest", ParentObjProperty, "{c7749268-1a40-4510-bd84-8ba354925d8c}"));
            TCIObjPropList.Add(new TestCaseInfo("PersisUniObjIdObjectPropertyTest", PersisUniObjIdObjProperty, "{6b3f38cf-e1a0-4598-9e20-42aeb0e532a8}"));
            TCIObjPropList.Add(new TestCaseInfo("SyncIDObjectPropertyTest", SyncIDObjProperty, "{b73f6c2d-895a-4f21-85ff-5a49067c2967}"));
            TCIObjPropList.Add(new TestCaseInfo("PropertyBagObjectPropertyTest", PropertyBagObjProperty, "{c9ed096d-730f-455b-807d-380aa3f55d86}"));
            TCIObjPropList.Add(new TestCaseInfo("NameObjectPropertyTest", NameObjProperty, "{2fab8a56-9958-45cd-a680-fffc245d25db}"));
            TCIObjPropList.Add(new TestCaseInfo("CreatedByObjectPropertyTest", CreatedByObjProperty, "{f2f9861e-3e08-44b2-bb66-d346602f5b61}"));
            TCIObjPropList.Add(new TestCaseInfo("ArtistObjectPropertyTest", ArtistObjProperty, "{af84e342-89bd-4101-8cb9-f7981e7fba14}"));
            TCIObjPropList.Add(new TestCaseInfo("DateAuthoredObjectPropertyTest", DateAuthoredObjProperty, "{870793f9-ae2c-4aeb-a6bd-32a7a9363722}"));
            TCIObjPropList.Add(new TestCaseInfo("DescriptionObjectPropertyTest", DescriptionObjProperty, "{94cdebb8-edfe-4a8a-87d7-34f5c9144366}"));
            TCIObjPropList.Add(new TestCaseInfo("URLReferenceObjectPropertyTest", URLReferenceObjProperty, "{3fa381a2-efe6-481f-8015-4288101e71ad}"));
            TCIObjPropList.Add(new TestCaseInfo("LanguageLocaleObjectPropertyTest", LanguageLocaleObjProperty, "{7eac8c9b-503a-48ad-91c7-e945cc40f604}"));
            TCIObjPropList.Add(new TestCaseInfo("CopyrightInformationObjectPropertyTest", CopyrightInformationObjProperty, "{7da74387-4e0b-45d0-adb1-c1326c4d1bea}"));
            TCIObjPropList.Add(new TestCaseInfo("SourceObjectPropertyTest", SourceObjProperty, "{28846be9-6691-4836-9baf-463eda807ed7}"));
            TCIObjPropList.Add(new TestCaseInfo("OriginLocationObjectPropertyTest", OriginLocationObjProperty, "{26758d7a-fd5a-4886-a99f-13a8a1fb0c61}"));
            TCIObjPropList.Add(new TestCaseInfo("DateAddedObjectPropertyTest", DateAddedObjProperty, "{ab6862d0-cb0a-4a39-8f27-3c7ee6b1cdf8}"));
            TCIObjPropList.Add(new TestCaseInfo("RepSampleFormatObjectPropertyTest", RepSampleFormatObjProperty, "{807884d9-8360-4206-aee5-19098cac2ae4}"));
            TCIObjPropList.Add(new TestCaseInfo("RepSampleSizeObjectPropertyTest", RepSampleSizeObjProperty, "{42a287c9-c374-43d6-b8cb-184ce7e4b1ac}"));
            TCIObjPropList.Add(new TestCaseInfo("RepSampleHeightObjectPropertyTest", RepSampleHeightObjProperty, "{8d2b16ae-d47d-41cb-8a92-6010b26fea97}"));
            TCIObjPropList.Add(new TestCaseInfo("RepSampleWidthObjectPropertyTest", RepSampleWidthObjProperty, "{25be7dcc-4fd0-467a-b5ea-60dfc3333c9b}"));
            TCIObjPropList.Add(new TestCaseInfo("RepSampleDurationObjectPropertyTest", RepSampleDurationObjProperty, "{82f0ca8e-d613-4def-8316-b4156c4c2500}"));
            TCIObjPropList.Add(new TestCaseInfo("RepSampleDataObjectPropertyTest", RepSampleDataObjProperty, "{42651273-ac00-4e5a-b26c-841e77910001}"));
            TCIObjPropList.Add(new TestCaseInfo("WidthObjectPropertyTest", WidthObjProperty, "{2cacac36-7480-4204-9187-453ff15a1da9}"));
            TCIObjPropList.Add(new TestCaseInfo("HeightObjectPropertyTest", HeightObjProperty, "{9e1674a1-fa32-49af-ba22-d6166bc70a5b}"));
            TCIObjPropList.Add(new TestCaseInfo("DurationObjectPropertyTest", DurationObjProperty, "{2c8a8b5f-4a59-43f6-9990-70e52824e38f}"));
            TCIObjPropList.Add(new TestCaseInfo("TrackObjectPropertyTest", TrackObjProperty, "{a0ec0b31-c1a0-4348-aa6b-9e5a344859a2}"));
            TCIObjPropList.Add(new TestCaseInfo("GenreObjectPropertyTest", GenreObjProperty, "{74c3df40-a254-44f7-9914-2c54d39e79ef}"));
            TCIObjPropList.Add(new TestCaseInfo("CreditsObjectPropertyTest", CreditsObjProperty, "{682e0dbe-9e62-457d-9e9c-c9dacb996583}"));
            TCIObjPropList.Add(new TestCaseInfo("LyricsObjectPropertyTest", LyricsObjProperty, "{eea5980e-cdb7-434e-bf3d-3235b6ef61af}"));
            TCIObjPropList.Add(new TestCaseInfo("SubscriptionConIDObjectPropertyTest", SubscriptionConIDObjProperty, "{f814b71d-39a6-4071-8a8e-f7ff925f7fe0}"));
            TCIObjPropList.Add(new TestCaseInfo("ProducedByObjectPropertyTest", ProducedByObjProperty, "{48841b7b-99dc-4514-8bde-2be943f09859}"));
            TCIObjPropList.Add(new TestCaseInfo("UseCountObjectPropertyTest", UseCountObjProperty, "{0f0283fc-eac3-4521-8c96-1b2fa5b89b28}"));
            TCIObjPropList.Add(new TestCaseInfo("SkipCountObjectPropertyTest", SkipCountObjProperty, "{f409a772-0923-42d8-87aa-389fdfd8201b}"));
            // The display name is spelled "LastAccesssed" but the method is
            // LastAccessedObjProperty. A search by either spelling alone finds only one of the
            // two.
            TCIObjPropList.Add(new TestCaseInfo("LastAccesssedObjectPropertyTest", LastAccessedObjProperty, "{662e3360-ebef-4832-b0a8-f24a55efb1fe}"));
            TCIObjPropList.Add(new TestCaseInfo("ParentalRatingObjectPropertyTest", ParentalRatingObjProperty, "{8f88e49d-f78b-473c-bc11-8729a8b054d6}"));
            TCIObjPropList.Add(new TestCaseInfo("IsCroppedObjectPropertyTest", IsCroppedObjProperty, "{a02912c9-6130-47cd-bc35-07bc83119ecf}"));
            TCIObjPropList.Add(new TestCaseInfo("IsColourCorrObjectPropertyTest", IsColourCorrObjProperty, "{f7376f88-d23f-4353-ad09-ba05dc3075fc}"));
            TCIObjPropList.Add(new TestCaseInfo("UserRatingObjectPropertyTest", UserRatingObjProperty, "{6faa431d-3abc-4966-b4c7-ce72ed04e090}"));
            // From this entry on, display names switch to the shorter "ObjPropertyTest" suffix.
            // The binding pattern of name, method and GUID stays the same.
            TCIObjPropList.Add(new TestCaseInfo("NonConsumableObjPropertyTest", NonConsumableObjProperty, "{08ac43ae-4270-459c-9da4-37f310c26de8}"));
            TCIObjPropList.Add(new TestCaseInfo("Corrupt_UnplayableObjPropertyTest", Corrupt_UnplayableObjProperty, "{c788c993-800d-48c8-a0b3-c362b48945e9}"));
            TCIObjPropList.Add(new TestCaseInfo("MetaGenreObjPropertyTest", MetaGenreObjProperty, "{af6515e1-10eb-4e58-b4eb-12344e8d732f}"));
            TCIObjPropList.Add(new TestCaseInfo("ComposerObjPropertyTest", ComposerObjProperty, "{43e7e221-80e2-42a1-b421-11e4ce396fe0}"));
            TCIObjPropList.Add(new TestCaseInfo("EffectiveRatingObjPropertyTest", EffectiveRatingObjProperty, "{4065558a-7b4a-4581-9a53-5e8e688753e1}"));
            TCIObjPropList.Add(new TestCaseInfo("SubtitleObjPropertyTest", SubtitleObjProperty, "{58c2b5a8-d2a1-4cbb-9789-85a6c474db1f}"));
            TCIObjPropList.Add(new TestCaseInfo("OriginalReleaseDateObjPropertyTest", OriginalReleaseDateObjProperty, "{6d6f5e80-4d5b-4482-9f9e-16baef4b7400}"));
            TCIObjPropList.Add(new TestCaseInfo("AlbumNameObjPropertyTest", AlbumNameObjProperty, "{f41200fc-1eb2-41ce-959b-27a7b0097314}"));
            TCIObjPropList.Add(new TestCaseInfo("AlbumArtistObjPropertyTest", AlbumArtistObjProperty, "{63c6f95e-00d3-4165-a249-61a19e473519}"));
            TCIObjPropList.Add(new TestCaseInfo("MoodObjPropertyTest", MoodObjProperty, "{be406d7d-ef63-4089-a406-9955a4a1952e}"));
            TCIObjPropList.Add(new TestCaseInfo("DRMStatusObjPropertyTest", DRMStatusObjProperty, "{fb03383b-f9f9-4de2-a9a9-5afaad896a81}"));
            TCIObjPropList.Add(new TestCaseInfo("SubDescriptionObjPropertyTest", SubDescriptionObjProperty, "{73dd470e-a7b5-4d03-b80b-3753cc88142e}"));
            TCIObjPropList.Add(new TestCaseInfo("TotalBitRateObjPropertyTest", TotalBitRateObjProperty, "{715e569c-9975-4c62-bdee-b029b1a9566f}"));
            TCIObjPropList.Add(new TestCaseInfo("BitrateTypeObjPropertyTest", BitrateTypeObjProperty, "{908caceb-16b2-4a08-a2a1-048d7d165b41}"));
            TCIObjPropList.Add(new TestCaseInfo("SampleRateObjPropertyTest", SampleRateObjProperty, "{4882c3da-9942-4a09-987f-32bd589a4838}"));
            TCIObjPropList.Add(new TestCaseInfo("NumberOfChannelsObjPropertyTest", NumberOfChannelsObjProperty, "{59c3cfe8-049c-43e6-aef2-95eed984368b}"));
            TCIObjPropList.Add(new TestCaseInfo("AudioBitDepthObjPropertyTest", AudioBitDepthObjProperty, "{68abd933-144d-4434-bbf8-7d498c4b2fc0}"));
            TCIObjPropList.Add(new TestCaseInfo("ScanTypeObjPropertyTest", ScanTypeObjProperty, "{328ed998-f296-446e-826b-b756aeb3f2bf}"));
            TCIObjPropList.Add(new TestCaseInfo("AudioWAVECodecObjPropertyTest", AudioWAVECodecObjProperty, "{fd47ac15-779c-46fe-9249-6f00ec53c699}"));
            TCIObjPropList.Add(new TestCaseInfo("AudioBitRateObjPropertyTest", AudioBitRateObjProperty, "{d9758b62-0124-4d6a-8634-0a89d0cbf54d}"));
            TCIObjPropList.Add(new TestCaseInfo("VideoFourCCCodecObjPropertyTest", VideoFourCCCodecObjProperty, "{d7f2679a-2c18-4da0-9a67-485c27ca9d0b}"));
            TCIObjPropList.Add(new TestCaseInfo("VideoBitRateObjPropertyTest", VideoBitRateObjProperty, "{79542cd1-756a-4e20-92af-6e4b2765a3fc}"));
            TCIObjPropList.Add(new TestCaseInfo("FramesPerThousandSecondsObjPropertyTest", FramesPerThousandSecondsObjProperty, "{8ceee9ce-784a-49f2-9586-dc6a7f793488}"));
            TCIObjPropList.Add(new TestCaseInfo("KeyFrameDistanceObjPropertyTest", KeyFrameDistanceObjProperty, "{1beeb0b1-5cda-44fe-b2c4-9e8b0a9e899e}"));
            TCIObjPropList.Add(new TestCaseInfo("BufferSizeObjPropertyTest", BufferSizeObjProperty, "{3fab9e13-379b-484a-acaa-9d60bae5cfc2}"));
            // Last of the 73 object property cases.
            TCIObjPropList.Add(new TestCaseInfo("EncodingQualityObjPropertyTest", EncodingQualityObjProperty, "{f710acbc-40a5-4d53-823e-a6ed68010381}"));
            
        }

        void AddFuncAutomatedEvents()
        {
            // The "Automated" group goes under Event Tests and receives the seven cases below.
            TestCaseInfo TCIEventAuto = new TestCaseInfo("Automated", new TestCaseInfo[] { });
            TCIFuncEventTest.Add(TCIEventAuto);
            // Only the automated group contains CaptureComplete, StorageInfoChanged and StoreFull
            // cases. The four event kinds between them also appear in the manual group, each with
            // its own method and GUID there.
            TCIEventAuto.Add(new TestCaseInfo("CaptureCompleteEventAutomatedTest", CaptureCompleteEventAuto, "{871cbb8b-f811-4282-833e-664fee1e8476}"));
            TCIEventAuto.Add(new TestCaseInfo("DeviceInfoChagedEventAutomatedTest", DeviceInfoChagedEventAuto, "{f0c67e5d-e2cc-4c5e-ad39-cd36f28ece9b}"));
            TCIEventAuto.Add(new TestCaseInfo("DevicePropChangedEventAutomatedTest", DevicePropChangedEventAuto, "{d32173f0-9ed1-4254-9ad0-d1f3be044499}"));
            TCIEventAuto.Add(new TestCaseInfo("ObjectAddedEventAutomatedTest", ObjectAddedEventAuto, "{089ff79e-d6be-4b2b-8427-decd701e598e}"));
            TCIEventAuto.Add(new TestCaseInfo("ObjectInfoChangedEventAutomatedTest", ObjectInfoChangedEventAuto, "{19aae922-e8a5-470f-b8f2-f8591c500770}"));
            TCIEventAuto.Add(new TestCaseInfo("StorageInfoChangedEventAutomatedTest", StorageInfoChangedEventAuto, "{772b8743-686f-49a0-b191-05f9e0541a21}"));
            TCIEventAuto.Add(new TestCaseInfo("StoreFullEventAutomatedTest", StoreFullEventAuto, "{292784a3-d853-4b25-9dc2-1a7ee643919c}"));
        }
        
        /// <summary>
        /// Like the automated builder, this needs TCIFuncEventTest set first. It adds a "Manual"
        /// sibling group with seven cases under Event Tests.
        /// </summary>
        void AddFuncManualEvents()
        {
            TestCaseInfo TCIEventMan = new TestCaseInfo("Manual", new TestCaseInfo[] { });
            TCIFuncEventTest.Add(TCIEventMan);
            // These four cases repeat event kinds from the automated group, but each one binds a
            // separate method ending in "Manual" and a different GUID, so the two versions stay
            // separate cases.
            TCIEventMan.Add(new TestCaseInfo("DeviceInfoChagedEventManualTest", DeviceInfoChagedEventManual, "{86ae62ba-cbd2-47a8-b09e-8c49ad3ecd1e}"));
            TCIEventMan.Add(new TestCaseInfo("DevicePropChangedEventManualTest", DevicePropChangedEventManual, "{12341f64-5224-43e1-9fbb-4c6a9f191a79}"));
            TCIEventMan.Add(new TestCaseInfo("ObjectAddedEventManualTest", ObjectAddedEventManual, "{7c9d9280-25ac-4e0d-8413-8dae2f05251d}"));
            TCIEventMan.Add(new TestCaseInfo("ObjectInfoChangedEventManualTest", ObjectInfoChangedEventManual, "{343dd7b5-df96-40e4-aaef-c084ac272363}"));
            // The display name leaves out "Event" while the method ObjectRemovedEventManual
            // includes it. ObjectRemoved, StoreAdded and StoreRemoved appear only in this manual
            // group.
            TCIEventMan.Add(new TestCaseInfo("ObjectRemovedManualTest", ObjectRemovedEventManual, "{e337fe1c-f86c-4015-8e88-76e95eb4c40e}"));
            TCIEventMan.Add(new TestCaseInfo("StoreAddedEventManualTest", StoreAddedEventManual, "{5c72988c-8111-418e-86c1-323e7f896f44}"));
            // Last of the seven manual event cases.
            TCIEventMan.Add(new TestCaseInfo("StoreRemovedEventManualTest", StoreRemovedEventManual, "{4e6dbbf3-7698-4b8e-bf3e-e05cba850969}"));

        }
    }
}
