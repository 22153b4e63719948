/*
 * Holds the negative (auto) response-code tests for several MTP operations, plus a setup step for
 * TerminateOpenCapture. Each test method reads the operation under test from m_OperationCode and
 * runs the same pattern. It first asks whether the device supports the operation, then collects
 * whatever device state its checks need into class fields (storage IDs, object handles, a settable
 * property). It then runs a chain of Test* helpers, stopping at the first one that does not return
 * OK. Each test returns 0 when the chain completes or the test is deliberately passed, and 1
 * otherwise.
 */
using System;
using MTPHelperLibrary;
using MTPTest;
using MTPUtils;
using MtpLib;

namespace MTPTestMod
{
    public partial class CMTPTestOperations : CMTPOperations
    {
        /// <summary>
        /// Runs the response-code checks for the capture operation held in m_OperationCode. The
        /// checks are invalid storage ID, unsupported parameter and session not open, run in that
        /// order. They need at least one storage ID in m_uStorageIDs. Returns 0 only when every
        /// check returns OK, or when an optional, unsupported operation is correctly rejected.
        /// </summary>
        private int InitiateCaptureAutoNegTest()
        {
            // Starts at 1 (fail). Only the two explicit success points below set it to 0, so every
            // early goto EXIT reports failure.
            int iRet = 1;

            // Resets both shared response-code fields to a value that is neither OK nor
            // INVALID_PARAMETER, so a result left over from an earlier test cannot satisfy the
            // checks below.
            m_ResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;
            m_ExpResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");
            // INVALID_PARAMETER from this query is the signal that the device does not list the
            // operation. Any other non-OK value means the query itself failed, and the test is
            // abandoned below.
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            if (MTP_RESPONSECODE.INVALID_PARAMETER == m_ResponseCode)
            {
                // A mandatory operation that the device lacks is only logged, and the method
                // returns 1. An optional one must still be shown to answer with the not-supported
                // response before the test can pass.
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    // For an optional operation, the device's rejection is itself what is tested.
                    // OK here means the rejection matched, so the method returns 0 without
                    // enumerating any stores.
                    m_ResponseCode = TestOperationNotSupported(m_OperationCode);
                    if (MTP_RESPONSECODE.OK == m_ResponseCode)
                    {
                        iRet = 0;
                        goto EXIT;
                    }
                }
                goto EXIT;
            }
            // Reached only when the support query returned neither OK nor INVALID_PARAMETER, for
            // example a transport failure. The test stops with 1.
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                goto EXIT;
            }

            Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is supported on this device");

            Shell.Log(LOGTYPE.LOG_COMMENT, "\nEnumerating all the available stores on the device");
            // Fills the class field m_uStorageIDs rather than a local, so the Test* helpers called
            // afterwards can work from the device's real store list.
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            // An empty store list is not a device error, but with no store there is nothing valid
            // to contrast an invalid storage ID against. The test ends with 1.
            if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nThere are no stores available on this device." +
                        "Test is abandoned.");
                goto EXIT;
            }

            // Each helper returns OK when the device gave the expected error response. The first
            // helper that returns anything else ends the chain, and later checks do not run.
            m_ResponseCode = TestInvalidStorageID(m_OperationCode);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestParameterNotSupported(m_OperationCode);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestSessionNotOpen(m_OperationCode);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTest for " + m_OperationCode.ToString() +
                    "response codes completed");
            // Set only after all three checks have passed in sequence.
            iRet = 0;
        EXIT:
            return iRet;
        }

        /// <summary>
        /// Follows the same sequence of steps and checks as InitiateCaptureAutoNegTest, applied to
        /// whatever operation code m_OperationCode holds. It returns 0 only when the whole chain
        /// passes or an optional, unsupported operation is rejected as expected.
        /// </summary>
        private int InitiateOpenCaptureAutoNegTest()
        {
            int iRet = 1;

            m_ResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;
            m_ExpResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            if (MTP_RESPONSECODE.INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    // Passes m_OperationCode rather than a fixed opcode, so the rejection is
                    // checked for whichever operation is under test.
                    m_ResponseCode = TestOperationNotSupported(m_OperationCode);
                    if (MTP_RESPONSECODE.OK == m_ResponseCode)
                    {
                        iRet = 0;
                        goto EXIT;
                    }
                }
                goto EXIT;
            }
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                goto EXIT;
            }

            Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is supported on this device");

            Shell.Log(LOGTYPE.LOG_COMMENT, "\nEnumerating all the available stores on the device");
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            // A null list and an empty list are handled alike. Both stop the test with 1 before
            // any check that needs a store runs.
            if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nThere are no stores available on this device." +
                        "Test is abandoned.");
                goto EXIT;
            }

            // The same three checks run in the same order as in InitiateCaptureAutoNegTest. The
            // first failure leaves its response code in m_ResponseCode for the caller.
            m_ResponseCode = TestInvalidStorageID(m_OperationCode);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestParameterNotSupported(m_OperationCode);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestSessionNotOpen(m_OperationCode);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTest for " + m_OperationCode.ToString() +
                    "response codes completed");
            iRet = 0;
        EXIT:
            return iRet;
        }

        /// <summary>
        /// Prepares a real object, its parent folder and a different association as the move
        /// destination, then runs the negative checks. Those checks are read-only store, invalid
        /// object handle, invalid parent, invalid storage ID and session not open. If the first
        /// store has no objects or no associations, one of each is created first.
        /// </summary>
        private int MoveObjectAutoNegTest()
        {
            int iRet = 1;
            // Clears every field this test fills, so a value from an earlier test cannot be
            // mistaken for one found on this device. m_uDestinationFolder matters most, because
            // the selection loop below assigns it only on a match.
            UInt32 uCount = 0;
            m_ObjectInfo = null;
            m_uStorageIDs = null;
            m_uObjectHandles = null;
            m_uDestinationStorageID = 0;
            m_uDestinationFolder = 0;

            m_ResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;
            m_ExpResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            if (MTP_RESPONSECODE.INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    // Uses the fixed MOVE_OBJECT opcode for the rejection check, instead of
                    // reading m_OperationCode as the support query above does.
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.MOVE_OBJECT);
                    if (MTP_RESPONSECODE.OK == m_ResponseCode)
                    {
                        iRet = 0;
                        goto EXIT;
                    }
                }
                goto EXIT;
            }
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                goto EXIT;
            }

            Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is supported on this device");

            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nThere are no stores available on this device." +
                        "Test is abandoned.");
                goto EXIT;
            }

            //Get the first storage ID.
            m_uDestinationStorageID = m_uStorageIDs[0];

            Shell.Log(LOGTYPE.LOG_COMMENT, "\nEnumerating all the non-association objects from the store " + m_uStorageIDs[0].ToString());
            // Lists only non-association objects (files, not folders) in the first store, with 0
            // passed for both filter arguments. The first handle found becomes the object whose
            // parent is used as the source folder.
            m_ResponseCode = GetNonAssociationObjectHandles(m_uStorageIDs[0], 0, 0, out m_uObjectHandles);
            // OPERATION_NOT_SUPPORTED here is treated as untestable rather than as a device error.
            // m_ResponseCode is changed to OK before leaving, and iRet is still 1.
            if (MTP_RESPONSECODE.OPERATION_NOT_SUPPORTED == m_ResponseCode)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT,
                                "\nNo relevant operations are supported to add new objects" +
                                " Response code cannot be tested.");
                m_ResponseCode = MTP_RESPONSECODE.OK;
                goto EXIT;
            }
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;


            // With no object to move, one is added at the root of the first store, and the store
            // is listed again. Reading the handles again means the added object is used through
            // the handle the device reports, not one assumed here.
            if (m_uObjectHandles == null || m_uObjectHandles.Length == 0)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nNo objects are there in store." +
                                                "Trying to add some object");
                m_ResponseCode = AddObjectToStore(m_uStorageIDs[0], 0, 1);
                // When the device cannot add objects, m_ResponseCode keeps OPERATION_NOT_SUPPORTED
                // and the method returns 1.
                if (MTP_RESPONSECODE.OPERATION_NOT_SUPPORTED == m_ResponseCode)
                    goto EXIT;
                if (m_ResponseCode != MTP_RESPONSECODE.OK)
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\nAddObjectToStore failed.");
                    goto EXIT;
                }

                m_ResponseCode = GetNonAssociationObjectHandles(m_uStorageIDs[0], 0, 0,
                                                            out m_uObjectHandles);
                if (m_ResponseCode != MTP_RESPONSECODE.OK)
                    goto EXIT;
                // Even after a successful add, the new object might not be listed. That case is
                // logged and ends the test rather than indexing an empty array below.
                if (m_uObjectHandles == null || m_uObjectHandles.Length == 0)
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT,
                            "\nThere are no objects in Store. MoveObjectm_ResponseCodeTest is abandoned.");
                    goto EXIT;
                }
            }


            UInt32 uSourceFolder = 0;
            // Only the first handle is examined. Its ObjectInfo also stays in m_ObjectInfo for use
            // after this method.
            m_ResponseCode = GetObjectInfo(m_uObjectHandles[0], out m_ObjectInfo);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            // The parent handle is the folder the object currently sits in. The destination chosen
            // below must differ from it.
            uSourceFolder = m_ObjectInfo.GetParentHandle();

            UInt32[] uHandlesList = null;
            uCount = 0;
            // Collects every association (folder) handle in the destination store. uCount is
            // filled by the call but not read afterwards.
            m_ResponseCode = EnumObjectsOfSpecficAttrib(m_uDestinationStorageID,
                                    MTP_FORMATCODE.Asscociation, 0, out uCount, out uHandlesList);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            // With no association on the device, one is created at the root of the first store. It
            // then becomes the only destination candidate, so the loop below has at least one
            // entry.
            if (uHandlesList == null || uHandlesList.Length == 0)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT,
                        "\nNo Associations are present. Trying to create a new association. ");
                UInt32 uAssociation = 0;
                m_ResponseCode = CreateAssociation(m_uStorageIDs[0], 0, out uAssociation);
                if (m_ResponseCode == MTP_RESPONSECODE.OPERATION_NOT_SUPPORTED)
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT,
                              "\nUnable to create an association." +
                              "Unable to test MoveObjectm_ResponseCodes Test.");
                    goto EXIT;
                }
                if (m_ResponseCode != MTP_RESPONSECODE.OK)
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT,
                            "\nUnable to create an association." +
                              "Unable to test MoveObjectm_ResponseCodes Test.");
                    goto EXIT;
                }
                // A one-element list lets the same selection loop handle created and enumerated
                // associations alike.
                uHandlesList = new UInt32[1];
                uHandlesList[0] = uAssociation;
            }

            // Picks the first association that is not the source folder. Example: source 0x10 and
            // list {0x10, 0x20} gives destination 0x20. A list of only {0x10} leaves
            // m_uDestinationFolder at the 0 it was reset to.
            foreach (UInt32 uHandle in uHandlesList)
            {
                if (uSourceFolder != uHandle)
                {
                    m_uDestinationFolder = uHandle;
                    break;
                }
            }
            // Exits only when both values are 0. Example: source 0x10 with no other association
            // keeps destination 0, and the checks still run. A root-level object (source 0) with
            // no association gets here only when the created or listed handle is 0.
            if (m_uDestinationFolder == 0 && uSourceFolder == 0)
                goto EXIT;

            // From here on the checks run against the fields prepared above: the storage list, the
            // object handles and the destination folder. They run in this order, and the first
            // non-OK result ends the test.
            m_ResponseCode = TestStoreReadOnly(m_OperationCode);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestInvalidObjectHandle(m_OperationCode);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestInvalidParentObject(m_OperationCode);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestInvalidStorageID(m_OperationCode);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
           

            // Test for operation session not open respnose code. 
           
            m_ResponseCode = TestSessionNotOpen(m_OperationCode);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            Shell.Log(LOGTYPE.LOG_WARNING, "\nTest for " + m_OperationCode.ToString() +
                    "response codes completed");
            iRet = 0;
        EXIT:
            return iRet;
        }

        /// <summary>
        /// Tests OpenSession without any support query, since the operation is used here to open
        /// the session itself. It checks the invalid-parameter response, then opens a session, then
        /// checks the session-already-open response.
        /// </summary>
        private int OpenSessionAutoNegTest()
        {
            int iRet = 1;

            m_ResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;
            m_ExpResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            // Runs before BeginSession, so the invalid-parameter request is sent while no session
            // of this test is open. The order matters, because the next step opens one.
            m_ResponseCode = TestInvalidParameter(MTP_OPCODE.OPEN_SESSION);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            // A session is open before a second one is asked for.
            m_ResponseCode = BeginSession(DEFSESSIONID);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            // Depends on the session from DEFSESSIONID still being open. Any failure from
            // BeginSession skips this check and returns 1.
            m_ResponseCode = TestSessionAlreadyOpen();
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTest for " + m_OperationCode.ToString() +
                        "response codes completed");
            iRet = 0;
        EXIT:
            return iRet;
        }

        /// <summary>
        /// Finds a device property that can be set and checks ResetDevicePropValue against it with
        /// an invalid property code and without an open session. A device with no properties, or
        /// none settable, is passed with 0 rather than failed.
        /// </summary>
        private int ResetDevicePropValueAutoNegTest()
        {
            int iRet = 1;
            m_uStorageIDs = null;
            m_SupportedFormats = null;
            m_SupportedProperties = null;
            m_PropertyCode = MTP_DEVICEPROPCODE.UNDEFINED;

            m_ResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;
            m_ExpResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            if (MTP_RESPONSECODE.INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.RESET_DEVICE_PROP_VALUE);
                    if (MTP_RESPONSECODE.OK == m_ResponseCode)
                    {
                        iRet = 0;
                        goto EXIT;
                    }
                }
                goto EXIT;
            }
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                goto EXIT;
            }

            Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is supported on this device");

            Shell.Log(LOGTYPE.LOG_COMMENT, "\nEnumerating all the available stores on the device");
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nThere are no stores available on this device." +
                        "Test is abandoned.");
                goto EXIT;
            }

            Shell.Log(LOGTYPE.LOG_COMMENT, "\nEnumerating all the object formats supported by the device");
            // The supported formats are only checked for presence. An empty list ends the test
            // with 1, whereas an empty property list below returns 0.
            m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            if (m_SupportedFormats == null || m_SupportedFormats.Length == 0)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nThere are no object formats supported by this device." +
                                                "Test is abandoned.");
                goto EXIT;
            }

            // Fills m_SupportedProperties, the list that GetAPropertyWithSetAttrib is then called
            // to choose from.
            m_ResponseCode = EnumerateProperties(out m_SupportedProperties);

            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            // No properties at all is treated as a pass, because there is nothing to reset. iRet
            // is set to 0 before the exit.
            if (m_SupportedProperties == null || m_SupportedProperties.Length == 0)
            {
                iRet = 0;
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nThere are no properties available on this device.Test is abandoned.");
                goto EXIT;
            }

            // The chosen settable property lands in the field m_PropertyCode, where it stays after
            // this method returns. No settable property also counts as a pass (0).
            if (false == GetAPropertyWithSetAttrib(out m_PropertyCode))
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nNo property with SET Attribute is supported by this device. Test is abandoned.");
                iRet = 0;
                goto EXIT;
            }

            Shell.Log(LOGTYPE.LOG_COMMENT, "\nProperty " + m_PropertyCode.ToString() + " is Used for testing.");
            // Both checks use the fixed RESET_DEVICE_PROP_VALUE opcode, so they apply to this
            // operation even if m_OperationCode held another value.
            m_ResponseCode = TestInvalidPropertyCode(MTP_OPCODE.RESET_DEVICE_PROP_VALUE);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.RESET_DEVICE_PROP_VALUE);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            Shell.Log(LOGTYPE.LOG_WARNING, "\nTest for " + m_OperationCode.ToString() +
            "response codes completed");
            iRet = 0;
        EXIT:
            return iRet;
        }

        /// <summary>
        /// Checks the SelfTest operation's failure, unsupported-parameter and session-not-open
        /// responses, in that order, after confirming support and at least one store. The store
        /// list is collected but none of the three checks receives it as an argument.
        /// </summary>
        private int SelfTestAutoNegTest()
        {
            int iRet = 1;
            m_uStorageIDs = null;
            m_ResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;
            m_ExpResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            if (MTP_RESPONSECODE.INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.SELF_TEST);
                    if (MTP_RESPONSECODE.OK == m_ResponseCode)
                    {
                        iRet = 0;
                        goto EXIT;
                    }
                }
                goto EXIT;
            }
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                goto EXIT;
            }

            Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is supported on this device");

            Shell.Log(LOGTYPE.LOG_COMMENT, "\nEnumerating all the available stores on the device");
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nThere are no stores available on this device." +
                        "Test is abandoned.");
                goto EXIT;
            }

            // Runs first of the three checks. If it does not return OK, the parameter and session
            // checks are skipped.
            m_ResponseCode = TestSelfTestFailed();
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestParameterNotSupported(MTP_OPCODE.SELF_TEST);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.SELF_TEST);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTest for " + m_OperationCode.ToString() +
                    "response codes completed");
            iRet = 0;
        EXIT:
            return iRet;
        }


        /// <summary>
        /// Checks SendObjectInfo for invalid storage ID, read-only store, unsupported parameter and
        /// invalid parent object, in that order. There is no session-not-open step. The m_uResult*
        /// fields are cleared first so that values from an earlier send cannot be read as this
        /// test's outcome.
        /// </summary>
        private int SendObjectInfoAutoNegTest()
        {
            int iRet = 1;
            // These three fields are zeroed here and not read again in this method.
            m_uResultStorageID = 0;
            m_uResultParentHandle = 0;
            m_uResultHandle = 0;
            m_uStorageIDs = null;
            m_ResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;
            m_ExpResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            if (MTP_RESPONSECODE.INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.SEND_OBJECT_INFO);
                    if (MTP_RESPONSECODE.OK == m_ResponseCode)
                    {
                        iRet = 0;
                        goto EXIT;
                    }
                }
                goto EXIT;
            }
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                goto EXIT;
            }

            Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is supported on this device");

            Shell.Log(LOGTYPE.LOG_COMMENT, "\nEnumerating all the available stores on the device");
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nThere are no stores available on this device." +
                        "Test is abandoned.");
                goto EXIT;
            }

            // Every check passes the fixed SEND_OBJECT_INFO opcode. The chain stops at the first
            // helper whose result is not OK.
            m_ResponseCode = TestInvalidStorageID(MTP_OPCODE.SEND_OBJECT_INFO);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestStoreReadOnly(MTP_OPCODE.SEND_OBJECT_INFO);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestParameterNotSupported(MTP_OPCODE.SEND_OBJECT_INFO);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestInvalidParentObject(MTP_OPCODE.SEND_OBJECT_INFO);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTest for " + m_OperationCode.ToString() +
                    "response codes completed");
            iRet = 0;
        EXIT:
            return iRet;
        }

        /// <summary>
        /// Checks SendObject by sending without valid ObjectInfo, then without an open session.
        /// Support and at least one store are required first, as in the other tests.
        /// </summary>
        private int SendObjectAutoNegTest()
        {
            int iRet = 1;
            m_uStorageIDs = null;
            m_ResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;
            m_ExpResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            if (MTP_RESPONSECODE.INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.SEND_OBJECT);
                    if (MTP_RESPONSECODE.OK == m_ResponseCode)
                    {
                        iRet = 0;
                        goto EXIT;
                    }
                }
                goto EXIT;
            }
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                goto EXIT;
            }

            Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is supported on this device");

            Shell.Log(LOGTYPE.LOG_COMMENT, "\nEnumerating all the available stores on the device");
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nThere are no stores available on this device." +
                        "Test is abandoned.");
                goto EXIT;
            }

            // Takes no opcode. What it sends comes entirely from the helper, while the session
            // check below names SEND_OBJECT explicitly.
            m_ResponseCode = TestNoValidObjectInfo();
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.SEND_OBJECT);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTest for " + m_OperationCode.ToString() +
                    "response codes completed");
            iRet = 0;
        EXIT:
            return iRet;
        }

        /// <summary>
        /// Needs at least one non-association object in the first store. It then checks
        /// SetObjectProtection for invalid handle, invalid parameter, read-only store and session
        /// not open. Unlike MoveObjectAutoNegTest, it does not add an object when the store is
        /// empty.
        /// </summary>
        private int SetObjectProtectionAutoNegTest()
        {
            int iRet = 1;
            m_uStorageIDs = null;
            m_uObjectHandles = null;

            m_ResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;
            m_ExpResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;
            // Reset with the other shared fields so that a protection value set by an earlier test
            // is not reused.
            m_ProtectionStatus = MTP_PROTECTIONSTATUS.NONE;

            // No opening log line is written here, unlike the other tests. The support query and
            // its branches otherwise match theirs.
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            if (MTP_RESPONSECODE.INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.SET_OBJECT_PROTECTION);
                    if (MTP_RESPONSECODE.OK == m_ResponseCode)
                    {
                        iRet = 0;
                        goto EXIT;
                    }
                }
                goto EXIT;
            }
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                goto EXIT;
            }

            Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is supported on this device");

            Shell.Log(LOGTYPE.LOG_COMMENT, "\nEnumerating all the available stores on the device");
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nThere are no stores available on this device." +
                        "Test is abandoned.");
                goto EXIT;
            }
            // OPERATION_NOT_SUPPORTED from the listing is turned into OK in m_ResponseCode, but
            // iRet stays 1. The caller sees 1 with an OK response code.
            m_ResponseCode = GetNonAssociationObjectHandles(m_uStorageIDs[0], 0, 0, out m_uObjectHandles);
            if (m_ResponseCode == MTP_RESPONSECODE.OPERATION_NOT_SUPPORTED)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT,
                                "\nNo relevant operations are supported to add new objects" +
                                " Response code cannot be tested.");
                m_ResponseCode = MTP_RESPONSECODE.OK;
                goto EXIT;
            }
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            // An empty or null handle list ends the test silently with 1, since every check below
            // needs an object to target.
            if (m_uObjectHandles == null || m_uObjectHandles.Length == 0)
                goto EXIT;

            // The checks run in this order against the first store's objects. The first non-OK
            // result ends the chain.
            m_ResponseCode = TestInvalidObjectHandle(MTP_OPCODE.SET_OBJECT_PROTECTION);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestInvalidParameter(MTP_OPCODE.SET_OBJECT_PROTECTION);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestStoreReadOnly(MTP_OPCODE.SET_OBJECT_PROTECTION);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.SET_OBJECT_PROTECTION);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTest for " + m_OperationCode.ToString() +
                        "response codes completed");
            iRet = 0;
        EXIT:
            return iRet;
        }

        /// <summary>
        /// Chooses a settable device property, loads its supported values into m_PropValues, and
        /// then checks access denied, invalid property code, invalid value and session not open for
        /// SetDevicePropValue. Missing properties, a missing settable property or missing values
        /// each end the test as a pass (0).
        /// </summary>
        private int SetDevPropValueAutoNegTest()
        {
            int iRet = 1;
            m_uStorageIDs = null;
            m_PropValues = null;
            m_SupportedProperties = null;
            m_PropertyCode = MTP_DEVICEPROPCODE.UNDEFINED;

            m_ResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;
            m_ExpResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            if (MTP_RESPONSECODE.INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.SET_DEVICE_PROP_VALUE);
                    if (MTP_RESPONSECODE.OK == m_ResponseCode)
                    {
                        iRet = 0;
                        goto EXIT;
                    }
                }
                goto EXIT;
            }
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                goto EXIT;
            }

            Shell.Log(LOGTYPE.LOG_COMMENT, "\n" + m_OperationCode.ToString() + " is supported on this device");

            Shell.Log(LOGTYPE.LOG_COMMENT, "\nEnumerating all the available stores on the device");
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nThere are no stores available on this device." +
                        "Test is abandoned.");
                goto EXIT;
            }

            m_ResponseCode = EnumerateProperties(out m_SupportedProperties);

            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            if (m_SupportedProperties == null || m_SupportedProperties.Length == 0)
            {
                iRet = 0;
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nThere are no properties available on this device.Test is abandoned.");
                goto EXIT;
            }

            if (false == GetAPropertyWithSetAttrib(out m_PropertyCode))
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nNo property with SET Attribute is supported by this device. Test is abandoned.");
                iRet = 0;
                goto EXIT;
            }

            Shell.Log(LOGTYPE.LOG_COMMENT, "\nProperty " + m_PropertyCode.ToString() + " is Used for testing.");

            // Loads the property's allowed values into m_PropValues. TestInvalidDevicePropValue
            // takes no arguments, so this field is the only value list this method leaves for it.
            m_ResponseCode = GetDeviceSupportedPropValues(m_PropertyCode, out m_PropValues );

            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;
            // No allowed values means there is nothing to contrast an invalid value against. It is
            // treated as a pass (0), like the two property cases above.
            if (m_PropValues == null || m_PropValues.Length == 0)
            {
                iRet = 0;
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nThere are no propvalues available for " + m_PropertyCode.ToString() +
                        " Test is abandoned.");
                goto EXIT;
            }


            // This is the only check here that passes m_OperationCode. The other three name
            // SET_DEVICE_PROP_VALUE explicitly.
            m_ResponseCode = TestAccessDenied(m_OperationCode);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestInvalidPropertyCode(MTP_OPCODE.SET_DEVICE_PROP_VALUE);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestInvalidDevicePropValue();
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.SET_DEVICE_PROP_VALUE);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

            Shell.Log(LOGTYPE.LOG_WARNING, "\nTest for " + m_OperationCode.ToString() +
                    "response codes completed");
            iRet = 0;
        EXIT:
            return iRet;
        }

        /// <summary>
        /// Prepares the device for a TerminateOpenCapture test by freeing room in the first store,
        /// setting three capture-related device properties and then starting an open capture there.
        /// It returns the capture's response code, or the first failure. The caller must have
        /// filled m_uStorageIDs with at least one entry, since index 0 is read without a check.
        /// </summary>
        public MTP_RESPONSECODE SetUpForTerminateOpenCapture()
        {
            UInt64 uNumberOfImages = 0;
            Object objWaitTime = null;
            Object objNumberImages = null;
            Object objTransActionID = null;
            // Immediately overwritten by the next call. It only matters if that call throws before
            // assigning.
            m_ResponseCode = MTP_RESPONSECODE.INVALID_CODE_FORMAT;

            // Reports in uNumberOfImages how many images the first store can now hold.
            // OPERATION_NOT_SUPPORTED is logged separately, as the case where no deletion can make
            // room.
            m_ResponseCode = MakeRoomForCapturingImages(m_uStorageIDs[0], 5, out uNumberOfImages);
            if (m_ResponseCode == MTP_RESPONSECODE.OPERATION_NOT_SUPPORTED)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nThere is no space in the store." +
                "No deletion operations are supported." +
                "Test is abandoned.");
                goto EXIT;
            }

            if (m_ResponseCode != MTP_RESPONSECODE.OK)
            {
                Shell.Log(LOGTYPE.LOG_COMMENT, "\nMakeRoomForCapturingImages failed.");
                goto EXIT;
            }
            // Caps the count at 2, so the UInt16 conversion below can never overflow. Example:
            // room for 5 gives 2, room for 1 keeps 1, and 0 stays 0.
            if (uNumberOfImages > 2)
            {
                uNumberOfImages = 2;
            }

            // Boxed as UInt16 because SetDevicePropValue takes the value by ref as an Object. The
            // type of the boxed value is what gets sent.
            objNumberImages = Convert.ToUInt16(uNumberOfImages);
            // The response codes of these three property sets are not checked. A failure here does
            // not stop InitiateOpenCapture from being called.
            SetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DPC_QUAVILOR_NUMBER_CAPTURE, ref objNumberImages);

            objWaitTime = Convert.ToUInt16(0);
            SetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DPC_QUAVILOR_CAPTURE_WAIT, ref objWaitTime);

            objTransActionID = Convert.ToUInt32(0);
            // Boxed as UInt32, unlike the two UInt16 values above.
            SetDevicePropValue (MTP_DEVICEPROPCODE.MTP_DPC_QUAVILOR_TRANS_STORE , ref objTransActionID);
            

            // Starts the open capture on the first store, with 0 as the second argument. Its
            // response code becomes this method's return value whether or not it is OK.
            m_ResponseCode = InitiateOpenCapture(m_uStorageIDs[0],
                                                                      0);
            if (m_ResponseCode != MTP_RESPONSECODE.OK)
                goto EXIT;

        EXIT:
            return m_ResponseCode;
        }
    }
}
