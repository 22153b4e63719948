/*
 * Runs negative MTP compliance tests against a connected device, and each test returns TEST_PASS,
 * TEST_FAIL or SKIP_TEST. The store-not-available tests follow one pattern. They collect storage
 * IDs, object formats and, where needed, object and folder handles while the store is present. A
 * dialog then asks the operator to remove the store, one operation is issued, and the test passes
 * only on MTP_RESPONSECODE_STORENOTAVAILABLE before the operator is asked to reinsert it. The
 * store-full tests first confirm the operation is supported, gather the same inputs and leave the
 * probing to TestStoreFull. All tests reset and then refill shared member fields such as
 * m_uStorageIDs, m_SupportedFormats and m_ResponseCode, so those fields hold meaningful values
 * only after a test's own setup has run.
 */
using System;
using MTPHelperLibrary;
using MtpLib;
using CSShell;
using MTPUtils;
using System.Windows.Forms;

namespace MTPTestMod
{
    public partial class CMTPTestOperations : CMTPOperations
    {

        #region StoreNotAvailable

        /// <summary>
        /// Checks InitiateOpenCapture against a removed store. A failed or empty storage
        /// enumeration gives TEST_FAIL, Cancel in the dialog gives SKIP_TEST, and only a
        /// STORENOTAVAILABLE reply gives TEST_PASS. The store ID sent is the first one collected
        /// while the store was still inserted.
        /// </summary>
        private int InitateOpenCaptureManualNegTest() 
        {
            // Starts as failure, so every early return below reports TEST_FAIL unless a branch
            // overwrites it.
            int iRetVal = TEST_FAIL;
            // The shared fields are cleared first so that values read later come from this run and
            // not from an earlier test.
            m_uStorageIDs = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;

            // The storage list is read while the store is still present; its first entry is the ID
            // later aimed at the removed store.
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                // A non-OK reply ends the test as TEST_FAIL without a log line from this method.
                return iRetVal;
            }

            // Null and zero length are both treated as "no stores", because index 0 is read
            // further down.
            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no stores available on this device.Test is abandoned.");
                return iRetVal;
            }

            Shell.Log(MSG_LOG, "\nTesting " + m_OperationCode.ToString() + " operation for MTP_RESPONSECODE_STORENOTAVAILABLE ResponseCode");
            DialogResult diagResult;
            // Blocks until the operator answers; after OK the code assumes the store is physically
            // gone.
            diagResult = ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "PTP Compliance Tool", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

            // Cancel turns the result into SKIP_TEST rather than TEST_FAIL, and the reinsert
            // prompt in the other branch is not shown.
            if (diagResult == DialogResult.Cancel)
            {
                // If user clicked Cancel, abort the test.
                Shell.Log(MSG_LOG, "\nUser cancelled the test execution. The Test is aborted");
                iRetVal = SKIP_TEST;
            }
            else
            {

            //Set device properties MTP_DEVICEPROPCODE_NoStorageThReshold and MTP_DEVICEPROPCODE_ActtionBarThreshold to 1
            uint uValue = 1;
            // Convert.ToUInt16 boxes the value as a 16-bit unsigned integer, so each threshold
            // property is written as a UINT16 with value 1.
            object objValue = Convert.ToUInt16(uValue);
            // The extension codes are cast to MTP_DEVICEPROPCODE to fit SetDevicePropValue, which
            // takes the value object by ref; the same object variable is refilled before the
            // second call.
            SetDevicePropValue((MTP_DEVICEPROPCODE)MTP_DEVICEPROPCODE_EXT.MTP_DEVICEPROPCODE_MTP_DEVICEPROPCODE_NoStorageThReshold, ref objValue);
            uValue = 1;
            objValue = Convert.ToUInt16(uValue);
            SetDevicePropValue ((MTP_DEVICEPROPCODE)MTP_DEVICEPROPCODE_EXT.MTP_DEVICEPROPCODE_ActionBarThreshold, ref objValue); 
            
            // Only this reply decides the result. STORENOTAVAILABLE passes, and any other code, OK
            // included, fails and is logged with the code actually received.
            m_ResponseCode = InitiateOpenCapture(m_uStorageIDs[0], MTP_FORMATCODE.MTP_OBJECTONLY);
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE)
            {
                iRetVal = TEST_PASS;
                Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " Operation Response Code: " + m_ResponseCode.ToString() + " manual Test succeeded");
            }
            else
            {
                Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " Operation returned response code " + m_ResponseCode.ToString() + ". It is expected to return MTP_RESPONSECODE_STORENOTAVAILABLE.");
            }
            // Shown on both pass and fail, so the operator restores the store before the next test
            // starts.
            ShowMessage("Insert back the store(s) now\n", "PTP Compliance Tool", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return iRetVal;
        }

        /// <summary>
        /// Checks MoveObject against a removed store. Before removal it needs one object handle and
        /// a folder other than that object's current parent in the first store. If enumeration
        /// finds no objects, it adds one with AddObjectToStore and enumerates again. Early failures
        /// give TEST_FAIL, Cancel gives SKIP_TEST, and only STORENOTAVAILABLE from MoveObject gives
        /// TEST_PASS.
        /// </summary>
        private int MoveObjectManualNegTest() 
        {
            IMtpObjectInfo objInfo;
            int iRetVal = TEST_FAIL;
            m_uStorageIDs = null;
            m_uObjectHandles = null;
            m_SupportedFormats = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;

            // Storage IDs are needed for both enumeration and the move target, so failure here
            // ends the test at once.
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no stores available on this device.Test is abandoned.");
                return iRetVal;
            }

            // Supported formats drive the object enumeration and supply the format for any object
            // created below.
            m_ResponseCode = EnumerateObjectFormats (out m_SupportedFormats);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
               return iRetVal;
            }

            // An empty format list would make m_SupportedFormats[0] below invalid, so the test
            // stops here.
            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no object formats supported by this device.Test is abandoned.");
                return iRetVal;
            }

            // Enumerates over all collected stores and all supported formats; the first handle
            // returned becomes the object to move.
            m_ResponseCode = EnumerateObjects(m_uStorageIDs, m_SupportedFormats, out m_uObjectHandles);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
               return iRetVal;
            }

            // When nothing is found, one object of the first supported format is added to the
            // first store and enumeration is repeated. OPERATION_NOT_SUPPORTED returns TEST_FAIL
            // silently, and other failures are logged first.
            if (null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
            {
                Shell.Log(MSG_LOG,"\nNo objects are there in store. Trying to add some object");
                m_ResponseCode = AddObjectToStore(m_uStorageIDs[0], m_SupportedFormats[0], 1);
                
                if(MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED == m_ResponseCode)
                 {
                    return iRetVal;
                 }
                else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                     Shell.Log(MSG_LOG,"\nAddObjectToStore failed.");
                     return iRetVal;
                }
                m_ResponseCode = EnumerateObjects(m_uStorageIDs, m_SupportedFormats, out m_uObjectHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                     Shell.Log(MSG_LOG,"\nEnumerateObjects failed.");
                     return iRetVal;
                }
                if (null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
                {
                    Shell.Log(MSG_LOG,"\nThere are no objects in Store. MoveObjectm_ResponseCode manual test is abandoned.");
                    return iRetVal;
                }
             }
           
            uint uCurrentParent = 0;
            uint uNewParent = 0;

            // The object's info is read only to learn its current parent, so that a different
            // folder can be picked as the move destination.
            m_ResponseCode = GetObjectInfo (m_uObjectHandles[0],out objInfo);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
               return iRetVal;
            }

            uCurrentParent = objInfo.GetParentHandle();

            uint uFolderHandleCount = 0;
            uint[] uFolderHandles = null;

            // Lists association (folder) objects in the first store; a failed call or a folder
            // count of zero ends the test as TEST_FAIL.
            m_ResponseCode = EnumObjectsOfSpecficAttrib(m_uStorageIDs[0], MTP_FORMATCODE.MTP_ASSOCIATION, 0, out uFolderHandleCount, out uFolderHandles);
            if(( MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode) || (0 == uFolderHandleCount))
            {
                return iRetVal;
            }
            
            // Takes the first folder whose handle differs from the current parent. Example: parent
            // 7 and folders {7, 12, 15} give new parent 12; if every folder equals the parent,
            // uNewParent stays 0.
            foreach(uint uHandle in uFolderHandles)
            {
                if (uCurrentParent != uHandle)
                {
                    uNewParent = uHandle;
                    break;
                }
            }

            // Both zero means no distinct folder was found and the object already has parent 0, so
            // the destination would equal the current location; the test returns TEST_FAIL. If
            // only one of them is 0, the test continues.
            if( (0 == uNewParent) && (0 == uCurrentParent) )
            {
                return iRetVal;
            }

            // One object handle and two folder handles are available. Now disable the store.

            Shell.Log(MSG_LOG,"\nTesting " + m_OperationCode.ToString() + " operation for MTP_RESPONSECODE_STORENOTAVAILABLE ResponseCode");
            DialogResult diagResult;
            // From here on the store is expected to be absent, so every device call below is the
            // one being judged.
            diagResult = ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "MTP Compliance Tool", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

            // Cancel yields SKIP_TEST and skips both the move and the reinsert prompt.
            if (diagResult == DialogResult.Cancel)
            {
                // If user clicked Cancel, abort the test.
                Shell.Log(MSG_LOG, "\nUser cancelled the test execution. The Test is aborted");
                iRetVal = SKIP_TEST;
            }
            else
            {

            // Moves the first enumerated object to the first store under the chosen folder; only a
            // STORENOTAVAILABLE reply counts as a pass.
            m_ResponseCode = MoveObject (m_uObjectHandles[0],m_uStorageIDs[0],uNewParent);
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE)
                {
                    iRetVal = TEST_PASS;
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " Operation Response Code: " + m_ResponseCode.ToString() + " manual Test succeeded");
                }
                else
                {
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " Operation returned response code " + m_ResponseCode.ToString() + ". It is expected to return MTP_RESPONSECODE_STORENOTAVAILABLE.");
                }
                // Runs after either outcome so the store is back before later tests enumerate it
                // again.
                ShowMessage("Insert back the store(s) now\n", "MTP Compliance Tool", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return iRetVal;
        }

        /// <summary>
        /// Checks SendObjectInfo against a removed store. While the store is present it needs a
        /// store and a supported format, and it frees room for five images in the first store.
        /// After removal it builds an object description with NewObject and sends it. Only a
        /// STORENOTAVAILABLE reply passes.
        /// </summary>
        private int SendObjectInfoManualNegTest() 
        {
            int iRetVal = TEST_FAIL;
            m_uStorageIDs = null;
            m_SupportedFormats = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;

            // The first storage ID is reused for the room-making step and as the target store of
            // the dataset.
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no stores available on this device.Test is abandoned.");
                return iRetVal;
            }

            // Supported formats are needed so NewObject can build a dataset in a format the device
            // claims to accept.
            m_ResponseCode = EnumerateObjectFormats (out m_SupportedFormats);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
               return iRetVal;
            }

            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no object formats supported by this device.Test is abandoned.");
                return iRetVal;
            }

            //The SendObjectInfo operation creates a new object in the end of the factory default folder order. In the worst case, 
            //we might have to iterate through ~500 objects before finding this new object.
            //So as a precaution, reducing any different in to ~5 objects by making MakeRoomForCapturingImages NumImages argument 5.
            ulong uFreeSpaceInBytes = 0;

            // The count of 5 is the NumImages argument named in the comment above. The free-space
            // output is not read by this test.
            m_ResponseCode = MakeRoomForCapturingImages(m_uStorageIDs[0], 5, out uFreeSpaceInBytes);

            // OPERATION_NOT_SUPPORTED is reported as a full store with no deletion available, and
            // any other non-OK code as a plain failure; both return TEST_FAIL before the operator
            // is prompted.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED == m_ResponseCode)
            {
                Shell.Log(MSG_LOG, "\nThere is no space in the store.No deletion operations are supported.Test is abandoned.");
                return iRetVal;
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                Shell.Log(MSG_LOG, "\nMakeRoomForCapturingImages failed.");
                return iRetVal;
            }

            Shell.Log(MSG_LOG,"\nTesting " + m_OperationCode.ToString() + " operation for MTP_RESPONSECODE_STORENOTAVAILABLE ResponseCode");
            DialogResult diagResult;
            diagResult = ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "MTP Compliance Tool", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

            // Cancel gives SKIP_TEST; nothing is sent to the device in that case.
            if (diagResult == DialogResult.Cancel)
            {
                // If user clicked Cancel, abort the test.
                Shell.Log(MSG_LOG, "\nUser cancelled the test execution. The Test is aborted");
                iRetVal = SKIP_TEST;
            }
            else
            {
                // 0xffffffff is the MTP parent value that places a new object in the root of the
                // target store.
                uint uParentHandle = 0xffffffff;
                uint uResultStore = 0;
                uint uResultParentHandle = 0;
                uint uResultHandle = 0;
                IMtpObjectInfo ObjectInfo = null;
                byte[] bData = null;

                // Builds the object info, plus a data buffer this test does not send, for the
                // first supported format with no extra input; a non-OK reply ends the test as
                // TEST_FAIL.
                m_ResponseCode = NewObject(m_uStorageIDs[0], uParentHandle, m_SupportedFormats[0], null, out ObjectInfo, out bData);
                if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                   return iRetVal;
                }
                // The returned store, parent and handle are held in locals and not used; only the
                // response code decides the verdict.
                m_ResponseCode = SendObjectInfo(m_uStorageIDs[0], uParentHandle, ObjectInfo, out uResultStore, out uResultParentHandle, out uResultHandle);
                if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE)
                {
                    iRetVal = TEST_PASS;
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " Operation Response Code: " + m_ResponseCode.ToString() + " manual Test succeeded");
                }
                else
                {
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " Operation returned response code " + m_ResponseCode.ToString() + ". It is expected to return MTP_RESPONSECODE_STORENOTAVAILABLE.");
                }
                // Reminds the operator to reinsert the store after the SendObjectInfo attempt,
                // whatever its outcome.
                ShowMessage("Insert back the store(s) now\n", "MTP Compliance Tool", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return iRetVal;
        }


        /// <summary>
        /// Checks SendObject against a removed store. SendObjectInfo is issued while the store is
        /// present, and its result parent and handle go into the shared fields. Only the data
        /// phase, SendObject with the bytes from NewObject, is sent after the operator removes the
        /// store. A STORENOTAVAILABLE reply passes.
        /// </summary>
        private int SendObjectManualNegTest() 
        {
            int iRetVal = TEST_FAIL;
            byte[] bData = null;
            uint uObjectSize = 0;
            // 0xffffffff as parent places the object in the root of the first store.
            uint uParentHandle = 0xffffffff;
            uint uResultStoreID = 0;
            // These shared result fields are reset here because the SendObjectInfo call below
            // writes into them.
            m_uResultParentHandle = 0;
            m_uResultHandle = 0;
            m_ObjectInfo = null;
            m_uStorageIDs = null;
            m_SupportedFormats = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;

            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no stores available on this device.Test is abandoned.");
                return iRetVal;
            }
                        
            m_ResponseCode = EnumerateObjectFormats (out m_SupportedFormats);
            
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
               return iRetVal;
            }
 
            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no object formats supported by this device.Test is abandoned.");
                return iRetVal;
            }

            //The SendObjectInfo operation creates a new object in the end of the factory default folder order. In the worst case, 
            //we might have to iterate through ~500 objects before finding this new object.
            //So as a precaution, reducing any different in to ~5 objects by making MakeRoomForCapturingImages NumImages argument 5.
            ulong uFreeSpaceInBytes = 0;

            // Same room-making step as the SendObjectInfo test, run before any object is declared
            // so the dataset does not fail for lack of space.
            m_ResponseCode = MakeRoomForCapturingImages(m_uStorageIDs[0], 5, out uFreeSpaceInBytes);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED == m_ResponseCode)
            {
                Shell.Log(MSG_LOG, "\nThere is no space in the store.No deletion operations are supported.Test is abandoned.");
                return iRetVal;
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                Shell.Log(MSG_LOG, "\nMakeRoomForCapturingImages failed.");
                return iRetVal;
            }

            // bData receives the object's content; it is held across the dialog and becomes the
            // SendObject payload.
            m_ResponseCode = NewObject(m_uStorageIDs[0], uParentHandle, m_SupportedFormats[0], null, out m_ObjectInfo, out bData);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
               return iRetVal;
            }

            // Must succeed with the store present, because MTP requires a SendObject to follow an
            // accepted SendObjectInfo; a failure here returns TEST_FAIL before the operator is
            // prompted.
            m_ResponseCode = SendObjectInfo(m_uStorageIDs[0], uParentHandle, m_ObjectInfo, out uResultStoreID, out m_uResultParentHandle, out m_uResultHandle);
            
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            Shell.Log(MSG_LOG,"\nTesting " + m_OperationCode.ToString() + " operation for MTP_RESPONSECODE_STORENOTAVAILABLE ResponseCode");
            DialogResult diagResult;
            diagResult = ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "MTP Compliance Tool", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

            // Cancel yields SKIP_TEST and leaves the declared object without its data phase.
            if (diagResult == DialogResult.Cancel)
            {
                // If user clicked Cancel, abort the test.
                Shell.Log(MSG_LOG, "\nUser cancelled the test execution. The Test is aborted");
                iRetVal = SKIP_TEST;
            }
            else
            {
                // The size argument is the payload length in bytes cast to uint; for example, 2048
                // bytes of data gives uObjectSize 2048.
                uObjectSize = (uint)bData.Length; 
                m_ResponseCode = SendObject(bData,uObjectSize);
                if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE)
                {
                    iRetVal = TEST_PASS;
                    Shell.Log(MSG_LOG, "\nTesting " + m_OperationCode.ToString() + " Operation Response Code: " + m_ResponseCode.ToString() + " manual Test succeeded");
                }
                else
                {
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " Operation returned response code " + m_ResponseCode.ToString() + ". It is expected to return MTP_RESPONSECODE_STORENOTAVAILABLE.");
                }
                // Prompts for reinsertion after the data phase whatever code came back.
                ShowMessage("Insert back the store(s) now\n", "MTP Compliance Tool", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return iRetVal;
        }

        
        /// <summary>
        /// Checks SetObjectProtection against a removed store, with the same object setup as the
        /// MoveObject test. The requested status is the opposite of the object's current status, so
        /// the request differs from the present state. Early failures give TEST_FAIL, Cancel gives
        /// SKIP_TEST, and only STORENOTAVAILABLE gives TEST_PASS.
        /// </summary>
        private int SendObjectProtectionManualNegTest() 
        {
            IMtpObjectInfo objInfo;
            int iRetVal = TEST_FAIL;
            m_uStorageIDs = null;
            m_uObjectHandles = null;
            m_SupportedFormats = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;

            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no stores available on this device.Test is abandoned.");
                return iRetVal;
            }

            // Formats serve enumeration and, if the store is empty, the format of the object
            // created below.
            m_ResponseCode = EnumerateObjectFormats (out m_SupportedFormats);
            
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
               return iRetVal;
            }

            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no object formats supported by this device.Test is abandoned.");
                return iRetVal;
            }

            // Searches all collected stores with all supported formats; the first handle found is
            // the object whose protection is changed.
            m_ResponseCode = EnumerateObjects(m_uStorageIDs, m_SupportedFormats, out m_uObjectHandles);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
               return iRetVal;
            }

            // An empty result triggers one AddObjectToStore in the first store with the first
            // supported format, then a second enumeration; every failure on that path returns
            // TEST_FAIL.
            if (null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
            {
                Shell.Log(MSG_LOG,"\nNo objects are there in store. Trying to add some object");

                m_ResponseCode = AddObjectToStore(m_uStorageIDs[0], m_SupportedFormats[0], 1);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED == m_ResponseCode)
                {
                    return iRetVal;
                }
                else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(MSG_LOG, "\nAddObjectToStore failed.");
                    return iRetVal;
                }
                m_ResponseCode = EnumerateObjects(m_uStorageIDs, m_SupportedFormats, out m_uObjectHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(MSG_LOG, "\nEnumerateObjects failed.");
                    return iRetVal;
                }
                if (null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
                {
                    Shell.Log(MSG_LOG, "\nThere are no objects in Store. SetObjectProtectionm_ResponseCode manual test is abandoned.");
                    return iRetVal;
                }
            }

            // Object info is needed only to read the current protection status before the store is
            // removed.
            m_ResponseCode = GetObjectInfo(m_uObjectHandles[0], out objInfo);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            // Toggle rule: PROTECTED maps to NO_PROTECTED, and any other status maps to PROTECTED.
            // Example: an object reporting NO_PROTECTED is asked to become PROTECTED.
            MTP_PROTECTIONSTATUS ProtectionStatus = objInfo.GetProtectionStatus();
            MTP_PROTECTIONSTATUS ProtectionStatusToggle = MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_PROTECTED;
            if (MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_PROTECTED == ProtectionStatus)
            {
                ProtectionStatusToggle = MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_NO_PROTECTED;
            } 
            

            Shell.Log(MSG_LOG,"\nTesting " + m_OperationCode.ToString() + " operation for MTP_RESPONSECODE_STORENOTAVAILABLE ResponseCode");
            DialogResult diagResult;
            diagResult = ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "MTP Compliance Tool", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

            // Cancel gives SKIP_TEST and no protection request is sent.
            if (diagResult == DialogResult.Cancel)
            {
                // If user clicked Cancel, abort the test.
                Shell.Log(MSG_LOG, "\nUser cancelled the test execution. The Test is aborted");
                iRetVal = SKIP_TEST;
            }
            else
            {
                // Sends the toggled status for the first object; any reply other than
                // STORENOTAVAILABLE is logged and fails.
                m_ResponseCode = SetObjectProtection(m_uObjectHandles[0], ProtectionStatusToggle);
                if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE)
                {
                    iRetVal = TEST_PASS;
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " Operation Response Code: " + m_ResponseCode.ToString() + " manual Test succeeded");
                }
                else
                {
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " Operation returned response code " + m_ResponseCode.ToString() + ". It is expected to return MTP_RESPONSECODE_STORENOTAVAILABLE.");
                }
                ShowMessage("Insert back the store(s) now\n", "MTP Compliance Tool", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return iRetVal;
        }

        #endregion StoreNotAvailable

        #region StoreFull
        
        /// <summary>
        /// Prepares a CopyObject store-full check and leaves the probing to TestStoreFull. After
        /// the support check it takes the first store as the destination and makes sure that store
        /// holds at least one object. It then records a folder other than that object's parent in
        /// m_uDestinationFolder, setting both destination fields before TestStoreFull runs. The
        /// result is TEST_PASS only when TestStoreFull returns OK or no distinct destination
        /// exists.
        /// </summary>
        private int CopyObjectStoreFullNegTest() 
        {
            int iRetVal = TEST_FAIL;
            m_ObjectInfo = null;
            m_uStorageIDs = null;
            m_uObjectHandles = null;
            m_SupportedFormats = null;
            // Destination folder and store are reset to 0; the folder stays 0 unless a distinct
            // folder is found below.
            m_uDestinationFolder = 0;
            m_uDestinationStorageID = 0;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;

            
            Shell.Log(MSG_LOG, "\nTesting for " + m_OperationCode.ToString() + " operation response code");


            #region Check Device Supports Operation
            // First check the operation is supported on this device or not
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            // INVALID_PARAMETER from IsOperationSupported means the device does not list the
            // operation. A mandatory operation then fails and an optional one passes, and any
            // other non-OK reply abandons the test as TEST_FAIL.
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    //Operation must be supported
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    //Operation is not supported. Not every device is required to support 
                    // but if it supports, it must compliant the standard.
                    iRetVal = TEST_PASS;
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                return iRetVal;
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                return iRetVal;
            }
            Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " is supported on this device");
            #endregion Check Device Supports Operation

            uint uObjectHandleCount = 0;
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(MSG_LOG, "\nThere are no stores available on this device.Test is abandoned.");
                return iRetVal;
            }
            // The first store is both the source of the object and the copy destination store.
            m_uDestinationStorageID = m_uStorageIDs[0];

           m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Shell.Log(MSG_LOG, "\nThere are no object formats supported by this device.Test is abandoned.");
                return iRetVal;
            }

            // Limited to the destination store, MTP_OBJECTONLY and parent 0; the count this call
            // returns, not the array length, is what the checks below test.
            m_ResponseCode = GetObjectHandles(m_uDestinationStorageID, MTP_FORMATCODE.MTP_OBJECTONLY, 0, out uObjectHandleCount, out m_uObjectHandles);
           
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if(0 == uObjectHandleCount)
            {
                Shell.Log(MSG_LOG,"\nNo objects are there in store.Trying to add one object");
                // The added object uses MTP_OBJECTONLY, matching the query filter, so the second
                // GetObjectHandles can find it.
                m_ResponseCode = AddObjectToStore (m_uDestinationStorageID, MTP_FORMATCODE.MTP_OBJECTONLY, 1);

               if(MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED == m_ResponseCode)
               {
                   return iRetVal;
               }
               else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
               {
                  Shell.Log(MSG_LOG,"\nAddObjectToStore failed.");
                  return iRetVal;
               }
               
               m_ResponseCode = GetObjectHandles (m_uDestinationStorageID ,MTP_FORMATCODE.MTP_OBJECTONLY,0, out uObjectHandleCount,out m_uObjectHandles);

               // A failed re-query and a count still at zero both end the test, under the same log
               // message.
               if( MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode || 0 == uObjectHandleCount)
               {
                  Shell.Log(MSG_LOG,"\nEnumerateObjects failed.");
                  return iRetVal;
               }
            }

            uint uDestinationParent = 0;
            // The first object's parent is read so the chosen destination folder can be different
            // from it.
            m_ResponseCode = GetObjectInfo (m_uObjectHandles[0],out m_ObjectInfo);

            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

             uDestinationParent = m_ObjectInfo.GetParentHandle();
            

            // Enumerate all the folder handles to find a new destination handle.
            uint[] uFolderHandles = null;

            // The folder (association) handles of the same store are used as destination
            // candidates. The response code is checked, but the count is not.
            m_ResponseCode = GetObjectHandles(m_uDestinationStorageID, MTP_FORMATCODE.MTP_ASSOCIATION, 0, out uObjectHandleCount, out uFolderHandles);
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            // Picks the first folder whose handle differs from the object's parent. Example:
            // parent 3 and folders {3, 9} set m_uDestinationFolder to 9.
            foreach(uint uHandle in uFolderHandles)
            {
                if (uDestinationParent != uHandle)
                {
                    m_uDestinationFolder = uHandle;
                    break;
                }
            }

            // No other folder and parent 0 means there is no destination distinct from the source,
            // and this case returns TEST_PASS without calling TestStoreFull.
            if( (0 == m_uDestinationFolder) && (0 == uDestinationParent) )
            {
                iRetVal = TEST_PASS;
                return iRetVal;
            }

            //Test for appropriate Response codes
            m_ResponseCode = TestStoreFull(MTP_OPCODE.MTP_CopyObject);
            // The opcode is passed explicitly as MTP_CopyObject; only an OK return from
            // TestStoreFull leads to TEST_PASS.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }
            Shell.Log(MSG_LOG, "\nTest for " + m_OperationCode.ToString() + "response codes completed");
            iRetVal = TEST_PASS;

            return iRetVal;
        }

        /// <summary>
        /// Prepares a SendObjectInfo store-full check. After the support check it requires at least
        /// one store and one supported format, and it clears the result-handle fields. The probing
        /// and its verdict are left to TestStoreFull with MTP_SendObjectInfo.
        /// </summary>
        private int SendObjectInfoStoreFullNegTest() 
        {
            int iRetVal = TEST_FAIL;
            // Result store, parent and handle fields start at 0 for this run.
            m_uResultStorageID = 0;
            m_uResultParentHandle = 0;
            m_uResultHandle = 0;
            m_uStorageIDs = null;
            m_SupportedFormats = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;


            #region Check Device Supports Operation
            // First check the operation is supported on this device or not
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            // Same support rule as the other store-full tests: an unlisted optional operation
            // passes, an unlisted mandatory one fails, and other errors abandon the test.
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    //Operation must be supported
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    //Operation is not supported. Not every device is required to support 
                    // but if it supports, it must compliant the standard.
                    iRetVal = TEST_PASS;
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                return iRetVal;
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                return iRetVal;
            }
            Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " is supported on this device");
            #endregion Check Device Supports Operation


            m_ResponseCode = GetStorageIDs (out m_uStorageIDs);
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
               return iRetVal;
            }

            // At least one store and one supported format are required before TestStoreFull is
            // called.
            if(null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no stores available on this device.Test is abandoned.");
                return iRetVal;
            }
             
            m_ResponseCode = EnumerateObjectFormats (out m_SupportedFormats);
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
               return iRetVal;
            }

            if(null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no object formats supported by this device.Test is abandoned.");
                return iRetVal;
            }

            //Test for appropriate Response codes
            m_ResponseCode = TestStoreFull(MTP_OPCODE.MTP_SendObjectInfo);
            // Any non-OK return from TestStoreFull is reported as TEST_FAIL without a further log
            // line from this method.
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }
            iRetVal = TEST_PASS;
            return iRetVal;
        }

        /// <summary>
        /// Prepares a SendObject store-full check. It follows the SendObjectInfo variant, with the
        /// support check, one store and one format required, but passes MTP_SendObject to
        /// TestStoreFull and does not reset the result-handle fields.
        /// </summary>
        private int SendObjectStoreFullNegTest() 
        {
            int iRetVal = TEST_FAIL;
            m_uStorageIDs = null;
            m_SupportedFormats = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;


            #region Check Device Supports Operation
            // First check the operation is supported on this device or not
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            // INVALID_PARAMETER means the device does not list the operation; passing then depends
            // only on whether the operation is mandatory.
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    //Operation must be supported
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    //Operation is not supported. Not every device is required to support 
                    // but if it supports, it must compliant the standard.
                    iRetVal = TEST_PASS;
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                return iRetVal;
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                return iRetVal;
            }
            Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " is supported on this device");
            #endregion Check Device Supports Operation
  
            m_ResponseCode = GetStorageIDs (out m_uStorageIDs);

            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
               return iRetVal;
            }

            if(null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no stores available on this device.Test is abandoned.");
                return iRetVal;
            }
             
            m_ResponseCode = EnumerateObjectFormats (out m_SupportedFormats);
            
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
               return iRetVal;
            }

            if(null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no object formats supported by this device.Test is abandoned.");
                return iRetVal;
            }

            //Test for appropriate Response codes
            m_ResponseCode = TestStoreFull(MTP_OPCODE.MTP_SendObject);
            
            // TestStoreFull's response alone decides the verdict: OK gives TEST_PASS and anything
            // else gives TEST_FAIL.
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }
            
            iRetVal = TEST_PASS;
            return iRetVal;
        }


        /// <summary>
        /// Prepares an InitiateCapture store-full check. Unlike the other tests here, it sets
        /// m_OperationCode and m_FormatCode itself, so the support check, the log lines and the
        /// TestStoreFull call all use MTP_InitiateCapture whatever the caller had set. It requires
        /// at least one store and one supported format before probing.
        /// </summary>
        private int InitiateCaptureStoreFullNegTest() 
        {
            int iRetVal = TEST_FAIL;
            m_uStorageIDs = null;
            m_SupportedFormats = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;
            // Set before the support check, since IsOperationSupported, IsMandatoryOperation and
            // the log lines all read m_OperationCode.
            m_OperationCode = MTP_OPCODE.MTP_InitiateCapture;
            m_FormatCode = MTP_FORMATCODE.MTP_OBJECTONLY; 

            Shell.Log(MSG_LOG, "\nTesting for " + m_OperationCode.ToString() + " operation response code");

            #region Check Device Supports Operation
            // First check the operation is supported on this device or not
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            // An unlisted optional capture operation passes, an unlisted mandatory one fails, and
            // any other non-OK reply abandons the test.
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    //Operation must be supported
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    //Operation is not supported. Not every device is required to support 
                    // but if it supports, it must compliant the standard.
                    iRetVal = TEST_PASS;
                    Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                return iRetVal;
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                return iRetVal;
            }
            Shell.Log(MSG_LOG, "\n" + m_OperationCode.ToString() + " is supported on this device");
            #endregion Check Device Supports Operation



            Shell.Log(MSG_LOG,"\nEnumerating all the available stores on the device");
            m_ResponseCode = GetStorageIDs (out m_uStorageIDs);
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
               return iRetVal;
            }

            // Null and empty lists are both treated as no stores and return TEST_FAIL.
            if(null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no stores available on this device.Test is abandoned.");
                return iRetVal;
            }
             
            Shell.Log(MSG_LOG,"\nEnumerating all the object formats supported by the device");
            m_ResponseCode = EnumerateObjectFormats (out m_SupportedFormats);
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
               return iRetVal;
            }

            // Without supported formats the test stops before TestStoreFull runs.
            if(null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Shell.Log(MSG_LOG,"\nThere are no object formats supported by this device.Test is abandoned.");
                return iRetVal;
            }
             
            //Test for appropriate Response codes
            m_ResponseCode = TestStoreFull(m_OperationCode);
            // TestStoreFull is called with the field set above rather than a literal opcode; an OK
            // return is the only route to TEST_PASS.
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return iRetVal;
            }
            Shell.Log(MSG_LOG,"\nTest for " + m_OperationCode.ToString() + " response code completed");
            iRetVal = TEST_PASS;


            return iRetVal;
        }

        #endregion StoreFull

    }
}
