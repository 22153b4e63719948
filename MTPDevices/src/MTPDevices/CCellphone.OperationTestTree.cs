/*
 * Builds the test catalog for CCellphone. Each method creates a named group node, attaches it to
 * one of two root nodes held in fields, and fills it with leaf entries. Each leaf binds a display
 * name, a handler wrapped in a TestCase delegate, and a GUID string. Five methods hang their
 * groups off TCIFunctionalTest and one hangs its group off TCINegOperationTest, so each of those
 * fields must already reference a node when the matching method runs. The methods share no state
 * beyond those two roots and never call each other. The per-operation lists run in parallel across
 * the functional, performance and negative groups, with gaps noted inline.
 */
namespace MTPDevices
{
  using System.Windows.Forms;
  using CSShell;
  using MTPHelperLibrary;
  using MtpLib;
  using MTPUtils;

  public partial class CCellphone : CSShell.TestModule
  {
    /// <summary>
    /// Builds the "Operations Tests" group under the functional tree, with one test per operation.
    /// Each entry pairs a display name with its handler and a fixed GUID string. The GUID is the
    /// test's identifier, so keep it unchanged when a name or handler is edited, and give every new
    /// entry a fresh one.
    /// </summary>
    private void AddFuncOperations()
    {
      // The local is only a handle used while the group is being filled. Once the method returns,
      // the node can be reached only through the Add call made on the functional tree.
      CSShell.TestCaseInfo TCIMTPOperationTests;

      // The one-argument constructor takes only a display name, while the entries below also pass
      // a handler and a GUID string. This node serves purely as the parent for those entries.
      TCIMTPOperationTests = new CSShell.TestCaseInfo("Operations Tests");
      // The group is attached to the functional tree before its tests are added. The same node
      // object is then filled through the local reference.
      this.TCIFunctionalTest.Add(TCIMTPOperationTests);
      // Wrapping a method of this class in new TestCase requires TestCase to be a delegate type,
      // so a handler whose signature does not match fails at compile time rather than at run time.
      // Entries run roughly alphabetically by operation name through TerminateOpenCapture, and the
      // object-property block follows after that.
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("CloseSessionOperationTest", new TestCase(this.CloseSessionOperation), "{e07b87cd-8316-4c1c-9e7a-2fe6ee9a97ef}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("CopyObjectOperationTest", new TestCase(this.CopyObjectOperation), "{5f017854-86a6-4af1-a768-0c707e3fae52}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("DeleteObjectOperationTest", new TestCase(this.DeleteObjectOperation), "{e0a6c7ee-eb86-4648-903e-fe71fdebfcb3}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("FormatStoreOperationTest", new TestCase(this.FormatStoreOperation), "{45f7a078-7c7d-416e-bbbe-045a419bc062}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetDeviceInfoOperationTest", new TestCase(this.GetDeviceInfoOperation), "{288adb91-90e9-4d5a-8a7c-59e1a4aafd9b}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetDevPropDescOperationTest", new TestCase(this.GetDevPropDescOperation), "{bdab9ed8-61d1-42e8-94e7-c26cf0bf28a1}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetDevPropValueOperationTest", new TestCase(this.GetDevPropValueOperation), "{f64bbc37-02f4-4fba-a9ec-ced62c51fcba}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetNumObjectsOperationTest", new TestCase(this.GetNumObjectsOperation), "{1f72fffd-9b40-4c5d-9122-d90dc15ef788}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetObjectHandlesOperationTest", new TestCase(this.GetObjectHandlesOperation), "{104a340c-d94b-469b-94d7-f5d36464f561}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetObjectInfoOperationTest", new TestCase(this.GetObjectInfoOperation), "{e6b405d4-14b8-4b91-9ef3-d1178192c36b}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetObjectOperationTest", new TestCase(this.GetObjectOperation), "{d3349689-eac2-4e8d-a074-d95c3e33b577}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetPartialObjectOperationTest", new TestCase(this.GetPartialObjectOperation), "{194bf2d3-36c0-4f59-84ee-1dff9f76f72b}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetStorageIDsOperationTest", new TestCase(this.GetStorageIDsOperation), "{7ff25a62-e0ed-4b83-9692-dd15891aadb5}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetStorageInfoOperationTest", new TestCase(this.GetStorageInfoOperation), "{b3e88179-eab5-454a-8200-f6d571d50256}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetThumbOperationTest", new TestCase(this.GetThumbOperation), "{dfa0b9ad-863e-4139-9119-40b08d7831ec}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("InitiateCaptureOperationTest", new TestCase(this.InitiateCaptureOperation), "{3c12174c-cfce-42e3-a756-71bfb17dbde3}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("InitiateOpenCaptureOperationTest", new TestCase(this.InitiateOpenCaptureOperation), "{d28cbac2-4863-41d4-ae40-cfd2195736b0}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("MoveObjectOperationTest", new TestCase(this.MoveObjectOperation), "{37d7dc32-c9ed-450c-87ac-6f9aaddaaf5f}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("OpenSessionOperationTest", new TestCase(this.OpenSessionOperation), "{355381f7-2180-4a2d-8320-19db2f42f050}"));
      // Only this group registers a power-down test. The performance and automated negative groups
      // have no matching entry, so the lists are not mirror copies of each other.
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("PowerDownOperationTest", new TestCase(this.PowerDownOperation), "{f6d3d3c7-3bac-445e-b810-47b328af4156}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("ResetDeviceOperationTest", new TestCase(this.ResetDeviceOperation), "{41d31463-7b75-4fd2-b54c-fec5a0c6494e}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("ResetDevPropValueOperationTest", new TestCase(this.ResetDevPropValueOperation), "{d04d95b4-2e44-48c3-92a1-c73419fd60a2}"));
      // This display name has no "OperationTest" suffix, and the three after it end in just
      // "Test". Anything that looks tests up by display name must use these exact strings.
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("SelfTest", new TestCase(this.SelfTestOperation), "{3a8e8459-36ef-4d6a-b416-d4dd2adec22b}"));
      // The names from SendObjectInfoTest through TerminateOpenCaptureTest, five entries in all,
      // drop the Operation part while their handlers keep the Operation suffix. A display name
      // therefore cannot be derived from a handler name by one fixed rule.
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("SendObjectInfoTest", new TestCase(this.SendObjectInfoOperation), "{c7e6cd13-f72d-449a-a069-56f5207237ea}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("SendObjectTest", new TestCase(this.SendObjectOperation), "{5146b7c9-7ca8-4d0a-bbf8-3c160d5c982d}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("SetDevPropValueTest", new TestCase(this.SetDevPropValueOperation), "{55544559-658c-44e1-9874-46f59268ef89}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("SetObjectProtectionTest", new TestCase(this.SetObjectProtectionOperation), "{b4b4ce1f-abb7-440e-9ef6-96740a4643a7}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("TerminateOpenCaptureTest", new TestCase(this.TerminateOpenCaptureOperation), "{6f1330aa-bcd4-4f4a-9c6e-00519d99f2ad}"));
      // From here the names return to the OperationTest suffix. This block covers the
      // object-property operations, then references, then interdependent property descriptions.
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetObjectPropsSuppOperationTest", new TestCase(this.GetObjectPropsSuppOperation), "{48432f96-047a-4459-9d24-e5bc47d7d1ca}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetObjectPropDescOperationTest", new TestCase(this.GetObjectPropDescOperation), "{7e4c13ba-26f0-4454-8ec1-ab60c9377654}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetObjectPropValueOperationTest", new TestCase(this.GetObjectPropValueOperation), "{ad8803a7-7112-4c38-9137-5d11d4aff16a}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("SetObjectPropValueOperationTest", new TestCase(this.SetObjectPropValueOperation), "{9b8341ab-92f3-449b-af0c-a18ee3d4e254}"));  
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetObjectPropListOperationTest", new TestCase(this.GetObjectPropListOperation), "{d43ff6f6-a0a6-408d-94b2-5c8217cf3221}"));  
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("SetObjectPropListOperationTest", new TestCase(this.SetObjectPropListOperation), "{41e7383d-7386-4880-9400-e09b930f87ed}"));  
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("SendObjectPropListOperationTest", new TestCase(this.SendObjectPropListOperation), "{57dd85dd-5196-494c-bd57-e1e9de0ecb08}"));  
      // The Get and Set reference entries are separate registrations, each with its own handler
      // and GUID, so removing one leaves the other in the group.
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetObjectReferencesOperationTest", new TestCase(this.GetObjectReferencesOperation), "{6315720a-275d-40ab-bacc-bc0b9a67254d}"));
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("SetObjectReferencesOperationTest", new TestCase(this.SetObjectReferencesOperation), "{ac849629-4703-46f8-87f2-33ddddd37146}"));
      // This is the last entry, making 38 in the group: 19 from CloseSession through OpenSession,
      // then PowerDown, the two resets, SelfTest, and 15 more. The performance group has 37, one
      // fewer because it has no PowerDown. The automated negative group has 35, which is this
      // count less GetDeviceInfo, PowerDown and ResetDevice.
      TCIMTPOperationTests.Add(new CSShell.TestCaseInfo("GetInterdependentPropDescOperationTest", new TestCase(this.GetInterdependentPropDescOperation), "{d5edb353-e9a3-459f-bc04-0a5c619d7f19}"));
      
    }

    /// <summary>
    /// Builds the "Performances Tests" group under the same functional tree as the operations
    /// group. It holds one timing test per operation, each with its own GUID, distinct from the
    /// matching functional test's GUID.
    /// </summary>
    private void AddFuncPerformanceOperations()
    {
        CSShell.TestCaseInfo TCIMTPPerformanceTests;

        // The group's display name is "Performances Tests", in the plural, and it differs from the
        // other groups' naming. Keep the exact string if anything selects the group by name.
        TCIMTPPerformanceTests = new CSShell.TestCaseInfo("Performances Tests");
        // This attaches the group to TCIFunctionalTest, the same parent as the operations group,
        // so the two groups become siblings there. TCIFunctionalTest must reference a node by now,
        // or this Add call throws a NullReferenceException.
        this.TCIFunctionalTest.Add(TCIMTPPerformanceTests);
        // Every display name here is the operation name followed by PerfOperationTest, and each
        // handler is the operation name followed by PerfOperation. Unlike the operations group,
        // the suffix is kept throughout, including for SelfTest and the Send and Set entries.
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("CloseSessionPerfOperationTest", new TestCase(this.CloseSessionPerfOperation), "{40587c56-f22a-4ce6-98cf-e88d44cacb09}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("CopyObjectPerfOperationTest", new TestCase(this.CopyObjectPerfOperation), "{faa9dd68-5fe8-4656-8439-47cbef233a87}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("DeleteObjectPerfOperationTest", new TestCase(this.DeleteObjectPerfOperation), "{05024c6b-2e85-4a1e-affa-c10e4aa58eb7}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("FormatStorePerfOperationTest", new TestCase(this.FormatStorePerfOperation), "{c7b5f5f5-beed-47c0-a814-181c573eba22}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetDeviceInfoPerfOperationTest", new TestCase(this.GetDeviceInfoPerfOperation), "{e066a6e8-ce32-41b6-af80-072d7a064cac}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetDevPropDescPerfOperationTest", new TestCase(this.GetDevPropDescPerfOperation), "{c69d4612-031c-4eb6-bef3-f686ecee67c2}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetDevPropValuePerfOperationTest", new TestCase(this.GetDevPropValuePerfOperation), "{d527f100-d8e1-47cf-9803-03281b7827f4}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetNumObjectsPerfOperationTest", new TestCase(this.GetNumObjectsPerfOperation), "{f6d7bf89-3d74-4212-b1ba-bf06d97d5503}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetObjectHandlesPerfOperationTest", new TestCase(this.GetObjectHandlesPerfOperation), "{518fd73d-df1d-4129-a9e2-43c71410f3c1}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetObjectInfoPerfOperationTest", new TestCase(this.GetObjectInfoPerfOperation), "{4c703d43-ec24-4280-87bc-d0061e574057}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetObjectPerfOperationTest", new TestCase(this.GetObjectPerfOperation), "{c33cf126-cfa6-414f-9527-4cfae40d303e}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetPartialObjectPerfOperationTest", new TestCase(this.GetPartialObjectPerfOperation), "{83880e33-0a13-490b-9e47-3d4ab3abfced}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetStorageIDsPerfOperationTest", new TestCase(this.GetStorageIDsPerfOperation), "{d090e8d4-496c-431f-833a-b61ba232eafd}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetStorageInfoPerfOperationTest", new TestCase(this.GetStorageInfoPerfOperation), "{b8f864f2-374e-49d2-b345-4a38f1ff3de6}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetThumbPerfOperationTest", new TestCase(this.GetThumbPerfOperation), "{75e3ce60-2676-4abd-b7c4-0454e7647881}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("InitiateCapturePerfOperationTest", new TestCase(this.InitiateCapturePerfOperation), "{a0306eea-dff2-494c-9206-3d67b4a27a8c}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("InitiateOpenCapturePerfOperationTest", new TestCase(this.InitiateOpenCapturePerfOperation), "{44f58da8-a14e-4d8b-9f42-43d70ac9ad12}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("MoveObjectPerfOperationTest", new TestCase(this.MoveObjectPerfOperation), "{1d299add-ed58-4bcd-ad0f-8e4797c96eb7}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("OpenSessionPerfOperationTest", new TestCase(this.OpenSessionPerfOperation), "{95429482-11ca-4224-8e61-44411aa1bf42}"));
        // This group has a reset-device entry but no power-down entry, unlike the operations
        // group.
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("ResetDevicePerfOperationTest", new TestCase(this.ResetDevicePerfOperation), "{0c2c906a-2994-4421-bdd4-92d699afabea}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("ResetDevPropValuePerfOperationTest", new TestCase(this.ResetDevPropValuePerfOperation), "{accb91b0-538f-48ca-b069-5d9a70952fcb}"));
        // The self-test entry keeps the full PerfOperationTest suffix, unlike the bare SelfTest
        // name in the operations group.
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("SelfTestPerfOperationTest", new TestCase(this.SelfTestPerfOperation), "{2f40c31d-fa1e-4157-91bc-d3ed955fb591}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("SendObjectInfoPerfOperationTest", new TestCase(this.SendObjectInfoPerfOperation), "{013fe471-8657-43bb-b054-e8892142248f}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("SendObjectPerfOperationTest", new TestCase(this.SendObjectPerfOperation), "{5e674d31-21bc-4d81-bda0-023f7016edb3}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("SetDevPropValuePerfOperationTest", new TestCase(this.SetDevPropValuePerfOperation), "{7d27d2b1-d6c7-4faf-851e-320543acebfa}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("SetObjectProtectionPerfOperationTest", new TestCase(this.SetObjectProtectionPerfOperation), "{2e6725ae-6a71-4e13-a3d6-e574ccd2b861}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("TerminateOpenCapturePerfOperationTest", new TestCase(this.TerminateOpenCapturePerfOperation), "{9700909b-5600-43c4-baa8-c92f2b1a27e0}"));
        // The object-property block uses the short PropsSupp spelling, as the operations group
        // does.
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetObjectPropsSuppPerfOperationTest", new TestCase(this.GetObjectPropsSuppPerfOperation), "{8ed568ea-8e5c-4a89-993f-4579c4700a81}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetObjectPropDescPerfOperationTest", new TestCase(this.GetObjectPropDescPerfOperation), "{8342810b-2838-4773-b3c1-56924f028c18}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetObjectPropValuePerfOperationTest", new TestCase(this.GetObjectPropValuePerfOperation), "{1477f356-0e9f-4459-9899-d2c801f591a6}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("SetObjectPropValuePerfOperationTest", new TestCase(this.SetObjectPropValuePerfOperation), "{cd64ee44-bff1-4599-90eb-4ad1d7775048}"));
        // The Get and Set prop-list entries, followed by SendObjectPropList, appear in the same
        // order as in the operations group.
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetObjectPropListPerfOperationTest", new TestCase(this.GetObjectPropListPerfOperation), "{fda5f687-c7ab-4f29-8ffc-4ec2205ac521}"));  
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("SetObjectPropListPerfOperationTest", new TestCase(this.SetObjectPropListPerfOperation), "{69275ec2-5da8-43f6-a37a-45b553605bf4}"));  
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("SendObjectPropListPerfOperationTest", new TestCase(this.SendObjectPropListPerfOperation), "{5eadb2b7-77a9-4c10-9b76-14ef06041b95}"));  
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetObjectReferencesPerfOperationTest", new TestCase(this.GetObjectReferencesPerfOperation), "{cfb36534-28ec-4aae-812d-6373ef37b29a}"));
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("SetObjectReferencesPerfOperationTest", new TestCase(this.SetObjectReferencesPerfOperation), "{a4e04357-6bd5-4396-b5e7-8a7782bc734d}"));
        // This is the last of 37 entries. Every GUID in this group differs from the GUID of the
        // matching functional test, so the only link between a timing test and its functional
        // counterpart is the operation name inside the display string.
        TCIMTPPerformanceTests.Add(new CSShell.TestCaseInfo("GetInterdependentPropDescPerfOperationTest", new TestCase(this.GetInterdependentPropDescPerfOperation), "{ae4f3b32-da7e-49c1-9663-38019a8d85c1}"));
    }

    /// <summary>
    /// Builds a two-level group: "Scenarios Tests" holds a pull and a push subgroup, and the tests
    /// sit only in those subgroups, never directly under the parent.
    /// </summary>
    private void AddFuncScenariosOperations()
    {
      // Three locals are used: the parent group and its two subgroups. All three are needed to the
      // end, because tests are added to the subgroups only after both subgroups are attached.
      CSShell.TestCaseInfo TCIMTPScenariosTests;
      CSShell.TestCaseInfo TCIPullScenariosTests;
      CSShell.TestCaseInfo TCIPushScenariosTests;

      // The parent gets no test entries of its own. It only holds the pull and push subgroups.
      TCIMTPScenariosTests = new CSShell.TestCaseInfo("Scenarios Tests");
      // Like the other functional groups, this relies on TCIFunctionalTest already referencing a
      // node.
      this.TCIFunctionalTest.Add(TCIMTPScenariosTests);
      
      // The subgroup names end in the singular "Test", while the parent ends in "Tests". Lookups
      // by name must use each exact string.
      TCIPullScenariosTests = new CSShell.TestCaseInfo("Pull Scenarios Test");
      // Both subgroups are attached to the parent before any test is added to them.
      TCIMTPScenariosTests.Add(TCIPullScenariosTests);
      
      TCIPushScenariosTests = new CSShell.TestCaseInfo("Push Scenarios Test");
      // The push subgroup is added after the pull subgroup, so it is the parent's second child.
      TCIMTPScenariosTests.Add(TCIPushScenariosTests);
      
      // The pull subgroup holds four numbered scenarios and the push subgroup holds two. The
      // numbers only match handler names and do not line up between pull and push.
      TCIPullScenariosTests.Add(new CSShell.TestCaseInfo("PullScenario1Test", new TestCase(this.PullScenario1), "{7b4d4408-8806-4b54-a459-e3ec214414cb}"));
      TCIPullScenariosTests.Add(new CSShell.TestCaseInfo("PullScenario2Test", new TestCase(this.PullScenario2), "{68f0edea-647f-4e8b-b818-d705fdc18c74}"));
      TCIPullScenariosTests.Add(new CSShell.TestCaseInfo("PullScenario3Test", new TestCase(this.PullScenario3), "{c2ce8623-959a-45ad-9cdf-1412d48bb35f}"));
      // The pull subgroup ends here with four entries. The scenario number appears both in the
      // display name and in the handler name, so renumbering one means updating the other to keep
      // them matched.
      TCIPullScenariosTests.Add(new CSShell.TestCaseInfo("PullScenario4Test", new TestCase(this.PullScenario4), "{f92481df-b726-4554-a44e-73c7cafa7876}"));

      // Each Add call goes through a specific subgroup local. Using the wrong local would place a
      // scenario in the other subgroup without any error, because both locals have the same type.
      TCIPushScenariosTests.Add(new CSShell.TestCaseInfo("PushScenario1Test", new TestCase(this.PushScenario1), "{74a71c7b-83dd-462f-aad2-f93dd9452945}"));
      // This is the second and last push scenario. No push scenario 3 or 4 is registered.
      TCIPushScenariosTests.Add(new CSShell.TestCaseInfo("PushScenario2Test", new TestCase(this.PushScenario2), "{9f7caf78-e1b6-44b1-a7aa-9c4c6841916f}"));
    }

    /// <summary>
    /// Registers the USB transport tests as their own group under the functional tree. They are not
    /// part of the per-operation lists.
    /// </summary>
    private void AddFuncTransportSpecific()
    {
      // This group has the same single-level shape as the operations group: one parent node with
      // leaf tests and no subgroups.
      CSShell.TestCaseInfo TCITransportSpecificTests;

      // Every entry inside this group is USB-specific, even though the group name mentions only
      // the transport.
      TCITransportSpecificTests = new CSShell.TestCaseInfo("Transport Specific Tests");
      this.TCIFunctionalTest.Add(TCITransportSpecificTests);
      // Here the display names equal the handler names exactly. Renaming a handler and its display
      // string together keeps them aligned, but the GUID must stay the same.
      TCITransportSpecificTests.Add(new CSShell.TestCaseInfo("USBGetDeviceStatusTest", new TestCase(this.USBGetDeviceStatusTest), "{14ba4013-d04d-45f9-b36f-436307c956ac}"));
      TCITransportSpecificTests.Add(new CSShell.TestCaseInfo("USBDataTransferRateTest", new TestCase(this.USBDataTransferRateTest), "{7b5a2cff-fadf-4e20-81f5-74d2a3933193}"));
      TCITransportSpecificTests.Add(new CSShell.TestCaseInfo("USBCancelRequestTest", new TestCase(this.USBCancelRequestTest), "{9b072fb6-507e-4b31-ae07-44af65ae00fe}"));
      // The group has four entries. None of the methods in this class registers performance or
      // negative counterparts for them.
      TCITransportSpecificTests.Add(new CSShell.TestCaseInfo("USBCancelRecoveryTest", new TestCase(this.USBCancelRecoveryTest), "{00624762-6c78-44b2-8f2a-80dc4b9640ce}"));
    }

    /// <summary>
    /// Registers the convention and thumbnail checks, which do not map to single operations.
    /// </summary>
    private void AddFuncMiscellaneous()
    {
      // Declaration and construction are split across two lines, as in the other methods. Nothing
      // runs between the two lines.
      CSShell.TestCaseInfo TCIMTPMiscTests;
      TCIMTPMiscTests = new CSShell.TestCaseInfo("Miscellaneous Tests");
      // The position of this group among its siblings under TCIFunctionalTest depends on the order
      // in which the Add methods are called. No method here calls another.
      this.TCIFunctionalTest.Add(TCIMTPMiscTests);
      // The object and storage convention checks use the MiscTest suffix, while the thumbnail
      // check ends in VerificationTest. Each handler shares its entry's display name.
      TCIMTPMiscTests.Add(new CSShell.TestCaseInfo("MTPObjectConventionMiscTest", new TestCase(this.MTPObjectConventionMiscTest), "{9cb8630c-ec5f-4660-bc06-8520264fc0bd}"));
      TCIMTPMiscTests.Add(new CSShell.TestCaseInfo("MTPStorageConventionMiscTest", new TestCase(this.MTPStorageConventionMiscTest), "{c82105a5-2c4f-4866-a131-be768102fbed}"));
      // This is the third and last miscellaneous entry. A thumbnail test is also registered per
      // operation as GetThumbOperationTest, under its own GUID.
      TCIMTPMiscTests.Add(new CSShell.TestCaseInfo("MTPThumbVerificationTest", new TestCase(this.MTPThumbVerificationTest), "{48815803-913a-4e16-8605-3094fc5454cd}"));
      
    }

    /// <summary>
    /// Builds the "Automated" group under the negative-operation tree rather than the functional
    /// tree. It is the only method here that adds to that tree.
    /// </summary>
    private void AddNegAutoOperations()
    {
      // The local follows the same pattern as the other methods, but it is attached to a different
      // root.
      CSShell.TestCaseInfo TCIAutomated;
      // The group is named just "Automated", with no "Tests" suffix, unlike every functional
      // group.
      TCIAutomated = new CSShell.TestCaseInfo("Automated");
      // TCINegOperationTest is a separate root from TCIFunctionalTest. It must reference a node
      // before this method runs, or this Add call throws a NullReferenceException.
      this.TCINegOperationTest.Add(TCIAutomated);
      // The negative list has no entries for GetDeviceInfo, PowerDown or ResetDevice, so it covers
      // fewer operations than the functional list.
      TCIAutomated.Add(new CSShell.TestCaseInfo("CloseSessionNegAutoOperationTest", new TestCase(this.CloseSessionNegAutoOperation), "{e6690467-4b96-4032-b8d8-670fb683b600}"));
      // Display names are the operation name followed by NegAutoOperationTest, and handlers drop
      // the trailing Test. Entries follow the operations group's order, with the missing
      // operations skipped.
      TCIAutomated.Add(new CSShell.TestCaseInfo("CopyObjectNegAutoOperationTest", new TestCase(this.CopyObjectNegAutoOperation), "{1c91d29e-07f2-4162-82fd-96a35cb4352d}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("DeleteObjectNegAutoOperationTest", new TestCase(this.DeleteObjectNegAutoOperation), "{ef382bc2-7aad-440c-97d4-4c1b1189b72e}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("FormatStoreNegAutoOperationTest", new TestCase(this.FormatStoreNegAutoOperation), "{7aa9c30d-9122-4b5b-a357-37fb4516e686}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetDevPropDescNegAutoOperationTest", new TestCase(this.GetDevPropDescNegAutoOperation), "{8e880b3f-c572-4dbb-922c-a3390fc4b6c1}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetDevPropValueNegAutoOperationTest", new TestCase(this.GetDevPropValueNegAutoOperation), "{c7eaf75c-d3c8-4031-ae78-ebdd8476c5f1}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetNumObjectsNegAutoOperationTest", new TestCase(this.GetNumObjectsNegAutoOperation), "{4c587905-5b97-4571-9129-9b110b5fa771}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetObjectHandlesNegAutoOperationTest", new TestCase(this.GetObjectHandlesNegAutoOperation), "{d6bf52a1-5ae5-46c0-97c3-cdc51f3bb156}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetObjectInfoNegAutoOperationTest", new TestCase(this.GetObjectInfoNegAutoOperation), "{9d5ce560-a6b2-4bc6-a93f-80d8e7adaddb}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetObjectNegAutoOperationTest", new TestCase(this.GetObjectNegAutoOperation), "{6bd3f22f-1031-4ec8-950a-bd753d1817f8}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetPartialObjectNegAutoOperationTest", new TestCase(this.GetPartialObjectNegAutoOperation), "{4a802a36-a527-49a9-9786-8c9c4691100c}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetStorageIDsNegAutoOperationTest", new TestCase(this.GetStorageIDsNegAutoOperation), "{aff78c67-a919-4961-bcdb-ccb75445215c}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetStorageInfoNegAutoOperationTest", new TestCase(this.GetStorageInfoNegAutoOperation), "{7c3ffe38-e527-46e8-8e6b-6a102b3071a2}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetThumbNegAutoOperationTest", new TestCase(this.GetThumbNegAutoOperation), "{447cc50f-57b0-4f4e-b645-7941adea003d}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("InitiateCaptureNegAutoOperationTest", new TestCase(this.InitiateCaptureNegAutoOperation), "{790107a7-e4de-4c27-a0ad-f5fd1e9b25c7}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("InitiateOpenCaptureNegAutoOperationTest", new TestCase(this.InitiateOpenCaptureNegAutoOperation), "{655540ce-3b68-41c8-b4fa-142ad2298a4b}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("MoveObjectNegAutoOperationTest", new TestCase(this.MoveObjectNegAutoOperation), "{eb057b5b-4c49-4188-a7c2-733f5f1caf0f}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("OpenSessionNegAutoOperationTest", new TestCase(this.OpenSessionNegAutoOperation), "{08818a78-6a30-435f-baa0-391d6c31d105}"));
      // ResetDevPropValue comes directly after OpenSession here, because PowerDown and
      // ResetDevice, which sit between them in the operations group, have no entry in this group.
      TCIAutomated.Add(new CSShell.TestCaseInfo("ResetDevPropValueNegAutoOperationTest", new TestCase(this.ResetDevPropValueNegAutoOperation), "{9235359d-4c20-450a-8572-bc78fdf82ea7}"));
      // Like the performance group, this group keeps the full suffix on the self-test entry.
      TCIAutomated.Add(new CSShell.TestCaseInfo("SelfTestNegAutoOperationTest", new TestCase(this.SelfTestNegAutoOperation), "{35cc29b2-7009-4309-9a1b-a89ae193f820}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("SendObjectInfoNegAutoOperationTest", new TestCase(this.SendObjectInfoNegAutoOperation), "{f866cd17-6010-4300-8c21-2ea6bf1e552b}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("SendObjectNegAutoOperationTest", new TestCase(this.SendObjectNegAutoOperation), "{dbf7f5f8-4d05-4b1f-8d63-1f693bf774da}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("SetDevPropValueNegAutoOperationTest", new TestCase(this.SetDevPropValueNegAutoOperation), "{1de141a1-32d3-49c2-a6b1-2c10504ed76a}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("SetObjectProtectionNegAutoOperationTest", new TestCase(this.SetObjectProtectionNegAutoOperation), "{7f756f95-a6e9-4aa6-9210-f0f8b28ac8dd}"));
      // This is the last entry before the object-property block, mirroring where
      // TerminateOpenCapture sits in the other two per-operation groups.
      TCIAutomated.Add(new CSShell.TestCaseInfo("TerminateOpenCaptureNegAutoOperationTest", new TestCase(this.TerminateOpenCaptureNegAutoOperation), "{d1b92b45-5d77-4c00-8bee-2260f3e1d276}"));
      // The display name and handler here say "PropsSupported", while the functional and
      // performance groups use "PropsSupp". Match each group's own spelling when adding or looking
      // up these tests.
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetObjectPropsSupportedNegAutoOperationTest", new TestCase(this.GetObjectPropsSupportedNegAutoOperation), "{98fb91ff-c5df-40c7-9688-0a31c35ebbc0}"));
      // After the PropsSupported entry, the names return to the spelling the other groups use.
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetObjectPropDescNegAutoOperationTest", new TestCase(this.GetObjectPropDescNegAutoOperation), "{83d7220b-0f38-4c9b-bc69-345fac13e272}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetObjectPropValueNegAutoOperationTest", new TestCase(this.GetObjectPropValueNegAutoOperation), "{378905b3-c80e-42bb-985f-bd0f0e251cf4}"));
      // The object-property entries run in the same order as in the operations and performance
      // groups: value, then prop list, then references.
      TCIAutomated.Add(new CSShell.TestCaseInfo("SetObjectPropValueNegAutoOperationTest", new TestCase(this.SetObjectPropValueNegAutoOperation), "{26ed3074-e752-4d7c-8896-dc2478b2c9c9}"));  
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetObjectPropListNegAutoOperationTest", new TestCase(this.GetObjectPropListNegAutoOperation), "{5cc2ad7f-53d0-4812-afa5-5b829132025b}"));  
      TCIAutomated.Add(new CSShell.TestCaseInfo("SetObjectPropListNegAutoOperationTest", new TestCase(this.SetObjectPropListNegAutoOperation), "{6066aee1-fbe4-483b-a513-47cf7b3098ac}"));  
      TCIAutomated.Add(new CSShell.TestCaseInfo("SendObjectPropListNegAutoOperationTest", new TestCase(this.SendObjectPropListNegAutoOperation), "{dccfab2c-f2f5-4976-b97c-79a4ca41b65b}"));  
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetObjectReferencesNegAutoOperationTest", new TestCase(this.GetObjectReferencesNegAutoOperation), "{a1ae823c-14db-4468-90d2-6651da4e2e32}"));
      TCIAutomated.Add(new CSShell.TestCaseInfo("SetObjectReferencesNegAutoOperationTest", new TestCase(this.SetObjectReferencesNegAutoOperation), "{930871f4-e063-4101-8327-aa08d4a45a83}"));
      // This is the last of 35 entries. Adding an operation to the catalog means adding a separate
      // entry, with a fresh GUID, to each per-operation group that should cover it.
      TCIAutomated.Add(new CSShell.TestCaseInfo("GetInterdependentPropDescNegAutoOperationTest", new TestCase(this.GetInterdependentPropDescNegAutoOperation), "{d59fb56f-1fb3-4e44-ac3c-062c835a29c7}"));
    }
  }  
}
