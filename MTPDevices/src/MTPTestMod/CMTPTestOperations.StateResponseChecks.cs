/*
 * Runs negative tests that put an MTP device into a chosen error state and check that it answers
 * with the matching response code. Each Test method records the expected code in
 * m_ExpResponseCode, issues the operation picked by an MTP_OPCODE switch, and hands the device's
 * reply with that expectation to VerifyResponseCode. The outcome is stored in the shared
 * m_ResponseCode field and returned. Cases the device cannot exercise, such as no read-only store
 * or a rejected parameter, are logged and reported as OK. The AutoNeg methods first fill shared
 * fields (storage IDs, object handles, destination folder, formats) and then run a chain of these
 * tests, stopping at the first that does not return OK and reporting 0 for pass and 1 for fail.
 */
using System;
using CSShell;
using MTPHelperLibrary;
using MtpLib;

namespace MTPTestMod
{
    /// <summary>
    /// Test operations that verify the response codes returned by an MTP device.
    /// </summary>
    public partial class CMTPTestOperations : CMTPOperations
    {
        #region TESTSESSIONOPENOPERATIONS

        /// <summary>
        /// This method test whether the MTP device return the expected response code 
        /// MTP_RESPONSECODE_SESSIONNOTOPEN, when an operation was performed without 
        /// opening the session. 
        /// </summary>
        /// <param name="TestOperationCode">Operation code of the operation to be tested</param>
        /// <returns>MTP_RESPONSECODE_OK if the test passes and other response codes for failure</returns>
        public MTP_RESPONSECODE TestSessionNotOpen(MTP_OPCODE TestOperationCode)
        {
            // These locals only feed the calls in the switch. The SENDOBJECT case passes the zero
            // storage and size to NewObject, and test is the self-test type 0 for the SELFTEST
            // case.
            uint uStorage = 0;
            uint uObjectSize = 0;
            uint uBytesSent = 0;
            uint[] pBuf = null;
            ushort test = 0;
            byte[] arrBuf = null;
            IMtpObjectInfo objInfo = null;
            IMtpObjectPropDesc objPropDesc = null;

            // m_ResponseCode starts as UNKNOWNERROR so that an early exit never carries a stale OK
            // from an earlier test.
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_SESSIONNOTOPEN;
            MTP_PROPLIST_ITEM[] pPropValues = null;
            // The transaction ID is read while the session is still open, before EndSession, so
            // the TERMINATEOPENCAPTURE case below has an ID to pass.
            m_ResponseCode = this.GetLastTransactionId(out m_uTransactionId);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                return m_ResponseCode;

            Shell.Log(0, "\nTesting for response: " + m_ExpResponseCode);

            Shell.Log(0, "\nClosing the session");
            // Ending the session creates the state under test. If EndSession fails, its code is
            // returned without trying the operation or verifying anything.
            m_ResponseCode = this.EndSession();
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            // Each case issues the operation with parameters taken from the shared fields. Index 0
            // of m_uObjectHandles, m_uStorageIDs, m_PropValues and m_PropListItem is read, so the
            // array used by the chosen case must hold at least one element. Out parameters, as in
            // GETSTORAGEIDS, overwrite those shared fields.
            switch (TestOperationCode)
            {
                case MTP_OPCODE.MTP_OPCODE_CLOSESESSION:
                    // CloseSession is sent again after the session was already ended above.
                    m_ResponseCode = this.CloseSession();
                    break;
                case MTP_OPCODE.MTP_OPCODE_COPYOBJECT:
                    m_ResponseCode = this.CopyObject(m_uObjectHandles[0], m_uDestinationStorageID, m_uDestinationFolder);
                    break;
                case MTP_OPCODE.MTP_OPCODE_DELETEOBJECT:
                    m_ResponseCode = this.DeleteObject(m_uObjectHandles[0], m_FormatCode);
                    break;

                case MTP_OPCODE.MTP_OPCODE_FORMATSTORE:
                    m_ResponseCode = this.FormatStore(m_uStorageIDs[0], m_FileSystemType);
                    break;
                case MTP_OPCODE.MTP_OPCODE_GETDEVICEPROPDESC:
                    m_ResponseCode = this.GetDevicePropDesc(m_PropertyCode, out m_PropertyDesc);
                    break;
                case MTP_OPCODE.MTP_OPCODE_GETDEVICEPROPVALUE:
                    m_ResponseCode = this.GetDevicePropValue(m_PropertyCode, m_PropertyDataType, out m_PropValue);
                    break;
                case MTP_OPCODE.MTP_OPCODE_GETNUMOBJECTS:
                    m_ResponseCode = this.GetNumObjects(m_uStorageIDs[0], m_FormatCode, out m_uNumObjects);
                    break;
                case MTP_OPCODE.MTP_OPCODE_GETOBJECTHANDLES:
                    // Get the object Handles
                    m_ResponseCode = this.GetObjectHandles(m_uStorageIDs[0], m_FormatCode, out m_uNumObjects);
                    break;
                case MTP_OPCODE.MTP_OPCODE_GETOBJECTINFO:
                    m_ResponseCode = this.GetObjectInfo(m_uObjectHandles[0], out m_ObjectInfo);
                    break;
                case MTP_OPCODE.MTP_OPCODE_GETOBJECT:
                    m_ResponseCode = this.GetObject(m_uObjectHandles[0], out m_uBytesRead);
                    break;

                case MTP_OPCODE.MTP_OPCODE_GETPARTIALOBJECT:
                    m_ResponseCode = this.GetPartialObject(m_uObjectHandles[0], 0, m_uBytesToRead, out m_uBytesReceived);
                    break;
                case MTP_OPCODE.MTP_OPCODE_GETSTORAGEIDS:
                    m_ResponseCode = this.GetStorageIDs(out m_uStorageIDs);
                    break;

                case MTP_OPCODE.MTP_OPCODE_GETSTORAGEINFO:
                    m_ResponseCode = this.GetStorageInfo(m_uStorageIDs[0], out m_StorageInfo);
                    break;

                case MTP_OPCODE.MTP_OPCODE_GETTHUMB:
                    m_ResponseCode = this.GetThumb(m_uObjectHandles[0], out m_uBytesRead);
                    break;

                case MTP_OPCODE.MTP_OPCODE_INITIATECAPTURE:
                    m_ResponseCode = this.InitiateCapture(m_uStorageIDs[0], m_FormatCode);
                    break;
                case MTP_OPCODE.MTP_OPCODE_INITIATEOPENCAPTURE:
                    m_ResponseCode = this.InitiateOpenCapture(m_uStorageIDs[0], MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED);
                    break;

                case MTP_OPCODE.MTP_OPCODE_MOVEOBJECT:
                    m_ResponseCode = this.MoveObject(m_uObjectHandles[0], m_uDestinationStorageID, m_uDestinationFolder);
                    break;

                case MTP_OPCODE.MTP_OPCODE_RESETDEVICEPROPVALUE:
                    m_ResponseCode = this.ResetDevicePropValue(m_PropertyCode);
                    break;

                case MTP_OPCODE.MTP_OPCODE_SELFTEST:
                    m_ResponseCode = this.SelfTest(test);
                    break;

                case MTP_OPCODE.MTP_OPCODE_SENDOBJECT:
                    // NewObject builds object info and a data buffer for storage 0 and size 0. A
                    // failed call or a null info or buffer abandons the test and jumps past
                    // verification.
                    m_ResponseCode = this.NewObject(uStorage, uObjectSize, MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED, null, out objInfo, out arrBuf);
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK || objInfo == null || arrBuf == null)
                    {
                        Shell.Log(0, "\nError in creating new object, test is abandoned");
                        goto CleanUp;
                    }
                    // The whole buffer is sent. There is no SendObjectInfo before it, so only the
                    // missing session should decide the reply.
                    uBytesSent = (uint)arrBuf.Length;
                    m_ResponseCode = this.SendObject(arrBuf, uBytesSent);
                    break;

                case MTP_OPCODE.MTP_OPCODE_SETOBJECTPROTECTION:
                    m_ResponseCode = this.SetObjectProtection(m_uObjectHandles[0], m_ProtectionStatus);
                    break;
                case MTP_OPCODE.MTP_OPCODE_SETDEVICEPROPVALUE:
                    m_ResponseCode = this.SetDevicePropValue(m_PropertyCode, ref m_PropValues[0]);
                    break;
                case MTP_OPCODE.MTP_OPCODE_TERMINATEOPENCAPTURE:
                    // This uses the transaction ID read at the start of the method, before the
                    // session was ended.
                    m_ResponseCode = this.TerminateOpenCapture(m_uTransactionId);
                    break;

                case MTP_OPCODE.MTP_OPCODE_GETOBJECTPROPDESC:
                    m_ResponseCode = this.GetObjectPropDesc(m_ObjectPropCode, m_FormatCode, out objPropDesc);
                    break;

                case MTP_OPCODE.MTP_OPCODE_GETOBJECTPROPVALUE: //MTP
                    m_ResponseCode = this.GetObjectPropValue(m_ObjectPropCode, m_uObjectHandles[0], m_PropertyDataType, out m_PropValue);
                    break;

                case MTP_OPCODE.MTP_OPCODE_SETOBJECTPROPVALUE: //MTP
                    m_ResponseCode = this.SetObjectPropValue(m_ObjectPropCode, m_uObjectHandles[0], ref m_PropValue);
                    break;

                case MTP_OPCODE.MTP_OPCODE_GETOBJECTPROPLIST: //MTP
                    m_ResponseCode = this.GetObjectPropList(m_uObjectHandles[0], m_FormatCode, m_ObjectPropCode, m_PropGroup, m_uDepth, out pPropValues);
                    break;

                case MTP_OPCODE.MTP_OPCODE_SETOBJECTPROPLIST: //MTP
                    m_ResponseCode = this.SetObjectPropList(m_uPropListCount, out m_uFailedPropIndex, m_PropListItem[0]);
                    break;

                case MTP_OPCODE.MTP_OPCODE_GETOBJECTREFERENCES: //MTP
                    m_ResponseCode = this.GetObjectReferences(m_uObjectHandles[0], out pBuf);
                    break;

                case MTP_OPCODE.MTP_OPCODE_SETOBJECTREFERENCES: //MTP
                    m_ResponseCode = this.SetObjectReferences(m_uObjectHandles[0], m_uObjectCount, ref m_pObjectReferences);
                    break;
                case MTP_OPCODE.MTP_OPCODE_SENDOBJECTPROPLIST: //MTP
                    // An empty property-list item is sent with zeros for every numeric argument
                    // except the format code taken from the shared field.
                    MTP_PROPLIST_ITEM PropListItem = new MTP_PROPLIST_ITEM();
                    m_ResponseCode = this.SendObjectPropList(0, 0, m_FormatCode, 0, 0, out m_uFailedPropIndex, ref PropListItem, out m_uResultStorageID, out m_uResultParentHandle, out m_uResultHandle);
                    break;
                case MTP_OPCODE.MTP_OPCODE_GETINTERDEPENDENTPROPDESC: //MTP
                    IEnumMtpPropConfig ppEnumMtpPropConfig = null;
                    uint uRespLen = 0;
                    // The enumerator and length are discarded; only the response code matters to
                    // this test.
                    m_ResponseCode = this.GetInterdependentPropDesc(m_FormatCode, out ppEnumMtpPropConfig, out uRespLen);
                    break;
                default:
                    // An opcode not listed here becomes UNKNOWNERROR, which is then compared with
                    // SESSIONNOTOPEN like any other reply.
                    m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
                    break;

            } // switch (TestOperationCode)


            // Reached only when the switch completes. The goto CleanUp paths return their own code
            // without verification.
            m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);
        CleanUp:
            return m_ResponseCode;
        }

        /// <summary>
        /// This method tests if the device allows multiple sessions to be opened at once.
        /// </summary>
        /// <returns>MTP_RESPONSECODE_OK if the test passes and other response codes for failure</returns>
        public MTP_RESPONSECODE TestSessionAlreadyOpen()
        {
            // This is the session ID requested by the second BeginSession.
            uint uNewSessionID = 1;

            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_SESSIONALREADYOPEN;
            Shell.Log(0, "\nTesting for response: " + m_ExpResponseCode);

            // If the device supports multiple session then the error response 
            // MTP_RESPONSECODE_SESSIONALREADYOPEN will not be sent, instead it will return the OK response 
            // so invert the response and return a FAIL if the second BeginSession fails
            m_ResponseCode = this.BeginSession(uNewSessionID);

            // SESSIONALREADYOPEN means the device refused the second session and counts as a
            // pass; any other reply, including OK, is treated as the device allowing a second session.
            if (m_ExpResponseCode == m_ResponseCode)
            {
                Shell.Log(0, "\nDevice does not support multiple sessions.");
                // The refusal is the expected behaviour, so the method reports OK instead of the
                // SESSIONALREADYOPEN code.
                m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
            }
            else
            {
                //End the previously opened session.
                Shell.Log(0, "\nClosing the second session");
                // On this path the method returns EndSession's code, so a device that accepted the
                // second session and closed it again yields OK. Any other reply to BeginSession
                // also leads here, and EndSession is still called.
                m_ResponseCode = this.EndSession();
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    Shell.Log(0, "EndSession failed");

                Shell.Log(0, "\nDevice supports multiple sessions.");
            }

            return m_ResponseCode;
        }

        #endregion TESTSESSIONOPENOPERATIONS

        #region READONLYOPERATIONS

        /// <summary>
        /// This method test whether the MTP device return the expected response code
        /// MTP_RESPONSECODE_STORE_READ_ONLY when an operation is performed to add a new
        /// object to a read only store.
        /// </summary>
        /// <param name="TestOperationCode">Operation code of the operation to be tested</param>
        /// <returns>MTP_RESPONSECODE_OK if the test passes and other response codes for failure</returns>
        public MTP_RESPONSECODE TestStoreReadOnly(MTP_OPCODE TestOperationCode)
        {
            uint uStorageID = 0;
            byte[] pBuF = null;
            uint[] ObjectHandles = null;
            uint uParentType = 0;

            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_READ_ONLY;
            Shell.Log(0, "\nTesting for response: " + m_ExpResponseCode);
            // If no store in m_uStorageIDs is read-only, the response code cannot be provoked, so
            // the test counts as OK.
            m_ResponseCode = this.GetReadOnlyStore(m_uStorageIDs, out uStorageID);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                Shell.Log(0, "\nNo store with read-only permissions exists. This response code cannot be tested");
                m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                goto CleanUp;
            }
            // Handles of non-association objects on the read-only store are the targets for the
            // delete, protection and references cases.
            m_ResponseCode = this.GetNonAssociationObjectHandles(uStorageID, MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED, 0, out ObjectHandles);
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED)
            {
                Shell.Log(0, "\nNo relevant operations are supported to add new objects. Response code cannot be tested.");
                m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                goto CleanUp;
            }
            // Any other failure returns its code without verification. An OK with an empty handle
            // list also ends here, returning OK with nothing tested.
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK || ObjectHandles.Length == 0)
                goto CleanUp;


            switch (TestOperationCode)
            {
                case MTP_OPCODE.MTP_OPCODE_DELETEOBJECT:
                    // This asks the device to delete the first object on the read-only store.
                    m_ResponseCode = this.DeleteObject(ObjectHandles[0], m_FormatCode);
                    break;

                case MTP_OPCODE.MTP_OPCODE_FORMATSTORE:
                    // FormatStore targets the whole read-only store found above.
                    m_ResponseCode = this.FormatStore(uStorageID, m_FileSystemType);
                    break;

                case MTP_OPCODE.MTP_OPCODE_SENDOBJECTINFO:
                    IMtpObjectInfo objInfo = null;
                    // The object info is built for the read-only storage. A failed build returns
                    // NewObject's code without verification.
                    m_ResponseCode = this.NewObject(uStorageID, uParentType, MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED, null, out objInfo, out pBuF);
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        Shell.Log(0, "\nTest for " + m_ExpResponseCode + " response code failed");
                        goto CleanUp;
                    }
                    // The object info is announced to the read-only storage with parent 0. The
                    // device should refuse this with STORE_READ_ONLY.
                    m_ResponseCode = this.SendObjectInfo(uStorageID, 0, objInfo, out m_uResultStorageID, out m_uResultParentHandle, out m_uResultHandle);
                    // A device that rejects the storage parameter itself cannot show the read-only
                    // error, so the test counts as OK.
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED)
                    {
                        Shell.Log(0, "\nStorageID parameter is not supported by the device. Response code cannot be tested.");
                        m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                        goto CleanUp;
                    }
                    break;

                case MTP_OPCODE.MTP_OPCODE_SETOBJECTPROTECTION:
                    // An object of the read-only store is asked to change; for a move or copy the
                    // read-only store is the destination.
                    m_ResponseCode = this.SetObjectProtection(ObjectHandles[0], MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_READ_ONLY);
                    break;

                case MTP_OPCODE.MTP_OPCODE_MOVEOBJECT:
                    // The source is the caller's object from m_uObjectHandles, not one from the
                    // read-only store. The caller must fill that array, as CopyObjectAutoNegTest
                    // does.
                    m_ResponseCode = this.MoveObject(m_uObjectHandles[0], uStorageID, m_uDestinationFolder);
                    break;

                case MTP_OPCODE.MTP_OPCODE_COPYOBJECT:
                    m_ResponseCode = this.CopyObject(m_uObjectHandles[0], uStorageID, m_uDestinationFolder);
                    break;
                case MTP_OPCODE.MTP_OPCODE_SETOBJECTREFERENCES: //MTP
                    // This asks for references to be changed on an object of the read-only store,
                    // using the count and references held in the shared fields.
                    m_ResponseCode = this.SetObjectReferences(ObjectHandles[0], m_uObjectCount, ref m_pObjectReferences);
                    break;
                default:
                    m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
                    break;
            } // switch (TestOperationCode)

            // Only a reply equal to STORE_READ_ONLY should pass here; OK from the device is not
            // the expected code.
            m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);

        CleanUp:

            return m_ResponseCode;
        }

        #endregion READONLYOPERATIONS

        #region SELFTESTSOPERATIONS

        /// <summary>
        /// This method test whether the MTP device return the expected response code
        /// MTP_RESPONSECODE_SELFTEST_FAIL when an invalid value is used in the 
        /// SelfTest operation
        /// </summary>
        /// <returns>MTP_RESPONSECODE_OK if the test passes and other response codes for failure</returns>
        public MTP_RESPONSECODE TestSelfTestFailed()
        {
            // The log calls this self-test type invalid, and the device is expected to answer
            // SELFTEST_FAIL.
            ushort SelfTestType = 0xFFF;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_SELFTEST_FAIL;
            Shell.Log(0, "\nTesting for response: " + m_ExpResponseCode);

            Shell.Log(0, "\nCalling SelfTest() operation with invalid SelfTestType");
            m_ResponseCode = this.SelfTest(SelfTestType);
            // A device that rejects the self-test type as a parameter cannot show SELFTEST_FAIL,
            // so the test counts as OK.
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED)
            {
                Shell.Log(0, "\nSelfTestType parameter is not supported by the device. Response code cannot be tested.");
                m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
            }
            else
                m_ResponseCode = this.VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);

            return m_ResponseCode;
        }
        #endregion SELFTESTSOPERATIONS

        #region STOREFULL

        /// <summary>
        /// This method test whether the MTP device return the expected response code
        /// MTP_RESPONSECODE_STORE_FULL when an operation is performed to add an object to
        /// a full store
        /// </summary>
        /// <param name="TestOperationCode">Operation code of the operation to be tested</param>
        /// <returns>MTP_RESPONSECODE_OK if the test passes and other response codes for failure</returns>
        public MTP_RESPONSECODE TestStoreFull(MTP_OPCODE TestOperationCode)
        {
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_FULL;

            byte[] pBuF = null;
            IMtpObjectInfo pObjectInfo = null;
            uint uBytesSent = 0;
            // This is uint.MaxValue, the largest size a 32-bit field can hold. It is the size
            // handed to NewObject in the object-info and object cases.
            uint ObjectSize = 0xFFFFFFFF;

            // The result fields are cleared so that values from an earlier SendObjectInfo are not
            // left in them when a case never sets them.
            m_uResultHandle = 0;
            m_uResultStorageID = 0;
            m_uResultParentHandle = 0;
            Shell.Log(0, "\nTesting for response: " + m_ExpResponseCode);
            // MakeStoreFull works on the first store in m_uStorageIDs. If it fails, its code is
            // returned and no operation is attempted.
            m_ResponseCode = this.MakeStoreFull(m_uStorageIDs[0]);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                 Shell.Log(0, "\nMakeStoreFull failed. Test is abandoned");
                 return m_ResponseCode;
            }
            switch (TestOperationCode)
            {
                case MTP_OPCODE.MTP_OPCODE_COPYOBJECT:
                    // The first shared object is copied to m_uDestinationStorageID. That copy
                    // reaches the full store only when this ID equals m_uStorageIDs[0].
                    m_ResponseCode = this.CopyObject(m_uObjectHandles[0], m_uDestinationStorageID, m_uDestinationFolder);
                    break;

                case MTP_OPCODE.MTP_OPCODE_SENDOBJECTINFO:
                    // The first supported format is used, so m_SupportedFormats must hold at least
                    // one entry.
                    m_ResponseCode = this.NewObject(m_uStorageIDs[0], ObjectSize, m_SupportedFormats[0], null, out pObjectInfo, out pBuF);
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        Shell.Log(0, "\nTest for " + m_ExpResponseCode + " response code failed");
                        goto CleanUp;
                    }
                    m_ResponseCode = this.SendObjectInfo(m_uStorageIDs[0], 0, pObjectInfo, out m_uResultStorageID, out m_uResultParentHandle, out m_uResultHandle);
                    // A rejected parameter means the full-store check cannot be reached, so the
                    // test counts as OK.
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED)
                    {
                        Shell.Log(0, "\nOperation parameter is not supported by operation " + m_OperationCode + " on this device");
                        Shell.Log(0, "\nResponse code cannot be tested");
                        m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                        goto CleanUp;
                    }
                    break;
                case MTP_OPCODE.MTP_OPCODE_SENDOBJECT:
                    m_ResponseCode = this.NewObject(m_uStorageIDs[0], ObjectSize, m_SupportedFormats[0], null, out pObjectInfo, out pBuF);
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK || pObjectInfo == null || pBuF == null)
                    {
                        Shell.Log(0, "\nTest for " + m_ExpResponseCode + " response code failed");
                        goto CleanUp;
                    }
                    // Storage and parent are zero here, leaving placement to the device; the
                    // device may already report the full store for the object info, otherwise
                    // SendObject is the step that should report it.
                    m_ResponseCode = this.SendObjectInfo(0, 0, pObjectInfo, out m_uResultStorageID, out m_uResultParentHandle, out m_uResultHandle);
                    // Any error here, STORE_FULL included, ends the case and goes to verification.
                    // Only OK continues to SendObject.
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        break;
                    uBytesSent = (uint)pBuF.Length;
                    // The whole generated buffer is sent as the object's data.
                    m_ResponseCode = this.SendObject(pBuF, uBytesSent);
                    break;

                case MTP_OPCODE.MTP_OPCODE_INITIATECAPTURE:
                    // Capture is asked to store its result on the full first store.
                    m_ResponseCode = this.InitiateCapture(m_uStorageIDs[0], m_FormatCode);
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED)
                    {
                        Shell.Log(0,"\nOperation parameter is not supported by operation "+ m_OperationCode + " on this device");
                        Shell.Log(0,"\nResponse code cannot be tested");
                        m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                        goto CleanUp;
                    }
                    break;
                case MTP_OPCODE.MTP_OPCODE_INITIATEOPENCAPTURE:
                    // Open capture uses the full first store with an undefined format.
                    m_ResponseCode = this.InitiateOpenCapture(m_uStorageIDs[0], MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED);
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED)
                    {
                        Shell.Log(0, "\nOperation parameter is not supported by operation " + m_OperationCode + " on this device");
                        Shell.Log(0, "\nResponse code cannot be tested");
                        m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                        goto CleanUp;
                    }
                    break;

                case MTP_OPCODE.MTP_OPCODE_SETOBJECTREFERENCES:
                    // This is the only case here that does not add an object; the full store is
                    // expected to reject the reference update.
                    m_ResponseCode = this.SetObjectReferences(m_uObjectHandles[0], m_uObjectCount, ref m_pObjectReferences);
                    break;
                default:
                    m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
                    break;
            } // switch (TestOperationCode)
            // Every completed case, including the SENDOBJECT case when SendObjectInfo already
            // failed, is checked against STORE_FULL.
            m_ResponseCode = this.VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);
        CleanUp:
            return m_ResponseCode;
        }
        #endregion STOREFULL

        #region SPECIFICATION_BY_FORMAT_NOT_SUPPORTED
        /// <summary>
        /// This method test whether the MTP device return the expected response code
        /// MTP_RESPONSECODE_SPECIFICATION_BY_FORMAT_UNSUPPORTED when an operation is
        /// performed with unsupported format code
        /// </summary>
        /// <param name="TestOperationCode">Operation code of the operation to be tested</param>
        /// <returns>MTP_RESPONSECODE_OK if the test passes and other response codes for failure</returns>
        public MTP_RESPONSECODE TestSpecificationByFormatNotSupported(MTP_OPCODE TestOperationCode)
        {
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_SPECIFICATION_BY_FORMAT_UNSUPPORTED;
            Shell.Log(0, "\nTesting for response: " + m_ExpResponseCode);
           
            MTP_FORMATCODE UnSupportedFormat = MTP_FORMATCODE.MTP_FORMATCODE_VENDOR_EXTENSION_MAX;
            // The out parameter replaces the initial value. A failed lookup returns its own code
            // without any operation.
            m_ResponseCode = this.GetUnSupportedFormatCode(m_SupportedFormats, out UnSupportedFormat);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                 Shell.Log(0, "\nUnable to get unsupported format. ResponseCode "+m_ExpResponseCode+" cannot be verified");
                 return m_ResponseCode;
            }
            switch (TestOperationCode)
            {
                case MTP_OPCODE.MTP_OPCODE_DELETEOBJECT:
                    // Handle 0xFFFFFFFF is paired with the unsupported format code, so the format
                    // code is the only parameter under test.
                    m_ResponseCode= this.DeleteObject(0xFFFFFFFF, UnSupportedFormat);
                    // If the format parameter itself is rejected, the specification-by-format
                    // reply cannot be provoked, so the test counts as OK.
                    if (m_ResponseCode== MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED)
                    {
                        Shell.Log(0,"\nFormatCode parameter is not supported by the device. Response code cannot be tested.");
                        m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                        goto CleanUp;
                    }
                    break;
                
                case MTP_OPCODE.MTP_OPCODE_GETNUMOBJECTS:
                    // Objects are counted on the first store, filtered by the unsupported format.
                    m_ResponseCode= this.GetNumObjects(m_uStorageIDs[0],UnSupportedFormat, out m_uNumObjects);
                    break;

                case MTP_OPCODE.MTP_OPCODE_GETOBJECTPROPLIST:
                    MTP_PROPLIST_ITEM[] pPropValues = null;
                    // The first supported object property code is used, so m_SuppObjectPropCodes
                    // and m_uObjectHandles need at least one entry each.
                    m_ResponseCode = this.GetObjectPropList(m_uObjectHandles[0], UnSupportedFormat, m_SuppObjectPropCodes[0], m_PropGroup, m_uDepth, out pPropValues);
                    break;

                default:
                    m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
                    break;
            } // switch (TestOperationCode)
            // The DeleteObject reply is verified only when it is not PARAMETER_NOT_SUPPORTED. The
            // other cases are always verified.
            m_ResponseCode = this.VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);
        CleanUp:
            return m_ResponseCode;
        }
        #endregion SPECIFICATION_BY_FORMAT_NOT_SUPPORTED

        #region THUMBNAIL_NOT_PRESENT

        /// <summary>
        /// This method tests whether the device returns MTP_RESPONSECODE_NO_THUMBNAIL_PRESENT 
        /// response when an operation is performed with an handle of an object that 
        /// does not contain any thumbnail representation.
        /// </summary>
        /// <returns>MTP_RESPONSECODE_OK if the test passes and other response codes for failure</returns>
        public MTP_RESPONSECODE TestThumbnailNotPresent()
        {
            uint uObjectHandles = 0;
            uint[] arrObjectHandles = null;
            byte[] BufPtr = null;
            // This is the capacity, in bytes, of the receive buffer handed to GetThumb.
            uint dwMaxBytes = 100000;

            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_NO_THUMBNAIL_PRESENT;
            Shell.Log(0, "\nTesting for response: " + m_ExpResponseCode);
            // Association objects on the first store are enumerated. The first one found becomes
            // the handle whose thumbnail is requested.
            m_ResponseCode = this.EnumObjectsOfSpecficAttrib(m_uStorageIDs[0], MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION, 0, out uObjectHandles, out arrObjectHandles);
            // When none is found, only a message is logged, and the enumeration's code is returned
            // without verification.
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK || arrObjectHandles == null|| uObjectHandles == 0)
                Shell.Log(0, "\nUnable to test MTP_RESPONSECODE_NOTHUMBNAILPRESENT Responsecode.");
            else
            {
                try
                {
                    // The allocation sits in a try block. An exception is logged and the method
                    // returns the enumeration's code without verification.
                    BufPtr = new byte[dwMaxBytes];
                }
                catch (Exception e)
                {
                    Shell.Log(0, "\nThumb buffer allocation failed Exception: " + e.Message);
                    goto CleanUp;
                }
                // The call fills BufPtr up to dwMaxBytes and reports the count in m_uBytesRead.
                // Only the response code is verified.
                m_ResponseCode = this.GetThumb(arrObjectHandles[0], ref BufPtr, dwMaxBytes, out m_uBytesRead);
                m_ResponseCode = this.VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);
            }
        CleanUp:
            return m_ResponseCode;
        }

        #endregion THUMBNAIL_NOT_PRESENT

        /// <summary>
        /// This test opens a capture through SetUpForTerminateOpenCapture and terminates it once.
        /// It then expects the device to reject a second termination of the same transaction with
        /// CAPTURE_ALREADY_TERMINATED.
        /// </summary>
        public MTP_RESPONSECODE TestCaptureAlreadyTerminated(MTP_OPCODE OperationCode)
        {
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_CAPTURE_ALREADY_TERMINATED;

            // A failed setup is returned at once, because there is no open capture to terminate.
            m_ResponseCode = SetUpForTerminateOpenCapture();
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                Shell.Log(0, "\nSetUpForTerminateOpenCapture failed");
                return m_ResponseCode;
            }

            // The ID is read right after the setup, so it belongs to the setup's last transaction.
            m_ResponseCode = this.GetLastTransactionId(out m_uTransactionId);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            // The first termination must succeed. Otherwise its failing code is returned without
            // verification.
            m_ResponseCode = this.TerminateOpenCapture(m_uTransactionId);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            // The same transaction ID is terminated a second time, which is the request the device
            // should refuse.
            m_ResponseCode = this.TerminateOpenCapture(m_uTransactionId);

            m_ResponseCode = this.VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);
        CleanUp:
            return m_ResponseCode;
        }

        #region AUTONEG

        /// <summary>
        /// This method checks the response codes of the CloseSession operation
        /// by calling the specific test case.
        /// </summary>
        /// <returns>int(0) - Test pass, int(1) - Test failed</returns>
        private int CloseSessionAutoNegTest()
        {
            // returncode starts at 1 (fail) and becomes 0 only after every test in the chain
            // returns OK.
            int returncode = 1;

            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;

            Shell.Log(0, "\nTesting for " + m_OperationCode + " operation response codes");

            // The session-not-open check is the only test run for CloseSession.
            m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.MTP_OPCODE_CLOSESESSION);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            Shell.Log(0, "\nTest for " + m_OperationCode + "response codes completed");
            returncode = 0;

        CleanUp:
            return returncode;
        }//CloseSessionAutoNegTest() ends
        
        /// <summary>
        /// This fills the storage, source object and destination folder used for copying, then runs
        /// the CopyObject negative tests in order. It returns 0 for pass and 1 for fail.
        /// </summary>
        private int CopyObjectAutoNegTest()
        {
            int returncode = 1;
            // The shared fields are cleared first so nothing from an earlier run is reused. A zero
            // m_uDestinationFolder also marks "no folder found" for the search below.
            m_uDestinationFolder = 0;
            m_uDestinationStorageID = 0;
            m_uStorageIDs = null;
            m_ObjectInfo = null;
            m_uObjectHandles = null;

            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;

            Shell.Log(0, "\nTesting for " + m_OperationCode + " operation response codes");

            // Check whether the operation under test is supported on this device using this->IsOperationSupported method    
            // Test the response codes only if the operation is supported by the device.
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            // IsOperationSupported reports an unsupported operation with INVALID_PARAMETER. A
            // mandatory operation that is missing leaves returncode at 1. An optional one is
            // passed to TestOperationNotSupported, and only its OK sets the pass.
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER)
            {
                if (IsMandatoryOperation(m_OperationCode))
                    Shell.Log(0, "\n" + m_OperationCode + " is not supported on this device");
                else
                {
                    Shell.Log(0, "\n" + m_OperationCode + " is not supported on this device");
                    //The operation is not supported on this device, check for error message.
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.MTP_OPCODE_COPYOBJECT);
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        returncode = 0;
                }
                goto CleanUp;

            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                // Any other reply from the support check abandons the chain with returncode still
                // 1.
                Shell.Log(0, "\n" + m_OperationCode + " operation test is abandoned. " );
                goto  CleanUp;
            }

            // operation is supported, check for response codes
            Shell.Log(0, "\n" + m_OperationCode + " is supported on this device");
            uint Num = 0;

            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                goto CleanUp;
            }
            if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
            {
                Shell.Log(0, "\nThere are no stores available on this device.Test is abandoned.");
                goto CleanUp;
            }

            // The first store serves both as the source of the object and as the destination
            // storage for the copy.
            m_uDestinationStorageID = m_uStorageIDs[0];
            Shell.Log(0, "\nEnumerating all the non-association objects from the store " + m_uStorageIDs[0]);
            m_ResponseCode = this.GetNonAssociationObjectHandles(m_uStorageIDs[0], MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED, 0, out m_uObjectHandles);
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED)
            {
                // all the calls have failed, none of the operations required to add a new object is supported, no use of calling test case
                Shell.Log(0, "\nNo relevant operations are supported to add new objects Response code cannot be tested.");
                m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                goto CleanUp;
            }
            // handles are enumerated successfully?
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK || m_uObjectHandles == null || m_uObjectHandles.Length == 0)
            {
                goto CleanUp;
            }

            //handle is used for initialising parentHandle
            m_ResponseCode = this.GetObjectInfo(m_uObjectHandles[0], out m_ObjectInfo);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            uint parentHandle =0;
            // The parent is kept so the copy is not aimed at the folder the object already sits
            // in.
            parentHandle = m_ObjectInfo.GetParentHandle();
            uint[] pObjectHandles = null;
            // get the available association that is to be used as a destination folder for CopyObject
            m_ResponseCode = this.EnumObjectsOfSpecficAttrib(m_uDestinationStorageID, MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION, 0, out Num, out pObjectHandles);
            // If there is an enumeration error or no array, the chain is not run and returncode
            // stays 1.
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK || pObjectHandles == null)
            {
                goto CleanUp;
            }

            // destination folder can be any available association other than the parent handle obtained earlier.
            foreach (uint uID in pObjectHandles)
                if (parentHandle != uID)
                {
                    // The first association that differs from the parent is used. Example: with
                    // parent 5 and associations {5, 9}, the folder becomes 9. With only {5}, it
                    // stays 0 and the copy targets the root.
                    m_uDestinationFolder = uID;
                    break;
                }//if
            // if no association is available other than the parent handle and the object
            // lies in the root, stop the test
            if (m_uDestinationFolder == 0 && parentHandle == 0)
            {
                // There is nowhere distinct to copy to, so the chain is skipped and reported as a
                // pass.
                returncode = 0;
                goto CleanUp;
            }

            // The tests below all read m_uObjectHandles[0], m_uDestinationStorageID and
            // m_uDestinationFolder as set above.
            m_ResponseCode = TestStoreReadOnly(MTP_OPCODE.MTP_OPCODE_COPYOBJECT);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            m_ResponseCode = this.TestInvalidObjectHandle(MTP_OPCODE.MTP_OPCODE_COPYOBJECT);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            m_ResponseCode = this.TestInvalidParentObject(MTP_OPCODE.MTP_OPCODE_COPYOBJECT);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            m_ResponseCode = this.TestInvalidStorageID(MTP_OPCODE.MTP_OPCODE_COPYOBJECT);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;


            // TestSessionNotOpen ends the session with EndSession, so it comes after every test
            // that needs an open session.
            m_ResponseCode = this.TestSessionNotOpen(MTP_OPCODE.MTP_OPCODE_COPYOBJECT);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            Shell.Log(0, "\nTest for " + m_OperationCode + "response codes completed");
            returncode = 0;
        CleanUp:

            return returncode;
        }//CopyObjectAutoNegTest() ends
        
        /// <summary>
        /// This fills the storage, format and object lists and then runs the DeleteObject negative
        /// tests in order. It returns 0 for pass and 1 for fail.
        /// </summary>
        private int DeleteObjectAutoNegTest(bool bHCTEnable)
        {
            int returncode = 1;
            // The shared lists are cleared so each run enumerates them again from the device.
            m_uStorageIDs = null;
            m_uObjectHandles = null;
            m_SupportedFormats = null;

            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNKNOWNERROR;
            m_FormatCode = MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED; // Careful about initialisation of enum

            Shell.Log(0, "\nTesting for " + m_OperationCode + " operation response codes");

            // Check whether the operation under test is supported on this device using this->IsOperationSupported method    
            // Test the response codes only if the operation is supported by the device.
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            // An unsupported mandatory operation fails the run. An unsupported optional one passes
            // only if TestOperationNotSupported returns OK.
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER)
            {
                if (IsMandatoryOperation(m_OperationCode))
                    Shell.Log(0, "\n" + m_OperationCode + " is not supported on this device");
                else
                {
                    Shell.Log(0, "\n" + m_OperationCode + " is not supported on this device");
                    //The operation is not supported on this device, check for error message.
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.MTP_OPCODE_DELETEOBJECT);
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        returncode = 0;
                }
                goto CleanUp;
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                // Any other reply from the support check abandons the chain with returncode still
                // 1.
                Shell.Log(0, "\n" + m_OperationCode + " operation test is abandoned. ");
                goto  CleanUp;
            }
 
            // operation is supported, check for response codes
            Shell.Log(0, "\n" + m_OperationCode + " is supported on this device");

            //Initialize the variable as a test precedure
            Shell.Log(0, "\nEnumerating all the available stores on the device");
            // The storage list is needed because the tests in the chain read m_uStorageIDs[0].
            m_ResponseCode = this.GetStorageIDs(out m_uStorageIDs);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;
            if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
            {
                Shell.Log(0, "\nThere are no stores available on this device.Test is abandoned.");
                goto CleanUp;
            }

            Shell.Log(0, "\nEnumerating all the object formats supported by the device");
            // The chain runs only if m_SupportedFormats holds at least one entry.
            m_ResponseCode = this.EnumerateObjectFormats(out m_SupportedFormats);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;
            if (m_SupportedFormats == null || m_SupportedFormats.Length == 0)
            {
                Shell.Log(0, "\nThere are no object formats supported by this device.Test is abandoned.");
                goto CleanUp;
            }

            Shell.Log(0, "\nEnumerating all the non-association objects from the store " + m_uStorageIDs[0]);
            // Non-association objects on the first store provide the handle that the delete tests
            // read as m_uObjectHandles[0].
            m_ResponseCode = this.GetNonAssociationObjectHandles(m_uStorageIDs[0], MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED, 0, out m_uObjectHandles);
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED)
            {
                // all the calls have failed, none of the operations required to add a new object is supported, no use of calling test case
                Shell.Log(0,"\nNo relevant operations are supported to add new objects. Response code cannot be tested.");
                m_ResponseCode= MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                goto CleanUp;
            }

            // An enumeration error or an empty list ends the run with returncode still 1.
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK || m_uObjectHandles == null || m_uObjectHandles.Length == 0)
                    goto CleanUp;

            // The tests run in a fixed order, and the first one that does not return OK stops the
            // chain.
            m_ResponseCode = this.TestInvalidObjectHandle(MTP_OPCODE.MTP_OPCODE_DELETEOBJECT);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            m_ResponseCode = this.TestObjectWriteProtected(MTP_OPCODE.MTP_OPCODE_DELETEOBJECT);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            m_ResponseCode = this.TestStoreReadOnly(MTP_OPCODE.MTP_OPCODE_DELETEOBJECT);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            m_ResponseCode = this.TestPartialDeletion(MTP_OPCODE.MTP_OPCODE_DELETEOBJECT);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            m_ResponseCode = this.TestParameterNotSupported(MTP_OPCODE.MTP_OPCODE_DELETEOBJECT);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            // This test ends the session, so it runs last, after every test that needs an open
            // session.
            m_ResponseCode = this.TestSessionNotOpen(MTP_OPCODE.MTP_OPCODE_DELETEOBJECT);
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                goto CleanUp;

            Shell.Log(0, "\nTest for " + m_OperationCode + "response codes completed");
            returncode = 0;

        CleanUp:
            return returncode;
        }//DeleteObjectAutoNegTest() ends

        #endregion AUTONEG
    }//class ends
}//namespace ends
