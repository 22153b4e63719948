/*
 * Builds the tree of named test cases that a camera test module exposes to its test shell. The
 * constructor creates eight helper objects that share the shell it receives. InitializeCamera must
 * then be called to hang a root node on the module and add the Functional and Negative branches
 * under it. It then calls a series of Add* methods in a fixed order, and each attaches leaf cases.
 * Each leaf binds a display name, a TestCase delegate to a method of this class, and a braced GUID
 * string. Group fields must be assigned before the helpers that add to them run.
 */
using System;

using CSShell;
using MTPTestMod;


using WPD_EVENT = MTPHelperLibrary.MTPWPDEvents;
using WPD_OPERATION = MTPHelperLibrary.MTPWPDOperations;
using WPD_SCENARIO = MTPHelperLibrary.MTPWPDScenarios;
using WPD_DEV_PROP = MTPHelperLibrary.MTPWPDDevProps;
using WPD_OBJ_PROP = MTPHelperLibrary.MTPWPDObjProps;
using WPD_TEST_EVENT = MTPHelperLibrary.MTPWPDTestEvents;
using WPD_TEST_OPERAT = MTPHelperLibrary.MTPWPDTestOperations;
using WPD_PERFORM = MTPHelperLibrary.MTPWPDPerformances;
using WPD_TEST_SCENARIO = MTPHelperLibrary.MTPWPDTestScenarios;
using WPD_TEST_TRANSPORT = MTPHelperLibrary.MTPWPDTestTransportSpecific;
using WPD_TEST_MISC = MTPHelperLibrary.MTPWPDTestMiscellaneous;

namespace MTPDevices
{
    public partial class CCamera : TestModule
    {
        #region constants
        //Test case pass fail status
        const int PASS = 0;
        const int FAIL = 1;

        //Scenario test execution type. Automated-PASS. Manual-PASS/FAIL. Manual-OK-STOREFULL
        const int AUTOMATED = 0;
        const int MANUAL = 1;
        const int STOREFULL = 2;

        //Event test or property,opertion,scenario test type. Functional or Negative
        const bool FUNCTIONAL = false;
        /// <summary>
        /// A single bool selects the test type, so false means functional and true means negative;
        /// callers pass these names rather than the literal values.
        /// </summary>
        const bool NEGATIVE = true;

        //pull scenario constants
        const uint PULLSCENARIO1 = 1;
        const uint PULLSCENARIO2 = 2;
        const uint PULLSCENARIO3 = 3;
        const uint PULLSCENARIO4 = 4;
        /// <summary>
        /// Push scenarios carry on the numbering after the four pull scenarios (5 and 6), so all
        /// six scenario ids, pull or push, are distinct values from 1 to 6.
        /// </summary>
        const uint PUSHSCENARIO1 = 5;
        const uint PUSHSCENARIO2 = 6;
        #endregion
        #region member variables
        //Test case definition
        public TestCaseInfo TCICameraSuite;
        /// <summary>
        /// Parent of the device property, object property and event groups, and of whatever the
        /// later functional helpers add; it stays null until InitializeCamera assigns it, so
        /// calling any functional Add* helper earlier throws a NullReferenceException.
        /// </summary>
        TestCaseInfo TCIFunctionalTest;
        /// <summary>
        /// Created partway through InitializeCamera, after both property groups are attached;
        /// AddFuncAutomatedEvents and AddFuncManualEvents each add one child group to it, so it
        /// must be assigned before either runs.
        /// </summary>
        TestCaseInfo TCIFuncEventTest;
        /// <summary>
        /// Second top-level branch under the suite root, beside the functional branch;
        /// InitializeCamera nests the negative operations group inside it rather than adding leaves
        /// directly.
        /// </summary>
        TestCaseInfo TCINegativeTest;
        /// <summary>
        /// Sits two levels below the suite root (root, then "Negative Tests", then "Operations
        /// Tests"), one level deeper than the functional groups, and is assigned before any
        /// negative helper is called.
        /// </summary>
        TestCaseInfo TCINegOperationTest;

        public string szDevFileName;
        public string m_szDeviceFriendlyName;
        private Boolean m_bHCTEnable = false;
        /// <summary>
        /// These eight helpers are each built in the constructor from the same shell instance and
        /// are not reassigned anywhere here, so every test method that uses them shares one
        /// instance per CCamera.
        /// </summary>
        CMTPTestDevProperties MTPTestDevProperties;
        CMTPTestObjProperties MTPTestObjProperties;
        CMTPTestEvents MTPTestEvents;
        CMTPTestOperations MTPTestOperations;
        CMTPTestPerformances MTPTestPerformances;
        CMTPTestScenarios MTPTestScenarios;
        CMTPTestTransportSpecific MTPTestTransportSpecific;
        CMTPTestMiscellaneous MTPTestMiscellaneous;
        #endregion member variables
        #region constructor/destructor
        /// <summary>
        /// Only constructs the helper objects, passing Shell to each in turn; it builds no test
        /// tree, so InitializeCamera has to be called on the new instance before the module has any
        /// test cases.
        /// </summary>
        public CCamera(TestShell Shell)
        {
            MTPTestDevProperties = new CMTPTestDevProperties(Shell);
            MTPTestObjProperties = new CMTPTestObjProperties(Shell);
            MTPTestEvents = new CMTPTestEvents(Shell);
            MTPTestOperations = new CMTPTestOperations(Shell);
            MTPTestPerformances = new CMTPTestPerformances(Shell);
            MTPTestScenarios = new CMTPTestScenarios(Shell);
            MTPTestTransportSpecific = new CMTPTestTransportSpecific(Shell);
            MTPTestMiscellaneous = new CMTPTestMiscellaneous(Shell);
        }
        #endregion
        #region function definitions
        /// <summary>
        /// szCaseInfoName becomes the display name of the root node; every group and leaf created
        /// here or by the Add* helpers ends up somewhere beneath that root.
        /// </summary>
        public void InitializeCamera(string szCaseInfoName)
        {
            TCICameraSuite = new TestCaseInfo(szCaseInfoName);
            // The root is added to the module itself through the inherited Add, which is what
            // makes the whole tree below reachable from the module; the branches below are added
            // to the root, not to the module.
            this.Add(TCICameraSuite);

            // The functional branch is created and attached before any functional helper runs,
            // because AddFuncDeviceProperties and AddFuncObjectProperties add their groups
            // straight to TCIFunctionalTest.
            TCIFunctionalTest = new TestCaseInfo("Functional Tests");
            TCICameraSuite.Add(TCIFunctionalTest);

            // The negative branch and its operations group are both created up front, although the
            // helpers that fill them are called last, so the field is already set when those calls
            // arrive.
            TCINegativeTest = new TestCaseInfo("Negative Tests");
            TCICameraSuite.Add(TCINegativeTest);

            // Unlike the functional groups, this group is a child of the negative branch rather
            // than of the root, giving the path root, "Negative Tests", "Operations Tests".
            TCINegOperationTest = new TestCaseInfo("Operations Tests");
            TCINegativeTest.Add(TCINegOperationTest);

            //Functional Logo Device Property Tests
            AddFuncDeviceProperties();
            //Functional Logo Object Property Tests
            AddFuncObjectProperties();

            //Functional Event Tests
            TCIFuncEventTest = new TestCaseInfo("Event Tests");
            // The event group is added to the functional branch after the two property groups, and
            // it has to exist before the two event helpers below; moving those calls above this
            // line would make them add to a null field.
            TCIFunctionalTest.Add(TCIFuncEventTest);

            //Functional Automated Event Tests
            AddFuncAutomatedEvents();

            //Functional Manual Event Tests
            AddFuncManualEvents();

            //Functional Operations Logo
            AddFuncOperations();
            // The remaining functional helpers run after the event helpers; like the property
            // helpers, they depend on TCIFunctionalTest, which was set at the top of this method.
            AddFuncPerformanceOperations();
            AddFuncScenariosOperations();
            AddFuncTransportSpecific();
            AddFuncMiscellaneous();

            //Negative Operation Tests
            AddNegAutoOperations();
            // The negative helpers run at the very end; the negative branch and its operations
            // group were created before the functional work began, so their order relative to the
            // functional helpers does not affect those fields.
            AddNegManuOperations();
            AddNegStoreFullOperations();
        }
        #endregion function definitions

        #region functional
        /// <summary>
        /// Creates a "Device Property Tests" group under the functional branch and attaches one
        /// leaf per device property test; it relies on TCIFunctionalTest being set, which holds
        /// only when called from InitializeCamera after that field is assigned.
        /// </summary>
        private void AddFuncDeviceProperties()
        {
            TestCaseInfo subTest;
            // The group is local and not stored in a field, so no other method can add to it; all
            // its leaves must be added here.
            subTest = new TestCaseInfo("Device Property Tests");
            TCIFunctionalTest.Add(subTest);

            // Each leaf gets three values: the name shown by the shell, a TestCase delegate bound
            // to an instance method of this class, and a GUID string in braces; "this." binds the
            // delegate to the current instance.
            subTest.Add(new TestCaseInfo("ArtistPropertyTest", new TestCase(this.ArtistPropertyTest), "{d7d3faa0-2750-4ad2-af40-a954de9b25de}"));
            // The shown name and the bound method need not match: here "BatteryLevelPropertyTest"
            // runs BatteryLevelProperty, so renaming a method means changing only the delegate
            // target, not the display string.
            subTest.Add(new TestCaseInfo("BatteryLevelPropertyTest", new TestCase(this.BatteryLevelProperty), "{4a769112-d89d-4c49-8f73-9f5aa82fc609}"));
            subTest.Add(new TestCaseInfo("BurstIntervalPropertyTest", new TestCase(this.BurstIntervalPropertyTest), "{af689ff1-59b2-463c-8b18-10da0fe8f8cf}"));
            subTest.Add(new TestCaseInfo("BurstNumberPropertyTest", new TestCase(this.BurstNumberPropertyTest), "{9e81e40c-b947-4eb8-9d91-a4de28881f80}"));
            subTest.Add(new TestCaseInfo("CaptureDelayPropertyTest", new TestCase(this.CaptureDelayPropertyTest), "{189f995c-b9c4-4af3-b5da-2760b3a28670}"));
            subTest.Add(new TestCaseInfo("CompressionSettingPropertyTest", new TestCase(this.CompressionSettingPropertyTest), "{f7502d14-09ce-4667-9f66-d18bf99be210}"));
            subTest.Add(new TestCaseInfo("ContrastPropertyTest", new TestCase(this.ContrastPropertyTest), "{a6a42ea6-fc77-43a4-ad45-e3cb6ac30ff9}"));
            subTest.Add(new TestCaseInfo("CopyrightInfoPropertyTest", new TestCase(this.CopyrightInfoPropertyTest), "{c60da34f-ce35-471f-bdd7-a9c9f6dff5a2}"));
            subTest.Add(new TestCaseInfo("DateTimePropertyTest", new TestCase(this.DateTimePropertyTest), "{becf26dc-90ff-4218-aac0-bc3b72f5dfda}"));
            subTest.Add(new TestCaseInfo("DigitalZoomPropertyTest", new TestCase(this.DigitalZoomPropertyTest), "{0c388ec7-4754-45d5-a2ae-6e2f38dae0ff}"));
            subTest.Add(new TestCaseInfo("ExposureProgramModePropertyTest", new TestCase(this.ExposureProgramModePropertyTest), "{c38a235e-339e-4bff-a0ba-0ff6269b9469}"));
            subTest.Add(new TestCaseInfo("EffectModePropertyTest", new TestCase(this.EffectModePropertyTest), "{8c81e477-9836-412c-af11-22bd5a66e08d}"));
            subTest.Add(new TestCaseInfo("ExposureCompensationPropertyTest", new TestCase(this.ExposureCompensationPropertyTest), "{009364b4-8d05-4b83-9c66-bf9db2bc2684}"));
            subTest.Add(new TestCaseInfo("ExposureIndexPropertyTest", new TestCase(this.ExposureIndexPropertyTest), "{3f7fe27b-1c47-4e4d-be25-9efe9478545c}"));
            subTest.Add(new TestCaseInfo("ExposureMeteringModePropertyTest", new TestCase(this.ExposureMeteringModePropertyTest), "{d1fcba8d-528e-4ea2-9af9-892d7bf7da8f}"));
            subTest.Add(new TestCaseInfo("ExposureTimePropertyTest", new TestCase(this.ExposureTimePropertyTest), "{68709aa0-1bb0-4b46-8b70-a6a6e975894e}"));
            subTest.Add(new TestCaseInfo("FlashModePropertyTest", new TestCase(this.FlashModePropertyTest), "{fc491c68-59ea-4de7-9174-c0e4855a9d3e}"));
            subTest.Add(new TestCaseInfo("FNumberPropertyTest", new TestCase(this.FNumberPropertyTest), "{859d98f9-f094-4d8f-b4c3-1e665ca7b4c3}"));
            subTest.Add(new TestCaseInfo("FocusModePropertyTest", new TestCase(this.FocusModePropertyTest), "{71789eb6-39ef-45ea-be91-0a2e650d3efe}"));
            subTest.Add(new TestCaseInfo("FocusDistancePropertyTest", new TestCase(this.FocusDistancePropertyTest), "{db42d62b-1e61-438f-80aa-4216286c859a}"));
            subTest.Add(new TestCaseInfo("FocalLengthPropertyTest", new TestCase(this.FocalLengthPropertyTest), "{07d59686-0647-4f72-a8c0-d5c669d3d949}"));
            subTest.Add(new TestCaseInfo("FocusMeteringModePropertyTest", new TestCase(this.FocusMeteringModePropertyTest), "{67d6b37d-7e0b-48b1-a760-040d38d70ba5}"));
            subTest.Add(new TestCaseInfo("FunctionalModePropertyTest", new TestCase(this.FunctionalModePropertyTest), "{f1421062-43f3-4220-9bcb-80aa94443a9a}"));
            subTest.Add(new TestCaseInfo("ImageSizePropertyTest", new TestCase(this.ImageSizePropertyTest), "{9419e9cc-7c94-4a5a-b970-8997043df88c}"));
            subTest.Add(new TestCaseInfo("RGBGainPropertyTest", new TestCase(this.RGBGainPropertyTest), "{eaf134df-ce18-4e59-9aba-9881af7874a8}"));
            subTest.Add(new TestCaseInfo("StillCaptureModePropertyTest", new TestCase(this.StillCaptureModePropertyTest), "{b0db43dd-6040-48cc-a4ee-8fa133bd93d6}"));
            subTest.Add(new TestCaseInfo("SharpnessPropertyTest", new TestCase(this.SharpnessPropertyTest), "{9c005f5d-7a56-4add-a8d0-2f77a38f24e9}"));
            // In this leaf, the display string and the method name are spelled the same way, so a
            // change to one of them usually goes with the same change to the other.
            subTest.Add(new TestCaseInfo("TimelapseNumberPropertTest", new TestCase(this.TimelapseNumberPropertTest), "{f69dbe07-ccd9-4a56-8a6e-6654066eb3ee}"));
            subTest.Add(new TestCaseInfo("TimelapseIntervalPropertyTest", new TestCase(this.TimelapseIntervalPropertyTest), "{f309a450-42cf-425b-ac6d-066f0d39681f}"));
            subTest.Add(new TestCaseInfo("UploadURLPropertyTest", new TestCase(this.UploadURLPropertyTest), "{d10f78d8-43af-40ac-bd34-2a9ad8723ea8}"));
            subTest.Add(new TestCaseInfo("WhiteBalancePropertyTest", new TestCase(this.WhiteBalancePropertyTest), "{eeb454de-3211-48fb-a2c7-ba6d13653058}"));
            subTest.Add(new TestCaseInfo("SynchronizationPartnerPropertyTest", new TestCase(this.SynchronizationPartnerPropertyTest), "{9d42f94a-cbef-4b27-ba84-2593d827d000}"));
            // The last device property leaf; with the two earlier lines, this group holds 33
            // leaves, added in the order listed.
            subTest.Add(new TestCaseInfo("DeviceFriendlyNamePropertyTest", new TestCase(this.DeviceFriendlyNamePropertyTest), "{d48316bf-b565-485b-9ade-fda662b0f3b3}"));
        }

        /// <summary>
        /// Same pattern as the device property group: it creates "Object Property Tests" under the
        /// functional branch, after the device property group, and fills it with leaves bound to
        /// the object property methods.
        /// </summary>
        private void AddFuncObjectProperties()
        {
            TestCaseInfo subTest;
            subTest = new TestCaseInfo("Object Property Tests");
            TCIFunctionalTest.Add(subTest);
            // Here the bound methods end in "ObjProperty", while the display names end in
            // "ObjectPropertyTest"; the display names switch to the shorter "ObjPropertyTest"
            // suffix partway down the list.
            subTest.Add(new TestCaseInfo("StorageIDObjectPropertyTest", new TestCase(this.StorageIDObjProperty), "{de980abe-a484-4d9a-a927-2fe4a61a11b4}"));
            subTest.Add(new TestCaseInfo("ObjectFormatObjectPropertyTest", new TestCase(this.ObjectFormatObjProperty), "{1e587399-4c7c-4f0d-981f-c3cf19565f57}"));
            subTest.Add(new TestCaseInfo("ProtectionStatusObjectPropertyTest", new TestCase(this.ProtectionStatusObjProperty), "{157d1123-b0f4-4fff-b6a9-97a9a68a8e99}"));
            subTest.Add(new TestCaseInfo("ObjectSizeObjectPropertyTest", new TestCase(this.ObjectSizeObjProperty), "{fde23665-e6e2-459b-9e41-6127156e49c7}"));
            subTest.Add(new TestCaseInfo("AssociationTypeObjectPropertyTest", new TestCase(this.AssociationTypeObjProperty), "{e6c9a79a-d5a3-4e96-8445-823e84b920ea}"));
            subTest.Add(new TestCaseInfo("AssociationDescObjectPropertyTest", new TestCase(this.AssociationDescObjProperty), "{771fcaa2-685c-4796-8b6c-cebb3ab63dad}"));
            subTest.Add(new TestCaseInfo("ObjectFileNameObjectPropertyTest", new TestCase(this.ObjectFileNameObjProperty), "{7f14de73-4f95-4622-beaf-e585651b8fe4}"));
            subTest.Add(new TestCaseInfo("DateCreatedObjectPropertyTest", new TestCase(this.DateCreatedObjProperty), "{48847f92-72a9-48ec-8ec1-b9abb47bc9bd}"));
            subTest.Add(new TestCaseInfo("DateModifiedObjectPropertyTest", new TestCase(this.DateModifiedObjProperty), "{98c5023e-4cde-46d1-9290-1a0e265ae613}"));
            subTest.Add(new TestCaseInfo("KeywordsObjectPropertyTest", new TestCase(this.KeywordsObjProperty), "{b4cf96ed-b093-446b-a1d0-35dfee7dd03d}"));
            subTest.Add(new TestCaseInfo("ParentObjectPropertyTest", new TestCase(this.ParentObjProperty), "{389b7a5d-f735-4487-933c-c7c452c1bc9c}"));
            subTest.Add(new TestCaseInfo("PersisUniObjIdObjectPropertyTest", new TestCase(this.PersisUniObjIdObjProperty), "{7af0f233-6efc-4fdd-9ba7-ba69d4cc088f}"));
            subTest.Add(new TestCaseInfo("SyncIDObjectPropertyTest", new TestCase(this.SyncIDObjProperty), "{f4afddd9-8344-4545-aca8-71f73f387e7f}"));
            subTest.Add(new TestCaseInfo("PropertyBagObjectPropertyTest", new TestCase(this.PropertyBagObjProperty), "{65a5fc2c-3df9-4577-8d3c-59fafcb7403e}"));
            subTest.Add(new TestCaseInfo("NameObjectPropertyTest", new TestCase(this.NameObjProperty), "{90216739-2394-477e-bbcf-c5c4324b4c05}"));
            subTest.Add(new TestCaseInfo("CreatedByObjectPropertyTest", new TestCase(this.CreatedByObjProperty), "{fdf779a1-082d-430c-83e1-3442dafee336}"));
            subTest.Add(new TestCaseInfo("ArtistObjectPropertyTest", new TestCase(this.ArtistObjProperty), "{52aad410-49aa-4cd4-8cb7-a2435e5285dd}"));
            subTest.Add(new TestCaseInfo("DateAuthoredObjectPropertyTest", new TestCase(this.DateAuthoredObjProperty), "{a44586d1-73ac-4ab8-8801-848aacc0a0b0}"));
            subTest.Add(new TestCaseInfo("DescriptionObjectPropertyTest", new TestCase(this.DescriptionObjProperty), "{c65ca0da-009b-443d-8516-c9b81351abce}"));
            subTest.Add(new TestCaseInfo("URLReferenceObjectPropertyTest", new TestCase(this.URLReferenceObjProperty), "{69b3075c-cc02-4c30-9580-759eab944e13}"));
            subTest.Add(new TestCaseInfo("LanguageLocaleObjectPropertyTest", new TestCase(this.LanguageLocaleObjProperty), "{ac079792-dfe4-4480-9bcd-368aa0d7d940}"));
            subTest.Add(new TestCaseInfo("CopyrightInformationObjectPropertyTest", new TestCase(this.CopyrightInformationObjProperty), "{951a6cc2-e1a8-4cb6-951f-a3fe52bf85d6}"));
            subTest.Add(new TestCaseInfo("SourceObjectPropertyTest", new TestCase(this.SourceObjProperty), "{fb5e583e-00b1-4822-892b-49ec96cdd00a}"));
            subTest.Add(new TestCaseInfo("OriginLocationObjectPropertyTest", new TestCase(this.OriginLocationObjProperty), "{234393a7-9331-4c98-9fbc-bb147d86dde3}"));
            subTest.Add(new TestCaseInfo("DateAddedObjectPropertyTest", new TestCase(this.DateAddedObjProperty), "{2f67f55d-f950-4a7b-9b83-ae245c15b23a}"));
            subTest.Add(new TestCaseInfo("RepSampleFormatObjectPropertyTest", new TestCase(this.RepSampleFormatObjProperty), "{aefa8bf0-7019-48b2-a6a8-9fd2669d4179}"));
            subTest.Add(new TestCaseInfo("RepSampleSizeObjectPropertyTest", new TestCase(this.RepSampleSizeObjProperty), "{c775ac4b-b4d0-47f5-856a-b5ebbaf25a33}"));
            subTest.Add(new TestCaseInfo("RepSampleHeightObjectPropertyTest", new TestCase(this.RepSampleHeightObjProperty), "{96a2079a-b91a-4433-81ef-9912c3bd3400}"));
            subTest.Add(new TestCaseInfo("RepSampleWidthObjectPropertyTest", new TestCase(this.RepSampleWidthObjProperty), "{31ddf9c6-2e17-49a9-bd98-2c934fb0247c}"));
            subTest.Add(new TestCaseInfo("RepSampleDurationObjectPropertyTest", new TestCase(this.RepSampleDurationObjProperty), "{86586222-6b38-4ed1-9c35-9a3ed60b275a}"));
            subTest.Add(new TestCaseInfo("RepSampleDataObjectPropertyTest", new TestCase(this.RepSampleDataObjProperty), "{834ff2e2-1109-4b30-bccf-fc7efc2d80a9}"));
            subTest.Add(new TestCaseInfo("WidthObjectPropertyTest", new TestCase(this.WidthObjProperty), "{2ec0e380-280d-48e8-862c-8440ce7bcb8f}"));
            subTest.Add(new TestCaseInfo("HeightObjectPropertyTest", new TestCase(this.HeightObjProperty), "{fefc9c83-05de-4e6f-a81a-fcc7c9bca6cb}"));
            subTest.Add(new TestCaseInfo("DurationObjectPropertyTest", new TestCase(this.DurationObjProperty), "{b58436c8-3035-4b89-875a-dae5be35e0a0}"));
            subTest.Add(new TestCaseInfo("TrackObjectPropertyTest", new TestCase(this.TrackObjProperty), "{9314cb3b-d8f1-47d4-a569-c2359fcc4ab5}"));
            subTest.Add(new TestCaseInfo("GenreObjectPropertyTest", new TestCase(this.GenreObjProperty), "{d21bb455-dd01-4a79-bce0-59be7f47ea94}"));
            subTest.Add(new TestCaseInfo("CreditsObjectPropertyTest", new TestCase(this.CreditsObjProperty), "{996521f4-a127-4756-a334-530afd8ecccd}"));
            subTest.Add(new TestCaseInfo("LyricsObjectPropertyTest", new TestCase(this.LyricsObjProperty), "{48afbd8d-6372-47ea-9995-17f21df06be7}"));
            subTest.Add(new TestCaseInfo("SubscriptionConIDObjectPropertyTest", new TestCase(this.SubscriptionConIDObjProperty), "{29f533b1-00ce-4c42-b20d-c1d08ee18902}"));
            subTest.Add(new TestCaseInfo("ProducedByObjectPropertyTest", new TestCase(this.ProducedByObjProperty), "{794db63a-399c-4fba-b919-851ecbfe5651}"));
            subTest.Add(new TestCaseInfo("UseCountObjectPropertyTest", new TestCase(this.UseCountObjProperty), "{a401c23f-1bd3-44fe-a00e-a3d1d1a424d5}"));
            subTest.Add(new TestCaseInfo("SkipCountObjectPropertyTest", new TestCase(this.SkipCountObjProperty), "{f7887888-e8ee-41aa-a150-b8a8fbb45b6f}"));
            // The display string and the bound method are spelled differently here
            // ("LastAccesssed" against "LastAccessedObjProperty"), so look up this case by the
            // delegate target rather than by its display name.
            subTest.Add(new TestCaseInfo("LastAccesssedObjectPropertyTest", new TestCase(this.LastAccessedObjProperty), "{eb584b2f-1a5c-40b5-a580-7e441f741cac}"));
            subTest.Add(new TestCaseInfo("ParentalRatingObjectPropertyTest", new TestCase(this.ParentalRatingObjProperty), "{5d03c3c8-6537-4f0b-b9dd-7fe6c1b7da3b}"));
            subTest.Add(new TestCaseInfo("IsCroppedObjectPropertyTest", new TestCase(this.IsCroppedObjProperty), "{437c18f2-242a-4d59-bc13-ced40b99d7f5}"));
            subTest.Add(new TestCaseInfo("IsColourCorrObjectPropertyTest", new TestCase(this.IsColourCorrObjProperty), "{50aea96b-ac5b-48c8-8a80-70657fd509cc}"));
            subTest.Add(new TestCaseInfo("UserRatingObjectPropertyTest", new TestCase(this.UserRatingObjProperty), "{52578e7e-aa06-4f6c-b555-0b2795ce7d2d}"));
            // From this leaf onward, the display names use the "ObjPropertyTest" suffix; the bound
            // methods keep the "ObjProperty" ending throughout.
            subTest.Add(new TestCaseInfo("NonConsumableObjPropertyTest", new TestCase(this.NonConsumableObjProperty), "{50fb6200-a0cd-460e-ab90-f010738dbe82}"));
            subTest.Add(new TestCaseInfo("Corrupt_UnplayableObjPropertyTest", new TestCase(this.Corrupt_UnplayableObjProperty), "{6f7c7a15-16b6-460d-b2f2-f45046c63d93}"));
            subTest.Add(new TestCaseInfo("MetaGenreObjPropertyTest", new TestCase(this.MetaGenreObjProperty), "{f7547a8d-5dc9-481a-b944-c4068a72835b}"));
            subTest.Add(new TestCaseInfo("ComposerObjPropertyTest", new TestCase(this.ComposerObjProperty), "{a2920ba0-2978-4b61-81b5-76e7ea8f902e}"));
            subTest.Add(new TestCaseInfo("EffectiveRatingObjPropertyTest", new TestCase(this.EffectiveRatingObjProperty), "{236d119b-e46e-48dc-879f-b9acde33d099}"));
            subTest.Add(new TestCaseInfo("SubtitleObjPropertyTest", new TestCase(this.SubtitleObjProperty), "{0011ce2d-ab88-45f6-82ff-6daf4e1299fa}"));
            subTest.Add(new TestCaseInfo("OriginalReleaseDateObjPropertyTest", new TestCase(this.OriginalReleaseDateObjProperty), "{99b32f47-cbcc-40c3-a76d-89ebf9ebb7fa}"));
            subTest.Add(new TestCaseInfo("AlbumNameObjPropertyTest", new TestCase(this.AlbumNameObjProperty), "{36ae6511-ef8d-4110-8c55-e9c0ff5029dd}"));
            subTest.Add(new TestCaseInfo("AlbumArtistObjPropertyTest", new TestCase(this.AlbumArtistObjProperty), "{d4d79af6-7494-4f06-b38a-72ead1b71dc2}"));
            subTest.Add(new TestCaseInfo("MoodObjPropertyTest", new TestCase(this.MoodObjProperty), "{d9685a40-378c-44a4-9cfd-2aa62da8558c}"));
            subTest.Add(new TestCaseInfo("DRMStatusObjPropertyTest", new TestCase(this.DRMStatusObjProperty), "{8d022e15-f416-4e35-a854-08d46c67991d}"));
            subTest.Add(new TestCaseInfo("SubDescriptionObjPropertyTest", new TestCase(this.SubDescriptionObjProperty), "{99625bfe-55b6-4828-b204-3a17f76e7411}"));
            subTest.Add(new TestCaseInfo("TotalBitRateObjPropertyTest", new TestCase(this.TotalBitRateObjProperty), "{75b18f9f-7463-46a9-b95b-a5639fb6afa9}"));
            subTest.Add(new TestCaseInfo("BitrateTypeObjPropertyTest", new TestCase(this.BitrateTypeObjProperty), "{e9df53d0-2db1-44fa-afa4-c2f8b5c5e8be}"));
            subTest.Add(new TestCaseInfo("SampleRateObjPropertyTest", new TestCase(this.SampleRateObjProperty), "{60e8bcc1-fae9-4bde-952d-0ee273764f2a}"));
            subTest.Add(new TestCaseInfo("NumberOfChannelsObjPropertyTest", new TestCase(this.NumberOfChannelsObjProperty), "{acd89010-b0dd-4c50-bc4e-2c7295e669d2}"));
            subTest.Add(new TestCaseInfo("AudioBitDepthObjPropertyTest", new TestCase(this.AudioBitDepthObjProperty), "{e30eb583-f9ef-4f77-a758-829a94a1f926}"));
            subTest.Add(new TestCaseInfo("ScanTypeObjPropertyTest", new TestCase(this.ScanTypeObjProperty), "{6e7adcf0-f016-4e27-a0a6-25eeedab0a4c}"));
            subTest.Add(new TestCaseInfo("AudioWAVECodecObjPropertyTest", new TestCase(this.AudioWAVECodecObjProperty), "{96f13295-ee33-4536-8d1a-6a64570a0ffc}"));
            subTest.Add(new TestCaseInfo("AudioBitRateObjPropertyTest", new TestCase(this.AudioBitRateObjProperty), "{3d98fb5a-4d21-4823-a8a6-a2decbee5ffc}"));
            subTest.Add(new TestCaseInfo("VideoFourCCCodecObjPropertyTest", new TestCase(this.VideoFourCCCodecObjProperty), "{75ea10bd-c1dc-445e-ac1d-21feb523b104}"));
            subTest.Add(new TestCaseInfo("VideoBitRateObjPropertyTest", new TestCase(this.VideoBitRateObjProperty), "{2f75137e-4171-4bbc-9f73-96487b5acae8}"));
            subTest.Add(new TestCaseInfo("FramesPerThousandSecondsObjPropertyTest", new TestCase(this.FramesPerThousandSecondsObjProperty), "{f62df14e-0f2b-421d-b117-2633db8143ba}"));
            subTest.Add(new TestCaseInfo("KeyFrameDistanceObjPropertyTest", new TestCase(this.KeyFrameDistanceObjProperty), "{349ccbd4-5af8-41bc-aa81-e75e66e8b7c7}"));
            subTest.Add(new TestCaseInfo("BufferSizeObjPropertyTest", new TestCase(this.BufferSizeObjProperty), "{2c226836-958a-4f53-909e-7e8b3ebef327}"));
            // The last object property leaf; every leaf in this group goes into the one local
            // group created at the top of the method.
            subTest.Add(new TestCaseInfo("EncodingQualityObjPropertyTest", new TestCase(this.EncodingQualityObjProperty), "{1680f0e0-f19c-42e4-88f8-6e66987c0b73}"));
        }


        /////////////////////
        // Event Functions //
        /////////////////////

        private void AddFuncAutomatedEvents()
        {
            // Builds the "Automated" child of the event group; TCIFuncEventTest has to be assigned
            // before this runs, which InitializeCamera ensures by creating it on the line just
            // before the call.
            TestCaseInfo subTest;
            subTest = new TestCaseInfo("Automated");
            TCIFuncEventTest.Add(subTest);

            //Functional Automated Event Tests
            subTest.Add(new TestCaseInfo("CaptureCompleteEventAutomatedTest", new TestCase(CaptureCompleteEventAuto), "{92cec150-12fc-4ef9-8453-66a3bca66670}"));
            // The delegates in the event helpers are made from bare method names, without "this.",
            // which binds them to the current instance just as the explicit form in the property
            // helpers does.
            subTest.Add(new TestCaseInfo("DeviceInfoChagedEventAutomatedTest", new TestCase(DeviceInfoChagedEventAuto), "{50b574d1-8a1b-48aa-b69d-ca4abb2d5c5f}"));
            subTest.Add(new TestCaseInfo("DevicePropChangedEventAutomatedTest", new TestCase(DevicePropChangedEventAuto), "{3c11c51c-2ca9-44e0-959b-88b7950bd945}"));
            subTest.Add(new TestCaseInfo("ObjectAddedEventAutomatedTest", new TestCase(ObjectAddedEventAuto), "{27e5495c-3446-40e4-9c01-9f61ec04a021}"));
            subTest.Add(new TestCaseInfo("ObjectInfoChangedEventAutomatedTest", new TestCase(ObjectInfoChangedEventAuto), "{93ba2edc-e720-4cf3-86b0-9b32faa6e156}"));
            subTest.Add(new TestCaseInfo("StorageInfoChangedEventAutomatedTest", new TestCase(StorageInfoChangedEventAuto), "{cc47ee85-35b3-4218-ae65-79e7ebbdd5d6}"));
            // With the lines above, the automated group holds seven leaves: capture complete,
            // device info changed, device property changed, object added, object info changed,
            // storage info changed and store full.
            subTest.Add(new TestCaseInfo("StoreFullEventAutomatedTest", new TestCase(StoreFullEventAuto), "{c449c1bb-831b-45ab-b45d-86d2e15a4200}"));


        }

        /// <summary>
        /// Builds the "Manual" group as a sibling of "Automated" under the same event group, so it
        /// carries the same requirement that TCIFuncEventTest is already set.
        /// </summary>
        private void AddFuncManualEvents()
        {

            // A new local group is created here as well, so its leaves never mix with the
            // automated ones even where the event kind is the same.
            TestCaseInfo subTest;
            subTest = new TestCaseInfo("Manual");
            TCIFuncEventTest.Add(subTest);
            
            //Functional Manual Event Tests
            subTest.Add(new TestCaseInfo("DeviceInfoChagedEventManualTest", new TestCase(DeviceInfoChagedEventManual), "{e3fc37e9-cc9f-48f2-a5c4-0613c6a7356b}"));
            // Four event kinds have both an automated and a manual leaf (device info changed,
            // device property changed, object added, object info changed), each bound to its own
            // method ending in "Auto" or "Manual".
            subTest.Add(new TestCaseInfo("DevicePropChangedEventManualTest", new TestCase(DevicePropChangedEventManual), "{5e8b9dd2-d4de-4d5d-9907-a8203dcd323f}"));
            subTest.Add(new TestCaseInfo("ObjectAddedEventManualTest", new TestCase(ObjectAddedEventManual), "{fb7f6dec-0ef2-413d-8f75-c3ab67847b0b}"));
            subTest.Add(new TestCaseInfo("ObjectInfoChangedEventManualTest", new TestCase(ObjectInfoChangedEventManual), "{e6ea140c-472e-4cb0-943c-d8efd63c934d}"));
            // The display string for this leaf leaves out "Event", though the bound method is
            // ObjectRemovedEventManual; object removal has only a manual leaf here.
            subTest.Add(new TestCaseInfo("ObjectRemovedManualTest", new TestCase(ObjectRemovedEventManual), "{fc4696c9-daee-49bf-9701-f04cf0518067}"));
            subTest.Add(new TestCaseInfo("StoreAddedEventManualTest", new TestCase(StoreAddedEventManual), "{9d2944c2-8e4b-4502-9628-b5aa99bc508d}"));
            // Store added and store removed also appear only in the manual group, which gives it
            // seven leaves, the same count as the automated group but with a different set of
            // events.
            subTest.Add(new TestCaseInfo("StoreRemovedEventManualTest", new TestCase(StoreRemovedEventManual), "{1503ce87-fac2-4226-8ebb-1196adfece8c}"));        
        }
        #endregion functional
    }
}
