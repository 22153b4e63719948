using System;


using CSShell;
using MtpLib;
using MTPUtils;
using MTPHelperLibrary;

namespace MTPTestMod
{
    /// <summary>
    /// MTP Per-run Setup & Teardown Module
    /// </summary>
    public class CMTPTestScenarios: CMTPOperations
    {
        //
        // Shell Log Levels for this Test Suite
        // Each level describes a different category of logging information
        // It is used to filter down the amount of detailed data shown to the user
        //
        private const uint m_uShellLogLevel = 0;

        private const uint PULLSCENARIO1 = 1;
        private const uint PULLSCENARIO2 = 2;
        private const uint PULLSCENARIO3 = 3;
        private const uint PULLSCENARIO4 = 4;

        private const uint PUSHSCENARIO1 = 5;
        private const uint PUSHSCENARIO2 = 6;
        
        private const int PASS = 0;
        private const int FAIL = 1;
        private const int ABORTED = 2;
        private const int NOT_SUPPORTED = 3;

        private UInt32 nTypeScenario = 0;

        /// <summary>
        /// Constructor that assigns shell instance for heads up display, logging, and general status
        /// </summary>
        /// <param name="tShell">Instantiated CSShell object</param>
        public CMTPTestScenarios(TestShell tShell)
        {
            //Shell is defined in the base class
            Shell = tShell;
        }

        /// <summary>
        /// Opens the device, checks that OperationCode is supported, and opens session 1. It
        /// returns PASS when everything succeeded, NOT_SUPPORTED when the device reports
        /// OperationNotSupported, ABORTED for any other failed support query, and FAIL when the
        /// device cannot be opened or the session cannot begin.
        /// </summary>
        private int PreRequisites(string szDevFileName, MTP_OPCODE OperationCode)
        {
            // assume the fail case.. 
            int nRetVal = FAIL;

            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;

            // Open the MTP device
            if (!StartMTPDevice(szDevFileName))
            {
                return nRetVal;
            }

            // check if the device supports the requested operation
            eResponseCode = IsOperationSupported(OperationCode);

            // Not listed (the helper answers INVALIDPARAMETER) is kept apart from the other errors. The caller maps it to
            // PASS, so a device lacking the operation is not counted as failing.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDPARAMETER == eResponseCode)
            {
                nRetVal = NOT_SUPPORTED;
                Shell.Log(m_uShellLogLevel, "\n" + OperationCode.ToString() + " is not supported on this device");
                Shell.Log(m_uShellLogLevel, "\nScenario " + nTypeScenario + " cannot be tested");
                return nRetVal;
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                nRetVal = ABORTED;
                Shell.Log(m_uShellLogLevel, "\nScenario " + nTypeScenario + " test is abandoned.");
                return nRetVal;
            }
            else
            {
                Shell.Log(m_uShellLogLevel, "\n" + OperationCode.ToString() + " is supported on this device");
                Shell.Log(m_uShellLogLevel, "\nScenario " + nTypeScenario + " can be tested");
            }

            // Open an MTP session to perform MTP operations
            eResponseCode = BeginSession(1);
            // nRetVal is still FAIL at this point, so a refused session is reported as FAIL.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                return nRetVal;
            }

            nRetVal = PASS;

            return nRetVal;
        }

        /// <summary>
        /// Lists all image objects across every store, reads the info of each one and then
        /// downloads each one. An empty device is first given one JPEG object so that there is
        /// something to pull.
        /// </summary>
        private int PullScenario1Test()
        {
            // assume the fail case.. 
            int nRetVal = FAIL;

            MTP_FORMATCODE eTempformat = MTP_FORMATCODE.MTP_FORMATCODE_AllImages;

            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;

            // 0xFFFFFFFF is passed as the store argument to GetObjectHandles, so the query covers
            // all stores.
            UInt32 m_uRootObject = 0xFFFFFFFF;

            UInt32[] oStorage = null;
            UInt32[] oRootObjects = null;
            UInt32 uCount = 0;

            IMtpObjectInfo oInfo = null;

            uint cbData = 0;


            // assume the fail case.. 
            eResponseCode = GetStorageIDs(out oStorage);

            // if GetStorageIDs operation failed then return
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                return nRetVal;
            }

            if ((null == oStorage) || (0 == oStorage.Length))
            {
                Shell.Log(0, "\nThere are no stores available on this device." + "Test is abandoned.");
                return nRetVal;
            }

            // The first query only decides whether the device holds any images at all. The handle
            // list is queried again after the possible add below.
            eResponseCode = GetObjectHandles(m_uRootObject, eTempformat, 0, out uCount, out oRootObjects);
            
            // there is no need to test failure case here
            if ((MTP_RESPONSECODE.MTP_RESPONSECODE_InvalidParameter == eResponseCode) ||
                (MTP_RESPONSECODE.MTP_RESPONSECODE_InvalidStorageID == eResponseCode) ||
                (MTP_RESPONSECODE.MTP_RESPONSECODE_OperationNotSupported == eResponseCode))
            {
                nRetVal = PASS;
                Shell.Log(0, "\nDevice does not support FormatCode Parameter as " + eTempformat.ToString()
                    + "for GetObjectHandles operation");
                return nRetVal;
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                Shell.Log(0, "\nGetObjectHandles operation failed. Test failed");
                return nRetVal;
            }

            // A zero count from the filtered query is cross-checked against EnumerateImageObjects.
            // If that finds images, the filtered query under-reported them and the test fails.
            if (0 == uCount)
            {
                // before giving verdict as fail, check for images using 0xFFFFFFFF as formatcode
                eResponseCode = EnumerateImageObjects(m_uRootObject, out oRootObjects);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nEnumerateImageObjects(s0, out oRootObjects) operation failed. Test failed");
                    return nRetVal;
                }
                if ((null != oRootObjects) && (0 != oRootObjects.Length))
                {
                    Shell.Log(0, "\nGetObjectHandles with format code 0xFFFFFFFF reported 0 Image objects. But the store has "
                        + oRootObjects.Length + " images. GetObjectHandles operation failed");
                    return nRetVal;
                }
            
                Shell.Log(0, "\nNo objects are there in store. Trying to add some object");
                // A single object is added to the first store only. AccessDenied means the device
                // forbids writes, which counts as a skip (PASS), not a failure.
                eResponseCode = AddObjectToStore(oStorage[0], MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG, 1);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_AccessDenied == eResponseCode)
                {
                    Shell.Log(0, "\nSkipping test, SUT doesn't allow adding objects");
                    nRetVal = PASS;
                    return nRetVal;
                }

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nAddObjectToStore operation failed. Test failed");
                    return nRetVal;
                }

                // check for images using FormatCode=0x000000000
                eResponseCode = EnumerateImageObjects(m_uRootObject, out oRootObjects);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nEnumerateImageObjects operation failed. Test failed");
                    return nRetVal;
                }

                if ((null == oRootObjects) || (0 == oRootObjects.Length))
                {
                    Shell.Log(0, "\nThere are no objects in Store. PullScenario test1 is abandoned.");
                    return nRetVal;
                }
            }

            // The handles are queried again so that any object just added is included in
            // oRootObjects.
            eResponseCode = GetObjectHandles(m_uRootObject, eTempformat, 0, out uCount, out oRootObjects);

            // there is no need to test failure case here
            if ((MTP_RESPONSECODE.MTP_RESPONSECODE_InvalidParameter == eResponseCode) ||
                (MTP_RESPONSECODE.MTP_RESPONSECODE_InvalidStorageID == eResponseCode) ||
                (MTP_RESPONSECODE.MTP_RESPONSECODE_OperationNotSupported == eResponseCode))
            {
                nRetVal = PASS;
                Shell.Log(0, "\nDevice does not support FormatCode Parameter as " + eTempformat.ToString()
                    + "for GetObjectHandles operation");
                return nRetVal;
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                Shell.Log(0, "\nGetObjectHandles operation failed. Test failed");
                return nRetVal;
            }

            if ((null == oRootObjects) || (0 == oRootObjects.Length))
            {
                Shell.Log(0, "\nThere are some objects in Store. GetObjectHandles operation reports 0 objects." +
                    " PullScenario test1 failed.");
                return nRetVal;
            }

            // All infos are fetched before any object is downloaded, so an info failure stops the
            // test before any data transfer starts.
            foreach (UInt32 uObjectHandle in oRootObjects)
            {
                eResponseCode = GetObjectInfo(uObjectHandle, out oInfo);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nGetObjectInfo operation failed. Test aborted");
                    return nRetVal;
                }
            }

            foreach (UInt32 uObjectHandle in oRootObjects)
            {
                eResponseCode = GetObject(uObjectHandle, out cbData);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nGetObject operation failed. Test aborted");
                    return nRetVal;
                }
            }

            nRetVal = PASS;

            return nRetVal;
        }

        // Enumerate all objects on the device using GetObjectHandles
        private int PullScenario2Test()
        {
            // assume the fail case.. 
            int nRetVal = FAIL;

            UInt32 uTotalObjects = 0;       // current total objects
            UInt32[] oStorageList = null;   // list of available storages
            UInt32[] oObjectHandles = null; // This is used to return object handles

            IMtpObjectInfo oInfo = null;

            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;
            UInt32 eTempStorageID = 0xFFFFFFFF;
            MTP_FORMATCODE eTempformat = MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED;

            // get the storage list
            eResponseCode = GetStorageIDs(out oStorageList);

            // if GetStorageIDs operation failed then return
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                return nRetVal;
            }

            if ((null == oStorageList) || (0 == oStorageList.Length))
            {
                Shell.Log(0, "\nThere are no stores available on this device." + "Test is abandoned.");
                return nRetVal;
            }

            // count the number of objects on the device
	        // As per AR PushTestPlan.doc Page7, GetObjectHandles to be called with format code 0.
            eResponseCode = GetObjectHandles(eTempStorageID, eTempformat, 0, out uTotalObjects, out oObjectHandles);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                Shell.Log(0, "\nGetObjectHandles failed.");
                return nRetVal;
            }

            // After an add, the device must report at least one object. Otherwise the scenario
            // ends as FAIL.
            if (0 == uTotalObjects)
            {
                Shell.Log(0, "\nNo objects are there in store. Trying to add some objects");
                eResponseCode = AddObjectToStore(oStorageList[0], MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG, 1);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_AccessDenied == eResponseCode)
                {
                    Shell.Log(0, "\nSkipping test, SUT doesn't allow adding objects");
                    nRetVal = PASS;
                    return nRetVal;
                }

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nAddObjectToStore Operation Failed. Test failed");
                    return nRetVal;
                }

                eResponseCode = GetObjectHandles(eTempStorageID, eTempformat, 0, out uTotalObjects, out oObjectHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nGetObjectHandles failed.");
                    return nRetVal;
                }
                if (0 == uTotalObjects)
                {
                    Shell.Log(0, "\nThere are no objects in Store. AddObjectToStore() has not added any objects." +
                        " PullScenario test2 is abandoned.");
                    return nRetVal;
                }
            }

            foreach (UInt32 uObjectHandle in oObjectHandles)
            {
                eResponseCode = GetObjectInfo(uObjectHandle, out oInfo);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nGetObjectInfo operation failed. Test failed");
                    return nRetVal;
                }
            }

            foreach (UInt32 uObjectHandle in oObjectHandles)
            {
                // This GetObject overload takes no size output. The data size is not checked in
                // this scenario.
                eResponseCode = GetObject(uObjectHandle);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nGetObject operation failed. Test failed");
                    return nRetVal;
                }
            }

            nRetVal = PASS;

            return nRetVal;
        }


        // using total formats as Codes. GetObjectHandles. GetObjectInfo. GetThumb. GetObject
        private int PullScenario3Test()
        {
            // assume the fail case.. 
            int nRetVal = FAIL;

            UInt32 cbData = 0;
            UInt32 uCount = 0;          // number of objects

            UInt32[] oStorage = null;   // list of available storages
            UInt32[] oObjects = null;   // list of available object handles

            IMtpObjectInfo oInfo = null;

            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;

            UInt32 eTempStorageID = 0xFFFFFFFF;
            MTP_FORMATCODE eTempformat = MTP_FORMATCODE.MTP_FORMATCODE_AllImages;

            // get the storage list
            eResponseCode = GetStorageIDs(out oStorage);

            // if GetStorageIDs operation failed then return
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                return nRetVal;
            }

            if ((null == oStorage) || (0 == oStorage.Length))
            {
                Shell.Log(0, "\nThere are no stores available on this device.Test is abandoned.");
                return nRetVal;
            }

            eResponseCode = GetObjectHandles(eTempStorageID, eTempformat, 0, out uCount, out oObjects);

            // there is no need to test failure case here
            if ((MTP_RESPONSECODE.MTP_RESPONSECODE_InvalidParameter == eResponseCode) ||
                (MTP_RESPONSECODE.MTP_RESPONSECODE_InvalidStorageID == eResponseCode) ||
                (MTP_RESPONSECODE.MTP_RESPONSECODE_OperationNotSupported == eResponseCode))
            {
                nRetVal = PASS;
                Shell.Log(0, "\nDevice does not support FormatCode Parameter as " + eTempformat.ToString() 
                    + "for GetObjectHandles operation");
                return nRetVal;
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                Shell.Log(0, "\nGetObjectHandles operation failed. Test failed");
                return nRetVal;
            }

            if (0 == uCount)
            {
                // before giving verdict as fail, check for images using 0xFFFFFFFF as formatcode
                eResponseCode = EnumerateImageObjects(eTempStorageID, out oObjects);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nEnumerateImageObjects(s0, out oObjects) operation failed. Test failed");
                    return nRetVal;
                }
                if ((null != oObjects) && (0 != oObjects.Length))
                {
                    // this problem should not occur as they already told that handle format code 0xFFFFFFFF is tested sucessfully.
                    // but this is required in some cases like if this SUT was previously SD card with or without storages
                    Shell.Log(0, "\nGetObjectHandles with format code 0xFFFFFFFF reported 0 Image objects. But the store has "
                        + oObjects.Length + " images. GetObjectHandles operation failed");
                    return nRetVal;
                }

                Shell.Log(0, "\nNo objects are there in store. Trying to add some object");
                // As in PullScenario1Test, the object added here uses the EXIF/JPEG format code.
                eResponseCode = AddObjectToStore(oStorage[0], MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG, 1);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_AccessDenied == eResponseCode)
                {
                    Shell.Log(0, "\nSkipping test, SUT doesn't allow adding objects");
                    nRetVal = PASS;
                    return nRetVal;
                }

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nAddObjectToStore operation failed. Test failed");
                    return nRetVal;
                }

                // check for images using 0XFFFFFFFF
                eResponseCode = EnumerateImageObjects(eTempStorageID, out oObjects);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nEnumerateImageObjects operation failed. Test failed");
                    return nRetVal;
                }

                if ((null == oObjects) || (0 == oObjects.Length))
                {
                    Shell.Log(0, "\nThere are no objects in Store. PullScenario test3 is abandoned.");
                    return nRetVal;
                }
            }

            eResponseCode = GetObjectHandles(eTempStorageID, eTempformat, 0, out uCount, out oObjects);

            // there is no need to test failure case here
            if ((MTP_RESPONSECODE.MTP_RESPONSECODE_InvalidParameter == eResponseCode) ||
                (MTP_RESPONSECODE.MTP_RESPONSECODE_InvalidStorageID == eResponseCode) ||
                (MTP_RESPONSECODE.MTP_RESPONSECODE_OperationNotSupported == eResponseCode))
            {
                nRetVal = PASS;
                Shell.Log(0, "\nDevice does not support FormatCode Parameter as " + eTempformat.ToString()
                    + " for GetObjectHandles operation");
                return nRetVal;
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                Shell.Log(0, "\nGetObjectHandles operation failed. Test failed");
                return nRetVal;
            }

            if ((null == oObjects) || (0 == oObjects.Length))
            {
                Shell.Log(0, "\nThere are some objects in Store. GetObjectHandles operation reports 0 objects." + 
                    " PullScenario test3 failed.");
                return nRetVal;
            }

            foreach (UInt32 uObjectHandle in oObjects)
            {
                eResponseCode = GetObjectInfo(uObjectHandle, out oInfo);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nGetObjectInfo operation failed. Test failed");
                    return nRetVal;
                }
            }

            foreach (UInt32 uObjectHandle in oObjects)
            {
                // If CT device supports only GIF with ExifTag=87, device does THumbs just like other devices

                if (!IsThisAnImageObject(uObjectHandle))
                {
                    continue;
                }

                eResponseCode = GetThumb(uObjectHandle, out cbData);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nGetThumb operation failed. Test failed");
                    return nRetVal;
                }
            }

            // Downloads start only after every thumbnail has succeeded.
            foreach (UInt32 uObjectHandle in oObjects)
            {
                eResponseCode = GetObject(uObjectHandle, out cbData);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nGetObject operation failed. Test failed");
                    return nRetVal;
                }
            }

		    // If CT device supports only GIF with ExifTag=87, GetThumb fails because filter didn't allow gif to be created or
		    // device doesn't support thumbnails for gifs or some movies -> hence test fails.

            nRetVal = PASS;

            return nRetVal;
        }

        // for each removable storage
        // 1. GetObjectHandles for root folder
        // 2. GetObjectInfo for all image objects
        // 3. GetThumb for all image objects
        private int PullScenario4Test()
        {
            int nRetVal = FAIL;

            UInt32 cbData = 0;

            UInt32 uCount = 0;
            UInt32[] oObjects = null;

            UInt32[] oStorageList = null;
            IMtpStorageInfo oStorageInfo = null;

            UInt32 uPhysicalStorageID = 0xFFFFFFFF;
            UInt32 uLogicalStorageID = 0xFFFFFFFF;

            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;

            MTP_FORMATCODE eFormatCode;

            IMtpObjectInfo oObject = null;

            bool fImageFound = false;

            // get the storage list
            eResponseCode = GetStorageIDs(out oStorageList);

            // if GetStorageIDs operation failed then return
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                return nRetVal;
            }

            if ((null == oStorageList) || (0 == oStorageList.Length))
            {
                Shell.Log(0, "\nThere are no stores available on this device." + "Test is abandoned.");
                return nRetVal;
            }

            // get number of removable storages on this device
            foreach (UInt32 uStorageID in oStorageList)
            {
                // The 32-bit store ID is split into a physical half (upper 16 bits) and a logical
                // half (lower 16 bits). For example, 0x00010001 gives physical 1 and logical 1,
                // while 0x00020000 gives physical 2 and logical 0.
                uPhysicalStorageID = (uStorageID & 0xFFFF0000) >> 16;
                uLogicalStorageID = uStorageID & 0x0000FFFF;
                // A physical ID of zero ends the test as a failure. A logical ID of zero only
                // means a store with no removable media inserted, so it is logged and still
                // queried.
                if (0 < uPhysicalStorageID)
                {
                    if (0 == uLogicalStorageID)
                    {
                        Shell.Log(0, "\nFound a store having no removable media inserted");
                    }
                }
                else
                {
                    Shell.Log(0, "\nPhysical Storage Id is Zero. Test is abandoned.");
                    return nRetVal;
                }

                eResponseCode = GetStorageInfo(uStorageID, out oStorageInfo, false);
                // StoreNotAvailable is a failure only when the logical ID is non-zero. For an
                // empty-media store (logical 0) it is accepted by the generic non-OK check
                // below.
                if ((MTP_RESPONSECODE.MTP_RESPONSECODE_StoreNotAvailable == eResponseCode) && (0 != uLogicalStorageID))
                {
                    Shell.Log(0, "\nGetStorageInfo failed with response code " + eResponseCode.ToString()
                       + " for a store with logical ID is non-zero");
                    return nRetVal;
                }
                if ((MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode) &&
                    (MTP_RESPONSECODE.MTP_RESPONSECODE_StoreNotAvailable != eResponseCode))
                {
                    Shell.Log(0, "\nGetStorageInfo failed with response code " + eResponseCode.ToString());
                    return nRetVal;
                }
            }

            // for each - removable and non-removable
            foreach (UInt32 uStorageID in oStorageList)
            {
                // get object handles in the root
                eResponseCode = GetObjectHandles(uStorageID, 0, UInt32.MaxValue, out uCount, out oObjects);

                // According to MTP spec storage_id==0 on a removable storage is not a valid. At the same time,
                // some devices *_may_* return 0 storages when there is no removable media available

                if ((MTP_RESPONSECODE.MTP_RESPONSECODE_InvalidStorageID == eResponseCode)
                    && (0 == (uStorageID & 0xFFFF)))
                {
                    continue;
                }

                if ((MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode) || (0 == uCount))
                {
                    Shell.Log(0, "\nNo Objects present in the root for store " + uStorageID.ToString()
                        + ". Test can not proceed.");
                    return nRetVal;
                }
                // For each object - GetObjectInfo()
                foreach (UInt32 uHandle in oObjects)
                {
                    eResponseCode = GetObjectInfo(uHandle, out oObject);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                    {
                        Shell.Log(0, "\nGetObjectInfo failed. Test interrupted.");
                        return nRetVal;
                    }

                    // for image object(s) do GetThumb
                    eFormatCode = oObject.GetFormatCode();
                    // This is a bit-mask test against the image format bits, not an equality test.
                    // Any format code that carries all the image bits is treated as an image and
                    // gets GetThumb.
                    if (((int)MTP_FORMATCODE.MTP_FORMATCODE_IMAGE & (int)eFormatCode)
                        != (int)MTP_FORMATCODE.MTP_FORMATCODE_IMAGE)
                    {
                        continue;
                    }
                    
                    fImageFound = true;

                    eResponseCode = GetThumb(uHandle, out cbData);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                    {
                        Shell.Log(0, "GetThumb() failed. Test interrupted.");
                        return nRetVal;
                    }
                }

            }
            // Finding no images at all is not a failure. The run still passes after the message,
            // because thumbnails were simply not requested.
            if (false == fImageFound)
            {
                Shell.Log(0, "\nSince there are no image objects present in the store GetThumb operation is not done.");
            }

            nRetVal = PASS;

            return nRetVal;
        }

        // Create objects of the first supported format and push them to the device
        //     SendObjectInfo
        //     SendObject
        //
        private int PushScenario1Test()
        {
            // assume the fail case.. 
            int nRetVal = FAIL;

            uint dummy1 = 0;
            uint dummy2 = 0;
            uint dummy3 = 0;
            uint cbData = 0;

            // the spec limits the number of ales & genres... they ask for 2
            UInt32 uCount = 2;

            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;

            MTP_FORMATCODE[] oSupportedFormats = null;

            // Only the first format reported by the device is used to build the new objects.
            eResponseCode = EnumerateObjectFormats(out oSupportedFormats);

            // if EnumerateObjectFormats operation failed then return
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                return nRetVal;
            }

            if ((null == oSupportedFormats) || (0 == oSupportedFormats.Length))
            {
                Shell.Log(0, "\nThere are no object formats supported by this device.Test is abandoned.");
                return nRetVal;
            }

            for (uint count = 0; count < uCount; count++)
            {
                uint uParentHandle = 0;
                IMtpObjectInfo oInfo = null;
                byte[] oData = null;

                // The object name is count plus uCount. With uCount 2 the names are "2" and "3".
                // Store 0 and parent 0 are passed here, so no particular store or folder is
                // chosen.
                eResponseCode = NewObject(0, uParentHandle, oSupportedFormats[0], (count + uCount).ToString(), out oInfo, out oData);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nNewObject operation failed. Test interrupted.");
                    return nRetVal;
                }

                // Each object's info is sent immediately before its data. The three dummy values
                // are output parameters whose contents are not used.
                eResponseCode = SendObjectInfo(0, 0, oInfo, out dummy1, out dummy2, out dummy3);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nSendObjectInfo operation failed. Test interrupted.");
                    return nRetVal;
                }

                // oData is not checked for null here, unlike in PushScenario2Test. The length must
                // match the buffer handed to SendObject.
                cbData = (uint)oData.Length;

                eResponseCode = SendObject(oData, cbData);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nSendObject operation failed. Test interrupted.");
                    return nRetVal;
                }
            }

            nRetVal = PASS;

            return nRetVal;
        }

        // for the first RWD store get an association - or create a new one
        // create objects of the first supported format inside the association
        //     SendObjectInfo
        //     SendObject
        //
        private int PushScenario2Test()
        {
            // assume the fail case.. 
            int nRetVal = FAIL;

            uint dummy1 = 0;
            uint dummy2 = 0;
            uint dummy3 = 0;
            uint cbData = 0;

            UInt32[] oStorage = null;
            UInt32[] oAssociations = null;

            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_Undefined;

            MTP_FORMATCODE[] oSupportedFormats = null;
            UInt32 uCount = 3;

            UInt32 uWritableStorageID = 0;
            UInt32 uNewAssociation = 0;

            IMtpStorageInfo oInfo = null;

            eResponseCode = GetStorageIDs(out oStorage);

            // if GetStorageIDs operation failed then return
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                return nRetVal;
            }

            if ((null == oStorage) || (0 == oStorage.Length))
            {
                Shell.Log(0, "\nThere are no stores available on this device.Test is abandoned.");
                return nRetVal;
            }

            foreach (UInt32 uStorageID in oStorage)
            {
                // The store ID is split the same way as in PullScenario4Test. Here, however,
                // empty-media stores (logical 0) are skipped with continue, because nothing can be
                // written to them.
                UInt32 uPhysicalStorageID = (uStorageID & 0xFFFF0000) >> 16;
                UInt32 uLogicalStorageID = uStorageID & 0x0000FFFF;

                if (0 < uPhysicalStorageID)
                {
                    if (0 == uLogicalStorageID)
                    {
                        Shell.Log(0, "\nFound a store having no removable media inserted");
                        continue;
                    }
                }
                else
                {
                    Shell.Log(0, "\nPhisical Storage Id is Zero. Aborting the test case");
                    return nRetVal;
                }
                eResponseCode = GetStorageInfo(uStorageID, out oInfo, false);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nGetStorageInfo failed with response code " + eResponseCode.ToString());
                    return nRetVal;
                }
                // RWD = 0
                if (0 == oInfo.GetAccessCapability())
                {
                    uWritableStorageID = uStorageID;
                    break;
                }
            }

            // uWritableStorageID stays 0 when no store qualified, because a store ID with
            // physical part zero aborts earlier. Having no writable store counts as a pass, not a
            // failure.
            if (0 == uWritableStorageID)
            {
                Shell.Log(0, "\nNo RWD store available. Test is abandoned");
                return nRetVal = PASS;
            }
            eResponseCode = EnumObjectsOfSpecficAttrib(uWritableStorageID, MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION, 0,
                out dummy1, out oAssociations);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                Shell.Log(0, "\nNo Associations could be found. Push scenario2 test is abandoned");
                return nRetVal;
            }

            // dummy1 receives the association count from the enumeration. When it is zero, a new
            // association is created under the store root so that the objects below have a parent.
            if (0 == dummy1)
            {

                Shell.Log(0, "\nNo Associations could be found. Trying to create an association");
                eResponseCode = CreateAssociation(uWritableStorageID, 0, out uNewAssociation);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nUnable to create an association. Push scenario2 test is abandoned");
                    return nRetVal;
                }
            }
            else
            {
                // if there are more than 1 association present in the storage then current test is using the first one
                uNewAssociation = oAssociations[0];
            }

            eResponseCode = EnumerateObjectFormats(out oSupportedFormats);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                return nRetVal;
            }

            if ((null == oSupportedFormats) || (0 == oSupportedFormats.Length))
            {
                Shell.Log(0, "\nThere are no object formats supported by this device.Test is abandoned.");
                return nRetVal;
            }

            for (uint uCounti = 0; uCounti < uCount; uCounti++)
            {
                // Every object pushed in this loop goes under the same association. Three objects
                // are created, named "0", "1" and "2".
                UInt32 uParentHandle = uNewAssociation;
                IMtpObjectInfo oTempInfo = null;
                byte[] oTempData = null;

                eResponseCode = NewObject(uWritableStorageID, uParentHandle, oSupportedFormats[0], uCounti.ToString(), out oTempInfo, out oTempData);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode
                    || null == oTempInfo || null == oTempData)
                {
                    Shell.Log(0, "\nError in creating new object. Push Scenario 2 test is abandoned");
                    return nRetVal = PASS;
                }

                // SendObjectInfo has to be answered OK before SendObject. The device takes the
                // data phase as belonging to the info just announced, so the two calls must stay
                // paired and in this order.
                eResponseCode = SendObjectInfo(uWritableStorageID, uNewAssociation, oTempInfo, out dummy1, out dummy2, out dummy3);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nSendObjectInfoOperation failed with specified object params. Push Scenario 2 test" +
                        "is abandoned.");
                    return nRetVal;
                }
                // The byte count sent is exactly the length of the buffer that NewObject produced.
                cbData = (uint)oTempData.Length;
                eResponseCode = SendObject(oTempData, cbData);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(0, "\nSendObject operation failed with specified data size. Push Scenario 2 test" +
                        "is abandoned.");
                    return nRetVal;
                }
            }

            return nRetVal = PASS;
        }

        //
        // Run Test Case
        //
        public int RunTestCase(string szDevFileName, bool bHCTEnable, uint nScenario)
        {
            int nRetVal = FAIL;

            // here scenario need not be verified because its verification was done in
            // ScVerifyStorageConfigurations.cs. Since we have to test that same scenario
            // here as a part of per-test step, there is no point in writing similar
            // code again here.

            nTypeScenario = nScenario;

            switch (nScenario)
            {
                // Pull Scenario 1: 
                // GetObjectHandles(0xFFFFFFFF). 
                // GetObjectInfo. 
                // GetObject
                case PULLSCENARIO1:
                    {
                        nRetVal = PreRequisites(szDevFileName, MTP_OPCODE.MTP_OPCODE_GetObject);
                        // Only FAIL skips the scenario body. NOT_SUPPORTED becomes PASS, and any
                        // other result runs the test.
                        if (nRetVal == FAIL)
                            break;
                        else if (nRetVal == NOT_SUPPORTED) nRetVal = PASS;
                        else
                            nRetVal = PullScenario1Test();
                    }
                    break;

                // Pull Scenario 2:
                // GetObjectHandles(0xFFFFFFFF). 
                // GetObjectInfo. 
                // GetObject
                case PULLSCENARIO2:
                    {
                        nRetVal = PreRequisites(szDevFileName, MTP_OPCODE.MTP_OPCODE_GetObject);
                        if (nRetVal == FAIL)
                            break;
                        else if (nRetVal == NOT_SUPPORTED) nRetVal = PASS;
                        else
                            nRetVal = PullScenario2Test();
                    }
                    break;

                // Pull Scenario 3:
                // GetObjectHandles(0xFFFFFFFF). 
                // GetObjectInfo. 
                // GetThumb for image objects. 
                // GetObject
                case PULLSCENARIO3:
                    {
                        nRetVal = PreRequisites(szDevFileName, MTP_OPCODE.MTP_OPCODE_GetObject);
                        if (nRetVal == FAIL)
                            break;
                        else if (nRetVal == NOT_SUPPORTED) nRetVal = PASS;
                        else
                            nRetVal = PullScenario3Test();
                    }
                    break;

                // Pull Scenario 4:
                // GetObjectHandles for the root of each store. 
                // GetObjectInfo. 
                // GetThumb for image objects
                case PULLSCENARIO4:
                    {
                        nRetVal = PreRequisites(szDevFileName, MTP_OPCODE.MTP_OPCODE_GetObject);
                        if (nRetVal == FAIL)
                            break;
                        else if (nRetVal == NOT_SUPPORTED) nRetVal = PASS;
                        else
                            nRetVal = PullScenario4Test();
                    }
                    break;

                // Push Scenario 1:
                // NewObject
                // SendObjectInfo
                // SendObject
                case PUSHSCENARIO1:
                    {
                        // The push scenarios check for SendObject support instead of GetObject.
                        nRetVal = PreRequisites(szDevFileName, MTP_OPCODE.MTP_OPCODE_SendObject);
                        if (nRetVal == FAIL)
                            break;
                        else if (nRetVal == NOT_SUPPORTED) nRetVal = PASS;
                        else
                            nRetVal = PushScenario1Test();
                    }
                    break;

                // Push Scenario 2:
                // for the first RWD store get an association - or create a new one
                // NewObject
                // SendObjectInfo
                // SendObject
                case PUSHSCENARIO2:
                    {
                        nRetVal = PreRequisites(szDevFileName, MTP_OPCODE.MTP_OPCODE_SendObject);
                        if (nRetVal == FAIL)
                            break;
                        else if (nRetVal == NOT_SUPPORTED) nRetVal = PASS;
                        else
                            nRetVal = PushScenario2Test();
                    }
                    break;
                
                // This should never happen
                default:
                    // Any number outside 1–6 fails, but the session and device are still closed
                    // below.
                    Shell.Log(m_uShellLogLevel, "\nThis Scenario is not tested " + nScenario.ToString());
                    nRetVal = FAIL;
                    break;
            }

            // not checking for failure because even if we can not close a 
            // session we still goto the next test
            EndSession();

            EndMTP();

            return nRetVal;
        }
    };
}
