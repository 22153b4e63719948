/*
 * Runs functional checks of MTP object, storage, thumbnail and capture operations against a
 * connected device; each method returns 0 on pass and 1 on fail. The object tests share one
 * pattern. They fetch the storage IDs and supported formats, then take a batch of non-association
 * handles from each store, adding an object through AddObjectToStore and re-enumerating once if a
 * store is empty. Each handle's result is then cross-checked against GetObjectInfo or GetObject.
 * The storage tests split each storage ID into its upper and lower 16 bits and query
 * GetStorageInfo with it. The capture test makes room in the first store, sets capture properties,
 * and compares image counts before and after each InitiateCapture, waiting on
 * m_CaptureCompleteEvent in between. Every method writes the latest device answer into the shared
 * m_ResponseCode, and several reuse the shared byte counters, so those fields hold the values from
 * whichever operation ran last.
 */
using System;

using MTPHelperLibrary;
using MTPUtils;
using MtpLib;

namespace MTPTestMod
{
    /// <summary>
    /// CMTPTestOperations class.
    /// </summary>
    public partial class CMTPTestOperations : CMTPOperations
    {
        #region Private Methods

        /// <summary>
        /// GetObjectInfoFuncTest method.
        /// </summary>
        /// <returns> Pass/Fail result. </returns>
        private int GetObjectInfoFuncTest()
        {
            // Verifies GetObjectInfo for each store in two ways. The info must name the store the
            // object was enumerated from. The object must also appear among that store's objects
            // of the same format under the parent handle the info reports. Any failed call,
            // mismatch or missing object returns FAIL at once, so later stores are never checked.
            IMtpObjectInfo objectInfo = null;
            // FAIL is the local failure value; hResult keeps it until every store has passed, and
            // only the final step sets it to 0.
            const int FAIL = 1;
            int hResult = FAIL;
            uint numMatchingObjects = 0;
            uint numObjectsInStore = 0;
            uint[] arrStorageIDs = null;
            uint[] arrObjHandles = null;
            uint[] objectHandles = null;
            MTP_FORMATCODE[] formatCodes = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_NOT_VALID;
            // Passed to GetNonAssociationObjectHandles for every store, including the
            // re-enumeration after an object is added.
            uint noOfObjsForVerification = 5;

            // A failing GetStorageIDs returns FAIL without a log line; a success that yields a
            // null or empty array is handled separately below with its own message.
            m_ResponseCode = GetStorageIDs(out arrStorageIDs);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }
            // A device with no stores fails the test rather than passing it vacuously.
            if (arrStorageIDs == null || arrStorageIDs.Length == 0)
            {
                Shell.Log(0u, "\nThere are no stores available on this device.Test is abandoned.");
                return hResult;
            }

            // The format list is only used as input to AddObjectToStore when a store is empty, yet
            // the test gives up if it is missing even when every store already holds objects.
            m_ResponseCode = EnumerateObjectFormats(out formatCodes);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }

            // Null and zero-length format lists are treated the same way: logged and failed.
            if (formatCodes == null || formatCodes.Length == 0)
            {
                Shell.Log(0u, "\nThere are no object formats supported by this device.Test is abandoned.");
                return hResult;
            }

            Shell.Log(0u,
                "\nTesting GetObjectInfo for objects from all available stores ");

            foreach (uint objectStore in arrStorageIDs)
            {
                numObjectsInStore = 0;
                // A failing enumeration abandons the whole test rather than skipping to the next
                // store.
                m_ResponseCode = GetNonAssociationObjectHandles(objectStore, 0x00000000, noOfObjsForVerification, out numObjectsInStore, out objectHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0u, "\nGetNonAssociationObjectHandles failed. GetObjectInfo Functional test is abandoned.");
                    return hResult;
                }

                // Either a null array or a zero count counts as empty. The store then gets one
                // attempt to add an object and one re-enumeration; a second empty result ends the
                // test as FAIL.
                if (null == objectHandles || 0 == numObjectsInStore)
                {
                    Shell.Log(0u,
                        "\nNo objects are there in store. Trying to add object.");

                    m_ResponseCode = AddObjectToStore(objectStore, formatCodes);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        Shell.Log(0u,
                            "\nUnable to add objects to store " + objectStore + "GetObjectInfo Functional test is abandoned.");

                        return hResult;
                    }

                    m_ResponseCode = GetNonAssociationObjectHandles(objectStore, 0x00000000, noOfObjsForVerification, out numObjectsInStore, out objectHandles);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        Shell.Log(0u, "\nGetNonAssociationObjectHandles failed. GetObjectInfo Functional test is abandoned.");
                        return hResult;
                    }
                    if (null == objectHandles || 0 == numObjectsInStore)
                    {
                        Shell.Log(0u,
                            "\nThere are no objects in Store. GetObjectInfo Functional test is abandoned.");

                        return hResult;
                    }
                }

                Shell.Log(0u,
                    "\nTesting GetObjectInfo for objects from Store " + objectStore);

                uint parentObjHandle;
                // The loop runs over objectHandles.Length, not numObjectsInStore, so the array
                // length decides how many objects are checked.
                for (uint index = 0; index < (uint)objectHandles.Length; index++)
                {
                    parentObjHandle = 0;

                    // objectInfo is only read after the OK check, so a failed call never leads to
                    // a dereference of a stale or null info.
                    m_ResponseCode = GetObjectInfo(objectHandles[index], out objectInfo);

                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        return hResult;
                    }

                    bool bObjectFound = false;
                    // First check: the storage ID inside ObjectInfo must equal the store being
                    // walked. For example, an object listed under store 0x00010001 whose info
                    // reports 0x00020001 fails the test.
                    if (objectInfo.GetStorageId() != objectStore)
                    {
                        Shell.Log(0u,
                            "\nStorage from Objectinfo does not match with the storage ID from which object is enumerated");
                        return hResult;
                    }

                    // Second check: the parent handle and format code from ObjectInfo feed
                    // EnumObjectsOfSpecficAttrib for the same store. A zero match count fails at
                    // once, because the object itself should be among the matches.
                    parentObjHandle = objectInfo.GetParentHandle();

                    m_ResponseCode = EnumObjectsOfSpecficAttrib(objectStore, objectInfo.GetFormatCode(), parentObjHandle, out numMatchingObjects, out arrObjHandles);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode || numMatchingObjects == 0)
                    {
                        return hResult;
                    }

                    // Linear search for the current handle among the matches, stopping at the
                    // first hit. If it is absent, the parent and format the info reports do not
                    // lead back to this object.
                    foreach (uint objectHandle in arrObjHandles)
                    {
                        if (objectHandles[index] == objectHandle)
                        {
                            bObjectFound = true;
                            break;
                        }
                    }

                    if (false == bObjectFound)
                    {
                        Shell.Log(0u,
                            "\nParent handle doesn't contain the object of which the Object info is retrieved");
                        return hResult;
                    }
                }
                Shell.Log(0u,
                    "\nGetObjectInfo for objects from Store " + objectStore + " succeeded.");
            }
            Shell.Log(0u,
                "\nGetObjectInfo operation succeeded from all available stores");
            // Reached only when every enumerated object in every store passed both checks.
            hResult = 0;
            return hResult;
        }

        /// <summary>
        /// GetObjectFuncTest method.
        /// </summary>
        /// <returns> Pass/Fail result. </returns>
        private int GetObjectFuncTest()
        {
            // Verifies GetObject for each store by comparing the byte count GetObject returns with
            // the compressed size that GetObjectInfo reports for the same handle. Setup,
            // empty-store handling and early exit match the GetObjectInfo test: any non-OK
            // response or size mismatch returns FAIL immediately.
            const int FAIL = 1;
            int hResult = FAIL;
            uint numObjectsInStore = 0;
            uint[] arrStorageIDs = null;
            uint[] arrObjHandles = null;
            MTP_FORMATCODE[] formatCodes = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_NOT_VALID;
            uint noOfObjsForVerification = 5;
            m_ResponseCode = GetStorageIDs(out arrStorageIDs);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }

            // No stores means the test is abandoned as FAIL, the same as in the other object
            // tests.
            if (arrStorageIDs == null || arrStorageIDs.Length == 0)
            {
                Shell.Log(0u, "\nThere are no stores available on this device.Test is abandoned.");
                return hResult;
            }

            m_ResponseCode = EnumerateObjectFormats(out formatCodes);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }

            if (formatCodes == null || formatCodes.Length == 0)
            {
                Shell.Log(0u, "\nThere are no object formats supported by this device.Test is abandoned.");
                return hResult;
            }

            Shell.Log(0u,
                "\nTesting GetObject operation from all available stores");
            foreach (uint objectStore in arrStorageIDs)
            {
                numObjectsInStore = 0;
                // arrObjHandles is reused as the out array for each store, so it always holds the
                // current store's batch.
                m_ResponseCode = GetNonAssociationObjectHandles(objectStore, 0x00000000, noOfObjsForVerification, out numObjectsInStore, out arrObjHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0u, "\nGetNonAssociationObjectHandles failed. GetObject Functional test is abandoned.");
                    return hResult;
                }

                // Empty-store path: one AddObjectToStore attempt with the device's full format
                // list, then one re-enumeration; still empty means FAIL.
                if (0 == numObjectsInStore || null == arrObjHandles)
                {
                    Shell.Log(0u, "\nNo objects are there in store. Trying to add object.");
                    m_ResponseCode = AddObjectToStore(objectStore, formatCodes);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        Shell.Log(0u, "\nUnable to add objects to store " + objectStore + "GetObject Functional test is abandoned.");
                        return hResult;
                    }

                    m_ResponseCode = GetNonAssociationObjectHandles(objectStore, 0x00000000, noOfObjsForVerification, out numObjectsInStore, out arrObjHandles);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        Shell.Log(0u, "\nGetNonAssociationObjectHandles failed. GetObject Functional test is abandoned.");
                        return hResult;
                    }
                    if (null == arrObjHandles || 0 == numObjectsInStore)
                    {
                        Shell.Log(0u,
                        "\nThere are no objects in Store. GetObject Functional test is abandoned.");
                        return hResult;
                    }
                }

                Shell.Log(0u, "\nTesting GetObject for objects from Store " + objectStore);
                // m_uBytesRead is a shared field. It is reset here and overwritten by each
                // GetObject, so afterwards it holds the size of the last object read.
                m_uBytesRead = 0;
                for (uint index = 0; index < (uint)arrObjHandles.Length; index++)
                {
                    // GetObject runs before GetObjectInfo, so the comparison uses the bytes
                    // actually transferred rather than a second reported figure.
                    m_ResponseCode = GetObject(arrObjHandles[index], out m_uBytesRead);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        return hResult;
                    }
                    IMtpObjectInfo objectInfo = null;
                    m_ResponseCode = GetObjectInfo(arrObjHandles[index], out objectInfo);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        return hResult;
                    }
                    // For example, a reported compressed size of 4096 passes only if GetObject
                    // delivered exactly 4096 bytes; any difference ends the test.
                    if (objectInfo.GetCompressedSize() != m_uBytesRead)
                    {
                        Shell.Log(0u, "\nThe actual Object size from ObjectInfo and  the Object size from GetObject do not match");
                        return hResult;
                    }
                }
                Shell.Log(0u,
                    "\nGetObject for objects from Store " + objectStore + " succeeded.");
            }
            Shell.Log(0u,
                "\nGetObject operation succeeded from all available stores");
            Shell.Log(0u,
                "\nGetObject operation succeeded from all available stores");
            // Reached only after every object in every store matched its reported size.
            hResult = 0;
            return hResult;
        }

        /// <summary>
        /// GetPartialObjectFunctionalTest Test.
        /// </summary>
        /// <returns> Pass/Fail result. </returns>
        private int GetPartialObjectFuncTest()
        {
            // Verifies GetPartialObject in two passes per store, each cross-checked against a full
            // GetObject read of the same handle. Pass one reads from offset 0 and expects the same
            // count as GetObject. Pass two reads from offset 200 and expects the count to fall
            // short of GetObject by exactly 200. Both passes ask for the object's compressed size
            // as the length, taken from GetObjectInfo.
            const int FAIL = 1;
            int hResult = FAIL;
            IMtpObjectInfo objectInfo = null;
            // The three shared byte counters are zeroed before use. Each iteration overwrites
            // them, so afterwards they hold the figures for the final object of the final store
            // checked.
            m_uBytesToRead = 0;
            m_uBytesReceived = 0;
            m_uBytesRead = 0;

            uint[] arrStorageIDs = null;
            uint[] arrObjHandles = null;
            uint numObjSearchedPerStore = 0;
            MTP_FORMATCODE[] formatCodes = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_NOT_VALID;
            uint noOfObjsForVerification = 5;

            m_ResponseCode = GetStorageIDs(out arrStorageIDs);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }
            // A null or empty storage list fails before any format enumeration is attempted.
            if ((null == arrStorageIDs) || (0 == arrStorageIDs.Length))
            {
                Shell.Log(0u, "\nThere are no stores available on this device.Test is abandoned.");
                return hResult;
            }

            m_ResponseCode = EnumerateObjectFormats(out formatCodes);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }

            // The format list is needed only if a store must be filled through AddObjectToStore.
            if ((null == formatCodes) || (0 == formatCodes.Length))
            {
                Shell.Log(0u, "\nThere are no object formats supported by this device.Test is abandoned.");
                return hResult;
            }

            Shell.Log(0u, "\nTesting GetPartialObject operation from all available stores");
            foreach (uint ObjectStoreID in arrStorageIDs)
            {
                numObjSearchedPerStore = 0;
                // numObjSearchedPerStore and arrObjHandles both come back from the enumeration;
                // either a null array or a zero count triggers the add-and-retry path below.
                m_ResponseCode = GetNonAssociationObjectHandles(ObjectStoreID, 0x00000000, noOfObjsForVerification, out numObjSearchedPerStore, out arrObjHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0u, "\nGetNonAssociationObjectHandles failed. GetPartialObject Functional test is abandoned.");
                    return hResult;
                }

                if ((null == arrObjHandles) || (0 == numObjSearchedPerStore))
                {
                    Shell.Log(0u, "\nNo objects are there in store. Trying to add object.");
                    m_ResponseCode = AddObjectToStore(ObjectStoreID, formatCodes);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        Shell.Log(0u, "\nUnable to add objects to store " + ObjectStoreID + "GetPartialObject Functional test is abandoned.");
                        return hResult;
                    }

                    m_ResponseCode = GetNonAssociationObjectHandles(ObjectStoreID, 0x00000000, noOfObjsForVerification, out numObjSearchedPerStore, out arrObjHandles);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        Shell.Log(0u, "\nGetNonAssociationObjectHandles failed. GetPartialObject Functional test is abandoned.");
                        return hResult;
                    }

                    if ((null == arrObjHandles) || (0 == numObjSearchedPerStore))
                    {
                        Shell.Log(0u, "\nThere are no objects in Store. GetPartialObject Functional test is abandoned.");
                        return hResult;
                    }
                }

                // The store ID is logged in hexadecimal via ToString("X"); for example, 65537
                // prints as 10001.
                Shell.Log(0u, "\nTesting GetPartialObject for objects from the store 0x" + ObjectStoreID.ToString("X"));

                uint loop;
                uint loopCount;
                uint objOffset;

                //GetPatrial Object Operation with offset as zero.
                Shell.Log(0u, "\nTesting GetPartialObject with offset as zero.");
                // Pass one. GetObjectInfo comes first because its compressed size becomes the
                // requested length.
                for (loop = 0; loop < (uint)arrObjHandles.Length; loop++)
                {
                    m_ResponseCode = GetObjectInfo(arrObjHandles[loop], out objectInfo);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        return hResult;
                    }
                    // With offset 0 and this length, the request covers the whole object from its
                    // first byte.
                    m_uBytesToRead = objectInfo.GetCompressedSize();

                    // m_uBytesReceived receives how many bytes the partial read actually returned,
                    // which may differ from m_uBytesToRead.
                    m_ResponseCode = GetPartialObject(arrObjHandles[loop], 0, m_uBytesToRead, out m_uBytesReceived);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        return hResult;
                    }

                    // GetObject is the reference read. A failure here is logged as making
                    // cross-verification impossible and returns FAIL.
                    m_ResponseCode = GetObject(arrObjHandles[loop], out m_uBytesRead);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        Shell.Log(0u, "\nGetObject failed. So GetPartialObject cannot be cross verified\n");
                        return hResult;
                    }

                    // Both counts must match exactly; for example, a 1500-byte object must give
                    // 1500 from both reads.
                    if (m_uBytesRead != m_uBytesReceived)
                    {
                        Shell.Log(0u, "\nBytes read by GetObject and GetPartialObject operations are not same\n");
                        return hResult;
                    }
                }
                Shell.Log(0u,
                "\nGetPartialObject operation with  size tobe read parameter as the complete object compressed size, succeeded");

                // GetPatrial Object Operation with offset as nonZero;

                Shell.Log(0u, "\nTesting GetPartialObject with offset as non-zero.");
                // Pass two walks the same handles again, with the count fixed before the loop.
                loopCount = (uint)arrObjHandles.Length;
                for (loop = 0; loop < loopCount; loop++)
                {
                    // The offset is reset to 200 on every iteration. The length stays the full
                    // compressed size, so the request reaches 200 bytes past the end of the
                    // object.
                    objOffset = 200;

                    m_ResponseCode = GetObjectInfo(arrObjHandles[loop], out objectInfo);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        return hResult;
                    }
                    // The compressed size is fetched again rather than reused from pass one.
                    m_uBytesToRead = objectInfo.GetCompressedSize();

                    // Only the offset differs from pass one; the returned count again lands in
                    // m_uBytesReceived.
                    m_ResponseCode = GetPartialObject(arrObjHandles[loop], objOffset, m_uBytesToRead, out m_uBytesReceived);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        return hResult;
                    }

                    m_ResponseCode = GetObject(arrObjHandles[loop], out m_uBytesRead);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        Shell.Log(0u, "\nGetObject failed. So GetPartialObject cannot be cross verified\n");
                        return hResult;
                    }

                    // Expected relation: GetObject's count equals the partial count plus the
                    // offset. For a 1500-byte object the partial read must return 1300, since 1300
                    // + 200 = 1500.
                    if (m_uBytesRead != (m_uBytesReceived + objOffset))
                    {
                        Shell.Log(0u,
                            "\nGetPartialObject operation has not returned requested number of bytes.");
                        return hResult;
                    }
                }
                Shell.Log(0u,
                    "\nGetPartialObject operation with  offset as non-zero and size to be read parameter as the complete object compressed size, succeeded");
                Shell.Log(0u,
                    "\nGetPartialObject succeeded for objects from the store 0x" + ObjectStoreID.ToString("X"));
            }
            Shell.Log(0u,
                "\nGetPartialObject operation succeeded from all available stores");
            hResult = 0;
            return hResult;
        }

        /// <summary>
        /// GetStorageIDsFuncTest
        /// </summary>
        /// <returns> Pass/Fail result. </returns>
        private int GetStorageIDsFuncTest()
        {
            // Checks each ID from GetStorageIDs by splitting it into the upper 16 bits (storType)
            // and the lower 16 bits (storId). A zero upper half fails. GetStorageInfo must then
            // report the same ID back. A zero lower half is treated as a store without media, for
            // which a STORE_NOT_AVAILABLE answer is accepted.
            const int FAIL = 1;
            int hResult = FAIL;
            IMtpStorageInfo storageInfo = null;
            uint[] objStoreID = null;
            uint storType, storId;

            Shell.Log(0u,
                "\nTest and Verify GetStorageIDs Operation");

            m_ResponseCode = GetStorageIDs(out objStoreID);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }

            // Without at least one ID there is nothing to verify, so the test fails.
            if ((null == objStoreID) || (0 == objStoreID.Length))
            {
                Shell.Log(0u, "\nThere are no stores available on this device.Test is abandoned.");
                return hResult;
            }

            Shell.Log(0u,
                "\nVerify Storage IDs returned by GetStorageIDs");
            foreach (uint index in objStoreID)
            {
                // Example: 0x00010001 gives storType 1 and storId 1, while 0x00020000 gives
                // storType 2 and storId 0, which is logged as a store with no removable media.
                storType = (index & 0xFFFF0000) >> 16;
                storId = (index & 0x0000FFFF);

                // A zero upper half ends the test before GetStorageInfo is called; a nonzero one
                // with a zero lower half only logs and continues.
                if (0 < storType)
                {
                    if (0 == storId)
                    {
                        Shell.Log(0u,
                            "\nFound a store having no removable media inserted");
                    }
                }
                else
                {
                    Shell.Log(0u,
                        "\nPhisical Storage Id is Zero. Aborting the test case");

                    return hResult;
                }

                // The third argument is false here and true in GetStorageInfoFuncTest; what it
                // changes lies inside GetStorageInfo.
                m_ResponseCode = GetStorageInfo(index, out storageInfo, false);
                // INVALID_STORAGE_ID is checked first and always fails, even for a store with no
                // media.
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_STORAGE_ID == m_ResponseCode)
                {
                    Shell.Log(0u,
                        "\nGetStorageInfo failed with response code " + m_ResponseCode);

                    return hResult;
                }
                // STORE_NOT_AVAILABLE is accepted only when storId is 0. The same code for a store
                // with a nonzero lower half falls into the else branch and fails as an unexpected
                // response.
                if ((MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_NOT_AVAILABLE == m_ResponseCode)
                 && (0 == storId))
                {
                    Shell.Log(0u,
                        "\nGetStorageInfo failed with response code " + m_ResponseCode +
                        " for a store with no media present");
                }
                else
                {
                    if ((MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode) ||
                        (null == storageInfo))
                    {
                        Shell.Log(0u,
                            "\nUnexpected response code " + m_ResponseCode);

                        return hResult;
                    }

                    // The ID inside the returned info must equal the one queried. storageInfo
                    // cannot be null here because the previous check returns on null.
                    if (index != storageInfo.GetStorageId())
                    {
                        Shell.Log(0u,
                            "\nStorage ID verification Failed for Storage ID : " + index);
                        return hResult;
                    }
                }
            }

            Shell.Log(0u,
                "\nVerification of Storage IDs returned by GetStorageIDs succeeded");
            hResult = 0;
            return hResult;
        }

        /// <summary>
        /// GetStorageFunctionTest Test
        /// </summary>
        /// <returns> Pass/Fail result. </returns>
        private int GetStorageInfoFuncTest()
        {
            // Queries GetStorageInfo for every store ID, using the same upper/lower split and
            // zero-upper-half failure as GetStorageIDsFuncTest. Unlike that test, it neither
            // compares the returned ID nor checks storageInfo for null, so only the response code
            // decides pass or fail.
            const int FAIL = 1;
            int hResult = FAIL;
            uint[] objStoreID = null;
            IMtpStorageInfo storageInfo = null;
            uint storType, storId;

            m_ResponseCode = GetStorageIDs(out objStoreID);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }

            if ((null == objStoreID) || (0 == objStoreID.Length))
            {
                Shell.Log(0u, "\nThere are no stores available on this device.Test is abandoned.");
                return hResult;
            }

            Shell.Log(0u,
                "\nTest GetStorageInfo operation");
            foreach (uint index in objStoreID)
            {
                // Same split as in GetStorageIDsFuncTest: storType is the upper 16 bits, storId
                // the lower 16.
                storType = (index & 0xFFFF0000) >> 16;
                storId = (index & 0x0000FFFF);

                if (0 < storType)
                {
                    if (0 == storId)
                    {
                        Shell.Log(0u,
                            "\nFound a store having no removable media inserted");
                    }
                }
                else
                {
                    Shell.Log(0u,
                        "\nPhisical Storage Id is Zero. Aborting the test case");
                    return hResult;
                }
                // Passes true as the third argument, where GetStorageIDsFuncTest passes false.
                m_ResponseCode = GetStorageInfo(index, out storageInfo, true);
                // Accepted outcomes are OK for any store, or STORE_NOT_AVAILABLE when the lower
                // half is 0. Any other code, including INVALID_STORAGE_ID, returns FAIL.
                if ((MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_NOT_AVAILABLE == m_ResponseCode)
                 && (0 == storId))
                {
                    Shell.Log(0u,
                        "\nGetStorageInfo failed with response code " + m_ResponseCode +
                        " for a store with no media present");

                }
                else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0u,
                        "\nGetStorageInfo failed with response code " + m_ResponseCode);

                    return hResult;
                }


            }
            Shell.Log(0u,
                "\nTest and verification of GetStorageInfo succeeded");
            hResult = 0;
            return hResult;
        }

        /// <summary>
        /// GetThumbFunctionalTest Test
        /// </summary>
        /// <returns> Pass/Fail result. </returns>
        private int GetThumbFuncTest()
        {
            // Verifies GetThumb on image objects from each store: the byte count GetThumb returns
            // must equal the thumbnail compressed size in the object's info. Images without a
            // thumbnail are skipped rather than failed, so a store whose images all lack
            // thumbnails still passes.
            const int FAIL = 1;
            int hResult = FAIL;
            IMtpObjectInfo objInfo = null;
            uint[] arrStorageIDs = null;
            uint[] objectHandles = null;
            m_uBytesRead = 0;
            MTP_FORMATCODE[] formatCodes = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_NOT_VALID;
            uint noOfObjsForVerification = 5;
            m_ResponseCode = GetStorageIDs(out arrStorageIDs);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }

            if ((null == arrStorageIDs) || (0 == arrStorageIDs.Length))
            {
                Shell.Log(0u, "\nThere are no stores available on this device.Test is abandoned.");
                return hResult;
            }

            // Uses image formats rather than all object formats. They are the list handed to
            // AddObjectToStore when a store holds no images.
            m_ResponseCode = EnumerateImageFormats(out formatCodes);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }

            // A device with no image formats fails the test instead of skipping it.
            if ((null == formatCodes) || (0 == formatCodes.Length))
            {
                Shell.Log(0u, "\nThere are no image formats supported by this device.Test is abandoned.");
                return hResult;
            }

            Shell.Log(0u,
                "\nTesting GetThumb for imageobjects from all available stores ");
            foreach (uint objStoreID in arrStorageIDs)
            {
                // EnumerateImageObjects returns no count here, so emptiness is judged by the array
                // alone.
                m_ResponseCode = EnumerateImageObjects(objStoreID, noOfObjsForVerification, out objectHandles);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0u,
                        "\nEnumerateImageObjects failed. GetThumb Functional test is abandoned.");
                    return hResult;
                }

                if ((null == objectHandles) || (0 == objectHandles.Length))
                {
                    Shell.Log(0u,
                        "\nNo objects are there in store. Trying to add object.");

                    m_ResponseCode = AddObjectToStore(objStoreID, formatCodes);

                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        Shell.Log(0u,
                            "\nUnable to add images to store " + objStoreID + " GetThumb Functional test is abandoned.");

                        return hResult;
                    }
                    m_ResponseCode = EnumerateImageObjects(objStoreID, noOfObjsForVerification, out objectHandles);

                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        Shell.Log(0u,
                            "\nEnumerateImageObjects failed. GetThumb Functional test is abandoned.");
                        return hResult;
                    }

                    // After one add attempt, a store that still lists no images ends the whole
                    // test as FAIL.
                    if ((null == objectHandles) || (0 == objectHandles.Length))
                    {
                        Shell.Log(0u,
                            "\nThere are no images in Store. GetThumb Functional test is abandoned.");
                        return hResult;
                    }
                }
                Shell.Log(0u,
                    "\nTesting GetThumb for objects from the store 0x" + objStoreID.ToString("X"));

                for (uint loop = 0; loop < (uint)objectHandles.Length; loop++)
                {
                    m_ResponseCode = GetThumb(objectHandles[loop], out m_uBytesRead);
                    // NO_THUMBNAIL_PRESENT skips both GetObjectInfo and the size check for this
                    // handle; any other non-OK code fails.
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_NO_THUMBNAIL_PRESENT == m_ResponseCode)
                    {
                        // This image doesnt have thumbnail. let us try the next one.
                        continue;
                    }
                    else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        return hResult;
                    }
                    m_ResponseCode = GetObjectInfo(objectHandles[loop], out objInfo);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        return hResult;
                    }
                    // For example, a ThumbCompressedSize of 2048 passes only if GetThumb delivered
                    // 2048 bytes into m_uBytesRead.
                    if (objInfo.GetThumbCompressedSize() != m_uBytesRead)
                    {
                        Shell.Log(0u, "\nThe actual thumb size from ObjectInfo and  the thumb size from GetThumb do not match");
                        return hResult;
                    }
                }
                Shell.Log(0u,
                    "\nGetThumb for objects from Store " + objStoreID + " succeeded.");
            }
            Shell.Log(0u,
                "\nGetThumb operation succeeded for imageobjects from all available stores ");
            hResult = 0;

            return hResult;
        }

        /// <summary>
        /// InitiateCaptureTest Test
        /// </summary>
        /// <returns> Pass/Fail result. </returns>
        private int InitiateCaputreFuncTest()
        {
            // Runs up to four InitiateCapture cases that differ in whether the store ID and the
            // capture format are 0x00000000 or specific values. Each case expects the image count
            // to rise by exactly numCapturedImages after m_CaptureCompleteEvent is signalled, and
            // each first calls MakeRoomForCapturingImages on the first store. In the first three
            // cases any failure returns FAIL, while PARAMETER_NOT_SUPPORTED only logs and moves
            // on. The fourth case alone sets the result to 0: when its capture succeeds and free
            // space drops, when the device rejects its parameters, or when there are no capture
            // formats.
            const int FAIL = 1;
            int hResult = FAIL;
            uint numImages, numCapturedImages, numImagesAfter;
            ulong ulFreeSpaceBefore = 0;
            ulong ulFreeSpaceAfter = 0;
            // m_uStorageIDs is a shared field. It is cleared here and filled by GetStorageIDs, and
            // only its first entry is used below.
            m_uStorageIDs = null;

            uint noOfObjsForVerification = 5;
            MTP_FORMATCODE[] imageFormatCodes = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_NOT_VALID;

            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }

            if ((null == m_uStorageIDs) || (0 == m_uStorageIDs.Length))
            {
                Shell.Log(0u, "\nThere are no stores available on this device.Test is abandoned.");
                return hResult;
            }

            // The image size property is reset before room is made; its response code is not
            // checked.
            ResetDevicePropValue(MTP_DEVICEPROPCODE.DPC_ImageSize);
            // Only the first store is cleared; ulFreeSpaceBefore receives its free space, which the
            // check after capture compares against.
            m_ResponseCode = MakeRoomForCapturingImages(m_uStorageIDs[0], noOfObjsForVerification, out ulFreeSpaceBefore);
            // NOT_SUPPORTED from MakeRoomForCapturingImages is logged as no space with no deletion
            // support, and the test fails.
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_NOT_SUPPORTED == m_ResponseCode)
            {
                Shell.Log(0u, "\nThere is no space in the store. No deletion operations are supported. So Test is abandoned.");
                return hResult;
            }
            
            if ( MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                Shell.Log(0u, "\nUnable to make room in store");
                return hResult;
            }

            // numCapturedImages starts at 1, the burst number requested below. It changes only if
            // setting the burst number fails and the current value can be read back.
            numCapturedImages = 1;
            numImages = 0;
            uint[] objectHandles = null;
            // Baseline image count for the first store; a null or empty array leaves numImages at
            // 0.
            m_ResponseCode = EnumerateImageObjects(m_uStorageIDs[0], out objectHandles);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }

            if ((null != objectHandles) && (0 != objectHandles.Length))
            {
                numImages = (uint)objectHandles.Length;
            }

            //set single shot capture mode
            object valtoSetStillCapMode = System.Convert.ToUInt16(1);
            // Still capture mode 1 is written as a UInt16; the response is not checked, so a
            // device that rejects it still continues.
            SetDevicePropValue(MTP_DEVICEPROPCODE.DPC_StillCaptureMode, ref valtoSetStillCapMode);

            // If the device refuses this burst number, the current value is read instead so the
            // expected count follows what the device will capture; a failed read falls back to 1.
            // Example: set refused, device reports 3, baseline 4, so 7 images are expected.
            object valtoSetBurstNumber = System.Convert.ToUInt16(numCapturedImages);
            object valtoGetBurstNumber = null;
            m_ResponseCode = SetDevicePropValue(MTP_DEVICEPROPCODE.DPC_BurstNumber, ref valtoSetBurstNumber);
            //reset the number of images captured 
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                m_ResponseCode = GetCurrentValue(MTP_DEVICEPROPCODE.DPC_BurstNumber, out valtoGetBurstNumber);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    numCapturedImages = 1;
                }
                else
                {
                    numCapturedImages = System.Convert.ToUInt32(valtoGetBurstNumber);
                }
            }
            // Burst interval and capture delay are both set to 0, as UInt16 and UInt32
            // respectively, with their responses ignored.
            object valueToSetBurstInterval = System.Convert.ToUInt16(0);
            SetDevicePropValue(MTP_DEVICEPROPCODE.DPC_BurstInterval, ref valueToSetBurstInterval);
            object valueToSetCaptureDelay = System.Convert.ToUInt32(0);
            SetDevicePropValue(MTP_DEVICEPROPCODE.DPC_CaptureDelay, ref valueToSetCaptureDelay);

            Shell.Log(0u,
                "\nInitiateCapture with specific store and format code as 0x00000000 Test");
            // Case 1: the first store with format 0x00000000.
            m_ResponseCode = InitiateCapture(m_uStorageIDs[0], 0);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
            {
                Shell.Log(0u,
                    "\nInitiateCapture with the specific storeID and capture format as 0x00000000 , is not supported");
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }
            else
            {
                // Waits up to 60000 ms for the capture-complete event; the false argument is
                // WaitOne's exitContext flag. A timeout fails the test.
                if (false == m_CaptureCompleteEvent.WaitOne(60000, false))
                {
                    Shell.Log(0u,
                        "\nWait for capture complete event timed out. Test is a FAIL");
                    return hResult;
                }

                numImagesAfter = 0;
                m_ResponseCode = EnumerateImageObjects(m_uStorageIDs[0], out objectHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    return hResult;
                }

                // An empty listing after a capture means nothing was added, which fails before the
                // count comparison.
                if ((null == objectHandles) || (0 == objectHandles.Length))
                {
                    Shell.Log(0u, "\nInitiateCapture did not add any images to store. Test case failed.");
                    return hResult;
                }

                numImagesAfter = (uint)objectHandles.Length;

                // For example, numImages 4 and numCapturedImages 1 require exactly 5 handles
                // afterwards; more or fewer fails.
                if (numImagesAfter != (numImages + numCapturedImages))
                {
                    Shell.Log(0u,
                        "\nVerfication of InitiateCapture with specific store and format code as 0x00000000 , failed");
                    return hResult;
                }
                // Free space after capture must be strictly less than the figure
                // MakeRoomForCapturingImages returned; an equal value counts as not updated.
                m_ResponseCode = GetFreeSpaceInObjectsOrBytes(m_uStorageIDs[0], out ulFreeSpaceAfter);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    return hResult;
                }

                if (ulFreeSpaceAfter >= ulFreeSpaceBefore)
                {
                    Shell.Log(0u,
                        "\nFree Space is not updated according to the images captured. Free space seems to be not calculated based on current image capture settings.");
                    return hResult;
                }

                Shell.Log(0u,
                    "\nInitiateCapture with specific store and format code as 0x00000000 , succeeded");

            }

            Shell.Log(0u,
                "\nInitiateCapture with specific format and storeID as 0x00000000 Test");


            // Capture formats are fetched once and reused by cases 2 and 4, which both use only
            // the first entry.
            m_ResponseCode = GetSupportedCaptureFmts(out imageFormatCodes);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }

            if ((null == imageFormatCodes) || (0 == imageFormatCodes.Length))
            {
                Shell.Log(0u,
                    "\nNo capture formats are supported on this device. This test case is skipped");
            }
            else
            {
                // Making room again refreshes ulFreeSpaceBefore, though case 2 never compares free
                // space.
                m_ResponseCode = MakeRoomForCapturingImages(m_uStorageIDs[0], noOfObjsForVerification, out ulFreeSpaceBefore);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_NOT_SUPPORTED == m_ResponseCode)
                {
                    Shell.Log(0u,
                        "\nThere is no space in the store. No deletion operations are supported. So Test is abandoned.");
                    return hResult;
                }

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0u,
                      "\nUnable to make room in store");
                    return hResult;
                }
                // Case 2 baseline: objects of the first capture format across all stores, since
                // 0xFFFFFFFF is the MTP value for all storages. The count comes back through
                // numImages.
                m_ResponseCode = EnumObjectsOfSpecficAttrib(0xFFFFFFFF, imageFormatCodes[0], 0, out numImages);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    return hResult;
                }

                // Store 0x00000000 with the specific format; only the object count is verified
                // afterwards, with no free-space check.
                m_ResponseCode = InitiateCapture(0, imageFormatCodes[0]);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
                {
                    Shell.Log(0u,
                      "\nInitiateCapture with the specific capture format and storeID as 0x00000000 , is not supported");
                }
                else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    return hResult;
                }
                else
                {
                    if (false == m_CaptureCompleteEvent.WaitOne(60000, false))
                    {
                        Shell.Log(0u,
                            "\nWait for capture complete event timed out. Test is a FAIL");
                        return hResult;
                    }

                    numImagesAfter = 0;
                    // The after-count uses the same all-stores query as the baseline, so a capture
                    // placed in any store is counted.
                    m_ResponseCode = EnumObjectsOfSpecficAttrib(0xFFFFFFFF, imageFormatCodes[0], 0, out numImagesAfter);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        return hResult;
                    }

                    if (numImagesAfter != (numImages + numCapturedImages))
                    {
                        Shell.Log(0u,
                            "\nInitiateCapture with specific format and storeID as 0x00000000 , failed");
                        return hResult;
                    }
                    Shell.Log(0u,
                        "\nInitiateCapture with specific format and storeID as 0x00000000 , succeeded");
                }

            }

            //  Test case 3: InitiateCapture with both storeID and imageformat as ALL
            Shell.Log(0u,
                "\nInitiateCapture with both the capture format and storeID as 0x00000000 Test");

            // Case 3 runs whether or not capture formats exist, and it also makes room in the
            // first store first.
            m_ResponseCode = MakeRoomForCapturingImages(m_uStorageIDs[0], noOfObjsForVerification, out ulFreeSpaceBefore);
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_NOT_SUPPORTED == m_ResponseCode)
            {
                Shell.Log(0u, "\nThere is no space in the store. No deletion operations are supported. So Test is abandoned.");
                return hResult;
            }

            if ( MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                Shell.Log(0u, "\nUnable to make room in store");
                return hResult;
            }
            numImages = 0;
            // The baseline counts image objects in all stores, because with store 0x00000000 the
            // capture is not tied to the first store.
            m_ResponseCode = EnumerateImageObjects(0xFFFFFFFF, out objectHandles);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }

            if ((null != objectHandles) && (0 != objectHandles.Length))
            {
                numImages = (uint)objectHandles.Length;
            }

            // Both store and format are 0x00000000.
            m_ResponseCode = InitiateCapture(0, 0);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
            {
                Shell.Log(0u,
                    "\nInitiateCapture with both the capture format and storeID as 0x00000000 , is not supported");
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return hResult;
            }
            else
            {

                if (false == m_CaptureCompleteEvent.WaitOne(60000, false))
                {
                    Shell.Log(0u,
                        "\nWait for capture complete event timed out. Test is a FAIL");
                    return hResult;
                }

                numImagesAfter = 0;
                m_ResponseCode = EnumerateImageObjects(0xFFFFFFFF, out objectHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    return hResult;
                }
                if ((null == objectHandles) || (0 == objectHandles.Length))
                {
                    Shell.Log(0u, "\nInitiateCapture did not add any images to store. Test case failed.");
                    return hResult;
                }

                // As in case 1, the count must rise by exactly numCapturedImages.
                numImagesAfter = (uint)objectHandles.Length;
                if (numImagesAfter != (numImages + numCapturedImages))
                {
                    Shell.Log(0u,
                        "\nInitiateCapture with both the capture format and storeID as 0x00000000 , failed");
                    return hResult;
                }

                Shell.Log(0u,
                    "\nInitiateCapture with both the capture format and storeID as 0x00000000 , succeeded");
            }

            Shell.Log(0u,
                "\nInitiateCapture with both the capture format and storeID as specific values Test.");

            // Case 4 decides the final result. With no capture formats it passes directly, making
            // the whole test pass.
            if ((null == imageFormatCodes) || (0 == imageFormatCodes.Length))
            {
                Shell.Log(0u,
                    "\nNo capture formats are supported on this device. This test case is skipped");
                hResult = 0;
            }
            else
            {
                m_ResponseCode = MakeRoomForCapturingImages(m_uStorageIDs[0], noOfObjsForVerification, out ulFreeSpaceBefore);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_NOT_SUPPORTED == m_ResponseCode)
                {
                    Shell.Log(0u,
                        "\nThere is no space in the store. No deletion operations are supported. So Test is abandoned.");
                    return hResult;
                }

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0u,
                      "\nUnable to make room in store");
                    return hResult;
                }

                // The baseline is limited to the first store and the first capture format,
                // matching the capture request below.
                m_ResponseCode = EnumObjectsOfSpecficAttrib(m_uStorageIDs[0], imageFormatCodes[0], 0, out numImages);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    return hResult;
                }
                m_ResponseCode = InitiateCapture(m_uStorageIDs[0], imageFormatCodes[0]);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
                {
                    Shell.Log(0u,
                        "\nInitiateCapture with both the capture format and storeID as specific values , is not supported");
                    // A device that rejects specific store and format values still passes the
                    // test.
                    hResult = 0;
                }
                else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    return hResult;
                }
                else
                {
                    // Unlike earlier cases, a timeout here does not return early; it falls through
                    // to the end with hResult still 1.
                    if (false == m_CaptureCompleteEvent.WaitOne(60000, false))
                    {
                        Shell.Log(0u,
                            "\nWait for capture complete event timed out. Test is a FAIL");
                    }
                    else
                    {
                        numImagesAfter = 0;
                        m_ResponseCode = EnumObjectsOfSpecficAttrib(m_uStorageIDs[0], imageFormatCodes[0], 0, out numImagesAfter);
                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        {
                            return hResult;
                        }

                        // A count mismatch logs and leaves hResult at 1 rather than returning.
                        if (numImagesAfter != (numImages + numCapturedImages))
                        {
                            Shell.Log(0u,
                                "\nInitiateOpenCapture with both the capture format and storeID as specific values , failed");
                        }
                        else
                        {
                            // Free space must shrink as in case 1; only this branch sets hResult
                            // to 0 after an actual capture.
                            m_ResponseCode = GetFreeSpaceInObjectsOrBytes(m_uStorageIDs[0], out ulFreeSpaceAfter);
                            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                            {
                                return hResult;
                            }

                            if (ulFreeSpaceAfter >= ulFreeSpaceBefore)
                            {
                                Shell.Log(0u,
                                    "\nFree Space is not updated according to the images captured. Free space seems to be not calculated based on current image capture settings.");
                            }
                            else
                            {
                                Shell.Log(0u,
                                    "\nInitiateCapture with both the capture format and storeID as specific values , succeeded.");
                                hResult = 0;
                            }
                        }
                    }
                }
            }

            // Returns 0 only through one of the three passing paths of case 4, and 1 otherwise.
            return hResult; 
        }

        #endregion
    }
}
