/*
 * Runs MTP functional tests against a device through the CMTPOperations base class: each test
 * method sends operations, checks the response codes and logs every step through Shell.Log. Each
 * test returns the integer codes PASS or FAIL. PreRequisites can also return NOT_SUPPORTED; it
 * starts the device for the operation held in m_OperationCode, checks that the device lists that
 * operation, and opens session 1. GetDeviceInfoFuncTest and OpenSessionFuncTest start and stop the
 * device themselves, while CloseSessionFuncTest, CopyObjectFuncTest and DeleteObjectFuncTest call
 * no StartMTPDevice of their own and act on the connection already in place. Most tests run their
 * steps inside a do { } while (false) block, so any failed step can break out to a single exit
 * point. m_ResponseCode is shared by all of them and holds the reply to the latest operation.
 */
using System;
using CSShell;
using MTPHelperLibrary;
using MtpLib;

namespace MTPTestMod
{
    public partial class CMTPTestOperations:CMTPOperations
    {
        /// <summary>
        /// Log level passed as the first argument of every Shell.Log call in this class.
        /// </summary>
        private const uint m_uShellLogLevel = 0;
        /// <summary>
        /// Integer results of the test methods. The FuncTest methods return only PASS or FAIL, and
        /// PreRequisites can also return NOT_SUPPORTED.
        /// </summary>
        private const int PASS = 0;
        private const int FAIL = 1;
        private const int ABORTED = 2;
        private const int NOT_SUPPORTED = 3;
        private const int AUTOMATED = 0;
        private const int MANUAL = 1;
        private const int STOREFULL = 2;
        /// <summary>
        /// Values for the bTestType argument of PreRequisites. FUNCTIONAL (false) makes the capture
        /// operations start the device with an event handler, and NEGATIVE (true) takes the plain
        /// start path.
        /// </summary>
        private const bool FUNCTIONAL = false;
        private const bool NEGATIVE = true;
        private uint[] m_uStorageIDs = null;
        private uint[] m_uObjectHandles = null;
        private uint m_uReference = 0;
        private uint m_uObjectCount = 0;
        private uint m_uNumObjects = 0;
        private object m_PropValue = null;
        private object[] m_PropValues = null;
        private uint m_uBytesRead = 0;
        private uint m_uBytesToRead = 0;
        private uint m_uBytesReceived = 0;
        private uint m_uDestinationStorageID = 0;
        private uint m_uDestinationFolder = 0;
        private uint m_uResultStorageID = 0;
        private uint m_uResultParentHandle = 0;
        private uint m_uResultHandle = 0;
        /// <summary>
        /// Count of matching events seen since the last signal. EventHandler raises it and resets
        /// it.
        /// </summary>
        private uint m_uObjectsAdded = 0;
        private uint m_uDepth = 0;
        private uint m_uPropListCount = 0;
        private uint m_uFailedPropIndex = 0;
        private uint m_pObjectReferences = 0;
        private uint m_uTransactionId = 0;
        /// <summary>
        /// Delegate wrapping EventHandler. PreRequisites builds it and passes it to StartMTPDevice
        /// for the capture operations.
        /// </summary>
        private CMTPOperations.EVENTHANDLER pfnEventHandler = null;
        private IMtpStorageInfo m_StorageInfo = null;
        private IMtpObjectInfo m_ObjectInfo = null;
        private IMtpDevicePropDesc m_PropertyDesc = null;
        private MTP_FORMATCODE[] m_SupportedFormats = null;
        private MTP_OBJECTPROPCODE[] m_SuppObjectPropCodes = null;
        private MTP_DEVICEPROPCODE[] m_SupportedProperties = null;
        /// <summary>
        /// Operation under test. PreRequisites reads it to choose how to start the device and which
        /// operation to check for support, so it must be set before that call. The tests also print
        /// its name in their result lines.
        /// </summary>
        private MTP_OPCODE m_OperationCode = MTP_OPCODE.MTP_OPCODE_UNDEFINED;
        private MTP_FORMATCODE m_FormatCode = MTP_FORMATCODE.MTP_FORMATCODE_UNUSED;
        /// <summary>
        /// Event code used in two places: StartMTPDevice registers the handler for it, and
        /// EventHandler ignores every other code.
        /// </summary>
        private MTP_EVENTCODE TestEventCode = MTP_EVENTCODE.MTP_EVENTCODE_OBJECTADDED;
        private MTP_DATATYPE m_PropertyDataType = MTP_DATATYPE.MTP_DATATYPE_UNDEFINED;
        private MTP_PROPERTYGROUP m_PropGroup = MTP_PROPERTYGROUP.MTP_PROPERTYGROUP_UNDEFINED;
        /// <summary>
        /// Reply to the most recent device operation. Each step overwrites it, so after a test it
        /// holds the reply to the last call that was made.
        /// </summary>
        private MTP_RESPONSECODE m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
        private MTP_RESPONSECODE m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
        private MTP_DEVICEPROPCODE m_PropertyCode = MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_UNDEFINED;
        private MTP_OBJECTPROPCODE m_ObjectPropCode = MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_UNDEFINED;
        private MTP_FILESYSTEMTYPE m_FileSystemType = MTP_FILESYSTEMTYPE.MTP_FILESYSTEMTYPE_UNDEFINED;
        private MTP_PROPLIST_ITEM[] m_PropListItem = null;
        private MTP_PROTECTIONSTATUS m_ProtectionStatus = MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_NO_PROTECTION;

        /// <summary>
        /// Keeps the test shell in Shell, which receives all log output from these tests.
        /// </summary>
        public CMTPTestOperations(TestShell tShell)
        {
            Shell = tShell;
        }
        /// <summary>
        /// Prepares a device for testing the operation in m_OperationCode. It opens the device,
        /// asks whether the device supports that operation, and opens session 1 when it does. It
        /// returns FAIL when the device cannot start, when a mandatory operation is missing, or
        /// when the session cannot open. It returns NOT_SUPPORTED when an optional operation is
        /// missing.
        /// </summary>
        private int PreRequisites(String szDevFileName, Boolean bTestType)
        {
            int iRetVal = PASS;
            // Only the three capture operations in a FUNCTIONAL run need events from the device.
            // Every other operation, and any capture operation in a NEGATIVE run, uses the plain
            // StartMTPDevice overload.
            switch (m_OperationCode)
            {
                case MTP_OPCODE.MTP_OPCODE_INITIATECAPTURE:
                case MTP_OPCODE.MTP_OPCODE_TERMINATEOPENCAPTURE:
                case MTP_OPCODE.MTP_OPCODE_INITIATEOPENCAPTURE:
                    {
                        if (bTestType == FUNCTIONAL)
                        {
                            try
                            {
                                // Creating the delegate is wrapped in try/catch so that a failure
                                // is logged with its message and returned as FAIL instead of
                                // throwing to the caller.
                                pfnEventHandler = new CMTPOperations.EVENTHANDLER(EventHandler);
                            }

                            catch (Exception ex)
                            {
                                Shell.Log(m_uShellLogLevel, "\nEVENTHANDLER instantiation failed" + " " + "Exception: " + ex.Message);
                                iRetVal = FAIL;
                                return iRetVal;
                            }
                            // Starts the device with TestEventCode and the handler, so that
                            // object-added events reach EventHandler while the capture test runs.
                            // In a NEGATIVE run the else branch starts the device without a
                            // handler.
                            if (!(StartMTPDevice(szDevFileName, TestEventCode, pfnEventHandler)))
                            {
                                iRetVal = FAIL;
                                return iRetVal;
                            }

                        }
                        else if (!(StartMTPDevice(szDevFileName)))
                        {
                            iRetVal = FAIL;
                            return iRetVal;
                        }
                        break;
                    }
                // Non-capture operations only need the device opened; a failed start returns FAIL
                // before any support check.
                default:
                    {
                        if (!(StartMTPDevice(szDevFileName)))
                        {
                            iRetVal = FAIL;
                            return iRetVal;
                        }
                        break;
                    }
            }
            //Chk whether the operation is supported
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            // An INVALIDPARAMETER reply from IsOperationSupported is treated as the operation
            // being absent from the device. A mandatory operation then gives FAIL, and an optional
            // one gives NOT_SUPPORTED rather than FAIL.
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDPARAMETER)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    iRetVal = FAIL;
                    Shell.Log(m_uShellLogLevel, "\n" + m_OperationCode.ToString() + " is not supported on this device and is a Mandatory Operation");
                }
                else
                {
                    iRetVal = NOT_SUPPORTED;
                    Shell.Log(m_uShellLogLevel, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
            }

            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                // Any other non-OK reply abandons the test, and only a mandatory operation sets
                // FAIL here.
                Shell.Log(m_uShellLogLevel, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                if (IsMandatoryOperation(m_OperationCode))
                {
                    iRetVal = FAIL;
                    Shell.Log(m_uShellLogLevel, "\n" + m_OperationCode.ToString() + " is not supported on this device and is a Mandatory Operation");
                }
            }
            else
            {
                Shell.Log(m_uShellLogLevel, "\n" + m_OperationCode.ToString() + " is supported on this device");
                // The operation is supported. Session 1 is opened here and is still open when the
                // method returns, so the test that follows runs inside it. A non-OK reply to
                // BeginSession makes the result FAIL.
                m_ResponseCode = BeginSession(1);
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    iRetVal = FAIL;
                }
            }
            return iRetVal;
        }
        /// <summary>
        /// Callback for device events. Events with any code other than TestEventCode are ignored,
        /// and PASS is returned for them too.
        /// </summary>
        public int EventHandler(IMtpEvent Event)
        {
            if (TestEventCode != Event.GetEventCode())
            {
                return PASS;
            }
            // The counter goes from 0 to 1 on each matching event, which calls Set on
            // m_ObjectAddedEvent and resets the counter to 0. As a result, every matching event
            // produces one Set call.
            m_uObjectsAdded++;
            if (m_uObjectsAdded == 1)
            {
                m_ObjectAddedEvent.Set();
                m_uObjectsAdded = 0;
            }

            return PASS;
        }

        /// <summary>
        /// Checks that GetDeviceInfo works both before a session exists and inside session 1. Both
        /// calls must reply OK for PASS, and the device is closed with EndMTP before the result is
        /// logged.
        /// </summary>
        private int GetDeviceInfoFuncTest(String szDeviceFileName)
        {
            int iRetVal = FAIL;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
            // The do { } while (false) block acts as a block that can be left with break. Every
            // failed step jumps to EndMTP, so the device is closed on every path, including a
            // failed start.
            do
            {
                //Open Device and Get Device Info
                if (!(StartMTPDevice(szDeviceFileName)))
                {
                    break;
                }
                // The first GetDeviceInfo call, which passes true, is made before BeginSession. A
                // non-OK reply ends the test before any session is opened.
                m_ResponseCode = GetDeviceInfo(true);
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    Shell.Log(m_uShellLogLevel, "\nGetDeviceInfo operation outside the session has failed");
                    break;
                }
                Shell.Log(m_uShellLogLevel, "\nGetDeviceInfo operation outside the session succeeded");
                // Opens session 1 for the second GetDeviceInfo call. If BeginSession fails,
                // iRetVal stays FAIL and the in-session call is skipped.
                m_ResponseCode = BeginSession(1);
                if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    m_ResponseCode = GetDeviceInfo();
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        Shell.Log(m_uShellLogLevel, "\nGetDeviceInfo operation inside the session has failed");
                    }
                    else
                    {
                        Shell.Log(m_uShellLogLevel, "\nGetDeviceInfo operation inside the session succeeded");
                        iRetVal = PASS;
                    }
                }
                // EndSession runs whenever the device started and the first GetDeviceInfo call
                // succeeded, even if BeginSession did not return OK.
                EndSession();
            }
            while (false);
            EndMTP();
            if (iRetVal == PASS)
            {
                Shell.Log(m_uShellLogLevel, "\n" + m_OperationCode.ToString() + " Operation Functional Test succeeded");
            }
            else
            {
                iRetVal = FAIL;
                Shell.Log(m_uShellLogLevel, "\n" + m_OperationCode.ToString() + " Operation Functional Test failed");
            }
            return iRetVal;
        }

        /// <summary>
        /// Opens session 1, checks that an operation works inside it, then tries to open a second
        /// session to learn whether the device allows more than one. Both possible outcomes of that
        /// second attempt count as PASS. The test ends by closing the session and the device on
        /// every path.
        /// </summary>
        private int OpenSessionFuncTest(string szDeviceFileName)
        {
            var iRetVal = FAIL;
            uint[] uStorageIDs = null;
            // A failed start or a failed first BeginSession breaks out with FAIL. Cleanup after
            // the block still runs.
            do
            {
                if (!(StartMTPDevice(szDeviceFileName)))
                {
                    break;
                }
                // Begin a session
                m_ResponseCode = BeginSession(1);
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    break;
                }
                // Assume Single Session is supported by the device. A device may support single or 
                // multiple sessions. Multiple sessions means that the device allows opening of more than one 
                // session simultaniously with multiple hosts. In MPT-IF the behavior for a device that supports multiple sessions
                // and the device supports single sessions is identical with respect to simple session management when only
                // one host attempts to open multiple sessions
                m_ResponseCode = GetStorageIDs(out uStorageIDs);
                // GetStorageIDs is used only as a probe. Only SESSIONNOTOPEN counts as failure;
                // any other reply, error codes included, is taken as proof that session 1 is open.
                if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_SESSIONNOTOPEN)
                {
                    Shell.Log(m_uShellLogLevel, "\nVerification for Single Session support failed.");
                    break;
                }
                Shell.Log(m_uShellLogLevel, "\nTest for Single Session open succeeded.");
                //Test Multi Session support
                Shell.Log(m_uShellLogLevel, "\nTest MultiSession support");
                // Asks for session 2 while session 1 is open. OK means the device allows several
                // sessions, and that extra session is ended at once. SESSIONALREADYOPEN means
                // single-session support. Any other reply fails the test.
                m_ResponseCode = BeginSession(2);
                if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    EndSession();
                    Shell.Log(m_uShellLogLevel, "\nDevice supports multiple sessions. Test succeeded.");
                }
                else if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_SESSIONALREADYOPEN)
                {
                    Shell.Log(m_uShellLogLevel, "\nDevice supports only single session. Test succeeded.");
                }
                else
                {
                    Shell.Log(m_uShellLogLevel, "\nExpected Response codes: MTP_RESPONSECODE_SESSIONALREADYOPENED" +
                                                " or MTP_RESPONSECODE_OK");
                    Shell.Log(m_uShellLogLevel, "\nDevice returned unexpected responsecode as " + m_ResponseCode.ToString());
                    break;
                }
                iRetVal = PASS;
            }
            while (false);
            // EndSession and EndMTP run on every exit from the block, including the early breaks.
            EndSession();
            EndMTP();
            return iRetVal;
        }
        /// <summary>
        /// Ends the current session without starting the device, then sends GetStorageIDs expecting
        /// the device to refuse it with SESSIONNOTOPEN. Any other reply, OK included, is logged and
        /// returns FAIL.
        /// </summary>
        private int CloseSessionFuncTest()
        {
            var iRetVal = FAIL;
            uint[] uStorageIDs = null;
            EndSession();
            //After closing the session chk whether the device responds with the error code MTP_RESPONSECODE_SESSIONNOTOPEN.
            m_ResponseCode = GetStorageIDs(out uStorageIDs);
            // The session must already be closed at this point, so a device that still answers
            // normally fails this check.
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_SESSIONNOTOPEN)
            {
                Shell.Log(m_uShellLogLevel, "\nAfter CloseSession operation any operation on device should return " +
                                            "MTP_RESPONSE_SESSIONNOTOPEN. Instead GetStorageIDs operation returned: " +
                                            m_ResponseCode.ToString());
            }
            else iRetVal = PASS;
            return iRetVal;
        }

        /// <summary>
        /// Copies an object within the first store and then, when a second usable store exists,
        /// copies an object into that store. Each copy is verified by finding an object under the
        /// destination parent whose info matches the source through VerifyIntegrity. It runs on the
        /// current session and returns PASS only when the steps that could run succeed. The
        /// within-store copy can be skipped without failing, and the cross-store copy is skipped
        /// with PASS when there is no second store or no object to copy.
        /// </summary>
        private int CopyObjectFuncTest()
        {
            IMtpStorageInfo objStorageInfo = null;
            IMtpObjectInfo objObjectInfo = null;
            IMtpObjectInfo objCopiedObjInfo = null;
            IMtpObjectInfo objSourceObjInfo = null;
            IMtpObjectInfo objCopiedAcrossObjInfo = null;
            var iRetVal = FAIL;
            uint uObjToCopyParentHandle = 0;
            uint uCopiedParentHandle = 0;
            uint uObjectsFound = 0;
            uint[] uStorageIDs = null;
            uint[] uObjectHandles = null;
            uint[] uAssociations = null;
            uint[] uCopiedObjectHandles = null;
            uint[] uObjHandles = null;
            MTP_FORMATCODE[] FormatCodes = null;
            uint uOtherStorage = 0;
            uint uFirstStorage = 0;
            Boolean bcopied = false;
            Boolean bSkipWithinStore = false;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;

            // Any failed step breaks out with iRetVal still FAIL. Paths that can only be skipped
            // set PASS before they break.
            do
            {
                //get the storage Ids
                m_ResponseCode = GetStorageIDs(out uStorageIDs);
                // A non-OK reply to GetStorageIDs, or an empty or null list, ends the test with
                // FAIL.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    break;
                }
                if ((uStorageIDs == null) || (uStorageIDs.Length == 0))
                {
                    Shell.Log(m_uShellLogLevel, "\nThere are no stores available on this device." +
                                                "Test is abandoned.");
                    break;
                }
                // The first store is the one used for the within-store copy. The loop picks the
                // first other store whose access capability is not read-only-without-deletion as
                // the target for the cross-store copy. uOtherStorage stays 0 when there is no
                // such store.
                uFirstStorage = uStorageIDs[0];
                // Example: with stores [A, B, C], where B is read-only without deletion and C is
                // not, B is skipped with a log line, C becomes uOtherStorage, and the loop stops.
                foreach (var temp in uStorageIDs)
                {
                    if (temp == uFirstStorage)
                        continue;
                    // A GetStorageInfo failure returns FAIL directly, because a break here would
                    // only leave the foreach and not the outer block.
                    m_ResponseCode = GetStorageInfo(temp, out objStorageInfo);
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        return iRetVal;
                    }
                    if (objStorageInfo.GetAccessCapability() != MTP_STORAGEACCESSCAPABILITY.MTP_STORAGEACCESSCAPABILITY_READONLY_WITHOUT_OBJECTDELETION)
                    {
                        uOtherStorage = temp;
                        break;
                    }
                    Shell.Log(m_uShellLogLevel, "\nStore does not have Delete permission");
                }
                //Enumerate the supported formats on the device
                m_ResponseCode = EnumerateObjectFormats(out FormatCodes);
                // Supported formats are needed to pick which objects to list and copy; if the
                // device reports none, the test fails.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    break;
                }
                if ((FormatCodes == null) || (FormatCodes.Length == 0))
                {
                    Shell.Log(m_uShellLogLevel, "\nThere are no object formats supported by this device." +
                                                "Test is abandoned.");
                    break;
                }

                // Only the first supported format is used. The third argument, 0, sits in the
                // parent position that later receives uCopiedParentHandle.
                m_ResponseCode = EnumObjectsOfSpecficAttrib(uFirstStorage, FormatCodes[0], 0, out uObjectsFound, out uObjectHandles);
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    break;
                }
                // If no object of that format exists, one is added to the first store and the
                // listing is repeated. An empty result after the add still abandons the test with
                // FAIL.
                if (uObjectsFound == 0)
                {
                    Shell.Log(m_uShellLogLevel, "\nNo objects are there in store. Trying to add some object");
                    // The last argument is the number of objects to add. OPERATIONNOTSUPPORTED
                    // ends the test without a log line of its own.
                    m_ResponseCode = AddObjectToStore(uFirstStorage, FormatCodes[0], 1);
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATIONNOTSUPPORTED)
                    {
                        break;
                    }
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        Shell.Log(m_uShellLogLevel, "\nAddObjectToStore failed.");
                        break;
                    }
                    m_ResponseCode = EnumObjectsOfSpecficAttrib(uFirstStorage, FormatCodes[0], 0, out uObjectsFound, out uObjectHandles);
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        break;
                    }
                    if ((uObjectHandles == null) || (uObjectHandles.Length == 0))
                    {
                        Shell.Log(m_uShellLogLevel, "\nThere are no objects in Store. CopyObject Functional test is abandoned.");
                        break;
                    }
                }
                //get the first object on the store for CopyObject operation
                m_ResponseCode = GetObjectInfo(uObjectHandles[0], out objObjectInfo);
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK || (objObjectInfo == null))
                {
                    break;
                }
                // The parent of the object to copy is recorded so that the destination chosen
                // below differs from where the object already sits.
                uObjToCopyParentHandle = objObjectInfo.GetParentHandle();
                //enumerate the object handles of all associations on the destination store
                uAssociations = null;
                uObjectsFound = 0;
                // Lists associations on the first store to find a destination parent for the
                // within-store copy.
                m_ResponseCode = EnumerateAssociationObjects(uFirstStorage, out uAssociations);
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    break;
                }
                if ((uAssociations == null) || (uAssociations.Length == 0))
                {
                    Shell.Log(m_uShellLogLevel, "\nNo Associations could be found. Trying to create an association");
                    // With no associations, the test tries to create one under parent 0. If the
                    // device does not support this, only the within-store copy is skipped and the
                    // cross-store part still runs; any other failure ends the test.
                    m_ResponseCode = CreateAssociation(uFirstStorage, 0, out uCopiedParentHandle);
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATIONNOTSUPPORTED)
                    {
                        Shell.Log(m_uShellLogLevel, "\nUnable to create an association. CopyObject 'within store test' variation is abandoned");
                        bSkipWithinStore = true;
                    }
                    else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        Shell.Log(m_uShellLogLevel, "\nUnable to create an association. CopyObject functional test is abandoned");
                        break;
                    }
                }
                //Find an association other than the parent association of the object to copy
                else
                {
                    // Takes the first association that is not the object's current parent.
                    // Example: with associations [5, 9] and parent 5, the destination is 9. With
                    // only [5], the destination stays 0.
                    foreach (var uObject in uAssociations)
                    {
                        if (uObjToCopyParentHandle == uObject)
                            continue;
                        uCopiedParentHandle = uObject;
                        break;
                    }
                }
                if (!bSkipWithinStore)
                {
                    // When both handles are 0, the copy would land on the parent the object
                    // already has, so this variation is logged and skipped rather than failed.
                    if ((uCopiedParentHandle == 0) && (uObjToCopyParentHandle == 0))
                    {
                        Shell.Log(m_uShellLogLevel, "\nDoes not contain associations other than root. Can not test CopyObject in same store");
                    }
                    else
                    {
                        //copy the object to the same store
                        m_ResponseCode = CopyObject(uObjectHandles[0], uFirstStorage, uCopiedParentHandle);
                        // Copies the first listed object into uCopiedParentHandle on the same
                        // store. A non-OK reply fails the test.
                        if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            break;
                        }
                        uObjectsFound = 0;
                        //Verify that the copy operation has succeeded. Enumerate objects of the same format on the copied parent handle
                        m_ResponseCode = EnumObjectsOfSpecficAttrib(uFirstStorage, objObjectInfo.GetFormatCode(), uCopiedParentHandle,
                                         out uObjectsFound, out uCopiedObjectHandles);
                        // Lists objects of the source object's format under the destination
                        // parent. An error or an empty result fails the within-store copy.
                        if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            break;
                        }
                        if (uObjectsFound == 0)
                        {
                            Shell.Log(m_uShellLogLevel, "\nDestination parent doesn't contain object moved. CopyObject in the same store failed");
                            break;
                        }
                        //check whether the copied object exists in the new destination parent
                        bcopied = false;
                        // Checks each candidate until VerifyIntegrity matches it against the
                        // source info. A GetObjectInfo failure returns FAIL directly, since a
                        // break would only leave the loop.
                        foreach (var tempObject in uCopiedObjectHandles)
                        {
                            m_ResponseCode = GetObjectInfo(tempObject, out objCopiedObjInfo);
                            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                            {
                                return iRetVal;
                            }
                            if (VerifyIntegrity(objCopiedObjInfo, objObjectInfo))
                            {
                                bcopied = true;
                                break;
                            }
                        }
                        if (!bcopied)
                        {
                            Shell.Log(m_uShellLogLevel, "\nCopyObject operation within the same store failed,");
                            break;
                        }
                        Shell.Log(m_uShellLogLevel, "\nVerification of CopyObject operation test within the same store succeeded,");
                        Shell.Log(m_uShellLogLevel, "\nCopyObject operation within the same store succeeded,");
                    }
                }
                // When no second store qualified, the test ends with PASS. This also happens when
                // the within-store copy was skipped.
                if (uOtherStorage == 0)
                {
                    Shell.Log(m_uShellLogLevel, "\nThere are no multiple stores in this device. Moving objects across multiple " +
                                                "stores cannot be tested.");
                    iRetVal = PASS;
                    break;
                }
                // The cross-store source is the first non-association object returned for the
                // first store with parent argument 0. If there is none, the test ends with PASS
                // because this variation cannot run.
                m_ResponseCode = GetNonAssociationObjectHandles(uFirstStorage, 0, out uObjHandles);
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    break;
                }
                if ((uObjHandles == null) || (uObjHandles.Length == 0))
                {
                    Shell.Log(m_uShellLogLevel, "\nNo non-association objects to copy. CopyObject across stores cannot be tested.");
                    iRetVal = PASS;
                    break;
                }
                uObjToCopyParentHandle = 0;
                // The source's info supplies its format for the later listing and serves as the
                // reference for VerifyIntegrity.
                m_ResponseCode = GetObjectInfo(uObjHandles[0], out objSourceObjInfo);
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK || (objSourceObjInfo == null))
                {
                    break;
                }
                uObjToCopyParentHandle = objSourceObjInfo.GetParentHandle();
                //chk whether there is an association in the current storage
                uCopiedParentHandle = 0;
                uObjectsFound = 0;
                // Associations on the other store are listed so that the copy can go into one of
                // them.
                m_ResponseCode = EnumerateAssociationObjects(uOtherStorage, out uAssociations);
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    break;
                }
                // The destination parent is the first association on the other store, or 0 when
                // that store has none.
                if ((uAssociations != null) && (uAssociations.Length > 0))
                    uCopiedParentHandle = uAssociations[0];
                //copy the object across stores
                m_ResponseCode = CopyObject(uObjHandles[0], uOtherStorage, uCopiedParentHandle);
                // Copies the source to the other store. A non-OK reply fails the test.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    break;
                }
                //Verify that the copy operation has succeeded. Enumerate objects of the same format on the copied parent handle
                uCopiedObjectHandles = null;
                // Lists objects of the source format under the destination parent on the other
                // store, to look for the copy.
                m_ResponseCode = EnumObjectsOfSpecficAttrib(uOtherStorage, objSourceObjInfo.GetFormatCode(),
                                 uCopiedParentHandle, out uObjectsFound, out uCopiedObjectHandles);
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    break;
                }
                if (uObjectsFound == 0)
                    Shell.Log(m_uShellLogLevel, "\nDestination parent to which object was copieddoes not contain copied object. CopyObject across stores failed");
                //check whether the copied object exists in the new destination parent
                bcopied = false;
                // Same matching loop as the within-store check. A GetObjectInfo failure returns
                // FAIL immediately.
                foreach (var tempObject in uCopiedObjectHandles)
                {
                    m_ResponseCode = GetObjectInfo(tempObject, out objCopiedAcrossObjInfo);
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        return iRetVal;
                    }
                    if (VerifyIntegrity(objCopiedAcrossObjInfo, objSourceObjInfo))
                    {
                        bcopied = true;
                        break;
                    }
                }
                // Only a verified copy on the other store sets PASS. Otherwise the failure is
                // logged and FAIL is returned.
                if (!bcopied)
                    Shell.Log(m_uShellLogLevel, "\nCopyObject operation across the stores failed.");
                else
                {
                    Shell.Log(m_uShellLogLevel, "\nVerification of CopyObject operation test across the stores succeeded,");
                    iRetVal = PASS;
                    Shell.Log(m_uShellLogLevel, "\nCopyObject operation across the stores succeeded.");
                    iRetVal = PASS;
                }
            }
            while (false);
            return iRetVal;
        }

        /// <summary>
        /// Runs several DeleteObject variations in sequence on the current session. It deletes a
        /// single object by handle, deletes all objects of one specific format, deletes with the
        /// handle and format both set to all, checks partial deletion when write-protected objects
        /// are present, and finally deletes an association. Objects are added when too few exist,
        /// and protection is cleared first so earlier runs do not block deletion. iRetVal becomes
        /// PASS only at the very end, after the association deletion is verified; every earlier
        /// failure returns FAIL.
        /// </summary>
        private int DeleteObjectFuncTest()
        {
            var iRetVal = FAIL;
            m_uBytesRead = 0;
            uint[] uStorageIDs = null;
            uint[] uObjectHandles = null;
            uint uObjectsFound = 0;
            // Cleared only when GetNumObjects inside an association replies PARAMETERNOTSUPPORTED.
            // When false, the association-count check after deletion is skipped.
            bool testPartialDeletion = true;
            MTP_FORMATCODE[] FormatCodes = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
            // Inside this block, nested loops exit with return instead of break, because a break
            // would only leave the innermost loop.
            do
            {
                m_ResponseCode = GetStorageIDs(out uStorageIDs);
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    break;
                }
                if ((uStorageIDs == null) || (uStorageIDs.Length == 0))
                {
                    Shell.Log(m_uShellLogLevel, "\nThere are no stores available on this device." +
                                                "Test is abandoned.");
                    break;
                }
                m_ResponseCode = EnumerateObjectFormats(out FormatCodes);
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    break;
                }
                if ((FormatCodes == null) || (FormatCodes.Length == 0))
                {
                    Shell.Log(m_uShellLogLevel, "\nThere are no object formats supported by this device." +
                                                "Test is abandoned.");
                    break;
                }
                // Lists objects across all stores and formats; a non-OK reply ends the test with
                // FAIL.
                m_ResponseCode = EnumerateObjects(uStorageIDs, FormatCodes, out uObjectHandles);
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    break;
                }
                Shell.Log(m_uShellLogLevel, "\nNo objects are there in store. Trying to add object");
                // Adds one object with format 0 to the first store before listing again.
                // OPERATIONNOTSUPPORTED ends the test with FAIL and no log line of its own.
                m_ResponseCode = AddObjectToStore(uStorageIDs[0], 0, 1);
                if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATIONNOTSUPPORTED)
                {
                    break;
                }
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    Shell.Log(m_uShellLogLevel, "\nAddObjectToStore failed.");
                    break;
                }
                // If this listing fails or comes back empty, the branch only logs, and the method
                // returns FAIL after the block.
                m_ResponseCode = EnumerateObjects(uStorageIDs, FormatCodes, out uObjectHandles);
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    Shell.Log(m_uShellLogLevel, "\nEnumerateObjects failed.");
                }
                else if ((uObjectHandles == null) || (uObjectHandles.Length == 0))
                {
                    Shell.Log(m_uShellLogLevel, "\nThere are no objects in Store. DeletObject Functional test is abandoned.");
                }
                else
                {
                    // For every store, fetches all object handles (format UNUSED, parent 0) and
                    // clears protection on each, so that protection left on objects does not block
                    // the deletions below. A failed call, or any store with no objects, returns
                    // FAIL.
                    foreach (var uStore in uStorageIDs)
                    {
                        uint[] uStoreObjectHandles = null;
                        m_uNumObjects = 0;
                        m_ResponseCode = GetObjectHandles(uStore, MTP_FORMATCODE.MTP_FORMATCODE_UNUSED, 0, out m_uNumObjects,
                                         out uStoreObjectHandles);
                        if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            Shell.Log(m_uShellLogLevel, "\nGetObjectHandles failed.");
                            return iRetVal;
                        }
                        if ((uStoreObjectHandles == null) || (uStoreObjectHandles.Length == 0))
                        {
                            Shell.Log(m_uShellLogLevel, "\nThere are no objects in Store. DeletObject Functional test is abandoned.");
                            return iRetVal;
                        }
                        //Enumerate and set the protection status of all objects
                        foreach (var uObj in uStoreObjectHandles)
                        {
                            // A failed SetObjectProtection during this setup abandons the whole
                            // test.
                            m_ResponseCode = SetObjectProtection(uObj, MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_NO_PROTECTION);
                            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                            {
                                Shell.Log(m_uShellLogLevel, "\nTest setup failed. DeletObject Functional test is abandoned.");
                                return iRetVal;
                            }
                        }
                    }
                    Shell.Log(m_uShellLogLevel, "\nTesting DeleteObject with formatcode 0x00000000.");
                    //For the first object in the first store delete the object with formatcode 0x00000000.
                    m_ResponseCode = DeleteObject(uObjectHandles[0], MTP_FORMATCODE.MTP_FORMATCODE_UNUSED);
                    // Deletes the first enumerated handle with format UNUSED. Any non-OK reply
                    // fails the test.
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        Shell.Log(m_uShellLogLevel, "\nDelete Operation Functional Test failed\n");
                        return iRetVal;
                    }
                    //chk whether the object is deleted
                    m_ResponseCode = GetObject(uObjectHandles[0], out m_uBytesRead);
                    // After deletion, GetObject on the same handle must fail. An OK reply means
                    // the object still exists, and the test returns FAIL.
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        Shell.Log(m_uShellLogLevel, "\nObject exists even after deletion\n");
                        Shell.Log(m_uShellLogLevel, "\nDeleteObject with formatcode 0x00000000 failed.");
                        return iRetVal;
                    }
                    Shell.Log(m_uShellLogLevel, "\nDeleteObject verification succeeded: Get operation for a deleted object failed");
                    Shell.Log(m_uShellLogLevel, "\nDeleteObject with formatcode 0x00000000 succeeded.");
                    Shell.Log(m_uShellLogLevel, "\nTesting DeleteObject with a specific formatcode.");
                    //If the device supports Object Formatcode information test that oph also:
                    //Using the formatcode of the object in the store delete the object from the store
                    var Result = false;
                    // Tries each supported format in turn on the first store. A format for which
                    // no object exists, and none can be added, is skipped with continue.
                    foreach (var FormatCode in FormatCodes)
                    {
                        Shell.Log(m_uShellLogLevel, "\nTesting DeleteObject for objects of Format " + FormatCode);
                        // Lists objects of this format with parent argument 0. An error reply ends
                        // the whole test.
                        m_ResponseCode = EnumObjectsOfSpecficAttrib(uStorageIDs[0], FormatCode, 0, out uObjectsFound, out uObjectHandles);
                        if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            return iRetVal;
                        }
                        if ((uObjectsFound == 0) || (uObjectHandles == null))
                        {
                            Shell.Log(m_uShellLogLevel, "\nNo objects of format " + FormatCode + " are there in store." +
                                                        " Trying to add object");
                            // Adds one object of the current format when none exist. A failed add
                            // or an empty listing afterwards only skips this format.
                            m_ResponseCode = AddObjectToStore(uStorageIDs[0], FormatCode, 1);
                            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                            {
                                Shell.Log(m_uShellLogLevel, "\nUnable to test DeleteObject with Format: " + FormatCode);
                                continue;
                            }
                            m_ResponseCode = EnumObjectsOfSpecficAttrib(uStorageIDs[0], FormatCode, 0, out uObjectsFound, out uObjectHandles);
                            if ((m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) || (uObjectsFound == 0))
                            {
                                Shell.Log(m_uShellLogLevel, "\nUnable to test DeleteObject with Format: " + FormatCode);
                                continue;
                            }
                        }
                        // Passes uint.MaxValue (0xFFFFFFFF) as the handle, which MTP uses to mean
                        // all objects, limited here by the format argument.
                        m_ResponseCode = DeleteObject(uint.MaxValue, FormatCode);
                        // Either reply means the device does not accept the format parameter. The
                        // parameter is optional, so Result is set and the loop ends without
                        // failing.
                        if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETERNOTSUPPORTED ||
                            m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_SPECIFICATIONBYFORMATUNSUPPORTED)
                        {
                            Shell.Log(m_uShellLogLevel, "\nDevice does not support 'ObjectFormatCode parameter' in DeleteObject Operation.");
                            //Dont fail the test because ObjFormatCode is an optional parameter
                            Result = true;
                            break;
                        }
                        if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            Shell.Log(m_uShellLogLevel, "\nDelete Operation Functional Test failed\n");
                            return iRetVal;
                        }
                        // Verification lists the format again. A count of zero logs success and
                        // ends the loop, so the loop stops at the first format whose deletion is
                        // verified.
                        m_ResponseCode = EnumObjectsOfSpecficAttrib(uStorageIDs[0], FormatCode, 0, out uObjectsFound, out uObjectHandles);
                        if ((m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK) && (uObjectsFound == 0))
                        {
                            Shell.Log(m_uShellLogLevel, "\nDeleteObject with format code: " + FormatCode + " verification succeeded");
                            break;
                        }
                        // OK with objects still present means the deletion missed some of them,
                        // and the test returns FAIL.
                        if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            Shell.Log(m_uShellLogLevel, "\nDeleteObject with format code: " + FormatCode + " verification failed." +
                                                        " Objects of this format exist after Delete operation");
                            return iRetVal;
                        }
                        if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            Result = true;
                            Shell.Log(m_uShellLogLevel, "\nDeleteObject operation with specific format code verification can't be done");
                            break;
                        }
                    }
                    // Result is true when the format variation could not be checked, and then the
                    // summary line is not logged.
                    if (!Result)
                        Shell.Log(m_uShellLogLevel, "\nDeleteObject with all specific supported formatcode succeeded.");
                    //Delete the objects on the storage with the Format Code as all images
                    Shell.Log(m_uShellLogLevel, "\nTesting DeleteObject with Object Handle and Format code as 0xFFFFFFFF.");
                    // The next variation needs at least two objects in total across all stores.
                    m_ResponseCode = EnumerateObjects(uStorageIDs, FormatCodes, out uObjectHandles);
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        return iRetVal;
                    }
                    if ((uObjectHandles == null) || (uObjectHandles.Length < 2))
                    {
                        Shell.Log(m_uShellLogLevel, "\nNo objects are there in store. Trying to add object");
                        // Adds just enough objects to reach two. Example: with one handle listed,
                        // 2 - 1 = 1 object is added; with a null list, 2 objects are added.
                        m_ResponseCode = AddObjectToStore(uStorageIDs[0], MTP_FORMATCODE.MTP_FORMATCODE_UNUSED,
                                         (uint)(2 - (uObjectHandles == null ? 0 : uObjectHandles.Length)));
                        if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATIONNOTSUPPORTED)
                        {
                            return iRetVal;
                        }
                        if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            Shell.Log(m_uShellLogLevel, "\nAddObjectToStore failed.");
                            return iRetVal;
                        }
                        m_ResponseCode = EnumerateObjects(uStorageIDs, FormatCodes, out uObjectHandles);
                        if ((m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) || (uObjectHandles == null)
                            || (uObjectHandles.Length < 2))
                        {
                            Shell.Log(m_uShellLogLevel, "\nNoObjects are present in the store. Unable to test delete object");
                            return iRetVal;
                        }
                    }
                    //Delete objects with formatcode as all images
                    m_ResponseCode = DeleteObject(uint.MaxValue, (MTP_FORMATCODE)(-1));
                    if ((m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETERNOTSUPPORTED) ||
                        (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_SPECIFICATIONBYFORMATUNSUPPORTED))
                        Shell.Log(m_uShellLogLevel, "\nDevice does not support 'ObjectFormatCode parameter' in DeleteObject Operation.");
                    else
                    {
                        if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            Shell.Log(m_uShellLogLevel, "\nDelete Operation Functional Test failed\n");
                            return iRetVal;
                        }
                        // Checks the result by asking for handles with the same -1 format on the
                        // first store. A nonzero count is logged as a failure but does not end the
                        // test. PARAMETERNOTSUPPORTED only logs that the result cannot be
                        // verified.
                        m_ResponseCode = GetObjectHandles(uStorageIDs[0], (MTP_FORMATCODE)(-1), 0, out uObjectsFound, out uObjectHandles);
                        if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            //chk whether all objects with format code as all images are deleted
                            if (uObjectsFound == 0)
                                Shell.Log(m_uShellLogLevel, "\nDeleteObject with Object Handle and Format code as 0xFFFFFFFF succeeded.");
                            else
                                Shell.Log(m_uShellLogLevel, "\nDelete Operation Functional Test verification failed" +
                                                            " Some images exist after Delete operation with all images format code");
                        }
                        else if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETERNOTSUPPORTED)
                            Shell.Log(m_uShellLogLevel, "\nGetObjectHandles failed with FormatCode_AllImages." +
                                                        "Unable to verify DeleteObject operation");
                        else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            Shell.Log(m_uShellLogLevel, "\nDelete Operation Functional Test failed\n");
                            return iRetVal;
                        }
                    }
                    Shell.Log(m_uShellLogLevel, "\nTesting DeleteObject with write protected objects in Store.");
                    // Lists objects again for the partial-deletion variation, adding objects to
                    // reach two in the same way as above.
                    m_ResponseCode = EnumerateObjects(uStorageIDs, FormatCodes, out uObjectHandles);
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        return iRetVal;
                    }
                    //chk whether there are atleast 2 objects other than root objects in the store.
                    //Partial deletion cannot be tested otherwise
                    if ((uObjectHandles == null) || (uObjectHandles.Length < 2))
                    {
                        Shell.Log(m_uShellLogLevel, "\nNo objects are there in store. Trying to add object");
                        m_ResponseCode = AddObjectToStore(uStorageIDs[0], MTP_FORMATCODE.MTP_FORMATCODE_UNUSED,
                                         (uint)(2 - (uObjectHandles == null ? 0 : uObjectHandles.Length)));
                        if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATIONNOTSUPPORTED)
                        {
                            return iRetVal;
                        }
                        if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            Shell.Log(m_uShellLogLevel, "\nAddObjectToStore failed.");
                            return iRetVal;
                        }
                        m_ResponseCode = EnumerateObjects(uStorageIDs, FormatCodes, out uObjectHandles);
                        if ((m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) || (uObjectHandles == null)
                            || (uObjectHandles.Length < 2))
                        {
                            Shell.Log(m_uShellLogLevel, "\nAtleast two objects other than root are needed to test partial deletion. " +
                                                        "less than two objects are present in store.Can not test DeleObject for partial deletion.");
                            return iRetVal;
                        }
                    }
                    //At this point of test verify DeleteObject partial deletion
                    var uTotalNumberOfObjects = (uint)uObjectHandles.Length;
                    // The first object is left unprotected and every other one is made READ_ONLY,
                    // so a delete-all should remove exactly one. The replies from these
                    // SetObjectProtection calls are not checked.
                    SetObjectProtection(uObjectHandles[0], MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_NO_PROTECTION);
                    for (var uObjCounter = 1; uObjCounter < uTotalNumberOfObjects; uObjCounter++)
                        SetObjectProtection(uObjectHandles[uObjCounter], MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_READ_ONLY);
                    // Deletes all objects with format UNUSED. The device must answer
                    // PARTIALDELETION because protected objects remain.
                    m_ResponseCode = DeleteObject(uint.MaxValue, MTP_FORMATCODE.MTP_FORMATCODE_UNUSED);
                    // Any other reply is logged, and the method then returns FAIL after the block.
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_PARTIALDELETION)
                        Shell.Log(m_uShellLogLevel, "\nDeleteObject is supposed to return MTP_RESPONSECODE_PARTIALDELETION" +
                                                    " but returned " + m_ResponseCode.ToString());
                    //chk whether the first object alone is deleted
                    else
                    {
                        // Lists the remaining objects and clears their protection again, so later
                        // steps and later runs can delete them.
                        m_ResponseCode = EnumerateObjects(uStorageIDs, FormatCodes, out uObjectHandles);
                        if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                            Shell.Log(m_uShellLogLevel, "\nEnumerateObjects failed.");
                        else if ((uObjectHandles == null) || (uObjectHandles.Length == 0))
                            Shell.Log(m_uShellLogLevel, "\nThere are no objects in Store. DeleteObject Operation Functional test is abandoned.");
                        else
                        {
                            var uObjectRemaining = (uint)uObjectHandles.Length;
                            foreach (var uObj in uObjectHandles)
                                SetObjectProtection(uObj, MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_NO_PROTECTION);
                            // Exactly one object should be gone. Example: with 5 objects before, 4
                            // should remain, and 4 + 1 = 5 passes. If 3 remain, a protected object
                            // was deleted.
                            if (uObjectRemaining + 1 != uTotalNumberOfObjects)
                            {
                                Shell.Log(m_uShellLogLevel, "\nWrite Protected objects were deleted.");
                                Shell.Log(m_uShellLogLevel, "\nTest of DeleteObject on write-protected objects failed.");
                            }
                            else
                            {
                                Shell.Log(m_uShellLogLevel, "\nTest of DeleteObject on write-protected objects succeeded.");
                                uint uNumObjectBeforeAssnDeletion;
                                uint uNumObjectAfterAssnDeletion;
                                uint uFirstAssnInStore;
                                uint[] uAssociations;
                                //Get the first Association from the list of Associations in store1
                                uNumObjectBeforeAssnDeletion = 0;
                                uNumObjectAfterAssnDeletion = 0;
                                uFirstAssnInStore = 0;
                                // Counts objects on the first store with format 0 and parent 0
                                // before the association step. A non-OK reply returns FAIL.
                                m_ResponseCode = GetNumObjects(uStorageIDs[0], 0, 0, out uNumObjectBeforeAssnDeletion);
                                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                                {
                                    return iRetVal;
                                }
                                uAssociations = null;
                                // Lists associations on the first store to find one to delete.
                                m_ResponseCode = EnumerateAssociationObjects(uStorageIDs[0], out uAssociations);
                                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                                {
                                    return iRetVal;
                                }
                                // If there are none, the test tries to create one under parent 0.
                                // Either failure reply abandons the association step with FAIL.
                                if ((uAssociations == null) || (uAssociations.Length == 0))
                                {
                                    Shell.Log(m_uShellLogLevel, "\nNo Associations could be found. Trying to create an association");
                                    m_ResponseCode = CreateAssociation(uStorageIDs[0], 0, out uFirstAssnInStore);
                                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATIONNOTSUPPORTED)
                                    {
                                        Shell.Log(m_uShellLogLevel, "\nUnable to create an association. DeleteObject for an association test variation is abandoned");
                                        return iRetVal;
                                    }
                                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                                    {
                                        Shell.Log(m_uShellLogLevel, "\nUnable to create an association. DeleteObject for an association test is abandoned");
                                        return iRetVal;
                                    }
                                }
                                else
                                {
                                    var idx = uAssociations.Length;
                                    // Scans from the end of the list and takes the last nonzero
                                    // handle. Example: [0, 7, 9] gives 9. If every handle is 0,
                                    // uFirstAssnInStore stays 0 and the step is abandoned.
                                    for (; idx > 0; idx--)
                                        if (uAssociations[idx - 1] != 0)
                                        {
                                            uFirstAssnInStore = uAssociations[idx - 1];
                                            break;
                                        }
                                }
                                // With no usable association, the method logs and returns FAIL,
                                // since PASS is set only after the association is deleted.
                                if (uFirstAssnInStore == 0)
                                    Shell.Log(m_uShellLogLevel, "\nNo associations are available to test Test is abandoned.");
                                else
                                {

                                    // Counts objects inside the chosen association.
                                    // PARAMETERNOTSUPPORTED turns off the count check after
                                    // deletion, and any other error returns FAIL.
                                    m_ResponseCode = GetNumObjects(uStorageIDs[0], 0, uFirstAssnInStore, out uNumObjectAfterAssnDeletion);
                                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETERNOTSUPPORTED)
                                        testPartialDeletion = false;
                                    else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                                    {
                                        return iRetVal;
                                    }
                                    Shell.Log(m_uShellLogLevel, "\nTesting DeleteObject with objecthandle of an association.");
                                    // Clears protection on the association so that its deletion is
                                    // not refused.
                                    SetObjectProtection(uFirstAssnInStore, MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_NO_PROTECTION);
                                    uAssociations = null;
                                    // Lists associations just before deleting, and this list
                                    // becomes the baseline for the count check below.
                                    m_ResponseCode = EnumerateAssociationObjects(uStorageIDs[0], out uAssociations);
                                    //delete the association
                                    m_ResponseCode = DeleteObject(uFirstAssnInStore, 0);
                                    // The association was deleted with format 0 on the line above.
                                    // A non-OK reply is logged, and the method returns FAIL.
                                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                                        Shell.Log(m_uShellLogLevel, "\nDelete Operation Functional Test failed\n");
                                    else
                                    {
                                        if (testPartialDeletion)
                                        {
                                            uint[] uObjHandlesAfterAssDeletion = null;
                                            // Lists associations again after the deletion.
                                            m_ResponseCode = EnumerateAssociationObjects(uStorageIDs[0], out uObjHandlesAfterAssDeletion);
                                            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                                            {
                                                return iRetVal;
                                            }
                                            // Exactly one association must be gone. Example: with
                                            // 3 in the baseline, 2 must remain.
                                            if (uObjHandlesAfterAssDeletion.Length != (uAssociations.Length - 1))
                                            {
                                                Shell.Log(m_uShellLogLevel, "\nVerification of no of objects present after association deletion failed.");
                                                Shell.Log(m_uShellLogLevel, "\nDeleteObject with object handle of an association failed.");
                                                return iRetVal;
                                            }
                                        }
                                        //Chk whether the object is deleted by doing GetObjectInfo
                                        IMtpObjectInfo objObjectInfo = null;
                                        // GetObjectInfo on the deleted handle must fail. An OK
                                        // reply means the association still exists.
                                        m_ResponseCode = GetObjectInfo(uFirstAssnInStore, out objObjectInfo);
                                        if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                                        {
                                            Shell.Log(m_uShellLogLevel, "\nGetObjectInfo of the deleted association " + uFirstAssnInStore +
                                                                        " succeeded after deletion.");
                                            Shell.Log(m_uShellLogLevel, "\nTest of DeleteObject with object handle of an association failed.");
                                        }
                                        else
                                        {
                                            Shell.Log(m_uShellLogLevel, "\nTest of DeleteObject with object handle of an association succeeded.");
                                            // The only place this method sets PASS: every earlier
                                            // variation must have been passed or skipped for
                                            // execution to reach here.
                                            iRetVal = PASS;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            while (false);
            return iRetVal;
        }
    }
}
