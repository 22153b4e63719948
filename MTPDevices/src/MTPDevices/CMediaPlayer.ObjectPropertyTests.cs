/*
 * Supplies the media player module's negative-operation test groups and one test entry per MTP
 * object property. The two Add methods each build a named group with an empty child array, attach
 * it to TCINegOperationTest, and then fill it with TestCaseInfo entries. Each entry binds a
 * display name, a TestCase delegate to a method of this instance, and an identifier string. Each
 * property method calls MTPTestObjProperties.RunTestCase with szDevFileName, one
 * MTP_OBJECTPROPCODE value and the MTP_DATATYPE given for that property, then writes a heading
 * through the shell. It maps the returned failure count to a TestResult, where zero passes and any
 * other value fails.
 */
using System;
using CSShell;
using MtpLib;

namespace MTPDevices
{
    #region Media Player
    public partial class CMediaPlayer : CSShell.TestModule
    {
        /// <summary>
        /// Builds the "Manual" group of negative cases and registers fourteen entries in it. Each
        /// entry wraps a method of this instance in a CSShell.TestCase delegate, so every handler
        /// named below must exist with a signature that TestCase accepts, or the class does not
        /// compile. Running this method twice would attach a second "Manual" group beside the
        /// first, because nothing here checks for an existing one.
        /// </summary>
        private void AddNegManuOperations()
        {
            // The group is held in a local so that the same object can be attached to the parent
            // first and then filled by the Add calls that follow.
            CSShell.TestCaseInfo tciNegManuOperations;
            // The empty TestCaseInfo array gives the group no children at creation, so every case
            // it holds comes from the Add calls below. "Manual" is passed as the group's name.
            tciNegManuOperations = new CSShell.TestCaseInfo("Manual",
                                                 new CSShell.TestCaseInfo[0]);

            // Attaches the group under the shared TCINegOperationTest node before any entries are
            // added. TCINegOperationTest must be non-null by the time this runs, or this call
            // throws a NullReferenceException.
            TCINegOperationTest.Add(tciNegManuOperations);

            // Each entry takes three arguments: a test name, a delegate to its handler, and an
            // identifier string that stays with that entry. Every entry in both groups has its own
            // identifier string, so copying an entry without giving it a new one would leave two
            // cases sharing the same identifier.
            tciNegManuOperations.Add(new CSShell.TestCaseInfo("DeleteObjectNegManuOperationTest",
                                                new CSShell.TestCase(this.DeleteObjectNegManuOperation),
                                                "{6a45db27-3a0f-447a-bae7-10db2a6fe899}"));
            // The test name and the delegate target differ only by the trailing "Test". Every
            // entry in both groups follows this pattern, which lets a maintainer find a case's
            // handler from its name.
            tciNegManuOperations.Add(new CSShell.TestCaseInfo("GetNumObjectsNegManuOperationTest",
                                                new CSShell.TestCase(this.GetNumObjectsNegManuOperation),
                                                "{7b7f6f28-aeb9-497a-91e8-7e536ab41180}"));
            // GetObjectHandles and GetNumObjects are registered as separate cases, so each one
            // passes or fails on its own.
            tciNegManuOperations.Add(new CSShell.TestCaseInfo("GetObjectHandlesNegManuOperationTest",
                                                new CSShell.TestCase(this.GetObjectHandlesNegManuOperation),
                                                "{91c4cd9b-7843-4374-8f94-fcdd6e3c1fe4}"));
            tciNegManuOperations.Add(new CSShell.TestCaseInfo("GetObjectInfoNegManuOperationTest",
                                                new CSShell.TestCase(this.GetObjectInfoNegManuOperation),
                                                "{bf726e2f-7114-4377-945d-9d42d9baf6e3}"));
            // GetObject and GetPartialObject have separate handlers and separate entries, so
            // either one can be removed without affecting the other.
            tciNegManuOperations.Add(new CSShell.TestCaseInfo("GetObjectNegManuOperationTest",
                                                new CSShell.TestCase(this.GetObjectNegManuOperation),
                                                "{42361844-4d86-490c-ac3e-41101729b324}"));
            tciNegManuOperations.Add(new CSShell.TestCaseInfo("GetPartialObjectNegManuOperationTest",
                                                new CSShell.TestCase(this.GetPartialObjectNegManuOperation),
                                                "{7ceebb16-6c9b-4a1f-b525-6266ec15882a}"));
            // The handler reference is resolved when the delegate is created, so renaming
            // GetStorageInfoNegManuOperation requires changing this line too.
            tciNegManuOperations.Add(new CSShell.TestCaseInfo("GetStorageInfoNegManuOperationTest",
                                                new CSShell.TestCase(this.GetStorageInfoNegManuOperation),
                                                "{6be537c4-7e34-4451-9967-bfc620e29c08}"));
            tciNegManuOperations.Add(new CSShell.TestCaseInfo("GetThumbNegManuOperationTest",
                                                new CSShell.TestCase(this.GetThumbNegManuOperation),
                                                "{c9694d79-cb0e-4af8-8cb5-71d2be6f3221}"));
            // InitiateCapture, InitiateOpenCapture, SendObjectInfo and SendObject appear in this
            // group and in the store-full group. The infix in the name ("NegManu" here,
            // "NegStoreFull" there) keeps both the test names and the handlers apart.
            tciNegManuOperations.Add(new CSShell.TestCaseInfo("InitiateCaptureNegManuOperationTest",
                                                new CSShell.TestCase(this.InitiateCaptureNegManuOperation),
                                                "{482e2356-8cea-43d5-a8d3-70454cddeb51}"));
            tciNegManuOperations.Add(new CSShell.TestCaseInfo("InitiateOpenCaptureNegManuOperationTest",
                                                new CSShell.TestCase(this.InitiateOpenCaptureNegManuOperation),
                                                "{170f8087-633c-4d62-8055-292627ceb105}"));
            // MoveObject appears only in this manual group; the store-full group has no move case.
            tciNegManuOperations.Add(new CSShell.TestCaseInfo("MoveObjectNegManuOperationTest",
                                                new CSShell.TestCase(this.MoveObjectNegManuOperation),
                                                "{09b0bc41-0f27-4a4d-aac7-58437673c736}"));
            tciNegManuOperations.Add(new CSShell.TestCaseInfo("SendObjectInfoNegManuOperationTest",
                                                new CSShell.TestCase(this.SendObjectInfoNegManuOperation),
                                                "{58a2759e-7ea4-4215-988d-0af814fe4f81}"));
            tciNegManuOperations.Add(new CSShell.TestCaseInfo("SendObjectNegManuOperationTest",
                                                new CSShell.TestCase(this.SendObjectNegManuOperation),
                                                "{e025d327-c5ef-4f0a-9334-9bf5c1670ee9}"));
            // SetObjectProtection is the last entry added to the manual group and, like
            // MoveObject, has no store-full counterpart.
            tciNegManuOperations.Add(new CSShell.TestCaseInfo("SetObjectProtectionNegManuOperationTest",
                                                new CSShell.TestCase(this.SetObjectProtectionNegManuOperation),
                                                "{6f6d3a31-b841-40de-9d78-3de05942391d}"));
        }

        /// <summary>
        /// Builds the "StoreFull" group in the same three steps as the manual group: create it with
        /// no children, attach it to TCINegOperationTest, then add entries. It holds five cases.
        /// CopyObject exists only here, and the other four also have manual versions with their own
        /// handlers. Both Add methods attach to the same parent, so calling both gives that node
        /// two sibling groups.
        /// </summary>
        private void AddNegStoreFullOperations()
        {
            // This local plays the same role as the manual group's local: the group is attached
            // once and then filled through this reference.
            CSShell.TestCaseInfo tciNegStoreFullOperations;
            // The group starts empty, just as the manual group does, and "StoreFull" is passed as
            // its name.
            tciNegStoreFullOperations = new CSShell.TestCaseInfo("StoreFull",
                                                 new CSShell.TestCaseInfo[0]);

            // This must run after TCINegOperationTest has been assigned. It uses the same parent
            // node that AddNegManuOperations fills.
            TCINegOperationTest.Add(tciNegStoreFullOperations);

            // CopyObjectNegStoreFullOperation is the only copy handler registered in either group.
            tciNegStoreFullOperations.Add(new CSShell.TestCaseInfo("CopyObjectNegStoreFullOperationTest",
                                                new CSShell.TestCase(this.CopyObjectNegStoreFullOperation),
                                                "{33745868-46ad-4c1f-9e02-0f68cec29e02}"));
            // This is the store-full counterpart of InitiateCaptureNegManuOperation. It has a
            // different handler and a different identifier string, so the two run as distinct
            // cases.
            tciNegStoreFullOperations.Add(new CSShell.TestCaseInfo("InitiateCaptureNegStoreFullOperationTest",
                                                new CSShell.TestCase(this.InitiateCaptureNegStoreFullOperation),
                                                "{9382474b-1cef-4a42-84a1-7fe8b028a845}"));
            // Open capture is registered in both groups. This entry points to the store-full
            // handler and not the manual one.
            tciNegStoreFullOperations.Add(new CSShell.TestCaseInfo("InitiateOpenCaptureNegStoreFullOperationTest",
                                                new CSShell.TestCase(this.InitiateOpenCaptureNegStoreFullOperation),
                                                "{07091158-f569-42a2-bcdb-5e20e55bc2a1}"));
            // SendObjectInfo and SendObject are added as two entries here, as they are in the
            // manual group, so each operation is reported on its own.
            tciNegStoreFullOperations.Add(new CSShell.TestCaseInfo("SendObjectInfoNegStoreFullOperationTest",
                                                new CSShell.TestCase(this.SendObjectInfoNegStoreFullOperation),
                                                "{de57a21c-7364-47b9-9c11-71a452c4b4c0}"));
            // This is the last of the five store-full entries. Adding another store-full case
            // means adding an entry in this same form, with a new name, handler and identifier
            // string.
            tciNegStoreFullOperations.Add(new CSShell.TestCaseInfo("SendObjectNegStoreFullOperationTest",
                                                new CSShell.TestCase(this.SendObjectNegStoreFullOperation),
                                                "{2bbcfc8d-feff-4d8a-9bd4-d2b5580c246d}"));
        }

        //***********************************
        // Object Properties on Music Player
        //***********************************
        public CSShell.TestResult StorageIDObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Runs the StorageID case on the file named by szDevFileName and treats the property
            // as MTP_DATATYPE_UINT32. The property code and the datatype are two separate
            // arguments, so changing one does not change the other. RunTestCase's return value is
            // the only input to the pass or fail decision below.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_STORAGEID, MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // The heading is written after RunTestCase returns, so it comes after any output the
            // run produced. A null Shell would throw here, after the device work has already been
            // done.
            Shell.Log("\nMediaPlayer StorageID Object Property\n\n");

            // Any nonzero count fails the case. For example, a return of 3 gives Failed, a return
            // of 0 gives Passed, and a negative value such as -1 also gives Failed, because the
            // test is != 0 and not > 0.
            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult ObjectFormatObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks ObjectFormat as MTP_DATATYPE_UINT16, the 16-bit width also used here for
            // ProtectionStatus, AssociationType and several rating and flag properties.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OBJECTFORMAT, MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nMediaPlayer ObjectFormat Object Property\n\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult ProtectionStatusObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks ProtectionStatus, also as MTP_DATATYPE_UINT16. This method's body differs
            // from ObjectFormat's only in the property code and the heading text.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PROTECTIONSTATUS, MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nMediaPlayer ProtectionStatus Object Property\n\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult ObjectSizeObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // ObjectSize is the only property in this file passed as MTP_DATATYPE_UINT64.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OBJECTSIZE, MTP_DATATYPE.MTP_DATATYPE_UINT64);
            Shell.Log("\nMediaPlayer ObjectSize Object Property\n\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult AssociationTypeObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks AssociationType as MTP_DATATYPE_UINT16. Its companion AssociationDesc, in the
            // next method, is passed as a 32-bit type.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ASSOCIATIONTYPE, MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nMediaPlayer AssociationType Object Property\n\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult AssociationDescObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks AssociationDesc with MTP_DATATYPE_UINT32, the same width as StorageID and
            // Parent.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ASSOCIATIONDESC, MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nMediaPlayer AssociationDesc Object Property\n\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult ObjectFileNameObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // ObjectFileName is the first property here passed as MTP_DATATYPE_STRING. The same
            // type is used for most text and date properties further down.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OBJECTFILENAME, MTP_DATATYPE.MTP_DATATYPE_STRING);
            // This is the last heading that ends with "\n\n". From DateCreated onward each heading
            // ends with a single "\n", so there is no blank line after it in the log.
            Shell.Log("\nMediaPlayer ObjectFileName Object Property\n\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult DateCreatedObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // DateCreated is passed as MTP_DATATYPE_STRING, not as a numeric type. DateModified,
            // DateAuthored, DateAdded, LastAccessed and OriginalReleaseDate follow the same
            // pattern.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DATECREATED, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer DateCreated Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult DateModifiedObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks DateModified as a string, with the same body as DateCreated apart from the
            // code and the heading.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DATEMODIFIED, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer DateModified Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult KeywordsObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks Keywords as MTP_DATATYPE_STRING.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_KEYWORDS, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer Keywords Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult ParentObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Parent is passed as MTP_DATATYPE_UINT32, the same width as StorageID.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PARENT, MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nMediaPlayer Parent Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult PersisUniObjIdObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // The method name abbreviates MTP_OBJECTPROPCODE_PERSISTENTUNIQUEOBJECTIDENTIFIER.
            // This is the only property in this file passed as MTP_DATATYPE_UINT128.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PERSISTENTUNIQUEOBJECTIDENTIFIER, MTP_DATATYPE.MTP_DATATYPE_UINT128);
            // The heading uses the short form "PersisUniObjId", so searching the log by the full
            // property code name will not find it.
            Shell.Log("\nMediaPlayer PersisUniObjId Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult SyncIDObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks SyncID as MTP_DATATYPE_STRING.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_SYNCID, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer SyncID Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult PropertyBagObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PROPERTYBAG, MTP_DATATYPE.MTP_DATATYPE_AUINT16);
            Shell.Log("\nMediaPlayer PropertyBag Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult NameObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Name is passed as MTP_DATATYPE_STRING. Description, by contrast, is passed as
            // AUINT16 in its own method below.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_NAME, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer Name Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult CreatedByObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks CreatedBy as MTP_DATATYPE_STRING.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_CREATEDBY, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer CreatedBy Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult ArtistObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks Artist as MTP_DATATYPE_STRING.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ARTIST, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer Artist Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult DateAuthoredObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // DateAuthored is passed as a string, like the other date properties in this file.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DATEAUTHORED, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer DateAuthored Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult DescriptionObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Description is passed as MTP_DATATYPE_AUINT16, not STRING. The datatype argument is
            // set for each property independently of whether its name suggests text.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DESCRIPTION, MTP_DATATYPE.MTP_DATATYPE_AUINT16);
            Shell.Log("\nMediaPlayer Description Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult URLReferenceObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks URLReference as MTP_DATATYPE_STRING.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_URLREFERENCE, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer URLReference Object Property\n");
            // Same rule as the other cases: only a zero count from RunTestCase gives Passed.
            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult LanguageLocaleObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks LanguageLocale as MTP_DATATYPE_STRING.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_LANGUAGELOCALE, MTP_DATATYPE.MTP_DATATYPE_STRING);
            // The heading writes "Language-Locale" with a hyphen, which differs from the method
            // and code names. Use this exact text when searching logs for this case.
            Shell.Log("\nMediaPlayer Language-Locale Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult CopyrightInformationObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_COPYRIGHTINFORMATION, MTP_DATATYPE.MTP_DATATYPE_AUINT16);
            Shell.Log("\nMediaPlayer CopyrightInformation Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult SourceObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks Source as MTP_DATATYPE_STRING.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_SOURCE, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer Source Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult OriginLocationObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks OriginLocation as MTP_DATATYPE_STRING.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ORIGINLOCATION, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer OriginLocation Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult DateAddedObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // DateAdded is passed as a string, like the other date properties in this file.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DATEADDED, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer DateAdded Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult RepSampleFormatObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // The "RepSample" method names abbreviate MTP_OBJECTPROPCODE_REPRESENTATIVESAMPLE*.
            // Format is the only one of that set passed as UINT16.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_REPRESENTATIVESAMPLEFORMAT, MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nMediaPlayer RepSampleFormat Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult RepSampleSizeObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // RepSampleSize is passed as MTP_DATATYPE_UINT32. Height, width and duration in the
            // next three methods use the same type.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_REPRESENTATIVESAMPLESIZE, MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nMediaPlayer RepSampleSize Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult RepSampleHeightObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks RepSampleHeight as MTP_DATATYPE_UINT32, matching the plain Height property
            // further down.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_REPRESENTATIVESAMPLEHEIGHT, MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nMediaPlayer RepSampleHeight Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult RepSampleWidthObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks RepSampleWidth as MTP_DATATYPE_UINT32, matching the plain Width property
            // further down.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_REPRESENTATIVESAMPLEWIDTH, MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nMediaPlayer RepSampleWidth Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult RepSampleDurationObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks RepSampleDuration as MTP_DATATYPE_UINT32, the same type later given to
            // Duration.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_REPRESENTATIVESAMPLEDURATION, MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nMediaPlayer RepSampleDuration Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult RepSampleDataObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // RepSampleData is the only property in this file passed as MTP_DATATYPE_AUINT8, an
            // array of single bytes.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_REPRESENTATIVESAMPLEDATA, MTP_DATATYPE.MTP_DATATYPE_AUINT8);
            Shell.Log("\nMediaPlayer RepSampleData Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult WidthObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks Width as MTP_DATATYPE_UINT32.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_WIDTH, MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nMediaPlayer Width Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult HeightObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks Height as MTP_DATATYPE_UINT32.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_HEIGHT, MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nMediaPlayer Height Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult DurationObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks Duration as MTP_DATATYPE_UINT32.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DURATION, MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nMediaPlayer Duration Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult TrackObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Track is passed as MTP_DATATYPE_UINT16, narrower than the UINT32 counters UseCount
            // and SkipCount.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_TRACK, MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nMediaPlayer Track Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult GenreObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks Genre as MTP_DATATYPE_STRING. MetaGenre, further down, is passed as UINT16.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_GENRE, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer Genre Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult CreditsObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Credits is passed as MTP_DATATYPE_AUINT16 and is the last of the four
            // array-of-UINT16 cases in this file.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_CREDITS, MTP_DATATYPE.MTP_DATATYPE_AUINT16);
            Shell.Log("\nMediaPlayer Credits Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult LyricsObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks Lyrics as MTP_DATATYPE_STRING.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_LYRICS, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer Lyrics Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult SubscriptionConIDObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // The method name abbreviates the code MTP_OBJECTPROPCODE_SUBSCRIPTIONCONTENTID, which
            // is passed as MTP_DATATYPE_STRING.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_SUBSCRIPTIONCONTENTID, MTP_DATATYPE.MTP_DATATYPE_STRING);
            // The heading writes "Subscription ContentID" with a space, which differs from both
            // the method name and the code name.
            Shell.Log("\nMediaPlayer Subscription ContentID Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult ProducedByObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks ProducedBy as MTP_DATATYPE_STRING.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PRODUCEDBY, MTP_DATATYPE.MTP_DATATYPE_STRING);
            // The heading writes "Produced By" as two words.
            Shell.Log("\nMediaPlayer Produced By Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult UseCountObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // UseCount is passed as MTP_DATATYPE_UINT32. SkipCount, in the next method, uses the
            // same type.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_USECOUNT, MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nMediaPlayer UseCount Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult SkipCountObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks SkipCount as MTP_DATATYPE_UINT32.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_SKIPCOUNT, MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nMediaPlayer SkipCount Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult LastAccessedObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // LastAccessed is passed as a string, like the other date properties in this file.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_LASTACCESSED, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer LastAccessed Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult ParentalRatingObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // ParentalRating is passed as MTP_DATATYPE_STRING, while UserRating and
            // EffectiveRating further down are passed as UINT16.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PARENTALRATING, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer ParentalRating Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult IsCroppedObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // The code is referenced as MTP_OBJECTPROPLCODE_ISCROPPED, spelled with "PROPL",
            // unlike the other members of MTP_OBJECTPROPCODE. Any rename of that enum member must
            // be matched here. It is passed as MTP_DATATYPE_UINT16.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPLCODE_ISCROPPED, MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nMediaPlayer IsCropped Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult IsColourCorrObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks IsColourCorrected as MTP_DATATYPE_UINT16, the same type as IsCropped.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ISCOLOURCORRECTED, MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The heading spells out "IsColourCorrected", while the method name is shortened to
            // IsColourCorr.
            Shell.Log("\nMediaPlayer IsColourCorrected Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult UserRatingObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // UserRating is passed as MTP_DATATYPE_UINT16.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_USERRATING, MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The heading says only "Rating", not "UserRating", so log searches need this shorter
            // text.
            Shell.Log("\nMediaPlayer Rating Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult NonConsumableObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // NonConsumable is one of two properties here passed as MTP_DATATYPE_UINT8. The other
            // is Corrupt_Unplayable.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_NONCONSUMABLE, MTP_DATATYPE.MTP_DATATYPE_UINT8);
            Shell.Log("\nMediaPlayer NonConsumable Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult Corrupt_UnplayableObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Corrupt_Unplayable uses the code member CORRUPT_UNPLAYABLE, which lacks the
            // MTP_OBJECTPROPCODE_ prefix the other members carry. It is passed as
            // MTP_DATATYPE_UINT8.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.CORRUPT_UNPLAYABLE, MTP_DATATYPE.MTP_DATATYPE_UINT8);
            // The heading writes "Corrupt/Unplayable" with a slash, where the method name uses an
            // underscore.
            Shell.Log("\nMediaPlayer Corrupt/Unplayable Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult MetaGenreObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // MetaGenre is passed as MTP_DATATYPE_UINT16, unlike Genre, which is passed as a
            // string.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_METAGENRE, MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nMediaPlayer MetaGenre Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult ComposerObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks Composer as MTP_DATATYPE_STRING.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_COMPOSER, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer Composer Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult EffectiveRatingObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // EffectiveRating is passed as MTP_DATATYPE_UINT16, the same type as UserRating.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_EFFECTIVERATING, MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nMediaPlayer EffectiveRating Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult SubtitleObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Checks Subtitle as MTP_DATATYPE_STRING.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_SUBTITLE, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer Subtitle Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult OriginalReleaseDateObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // OriginalReleaseDate is passed as a string, like the other date properties in this
            // file.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ORIGINALRELEASEDATE, MTP_DATATYPE.MTP_DATATYPE_STRING);
            Shell.Log("\nMediaPlayer OriginalReleaseDate Object Property\n");

            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }

        //***********************************
        public CSShell.TestResult AlbumNameObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // AlbumName, the last property case, is passed as MTP_DATATYPE_STRING and runs against
            // the same szDevFileName as every other case here.
            int FailCount;

            //Run Specific test
            FailCount = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ALBUMNAME, MTP_DATATYPE.MTP_DATATYPE_STRING);
            // As in the other cases, the heading is written only after the run has finished.
            Shell.Log("\nMediaPlayer AlbumName Object Property\n");

            // A zero count returns Passed and anything else returns Failed; there is no third
            // result for a partial pass.
            if (FailCount != 0)
                return TestResult.Failed;
            else
                return TestResult.Passed;
        }
    }
    #endregion

}
