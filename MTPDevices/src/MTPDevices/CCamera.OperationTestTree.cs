/*
 * Registers CCamera's test cases with the CSShell test tree. Five private builders each create a
 * node from a label alone, attach it under TCIFunctionalTest, and fill it with leaf TestCaseInfo
 * entries; a sixth does the same under TCINegOperationTest. Every leaf pairs a display name and a
 * CSShell.TestCase delegate made from a CCamera method group with a brace-wrapped, GUID-format
 * identifier string. In the code shown, the builders touch no state other than those two branch
 * nodes, so none needs another to run first, but both branches must already hold objects or the
 * first Add throws a NullReferenceException.
 */
using System.Windows.Forms;
using CSShell;
using MTPDevices;

namespace MTPDevices
{
	public partial class CCamera : CSShell.TestModule
	{
		/// <summary>
		/// Builds the "Operations Tests" group under the functional branch, with one case per
		/// protocol operation. Each case pairs a display name, a TestCase delegate bound to a
		/// method of this class, and a fixed identifier string.
		/// </summary>
		private void AddFuncOperations()
		{
			// A TestCaseInfo built from a name alone, with no delegate, serves here as a group
			// node that only holds child cases.
			CSShell.TestCaseInfo tci_TestCaseOperations = new CSShell.TestCaseInfo("Operations Tests");

			// The group is attached to TCIFunctionalTest before it is filled. Adding the children
			// afterwards still reaches the same group object that was attached.
			TCIFunctionalTest.Add(tci_TestCaseOperations);

			// The third argument is the case's fixed identifier. Give each new case a fresh
			// identifier and leave existing ones as they are, so every case in this module keeps a
			// distinct, stable identifier.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("CloseSessionOperationTest", new CSShell.TestCase(CloseSessionOperation),"{5a26b5c5-63b9-41b8-8d4f-752b28cf03fb}"));
			// Each delegate is built from a method group, so the compiler checks that
			// CopyObjectOperation and every other bound method match the CSShell.TestCase
			// signature. Renaming or re-signing one of those methods breaks the build here instead
			// of failing when the tree is walked.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("CopyObjectOperationTest", new CSShell.TestCase(CopyObjectOperation),"{668a03fd-62bf-4603-bccb-8f7d15335186}"));
			// Every call to a builder constructs new TestCaseInfo objects, so running
			// AddFuncOperations twice would attach a second "Operations Tests" node whose cases
			// reuse these same identifier strings.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("DeleteObjectOperationTest", new CSShell.TestCase(DeleteObjectOperation),"{5f437839-c4cd-460c-8082-cc1f76bb04e2}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("FormatStoreOperationTest", new CSShell.TestCase(FormatStoreOperation),"{56339f36-e7c6-4852-b89f-4b4c9c9459c4}"));
			// GetDeviceInfo has a case here and a Perf case in the performance group, but it has
			// no NegAuto case in the Automated group.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetDeviceInfoOperationTest", new CSShell.TestCase(GetDeviceInfoOperation),"{706be87f-5b4e-4a12-afe4-7dcec0a1a704}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetDevPropDescOperationTest", new CSShell.TestCase(GetDevPropDescOperation),"{6db154d2-9de0-42a1-8d98-9547e33b9fd9}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetDevPropValueOperationTest", new CSShell.TestCase(GetDevPropValueOperation),"{a4fb58d6-d863-4602-8e1f-31bde71e8efa}"));
			// Only the third argument carries identity. Two entries may share a delegate target or
			// a similar label, but their identifier strings should still differ.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetNumObjectsOperationTest", new CSShell.TestCase(GetNumObjectsOperation),"{f286784d-49ca-42ff-a449-04567c86fb5c}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetObjectHandlesOperationTest", new CSShell.TestCase(GetObjectHandlesOperation),"{266891f1-55a9-48bb-a5ec-0bd3f81cc44c}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetObjectInfoOperationTest", new CSShell.TestCase(GetObjectInfoOperation),"{6c8b06f2-3f83-4ad6-b389-d0ca7665a342}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetObjectOperationTest", new CSShell.TestCase(GetObjectOperation),"{a412eb1d-938d-4810-bcec-efba08294a2c}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetPartialObjectOperationTest", new CSShell.TestCase(GetPartialObjectOperation),"{6e4da07d-c49c-4891-ba99-8c9a857a260b}"));
			// Each leaf is independent of its neighbours. Removing one Add line removes only that
			// case and leaves the others and their identifiers unchanged.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetStorageIDsOperationTest", new CSShell.TestCase(GetStorageIDsOperation),"{a6e6628b-052d-430c-8b30-bfbd9140c21d}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetStorageInfoOperationTest", new CSShell.TestCase(GetStorageInfoOperation),"{9d11ca78-bbcb-4d33-9f3f-f4ff1bc9dab1}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetThumbOperationTest", new CSShell.TestCase(GetThumbOperation),"{67438ed7-1729-4fd1-88aa-7e3ee08acd06}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("InitiateCaptureOperationTest", new CSShell.TestCase(InitiateCaptureOperation),"{79d71ea3-c73b-47a6-9fe7-ebc7e4762126}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("InitiateOpenCaptureOperationTest", new CSShell.TestCase(InitiateOpenCaptureOperation),"{1ce8f1a3-c9f6-4543-b3c7-66e4b49b612d}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("MoveObjectOperationTest", new CSShell.TestCase(MoveObjectOperation),"{97ab0767-910c-4c2f-8fb3-03a1ebd6ea8c}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("OpenSessionOperationTest", new CSShell.TestCase(OpenSessionOperation),"{3fb20f4d-6dc2-48db-b1f7-a7083d9724f7}"));
			// PowerDownOperation is registered only in this group. Neither the performance group
			// nor the Automated group binds a PowerDown variant.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("PowerDownOperationTest", new CSShell.TestCase(PowerDownOperation),"{11254211-40c3-401f-bc1f-2ad5272dc14f}"));
			// ResetDevice has a case here and a Perf case below, but it has no NegAuto case in the
			// Automated group.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("ResetDeviceOperationTest", new CSShell.TestCase(ResetDeviceOperation),"{5aad3c33-4ee5-4034-b816-8d5a45cb6c68}"));
			// This is the last of the 22 entries whose labels follow the full
			// "<Operation>OperationTest" pattern before the shortened names start.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("ResetDevPropValueOperationTest", new CSShell.TestCase(ResetDevPropValueOperation),"{2c21b1b4-f209-44bc-b2d1-a60e1abed9aa}"));
			// This display name and the next five drop the "Operation" part of the pattern used by
			// the entries around them. Because the name is separate from the delegate and the
			// identifier, it can be changed without touching either.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("SelfTest", new CSShell.TestCase(SelfTestOperation),"{2312a5f3-93ad-4fbd-8264-8fc3d23d3e30}"));
			// The label is shortened to SendObjectInfoTest, but the delegate still points at
			// SendObjectInfoOperation. A search by display name therefore won't find the method
			// name, and the reverse is also true.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("SendObjectInfoTest", new CSShell.TestCase(SendObjectInfoOperation),"{b097be2d-97a6-4133-bf19-0e534f433a57}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("SendObjectTest", new CSShell.TestCase(SendObjectOperation),"{99cb0980-d093-4327-a1dc-5286d13fe83e}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("SetDevPropValueTest", new CSShell.TestCase(SetDevPropValueOperation),"{a5a5049f-62c3-4cca-85da-f8417f0237f0}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("SetObjectProtectionTest", new CSShell.TestCase(SetObjectProtectionOperation),"{cade6c28-89c7-4c07-8644-c63fbae77e1f}"));
			// TerminateOpenCapture ends the run of shortened labels. From the next line on, the
			// labels go back to the full "OperationTest" form.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("TerminateOpenCaptureTest", new CSShell.TestCase(TerminateOpenCaptureOperation),"{bccfc3aa-ce78-4415-ab54-18ec4eecb32d}"));
			// The object-property and object-reference operations come after the session, object,
			// storage and capture operations above, in the same relative order used by the
			// performance and Automated groups.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetObjectPropsSuppOperationTest", new CSShell.TestCase(GetObjectPropsSuppOperation),"{dc7bbf64-2703-42d9-9b56-99d7c17440fe}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetObjectPropDescOperationTest", new CSShell.TestCase(GetObjectPropDescOperation),"{71044f7d-32ae-41f6-8d8b-a19e0c9b84cb}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetObjectPropValueOperationTest", new CSShell.TestCase(GetObjectPropValueOperation),"{afef4381-ca3d-44ee-becd-a60b97e9a432}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("SetObjectPropValueOperationTest", new CSShell.TestCase(SetObjectPropValueOperation),"{0dafbacf-0d73-42cc-8136-8e8f7c5216ec}"));
			// GetObjectPropList, SetObjectPropList and SendObjectPropList are three separate
			// cases, each with its own delegate and identifier. Registering one doesn't depend on
			// registering the others.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetObjectPropListOperationTest", new CSShell.TestCase(GetObjectPropListOperation),"{e3d7556e-8e18-4a69-ab7c-d896aa77cdc3}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("SetObjectPropListOperationTest", new CSShell.TestCase(SetObjectPropListOperation),"{b1b1a94e-2035-4b5f-8ad1-f8917ddebe84}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("SendObjectPropListOperationTest", new CSShell.TestCase(SendObjectPropListOperation),"{374485d5-2c7d-4f60-b44f-99ecdd2ccf11}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetObjectReferencesOperationTest", new CSShell.TestCase(GetObjectReferencesOperation),"{e4e59598-61f6-4661-b7b0-45e2406efdc5}"));
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("SetObjectReferencesOperationTest", new CSShell.TestCase(SetObjectReferencesOperation),"{a425cd8f-064a-45c9-8e26-0fe4fe2eb8b3}"));
			// The group holds 38 cases in all: 22 before the SelfTest entry, SelfTest itself, and
			// 15 after it, ending with GetInterdependentPropDesc.
			tci_TestCaseOperations.Add(new CSShell.TestCaseInfo("GetInterdependentPropDescOperationTest", new CSShell.TestCase(GetInterdependentPropDescOperation),"{73fee2f4-7799-454e-ac90-5f2eda1e44a7}"));
		}

		/// <summary>
		/// Builds the "Performances Tests" group under the functional branch. It mirrors the
		/// operations group, but each entry is bound to the Perf variant of the test method and has
		/// its own identifier.
		/// </summary>
		private void AddFuncPerformanceOperations()
		{
			// This node is built from a label alone, like the operations group, so it runs nothing
			// of its own and only holds the Perf cases added below.
			CSShell.TestCaseInfo tci_TestCasePerforManceOperations = new CSShell.TestCaseInfo("Performances Tests");

			// Nothing ties this group to the operations group. The two are separate sibling nodes
			// under the same TCIFunctionalTest branch, and each holds its own leaf objects.
			TCIFunctionalTest.Add(tci_TestCasePerforManceOperations);

			// Identifiers here are distinct from those of the matching functional cases. Copying
			// an entry from another group therefore needs a new identifier, not just a new method
			// name.
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("CloseSessionPerfOperationTest", new CSShell.TestCase(CloseSessionPerfOperation),"{b771e5fc-1250-4c71-9334-72255c62e29a}"));
			// Every label in this group is the bound method's name plus "Test", for example
			// CopyObjectPerfOperation becomes CopyObjectPerfOperationTest. This group has no
			// shortened labels like those in the operations group.
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("CopyObjectPerfOperationTest", new CSShell.TestCase(CopyObjectPerfOperation),"{7db875e7-d48a-4df3-a6ea-9e39329c22ce}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("DeleteObjectPerfOperationTest", new CSShell.TestCase(DeleteObjectPerfOperation),"{5fb72a29-6584-422a-a0b0-c56cc8173cd6}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("FormatStorePerfOperationTest", new CSShell.TestCase(FormatStorePerfOperation),"{1265630d-95d3-4a8b-8878-3aff1904dd28}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetDeviceInfoPerfOperationTest", new CSShell.TestCase(GetDeviceInfoPerfOperation),"{d589f873-8f49-44fa-a197-106cdd0919c1}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetDevPropDescPerfOperationTest", new CSShell.TestCase(GetDevPropDescPerfOperation),"{30781379-65fc-4f97-8062-97e09084176b}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetDevPropValuePerfOperationTest", new CSShell.TestCase(GetDevPropValuePerfOperation),"{ca4d30ee-3b31-4710-aa2c-1af53acd2ead}"));
			// Each Perf delegate is a separate CCamera method from the matching functional one.
			// Changing GetNumObjectsOperation leaves GetNumObjectsPerfOperation and this case
			// unaffected.
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetNumObjectsPerfOperationTest", new CSShell.TestCase(GetNumObjectsPerfOperation),"{92823cc4-8917-4563-9f20-6609687a64d1}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetObjectHandlesPerfOperationTest", new CSShell.TestCase(GetObjectHandlesPerfOperation),"{15e8ac7e-2e68-43b1-9ff9-942456855534}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetObjectInfoPerfOperationTest", new CSShell.TestCase(GetObjectInfoPerfOperation),"{75ae926e-e390-4e41-9c87-31122e10f3ee}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetObjectPerfOperationTest", new CSShell.TestCase(GetObjectPerfOperation),"{21731dcd-d22a-432f-b7b9-814a97d3c21d}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetPartialObjectPerfOperationTest", new CSShell.TestCase(GetPartialObjectPerfOperation),"{749a8473-ebf7-45b7-b65d-70c6c5362600}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetStorageIDsPerfOperationTest", new CSShell.TestCase(GetStorageIDsPerfOperation),"{5dee8aa3-08e2-4b97-bac8-b5549c871b7a}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetStorageInfoPerfOperationTest", new CSShell.TestCase(GetStorageInfoPerfOperation),"{20d0f35b-82bd-4532-9a38-9d2d67572eda}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetThumbPerfOperationTest", new CSShell.TestCase(GetThumbPerfOperation),"{177fd3ee-5c7e-4a3c-a20c-f3557bcc11d8}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("InitiateCapturePerfOperationTest", new CSShell.TestCase(InitiateCapturePerfOperation),"{f4539134-84da-4db0-862f-e7394ac1e2aa}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("InitiateOpenCapturePerfOperationTest", new CSShell.TestCase(InitiateOpenCapturePerfOperation),"{042baf1d-af5d-405e-bd07-147478ead2c5}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("MoveObjectPerfOperationTest", new CSShell.TestCase(MoveObjectPerfOperation),"{206d4374-5ff6-4715-b008-93f14ef4c4fd}"));
			// After OpenSession the list goes straight to ResetDevice. The operations group has a
			// PowerDown entry at this point, but this group has none, so the two lists differ by
			// that one case.
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("OpenSessionPerfOperationTest", new CSShell.TestCase(OpenSessionPerfOperation),"{b9e9a382-acd2-43ed-8446-e22cbb29f5e5}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("ResetDevicePerfOperationTest", new CSShell.TestCase(ResetDevicePerfOperation),"{549f4a6b-af69-40fd-8441-c65d0c42065b}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("ResetDevPropValuePerfOperationTest", new CSShell.TestCase(ResetDevPropValuePerfOperation),"{ac0c20e0-a0a4-40be-ad74-836968ea5507}"));
			// The SelfTest case here keeps the full SelfTestPerfOperationTest label, whereas the
			// matching functional entry is shortened to "SelfTest".
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("SelfTestPerfOperationTest", new CSShell.TestCase(SelfTestPerfOperation),"{50debb9d-4e33-468b-b637-6867bbfdd450}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("SendObjectInfoPerfOperationTest", new CSShell.TestCase(SendObjectInfoPerfOperation),"{2f426823-a3b1-4a82-8fde-ac1a5fea0421}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("SendObjectPerfOperationTest", new CSShell.TestCase(SendObjectPerfOperation),"{0eb1a6e9-2b51-4781-a0f3-51763973c2fa}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("SetDevPropValuePerfOperationTest", new CSShell.TestCase(SetDevPropValuePerfOperation),"{95365766-2fc4-4985-8271-564c5e711924}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("SetObjectProtectionPerfOperationTest", new CSShell.TestCase(SetObjectProtectionPerfOperation),"{15817ccc-a2d7-42e7-a71c-602ec05e5ffd}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("TerminateOpenCapturePerfOperationTest", new CSShell.TestCase(TerminateOpenCapturePerfOperation),"{f06d8038-4d28-4a48-94a7-e97b5aac8547}"));
			// This label and its method use the GetObjectPropsSupp spelling, as the functional
			// entry does. The Automated group spells the same operation GetObjectPropsSupported,
			// so a text search for one spelling misses the other.
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetObjectPropsSuppPerfOperationTest", new CSShell.TestCase(GetObjectPropsSuppPerfOperation),"{6e799de9-4cd1-4835-88a8-9ad3c5aff04c}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetObjectPropDescPerfOperationTest", new CSShell.TestCase(GetObjectPropDescPerfOperation),"{ddfaf1d4-2c75-4800-b95f-a852169a1cac}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetObjectPropValuePerfOperationTest", new CSShell.TestCase(GetObjectPropValuePerfOperation),"{f7805c3b-99cd-414a-bf1d-7f2f58c9f640}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("SetObjectPropValuePerfOperationTest", new CSShell.TestCase(SetObjectPropValuePerfOperation),"{3526a6c7-c6d8-4e2e-a0b0-cbc25f0f3c99}"));
			// As in the operations group, the three property-list operations are registered as
			// three independent Perf cases, each with its own identifier.
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetObjectPropListPerfOperationTest", new CSShell.TestCase(GetObjectPropListPerfOperation),"{12cb2fd1-f8c2-453c-b8aa-546d5d66b9da}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("SetObjectPropListPerfOperationTest", new CSShell.TestCase(SetObjectPropListPerfOperation),"{44996eab-0bf9-455d-a700-8cdce5e17844}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("SendObjectPropListPerfOperationTest", new CSShell.TestCase(SendObjectPropListPerfOperation),"{0ed0e950-a672-438f-9bcf-cce6de3dbc16}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetObjectReferencesPerfOperationTest", new CSShell.TestCase(GetObjectReferencesPerfOperation),"{c96899ec-2df7-434e-bac7-a23703a898f0}"));
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("SetObjectReferencesPerfOperationTest", new CSShell.TestCase(SetObjectReferencesPerfOperation),"{7262e2a0-5d35-4207-a324-085450c8ae91}"));
			// The group ends with 37 cases: the operations group's 38 minus PowerDown, in the same
			// order.
			tci_TestCasePerforManceOperations.Add(new CSShell.TestCaseInfo("GetInterdependentPropDescPerfOperationTest", new CSShell.TestCase(GetInterdependentPropDescPerfOperation),"{cee09808-421d-4c33-8a24-bd29ae67901b}"));
		}

		/// <summary>
		/// Builds the "Scenarios Tests" group under the functional branch. Scenario cases sit one
		/// level deeper than the other groups, inside separate Pull and Push subgroups.
		/// </summary>
		private void AddFuncScenariosOperations()
		{
			// The scenarios node also holds only a label. Unlike the other groups, it receives
			// subgroups rather than test cases directly.
			CSShell.TestCaseInfo tci_TestCaseScenarios = new CSShell.TestCaseInfo("Scenarios Tests");

			// The node follows the same attach-then-fill order as the other builders: it goes onto
			// TCIFunctionalTest first, and its subgroups are created and populated afterwards.
			TCIFunctionalTest.Add(tci_TestCaseScenarios);

			// Both subgroups are name-only nodes like the parent group, so they hold cases but run
			// nothing themselves.
			CSShell.TestCaseInfo tci_TestCaseScenariosPull = new CSShell.TestCaseInfo("Pull Scenarios Test");
			// The Push node is created together with the Pull node before either is attached, so
			// both exist before any scenario case is added.
			CSShell.TestCaseInfo tci_TestCaseScenariosPush = new CSShell.TestCaseInfo("Push Scenarios Test");

			// The subgroups are attached to the scenarios group in this order, Pull before Push.
			tci_TestCaseScenarios.Add(tci_TestCaseScenariosPull);
			// After this line the tree has three levels under the branch: "Scenarios Tests", then
			// "Pull Scenarios Test" or "Push Scenarios Test", then the individual scenario cases.
			tci_TestCaseScenarios.Add(tci_TestCaseScenariosPush);

			// PullScenario1 through PullScenario4 go into the Pull subgroup only.
			tci_TestCaseScenariosPull.Add(new CSShell.TestCaseInfo("PullScenario1Test", new CSShell.TestCase(PullScenario1),"{97c3556c-b7b3-4e70-9f64-3623648cfae8}"));
			// Scenario delegates bind methods named PullScenarioN without a "Test" suffix, while
			// the labels add one. In PullScenario2 and PullScenario2Test, only the label changes.
			tci_TestCaseScenariosPull.Add(new CSShell.TestCaseInfo("PullScenario2Test", new CSShell.TestCase(PullScenario2),"{8977d91c-20e5-421c-a110-e419b68ffd3c}"));
			tci_TestCaseScenariosPull.Add(new CSShell.TestCaseInfo("PullScenario3Test", new CSShell.TestCase(PullScenario3),"{aea636ea-150b-4aa7-83e1-efcaab55e2c8}"));
			// The Pull subgroup ends with four cases, PullScenario1 through PullScenario4, each
			// with its own identifier.
			tci_TestCaseScenariosPull.Add(new CSShell.TestCaseInfo("PullScenario4Test", new CSShell.TestCase(PullScenario4),"{1491ab3a-3b9f-4f51-ac7a-a3176382179f}"));
			// The Push cases are added to the Push subgroup, not the Pull one, even though they
			// follow the Pull entries directly.
			tci_TestCaseScenariosPush.Add(new CSShell.TestCaseInfo("PushScenario1Test", new CSShell.TestCase(PushScenario1),"{c454391a-0c8b-4e08-a3c5-a3b0ce49551c}"));
			// The Push subgroup holds two cases. Together with the four Pull cases, the scenarios
			// group holds six leaves in all.
			tci_TestCaseScenariosPush.Add(new CSShell.TestCaseInfo("PushScenario2Test", new CSShell.TestCase(PushScenario2),"{692994d4-f822-4055-b7c8-86e7cf9c7ea3}"));
		}

		/// <summary>
		/// Builds the "Transport Specific Tests" group under the functional branch, holding the
		/// USB-specific cases.
		/// </summary>
		private void AddFuncTransportSpecific()
		{
			// This is another label-only group node. The builder doesn't check which transport is
			// connected, so these USB cases are registered every time it runs.
			CSShell.TestCaseInfo tci_TestCaseTransportSpecific = new CSShell.TestCaseInfo("Transport Specific Tests");

			// It attaches to the same functional branch as the operation, performance and scenario
			// groups, as a sibling to them.
			TCIFunctionalTest.Add(tci_TestCaseTransportSpecific);

			// Here the delegate's target method has the same name as the display name, unlike the
			// operation groups where the display name adds a "Test" suffix.
			tci_TestCaseTransportSpecific.Add(new CSShell.TestCaseInfo("USBGetDeviceStatusTest", new CSShell.TestCase(USBGetDeviceStatusTest),"{cec4ee53-4aea-446b-900d-17eeb164a76f}"));
			// The delegate target and the label are the same string again,
			// USBDataTransferRateTest, so renaming the method means changing both the label and
			// the delegate argument if they are to stay matched.
			tci_TestCaseTransportSpecific.Add(new CSShell.TestCaseInfo("USBDataTransferRateTest", new CSShell.TestCase(USBDataTransferRateTest),"{6d23ff3c-86db-47e1-93cc-e2e204ba2436}"));
			// The two cancel-related cases are separate leaves, USBCancelRequestTest and
			// USBCancelRecoveryTest, with separate delegates and identifiers.
			tci_TestCaseTransportSpecific.Add(new CSShell.TestCaseInfo("USBCancelRequestTest", new CSShell.TestCase(USBCancelRequestTest),"{678a020a-30e0-4691-84e4-cc973de211e0}"));
			// The transport group ends with four USB cases.
			tci_TestCaseTransportSpecific.Add(new CSShell.TestCaseInfo("USBCancelRecoveryTest", new CSShell.TestCase(USBCancelRecoveryTest),"{f8c9983c-bae6-4e35-8332-059e7dc728a2}"));
		}

		/// <summary>
		/// Builds the "Miscellaneous Tests" group under the functional branch, holding the
		/// object-convention, storage-convention and thumbnail checks.
		/// </summary>
		private void AddFuncMiscellaneous()
		{
			// This node holds only a label and groups the convention and thumbnail checks. Each of
			// them is an ordinary leaf, not a further subgroup.
			CSShell.TestCaseInfo tci_TestCaseMiscellaneous = new CSShell.TestCaseInfo("Miscellaneous Tests");

			// Like the other functional builders, it attaches the node to TCIFunctionalTest before
			// adding any cases.
			TCIFunctionalTest.Add(tci_TestCaseMiscellaneous);

			// Here too the label matches the bound method name exactly,
			// MTPObjectConventionMiscTest in both places.
			tci_TestCaseMiscellaneous.Add(new CSShell.TestCaseInfo("MTPObjectConventionMiscTest", new CSShell.TestCase(MTPObjectConventionMiscTest),"{7f81dacb-4a12-4ca2-a70b-8bd7da066043}"));
			// Object conventions and storage conventions are checked by two separate methods with
			// separate identifiers, so either entry can be changed without touching the other.
			tci_TestCaseMiscellaneous.Add(new CSShell.TestCaseInfo("MTPStorageConventionMiscTest", new CSShell.TestCase(MTPStorageConventionMiscTest),"{2ed6026b-469d-4f1f-9dc1-c412f3526cef}"));
			// The thumbnail check is registered here as well as through the GetThumb operation
			// cases. It binds a different method, MTPThumbVerificationTest, and has its own
			// identifier.
			tci_TestCaseMiscellaneous.Add(new CSShell.TestCaseInfo("MTPThumbVerificationTest", new CSShell.TestCase(MTPThumbVerificationTest),"{9af07b60-3a21-484b-8451-6cd70bf842b3}"));
		}

		/// <summary>
		/// Builds the "Automated" group. It is attached to TCINegOperationTest rather than
		/// TCIFunctionalTest, so these cases appear under the negative branch.
		/// </summary>
		private void AddNegAutoOperations()
		{
			// The label "Automated" is all the node has. Its placement under the negative branch
			// comes from the Add on TCINegOperationTest below, not from the label.
			CSShell.TestCaseInfo tci_TestCaseAutoOperations = new CSShell.TestCaseInfo("Automated");

			// Attaching to the negative branch is the only thing that separates this group's
			// placement from the functional groups above. The group-building pattern is otherwise
			// the same.
			TCINegOperationTest.Add(tci_TestCaseAutoOperations);

			// Each entry binds the NegAuto variant of an operation's test method and has an
			// identifier of its own, distinct from those of the functional and performance entries
			// for the same operation.
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("CloseSessionNegAutoOperationTest", new CSShell.TestCase(CloseSessionNegAutoOperation),"{b83d428c-5343-4092-978c-f0d2c87e143e}"));
			// Labels in this group follow "<Operation>NegAutoOperationTest", which is the bound
			// method's name plus "Test".
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("CopyObjectNegAutoOperationTest", new CSShell.TestCase(CopyObjectNegAutoOperation),"{7c09dde5-06ac-4a56-bfcc-126096ea95a3}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("DeleteObjectNegAutoOperationTest", new CSShell.TestCase(DeleteObjectNegAutoOperation),"{d9565d64-1aed-45e3-9106-07716566cedc}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("FormatStoreNegAutoOperationTest", new CSShell.TestCase(FormatStoreNegAutoOperation),"{b297e490-5d3e-4d31-a58c-cf93002f8a37}"));
			// The sequence goes from FormatStore straight to GetDevPropDesc, because no
			// GetDeviceInfo NegAuto case is registered here.
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetDevPropDescNegAutoOperationTest", new CSShell.TestCase(GetDevPropDescNegAutoOperation),"{a10527b5-f792-4897-a603-8e9e9fcd6629}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetDevPropValueNegAutoOperationTest", new CSShell.TestCase(GetDevPropValueNegAutoOperation),"{94c5fa71-b32f-40ac-9477-58d590570af1}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetNumObjectsNegAutoOperationTest", new CSShell.TestCase(GetNumObjectsNegAutoOperation),"{2e9d0148-2ffc-4216-bdc1-17f249c38c63}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectHandlesNegAutoOperationTest", new CSShell.TestCase(GetObjectHandlesNegAutoOperation),"{050d1f4b-106a-4841-ba27-8f4ce92a29e6}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectInfoNegAutoOperationTest", new CSShell.TestCase(GetObjectInfoNegAutoOperation),"{77e5c31c-d552-45dd-946f-7c23f647a47b}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectNegAutoOperationTest", new CSShell.TestCase(GetObjectNegAutoOperation),"{02f9eb02-b1ab-412c-b396-913557c89fa7}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetPartialObjectNegAutoOperationTest", new CSShell.TestCase(GetPartialObjectNegAutoOperation),"{4589166f-ff73-4a01-ac52-1625a588e0de}"));
			// Each NegAuto delegate is a different CCamera method from the functional and Perf
			// ones for the same operation, so this case runs only GetStorageIDsNegAutoOperation.
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetStorageIDsNegAutoOperationTest", new CSShell.TestCase(GetStorageIDsNegAutoOperation),"{93590c73-609b-405f-a0c8-f7136660a27a}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetStorageInfoNegAutoOperationTest", new CSShell.TestCase(GetStorageInfoNegAutoOperation),"{cc4139e1-a900-40f2-8b7b-8537939ed95d}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetThumbNegAutoOperationTest", new CSShell.TestCase(GetThumbNegAutoOperation),"{cd4fe19f-87bb-4cb2-b92f-60743fe8903a}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("InitiateCaptureNegAutoOperationTest", new CSShell.TestCase(InitiateCaptureNegAutoOperation),"{e90348bd-fb05-4fcd-8005-236d45897613}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("InitiateOpenCaptureNegAutoOperationTest", new CSShell.TestCase(InitiateOpenCaptureNegAutoOperation),"{ec8bb560-af4c-468b-94f2-649f7a206c87}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("MoveObjectNegAutoOperationTest", new CSShell.TestCase(MoveObjectNegAutoOperation),"{130b897e-34e0-4058-bde9-8ed9918e4ec2}"));
			// The next entry after OpenSession is ResetDevPropValue. Neither PowerDown nor
			// ResetDevice has a NegAuto case, though the operations group has both.
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("OpenSessionNegAutoOperationTest", new CSShell.TestCase(OpenSessionNegAutoOperation),"{ef4eecf2-921d-415d-8ac5-51143c5ae78d}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("ResetDevPropValueNegAutoOperationTest", new CSShell.TestCase(ResetDevPropValueNegAutoOperation),"{09115fef-368e-412f-b5c3-845a2562c439}"));
			// The SelfTest case keeps the full SelfTestNegAutoOperationTest label, matching the
			// performance group rather than the shortened functional label.
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("SelfTestNegAutoOperationTest", new CSShell.TestCase(SelfTestNegAutoOperation),"{cd908072-6ba1-46b4-9c15-e500fad0156e}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("SendObjectInfoNegAutoOperationTest", new CSShell.TestCase(SendObjectInfoNegAutoOperation),"{67fd6a69-d8e5-4bee-b3ae-f715a79b20ed}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("SendObjectNegAutoOperationTest", new CSShell.TestCase(SendObjectNegAutoOperation),"{7531260f-24e7-4395-8418-ad8b00e57221}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("SetDevPropValueNegAutoOperationTest", new CSShell.TestCase(SetDevPropValueNegAutoOperation),"{83ba0926-380b-47df-9922-dcbe45042219}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("SetObjectProtectionNegAutoOperationTest", new CSShell.TestCase(SetObjectProtectionNegAutoOperation),"{d319ac32-b2cf-4d67-ad4d-ff2045bb37b6}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("TerminateOpenCaptureNegAutoOperationTest", new CSShell.TestCase(TerminateOpenCaptureNegAutoOperation),"{0ef128bb-0cb9-4aab-9854-8bd5eff40fc8}"));
			// The bound method and its label use the GetObjectPropsSupported spelling, where the
			// functional and performance groups use GetObjectPropsSupp for the same operation.
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectPropsSupportedNegAutoOperationTest", new CSShell.TestCase(GetObjectPropsSupportedNegAutoOperation),"{e961d800-5be2-47e2-99df-b49dac9447ea}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectPropDescNegAutoOperationTest", new CSShell.TestCase(GetObjectPropDescNegAutoOperation),"{fe2fd461-a5c4-49e1-b18b-54dd49f2dc05}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectPropValueNegAutoOperationTest", new CSShell.TestCase(GetObjectPropValueNegAutoOperation),"{a873655a-0cc7-44dc-8bbd-18434ffe07d6}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("SetObjectPropValueNegAutoOperationTest", new CSShell.TestCase(SetObjectPropValueNegAutoOperation),"{4a4ec364-d1cc-46c1-80db-a5f87bcc39ca}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectPropListNegAutoOperationTest", new CSShell.TestCase(GetObjectPropListNegAutoOperation),"{adb7bcb5-63ea-41e5-8767-16368e6412ec}"));
			// As in the other groups, the property-list operations are three independent cases,
			// each with a separate delegate and identifier.
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("SetObjectPropListNegAutoOperationTest", new CSShell.TestCase(SetObjectPropListNegAutoOperation),"{66d83c1d-29d8-4ea1-9338-a3f378a31100}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("SendObjectPropListNegAutoOperationTest", new CSShell.TestCase(SendObjectPropListNegAutoOperation),"{b0abd97f-546b-4db1-985f-9a1738812c0f}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectReferencesNegAutoOperationTest", new CSShell.TestCase(GetObjectReferencesNegAutoOperation),"{ae20bf83-e9d5-43ea-a63d-fd8990fbd833}"));
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("SetObjectReferencesNegAutoOperationTest", new CSShell.TestCase(SetObjectReferencesNegAutoOperation),"{515a30fc-2626-42ce-bd53-cfcb350bb37d}"));
			// The Automated group ends with 35 cases: the operations group's 38 minus
			// GetDeviceInfo, PowerDown and ResetDevice, kept in the same relative order.
			tci_TestCaseAutoOperations.Add(new CSShell.TestCaseInfo("GetInterdependentPropDescNegAutoOperationTest", new CSShell.TestCase(GetInterdependentPropDescNegAutoOperation),"{295acc58-40d6-400f-adcb-c7a4159dd394}"));
		}
	}
}
