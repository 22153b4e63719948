/*
 * Registers two groups of negative-operation cases, Manual and StoreFull, under
 * TCINegOperationTest, and defines one handler per MTP object property that asks
 * MTPTestObjProperties.RunTestCase to check that property against an expected data type. Each
 * registration method creates its group, attaches it, then fills it with name, delegate and GUID
 * triples. Every property handler takes the same three steps: run the check with szDevFileName,
 * write a fixed log line through Shell, and map a zero result to Passed and any other to Failed.
 * No handler keeps state between calls, and szDevFileName is the only input they all share.
 */
using System;
using CSShell;
using MtpLib;
using System.Windows.Forms;
using MTPTestMod;

namespace MTPDevices
{
	public partial class CCamera : TestModule
	{
		//-------------Add Negative Manual Operations----------------
		void AddNegManuOperations()
		{
			CSShell.TestCaseInfo tciNegManuOperationTest;
			// The group starts with an empty child array and is attached to TCINegOperationTest
			// before any cases are added to it. The cases below are then added to that same group
			// object.
			tciNegManuOperationTest = new CSShell.TestCaseInfo("Manual", new TestCaseInfo[]{});
			// Nothing here checks whether a Manual group is already attached, so calling this
			// method a second time would attach another Manual group carrying the same fourteen
			// GUIDs.
			this.TCINegOperationTest.Add(tciNegManuOperationTest);

			// Each case pairs a display name and a handler with a GUID string. Every GUID in both
			// groups is distinct, and the name differs from the handler only by the Test suffix.
			tciNegManuOperationTest.Add(new CSShell.TestCaseInfo("DeleteObjectNegManuOperationTest", new CSShell.TestCase(DeleteObjectNegManuOperation), "{ae624f53-2e7b-4202-bd9f-6113d228e8b4}"));
			// new CSShell.TestCase(...) wraps a method group, so each handler named in these lines
			// must match the TestCase delegate's signature; a mismatch is caught at compile time,
			// not when the case runs.
			tciNegManuOperationTest.Add(new CSShell.TestCaseInfo("GetNumObjectsNegManuOperationTest", new CSShell.TestCase(GetNumObjectsNegManuOperation), "{0e20c572-6b7b-4aac-b603-281c634d84a5}"));
			tciNegManuOperationTest.Add(new CSShell.TestCaseInfo("GetObjectHandlesNegManuOperationTest", new CSShell.TestCase(GetObjectHandlesNegManuOperation), "{0d35bfff-7a81-4bd4-8b94-74636c863815}"));
			// Creating the delegate does not call GetObjectInfoNegManuOperation; that handler runs
			// only when the delegate is later invoked.
			tciNegManuOperationTest.Add(new CSShell.TestCaseInfo("GetObjectInfoNegManuOperationTest", new CSShell.TestCase(GetObjectInfoNegManuOperation), "{974ee0fd-a348-4ba9-9092-3f63ebfbfc00}"));
			tciNegManuOperationTest.Add(new CSShell.TestCaseInfo("GetObjectNegManuOperationTest", new CSShell.TestCase(GetObjectNegManuOperation), "{1438b6a5-52b4-49ad-9c4b-c84ca5b7001a}"));
			tciNegManuOperationTest.Add(new CSShell.TestCaseInfo("GetPartialObjectNegManuOperationTest", new CSShell.TestCase(GetPartialObjectNegManuOperation), "{6803798b-2cbb-4f74-8121-f567fa10ecdf}"));
			tciNegManuOperationTest.Add(new CSShell.TestCaseInfo("GetStorageInfoNegManuOperationTest", new CSShell.TestCase(GetStorageInfoNegManuOperation), "{cd46f5f4-d514-480a-ac23-f32cf2db1506}"));
			tciNegManuOperationTest.Add(new CSShell.TestCaseInfo("GetThumbNegManuOperationTest", new CSShell.TestCase(GetThumbNegManuOperation), "{6e3a050b-c0cd-41fd-8a83-96b64d53d4f8}"));
			tciNegManuOperationTest.Add(new CSShell.TestCaseInfo("InitiateCaptureNegManuOperationTest", new CSShell.TestCase(InitiateCaptureNegManuOperation), "{a3509049-05ec-4777-a4da-59ddedcec31c}"));
			tciNegManuOperationTest.Add(new CSShell.TestCaseInfo("InitiateOpenCaptureNegManuOperationTest", new CSShell.TestCase(InitiateOpenCaptureNegManuOperation), "{0318fdad-d303-4fe7-986f-cc4f64eb4641}"));
			tciNegManuOperationTest.Add(new CSShell.TestCaseInfo("MoveObjectNegManuOperationTest", new CSShell.TestCase(MoveObjectNegManuOperation), "{d285057e-a2d5-4d3d-b9f9-6f9a7e247181}"));
			tciNegManuOperationTest.Add(new CSShell.TestCaseInfo("SendObjectInfoNegManuOperationTest", new CSShell.TestCase(SendObjectInfoNegManuOperation), "{69c01f22-9a80-4c1b-85b7-847d6206be19}"));
			tciNegManuOperationTest.Add(new CSShell.TestCaseInfo("SendObjectNegManuOperationTest", new CSShell.TestCase(SendObjectNegManuOperation), "{2772ecbc-9b96-472a-82ee-60b15d3495ee}"));
			// After this call the Manual group holds fourteen cases. The method is void, so the
			// caller reaches the group it built only through TCINegOperationTest.
			tciNegManuOperationTest.Add(new CSShell.TestCaseInfo("SetObjectProtectionNegManuOperationTest", new CSShell.TestCase(SetObjectProtectionNegManuOperation), "{c55d3c66-c600-4a71-bab7-d770ee2a31d8}"));
		}

		//-------------Add Negative StoreFull Operations----------------
		void AddNegStoreFullOperations()
		{
			// Both registration methods attach to the same TCINegOperationTest, so calling both
			// leaves it with a Manual child and a StoreFull child. As with the Manual group,
			// nothing stops a repeated call from adding a duplicate StoreFull group.
			CSShell.TestCaseInfo tciNegStoreFullOperationTest;
			// The StoreFull group is built the same way as the Manual group: it is created empty,
			// attached, then filled.
			tciNegStoreFullOperationTest = new CSShell.TestCaseInfo("StoreFull", new TestCaseInfo[]{});
			this.TCINegOperationTest.Add(tciNegStoreFullOperationTest);

			//------Operations that may return STORE_FULL---------
			tciNegStoreFullOperationTest.Add(new CSShell.TestCaseInfo("CopyObjectNegStoreFullOperationTest", new CSShell.TestCase(CopyObjectNegStoreFullOperation), "{7a7c03d7-1195-48fd-b64c-eee7b969092f}"));
			// InitiateCapture, InitiateOpenCapture, SendObjectInfo and SendObject are registered
			// in both groups, each time with its own handler and GUID.
			tciNegStoreFullOperationTest.Add(new CSShell.TestCaseInfo("InitiateCaptureNegStoreFullOperationTest", new CSShell.TestCase(InitiateCaptureNegStoreFullOperation), "{06f1f0d0-6367-4981-baf2-3a2bb243b2b3}"));
			tciNegStoreFullOperationTest.Add(new CSShell.TestCaseInfo("InitiateOpenCaptureNegStoreFullOperationTest", new CSShell.TestCase(InitiateOpenCaptureNegStoreFullOperation), "{7a934bb1-2653-4077-bcc7-61b0e0133052}"));
			tciNegStoreFullOperationTest.Add(new CSShell.TestCaseInfo("SendObjectInfoNegStoreFullOperationTest", new CSShell.TestCase(SendObjectInfoNegStoreFullOperation), "{04a9961c-21ad-459c-94d8-511a801e36f4}"));
			// This group ends with five cases. CopyObject is the only one of them with no
			// counterpart in the Manual group.
			tciNegStoreFullOperationTest.Add(new CSShell.TestCaseInfo("SendObjectNegStoreFullOperationTest", new CSShell.TestCase(SendObjectNegStoreFullOperation), "{52ef85cb-cfbd-46dc-a5b5-ad76ae316d46}"));
		}

		//--------Get/Set Object Properties----------------
		public TestResult StorageIDObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// RunTestCase is handed the raw property code cast to MTP_OBJECTPROPCODE and the data
			// type the value is expected to have. Only a return of 0 counts as a pass; any other
			// value, positive or negative, fails the case. The log line is written after the run,
			// so it follows any output the run itself produced.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_StorageID, MTP_DATATYPE.MTP_DATATYPE_UINT32);
			// Shell is used only for this log call, and the test argument is never read by any
			// handler here.
			Shell.Log("\nDeviceUnderTest: StorageID Object Property\n\n");

			// Worked example: a return of 0 gives Passed, while 1 and -1 both fall through to
			// Failed. The caller therefore cannot tell one nonzero value from another.
			if (nRes == 0)
				return TestResult.Passed;

			// If RunTestCase throws, neither the log line nor either return is reached, and the
			// exception propagates out of this method.
			return TestResult.Failed;
		}

		/// <summary>
		/// No helper is shared, so a change to the pass rule or to the log format has to be
		/// repeated in every handler below.
		/// </summary>
		public TestResult ObjectFormatObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// Same pattern as StorageID: a code and a data type go in, 0 passes and anything else
			// fails.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ObjectFormat, MTP_DATATYPE.MTP_DATATYPE_UINT16);
			// The property name in the log is typed by hand and not derived from the enum, so it
			// has to be kept in step with the code passed above.
			Shell.Log("\nDeviceUnderTest: ObjectFormat Object Property\n\n");

			if (nRes == 0)
				return TestResult.Passed;

			return TestResult.Failed;
		}

		public TestResult ProtectionStatusObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// ProtectionStatus is checked as UINT16, the same width as ObjectFormat.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ProtectionStatus, MTP_DATATYPE.MTP_DATATYPE_UINT16);
			Shell.Log("\nDeviceUnderTest: ProtectionStatus Object Property\n\n");

			if (nRes == 0)
				return TestResult.Passed;

			return TestResult.Failed;
		}

		public TestResult ObjectSizeObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// ObjectSize is the only UINT64 check. With a narrower type, sizes over 4294967295
			// bytes could not be expressed.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ObjectSize, MTP_DATATYPE.MTP_DATATYPE_UINT64);
			Shell.Log("\nDeviceUnderTest: ObjectSize Object Property\n\n");
			
			if (nRes == 0)
				return TestResult.Passed;

			return TestResult.Failed;
		}

		public TestResult AssociationTypeObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_AssociationType, MTP_DATATYPE.MTP_DATATYPE_UINT16);
			Shell.Log("\nDeviceUnderTest: AssociationType Object Property\n\n");
			
			if (nRes == 0)
				return TestResult.Passed;

			return TestResult.Failed;
		}

		public TestResult AssociationDescObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// AssociationDesc is checked as UINT32, while AssociationType just above is UINT16.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_AssociationDesc, MTP_DATATYPE.MTP_DATATYPE_UINT32);
			Shell.Log("\nDeviceUnderTest: AssociationDesc Object Property\n\n");
			
			if (nRes == 0)
				return TestResult.Passed;

			return TestResult.Failed;
		}

		public TestResult ObjectFileNameObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// ObjectFileName is checked as a string, like most of the text properties that follow.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ObjectFileName, MTP_DATATYPE.MTP_DATATYPE_STR);
			// Here the logged name matches the enum member exactly, so log lines can be matched to
			// codes directly; several later handlers log a name that differs from both the method
			// and the enum.
			Shell.Log("\nDeviceUnderTest: ObjectFileName Object Property\n\n");
			
			if (nRes == 0)
				return TestResult.Passed;

			return TestResult.Failed;
		}
		
		public TestResult DateCreatedObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// DateCreated, DateModified, DateAuthored, DateAdded, LastAccessed and
			// OriginalReleaseDate are all checked as STR, not as a numeric time.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DateCreated, MTP_DATATYPE.MTP_DATATYPE_STR);
			// From here on the log line ends with one newline, not the two used above. This
			// changes only the spacing in the log.
			Shell.Log("\nDeviceUnderTest: DateCreated Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}

		
		
		public TestResult DateModifiedObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// DateModified uses the same STR type and the same single-newline log form as
			// DateCreated.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DateModified, MTP_DATATYPE.MTP_DATATYPE_STR);
			Shell.Log("\nDeviceUnderTest: DateModified Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult KeywordsObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// Keywords is a plain STR check. Its handler differs from Name or Genre only in the
			// enum member and the log text.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Keywords, MTP_DATATYPE.MTP_DATATYPE_STR);
			Shell.Log("\nDeviceUnderTest: Keywords Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}

		public TestResult ParentObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// Parent holds an object handle, so it uses the same UINT32 type as StorageID.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Parent, MTP_DATATYPE.MTP_DATATYPE_UINT32);
			Shell.Log("\nDeviceUnderTest: Parent Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;

			return TestResult.Failed;
		}

		public TestResult PersisUniObjIdObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// This is the only property checked as a 128-bit value. The code and the data type
			// must change together, because RunTestCase is told to expect this exact width.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PersistentUniqueObjectIdentifier, MTP_DATATYPE.MTP_DATATYPE_UINT128);
			// The log shortens the name to PersisUniObjId, matching the method name rather than
			// the enum member PersistentUniqueObjectIdentifier.
			Shell.Log("\nDeviceUnderTest: PersisUniObjId Object Property\n");
				
			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult SyncIDObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// SyncID is checked as STR, unlike the numeric identifiers above.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_SyncID, MTP_DATATYPE.MTP_DATATYPE_STR);
			Shell.Log("\nDeviceUnderTest: SyncID Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult PropertyBagObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PropertyBag, MTP_DATATYPE.MTP_DATATYPE_ARRAY_UINT16);
			Shell.Log("\nDeviceUnderTest: PropertyBag Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult NameObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// Name takes STR, the same type as ObjectFileName, so the two name-like properties are
			// checked alike.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Name, MTP_DATATYPE.MTP_DATATYPE_STR);
			Shell.Log("\nDeviceUnderTest: Name Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}

		public TestResult CreatedByObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_CreatedBy, MTP_DATATYPE.MTP_DATATYPE_STR);
			Shell.Log("\nDeviceUnderTest: CreatedBy Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult ArtistObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// Artist, like CreatedBy and Composer, is a STR check.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Artist, MTP_DATATYPE.MTP_DATATYPE_STR);
			Shell.Log("\nDeviceUnderTest: Artist Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult DateAuthoredObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DateAuthored, MTP_DATATYPE.MTP_DATATYPE_STR);
			Shell.Log("\nDeviceUnderTest: DateAuthored Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}

		public TestResult DescriptionObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// Description uses ARRAY_UINT16 rather than the STR used by neighbouring text
			// properties such as DateAuthored and URLReference. Changing this argument changes
			// what RunTestCase is asked to expect.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Description, MTP_DATATYPE.MTP_DATATYPE_ARRAY_UINT16);
			Shell.Log("\nDeviceUnderTest: Description Object Property\n");		

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult URLReferenceObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_URLReference, MTP_DATATYPE.MTP_DATATYPE_STR);
			Shell.Log("\nDeviceUnderTest: URLReference Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult LanguageLocaleObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_LanguageLocale, MTP_DATATYPE.MTP_DATATYPE_STR);
			// The log writes Language-Locale with a hyphen, while the method and the enum member
			// use LanguageLocale, so searching the log for the method name will not find this
			// line.
			Shell.Log("\nDeviceUnderTest: Language-Locale Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult CopyrightInformationObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_CopyrightInformation, MTP_DATATYPE.MTP_DATATYPE_ARRAY_UINT16);
			Shell.Log("\nDeviceUnderTest: CopyrightInformation Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}

		public TestResult SourceObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Source, MTP_DATATYPE.MTP_DATATYPE_STR);
			Shell.Log("\nDeviceUnderTest: Source Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult OriginLocationObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// OriginLocation, like Source, is checked as STR.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OriginLocation, MTP_DATATYPE.MTP_DATATYPE_STR);
			Shell.Log("\nDeviceUnderTest: OriginLocation Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult DateAddedObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DateAdded, MTP_DATATYPE.MTP_DATATYPE_STR);
			Shell.Log("\nDeviceUnderTest: DateAdded Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult RepSampleFormatObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// RepSampleFormat is UINT16, the same width as ObjectFormat. The size, height, width
			// and duration of the sample that follow are UINT32.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_RepresentativeSampleFormat, MTP_DATATYPE.MTP_DATATYPE_UINT16);
			Shell.Log("\nDeviceUnderTest: RepSampleFormat Object Property\n");

			// A nonzero result fails only this case. Nothing in this handler reads or changes
			// anything the other RepSample handlers use.
			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult RepSampleSizeObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_RepresentativeSampleSize, MTP_DATATYPE.MTP_DATATYPE_UINT32);
			Shell.Log("\nDeviceUnderTest: RepSampleSize Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult RepSampleHeightObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_RepresentativeSampleHeight, MTP_DATATYPE.MTP_DATATYPE_UINT32);
			Shell.Log("\nDeviceUnderTest: RepSampleHeight Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult RepSampleWidthObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// RepSampleWidth is UINT32, the same as RepSampleHeight and RepSampleSize.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_RepresentativeSampleWidth, MTP_DATATYPE.MTP_DATATYPE_UINT32);
			Shell.Log("\nDeviceUnderTest: RepSampleWidth Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult RepSampleDurationObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// RepSampleDuration is the last of the four UINT32 RepSample checks, and RepSampleData
			// follows with its own array type.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_RepresentativeSampleDuration, MTP_DATATYPE.MTP_DATATYPE_UINT32);
			Shell.Log("\nDeviceUnderTest: RepSampleDuration Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult RepSampleDataObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// RepSampleData is the only property checked as an array of UINT8.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_RepresentativeSampleData, MTP_DATATYPE.MTP_DATATYPE_ARRAY_UINT8);
			Shell.Log("\nDeviceUnderTest: RepSampleData Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult WidthObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// Width, Height and Duration of the object use UINT32, matching their RepSample
			// counterparts.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Width, MTP_DATATYPE.MTP_DATATYPE_UINT32);
			Shell.Log("\nDeviceUnderTest: Width Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult HeightObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Height, MTP_DATATYPE.MTP_DATATYPE_UINT32);
			// Height is UINT32, as is RepSampleHeight.
			Shell.Log("\nDeviceUnderTest: Height Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult DurationObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Duration, MTP_DATATYPE.MTP_DATATYPE_UINT32);
			Shell.Log("\nDeviceUnderTest: Duration Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult TrackObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// Track is checked as UINT16, narrower than the UINT32 used for Duration just above.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Track, MTP_DATATYPE.MTP_DATATYPE_UINT16);
			Shell.Log("\nDeviceUnderTest: Track Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult GenreObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// Genre is a plain STR check.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Genre, MTP_DATATYPE.MTP_DATATYPE_STR);
			Shell.Log("\nDeviceUnderTest: Genre Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult CreditsObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// Credits is checked as ARRAY_UINT16, while Lyrics, which follows, is STR.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Credits, MTP_DATATYPE.MTP_DATATYPE_ARRAY_UINT16);
			Shell.Log("\nDeviceUnderTest: Credits Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult LyricsObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Lyrics, MTP_DATATYPE.MTP_DATATYPE_STR);
			Shell.Log("\nDeviceUnderTest: Lyrics Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult SubscriptionConIDObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_SubscriptionContentID, MTP_DATATYPE.MTP_DATATYPE_STR);
			// The log inserts a space in Subscription ContentID that neither the method name nor
			// the enum member has.
			Shell.Log("\nDeviceUnderTest: Subscription ContentID Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult ProducedByObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ProducedBy, MTP_DATATYPE.MTP_DATATYPE_STR);
			// Produced By in the log likewise carries a space that the enum member ProducedBy does
			// not.
			Shell.Log("\nDeviceUnderTest: Produced By Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult UseCountObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// UseCount is UINT32, as is SkipCount below.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_UseCount, MTP_DATATYPE.MTP_DATATYPE_UINT32);
			Shell.Log("\nDeviceUnderTest: UseCount Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}

		public TestResult SkipCountObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_SkipCount, MTP_DATATYPE.MTP_DATATYPE_UINT32);
			// SkipCount mirrors UseCount: the same UINT32 type and the same log form.
			Shell.Log("\nDeviceUnderTest: SkipCount Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult LastAccessedObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_LastAccessed, MTP_DATATYPE.MTP_DATATYPE_STR);
			// LastAccessed is STR, like the Date properties.
			Shell.Log("\nDeviceUnderTest: LastAccessed Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult ParentalRatingObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// ParentalRating is checked as STR, while UserRating and EffectiveRating are UINT16.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ParentalRating, MTP_DATATYPE.MTP_DATATYPE_STR);
			Shell.Log("\nDeviceUnderTest: ParentalRating Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult IsCroppedObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// IsCropped and IsColourCorrected share the 0xDCDx range and are both checked as
			// UINT16.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_IsCropped, MTP_DATATYPE.MTP_DATATYPE_UINT16);
			Shell.Log("\nDeviceUnderTest: IsCropped Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult IsColourCorrObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_IsColourCorrected, MTP_DATATYPE.MTP_DATATYPE_UINT16);
			// The log spells out IsColourCorrected in full, while the method name shortens it to
			// IsColourCorr.
			Shell.Log("\nDeviceUnderTest: IsColourCorrected Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult UserRatingObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// The method is named UserRating and the log says Rating. Its code 0xDC8A sits between
			// Duration (0xDC89) and Track (0xDC8B), not in the order of this file.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Rating, MTP_DATATYPE.MTP_DATATYPE_UINT16);
			Shell.Log("\nDeviceUnderTest: Rating Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult NonConsumableObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// NonConsumable is checked as a single UINT8, narrower than the UINT16 used for flags
			// such as IsCropped.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_NonConsumable, MTP_DATATYPE.MTP_DATATYPE_UINT8);
			// As in every handler here, only the int status decides the outcome, not the width of
			// the type being checked.
			Shell.Log("\nDeviceUnderTest: NonConsumable Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult Corrupt_UnplayableObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// 0xDC50 lies in the 0xDCxx block that every other property here uses, and UINT8
			// is the data type this check expects.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Corrupt_Unplayable, MTP_DATATYPE.MTP_DATATYPE_UINT8);
			// The log writes Corrupt/Unplayable with a slash where the enum member and the method
			// name use an underscore.
			Shell.Log("\nDeviceUnderTest: Corrupt/Unplayable Object Property\n");
				
			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult MetaGenreObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			// MetaGenre is UINT16, while Genre is STR. Both are passed to RunTestCase unchanged.
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_MetaGenre, MTP_DATATYPE.MTP_DATATYPE_UINT16);
			Shell.Log("\nDeviceUnderTest: MetaGenre Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult ComposerObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Composer, MTP_DATATYPE.MTP_DATATYPE_STR);
			// Composer is a STR check.
			Shell.Log("\nDeviceUnderTest: Composer Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult EffectiveRatingObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_EffectiveRating, MTP_DATATYPE.MTP_DATATYPE_UINT16);
			// EffectiveRating is UINT16, the same type as the Rating check that
			// UserRatingObjProperty runs.
			Shell.Log("\nDeviceUnderTest: EffectiveRating Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult SubtitleObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Subtitle, MTP_DATATYPE.MTP_DATATYPE_STR);
			// Subtitle is a STR check.
			Shell.Log("\nDeviceUnderTest: Subtitle Object Property\n");

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
		
		public TestResult OriginalReleaseDateObjProperty(CSShell.TestShell Shell, TestCaseInfo test)
		{
			int nRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OriginalReleaseDate, MTP_DATATYPE.MTP_DATATYPE_STR);
			// This is the last handler. Like every other one, it returns Passed only when
			// RunTestCase gives exactly 0.
			Shell.Log("\nDeviceUnderTest: OriginalReleaseDate Object Property\n");	

			if (nRes == 0)
				return TestResult.Passed;
				
			return TestResult.Failed;
		}
	}
}
