/*
 * Builds the test tree for CMediaPlayer out of CSShell.TestCaseInfo nodes. Each method here
 * creates one titled group, adds it to a root node, then fills it with leaf entries. Five of the
 * six methods attach their group to TCIFunctionalTest and one attaches it to TCINegOperationTest;
 * apart from those two roots they share no state. A group is built from a title alone, while a
 * leaf is built from a title, a CSShell.TestCase delegate bound to a CMediaPlayer method, and a
 * braced string in GUID form. Building the tree runs no test, because creating a delegate does not
 * invoke its method.
 */
using System.Windows.Forms;

namespace MTPDevices
{
    public partial class CMediaPlayer
    {
        /// <summary>
        /// Registers the per-operation functional tests: one group titled "Operations Tests"
        /// holding 38 leaves, one per operation test method. Nothing in this method checks whether
        /// a group with this title is already present before creating a new one.
        /// </summary>
        private void AddFuncOperations() 
        {
            // Only a title is passed here, unlike the three-argument form used for the leaves, so
            // no delegate or identifier string is given to this node; it serves as the parent of
            // the entries below.
            CSShell.TestCaseInfo ManOperations = new CSShell.TestCaseInfo("Operations Tests");
            // The group is handed to the root before any leaf is added to it. Every later Add in
            // this method goes through the local ManOperations reference rather than through the
            // root.
            TCIFunctionalTest.Add(ManOperations);
            // A leaf pairs a title with a delegate made from a method group. The named method must
            // match the CSShell.TestCase delegate signature or CMediaPlayer will not compile, so
            // renaming a test method or changing its signature means editing its line here too.
            ManOperations.Add(new CSShell.TestCaseInfo("CloseSessionOperationTest", new CSShell.TestCase(CloseSessionOperation), "{71f82869-275b-4667-b088-a6f21a126bec}"));
            // The third argument is a fixed identifier string in braced GUID form. It is
            // independent of the title: editing a title leaves it unchanged, and editing the
            // string gives the entry a different identifier even when title and method stay the
            // same.
            ManOperations.Add(new CSShell.TestCaseInfo("CopyObjectOperationTest", new CSShell.TestCase(CopyObjectOperation), "{0aaac06c-956e-4ba6-8962-a7d86f7aa798}"));
            ManOperations.Add(new CSShell.TestCaseInfo("DeleteObjectOperationTest", new CSShell.TestCase(DeleteObjectOperation), "{4811647b-537d-42d1-abf0-8bbd4cc0f283}"));
            ManOperations.Add(new CSShell.TestCaseInfo("FormatStoreOperationTest", new CSShell.TestCase(FormatStoreOperation), "{ff9ad7a1-ce48-4c65-8f23-6d0577a0181a}"));
            // GetDeviceInfo appears here and in the performance list, but the automated negative
            // list further down has no entry for it.
            ManOperations.Add(new CSShell.TestCaseInfo("GetDeviceInfoOperationTest", new CSShell.TestCase(GetDeviceInfoOperation), "{23d3b612-e3e7-44b1-b03c-fc2541b171d2}"));
            ManOperations.Add(new CSShell.TestCaseInfo("GetDevPropDescOperationTest", new CSShell.TestCase(GetDevPropDescOperation), "{2b16010c-b2bb-41f2-a8b7-485686951fc1}"));
            ManOperations.Add(new CSShell.TestCaseInfo("GetDevPropValueOperationTest", new CSShell.TestCase(GetDevPropValueOperation), "{3f8dcade-a64f-42fe-880e-e0ae2536988f}"));
            ManOperations.Add(new CSShell.TestCaseInfo("GetNumObjectsOperationTest", new CSShell.TestCase(GetNumObjectsOperation), "{31c0979c-43c0-4eed-81e2-b9f6c619d2c2}"));
            ManOperations.Add(new CSShell.TestCaseInfo("GetObjectHandlesOperationTest", new CSShell.TestCase(GetObjectHandlesOperation), "{8dbe4217-59c0-4572-abb9-0e0605190293}"));
            ManOperations.Add(new CSShell.TestCaseInfo("GetObjectInfoOperationTest", new CSShell.TestCase(GetObjectInfoOperation), "{a2088a7f-a159-4883-9049-c415ed3c068b}"));
            ManOperations.Add(new CSShell.TestCaseInfo("GetObjectOperationTest", new CSShell.TestCase(GetObjectOperation), "{20ef3321-fa7a-4ac5-85fa-45502ec10288}"));
            ManOperations.Add(new CSShell.TestCaseInfo("GetPartialObjectOperationTest", new CSShell.TestCase(GetPartialObjectOperation), "{5d8ee746-1122-45a3-a60d-d43965f77db2}"));
            ManOperations.Add(new CSShell.TestCaseInfo("GetStorageIDsOperationTest", new CSShell.TestCase(GetStorageIDsOperation), "{289d9895-be13-461c-9a45-a42e17127d9b}"));
            ManOperations.Add(new CSShell.TestCaseInfo("GetStorageInfoOperationTest", new CSShell.TestCase(GetStorageInfoOperation), "{159d4580-e982-4393-9e97-bf4dd6238c6d}"));
            ManOperations.Add(new CSShell.TestCaseInfo("GetThumbOperationTest", new CSShell.TestCase(GetThumbOperation), "{2d3ebb1f-6757-4da3-801d-b85f20758566}"));
            ManOperations.Add(new CSShell.TestCaseInfo("InitiateCaptureOperationTest", new CSShell.TestCase(InitiateCaptureOperation), "{5fdc2950-6972-4cb1-8ba5-977474840069}"));
            ManOperations.Add(new CSShell.TestCaseInfo("InitiateOpenCaptureOperationTest", new CSShell.TestCase(InitiateOpenCaptureOperation), "{fd668d0d-b04e-411b-875f-ae0d90a215c6}"));
            ManOperations.Add(new CSShell.TestCaseInfo("MoveObjectOperationTest", new CSShell.TestCase(MoveObjectOperation), "{bbad6b44-dd7f-4d28-8fac-4aa1ca292d7c}"));
            ManOperations.Add(new CSShell.TestCaseInfo("OpenSessionOperationTest", new CSShell.TestCase(OpenSessionOperation), "{330a45c7-0740-47a8-865b-a0cd413cd49f}"));
            // Only the operations list has a power-down entry; neither the performance list nor
            // the negative list has one.
            ManOperations.Add(new CSShell.TestCaseInfo("PowerDownOperationTest", new CSShell.TestCase(PowerDownOperation), "{6535a42a-6914-4bed-b2f3-a8bcb139528c}"));
            // Device reset has a performance counterpart but no automated negative counterpart;
            // the negative list goes from OpenSession straight to ResetDevPropValue.
            ManOperations.Add(new CSShell.TestCaseInfo("ResetDeviceOperationTest", new CSShell.TestCase(ResetDeviceOperation), "{6f5da30f-fbe1-4ebd-a584-b3dc01e419a6}"));
            ManOperations.Add(new CSShell.TestCaseInfo("ResetDevPropValueOperationTest", new CSShell.TestCase(ResetDevPropValueOperation), "{e45b90f4-643a-4275-9c11-4a34e5dd02d1}"));
          // Titles are free text and are not derived from method names. This entry is titled
          // "SelfTest" yet runs SelfTestOperation. From here through TerminateOpenCaptureTest, the
          // titles end in "Test" while the methods keep the Operation suffix, so search by method
          // name when tracing an entry.
          ManOperations.Add(new CSShell.TestCaseInfo("SelfTest", new CSShell.TestCase(SelfTestOperation), "{fdf4f1d4-f2a1-4726-afcb-7a9ee1b86371}"));
            ManOperations.Add(new CSShell.TestCaseInfo("SendObjectInfoTest", new CSShell.TestCase(SendObjectInfoOperation), "{5dd6fef2-18a8-409f-8a01-f57063a92606}"));
            ManOperations.Add(new CSShell.TestCaseInfo("SendObjectTest", new CSShell.TestCase(SendObjectOperation), "{d6751c03-68f9-4921-bad4-136e4d83b109}"));
            ManOperations.Add(new CSShell.TestCaseInfo("SetDevPropValueTest", new CSShell.TestCase(SetDevPropValueOperation), "{2b352c2e-68a3-4426-92a8-16a8870c3e16}"));
            ManOperations.Add(new CSShell.TestCaseInfo("SetObjectProtectionTest", new CSShell.TestCase(SetObjectProtectionOperation), "{814efa57-519f-4204-b521-a1289ca68d11}"));
            ManOperations.Add(new CSShell.TestCaseInfo("TerminateOpenCaptureTest", new CSShell.TestCase(TerminateOpenCaptureOperation), "{6e24a244-c633-49e6-9881-f1ae619d8039}"));
            // The object-property operations start here and run to the end of the list. This
            // method is spelled with the Supp abbreviation, as is its performance counterpart.
            ManOperations.Add(new CSShell.TestCaseInfo("GetObjectPropsSuppOperationTest", new CSShell.TestCase(GetObjectPropsSuppOperation), "{e32059cf-86c2-4b1b-b062-f7cbc8deb283}"));
            ManOperations.Add(new CSShell.TestCaseInfo("GetObjectPropDescOperationTest", new CSShell.TestCase(GetObjectPropDescOperation), "{a217a8e3-4b14-445f-82c1-3bf0babf66d2}"));
            ManOperations.Add(new CSShell.TestCaseInfo("GetObjectPropValueOperationTest", new CSShell.TestCase(GetObjectPropValueOperation), "{968911a9-8f8a-4740-b9ca-1cf0f848cd9a}"));
            ManOperations.Add(new CSShell.TestCaseInfo("SetObjectPropValueOperationTest", new CSShell.TestCase(SetObjectPropValueOperation), "{c65f4cdd-a1c9-477e-9575-ef5a06ba5686}"));
            // The list-based property operations follow the single-value ones, in the same get,
            // set, send order in all three per-operation lists.
            ManOperations.Add(new CSShell.TestCaseInfo("GetObjectPropListOperationTest", new CSShell.TestCase(GetObjectPropListOperation), "{ba08d348-23de-4898-8628-2b66c961a8ab}"));
            ManOperations.Add(new CSShell.TestCaseInfo("SetObjectPropListOperationTest", new CSShell.TestCase(SetObjectPropListOperation), "{5cc6d780-a29b-42a3-9511-fca7a4281168}"));
            ManOperations.Add(new CSShell.TestCaseInfo("SendObjectPropListOperationTest", new CSShell.TestCase(SendObjectPropListOperation), "{b216136e-81fe-416d-a0cf-9685fae313b3}"));
            // The reference get and set entries come after the property-list entries in each
            // per-operation branch.
            ManOperations.Add(new CSShell.TestCaseInfo("GetObjectReferencesOperationTest", new CSShell.TestCase(GetObjectReferencesOperation), "{2c58e95a-8f78-45e0-b468-dd45421f936f}"));
            ManOperations.Add(new CSShell.TestCaseInfo("SetObjectReferencesOperationTest", new CSShell.TestCase(SetObjectReferencesOperation), "{0a2a03fb-9ab5-468c-a2bf-31d970bf0d0c}"));
            // Last leaf of this branch. A new operation test is added as one more Add on
            // ManOperations; a matching performance or negative entry, if wanted, goes into the
            // corresponding method below as a separate call.
            ManOperations.Add(new CSShell.TestCaseInfo("GetInterdependentPropDescOperationTest", new CSShell.TestCase(GetInterdependentPropDescOperation), "{1ff4536f-dfa1-4303-93fd-b53e0ff22841}"));
        }

        /// <summary>
        /// Registers the performance variants: a group titled "Performances Tests" under
        /// TCIFunctionalTest with 37 leaves, in the same sequence as the operations list minus its
        /// power-down entry. Each leaf binds the method whose name adds Perf before Operation, so
        /// CopyObjectOperation in the operations list corresponds to CopyObjectPerfOperation here.
        /// </summary>
        private void AddFuncPerformanceOperations()
        {
      CSShell.TestCaseInfo ManPerformanceOps = new CSShell.TestCaseInfo("Performances Tests");
            // This branch goes onto the same TCIFunctionalTest root as the operations, scenario,
            // transport and miscellaneous branches. As in the other methods, the group is added to
            // the root before its leaves are.
            TCIFunctionalTest.Add(ManPerformanceOps);
            // Unlike the operations list, every title here is the method name plus a trailing
            // "Test", including the self-test entry. For example, CloseSessionPerfOperation is
            // titled CloseSessionPerfOperationTest.
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("CloseSessionPerfOperationTest", new CSShell.TestCase(CloseSessionPerfOperation), "{d3cf88a5-db14-4100-827d-3615ded44443}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("CopyObjectPerfOperationTest", new CSShell.TestCase(CopyObjectPerfOperation), "{716e0867-7c23-4730-9a7a-23d72aaf54a6}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("DeleteObjectPerfOperationTest", new CSShell.TestCase(DeleteObjectPerfOperation), "{e4470fb3-6e0e-4feb-8502-eca02f10db31}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("FormatStorePerfOperationTest", new CSShell.TestCase(FormatStorePerfOperation), "{668614b1-3fa3-4a3f-a9c9-a51cb4b7e1d9}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetDeviceInfoPerfOperationTest", new CSShell.TestCase(GetDeviceInfoPerfOperation), "{b966377d-e8a0-494c-bcb3-720c99b5fb00}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetDevPropDescPerfOperationTest", new CSShell.TestCase(GetDevPropDescPerfOperation), "{9324987c-9124-4a40-9b58-7dcf60e57ce1}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetDevPropValuePerfOperationTest", new CSShell.TestCase(GetDevPropValuePerfOperation), "{f928149e-0c64-4ae4-b0e9-2cf6f8936ade}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetNumObjectsPerfOperationTest", new CSShell.TestCase(GetNumObjectsPerfOperation), "{e1a0a8e0-0f08-4f19-877d-6900b302f4cb}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetObjectHandlesPerfOperationTest", new CSShell.TestCase(GetObjectHandlesPerfOperation), "{6a6548a6-dd72-4e49-ac31-e6c9f54f13d9}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetObjectInfoPerfOperationTest", new CSShell.TestCase(GetObjectInfoPerfOperation), "{89867af8-e54a-4150-810d-80caa2d89153}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetObjectPerfOperationTest", new CSShell.TestCase(GetObjectPerfOperation), "{482f9e6b-3846-4bbf-aef2-07076dfd8263}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetPartialObjectPerfOperationTest", new CSShell.TestCase(GetPartialObjectPerfOperation), "{d555fa3a-11ec-416c-9a10-3e068a8bec77}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetStorageIDsPerfOperationTest", new CSShell.TestCase(GetStorageIDsPerfOperation), "{e1933bc7-8fae-459f-bc7c-35f961b9971a}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetStorageInfoPerfOperationTest", new CSShell.TestCase(GetStorageInfoPerfOperation), "{5d2790f5-d725-40fc-bfe3-0ac9db16a960}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetThumbPerfOperationTest", new CSShell.TestCase(GetThumbPerfOperation), "{a0a12a27-235a-464c-8225-df8875574817}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("InitiateCapturePerfOperationTest", new CSShell.TestCase(InitiateCapturePerfOperation), "{4be75081-e940-43e3-b2ca-b1c49695f59f}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("InitiateOpenCapturePerfOperationTest", new CSShell.TestCase(InitiateOpenCapturePerfOperation), "{03701105-c557-4b42-881c-542716a36d03}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("MoveObjectPerfOperationTest", new CSShell.TestCase(MoveObjectPerfOperation), "{c80cc742-db2a-4bb2-b3ee-766655348b91}"));
            // OpenSession is followed directly by the reset entries here, whereas the operations
            // list places its power-down entry between them.
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("OpenSessionPerfOperationTest", new CSShell.TestCase(OpenSessionPerfOperation), "{749ab7d6-9400-49b5-b94c-cfd88d1ded05}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("ResetDevicePerfOperationTest", new CSShell.TestCase(ResetDevicePerfOperation), "{a07e8c17-444b-4a0d-9bf1-1cf0f769b7f5}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("ResetDevPropValuePerfOperationTest", new CSShell.TestCase(ResetDevPropValuePerfOperation), "{c1c8f179-0ca0-4bd0-9067-4b15978704ae}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("SelfTestPerfOperationTest", new CSShell.TestCase(SelfTestPerfOperation), "{34c48179-07fb-48fd-bc3e-f9d72020ae5d}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("SendObjectInfoPerfOperationTest", new CSShell.TestCase(SendObjectInfoPerfOperation), "{c465be71-c447-46f3-b2dd-9ccae88ccfe9}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("SendObjectPerfOperationTest", new CSShell.TestCase(SendObjectPerfOperation), "{51ec38ae-fcb6-4f62-b83e-b5dab453a9b4}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("SetDevPropValuePerfOperationTest", new CSShell.TestCase(SetDevPropValuePerfOperation), "{67d81a29-f540-40a8-a652-d033e22816e1}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("SetObjectProtectionPerfOperationTest", new CSShell.TestCase(SetObjectProtectionPerfOperation), "{e718344f-ed2c-496d-a429-e49eacd15fcf}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("TerminateOpenCapturePerfOperationTest", new CSShell.TestCase(TerminateOpenCapturePerfOperation), "{b08a915c-9c88-42fb-8bca-6683fb21b565}"));
            // The Supp abbreviation is the same as in the operations list, and the property
            // operations keep the same relative order in every per-operation branch.
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetObjectPropsSuppPerfOperationTest", new CSShell.TestCase(GetObjectPropsSuppPerfOperation), "{a5af3b06-1d87-44ea-acdc-300036c7023f}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetObjectPropDescPerfOperationTest", new CSShell.TestCase(GetObjectPropDescPerfOperation), "{e81da46a-5432-4a9c-a190-02bae5a89e1f}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetObjectPropValuePerfOperationTest", new CSShell.TestCase(GetObjectPropValuePerfOperation), "{6109ca9a-df7a-4403-861f-44b82bda1b11}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("SetObjectPropValuePerfOperationTest", new CSShell.TestCase(SetObjectPropValuePerfOperation), "{cb1c1231-60f3-4b36-b9a5-f774feaccfc8}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetObjectPropListPerfOperationTest", new CSShell.TestCase(GetObjectPropListPerfOperation), "{cf5ca508-9369-4d29-8333-e1444d4a00b8}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("SetObjectPropListPerfOperationTest", new CSShell.TestCase(SetObjectPropListPerfOperation), "{2cb45f27-19a9-4b0e-aafb-5b7075978ea7}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("SendObjectPropListPerfOperationTest", new CSShell.TestCase(SendObjectPropListPerfOperation), "{86896ffe-668a-4f6f-9741-717339006467}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetObjectReferencesPerfOperationTest", new CSShell.TestCase(GetObjectReferencesPerfOperation), "{1b4a64c6-3eb2-4d3e-85c5-d88b7ff9a6f0}"));
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("SetObjectReferencesPerfOperationTest", new CSShell.TestCase(SetObjectReferencesPerfOperation), "{6276a731-fd34-4eb7-9f52-543a658cd15f}"));
            // Final performance leaf, matching the final entry of the operations list.
            ManPerformanceOps.Add(new CSShell.TestCaseInfo("GetInterdependentPropDescPerfOperationTest", new CSShell.TestCase(GetInterdependentPropDescPerfOperation), "{41af7dd6-b6aa-4d9c-93da-2c8ebe11b3ce}"));
        }
        
        /// <summary>
        /// Registers the scenario tests as a three-level branch: a "Scenarios Tests" group under
        /// TCIFunctionalTest, a pull and a push subgroup beneath it, and the scenario leaves
        /// beneath those, four pull and two push.
        /// </summary>
        private void AddFuncScenariosOperations()
        {
          CSShell.TestCaseInfo ManScenariosOps = new CSShell.TestCaseInfo("Scenarios Tests");
            TCIFunctionalTest.Add(ManScenariosOps);
            // The subgroups are created with a title only, like the top group. Each is added to
            // ManScenariosOps straight after creation, before any leaf is added to either
            // subgroup.
            CSShell.TestCaseInfo ManPullScenariosOps = new CSShell.TestCaseInfo("Pull Scenarios Test");
            ManScenariosOps.Add(ManPullScenariosOps);
            CSShell.TestCaseInfo ManPushScenariosOps = new CSShell.TestCaseInfo("Push Scenarios Test");
            ManScenariosOps.Add(ManPushScenariosOps);
            // Pull leaves are added through ManPullScenariosOps and push leaves through
            // ManPushScenariosOps. The receiver variable alone decides the subgroup, so moving a
            // scenario means changing that receiver, not its title or delegate.
            ManPullScenariosOps.Add(new CSShell.TestCaseInfo("PullScenario1Test", new CSShell.TestCase(PullScenario1), "{1ce0b6fd-5e7e-49f7-99dd-b1155c447a80}"));
            ManPullScenariosOps.Add(new CSShell.TestCaseInfo("PullScenario2Test", new CSShell.TestCase(PullScenario2), "{36d94f0f-fbf4-4946-bfa6-3dc94a321554}"));
            ManPullScenariosOps.Add(new CSShell.TestCaseInfo("PullScenario3Test", new CSShell.TestCase(PullScenario3), "{4f7f18db-68f0-40b1-bbb8-26f62356efcc}"));
            ManPullScenariosOps.Add(new CSShell.TestCaseInfo("PullScenario4Test", new CSShell.TestCase(PullScenario4), "{22362331-e3bb-4603-9607-0551373e9281}"));
            // Push scenarios are numbered from 1 separately from the pull scenarios, so
            // PushScenario1 and PullScenario1 are different methods with different identifier
            // strings.
            ManPushScenariosOps.Add(new CSShell.TestCaseInfo("PushScenario1Test", new CSShell.TestCase(PushScenario1), "{237d6920-8021-461d-944f-d4bad06eb70c}"));
            ManPushScenariosOps.Add(new CSShell.TestCaseInfo("PushScenario2Test", new CSShell.TestCase(PushScenario2), "{b8fac051-2b58-45a2-8282-e009eba88fbe}"));
        }
        /// <summary>
        /// Registers the transport-level tests under a "Transport Specific Tests" group with four
        /// USB-prefixed leaves. Here each title is the same text as the method it binds, so title
        /// and method can be matched directly.
        /// </summary>
        private void AddFuncTransportSpecific()
        {
          CSShell.TestCaseInfo ManTranspSpecOps = new CSShell.TestCaseInfo("Transport Specific Tests");
          TCIFunctionalTest.Add(ManTranspSpecOps);
          // The status and transfer-rate entries come first, followed by the two cancel-related
          // entries.
          ManTranspSpecOps.Add(new CSShell.TestCaseInfo("USBGetDeviceStatusTest", new CSShell.TestCase(USBGetDeviceStatusTest), "{293c3a53-dd4e-4a5d-84d9-12629c50d6f1}"));
          ManTranspSpecOps.Add(new CSShell.TestCaseInfo("USBDataTransferRateTest", new CSShell.TestCase(USBDataTransferRateTest), "{8e6dc8a0-7814-4926-96c8-e2f16e0db0db}"));
          // The two cancel-related tests are registered as separate leaves, each with its own
          // delegate and identifier string, rather than as one combined entry.
          ManTranspSpecOps.Add(new CSShell.TestCaseInfo("USBCancelRequestTest", new CSShell.TestCase(USBCancelRequestTest), "{355a31d4-7b36-4df1-882c-5431f9e8435a}"));
          ManTranspSpecOps.Add(new CSShell.TestCaseInfo("USBCancelRecoveryTest", new CSShell.TestCase(USBCancelRecoveryTest), "{6099b962-73cb-4c1a-8acf-3779c8a28613}"));
        }
       /// <summary>
       /// Registers three convention and thumbnail checks under a "Miscellaneous Tests" group on
       /// TCIFunctionalTest. As in the transport branch, the titles are identical to the bound
       /// method names.
       /// </summary>
       private void AddFuncMiscellaneous()
        {
            CSShell.TestCaseInfo ManMiscellaneousOps = new CSShell.TestCaseInfo("Miscellaneous Tests");
            TCIFunctionalTest.Add(ManMiscellaneousOps);
            // The object and storage convention tests share the MiscTest suffix, while the
            // thumbnail verification entry ends in plain Test.
            ManMiscellaneousOps.Add(new CSShell.TestCaseInfo("MTPObjectConventionMiscTest", new CSShell.TestCase(MTPObjectConventionMiscTest), "{e7de4daa-6505-40fb-9768-218396cc1ef5}"));
            ManMiscellaneousOps.Add(new CSShell.TestCaseInfo("MTPStorageConventionMiscTest", new CSShell.TestCase(MTPStorageConventionMiscTest), "{fa69d1d9-9902-4013-bcd3-3b843641a36c}"));
            ManMiscellaneousOps.Add(new CSShell.TestCaseInfo("MTPThumbVerificationTest", new CSShell.TestCase(MTPThumbVerificationTest), "{44d6ce08-cb96-40ca-b237-65b4156e3b57}"));
        }

       /// <summary>
       /// Registers the automated negative tests under a group titled "Automated". It is attached
       /// to TCINegOperationTest instead of TCIFunctionalTest, which keeps these 35 leaves under a
       /// separate root from every branch above.
       /// </summary>
       private void AddNegAutoOperations()
        {
         CSShell.TestCaseInfo ManNegAutoOperations = new CSShell.TestCaseInfo("Automated");
            // As in the other methods, the group is attached to its root before any leaf is added.
            TCINegOperationTest.Add(ManNegAutoOperations);
            // Each method here adds NegAuto before Operation, and each title adds a trailing
            // "Test" to the method name. For example, CloseSessionNegAutoOperation is titled
            // CloseSessionNegAutoOperationTest.
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("CloseSessionNegAutoOperationTest", new CSShell.TestCase(CloseSessionNegAutoOperation), "{7d14f316-9201-4520-aee3-f0a0edb69f94}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("CopyObjectNegAutoOperationTest", new CSShell.TestCase(CopyObjectNegAutoOperation), "{f60ebf2f-bd1c-4a1f-83c0-34c5879010ab}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("DeleteObjectNegAutoOperationTest", new CSShell.TestCase(DeleteObjectNegAutoOperation), "{6758e1b1-73c2-409d-a4ed-b77d63c6bf49}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("FormatStoreNegAutoOperationTest", new CSShell.TestCase(FormatStoreNegAutoOperation), "{bf459992-8083-48ca-a4a8-0e503d83d80a}"));
            // The operations list has GetDeviceInfo between FormatStore and GetDevPropDesc; this
            // list has no GetDeviceInfo entry.
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetDevPropDescNegAutoOperationTest", new CSShell.TestCase(GetDevPropDescNegAutoOperation), "{c3060150-81b8-4d83-9544-618e136fb16a}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetDevPropValueNegAutoOperationTest", new CSShell.TestCase(GetDevPropValueNegAutoOperation), "{1769d7fc-7c1c-427e-9d9b-e8d1e5d014b7}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetNumObjectsNegAutoOperationTest", new CSShell.TestCase(GetNumObjectsNegAutoOperation), "{7b20d385-5722-44ee-8ad6-cf767be8e778}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectHandlesNegAutoOperationTest", new CSShell.TestCase(GetObjectHandlesNegAutoOperation), "{3b763fe4-045e-45a4-bcc6-1ad585379f22}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectInfoNegAutoOperationTest", new CSShell.TestCase(GetObjectInfoNegAutoOperation), "{db1f27fc-9750-4739-a6d9-d3c8dd623a1e}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectNegAutoOperationTest", new CSShell.TestCase(GetObjectNegAutoOperation), "{c75758ba-5b80-46cc-b74a-1dc7fc5c7cfd}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetPartialObjectNegAutoOperationTest", new CSShell.TestCase(GetPartialObjectNegAutoOperation), "{0936f0ba-53d0-4db2-883c-a4f541f4dfeb}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetStorageIDsNegAutoOperationTest", new CSShell.TestCase(GetStorageIDsNegAutoOperation), "{cc95ff87-5bc9-450c-afb9-8b2768861ac6}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetStorageInfoNegAutoOperationTest", new CSShell.TestCase(GetStorageInfoNegAutoOperation), "{2b5bb1a9-202b-467a-9abb-69ef4f3724c6}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetThumbNegAutoOperationTest", new CSShell.TestCase(GetThumbNegAutoOperation), "{2035466e-2037-4d74-911a-19b78fdeb917}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("InitiateCaptureNegAutoOperationTest", new CSShell.TestCase(InitiateCaptureNegAutoOperation), "{e182dc96-e8e6-4e69-b1e8-3eef22fbb15f}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("InitiateOpenCaptureNegAutoOperationTest", new CSShell.TestCase(InitiateOpenCaptureNegAutoOperation), "{14a32856-d5b5-42df-b324-d8420a667b17}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("MoveObjectNegAutoOperationTest", new CSShell.TestCase(MoveObjectNegAutoOperation), "{a4ddb6c9-a272-4eb5-b834-24e791b1c80b}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("OpenSessionNegAutoOperationTest", new CSShell.TestCase(OpenSessionNegAutoOperation), "{77b914c0-aaa5-42a1-ac46-fac8452b58e3}"));
            // No power-down or device-reset entry precedes this one, so OpenSession is followed
            // directly by ResetDevPropValue.
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("ResetDevPropValueNegAutoOperationTest", new CSShell.TestCase(ResetDevPropValueNegAutoOperation), "{2837ebd5-bfde-4893-9ebf-02db066cc1df}"));
            // The self-test entry keeps the full NegAutoOperationTest title, following the same
            // pattern as its neighbours here.
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("SelfTestNegAutoOperationTest", new CSShell.TestCase(SelfTestNegAutoOperation), "{8f94073e-93af-4b38-b780-1479ba7f1fa9}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("SendObjectInfoNegAutoOperationTest", new CSShell.TestCase(SendObjectInfoNegAutoOperation), "{9cc6b62d-7625-49d8-86c4-fb5e7ea49c32}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("SendObjectNegAutoOperationTest", new CSShell.TestCase(SendObjectNegAutoOperation), "{8d3717c4-e6c8-48c4-b8a6-e7f9c9530ab4}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("SetDevPropValueNegAutoOperationTest", new CSShell.TestCase(SetDevPropValueNegAutoOperation), "{10ba6a7b-01eb-433b-aaa3-f43a28d0df74}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("SetObjectProtectionNegAutoOperationTest", new CSShell.TestCase(SetObjectProtectionNegAutoOperation), "{9739a0a1-d161-47bb-8c25-da1876075709}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("TerminateOpenCaptureNegAutoOperationTest", new CSShell.TestCase(TerminateOpenCaptureNegAutoOperation), "{78e534c5-62df-49f3-a053-74bdcb654a09}"));
            // This method is spelled out as GetObjectPropsSupported, while the operations and
            // performance lists use GetObjectPropsSupp at the same position. A text search for
            // either spelling alone misses one variant.
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectPropsSupportedNegAutoOperationTest", new CSShell.TestCase(GetObjectPropsSupportedNegAutoOperation), "{ffae4c19-caf8-4e46-8aa3-66ea04982232}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectPropDescNegAutoOperationTest", new CSShell.TestCase(GetObjectPropDescNegAutoOperation), "{2e68747e-3920-4cf1-a65f-bee3f4cc6b64}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectPropValueNegAutoOperationTest", new CSShell.TestCase(GetObjectPropValueNegAutoOperation), "{3cdeba57-3198-44d8-9eec-496b90acccb9}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("SetObjectPropValueNegAutoOperationTest", new CSShell.TestCase(SetObjectPropValueNegAutoOperation), "{4f0ce2b4-b9af-448e-b81b-0b9650a56644}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectPropListNegAutoOperationTest", new CSShell.TestCase(GetObjectPropListNegAutoOperation), "{b4063fd4-2d84-46ff-847c-22db4dbef59a}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("SetObjectPropListNegAutoOperationTest", new CSShell.TestCase(SetObjectPropListNegAutoOperation), "{ca477344-327f-4ba7-9a39-37d2b876cc39}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("SendObjectPropListNegAutoOperationTest", new CSShell.TestCase(SendObjectPropListNegAutoOperation), "{6db78691-9cea-4d95-85b1-839866948309}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetObjectReferencesNegAutoOperationTest", new CSShell.TestCase(GetObjectReferencesNegAutoOperation), "{5a941446-fe11-4999-825c-64df3629e25c}"));
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("SetObjectReferencesNegAutoOperationTest", new CSShell.TestCase(SetObjectReferencesNegAutoOperation), "{9fef9555-e242-47ff-90cc-663b42e65275}"));
            // Final negative leaf. All three per-operation branches end with the interdependent
            // property description entry.
            ManNegAutoOperations.Add(new CSShell.TestCaseInfo("GetInterdependentPropDescNegAutoOperationTest", new CSShell.TestCase(GetInterdependentPropDescNegAutoOperation), "{9a5076c2-b6b2-48de-b2db-37a778c30423}"));
        }
    }
}
