/*
 * Runs USB transport tests against an MTP device: querying the USB version and speed, measuring
 * GetObject and SendObject throughput, and checking that cancelled reads and writes are rejected
 * and that the device recovers afterwards. RunTestCase is the single entry point: it starts the
 * device, opens a session, reads storage IDs and supported formats, then switches on the test
 * name. The two measuring methods and GetUsbVerAndDeviceSpeed are called from that switch, and
 * each needs an open session. Every device operation comes from the inherited operations class,
 * and all logging goes through the shell handed to the constructor. The chain of goto labels at
 * the end always ends the session only when it was opened, and always releases the device.
 */
using System;
using System.Runtime.InteropServices;
using CSShell;
using MtpLib;

namespace MTPTestMod
{
    /// <summary>
    /// Device operations used here without a qualifier, such as GetObject, SendObjectInfo and
    /// EnumerateObjects, are not declared in this class, so they resolve to members inherited from
    /// this base.
    /// </summary>
    public class CMTPTestTransportSpecific : MTPHelperLibrary.CMTPOperations
    {
        #region Constants
        /// <summary>
        /// Log level passed with every Shell.Log call in this class, so all messages share one
        /// level.
        /// </summary>
        const uint m_uShellLogLevel = 0;

        /// <summary>
        /// Result codes returned by RunTestCase: 0 for pass and 1 for fail.
        /// </summary>
        const int PASS = 0;
        const int FAIL = 1;

        #endregion Constants

        #region Imports
        /// <summary>
        /// With CharSet.Auto the friendly-name string is marshalled as a wide string on current
        /// Windows; a zero return is treated as success by the wrapper below.
        /// </summary>
        [DllImport("MTPUSBUtils.dll", CharSet = CharSet.Auto)]
        static extern uint GetUsbVerAndMTPDeviceSpeed(string szDeviceFriendlyName, out uint uUSBVer, out uint uDevSpeed);
        #endregion Imports

        public CMTPTestTransportSpecific(TestShell tShell)
        {
            // Shell is inherited and every logging call in this class depends on it, so it must be
            // set here before any test method runs.
            Shell = tShell;
        }

        //
        // query for MTP device USB port speed and version 
        //
        public MTP_RESPONSECODE GetUsbVerAndDeviceSpeed(string szDeviceFriendlyName, out uint uUSBVer, out uint uDevSpeed)
        {
            // Starts as a failure so that the exception path returns OPERATION_FAILED without
            // further assignment.
            MTP_RESPONSECODE mResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_FAILED;
            uint uResult = 0;

            // Both out parameters get zero before the native call, because C# requires them to be
            // assigned on every return path, including the early return from the catch block.
            uUSBVer = 0;
            uDevSpeed = 0;

            // A missing DLL or entry point surfaces as an exception here rather than as a return
            // code, so it is logged and reported as OPERATION_FAILED.
            try
            {
                uResult = GetUsbVerAndMTPDeviceSpeed(szDeviceFriendlyName, out uUSBVer, out uDevSpeed);
            }
            catch (Exception ex)
            {
                Shell.Log(m_uShellLogLevel, "\nException:" + ex.Message);
                Shell.Log(m_uShellLogLevel, "\nGetUsbVerAndMtpDeviceSpeed failed with error " + uResult);
                Shell.Log(m_uShellLogLevel, " Exception: " + ex.Message);
                return mResponseCode;
            }


            // Any non-zero native result maps to OPERATION_FAILED, and the raw number is only
            // logged, not returned.
            if (uResult == 0) mResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
            else Shell.Log(m_uShellLogLevel, "\nGetUsbVerAndMtpDeviceSpeed failed with error " + uResult);

            return mResponseCode;

        }



        //
        // Retrieve the one time data transfer rate for GetObject operation.
        //
        public MTP_RESPONSECODE MeasureDataRateofGetObject(uint[] uStorageIDs, MTP_FORMATCODE[] SupportedFormats, int iNumIterations)
        {
            // The result of the first enumeration overwrites this value at once; it matters only
            // in that every later return passes through whatever the last device call produced.
            MTP_RESPONSECODE mResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_FAILED;

            uint[] uObjectHandles = null;
            DateTime dt;
            double dTotalTime = 0;

            //
            // Enumerate objects in store.
            //
            mResponseCode = EnumerateObjects(uStorageIDs, SupportedFormats, out uObjectHandles);
            // An enumeration failure is passed straight back so the caller sends it to its own
            // error label.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
            {
                return mResponseCode;
            }

            // With an empty store, one object is added and the store is enumerated again, so the
            // timing loop always has at least one handle to fetch.
            if (uObjectHandles == null || uObjectHandles.Length == 0)
            {
                Shell.Log(m_uShellLogLevel, "\nNo objects are there in store. Trying to add some object");

                // Either an insufficient-space code or any other non-OK code ends the measurement
                // with that code; the first check only names the space case explicitly.
                mResponseCode = AddObjectToStore(0, MTP_FORMATCODE.Undefined, 2);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_INSUFFICIENT_STORAGESPACE == mResponseCode) return mResponseCode;
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode) return mResponseCode;

                // The handle list is rebuilt from the device instead of using the added object's
                // handle, so every object in the listed formats is timed.
                mResponseCode = EnumerateObjects(uStorageIDs, SupportedFormats, out uObjectHandles);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
                {
                    Shell.Log(m_uShellLogLevel, "\nEnumerateObjects failed.");
                    return mResponseCode;
                }

                // If the store is still empty after adding an object, the method logs and returns
                // the OK code from the second enumeration, so the caller continues with no rate
                // logged.
                if (uObjectHandles == null || uObjectHandles.Length == 0)
                {
                    Shell.Log(m_uShellLogLevel, "\nThere are no objects in Store. GetObject DataRate measurement is abandoned.");
                    return mResponseCode;
                }
            }

            uint uReceivedBytes = 0;
            // One buffer of this size is reused for every GetObject call, and its size is passed
            // as the maximum length each call may fill.
            uint uBufferSize = 16384000; //16 MB
            byte[] byObjectBuffer = null;
            try
            {
                // The allocation is wrapped so that an out-of-memory failure is logged instead of
                // propagating out of the test.
                byObjectBuffer = new byte[uBufferSize];
            }
            catch (Exception ex)
            {
                Shell.Log(m_uShellLogLevel, "GetObjectBuffer allocation failed." +
                   "Can not proceed with DATA rate test. Exception: " + ex.Message);
                return mResponseCode;
            }

            double dTotalBytes = 0;

            // Each iteration fetches every handle once, so with 4 iterations and 3 objects there
            // are 12 timed GetObject calls.
            for (int iIteration = 0; iIteration < iNumIterations; iIteration++)
            {
                foreach (uint u in uObjectHandles)
                {
                    // Only the GetObject call falls inside the timed window; enumeration,
                    // allocation and logging are excluded from the rate.
                    dt = DateTime.Now;
                    mResponseCode = GetObject(u, ref byObjectBuffer, uBufferSize, out uReceivedBytes);
                    TimeSpan ts = DateTime.Now - dt;
                    dTotalTime += ts.TotalMilliseconds;

                    // Bytes are summed from what each call reports receiving, not from the buffer
                    // size, so small objects contribute only their real length.
                    dTotalBytes += uReceivedBytes;
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
                    {
                        Shell.Log(m_uShellLogLevel, "Can not measure data transfer rate for GetObject operation");
                        return mResponseCode;
                    }

                }
            }

            // A zero total time arises when iNumIterations is zero or less, or when every call
            // finishes within the clock's resolution; the division below is skipped in that case.
            if (0 != dTotalTime)
            {
                // Bytes per millisecond equals kilobytes per second, so dividing by 1000 gives
                // decimal megabytes per second; for example 16,000,000 bytes over 2000 ms is 8000
                // bytes per ms, logged as 8 MBytes/s.
                double avgDataRate = (dTotalBytes / dTotalTime) / 1000;
                Shell.Log(m_uShellLogLevel, "\nAverage Data Transfer Rate for GetObject operation from the usermode is" + avgDataRate + " MBytes/s");
            }
            else
            {
                // A rate that cannot be computed is reported as OPERATION_FAILED, which the caller
                // treats as a test failure.
                Shell.Log(m_uShellLogLevel, "\nAverage Data Transfer Rate for GetObject can't be measured");
                mResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_FAILED;
                return mResponseCode;
            }
            return mResponseCode;

        }

        //
        // Retrieve the one time data transfer rate for SendObject operation.
        //
        public MTP_RESPONSECODE MeasureDataRateofSendObject(uint[] uStorageIDs, MTP_FORMATCODE[] SupportedFormats, int iNumIterations)
        {
            // Every step below stores its result here and returns it on failure, so the caller
            // receives the code of the first failing step.
            MTP_RESPONSECODE mResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_FAILED;

            ulong uRequiredSpace = 0;
            UInt32 uParentObjectHandle = UInt32.MaxValue;
            IMtpObjectInfo pObjectInfo = null;
            Byte[] bData = null;
            uint uDataSize = 0;
            uint uStorageID = 0;
            uint uNewParentHandle = 0;
            uint uObjectHandle = 0;

            double dTotalTime = 0;

            // Space is prepared only on the first storage ID, the same store that receives every
            // object sent below; callers must supply at least one ID.
            mResponseCode = MakeRoomForCapturingImages(uStorageIDs[0], 5, out uRequiredSpace);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_INSUFFICIENT_STORAGESPACE == mResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "There is no space in the store." +
                   "No deletion operations are supported.Test is abandoned.");
                return mResponseCode;
            }
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nMakeRoomForCapturingImages failed.");
                return mResponseCode;
            }

            //
            // Create new Capture
            //
            mResponseCode = NewObject(uStorageIDs[0], uParentObjectHandle, MTP_FORMATCODE.MTP_TIFF,
                                      null, out pObjectInfo, out bData);
            // The object info and its data are built once, outside the loop, and the same pair is
            // sent on every iteration.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode || pObjectInfo == null || bData == null)
            {
                Shell.Log(m_uShellLogLevel, "\nError in creating new object. Cannot measure data transfer rate of SendObject operation");
                return mResponseCode;
            }

            double dTotalBytes = 0;

            // Each iteration runs SendObjectInfo, then a timed SendObject, then a delete, so the
            // object just sent is removed before the next copy is announced.
            for (int iIteration = 0; iIteration < iNumIterations; iIteration++)
            {
                //
                // Send object info
                //
                mResponseCode = SendObjectInfo(uStorageIDs[0], uParentObjectHandle, pObjectInfo,
                                               out uStorageID, out uNewParentHandle, out uObjectHandle);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
                {
                    Shell.Log(m_uShellLogLevel, "\nCan not measure data transfer rate for SendObject operation");
                    return mResponseCode;
                }

                //
                // Send its data now.
                //
                uDataSize = (uint)bData.Length;
                // As with GetObject, only the data phase is timed; SendObjectInfo and the delete
                // fall outside the window.
                DateTime dt = DateTime.Now;
                mResponseCode = SendObject(bData, uDataSize);
                TimeSpan ts = DateTime.Now - dt;
                dTotalTime += ts.TotalMilliseconds;

                // The byte count comes from the local data length rather than from a device
                // report, so each iteration adds the same amount.
                dTotalBytes += uDataSize;
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
                {
                    Shell.Log(m_uShellLogLevel, "\nCan not measure data transfer rate for SendObject operation");
                    return mResponseCode;
                }

                //
                // Need to delete the sent object on device since iteration is looping on one image.
                //
                mResponseCode = base.DeleteObject(uObjectHandle, 0);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
                {
                    return mResponseCode;
                }
            }

            // Uses the same conversion as the GetObject measurement: total bytes over total
            // milliseconds, divided by 1000, gives decimal megabytes per second.
            double avgDataRate = (dTotalBytes / dTotalTime) / 1000;
            Shell.Log(m_uShellLogLevel, "\nAverage Data Transfer Rate for SendObject operation from the usermode is " + avgDataRate + " MBytes/s");
            return mResponseCode;
        }

        /// <summary>
        /// Returns PASS or FAIL; the test name is compared case-insensitively, and an unrecognised
        /// name is logged and passes.
        /// </summary>
        public int RunTestCase(string szDeviceFileName, string szDeviceFriendlyName, string szTestName)
        {
            // The result starts as FAIL, so any jump to an error label before a case sets PASS
            // reports failure.
            int iResult = FAIL;
            uint uObjectSize = 0;
            uint uRecoveryTime = 0, uTotalbytesRead;
            // Converted to seconds in each recovery loop: 5 times 60 gives a 300-second polling
            // limit.
            uint uExpectedRecoveryTime = 5; // Minutes
            byte[] byObjectBuffer = null;
            uint[] uStorageIDs = null;
            //
            // Cancel Recovery test
            //
            uint[] uObjectHandles = null;
            bool bRecoveryStatus = false;
            IMtpObjectInfo pOI = null;
            Byte[] ObjData = null;
            uint uWriteDataSize = 0;
            // Each data-rate measurement repeats its pass over the objects this many times.
            int iNumTimesToMeasuresDataRate = 4;
            DateTime DTStart;
            DateTime DTEnd;
            MTP_RESPONSECODE mResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_FAILED;
            MTP_FORMATCODE[] SupportedFormats = null;
            MTP_OPCODE opCode = MTP_OPCODE.MTP_OPCODE_GET_OBJECT;
            MTP_OPCODE opCodePush = MTP_OPCODE.MTP_OPCODE_SEND_OBJECT;

            // When the device cannot be started there is no session to end, so control jumps to
            // the last label, which only calls EndMTP.
            if (false == base.StartMTPDevice(szDeviceFileName))
            {
                goto STARTMTPDEVICE_FAILED;
            }

            // A session must be open before any storage, format or object operation below; once
            // this succeeds, every failure path passes through EndSession.
            mResponseCode = base.BeginSession(1);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
            {
                goto OPENSESSION_FAILED;
            }

            mResponseCode = GetStorageIDs(out uStorageIDs);
            if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                goto GETSTORAGEIDS_FAILED;
            }
            // An empty ID list is handled like a failed query, because every test case below
            // indexes uStorageIDs[0].
            if (uStorageIDs == null || uStorageIDs.Length == 0)
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no stores available on this device.Test is abandoned.");
                goto GETSTORAGEIDS_FAILED;
            }

            //
            // Retrieve the required object format codes from device.
            //
            mResponseCode = EnumerateObjectFormats(out SupportedFormats);
            if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                goto ENUMERATE_OFC_FAILED;
            }
            // Both measurement and cancel cases pass this format list to object enumeration, so an
            // empty list ends the test before the switch.
            if (SupportedFormats == null || SupportedFormats.Length == 0)
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no object formats supported by this device.Test is abandoned.");
                goto ENUMERATE_OFC_FAILED;
            }

            // ToUpper makes the test-name match case-insensitive.
            switch (szTestName.ToUpper())
            {
                // This case only checks that ClearErrorConditions returns OK; no objects are read
                // or written.
                case "USBGETDEVICESTATUSTEST":
                    mResponseCode = base.ClearErrorConditions();
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        Shell.Log(m_uShellLogLevel, "\nClearErrorConditions failed. Could not test GetDeviceStatus request");
                        goto ENUMERATE_OFC_FAILED;
                    }
                    // Jumping to FUNCTION_EXIT ends the session and releases the device with a
                    // PASS result.
                    iResult = PASS;
                    goto FUNCTION_EXIT;

                // Pull and push are each measured only when IsOperationSupported returns OK;
                // NOT_SUPPORTED skips that direction without failing, and any other code fails the
                // test.
                case "USBDATATRANSFERRATETEST":

                    bool bPullOperationSupported = false, bPushOperationsupported = false;

                    // The GetObject opcode is checked first, so a failed pull measurement stops
                    // the test before the push direction is tried.
                    mResponseCode = base.IsOperationSupported(opCode);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == mResponseCode)
                    {
                        bPullOperationSupported = true;
                        Shell.Log(m_uShellLogLevel, "\nMeasuring data transfer rate for pull operation(GetObject)");
                        mResponseCode = MeasureDataRateofGetObject(uStorageIDs, SupportedFormats, iNumTimesToMeasuresDataRate);
                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
                        {
                            goto ENUMERATE_OFC_FAILED;
                        }
                    }
                    else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED != mResponseCode)
                    {
                        Shell.Log(m_uShellLogLevel, "\nDatatransfer rate test for " + opCode + " operation is abandoned. ");
                        goto ENUMERATE_OFC_FAILED;
                    }

                    // Reached after the pull step either succeeded or reported NOT_SUPPORTED.
                    mResponseCode = base.IsOperationSupported(opCodePush);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == mResponseCode)
                    {
                        bPushOperationsupported = true;
                        Shell.Log(m_uShellLogLevel, "\nMeasuring data transfer rate for push operation(SendObject)");
                        mResponseCode = MeasureDataRateofSendObject(uStorageIDs, SupportedFormats, iNumTimesToMeasuresDataRate);
                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
                        {
                            goto ENUMERATE_OFC_FAILED;
                        }
                    }
                    else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED != mResponseCode)
                    {
                        Shell.Log(m_uShellLogLevel, "\nDatatransfer rate test for " + opCodePush + " operation is abandoned. ");
                        goto ENUMERATE_OFC_FAILED;
                    }

                    // With neither direction supported the result is PASS, but control leaves
                    // through the error label, which still ends the session and releases the
                    // device.
                    if (bPullOperationSupported == false && bPushOperationsupported == false)
                    {
                        iResult = PASS;
                        Shell.Log(m_uShellLogLevel, "\nBoth SendObject and GetObject is not supported by this device. DataRate measurement test is abandoned.");
                        goto ENUMERATE_OFC_FAILED;
                    }

                    // The USB version and speed are only queried after at least one direction was
                    // measured, and a failed query fails the whole test even when both
                    // measurements succeeded.
                    uint uUSBVer, uDevSpeed;
                    mResponseCode = GetUsbVerAndDeviceSpeed(szDeviceFriendlyName, out uUSBVer, out uDevSpeed);
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        goto ENUMERATE_OFC_FAILED;
                    }

                    // The reported version is matched against two values only, logged as USB 1.1
                    // and USB 2.0; any other value is logged as unknown and does not affect the
                    // result.
                    if (uUSBVer == 0x110) Shell.Log(m_uShellLogLevel, "\nUnderlying USB Specification Version is USB 1.1");
                    else if (uUSBVer == 0x200) Shell.Log(m_uShellLogLevel, "\nUnderlying USB Specification Version is USB 2.0");
                    else Shell.Log(m_uShellLogLevel, "\nUnderlying USB Specification version is unknown.");

                    // Speed codes 3, 2 and 1 are logged as Hi-Speed, Full-Speed and Low-Speed;
                    // other values are logged as unknown without failing.
                    if (uDevSpeed == 0x03) Shell.Log(m_uShellLogLevel, "\nThe device is reporting to be a Hi-Speed device");
                    else if (uDevSpeed == 0x02) Shell.Log(m_uShellLogLevel, "\nThe device is reporting to be a Full-Speed device");
                    else if (uDevSpeed == 0x01) Shell.Log(m_uShellLogLevel, "\nThe device is reporting to be a Low-Speed device");
                    else Shell.Log(m_uShellLogLevel, "\nThe device speed type is unknown");


                    iResult = PASS;
                    goto FUNCTION_EXIT;


                // The read half is BeginGetObject, two chunk reads, CancelTransfer, then a third
                // read that must fail; the write half repeats the pattern with BeginSendObject and
                // chunk writes.
                case "USBCANCELREQUESTTEST":

                    //
                    // Enumerate objects in store.
                    //
                    mResponseCode = EnumerateObjects(uStorageIDs, SupportedFormats, out uObjectHandles);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
                    {
                        goto ENUMERATE_OFC_FAILED;
                    }

                    // Same fallback as in the GetObject measurement: add one object to the first
                    // store and enumerate again before giving up.
                    if (uObjectHandles == null || uObjectHandles.Length == 0)
                    {
                        Shell.Log(m_uShellLogLevel, "\nNo objects are there in store. Trying to add object");

                        // Insufficient space and any other failure from AddObjectToStore both end
                        // the test with FAIL; only the second path logs a message.
                        mResponseCode = AddObjectToStore(uStorageIDs[0], MTP_FORMATCODE.Undefined, 1);
                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_INSUFFICIENT_STORAGESPACE == mResponseCode) goto ENUMERATE_OFC_FAILED;
                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
                        {
                            Shell.Log(m_uShellLogLevel, "\nCould not add objects. Unable to test Cancel transfer request.");
                            goto ENUMERATE_OFC_FAILED;
                        }

                        mResponseCode = EnumerateObjects(uStorageIDs, SupportedFormats, out uObjectHandles);
                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
                        {
                            Shell.Log(m_uShellLogLevel, "\nEnumerateObjects failed.");
                            goto ENUMERATE_OFC_FAILED;
                        }

                        if (uObjectHandles == null || uObjectHandles.Length == 0)
                        {
                            Shell.Log(m_uShellLogLevel, "\nThere are no objects in Store. USBCancelRequest test is abandoned.");
                            goto ENUMERATE_OFC_FAILED;
                        }
                    }

                    // Reset before the first read, whose out parameter overwrites it with that
                    // chunk's byte count.
                    uTotalbytesRead = 0;

                    //
                    // Call GetObjectInfo on first object handle to get object compressed size.
                    //
                    mResponseCode = GetObjectInfo(uObjectHandles[0], out pOI);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode) goto ENUMERATE_OFC_FAILED;

                    try
                    {
                        // If this throws, the error is logged and the test continues with
                        // uObjectSize unchanged. That is 0 on the first use, so every chunk below
                        // becomes a zero-length read.
                        uObjectSize = pOI.GetCompressedSize();
                    }
                    catch (Exception ex)
                    {
                        Shell.Log(m_uShellLogLevel, "\nIMtpObjectInfo Get CompressedSize failed and Exception thrown: " + ex.Message);
                    }


                    uWriteDataSize = uObjectSize / 3;
                    // uObjectSize is an out parameter and may be updated, so the buffer below is sized
                    // after this call returns.
                    mResponseCode = base.BeginGetObject(uObjectHandles[0], out uObjectSize);
                    // The size BeginGetObject reports, not the size from the object info, sets the
                    // buffer length and the chunk size used below.
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;


                    try
                    {
                        // An allocation failure ends the test with FAIL instead of propagating the
                        // exception.
                        byObjectBuffer = new byte[uObjectSize];
                    }
                    catch (Exception ex)
                    {
                        Shell.Log(m_uShellLogLevel, "\nRead buffer allocation failed Exception: " + ex.Message);
                        goto ENUMERATE_OFC_FAILED;
                    }


                    // Each chunk asks for a third of the object; for a 900-byte object each
                    // request is 300 bytes, so cancellation comes with about 300 bytes still
                    // unread.
                    mResponseCode = base.ReadDataChunk(out byObjectBuffer[0], uObjectSize / 3, out uTotalbytesRead); //First attempt to read just 1/3rd data. 
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;


                    mResponseCode = base.ReadDataChunk(out byObjectBuffer[uTotalbytesRead], uObjectSize / 3, out uTotalbytesRead);
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;

                    // Cancelling in the middle of the data phase puts the device in the state
                    // whose rejection and recovery the rest of this case checks.
                    mResponseCode = base.CancelTransfer();
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;


                    // Here success is the failure condition: an OK result means the device kept
                    // serving data after the cancel.
                    mResponseCode = base.ReadDataChunk(out byObjectBuffer[uTotalbytesRead], uObjectSize / 3, out uTotalbytesRead);
                    if (mResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        Shell.Log(m_uShellLogLevel, "\nFailed to cancel transfer" +
                               "After CancelTransfer ReadDataChunk for the same object succeeds This is a failure");
                        goto ENUMERATE_OFC_FAILED;
                    }

                    Shell.Log(m_uShellLogLevel, "\n\nThis test may appear to be hanging while waiting for device recovery. This is not an error." +
                           "\nPlease wait for the test completion...\n");

                    //
                    // Wait for 5 mins for cancel recovery to happen.
                    //

                    bRecoveryStatus = false;
                    // Polling starts at zero seconds and adds 3 per failed attempt, so up to 100
                    // GetStorageIDs calls are made, at counter values 0 through 297.
                    uRecoveryTime = 0;

                    // GetStorageIDs acts as the health probe: its first OK response ends the wait,
                    // and it also refreshes uStorageIDs, which NewObject uses below.
                    while (uRecoveryTime < (uExpectedRecoveryTime * 60))
                    {
                        Shell.Log(m_uShellLogLevel, "\nExecuting GetStorageIDs operation to check the device status");

                        //
                        // Execute getdevicestatus to see if cancel is succeeded and device is back 
                        // to normalcy.
                        //
                        mResponseCode = GetStorageIDs(out uStorageIDs);
                        if (mResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            bRecoveryStatus = true;
                            break;
                        }
                        // The counter counts only the sleeps, so the real wait also includes the
                        // time each probe takes.
                        System.Threading.Thread.Sleep(3000);
                        uRecoveryTime += 3;
                    }

                    // In this case a missing recovery is only logged; the write half still runs.
                    if (bRecoveryStatus == true)
                    {
                        Shell.Log(m_uShellLogLevel, "\nThe device has recovered to its normal state");
                    }
                    else
                    {
                        Shell.Log(m_uShellLogLevel, "\nThe device has not recovered to its normal state even after " + uExpectedRecoveryTime + " minutes");
                    }

                    //
                    // Create new object and send some of the data so that device gets into SendData cancel 
                    // scenario.
                    //
                    mResponseCode = NewObject(uStorageIDs[0], UInt32.MaxValue, MTP_FORMATCODE.Undefined, "D", out pOI, out ObjData);
                    // A failed create, or a null info or data result, ends the test with FAIL
                    // before any write is started.
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode || pOI == null || ObjData == null)
                    {
                        Shell.Log(m_uShellLogLevel, "\nError in creating new object, test is abandoned");
                        goto ENUMERATE_OFC_FAILED;
                    }

                    // BeginSendObject announces the full length, so the device expects more data
                    // than the two chunks below provide.
                    uWriteDataSize = (uint)ObjData.Length;
                    // The send begins without a SendObjectInfo step in this case; the data phase
                    // starts directly from the announced length.
                    mResponseCode = base.BeginSendObject(uWriteDataSize);
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;

                    // The data written is taken from ObjData, the new object's own data.
                    mResponseCode = base.WriteDataChunk(ref ObjData[0], uWriteDataSize / 3);
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;

                    // The second chunk starts where the first ended; with 10 bytes of data each
                    // chunk is 3 bytes, at offsets 0 and 3.
                    mResponseCode = base.WriteDataChunk(ref ObjData[uWriteDataSize / 3], uWriteDataSize / 3);
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;

                    // Cancel is issued with a third of the announced length still unsent.
                    mResponseCode = base.CancelTransfer();
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;

                    // As on the read side, an OK result after the cancel means the device accepted
                    // data for a cancelled transfer, so the test fails.
                    mResponseCode = base.WriteDataChunk(ref ObjData[uWriteDataSize / 3], uWriteDataSize / 3);
                    if (mResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        Shell.Log(m_uShellLogLevel, "\nFailed to cancel transfer" +
                               "After CancelTransfer WriteDataChunk for the same object succeeds This is a failure");
                        goto ENUMERATE_OFC_FAILED;
                    }

                    Shell.Log(m_uShellLogLevel, "\nThis test may appear to be hanging while waiting for device recovery. This is not an error." +
                           "\nPlease wait for the test completion...\n");
                    //
                    // Wait for 5 mins for cancel recovery to happen.
                    //

                    bRecoveryStatus = false;
                    // Second recovery wait, with the same 300-second limit and 3-second steps as
                    // after the read cancel.
                    uRecoveryTime = 0;

                    while (uRecoveryTime < (uExpectedRecoveryTime * 60))
                    {
                        Shell.Log(m_uShellLogLevel, "\nExecuting GetStorageIDs operation to check the device status");

                        //
                        // Execute getdevicestatus to see if cancel is succeeded and device is back 
                        // to normalcy.
                        //
                        mResponseCode = GetStorageIDs(out uStorageIDs);
                        if (mResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            bRecoveryStatus = true;
                            break;
                        }
                        System.Threading.Thread.Sleep(3000);
                        uRecoveryTime += 3;
                    }

                    if (bRecoveryStatus == true)
                    {
                        Shell.Log(m_uShellLogLevel, "\nThe device has recovered to its normal state");
                    }
                    else
                    {
                        Shell.Log(m_uShellLogLevel, "\nThe device has not recovered to its normal state even after " + uExpectedRecoveryTime + " minutes");
                    }

                    // PASS here is reached whether or not the write-side recovery succeeded.
                    iResult = PASS;
                    goto FUNCTION_EXIT;

                // Performs the same cancel steps as the request test but times how long the device
                // takes to answer again after each cancel, and fails when either side exceeds the
                // limit.
                case "USBCANCELRECOVERYTEST":
                    //
                    // Enumerate objects in store.
                    //
                    mResponseCode = EnumerateObjects(uStorageIDs, SupportedFormats, out uObjectHandles);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
                    {
                        goto ENUMERATE_OFC_FAILED;
                    }

                    if (uObjectHandles == null || uObjectHandles.Length == 0)
                    {
                        Shell.Log(m_uShellLogLevel, "\nNo objects are there in store. Trying to add object");

                        mResponseCode = AddObjectToStore(uStorageIDs[0], MTP_FORMATCODE.Undefined, 1);
                        // Insufficient space ends the test with FAIL without a message; other
                        // failures are logged first.
                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_INSUFFICIENT_STORAGESPACE == mResponseCode) goto ENUMERATE_OFC_FAILED;
                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
                        {
                            Shell.Log(m_uShellLogLevel, "\nCould not add objects. Unable to test for Cancel transfer recovery time.");
                            goto ENUMERATE_OFC_FAILED;
                        }

                        mResponseCode = EnumerateObjects(uStorageIDs, SupportedFormats, out uObjectHandles);
                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode)
                        {
                            Shell.Log(m_uShellLogLevel, "\nEnumerateObjects failed.");
                            goto ENUMERATE_OFC_FAILED;
                        }

                        if (uObjectHandles == null || uObjectHandles.Length == 0)
                        {
                            Shell.Log(m_uShellLogLevel, "\nThere are no objects in Store. USBCancel RecoveryTime test is abandoned.");
                            goto ENUMERATE_OFC_FAILED;
                        }
                    }

                    // Reset before the first read, whose out parameter overwrites it.
                    uTotalbytesRead = 0;
                    //
                    // Call GetObjectInfo on first object handle to get object compressed size.
                    //
                    mResponseCode = GetObjectInfo(uObjectHandles[0], out pOI);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode) goto ENUMERATE_OFC_FAILED;

                    try
                    {
                        // If this throws, uObjectSize keeps its previous value; BeginGetObject
                        // below sets it again before any read uses it.
                        uObjectSize = pOI.GetCompressedSize();
                    }
                    catch (Exception ex)
                    {
                        Shell.Log(m_uShellLogLevel, "\nIMtpObjectInfo Get CompressedSize failed and Exception thrown: " + ex.Message);
                    }


                    uWriteDataSize = uObjectSize / 3;
                    // The object size BeginGetObject reports sets both the buffer length and the
                    // one-third chunk size.
                    mResponseCode = base.BeginGetObject(uObjectHandles[0], out uObjectSize);
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;


                    try
                    {
                        byObjectBuffer = new byte[uObjectSize];
                    }
                    catch (Exception ex)
                    {
                        Shell.Log(m_uShellLogLevel, "\nRead buffer allocation failed  Exception: " + ex.Message);
                        goto ENUMERATE_OFC_FAILED;
                    }


                    // The two chunk reads leave roughly a third of the object unread when the
                    // cancel is sent.
                    mResponseCode = base.ReadDataChunk(out byObjectBuffer[0], uObjectSize / 3, out uTotalbytesRead);
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;

                    mResponseCode = base.ReadDataChunk(out byObjectBuffer[uTotalbytesRead], uObjectSize / 3, out uTotalbytesRead);
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;

                    mResponseCode = base.CancelTransfer();
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;

                    // The clock starts once CancelTransfer has returned, so the measured time
                    // covers only the wait for the device to answer again.
                    DTStart = DateTime.Now;

                    Shell.Log(m_uShellLogLevel, "\n\nThis test may appear to be hanging while waiting for device recovery. This is not an error." +
                           "\nPlease wait for the test completion...\n");

                    //
                    // Wait for 5 mins for cancel recovery to happen.
                    //

                    bRecoveryStatus = false;
                    uRecoveryTime = 0;

                    // Recovery time can only be observed at poll points: recovery on the third
                    // probe follows two 3-second sleeps, so about 6 seconds plus the time of the
                    // three probes is logged.
                    while (uRecoveryTime < (uExpectedRecoveryTime * 60))
                    {
                        Shell.Log(m_uShellLogLevel, "\nExecuting GetStorageIDs operation to check the device status");

                        //
                        // Execute getdevicestatus to see if cancel is succeeded and device is back 
                        // to normalcy.
                        //
                        mResponseCode = GetStorageIDs(out uStorageIDs);
                        if (mResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            bRecoveryStatus = true;
                            break;
                        }
                        System.Threading.Thread.Sleep(3000);
                        uRecoveryTime += 3;
                    }

                    // Unlike the request test, a read side that never recovers ends the test here
                    // without trying the write side.
                    if (bRecoveryStatus == true)
                    {
                        DTEnd = DateTime.Now;
                        Shell.Log(m_uShellLogLevel, "\nDevice has recovered");
                        // The measured span runs from just after the cancel to the first
                        // successful GetStorageIDs, so it includes every sleep in between.
                        TimeSpan CancelRecoveryTime = DTEnd - DTStart;
                        Shell.Log(m_uShellLogLevel, "\nRead Cancel recovery time is " + CancelRecoveryTime.TotalSeconds + " Seconds");
                        // A read recovery sets PASS, and the label at the end sets PASS anyway. If
                        // the read side never recovers, the test ends with FAIL.
                        iResult = PASS;
                    }
                    else
                    {
                        Shell.Log(m_uShellLogLevel, "\nThe device has not recovered to its normal state even after " + uExpectedRecoveryTime + " minutes");
                        // iResult is still FAIL at this point, so the session ends with a failing
                        // result.
                        goto ENUMERATE_OFC_FAILED;
                    }

                    //
                    // Create new object and send some of the data so that device gets into SendData cancel 
                    // scenario.
                    //
                    pOI = null;
                    // ObjData is cleared before NewObject fills it again, which makes the null
                    // checks below apply only to this call's output.
                    ObjData = null;
                    uWriteDataSize = 0;
                    mResponseCode = NewObject(uStorageIDs[0], UInt32.MaxValue, MTP_FORMATCODE.Undefined, "D", out pOI, out ObjData);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != mResponseCode || pOI == null || ObjData == null)
                    {
                        Shell.Log(m_uShellLogLevel, "\nError in creating new object, test is abandoned");
                        goto ENUMERATE_OFC_FAILED;
                    }

                    // The full length is announced, and only two thirds of it are written before
                    // the cancel.
                    uWriteDataSize = (uint)ObjData.Length;
                    mResponseCode = base.BeginSendObject(uWriteDataSize);
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;

                    mResponseCode = base.WriteDataChunk(ref ObjData[0], uWriteDataSize / 3);
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;

                    mResponseCode = base.WriteDataChunk(ref ObjData[uWriteDataSize / 3], uWriteDataSize / 3);
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;

                    mResponseCode = base.CancelTransfer();
                    if (mResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK) goto ENUMERATE_OFC_FAILED;

                    // The write recovery is timed from after its cancel returns, independent of
                    // the read timing above.
                    DTStart = DateTime.Now;

                    Shell.Log(m_uShellLogLevel, "\n\nThis test may appear to be hanging while waiting for device recovery. This is not an error." +
                           "\nPlease wait for the test completion...\n");

                    //
                    // Wait for 5 mins for cancel recovery to happen.
                    //

                    bRecoveryStatus = false;
                    uRecoveryTime = 0;

                    // The same 300-second, 3-second-step probe loop, now measuring recovery after
                    // a cancelled write.
                    while (uRecoveryTime < (uExpectedRecoveryTime * 60))
                    {
                        Shell.Log(m_uShellLogLevel, "\nExecuting GetStorageIDs operation to check the device status");

                        //
                        // Execute getdevicestatus to see if cancel is succeeded and device is back 
                        // to normalcy.
                        //
                        mResponseCode = GetStorageIDs(out uStorageIDs);
                        if (mResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            bRecoveryStatus = true;
                            break;
                        }
                        System.Threading.Thread.Sleep(3000);
                        uRecoveryTime += 3;
                    }

                    // On success the write recovery time is logged and the result stays PASS.
                    if (bRecoveryStatus == true)
                    {
                        DTEnd = DateTime.Now;
                        Shell.Log(m_uShellLogLevel, "\nDevice has recovered");
                        TimeSpan CancelRecoveryTime = DTEnd - DTStart;
                        Shell.Log(m_uShellLogLevel, "\nWrite Cancel recovery time is " + CancelRecoveryTime.TotalSeconds + " Seconds");
                        iResult = PASS;
                    }
                    else
                    {
                        Shell.Log(m_uShellLogLevel, "\nThe device has not recovered to its normal state even after " + uExpectedRecoveryTime + " minutes");
                        // The read recovery already set PASS, so FAIL must be restored here;
                        // otherwise the error label would return PASS for a write side that never
                        // recovered.
                        iResult = FAIL;
                        goto ENUMERATE_OFC_FAILED;
                    }

                    // Both sides recovered at this point, so the common exit ends the session with
                    // PASS.
                    goto FUNCTION_EXIT;

                // An unrecognised test name is logged with the name appended and counts as a pass.
                default:
                    Shell.Log(m_uShellLogLevel, "\nThe mentioned TransportSpecific Test is not supported" + szTestName);

                    // The session and device are still closed through FUNCTION_EXIT, as in the
                    // other cases.
                    iResult = PASS;
                    goto FUNCTION_EXIT;


            }

        // Every case that reaches this label leaves with PASS, because this assignment overwrites
        // whatever iResult held. That includes the cancel request case where the device never came
        // back. A failure result only survives through the error labels below, which skip this
        // line.
        FUNCTION_EXIT:
            iResult = PASS;
        // Every failure after the session opened lands here or on the next label, so EndSession
        // runs on all of them while iResult keeps the value set before the jump.
        ENUMERATE_OFC_FAILED:
        GETSTORAGEIDS_FAILED:
            base.EndSession();
        // Both labels sit after EndSession because the session was never opened when control jumps
        // here.
        OPENSESSION_FAILED:
        STARTMTPDEVICE_FAILED:
            base.EndMTP();
            // EndMTP runs on every path, including a failed device start, and the returned value
            // is PASS (0) or FAIL (1).
            return iResult;

        } // End of RunTestCase

    } // End of Class

} // End of namespace
