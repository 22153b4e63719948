/*
 * Functional tests for MTP object transfer, object protection, open-capture termination and
 * object-property queries, each a private method that returns 0 on pass and FAIL otherwise. Every
 * test first asks the device for what it needs, such as storage IDs, supported formats, room in
 * the first store, existing objects or properties, and abandons with FAIL when any of these is
 * missing. Each device call stores its response in the shared m_ResponseCode field, which the next
 * line checks, and a single BailOut label at the end of each method is its only exit, reached by
 * goto. The transfer tests follow the order NewObject, SendObjectInfo, SendObject, then a
 * read-back through GetObjectInfo or GetObject that checks what the device stored.
 */
using System;
using CSShell;

namespace MTPTestMod
{
    /// <summary>
    /// Class for the functional tests of MTP operations.
    /// </summary>
    ///
    public partial class CMTPTestOperations: MTPHelperLibrary.CMTPOperations
    {
        #region Private Methods
        /// <summary>
        /// The function tests the MTP SendObjectinfo Operation
        /// </summary>
        /// <returns>
        /// 0: The Operation succeeded<br/>
        /// 1: The Operation Failed
        /// </returns>
        private int SendObjectInfoFuncTest()
        {
            // Runs up to four SendObjectInfo cases in a fixed order: a specific store with the
            // root as parent, any store with any parent, a specific store with an existing
            // association as parent, and finally creating an association. A case whose destination
            // form the device refuses with PARAMETERNOTSUPPORTED or
            // SPECIFICATIONOFDESTINATIONUNSUPPORTED is skipped rather than failed. The association
            // section at the end decides the final result, because every path that reaches it
            // resets iRetVal to FAIL first.
            MtpLib.IMtpObjectInfo ObjInfo = null;
            // Starts as FAIL so that every goto BailOut taken before a case explicitly passes
            // reports failure.
            int iRetVal = FAIL;
            UInt32 uObjSize = 0;
            UInt32 uReqObjHandle = 0;
            UInt32 uResultStorageID = 0;
            UInt32 uResultParentHandle = 0;
            UInt32[] StorageIDs = null;
            MtpLib.MTP_FORMATCODE[] Formats = null;
            // This assignment is replaced at once by GetStorageIDs; it only shows if that call
            // throws, in which case the field holds UNDEFINED rather than the previous test's
            // response.
            m_ResponseCode = MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
            m_ResponseCode = GetStorageIDs(out StorageIDs);
            if(MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode) // failed
                goto BailOut;
            // An OK response with no stores still abandons the test as FAIL, because every case
            // below indexes StorageIDs[0].
            if (null == StorageIDs || 0 == StorageIDs.Length)   //Stores are not available
            {
                Shell.Log(Shell.INFO, "\nThere are no stores available on this device." +
                    "Test is abandoned.");
                goto BailOut; // no point in continuing the test further.
            }
            m_ResponseCode = EnumerateObjectFormats(out Formats);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)  //failed
                goto BailOut;
            // Formats[0] is the format of every non-association object created below, so an empty
            // list ends the test here with FAIL.
            if(null == Formats || 0 == Formats.Length)    //Formats are not available
            {
                Shell.Log(Shell.INFO, "\nThere are no object formats supported by this device." +
                    "Test is abandoned.");
                goto BailOut;
            }
            UInt64 nObjSpaceSpace = 0;
            // MakeRoomForCapturingImages is called on the first store with the count 5 and reports
            // a space figure in nObjSpaceSpace, which this method does not read again.
            // OPERATIONNOTSUPPORTED only gets its own info message; it and any other non-OK
            // response both leave iRetVal as FAIL.
            m_ResponseCode = MakeRoomForCapturingImages(StorageIDs[0], 5, out nObjSpaceSpace);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATIONNOTSUPPORTED == m_ResponseCode)  //No room and no deletion
            {
                Shell.Log(Shell.INFO, "\nThere is no space in the store. No deletion operations are supported. " +
                    "So Test is abandoned.");
                goto BailOut;
            }
            if(MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK!=m_ResponseCode)    //Operation failed
                goto BailOut;

            Shell.Log(Shell.INFO, "\nTesting SendObjectInfo with specific store and Parent handle as ROOT (0xFFFFFFFF).");

            //Test SendObjectInfo with specific store and Parent handle as ROOT (0xFFFFFFFF).
            UInt32 uReqParentHandle = 0xFFFFFFFF;
            MtpLib.IMtpObjectInfo ptrObjInfo = null;
            Byte[] DataBlock = null;
            // NewObject builds the object info and data block from the store, parent, first format
            // and string argument. Both outputs must be non-null, because SendObjectInfo consumes
            // the info and SendObject consumes the data block.
            m_ResponseCode = NewObject(StorageIDs[0], uReqParentHandle, Formats[0], "A",
                out ptrObjInfo, out DataBlock);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode || null == ptrObjInfo || null == DataBlock)
            {
                Shell.Log(Shell.LOGERR, "\nError in Creating new object, test is abandoned.");
                goto BailOut; //bail out
            }
            // The out parameters return the store, parent and handle that the device assigned;
            // uReqObjHandle is the handle that is later read back with GetObjectInfo.
            m_ResponseCode = SendObjectInfo(StorageIDs[0], uReqParentHandle, ptrObjInfo,
                out uResultStorageID, out uResultParentHandle, out uReqObjHandle);
            // The device may refuse an explicit destination. These two responses skip to the
            // any-store case without changing iRetVal, while any other non-OK response fails the
            // whole test.
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETERNOTSUPPORTED == m_ResponseCode ||
                MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_SPECIFICATIONOFDESTINATIONUNSUPPORTED == m_ResponseCode)
            {
                Shell.Log(Shell.INFO, "\nSendObjectInfo operation with Specific destination store " +
                "and Parent as ROOT returned " + m_ResponseCode);
                goto TestAnyStore; // not supporting write given specific store - go on with the next case.
            }
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut; //bail out
            ObjInfo = null;
            // In MTP, SendObject carries the data for the object most recently announced by
            // SendObjectInfo, so it must come right after it. The size is the data block length
            // cast to UInt32; for example, a 1024-byte block is sent with size 1024.
            uObjSize = (UInt32)DataBlock.Length;
            m_ResponseCode = SendObject(DataBlock, uObjSize);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;

            Shell.Log(Shell.INFO, "\nVerify SendObjectInfo by GetObjectInfo operation on " +
                "the returned result handle = " + uReqObjHandle);
            // Reads back the object info for the handle the device assigned; a non-OK response is
            // logged as a failure of this case and ends the test.
            m_ResponseCode = GetObjectInfo(uReqObjHandle, out ObjInfo);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                Shell.Log(Shell.LOGERR, "\nSendObjectInfo with specific store and Parent handle as ROOT (0xFFFFFFFF) failed.");
                goto BailOut;   //bail out
            }
            // Store and format must equal what was requested, and the parent must come back as 0
            // even though 0xFFFFFFFF was sent as the parent, since the code expects a root-level
            // object to report parent 0. Any mismatch ends the whole test with FAIL.
            if (ObjInfo.GetStorageId() != StorageIDs[0] || ObjInfo.GetFormatCode() != Formats[0] ||
                ObjInfo.GetParentHandle() != 0)
            {
                Shell.Log(Shell.LOGERR, "\nObject info sent and Object info received do not match");
                Shell.Log(Shell.LOGERR, "\nSendObjectInfo with specific store and Parent handle as ROOT (0xFFFFFFFF) failed.");
                goto BailOut;   //bail out
            }

            Shell.Log(Shell.INFO, "\nSendObjectInfo with specific store and Parent handle as ROOT (0xFFFFFFFF) succeeded.");
        // Reached either by falling through after the first case passes or by the jump taken when
        // the device refuses an explicit store; in both cases iRetVal is still FAIL.
        TestAnyStore:
            //Test SendObjectInfo with storeId as 0x0000000 (ANY STORE) and Parent handle as 0x00000000 (ANY PARENT).
            Shell.Log(Shell.INFO, "\nTesting SendObjectInfo with storeId as 0x0000000 (ANY STORE)" +
                "and Parent handle as 0x00000000 (ANY PARENT).");

            // Store and parent are both passed as MTP_PARAMETER_UNDEFINED cast to UInt32, which
            // leaves the choice to the device. For that reason the check after the upload compares
            // only the format code, not the store or the parent.
            m_ResponseCode = NewObject((UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED,
                (UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED, Formats[0], "B",
                out ptrObjInfo, out DataBlock);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;   //bail out
            m_ResponseCode = SendObjectInfo((UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED,
                (UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED, ptrObjInfo,
                out uResultStorageID, out uResultParentHandle, out uReqObjHandle);
            if(MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;   //bail out

            // The log line comes before the upload; SendObject follows, and GetObjectInfo checks
            // the result afterwards.
            Shell.Log(Shell.INFO, "\nVerify SendObjectInfo by GetObjectInfo operation on " +
                "the returned result handle = " + uReqObjHandle);

            //Actual Object upload.
            uObjSize = (UInt32)DataBlock.Length;
            // This upload completes the object announced by the SendObjectInfo just above, and its
            // returned handle is the one read back next.
            m_ResponseCode = SendObject(DataBlock, uObjSize);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut; //bail out
            // The result of this read selects the branch. A failed read or a format mismatch logs
            // an error and falls through to BailOut with FAIL, and only a match runs the remaining
            // two cases, which are nested in the else block.
            m_ResponseCode = GetObjectInfo(uReqObjHandle, out ObjInfo);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                Shell.Log(Shell.LOGERR, "\nSendObjectInfo with storeId as 0x0000000 (ANY STORE)" +
                    "and Parent handle as 0x00000000 (ANY PARENT) failed.");
            else
                if (ObjInfo.GetFormatCode() != Formats[0])
                {
                    Shell.Log(Shell.LOGERR, "\nObject info sent and Object info received do not match");
                    Shell.Log(Shell.LOGERR, "\nSendObjectInfo with storeId as 0x0000000 (ANY STORE)" +
                   "and Parent handle as 0x00000000 (ANY PARENT) failed.");
                }
                else
                {
                    Shell.Log(Shell.INFO, "\nSendObjectInfo with storeId as 0x0000000 (ANY STORE)" +
                        "and Parent handle as 0x00000000 (ANY PARENT) succeeded.");
                    //Test SendObjectInfo with both specific storeId and specific Parent handle.
                    Shell.Log(Shell.INFO, "\nTesting SendObjectInfo with both " +
                        "specific storeId and specific Parent handle.");
                    uint[] Associations = null;
                    // Existing associations on the first store are listed so that one can serve as
                    // an explicit parent; Associations[0] is the parent used below.
                    m_ResponseCode = EnumerateAssociationObjects(StorageIDs[0], out Associations);
                    if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode) //Failed
                        goto BailOut;
                    // With no association to use as a parent, this case cannot run. The 0 set here
                    // does not decide the result, because control falls into TestAssociation,
                    // which resets iRetVal to FAIL.
                    if (null == Associations || 0 == Associations.Length)
                    {
                        iRetVal = 0;
                        Shell.Log(Shell.INFO, "\nNo Associations are present. Unable to test " +
                            "SendObjectInfo with Specific Parent handle");
                    }
                    else
                    {
                        // The object is placed in the first store under Associations[0], so
                        // GetObjectInfo must later report that association as its parent.
                        m_ResponseCode = NewObject(StorageIDs[0], Associations[0],Formats[0], "C",
                            out ptrObjInfo, out DataBlock);
                        if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                            goto BailOut;   //bail out
                        m_ResponseCode = SendObjectInfo(StorageIDs[0], Associations[0],
                            ptrObjInfo, out uResultStorageID,
                            out uResultParentHandle, out uReqObjHandle);
                        // A refusal of an explicit store and parent skips only this case. Control
                        // goes to the association creation test with iRetVal still FAIL.
                        if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETERNOTSUPPORTED == m_ResponseCode ||
                            MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_SPECIFICATIONOFDESTINATIONUNSUPPORTED == m_ResponseCode)
                        {
                            Shell.Log(Shell.INFO, "\nSendObjectInfo operation with Specific destination store " +
                                "and specific destination parent handle returned "
                                + m_ResponseCode);
                            goto TestAssociation; // not supporting write given specific store and parent handle -
                            //go on with the association creation test.
                        }

                        if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                            goto BailOut; //bail out

                        Shell.Log(Shell.INFO, "\nVerify SendObjectInfo by GetObjectInfo operation on " +
                            "the returned result handle = " + uReqObjHandle);

                        //Actual Object upload.
                        uObjSize = (UInt32)DataBlock.Length;
                        // Uploads the data block for the object announced under Associations[0],
                        // completing the transfer that SendObjectInfo started.
                        m_ResponseCode = SendObject(DataBlock, uObjSize);
                        if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                            goto BailOut; //bail out

                        m_ResponseCode = GetObjectInfo(uReqObjHandle, out ObjInfo);
                        if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        {
                            Shell.Log(Shell.LOGERR, "\nSendObjectInfo with both " +
                               "specific storeId and specific Parent handle failed.");
                            goto BailOut; //bail out
                        }
                        // All three fields must match: the first store, the first format, and
                        // Associations[0] as parent. For example, an object sent under association
                        // handle 0x00000010 that reads back with parent 0 fails the test.
                        if (ObjInfo.GetStorageId() != StorageIDs[0] || ObjInfo.GetFormatCode() != Formats[0] ||
                            ObjInfo.GetParentHandle() != Associations[0])
                        {
                            Shell.Log(Shell.LOGERR, "\nObject info sent and Object info received do not match");
                            Shell.Log(Shell.LOGERR, "\nSendObjectInfo with both " +
                            "specific storeId and specific Parent handle failed.");
                            goto BailOut;
                        }
                        Shell.Log(Shell.INFO, "\nSendObjectInfo with both " +
                            "specific storeId and specific Parent handle succeeded.");

                    }
                // Reached by falling through from the nested case, by the jump above, or after the
                // no-association branch. Resetting to FAIL here makes the association test alone
                // decide the result.
                TestAssociation:
                    iRetVal = FAIL;
                    //Test SendObjectInfo for creating association.
                    Shell.Log(Shell.INFO, "\nTesting SendObjectInfo for association creation.");
                    uint[] BeforeAssociations = null;
                    uint[] AfterAssociations = null;
                    uint nBeforeAssociations = 0, nAfterAssociations = 0;

                    // The associations on the first store are counted before and after one is
                    // created, and a null array counts as 0.
                    m_ResponseCode = EnumerateAssociationObjects(StorageIDs[0], out BeforeAssociations);
                    if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto BailOut; //bail out
                    if (null != BeforeAssociations)
                        nBeforeAssociations = (UInt32)BeforeAssociations.Length;
                    // A new object of format ASSOCIATION is described with an undefined parent. No
                    // SendObject follows, so the association must exist after SendObjectInfo alone
                    // for the count check to pass.
                    m_ResponseCode = NewObject(StorageIDs[0], (UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED,
                        MtpLib.MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION, "C",
                            out ptrObjInfo, out DataBlock);
                    if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto BailOut; //bail out
                    m_ResponseCode = SendObjectInfo(StorageIDs[0],
                        (UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED,
                        ptrObjInfo, out uResultStorageID,
                            out uResultParentHandle, out uReqObjHandle);

                    // Unlike the earlier refusals, a refusal here ends the test with 0: every case
                    // that ran has passed or was skipped, and the device cannot take an explicit
                    // store for this one.
                    if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETERNOTSUPPORTED == m_ResponseCode ||
                        MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_SPECIFICATIONOFDESTINATIONUNSUPPORTED == m_ResponseCode)
                    {
                        Shell.Log(Shell.INFO, "\nSendObjectInfo operation does not support optional " +
                            "parameter StorageId. Cannot conduct association creation test.");
                        iRetVal = 0;
                        goto BailOut; //operation does not support optional parameter StorageId.
                    }
                    if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto BailOut; //bail out

                    // The list is taken again right after SendObjectInfo, with no SendObject in
                    // between.
                    m_ResponseCode = EnumerateAssociationObjects(StorageIDs[0], out AfterAssociations);
                    if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto BailOut; //bail out
                    if (null != AfterAssociations)
                        nAfterAssociations = (UInt32)AfterAssociations.Length;
                    // Exactly one new association is expected. With 4 before, the test passes only
                    // if 5 are listed after; a count of 4 or 6 logs a failure and leaves FAIL.
                    if (nAfterAssociations != nBeforeAssociations + 1)
                        Shell.Log(Shell.LOGERR, "\nNew association is not created. Test failed.");
                    else
                    {
                        Shell.Log(Shell.INFO, "\nSendObjectInfo test verification for association creation succeeded.");
                        Shell.Log(Shell.INFO, "\nSendObjectInfo test for association creation succeeded.");
                        iRetVal = 0;
                    }
                }
            
        // Single exit for every path; the empty statement gives the label a statement to mark
        // before the return.
        BailOut: ;
            return iRetVal;
        }

        /// <summary>
        /// The function tests the MTP SendObject Operation
        /// </summary>
        /// <returns>
        /// 0: The Operation succeeded<br/>
        /// 1: The Operation Failed
        /// </returns>
        private int SendObjectFuncTest()
        {
            // Runs three SendObject cases in order and checks each upload by reading the object
            // back with GetObject and comparing the byte count with the size sent. The first case
            // may be skipped when the device refuses an explicit destination, and iRetVal becomes
            // 0 only when the third case checks out.
            int iRetVal = FAIL;
            UInt32 uObjSize = 0;
            UInt32 uReqObjHandle = 0;
            UInt32 uResultStorageID = 0;
            UInt32 uResultParentHandle = 0;
            UInt32 uBytesRead = 0;
            UInt32[] Associations = null;
            UInt32[] StorageIDs = null;
            
            m_ResponseCode = MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;          
            MtpLib.MTP_FORMATCODE[] Formats = null;
            // The first store in this list is the target of MakeRoomForCapturingImages, of the
            // object listings, and of the first and third uploads.
            m_ResponseCode = GetStorageIDs(out StorageIDs);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode) // failed
                goto BailOut;
            if (null == StorageIDs || 0 == StorageIDs.Length)   //Stores are not available
            {
                Shell.Log(Shell.INFO, "\nThere are no stores available on this device." +
                    "Test is abandoned.");
                goto BailOut;    // No point in continuing the test further.
            }
            m_ResponseCode = EnumerateObjectFormats(out Formats);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode) //Failed
                goto BailOut;
            if(null == Formats || 0 == Formats.Length)    //Formats are not available
            {
                Shell.Log(Shell.INFO, "\nThere are no object formats supported by this device." +
                    "Test is abandoned.");
                goto BailOut;    // No point in continuing the test further.
            }
            UInt64 nObjSpaceSpace = 0;
            // The preconditions match the SendObjectInfo test: MakeRoomForCapturingImages is
            // called on the first store with count 5, and any non-OK response ends the test with
            // FAIL.
            m_ResponseCode = MakeRoomForCapturingImages(StorageIDs[0],5, out nObjSpaceSpace);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATIONNOTSUPPORTED == m_ResponseCode)  //No room and no deletion
            {
                Shell.Log(Shell.INFO, "\nThere is no space in the store. No deletion operations are supported. " +
                    "So Test is abandoned.");
                goto BailOut;    // No point in continuing the test further.
            }
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;//Operation failed
            UInt32 uNumObjects = 0;
            // The object count for the first format in the first store is fetched, and any non-OK
            // response here abandons the test.
            m_ResponseCode = EnumObjectsOfSpecficAttrib(StorageIDs[0],Formats[0],0,out uNumObjects);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;//Operation failed
            // The association list must come back OK and non-null before any upload starts; an
            // empty but non-null array is accepted.
            m_ResponseCode = EnumerateAssociationObjects(StorageIDs[0], out Associations);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode || null == Associations)
                goto BailOut;//Operation failed

            Shell.Log(Shell.INFO, "\nTesting SendObject with specific store and " +
                "Parent handle as ROOT (0xFFFFFFFF).");

            //Test SendObject with specific store and Parent handle as ROOT (0xFFFFFFFF).
            uint uReqParentHandle = 0xFFFFFFFF;
            MtpLib.IMtpObjectInfo ptrObjInfo = null;
            Byte[] DataBlock = null;
            // Each case builds a fresh object info and data block with NewObject. The size sent is
            // taken from that block, so each check compares against that object's own length.
            m_ResponseCode = NewObject(StorageIDs[0], uReqParentHandle, Formats[0], "D",
                out ptrObjInfo, out DataBlock);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode ||
                null == ptrObjInfo || null == DataBlock)
            {
                Shell.Log(Shell.LOGERR, "\nError in creating new object, test is abandoned");
                goto BailOut; //bail out
            }
            
            m_ResponseCode = SendObjectInfo(StorageIDs[0], uReqParentHandle, ptrObjInfo,
                out uResultStorageID, out uResultParentHandle, out uReqObjHandle);            
            
            // As in the SendObjectInfo test, the two destination-unsupported responses skip to the
            // any-store case instead of failing.
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETERNOTSUPPORTED == m_ResponseCode ||
                MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_SPECIFICATIONOFDESTINATIONUNSUPPORTED == m_ResponseCode)
            {
                Shell.Log(Shell.INFO, "\nSendObjectInfo operation with Specific destination store " +
                "and Parent as ROOT returned " + m_ResponseCode);
                goto TestAnyStore; // not supporting write given specific store - go on with the next case.
            }
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut; //bail out

            //send object command
            uObjSize = (UInt32)DataBlock.Length;
            // The upload targets the handle that the preceding SendObjectInfo returned in
            // uReqObjHandle.
            m_ResponseCode = SendObject(DataBlock, uObjSize);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut; //bail out

            Shell.Log(Shell.INFO, "\nVerify SendObject by GetObject operation on the result handle = " +
                uReqObjHandle + " returned by SendObjectInfo");
            // Reads back the object by the handle SendObjectInfo assigned. For a 2048-byte data
            // block, only a read of exactly 2048 bytes passes; a read of 2000 bytes or 0 bytes
            // fails the whole test.
            m_ResponseCode = GetObject(uReqObjHandle, out uBytesRead);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode || 0 == uBytesRead)
            {
                Shell.Log(Shell.LOGERR, "\nSendObject with specific store and Parent handle as ROOT (0xFFFFFFFF) failed.");
                goto BailOut;   //bail out
            }
            // GetObject returns in uBytesRead the size read back, which is compared to the byte
            // count sent. A zero is treated as failure above, so an empty DataBlock can never pass.
            if (uBytesRead != uObjSize)
            {
                Shell.Log(Shell.LOGERR, "\nObject size sent through SendObject doesn't match object read by GetObject");
                Shell.Log(Shell.LOGERR, "\nSendObject with specific store and Parent handle as ROOT (0xFFFFFFFF) failed.");
                goto BailOut;   //bail out
            }

            Shell.Log(Shell.INFO, "\nSendObject with specific store and Parent handle as ROOT (0xFFFFFFFF) succeeded.");
        // Reached after the first case passes or after the device refused an explicit store; the
        // any-store case runs either way.
        TestAnyStore:
            //Test SendObject with storeId as 0x0000000 (ANY STORE) and Parent handle as 0x00000000 (ANY PARENT).
            Shell.Log(Shell.INFO, "\nTesting SendObject with storeId as 0x0000000 (ANY STORE)" +
                "and Parent handle as 0x00000000 (ANY PARENT).");
            // Store and parent are left to the device. The data block from this call replaces the
            // one from the first case, which is why uObjSize is computed again before the upload.
            m_ResponseCode = NewObject((UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED,
                (UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED, Formats[0], "E"
                , out ptrObjInfo, out DataBlock);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;   //bail out
            m_ResponseCode = SendObjectInfo((UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED,
                (UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED, ptrObjInfo,
                out uResultStorageID, out uResultParentHandle, out uReqObjHandle);
            if(MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;   //bail out

            //Actual object upload.
            uObjSize = (UInt32)DataBlock.Length;
            m_ResponseCode = SendObject(DataBlock, uObjSize);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut; //bail out
            Shell.Log(Shell.INFO, "\nVerify SendObject by GetObject operation on " +
                "the result handle=0x{0} returned by SendObjectInfo " + uReqObjHandle);
            // The nested if/else decides whether the third case runs. A failed read, a zero byte
            // count or a size mismatch logs an error and falls through to BailOut with FAIL.
            m_ResponseCode = GetObject(uReqObjHandle, out uBytesRead);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode || 0 == uBytesRead)
                Shell.Log(Shell.LOGERR, "\nSendObject with storeId as 0x0000000 (ANY STORE)" +
                    "and Parent handle as 0x00000000 (ANY PARENT) failed.");
            else
                if(uBytesRead != uObjSize)
                {
                    Shell.Log(Shell.LOGERR, "\nObject size sent through SendObject doesn't match object read by GetObject");
                    Shell.Log(Shell.LOGERR, "\nSendObject with storeId as 0x0000000 (ANY STORE)" +
                   "and Parent handle as 0x00000000 (ANY PARENT) failed.");
                }
                else
                {
                    Shell.Log(Shell.INFO, "\nSendObject with storeId as 0x0000000 (ANY STORE)" +
                        "and Parent handle as 0x00000000 (ANY PARENT) succeeded.");
                    //Test SendObject with both specific storeId and specific Parent handle.
                    Shell.Log(Shell.INFO, "\nTesting SendObject with both " +
                        "specific storeId and specific Parent handle.");
                    // The third case passes the first store and MTP_PARAMETER_UNDEFINED as the
                    // parent value.
                    m_ResponseCode = NewObject(StorageIDs[0],(UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED,
                        Formats[0], "F", out ptrObjInfo, out DataBlock);
                    if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto BailOut;   //bail out
                    m_ResponseCode = SendObjectInfo(StorageIDs[0],
                        (UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED,
                        ptrObjInfo, out uResultStorageID,
                            out uResultParentHandle, out uReqObjHandle);
                    // Here a refused destination ends the test at once with FAIL, unlike the first
                    // case, where a refusal only skips ahead.
                    if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETERNOTSUPPORTED == m_ResponseCode ||
                        MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_SPECIFICATIONOFDESTINATIONUNSUPPORTED == m_ResponseCode)
                    {
                        Shell.Log(Shell.INFO, "\nSendObjectInfo operation with Specific destination store " +
                            "and specific destination parent handle returned "
                            + m_ResponseCode);
                        goto BailOut; // not supporting write given specific store and parent handle -
                        //just bail out now. This is a functional test.
                    }
                    if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto BailOut;//bail out

                    //Actual object upload.   
                    uObjSize = (UInt32)DataBlock.Length;
                    m_ResponseCode = SendObject(DataBlock, uObjSize);
                    if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto BailOut; //bail out

                    Shell.Log(Shell.INFO, "\nVerify SendObject by GetObject operation on " +
                        "the result handle = " + uReqObjHandle + " returned by SendObjectInfo");
                    m_ResponseCode = GetObject(uReqObjHandle, out uBytesRead);
                    // This check guards the only place in the method that sets 0, so the test
                    // passes only when this third upload reads back a non-zero byte count equal to
                    // the size sent.
                    if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode ||
                        0 == uBytesRead)
                        Shell.Log(Shell.LOGERR, "\nSendObject with both " +
                                "specific storeId and specific Parent handle failed.");
                    else
                        if (uBytesRead != uObjSize)
                        {
                            Shell.Log(Shell.LOGERR, "\nObject size sent through SendObject doesn't match object read by GetObject");
                            Shell.Log(Shell.LOGERR, "\nSendObject with both " +
                            "specific storeId and specific Parent handle failed.");
                        }
                        else
                        {
                            Shell.Log(Shell.INFO, "\nSendObject with both " +
                                "specific storeId and specific Parent handle succeeded.");
                            iRetVal = 0;
                        }

                }

        BailOut: ;
            return iRetVal;
        }
      
        /// <summary>
        /// The function tests the MTP SetObjectProtection Operation
        /// </summary>
        /// <returns>
        /// 0: The Operation succeeded<br/>
        /// 1: The Operation Failed
        /// </returns>
        private int SetObjectProtectionFuncTest()
        {
            // Toggles the protection status of the first object of the first format in the first
            // store, checks that the device reports the new status, then restores the old one. If
            // that format has no objects, one is added first, and the test cannot run without an
            // object.
            MtpLib.IMtpObjectInfo ptrObjInfo = null;
            int iRetVal = FAIL;
            UInt32[] StorageIDs = null;
            UInt32[] ObjectHandles = null;
            // m_uNumObjects is a shared member; it is reset here and filled by
            // EnumObjectsOfSpecficAttrib below.
            m_uNumObjects = 0;
            MtpLib.MTP_FORMATCODE[] Formats = null;

            m_ResponseCode = MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;

            //Get Storage IDs
            m_ResponseCode = GetStorageIDs(out StorageIDs);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;//Operation failed
            if (null == StorageIDs || 0 == StorageIDs.Length)  //no storages available
            {
                Shell.Log(Shell.INFO, "\nThere are no stores available on this device." +
                    "Test is abandoned.");
                goto BailOut;    // No point in continuing the test further.
            }
            m_ResponseCode = EnumerateObjectFormats(out Formats);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;//Operation failed
            if (null == Formats || 0 == Formats.Length)    //Formats are not available
            {
                Shell.Log(Shell.INFO, "\nThere are no object formats supported by this device." +
                    "Test is abandoned.");
                goto BailOut;    // No point in continuing the test further.
            }

            // Lists the objects of the first format in the first store. The count goes into
            // m_uNumObjects and the handles into ObjectHandles, whose first entry is the object
            // under test.
            m_ResponseCode = EnumObjectsOfSpecficAttrib(StorageIDs[0], Formats[0], 0,
                out m_uNumObjects, out ObjectHandles);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;//Operation failed

            if (0 == m_uNumObjects)
            {
                Shell.Log(Shell.INFO, "\nNo objects are there in store. Trying to add some object");

                // AddObjectToStore is asked for one object of the first format in the first store.
                // OPERATIONNOTSUPPORTED ends the test without the error log that other failures
                // get, and both leave FAIL.
                m_ResponseCode = AddObjectToStore(StorageIDs[0], Formats[0], 1);
                if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATIONNOTSUPPORTED == m_ResponseCode)
                    goto BailOut;// No point in continuing the test further.

                if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(Shell.LOGERR, "\nAddObjectToStore failed.");
                    goto BailOut;//Operation failed
                }

                // The listing is repeated so that ObjectHandles holds the added object; a zero
                // count after adding abandons the test.
                m_ResponseCode = EnumObjectsOfSpecficAttrib(StorageIDs[0], Formats[0], 0,
                   out m_uNumObjects, out ObjectHandles);
                if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode || 0 == m_uNumObjects)
                {
                    Shell.Log(Shell.LOGERR, "\nUnable to add objects of  " + Formats[0] + " format. Test is abandoned.");
                    goto BailOut; //Operation failed
                }

            }

            // ObjectHandles[0] is the object whose protection is toggled and later restored, and
            // its info supplies the starting status.
            m_ResponseCode = GetObjectInfo(ObjectHandles[0], out ptrObjInfo);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;   //bail out

            // The original status is kept for the two checks below and for the restore at the end.
            MtpLib.MTP_PROTECTIONSTATUS OldProtectionStatus = ptrObjInfo.GetProtectionStatus();


            Shell.Log(Shell.INFO, "\nCurrent Protection status of the object is " + OldProtectionStatus);

            // Picks the opposite state: READ_ONLY becomes NONE, and every other status, including
            // NONE, is switched to READ_ONLY.
            MtpLib.MTP_PROTECTIONSTATUS ProtStatus = MtpLib.MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_READ_ONLY;
            if (MtpLib.MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_READ_ONLY == OldProtectionStatus)
            {
                ProtStatus = MtpLib.MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_NONE;
            }

            // A non-OK response fails the test before anything has been checked or restored.
            m_ResponseCode = SetObjectProtection(ObjectHandles[0], ProtStatus);

            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                Shell.Log(Shell.LOGERR, "\nSetObjectProtection Operation Functional Test failed\n");
                goto BailOut;//Operation failed
            }

            //verify SetObjectProtection operation
            m_ResponseCode = GetObjectInfo(ObjectHandles[0], out ptrObjInfo);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;   //Operation failed

            // Two checks follow: the status must differ from the original, and it must equal the
            // requested one. With an original of NONE and a request of READ_ONLY, a device that
            // still reports NONE fails the first check, and one that reports some third status
            // fails the second.
            MtpLib.MTP_PROTECTIONSTATUS NewProtStatus = ptrObjInfo.GetProtectionStatus();
            if (NewProtStatus == OldProtectionStatus)
            {
                Shell.Log(Shell.LOGERR, "\nObject protection status did not change " +
                    "even after SetObjectProtection operation\n");
                goto BailOut;   //bail out
            }     

            if (NewProtStatus != ProtStatus)
            {
                Shell.Log(Shell.LOGERR, "\nObject protection status does not match " +
                    "the value used in SetObjectProtection operation\n");
                goto BailOut;   //bail out
            }     
            // When the object is now read-only, DeleteObject is expected to be refused with
            // OBJECTWRITEPROTECTED, and any other response, OK included, fails the test. In the
            // NONE direction no delete is tried.
            if (MtpLib.MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_READ_ONLY == NewProtStatus)
            {
                m_ResponseCode = DeleteObject(ObjectHandles[0],
                    MtpLib.MTP_FORMATCODE.MTP_FORMATCODE_DEFINEDBYOBJECTHANDLE);
                if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OBJECTWRITEPROTECTED != m_ResponseCode)
                {
                    Shell.Log(Shell.LOGERR, "\nDeleteObject is supposed to return " +
                        "MTP_RESPONSECODE.MTP_RESPONSECODE_OBJECTWRITEPROTECTED" +
                        "but returned " + m_ResponseCode);
                    goto BailOut;   //bail out
                }
            }

            Shell.Log(Shell.INFO, "\nSetObjectProtection succeeded for setting the Protection status "+
                "of the object to " + ProtStatus);
            // This line is reached only after every check passes, so a bail-out after the first
            // SetObjectProtection call skips the restore. iRetVal becomes 0 only when the restore
            // itself succeeds.
            m_ResponseCode = SetObjectProtection(ObjectHandles[0], OldProtectionStatus);//revert back to original property value after test
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                Shell.Log(Shell.LOGERR, "\nSetObjectProtection could not revert back to original property value\n");
                goto BailOut;//Operation failed
            }
            else
                iRetVal = 0;
            BailOut: ;
            return iRetVal;
        }

        /// <summary>
        /// Function to test the MTP TerminateOpenCapture operation
        /// </summary>
        /// <returns>
        /// 0: The operation succeeded
        /// 1: The operation failed
        /// </returns>
        private int TerminateOpenCaptureFuncTest()
        {
            // Starts an open capture on the first store, waits for the first ObjectAdded event,
            // ends the capture using the last transaction ID, then expects no CaptureComplete
            // event within 60 seconds. The test passes when the image count afterwards is
            // non-empty and differs from the starting count plus the number requested. On the pass
            // path the second wait always runs the full 60 seconds, because only a timeout counts
            // as success.
            int iRetVal = FAIL;
            // TestEventCode, pfnEventHandler and m_uObjectsAdded are shared members set before any
            // device call, and the storage IDs are kept in the member m_uStorageIDs rather than in
            // a local.
            TestEventCode = MtpLib.MTP_EVENTCODE.MTP_EVENTCODE_OBJECTADDED;
            m_uStorageIDs = null;
            pfnEventHandler = null;
            m_uObjectsAdded = 0;

            // m_uStorageIDs[0] is used for MakeRoomForCapturingImages, for both image counts and
            // as the capture destination.
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;//Operation failed
            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)//Stores are not available
            {
                Shell.Log(Shell.INFO, "\nThere are no stores available on this device." +
                    "Test is abandoned.");
                goto BailOut;    // No point in continuing the test further.
            }

            UInt64 nSpace = 0;
            // MakeRoomForCapturingImages is called on the first store with count 5.
            // OPERATIONNOTSUPPORTED only changes the log message, because both it and any other
            // non-OK response leave FAIL.
            m_ResponseCode = MakeRoomForCapturingImages(m_uStorageIDs[0], 5, out nSpace);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATIONNOTSUPPORTED == m_ResponseCode)//No room and no deletion
            {
                Shell.Log(Shell.INFO, "There is no space in the store. No deletion operations are supported. " +
                    "So Test is abandoned.");
                goto BailOut;    // No point in continuing the test further.
            }
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;//Operation failed

            UInt32 nOriginalObjCount = 0;
            UInt32[] Objects = null;
            // The image objects on the first store are counted before the capture, with a null or
            // empty list counting as 0; this is the baseline for the final comparison.
            m_ResponseCode = EnumerateImageObjects(m_uStorageIDs[0], out Objects);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;//Operation failed
            if (null == Objects || 0 == Objects.Length)
                nOriginalObjCount = 0;
            else
                nOriginalObjCount = (UInt32)Objects.Length;

            // Three images are requested by default, and the value is converted to UInt16 before
            // it is written as CAPTUREDCOUNT.
            UInt32 nObjectsRequested = 3;
            object Arg = System.Convert.ToUInt16(2);
            SetDevicePropValue(MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CAPTUREMODE, ref Arg);
            

            Arg = System.Convert.ToUInt16(nObjectsRequested);
            object TempValue = null;

            // If the device refuses CAPTUREDCOUNT, the test reads the current value and uses it as
            // the expected count, and if that read also fails it assumes 1. For example, a refused
            // set with a current value of 5 makes the final check compare against the original
            // count plus 5.
            m_ResponseCode = SetDevicePropValue(
                MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CAPTUREDCOUNT, ref Arg);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                m_ResponseCode = GetCurrentValue(
                 MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CAPTUREDCOUNT, out TempValue);
                if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    nObjectsRequested = 1;
                else
                    nObjectsRequested = System.Convert.ToUInt32(TempValue);
            }

            // SECONDS and DELAY are both set from 0, as UInt16 and UInt32 respectively; neither
            // response is checked.
            Arg = System.Convert.ToUInt16(0);
            SetDevicePropValue(MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_SECONDS, ref Arg);
            Arg = System.Convert.ToUInt32(0);
            SetDevicePropValue(MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_DELAY, ref Arg);

            // InitiateOpenCapture runs on the first store with the format DEFINEDBYOBJECTHANDLE.
            // An OK response only means the capture started, so the test then waits for an object
            // to appear.
            m_ResponseCode = InitiateOpenCapture(m_uStorageIDs[0],
                MtpLib.MTP_FORMATCODE.MTP_FORMATCODE_DEFINEDBYOBJECTHANDLE);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;   //bail out

            // WaitOne with a 60000 ms timeout returns false if m_ObjectAddedEvent is not signalled
            // within 60 seconds. This method never signals it, so the event has to be set
            // elsewhere when an ObjectAdded event arrives.
            if (false == m_ObjectAddedEvent.WaitOne(60000, false))
            {
                Shell.Log(Shell.LOGERR, "\nObjectAdded event has not arrived. Test is FAIL");
                goto BailOut;   //bail out
            }

            //Call terminate
            UInt32 TransactionID = 0;
            // In MTP, TerminateOpenCapture names the transaction of the InitiateOpenCapture it
            // ends. The test uses the last transaction ID, which matches only while no other
            // operation runs between the two calls.
            m_ResponseCode = GetLastTransactionId(out TransactionID);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                Shell.Log(Shell.LOGERR, "\nGetLastTransactionId failed with response " +
                    m_ResponseCode);
                goto BailOut; // Abandon the test case
            }
            // TerminateOpenCapture is sent with the transaction ID just read, and a non-OK
            // response fails the test.
            m_ResponseCode = TerminateOpenCapture(TransactionID);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                Shell.Log(Shell.LOGERR, "\nTerminateOpenCapture failed with response " +
                    m_ResponseCode);
                goto BailOut; //Operation failed
            }

            // Here the wait is expected to time out. A CaptureComplete signal within 60 seconds
            // means the capture ran to its end, which fails the test.
            if (true == m_CaptureCompleteEvent.WaitOne(60000, false))
            {
                Shell.Log(Shell.LOGERR, "\nEventhough the capture is terminated, CaptureComplete Event arrived." +
                    " So TerminateCapture has not worked. The Test is a FAIL");
                goto BailOut;   //bail out
            }

            UInt32 nCurrentObjectCount = 0;
            // The image list is taken again after termination. An empty list fails, because at
            // least the image that raised ObjectAdded should be present.
            m_ResponseCode = EnumerateImageObjects(m_uStorageIDs[0], out Objects);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;//Operation failed
            if (null == Objects || 0 == Objects.Length)
                Shell.Log(Shell.LOGERR, "\nNo new objects were added. Failure of InitiateOpenCapture. TerminateOpenCapture is not tested");
            else
            {
                nCurrentObjectCount = (UInt32)Objects.Length;
                // With 10 images before and 3 requested, a final count of 13 means the capture was
                // not cut short and fails, while 11 or 12 passes. Any non-empty count other than
                // that sum passes, including one equal to the original count.
                if (nCurrentObjectCount == (nOriginalObjCount + nObjectsRequested))
                    Shell.Log(Shell.LOGERR, "\nInitiated the Capture for " + nObjectsRequested +
                        " images. " +
                        "Issued Terminate Command after capturing one image object. " +
                        "But it seems the Capture command did not get terminate until" +
                        "it finished capturing the requested number of images");
                else
                    iRetVal = 0;
            }
            BailOut: ;
            return iRetVal;
        }

        /// <summary>
        /// Function to test the MTP GetObjectPropsSupported operation
        /// </summary>
        /// <returns>
        /// 0: The operation succeeded
        /// 1: The operation failed
        /// </returns>
        private int GetObjectPropsSupportedFuncTest()
        {
            // Checks that every format the device reports has at least one supported object
            // property. The first format with none, or with a non-OK response, fails the whole
            // test.
            int iRetVal = FAIL;
            MtpLib.MTP_FORMATCODE[] Formats = null;
            m_ResponseCode = EnumerateObjectFormats(out Formats);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;//Operation failed
            if (null == Formats || 0 == Formats.Length)    //Formats are not available
            {
                Shell.Log(Shell.INFO, "\nThere are no object formats supported by this device." +
                    "Test is abandoned.");
                goto BailOut;    // No point in continuing the test further.
            }
            // Logs how many formats the loop below will check.
            Shell.Log(Shell.INFO, "\nNumber of FormatCodes Supported: " + Formats.Length);
            MtpLib.MTP_OBJECTPROPCODE ObjectPropCode = 0;
            System.Array ObjectPropertyCodes = System.Enum.GetValues(ObjectPropCode.GetType());
            MtpLib.MTP_OBJECTPROPCODE[] ObjProperties;
            foreach (MtpLib.MTP_FORMATCODE FormatCode in Formats)
            {
                ObjProperties = null;
                m_ResponseCode = GetObjectPropsSupported(FormatCode, out ObjProperties);
                // The empty-list check runs before the response check, so a failed call that
                // leaves ObjProperties null is logged under the no-properties message; both paths
                // fail.
                if (null == ObjProperties || 0 == ObjProperties.Length)
                {
                    Shell.Log(Shell.INFO, "\nThere are no object properties supported by this device." +
                        "Test is abandoned.");
                    Shell.Log(Shell.LOGERR, "\nGet Object Props Supported Functional Test Failed");
                    goto BailOut;//Operation failed
                }
                if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(Shell.LOGERR, "\nGet Object Props Supported Functional Test Failed");
                    goto BailOut;//Operation failed
                }
            }
            Shell.Log(Shell.INFO, "\nGet Object Props Supported Operation Tested Successfully");
            // Reached only after the loop has checked every format without bailing out.
            iRetVal = 0;
            BailOut: ;
            return iRetVal;
        }

        /// <summary>
        /// Function to test the MTP GetObjectPropDesc operation
        /// </summary>
        /// <returns>
        /// 0: The operation succeeded
        /// 1: The operation failed
        /// </returns>
        private int GetObjectPropDescFuncTest()
        {
            // Finds the first format that has a property reported by GetAObjectPropWithGetAttrib,
            // fetches that property's description, and checks that the description names the same
            // property code and reports GET access. Each read from the description has its own
            // try, so an exception is logged and ends the test as FAIL.
            int iRetVal = FAIL;
            MtpLib.MTP_FORMATCODE[] Formats = null;
            MtpLib.MTP_FORMATCODE FormatCode = MtpLib.MTP_FORMATCODE.MTP_FORMATCODE_MTPDEVICE;
            MtpLib.MTP_OBJECTPROPCODE ObjPropCode = MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_VENDOREXTENSION;

            m_ResponseCode = EnumerateObjectFormats(out Formats);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;//Operation failed
            if (null == Formats || 0 == Formats.Length)    //Formats are not available
            {
                Shell.Log(Shell.INFO, "\nThere are no object formats supported by this device." +
                    "Test is abandoned.");
                goto BailOut;    // No point in continuing the test further.
            }
            Boolean bDataFound = false;
            // The loop stops at the first format for which the helper returns true and keeps that
            // format and the property code it wrote. If none matches, FormatCode stays MTPDEVICE
            // and ObjPropCode holds whatever the last call wrote, and the description is still
            // requested with those values.
            foreach (MtpLib.MTP_FORMATCODE FormatObj in Formats)
            {
                bDataFound = GetAObjectPropWithGetAttrib(FormatObj, out ObjPropCode);
                if (bDataFound)
                {
                    FormatCode = FormatObj;
                    break;
                }
                else
                    continue;
            }

            MtpLib.IMtpObjectPropDesc ptrObjPropDesc = null;
            // The property code and format chosen above are sent together, and a non-OK response
            // fails the test.
            m_ResponseCode = GetObjectPropDesc(ObjPropCode, FormatCode, out ptrObjPropDesc);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                Shell.Log(Shell.LOGERR, "\nGetObjectPropDesc Failed: ");
                goto BailOut;   //bail out
            }
            // An OK response with a null description is treated as the device not supporting
            // descriptions, and the test abandons with FAIL.
            if (null == ptrObjPropDesc)
            {
                Shell.Log(Shell.INFO, "\nObject property desc not supported by this device." +
                    "Test is abandoned.");
                goto BailOut;    // No point in continuing the test further.
            }
            Object DefaultVal = null;
            try
            {
                // The default value is fetched only to confirm that the call does not throw; the
                // value itself is not compared.
                DefaultVal = ptrObjPropDesc.GetDefaultValue();
            }
            catch (Exception e)
            {
                Shell.Log(Shell.LOGERR, "\nDefault value retrieval Failed. Exception " + e.Message);
                goto BailOut;   // DefaultVal Invalid Exception Encountered
            }
            try
            {
                // The returned description must be for the property that was requested.
                if (ObjPropCode != ptrObjPropDesc.GetPropCode())
                {
                    Shell.Log(Shell.LOGERR, "\nObject Property verification failed");
                    Shell.Log(Shell.LOGERR, "\nGet Object Prop Desc Functional Operation Test Failed");
                    goto BailOut;   //bail out
                }
            }
            catch (Exception e)
            {
                Shell.Log(Shell.LOGERR, "\nObject Property retrieval Failed. Exception " + e.Message);
                goto BailOut;   // Get Property Code Invalid Exception Encountered
            }
            try
            {
                // Access rights must be exactly GET. A description that reports GETSET or any
                // other value fails, so the test expects a get-only property.
                if (MtpLib.MTP_PROPGETSET.MTP_PROPGETSET_GET != ptrObjPropDesc.GetAccessRights())
                {
                    Shell.Log(Shell.LOGERR, "\nAccess Rights verification failed");
                    Shell.Log(Shell.LOGERR, "\nGet Object Prop Desc Functional Operation Test Failed");
                    goto BailOut;   //bail out
                }
            }
            catch (Exception e)
            {
                Shell.Log(Shell.LOGERR, "\nAccessRights retrieval Failed. Exception " + e.Message);
                goto BailOut;   //Access Rights Invalid Exception Encountered
            }

            Shell.Log(Shell.INFO, "\nGetObjectPropDesc test verification succeeded.");
            iRetVal = 0;
            BailOut: ;
            return iRetVal;
        }
        
        /// <summary>
        /// The function tests the MTP GetObjectPropValue Operation
        /// </summary>
        /// <returns>
        /// 0: The Operation succeeded<br/>
        /// 1: The Operation Failed
        /// </returns>
        private int GetObjectPropValueFuncTest()
        {
            // Finds a format with a property reported by GetAObjectPropWithGetAttrib, finds or
            // creates an object of that format, then queries the property's supported values, its
            // data type and finally its value on that object. A device with no such property
            // passes, since there is nothing to test.
            int iRetVal = FAIL;
            Object ObjPropValue = null;
            // Starts as true, but each pass of the format loop overwrites it with the helper's
            // result.
            Boolean bDataFound = true;
            UInt32 nNumOfObjects = 0;
            UInt32 uObjHandle = 0;
            UInt32[] StorageIDs = null;
            Byte[] DataBlock = null;
            UInt32[] ObjectHandles = null;
            UInt32 uResultStorageID = 0;
            UInt32 uResultParentHandle = 0;
            MtpLib.IMtpObjectInfo ptrObjInfo = null;
            // Passed unchanged to GetObjectSupportedPropValues as its fourth argument.
            UInt32 uGetPropValueToBeChecked = 10;
            MtpLib.MTP_FORMATCODE[] FormatCodes = null;
            MtpLib.MTP_DATATYPE DataType = MtpLib.MTP_DATATYPE.MTP_DATATYPE_UNDEFINED;
            MtpLib.MTP_FORMATCODE FormatCode = MtpLib.MTP_FORMATCODE.MTP_FORMATCODE_MTPDEVICE;
            MtpLib.MTP_OBJECTPROPCODE ObjPropCode = MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_VENDOREXTENSION;

            m_ResponseCode = MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;

            //Get Storage IDs
            m_ResponseCode = GetStorageIDs(out StorageIDs);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;//Operation failed
            if (null == StorageIDs || 0 == StorageIDs.Length)  //no storages available
            {
                Shell.Log(Shell.INFO, "\nThere are no stores available on this device." +
                    "Test is abandoned.");
                goto BailOut;    // No point in continuing the test further.
            }
            m_ResponseCode = EnumerateObjectFormats(out FormatCodes);
            if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto BailOut;//Operation failed
            if (null == FormatCodes || 0 == FormatCodes.Length)    //Formats are not available
            {
                Shell.Log(Shell.INFO, "\nThere are no object formats supported by this device." +
                    "Test is abandoned.");
                goto BailOut;    // No point in continuing the test further.
            }

            // Same search as in the property description test: the first format for which
            // GetAObjectPropWithGetAttrib returns true supplies FormatCode and ObjPropCode.
            foreach (MtpLib.MTP_FORMATCODE FormatObj in FormatCodes)
            {
                bDataFound = GetAObjectPropWithGetAttrib(FormatObj, out ObjPropCode);
                if (bDataFound)
                {
                    FormatCode = FormatObj;
                    break;
                }
                else
                    continue;
            }
            // FormatCode stays MTPDEVICE only if no format matched, so this branch returns 0 when
            // the device has no qualifying property.
            if (MtpLib.MTP_FORMATCODE.MTP_FORMATCODE_MTPDEVICE == FormatCode)
            {
                Shell.Log(Shell.INFO, "\nNo object property with GET Attribute is " +
                    "supported by this device");
                iRetVal = 0;
                goto BailOut; //no object properties supported by this device-described by mtp spec.
            }
            // FormatCode differs from MTPDEVICE only when a format matched, so bDataFound is true
            // whenever this line is reached.
            if (bDataFound)
            {
                Shell.Log(Shell.INFO, "\n object property with GET Attribute is " +
          "used for testing. ");
                UInt32 uStorageID = 0;
                // Stores are scanned in order, and the first one holding an object of the chosen
                // format supplies uObjHandle. A failed listing in any store ends the test.
                foreach (UInt32 uStoreId in StorageIDs)
                {
                    m_ResponseCode = EnumObjectsOfSpecficAttrib(uStoreId, FormatCode, 0, out nNumOfObjects, out ObjectHandles);
                    if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto BailOut;//Operation failed
                    if (null == ObjectHandles || 0 == ObjectHandles.Length)
                    {
                        Shell.Log(Shell.INFO, "\nThere are no object handles supported by this device. ");
                        continue;
                    }
                    uObjHandle = ObjectHandles[0];
                    uStorageID = uStoreId;
                    break;
                }
                // ObjectHandles holds the listing from the last store tried, so it is empty here
                // only when no store had an object of the format. A new object is then described
                // with NewObject using FormatCodes[0], which may differ from FormatCode, and sent
                // to the first store with SendObjectInfo. No SendObject follows, and uObjHandle
                // becomes the handle that SendObjectInfo returns.
                if((null == ObjectHandles) || (0 == ObjectHandles.Length))
                //No handles in the last attempt, try to create one
                {
                        //The test case requires an object format. 
                        //The function accesses Device Enumerated Objects and Add Object to ensure an object exists
                        m_ResponseCode = NewObject(
                            (UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED,
                            (UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED,
                            FormatCodes[0], "A", out ptrObjInfo, out DataBlock);
                        if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                            goto BailOut; //bail out
                        //SendObjectInfo
                        m_ResponseCode = SendObjectInfo(StorageIDs[0],
                            (UInt32)MtpLib.MTP_PARAMETER.MTP_PARAMETER_UNDEFINED, ptrObjInfo,
                            out uResultStorageID, out uResultParentHandle, out uObjHandle);
                        if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                            goto BailOut; //bail out
                }

                Object[] objGetPropVals = null;
                // Supported values are requested for the chosen property, format and object, and
                // an empty result abandons the test with FAIL.
                m_ResponseCode = GetObjectSupportedPropValues(ObjPropCode, FormatCode, uObjHandle,
                    uGetPropValueToBeChecked, out objGetPropVals);
                if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto BailOut;//Operation failed
                if (null == objGetPropVals || 0 == objGetPropVals.Length)
                {
                    Shell.Log(Shell.INFO, "\nThere are no property values available for " +
                        ObjPropCode + "Test is abandoned.");
                    goto BailOut;    // No point in continuing the test further.
                }
                ObjPropValue = null;

                //GetObjectDataType
                m_ResponseCode = GetObjectDataType(ObjPropCode, FormatCode, out DataType);
                // The data type returned by GetObjectDataType is passed to GetObjectPropValue. An
                // UNDEFINED type counts as failure even when the response is OK.
                if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode || 
                    MtpLib.MTP_DATATYPE.MTP_DATATYPE_UNDEFINED == DataType)
                {
                    Shell.Log(Shell.LOGERR, "\nGetObjectDataType Failed");
                    goto BailOut; //bail out
                }

                // The value read is not compared with the supported values fetched earlier, so an
                // OK response alone passes.
                m_ResponseCode = GetObjectPropValue(ObjPropCode, uObjHandle, DataType, out ObjPropValue);
                if (MtpLib.MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto BailOut;   //bail out

                Shell.Log(Shell.INFO, "\nFor all the supported property values,GET Object Prop Value operation succeeded.");
                iRetVal = 0;
            }
            // Single exit; iRetVal is 0 only after the property value has been read or when no
            // property qualifies.
            BailOut: ;
            return iRetVal;
        }
         #endregion
    }// end of MTPTestOperations class
}//end of namespace MTPTestMod
