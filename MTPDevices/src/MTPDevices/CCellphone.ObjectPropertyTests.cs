/*
 * Sets up two groups of negative MTP operation tests and checks the data type a device reports for
 * each of many object properties. AddNegManuOperations and AddNegStoreFullOperations each create a
 * named TestCaseInfo group, attach it to the shared TCINegOperationTest node and then fill it with
 * entries. Each entry binds a display name, a TestCase delegate and a GUID string. Each
 * ObjProperty method passes the shared szDevFileName, one property code and one expected data type
 * to MTPTestObjProperties.RunTestCase, logs a heading through the shell and turns the integer
 * result into a TestResult.
 */
using CSShell;
using MTPHelperLibrary;
using MtpLib;
using System;
using MTPTestMod;
using System.Windows.Forms;

namespace MTPDevices
{
    /// <summary>
    /// This class encapsulates tests that verify MTP operations.
    /// </summary>
    public partial class CCellphone : TestModule
    {

        /// <summary>
        /// Registers the negative tests of the "Manual" group. Nothing here checks whether a
        /// "Manual" group is already present, so calling this method a second time adds another
        /// group whose entries repeat the same names and the same GUID strings.
        /// </summary>
        private void AddNegManuOperations()
        {
            // Creates the "Manual" group with no children yet and attaches it to
            // TCINegOperationTest before filling it. Tests added to ManualInfo afterwards still
            // appear under the group, because the group object is attached rather than a copy.
            TestCaseInfo ManualInfo = new TestCaseInfo("Manual", new TestCaseInfo[0]);
            // TCINegOperationTest is dereferenced without a null check. If it has not been given
            // an object before this method runs, this line throws a NullReferenceException and
            // none of the entries below are registered.
            TCINegOperationTest.Add(ManualInfo);

            // Each entry pairs a display name, the delegate that runs it, and a fixed GUID string.
            // The GUID identifies the test case, so keep it unchanged when renaming or reordering
            // an entry. A new entry needs a GUID of its own.
            ManualInfo.Add(new TestCaseInfo("DeleteObjectNegManuOperationTest", new TestCase(DeleteObjectNegManuOperation), "{9b9ce581-3f68-45f4-bb73-7ede3cda5219}"));
            // Each TestCase delegate wraps an instance method of this class. When it runs, it runs
            // against the same CCellphone object that built the tree, with that object's fields.
            ManualInfo.Add(new TestCaseInfo("GetNumObjectsNegManuOperationTest", new TestCase(GetNumObjectsNegManuOperation), "{05bbcf49-8343-4616-beed-144d29b49810}"));
            ManualInfo.Add(new TestCaseInfo("GetObjectHandlesNegManuOperationTest", new TestCase(GetObjectHandlesNegManuOperation), "{5c16ed83-76f3-4a6c-8d9e-7240f6fe9111}"));
            ManualInfo.Add(new TestCaseInfo("GetObjectInfoNegManuOperationTest", new TestCase(GetObjectInfoNegManuOperation), "{6b31b474-cab9-4397-bf43-aac31696837d}"));
            ManualInfo.Add(new TestCaseInfo("GetObjectNegManuOperationTest", new TestCase(GetObjectNegManuOperation), "{0c380f68-0a01-4047-bd43-1e6d15a5ce63}"));
            ManualInfo.Add(new TestCaseInfo("GetPartialObjectNegManuOperationTest", new TestCase(GetPartialObjectNegManuOperation), "{fb86dd61-9dcd-433c-b606-5200eb3eaea0}"));
            ManualInfo.Add(new TestCaseInfo("GetStorageInfoNegManuOperationTest", new TestCase(GetStorageInfoNegManuOperation), "{d24e1b80-3574-4e3d-9031-862213f5c0cc}"));
            ManualInfo.Add(new TestCaseInfo("GetThumbNegManuOperationTest", new TestCase(GetThumbNegManuOperation), "{bf1aff13-c81a-43eb-a41f-579f0fe6fd2d}"));
            // InitiateCapture appears here and again under "StoreFull", but each entry has its own
            // method and its own GUID. The two conditions are reported as separate tests, and
            // changing one entry leaves the other untouched.
            ManualInfo.Add(new TestCaseInfo("InitiateCaptureNegManuOperationTest", new TestCase(InitiateCaptureNegManuOperation), "{d0fbce78-839f-4756-ba7e-51d22fbdeb39}"));
            // InitiateOpenCapture is paired the same way: the Manual entry calls
            // InitiateOpenCaptureNegManuOperation and the StoreFull entry calls
            // InitiateOpenCaptureNegStoreFullOperation.
            ManualInfo.Add(new TestCaseInfo("InitiateOpenCaptureNegManuOperationTest", new TestCase(InitiateOpenCaptureNegManuOperation), "{b0ca29d0-d8d4-41a3-ae36-7cabadd5a325}"));
            ManualInfo.Add(new TestCaseInfo("MoveObjectNegManuOperationTest", new TestCase(MoveObjectNegManuOperation), "{850d06a1-7a36-4d55-a362-1881ec378152}"));
            // SendObjectInfo and SendObject, on the next line, also each have a StoreFull
            // counterpart with a different method and GUID.
            ManualInfo.Add(new TestCaseInfo("SendObjectInfoNegManuOperationTest", new TestCase(SendObjectInfoNegManuOperation), "{4efaddfe-bfae-42eb-8df8-e8d3e0f257e7}"));
            ManualInfo.Add(new TestCaseInfo("SendObjectNegManuOperationTest", new TestCase(SendObjectNegManuOperation), "{f520afbd-37b6-42dc-97e3-3a9b178c956e}"));
            // This is the fourteenth and last Manual entry. SetObjectProtection, like
            // DeleteObject, GetNumObjects and the other Get operations, has no StoreFull
            // counterpart.
            ManualInfo.Add(new TestCaseInfo("SetObjectProtectionNegManuOperationTest", new TestCase(SetObjectProtectionNegManuOperation), "{b31f299c-e750-4335-bbd0-3e93f8e9472e}"));

        }

        /// <summary>
        /// Registers the negative tests meant for a full store. It has the same preconditions as
        /// AddNegManuOperations: TCINegOperationTest must not be null, and a repeat call adds a
        /// second "StoreFull" group with duplicate GUIDs.
        /// </summary>
        private void AddNegStoreFullOperations()
		{
			// Builds the "StoreFull" group in the same way as the "Manual" group. It is attached
			// to TCINegOperationTest first and then filled, so the tests in both groups sit side
			// by side under the same parent.
			TestCaseInfo StoreFullInfo = new TestCaseInfo("StoreFull", new TestCaseInfo[0]);
			TCINegOperationTest.Add(StoreFullInfo);

			// These entries cover only the operations this group exercises against full storage.
			// An operation listed here is registered as a separate test from its "Manual"
			// counterpart and has its own GUID.
			StoreFullInfo.Add(new TestCaseInfo("CopyObjectNegStoreFullOperationTest", new TestCase(CopyObjectNegStoreFullOperation), "{3afd95fa-0200-4d1a-8c48-2e6916057f7c}"));
			// CopyObject is registered only in this group and has no "Manual" entry. The other
			// four StoreFull entries mirror an operation in the Manual list.
			StoreFullInfo.Add(new TestCaseInfo("InitiateCaptureNegStoreFullOperationTest", new TestCase(InitiateCaptureNegStoreFullOperation), "{de61402c-38d9-4735-a821-20c9477a2e19}"));
			StoreFullInfo.Add(new TestCaseInfo("InitiateOpenCaptureNegStoreFullOperationTest", new TestCase(InitiateOpenCaptureNegStoreFullOperation), "{95af61fd-a03e-4d34-92ee-509139b69108}"));
			StoreFullInfo.Add(new TestCaseInfo("SendObjectInfoNegStoreFullOperationTest", new TestCase(SendObjectInfoNegStoreFullOperation), "{8073908d-9777-49c2-847e-07478aed7c98}"));
			// This is the fifth and last StoreFull entry. Adding an operation here needs a method
			// with the TestCase delegate shape and a GUID string not used by any other entry.
			StoreFullInfo.Add(new TestCaseInfo("SendObjectNegStoreFullOperationTest", new TestCase(SendObjectNegStoreFullOperation), "{8e338ce8-61ba-4d63-b0d8-a415efca2ded}"));
			
		}
         

        #region [ Object property tests ]

          /// <summary>
          /// Checks that the device reports StorageID as a UINT32. Every property test below
          /// follows the same pattern. It passes the device file name, one property code and the
          /// expected data type to MTPTestObjProperties.RunTestCase. A return of 0 gives PASS, and
          /// any other value, including a negative one, gives FAIL. The test argument is not read.
          /// </summary>
          public TestResult StorageIDObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // iRetVal is declared without a value, and the compiler accepts the comparison below
            // only because RunTestCase assigns it first. If RunTestCase throws, the exception
            // leaves this method before the heading is logged, so the log then has no heading for
            // this property.
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_StorageID, MTP_DATATYPE.MTP_TYPE_UINT32);
            // The heading is logged after RunTestCase returns, so in the shell log it follows any
            // output the helper produced for this property.
            Shell.Log("\nCellphone StorageID Object Property\n\n");

            // Only the exact value 0 counts as success. The return code is mapped straight to the
            // result, with no retry and no partial outcome.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks ObjectFormat against UINT16, a 16-bit unsigned type holding 0 to 65535. Only the
        /// property code, the data type and the heading text differ from StorageIDObjProperty. A
        /// change to the shared pattern therefore has to be repeated in every method of this
        /// region.
        /// </summary>
        public TestResult ObjectFormatObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ObjectFormat, MTP_DATATYPE.MTP_TYPE_UINT16);
            Shell.Log("\nCellphone ObjectFormat Object Property\n\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// ProtectionStatus is checked as UINT16, the same type as ObjectFormat.
        /// </summary>
        public TestResult ProtectionStatusObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           
            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ProtectionStatus, MTP_DATATYPE.MTP_TYPE_UINT16);
            Shell.Log("\nCellphone ProtectionStatus Object Property\n\n");

            // Only Passed or Failed can come back from these methods. Whatever condition
            // RunTestCase reports through a nonzero code, for example 1 or -1, it ends as Failed
            // with no further detail in the TestResult itself.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// ObjectSize is the only property in this file checked as UINT64. A 64-bit unsigned value
        /// can hold up to 18446744073709551615, where a UINT32 stops at 4294967295.
        /// </summary>
        public TestResult ObjectSizeObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ObjectSize, MTP_DATATYPE.MTP_TYPE_UINT64);
            Shell.Log("\nCellphone ObjectSize Object Property\n\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// AssociationType is checked as UINT16, while AssociationDesc in the next method is
        /// checked as UINT32, so the two association properties use different widths.
        /// </summary>
        public TestResult AssociationTypeObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_AssociationType, MTP_DATATYPE.MTP_TYPE_UINT16);
            Shell.Log("\nCellphone AssociationType Object Property\n\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// AssociationDesc is checked as UINT32, the same 32-bit type as StorageID and Parent.
        /// </summary>
        public TestResult AssociationDescObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_AssociationDesc, MTP_DATATYPE.MTP_TYPE_UINT32);
            Shell.Log("\nCellphone AssociationDesc Object Property\n\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// ObjectFileName is the first property here checked as STR. Its heading is the last one
        /// that ends with two newlines.
        /// </summary>
        public TestResult ObjectFileNameObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ObjectFileName, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone ObjectFileName Object Property\n\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// DateCreated is checked as STR, not as a number. Every date-like property in this file
        /// uses STR: DateCreated, DateModified, DateAuthored, DateAdded, LastAccessed and
        /// OriginalReleaseDate.
        /// </summary>
        public TestResult DateCreatedObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DateCreated, MTP_DATATYPE.MTP_TYPE_STR);
            // From this test onward, the heading strings end with a single newline instead of two,
            // so the log spacing differs from the earlier tests.
            Shell.Log("\nCellphone DateCreated Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// DateModified is checked as STR, like DateCreated above.
        /// </summary>
        public TestResult DateModifiedObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DateModified, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone DateModified Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Keywords is checked as STR.
        /// </summary>
        public TestResult KeywordsObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Keywords, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone Keywords Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Parent is checked as UINT32, the same width as StorageID and AssociationDesc.
        /// </summary>
        public TestResult ParentObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            
            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Parent, MTP_DATATYPE.MTP_TYPE_UINT32);
            Shell.Log("\nCellphone Parent Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// The method name is abbreviated, but it checks PersistentUniqueObjectIdentifier and
        /// expects a 128-bit unsigned type. This is the only property in this file checked as
        /// UINT128.
        /// </summary>
        public TestResult PersisUniObjIdObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PersistentUniqueObjectIdentifier, MTP_DATATYPE.MTP_TYPE_UINT128);
            // The log heading uses the short form PersisUniObjId. A search of the log for
            // PersistentUniqueObjectIdentifier finds no heading for this test. A UINT128 value
            // spans 16 bytes, twice the 8 of UINT64.
            Shell.Log("\nCellphone PersisUniObjId Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// SyncID is checked as STR.
        /// </summary>
        public TestResult SyncIDObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_SyncID, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone SyncID Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// PropertyBag is expected as an array of UINT16 values (AUINT16), not a scalar.
        /// </summary>
        public TestResult PropertyBagObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          
            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PropertyBag, MTP_DATATYPE.MTP_TYPE_AUINT16);
            // The heading is logged only after RunTestCase returns. Any output the helper writes
            // for PropertyBag therefore comes before this line in the log.
            Shell.Log("\nCellphone PropertyBag Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Name is checked as STR, as are ObjectFileName and the other text properties.
        /// </summary>
        public TestResult NameObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           
            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Name, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone Name Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// CreatedBy is checked as STR.
        /// </summary>
        public TestResult CreatedByObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_CreatedBy, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone CreatedBy Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Artist is checked as STR. It is a separate property from AlbumArtist, which is tested
        /// near the end of this region.
        /// </summary>
        public TestResult ArtistObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            
            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Artist, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone Artist Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// DateAuthored is checked as STR, like the other date properties.
        /// </summary>
        public TestResult DateAuthoredObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DateAuthored, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone DateAuthored Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Description is expected as AUINT16, not STR, so a device that reports it as a plain
        /// string fails this test.
        /// </summary>
        public TestResult DescriptionObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Description, MTP_DATATYPE.MTP_TYPE_AUINT16);
            // Description is logged under its full name, unlike the abbreviated headings used for
            // some other properties.
            Shell.Log("\nCellphone Description Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// URLReference is checked as STR.
        /// </summary>
        public TestResult URLReferenceObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_URLReference, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone URLReference Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// LanguageLocale is checked as STR.
        /// </summary>
        public TestResult LanguageLocaleObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_LanguageLocale, MTP_DATATYPE.MTP_TYPE_STR);
            // The log heading spells this property "Language-Locale", while the code uses
            // LanguageLocale.
            Shell.Log("\nCellphone Language-Locale Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        public TestResult CopyrightInformationObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_CopyrightInformation, MTP_DATATYPE.MTP_TYPE_AUINT16);
            Shell.Log("\nCellphone CopyrightInformation Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Source is checked as STR.
        /// </summary>
        public TestResult SourceObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Source, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone Source Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// OriginLocation is checked as STR.
        /// </summary>
        public TestResult OriginLocationObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            
            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OriginLocation, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone OriginLocation Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// DateAdded is checked as STR, the same as every other date property in this file.
        /// </summary>
        public TestResult DateAddedObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DateAdded, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone DateAdded Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// The property code is RepresentativeSampleFormat, checked as UINT16 like ObjectFormat.
        /// The method name shortens it to RepSampleFormat.
        /// </summary>
        public TestResult RepSampleFormatObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_RepresentativeSampleFormat, MTP_DATATYPE.MTP_TYPE_UINT16);
            // The heading uses the short name RepSampleFormat rather than
            // RepresentativeSampleFormat. The same short form is used in the headings of the other
            // representative-sample tests that follow.
            Shell.Log("\nCellphone RepSampleFormat Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// RepresentativeSampleSize is checked as UINT32. Size, height, width and duration of the
        /// representative sample all use UINT32, and only the sample data uses an array type.
        /// </summary>
        public TestResult RepSampleSizeObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_RepresentativeSampleSize, MTP_DATATYPE.MTP_TYPE_UINT32);
            Shell.Log("\nCellphone RepSampleSize Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// RepresentativeSampleHeight is checked as UINT32.
        /// </summary>
        public TestResult RepSampleHeightObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_RepresentativeSampleHeight, MTP_DATATYPE.MTP_TYPE_UINT32);
            Shell.Log("\nCellphone RepSampleHeight Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// RepresentativeSampleWidth is checked as UINT32.
        /// </summary>
        public TestResult RepSampleWidthObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_RepresentativeSampleWidth, MTP_DATATYPE.MTP_TYPE_UINT32);
            Shell.Log("\nCellphone RepSampleWidth Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// RepresentativeSampleDuration is checked as UINT32, the same type as the plain Duration
        /// property below.
        /// </summary>
        public TestResult RepSampleDurationObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_RepresentativeSampleDuration, MTP_DATATYPE.MTP_TYPE_UINT32);
            Shell.Log("\nCellphone RepSampleDuration Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// RepresentativeSampleData is the only property here expected as an array of bytes
        /// (AUINT8).
        /// </summary>
        public TestResult RepSampleDataObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
         

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_RepresentativeSampleData, MTP_DATATYPE.MTP_TYPE_AUINT8);
            // The heading says RepSampleData, while the property code is RepresentativeSampleData.
            Shell.Log("\nCellphone RepSampleData Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Width is checked as UINT32, the same type as RepresentativeSampleWidth.
        /// </summary>
        public TestResult WidthObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Width, MTP_DATATYPE.MTP_TYPE_UINT32);
            Shell.Log("\nCellphone Width Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Height is checked as UINT32, the same type as RepresentativeSampleHeight.
        /// </summary>
        public TestResult HeightObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Height, MTP_DATATYPE.MTP_TYPE_UINT32);
            Shell.Log("\nCellphone Height Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Duration is checked as UINT32, so its largest accepted value is 4294967295.
        /// </summary>
        public TestResult DurationObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Duration, MTP_DATATYPE.MTP_TYPE_UINT32);
            Shell.Log("\nCellphone Duration Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Track is expected as UINT16, whereas Duration just above it is expected as UINT32.
        /// </summary>
        public TestResult TrackObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
        

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Track, MTP_DATATYPE.MTP_TYPE_UINT16);
            Shell.Log("\nCellphone Track Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Genre is checked as STR, whereas MetaGenre further down is checked as UINT16. The two
        /// genre properties therefore need different device encodings to pass.
        /// </summary>
        public TestResult GenreObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Genre, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone Genre Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        public TestResult CreditsObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Credits, MTP_DATATYPE.MTP_TYPE_AUINT16);
            Shell.Log("\nCellphone Credits Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Lyrics is checked as STR.
        /// </summary>
        public TestResult LyricsObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Lyrics, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone Lyrics Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// The property code is SubscriptionContentID, checked as STR. The method name shortens it
        /// to SubscriptionConID, and the heading writes it as "Subscription ContentID" with a
        /// space.
        /// </summary>
        public TestResult SubscriptionConIDObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_SubscriptionContentID, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone Subscription ContentID Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// ProducedBy is checked as STR. Its heading writes the name as "Produced By" with a space.
        /// </summary>
        public TestResult ProducedByObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ProducedBy, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone Produced By Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// UseCount is checked as UINT32.
        /// </summary>
        public TestResult UseCountObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
        

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_UseCount, MTP_DATATYPE.MTP_TYPE_UINT32);
            Shell.Log("\nCellphone UseCount Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// SkipCount is checked as UINT32, the same type as UseCount.
        /// </summary>
        public TestResult SkipCountObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_SkipCount, MTP_DATATYPE.MTP_TYPE_UINT32);
            Shell.Log("\nCellphone SkipCount Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// LastAccessed is checked as STR, like the other date properties.
        /// </summary>
        public TestResult LastAccessedObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          
            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_LastAccessed, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone LastAccessed Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// ParentalRating is checked as STR, while Rating and EffectiveRating are checked as
        /// UINT16.
        /// </summary>
        public TestResult ParentalRatingObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
         

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ParentalRating, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone ParentalRating Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// IsCropped is checked as UINT16, not as the single-byte UINT8 used for NonConsumable and
        /// Corrupt_Unplayable.
        /// </summary>
        public TestResult IsCroppedObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_IsCropped, MTP_DATATYPE.MTP_TYPE_UINT16);
            Shell.Log("\nCellphone IsCropped Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// The property code is IsColourCorrected, checked as UINT16 like IsCropped. The method
        /// name shortens it to IsColourCorr, while the heading uses the full name.
        /// </summary>
        public TestResult IsColourCorrObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
         

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_IsColourCorrected, MTP_DATATYPE.MTP_TYPE_UINT16);
            Shell.Log("\nCellphone IsColourCorrected Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// The method is named UserRating, but it checks the Rating property code, and its log
        /// heading says "Rating".
        /// </summary>
        public TestResult UserRatingObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           
            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Rating, MTP_DATATYPE.MTP_TYPE_UINT16);
            Shell.Log("\nCellphone Rating Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// NonConsumable is expected as a single byte (UINT8).
        /// </summary>
        public TestResult NonConsumableObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          
            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_NonConsumable, MTP_DATATYPE.MTP_TYPE_UINT8);
            Shell.Log("\nCellphone NonConsumable Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Corrupt_Unplayable is also expected as a single byte (UINT8).
        /// </summary>
        public TestResult Corrupt_UnplayableObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           
            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Corrupt_Unplayable, MTP_DATATYPE.MTP_TYPE_UINT8);
            // The heading writes the name as "Corrupt/Unplayable" with a slash, while the property
            // code and the method name use an underscore.
            Shell.Log("\nCellphone Corrupt/Unplayable Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// MetaGenre is checked as UINT16, so values from 0 to 65535 fit.
        /// </summary>
        public TestResult MetaGenreObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
            

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_MetaGenre, MTP_DATATYPE.MTP_TYPE_UINT16);
            Shell.Log("\nCellphone MetaGenre Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Composer is checked as STR.
        /// </summary>
        public TestResult ComposerObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Composer, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone Composer Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// EffectiveRating is checked as UINT16, the same type as Rating.
        /// </summary>
        public TestResult EffectiveRatingObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_EffectiveRating, MTP_DATATYPE.MTP_TYPE_UINT16);
            Shell.Log("\nCellphone EffectiveRating Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Subtitle is checked as STR.
        /// </summary>
        public TestResult SubtitleObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
         

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Subtitle, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone Subtitle Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// OriginalReleaseDate is checked as STR, like every other date property here.
        /// </summary>
        public TestResult OriginalReleaseDateObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OriginalReleaseDate, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone OriginalReleaseDate Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// AlbumName is checked as STR.
        /// </summary>
        public TestResult AlbumNameObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
           

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_AlbumName, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone AlbumName Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// AlbumArtist is checked as STR and is the last property test in this region. A new
        /// property test follows the same template: RunTestCase with szDevFileName, a property code
        /// and a data type, a heading, then the zero check.
        /// </summary>
        public TestResult AlbumArtistObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int iRetVal;
          

            // test
            iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_AlbumArtist, MTP_DATATYPE.MTP_TYPE_STR);
            Shell.Log("\nCellphone AlbumArtist Object Property\n");

            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }




        #endregion
    }
}
