/*
 * Wraps an MTP device client for test code, turning each device operation into a method that logs
 * through Shell and returns the device's response code instead of throwing. A caller assigns
 * Shell, calls StartMTPDevice to create the client and open the device, opens a session with
 * BeginSession, runs its operations, then calls EndSession and EndMTP. All methods share the
 * client in m_pMTP, the cached device info in m_pDeviceInfo, the open flag and a session counter.
 * When a client call throws, the method logs it and returns the response as it stood, which starts
 * as INVALIDRESPONSECODE in most methods. Higher-level helpers combine the wrappers: capability
 * checks read code lists from the device info, supported-value lists are built from property
 * descriptions and then sampled, and NewObject prepares the info and data that SendObjectInfo and
 * SendObject send.
 */
using CSShell;
using MtpLib;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace MTPHelperLibrary
{
    public partial class CMTPBase
    {
        /// <summary>
        /// Every Shell.Log call in this class passes this level, 0, so all of its messages go out
        /// at one level; only the Log wrapper near the end takes its level from the caller.
        /// </summary>
        private const uint m_uShellLogLevel = 0;
        // Log level and result values of the test pieces (0 is a pass; 3 a skip, as PreRequisites
        // returns it), the session id they open, and their waits for device events.
        protected const uint KNormalLog = 0;
        protected const uint MSG_LOG = 0;
        protected const int INT_SCRIPT_PASS = 0;
        protected const int INT_SCRIPT_FAIL = 1;
        protected const int TEST_PASS = 0;
        protected const int TEST_FAIL = 1;
        protected const int SKIP_TEST = 3;
        protected const uint DEFSESSIONID = 1;
        /// <summary>
        /// The largest 32-bit unsigned value, 0xFFFFFFFF; the GetPartialObject overload that
        /// allocates its own buffer treats this value of uBytesToRead as a request to size the
        /// buffer from the offset to the end of the object.
        /// </summary>
        protected const uint NEMTPULONG_MAX = 0xFFFFFFFF;
        /// <summary>
        /// 60 * 1000 milliseconds is one minute of waiting for a capture to complete.
        /// </summary>
        protected const int WAITFOR_CAPTURECOMPLETE_IN_MS = 60 * 1000;
        /// <summary>
        /// Likewise one minute, here for the event that reports an added object.
        /// </summary>
        protected const int WAITFOR_OBJECTADDED_IN_MS = 60 * 1000;
        /// <summary>
        /// Every method logs through Shell, so it must be assigned before any other member is
        /// called; the constructor leaves it null.
        /// </summary>
        public TestShell Shell;
        /// <summary>
        /// Null until StartMTPDevice creates the client. The wrappers call it without a null check,
        /// so a wrapper called before a successful start throws inside its try block and only logs
        /// the failure.
        /// </summary>
        protected IMtp m_pMTP = null;
        /// <summary>
        /// Filled by GetDeviceInfo. GetDevCapabilities asks the device for it only while this is
        /// null, so the code lists it serves come from the first successful read until
        /// GetDeviceInfo is called again.
        /// </summary>
        protected IMtpDeviceInfo m_pDeviceInfo = null;
        /// <summary>
        /// True only between a successful Open in StartMTPDevice and the next EndMTP; EndSession
        /// sends nothing while it is false.
        /// </summary>
        protected bool m_bDeviceOpened = false;
        /// <summary>
        /// Raised by BeginSession and lowered by EndSession, which only sends CloseSession while
        /// this is above zero; CloseSession neither reads nor changes it.
        /// </summary>
        private int m_iSessionCount = 0;
        /// <summary>
        /// Sets nothing; Shell has to be assigned and StartMTPDevice called before the device
        /// methods are used.
        /// </summary>
        public CMTPBase()
        { }

        /// <summary>
        /// Creates the MTP client and opens the device named by szPnPID, returning true only when
        /// both steps succeed. A failed creation leaves m_pMTP null; a failed open leaves the
        /// client but keeps the open flag false, so EndMTP then finds nothing to close. Every
        /// failure is logged and reported as false rather than thrown.
        /// </summary>
        protected bool StartMTPDevice(string szPnPID)
        {
            bool bRetVal = false;
            try
            {
                m_pMTP = new WindowsMtpClass();
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nIMtp interface Instantiation failed. Make sure MTP Driver is installed.");
                goto CleanUp;
            }
            try
            {
                m_pMTP.Open(szPnPID, null, 0);
                // Set only after Open returns, so the flag never claims an open device when Open
                // threw.
                m_bDeviceOpened = true;
                Shell.Log(m_uShellLogLevel, "\nDevice opened.");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nDevice Open call failed.");
                goto CleanUp;
            }

            bRetVal = true;
        CleanUp:
            return bRetVal;
        }
        /// <summary>
        /// Closes the device if it is open. Returns true when the client exists and Close did not
        /// throw, including the case where the device was never opened; returns false when no
        /// client was created or Close threw.
        /// </summary>
        public bool EndMTP()
        {
            bool bRetVal = false;
            if (null != m_pMTP)
            {
                try
                {
                    if (m_bDeviceOpened)
                    {
                        // The flag is cleared before Close, so even when Close throws the device
                        // counts as closed and a second EndMTP only logs that it is not open.
                        m_bDeviceOpened = false;
                        m_pMTP.Close();
                        Shell.Log(m_uShellLogLevel, "\nDevice closed.");
                    }
                    else
                        Shell.Log(m_uShellLogLevel, "\nDevice is not opened.");
                }
                catch
                {
                    Shell.Log(m_uShellLogLevel, "\nDevice Close call failed");
                    goto CleanUp;
                }
                bRetVal = true;
            }

        CleanUp:
            return bRetVal;
        }
        /// <summary>
        /// Reads the device info into m_pDeviceInfo, where GetDevCapabilities finds it for its code
        /// lists. The return value is the device's response, or INVALIDRESPONSECODE if the call
        /// threw before setting it.
        /// </summary>
        protected MTP_RESPONSECODE GetDeviceInfo()
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.GetDeviceInfo(ref m_pDeviceInfo, ref eResponseCode);
                Shell.Log(m_uShellLogLevel, "\nGetDeviceInfo success.");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetDeviceInfo failed. Response code returned: " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Opens a session with the given id; DEFSESSIONID above is 1. The counter rises whenever
        /// OpenSession returns without throwing, whatever response code it reports, and EndSession
        /// relies on that counter to decide whether to send a close.
        /// </summary>
        protected MTP_RESPONSECODE BeginSession(uint uSessionID)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.OpenSession(uSessionID, ref eResponseCode);
                m_iSessionCount++;
                Shell.Log(m_uShellLogLevel, "\nSession opened with Session ID " + uSessionID);
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nOpenSession failed. Response code returned: " + eResponseCode);
            }
            return eResponseCode;
        }

        /// <summary>
        /// Closes one session opened through BeginSession. With the device open and the counter at
        /// zero it sends nothing and returns SESSIONNOTOPEN; with the device not open it sends
        /// nothing, logs nothing and returns INVALIDRESPONSECODE.
        /// </summary>
        public MTP_RESPONSECODE EndSession()
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                // The else below belongs to the inner if, so the not-opened message is logged only
                // for an open device whose counter is zero.
                if (m_bDeviceOpened)
                    if (m_iSessionCount > 0)
                    {
                        m_pMTP.CloseSession(ref eResponseCode);
                        Shell.Log(m_uShellLogLevel, "\nSession closed.");
                        // Lowered only after CloseSession returns without throwing, so a throwing
                        // close leaves the count as it was and a later EndSession sends the close
                        // again.
                        m_iSessionCount--;
                    }
                    else
                    {
                        Shell.Log(m_uShellLogLevel, "\nSession not opened.");
                        eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_SESSIONNOTOPEN;
                    }
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nCloseSession failed. Response code returned: " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Sends CloseSession without checking the open flag or the session counter and without
        /// lowering the counter, so after it the counter still includes the session it closed.
        /// </summary>
        protected MTP_RESPONSECODE CloseSession()
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.CloseSession(ref eResponseCode);
                Shell.Log(m_uShellLogLevel, "\nSession closed.");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nCloseSession failed. Response code returned: " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Fetches one storage's details and, with bLogStorageInfo, logs each field. The result is
        /// checked after the try block, so even after an exception an OK response with no info
        /// object is reported as INVALIDRESPONSECODE; OK therefore always comes with pStorageInfo
        /// set. The two-argument overload passes false.
        /// </summary>
        protected MTP_RESPONSECODE GetStorageInfo(uint uStorageID, out IMtpStorageInfo pStorageInfo, bool bLogStorageInfo)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            pStorageInfo = null;
            try
            {
                m_pMTP.GetStorageInfo(uStorageID, ref pStorageInfo, ref eResponseCode);
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetStorageInfo failed for Storage: 0x" +
                    uStorageID.ToString("X") + " Response code returned: " + eResponseCode);

            }

            // A null info keeps any non-OK code the device gave; only OK is replaced, since OK
            // without an object would mislead callers that read pStorageInfo.
            if (null == pStorageInfo)
            {
                if (eResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            }
            else
            {
                Shell.Log(m_uShellLogLevel, "\nGetStorageInfo for Storage ID" + uStorageID + "succeeded");
                if (bLogStorageInfo)
                {
                    Shell.Log(m_uShellLogLevel, "\nStorage Information:");
                    Shell.Log(m_uShellLogLevel, "\n  Storage type = " + pStorageInfo.GetStorageType().ToString());
                    Shell.Log(m_uShellLogLevel, "\n File system type  = " + pStorageInfo.GetFileSystemType().ToString());
                    Shell.Log(m_uShellLogLevel, "\n  Access capability = " + pStorageInfo.GetAccessCapability().ToString());
                    Shell.Log(m_uShellLogLevel, "\n  Max capacity      = " + pStorageInfo.GetMaxCapacity());
                    Shell.Log(m_uShellLogLevel, "\n  Free space (byte) = " + pStorageInfo.GetFreeSpaceInBytes());
                    Shell.Log(m_uShellLogLevel, "\n  Free space (imgs) = " + pStorageInfo.GetFreeSpaceInObjects());
                    Shell.Log(m_uShellLogLevel, "\n Storage desc      = " + pStorageInfo.GetStorageDesc());
                    Shell.Log(m_uShellLogLevel, "\n  Storage label     = " + pStorageInfo.GetStorageLabel());
                }
            }
            return eResponseCode;
        }
        /// <summary>
        /// Same as the five-argument form, with the success message logged.
        /// </summary>
        protected MTP_RESPONSECODE GetNumObjects(uint uStorageId, MTP_FORMATCODE FormatCode, uint uParentHandle,
                                    out uint uNumObjects)
        {
            return GetNumObjects(uStorageId, FormatCode, uParentHandle, out uNumObjects, true);
        }
        /// <summary>
        /// Counts the objects that match storage, format and parent as the device filters them. The
        /// count is 0 when the call throws. No list comes back, and a count of zero with OK stays
        /// OK.
        /// </summary>
        protected MTP_RESPONSECODE GetNumObjects(uint uStorageId, MTP_FORMATCODE FormatCode, uint uParentHandle, out uint uNumObjects, bool bLogSuccess)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            uNumObjects = 0;
            try
            {
                m_pMTP.GetNumObjects(uStorageId, FormatCode, uParentHandle, ref uNumObjects, ref eResponseCode);
                if (bLogSuccess)
                    Shell.Log(m_uShellLogLevel, "\nGetNumObjects in Store " + uStorageId + " returned " + uNumObjects + " no of objects");
            }
            catch (Exception)
            {
                Shell.Log(m_uShellLogLevel, "\nGetNumObjects failed. Response code returned: " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Same as the full form with the success message logged; both the count and the handle
        /// array are returned.
        /// </summary>
        protected MTP_RESPONSECODE GetObjectHandles(uint uStorageId, MTP_FORMATCODE FormatCode, uint uParentHandle,
                                    out uint uNumObjects, out uint[] uObjectHandles)
        {
            return GetObjectHandles(uStorageId, FormatCode, uParentHandle, out uNumObjects, out uObjectHandles, true);
        }
        /// <summary>
        /// Same as the three-argument form, with the success message logged.
        /// </summary>
        protected MTP_RESPONSECODE GetObjectInfo(uint uObjectHandle, out IMtpObjectInfo Info)
        {
            return GetObjectInfo(uObjectHandle, out Info, true);

        }
        /// <summary>
        /// Fetches an object's info. An OK response with no info object becomes
        /// INVALIDRESPONSECODE, so OK always comes with Info set.
        /// </summary>
        protected MTP_RESPONSECODE GetObjectInfo(uint uObjectHandle, out IMtpObjectInfo Info, bool bLogSuccess)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            Info = null;
            try
            {
                m_pMTP.GetObjectInfo(uObjectHandle, ref Info, ref eResponseCode);
                if (bLogSuccess)
                    Shell.Log(m_uShellLogLevel, "\nGetObjectInfo succeeded for Object(handle): " + uObjectHandle);
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectInfo failed. Response code returned: " + eResponseCode);

                // The jump skips the null check below, so after an exception the response the call
                // left is returned as it is.
                goto CleanUp;
            }

            if (null == Info)
                if (eResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Starts reading an object's data and reports its size in uReportedDataSize. The client
        /// call gives no response code, so OK here only means it did not throw; ReadDataChunk then
        /// reads the data or CancelTransfer abandons it, as GetObject does in one method.
        /// </summary>
        protected MTP_RESPONSECODE BeginGetObject(uint uObjectHandle, out uint uReportedDataSize)
        {
            MTP_RESPONSECODE bRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            uReportedDataSize = 0;

            // Start the object transfer
            try
            {
                m_pMTP.BeginGetObject(uObjectHandle, ref uReportedDataSize);
                bRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                Shell.Log(m_uShellLogLevel, "\nBeginGetObject succeeded.");
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nBeginGetObject failed with exception: " + e.Message);
            }
            return bRetVal;
        }
        /// <summary>
        /// Reads up to cbBufferLen bytes of a transfer started by BeginGetObject. The byte passed
        /// by reference is the start of the caller's storage, as GetObject passes pBuffer[0], and
        /// pcbBytesRead gives how many bytes came. OK only means the call did not throw.
        /// </summary>
        protected MTP_RESPONSECODE ReadDataChunk(out byte pBuffer, uint cbBufferLen, out uint pcbBytesRead)
        {
            MTP_RESPONSECODE dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            pcbBytesRead = 0;
            // The out byte must be assigned before it can be passed on by reference, so the first
            // byte is zeroed before the client writes into it.
            pBuffer = 0;
            try
            {
                m_pMTP.ReadDataChunk(ref pBuffer, cbBufferLen, ref pcbBytesRead);
                dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                Shell.Log(m_uShellLogLevel, "\nReadDataChunk read " + pcbBytesRead + " bytes");
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nReadDataChunk Failed with exception:" + e.Message);
            }
            return dwRetVal;
        }
        /// <summary>
        /// Abandons the transfer in progress; OK only means the call did not throw. GetObject makes
        /// the same call when an object is larger than its buffer.
        /// </summary>
        protected MTP_RESPONSECODE CancelTransfer()
        {
            MTP_RESPONSECODE dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.CancelTransfer();
                dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                Shell.Log(m_uShellLogLevel, "\nCancelTransfer succeeded");
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nCancelTransfer Failed with exception: " + e.Message);
            }
            return dwRetVal;
        }
        /// <summary>
        /// Announces that cbDataSize bytes will follow through WriteDataChunk; OK only means the
        /// call did not throw. SendObject does the announce, the write and the end of the transfer
        /// in one method.
        /// </summary>
        protected MTP_RESPONSECODE BeginSendObject(uint cbDataSize)
        {
            MTP_RESPONSECODE dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.BeginSendObject(cbDataSize);
                dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                Shell.Log(m_uShellLogLevel, "\nBeginSendObject succeeded");
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nBeginSendObject Failed with exception: " + e.Message);
            }
            return dwRetVal;
        }
        /// <summary>
        /// Writes cbBufferLen bytes starting at pBuffer, passed by reference as the start of the
        /// caller's array, as SendObject passes pbObjectBuffer[0]. OK only means the call did not
        /// throw.
        /// </summary>
        protected MTP_RESPONSECODE WriteDataChunk(ref byte pBuffer, uint cbBufferLen)
        {
            MTP_RESPONSECODE dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;

            try
            {
                m_pMTP.WriteDataChunk(ref pBuffer, cbBufferLen);
                dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                Shell.Log(m_uShellLogLevel, "\nWriteDataChunk succeeded");
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nWriteDataChunk Failed with exception: " + e.Message);
            }

            return dwRetVal;
        }
        /// <summary>
        /// Reads a whole object into pBuffer in one step. BeginGetObject reports the object's size;
        /// if that exceeds uBufferLength the transfer is cancelled, otherwise that many bytes are
        /// read and EndTransfer supplies the device's response. uBytesRead is set only when that
        /// response is OK. The size check uses uBufferLength, not pBuffer.Length.
        /// </summary>
        protected MTP_RESPONSECODE GetObject(uint uObjectHandle, ref byte[] pBuffer,
                            uint uBufferLength, out uint uBytesRead)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            uint uActualReadSize = 0;
            uint uGetBytesRead = 0;
            uBytesRead = 0;
            // A null or empty buffer returns INVALIDRESPONSECODE without starting a transfer,
            // since the read below needs pBuffer[0] to exist.
            if (pBuffer == null || pBuffer.Length == 0)
                Shell.Log(m_uShellLogLevel, "\nNull buffer is passed to GetObject");
            else
            {
                try
                {
                    // For example, a 5000-byte object with uBufferLength 4096 is cancelled and the
                    // method returns INVALIDRESPONSECODE with uBytesRead 0; with uBufferLength
                    // 8192 all 5000 bytes are requested in a single chunk.
                    m_pMTP.BeginGetObject(uObjectHandle, ref uActualReadSize);
                }
                catch (Exception e)
                {
                    Shell.Log(m_uShellLogLevel, "\nBeginGetObject failed with exception: " + e.Message);
                    goto CleanUp;
                }

                //Case of Buffer length insufficient
                if (uActualReadSize > uBufferLength)
                {
                    Shell.Log(m_uShellLogLevel, "\nBuffer is not big enough: object size is " + uActualReadSize + " bytes");

                    //Cancel this transfer
                    try
                    {
                        m_pMTP.CancelTransfer();
                    }
                    catch (Exception e)
                    {
                        Shell.Log(m_uShellLogLevel, "\nCancelTransfer failed with exception: " + e.Message);
                    }
                }
                else
                {
                    try
                    {
                        // The read asks for exactly the reported size, so the whole object arrives
                        // before EndTransfer collects the device's response for the transfer.
                        m_pMTP.ReadDataChunk(ref pBuffer[0], uActualReadSize, ref uGetBytesRead);
                        m_pMTP.EndTransfer(ref eResponseCode);
                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == eResponseCode)
                        {
                            uBytesRead = uGetBytesRead;
                            Shell.Log(m_uShellLogLevel, "\nGetObjectData read " + uBytesRead + " bytes");
                        }
                        else
                            Shell.Log(m_uShellLogLevel, "\nGetObjectData failed. Response code returned: " + eResponseCode);
                    }
                    catch
                    {
                        // An exception from either the read or EndTransfer returns the response as
                        // it stood when the exception came, and uBytesRead stays 0.
                        Shell.Log(m_uShellLogLevel, "\nReadDataChunk failed. Response code returned: " + eResponseCode);
                    }
                }
            }

        CleanUp:
            return eResponseCode;
        }

        /// <summary>
        /// Fetches an object's thumbnail into pBuffer, up to uBufferLength bytes. Zero bytes with
        /// an OK response is turned into INVALIDRESPONSECODE, so OK always comes with at least one
        /// byte read; a null or empty buffer is refused before any call.
        /// </summary>
        protected MTP_RESPONSECODE GetThumb(uint uObjectHandle, ref byte[] pBuffer, uint uBufferLength,
                                         out uint uBytesRead)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;

            uBytesRead = 0;
            if (pBuffer == null || pBuffer.Length == 0)
                Shell.Log(m_uShellLogLevel, "\nNull buffer is passed to GetThumb");
            else
            {
                try
                {
                    m_pMTP.GetThumb(uObjectHandle, ref pBuffer[0], uBufferLength, ref uBytesRead, ref eResponseCode);
                    if (0 == uBytesRead)
                    {
                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == eResponseCode)
                            eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;

                        Shell.Log(m_uShellLogLevel, "\nGetThumb returned zero bytes");
                    }
                    else
                        Shell.Log(m_uShellLogLevel, "\nGetThumb succeeded for Object: " + uObjectHandle);
                }
                catch
                {
                    Shell.Log(m_uShellLogLevel, "\nGetThumb failed for Object(handle) " + uObjectHandle + " Return response code: " + eResponseCode);
                }
            }
            return eResponseCode;
        }

        /// <summary>
        /// Deletes the object with the given handle, passing FormatCode on with it. Unlike most
        /// wrappers the response starts as OK, so a thrown call that left it OK is turned into
        /// INVALIDRESPONSECODE below rather than reported as success.
        /// </summary>
        protected MTP_RESPONSECODE DeleteObject(uint uObjectHandle, MTP_FORMATCODE FormatCode)
        {
            MTP_RESPONSECODE dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;

            try
            {
                m_pMTP.DeleteObject(uObjectHandle, FormatCode, ref dwRetVal);
                Shell.Log(m_uShellLogLevel, "\nDeleteObject succeeded.");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nDeleteObject failed. Response code returned: " + dwRetVal);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == dwRetVal)
                    dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            }
            return dwRetVal;
        }
        /// <summary>
        /// Prepares a new object for sending. It gets an empty info from the client and sets format
        /// and storage; for file formats it reads a resource file into pbObjectBuffer and records
        /// the file name and size, adding pixel size and bit depth for image formats. An
        /// association becomes a folder info with no data. The info and buffer are what
        /// SendObjectInfo and SendObject take next.
        /// </summary>
        protected MTP_RESPONSECODE NewObject(uint uStorageID, uint uParentHandle, MTP_FORMATCODE FormatCode,
                                             string szFileName, out IMtpObjectInfo ObjectInfo,
                                             out byte[] pbObjectBuffer)
        {
            Image InputImage;
            bool bLoadImage = false;
            uint BytesRead = 0;

            ObjectInfo = null;
            pbObjectBuffer = null;
            String Path = "resources/";
            szFileName = "TestFile";

            FileStream fileObject = null;
            String szFilePath;
            if ((null == szFileName) || (szFileName.Length == 0))
                szFilePath = "TestFile";
            else
                szFilePath = szFileName;

            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;

            try
            {
                m_pMTP.NewObjectInfo(ref ObjectInfo);
            }
            catch (Exception Ex)
            {
                Shell.Log(m_uShellLogLevel, "\nFailed to create new ObjectInfo of format " + FormatCode +
                                            "Exception: " + Ex.Message);
                goto CleanUp;
            }

            // The client can hand back a null info without throwing; the method then returns
            // INVALIDRESPONSECODE with both outputs null.
            if (null == ObjectInfo)
                Shell.Log(m_uShellLogLevel, "\nFailed to create new ObjectInfo.");
            else
            {
                // Format and storage are set before the switch, so every path below, including the
                // folder case and the exits for unknown formats, leaves them on the info.
                ObjectInfo.SetFormatCode(FormatCode); //Set format code
                ObjectInfo.SetStorageId(uStorageID); //Set storage ID

                // Each file format picks the extension of its resource file, and image formats
                // also set bLoadImage so the file is opened again as a bitmap for its dimensions.
                // For example, JFIF reads resources/TestFile.jpg and names the object
                // TestFile.jpg, and UNDEFINED reads the same .jpg file.
                switch (FormatCode)
                {
                    case MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED:
                    case MTP_FORMATCODE.MTP_FORMATCODE_EXIF:
                    case MTP_FORMATCODE.MTP_FORMATCODE_JFIF:
                        szFilePath += ".jpg";
                        bLoadImage = true;
                        break;

                    case MTP_FORMATCODE.MTP_FORMATCODE_EXIF_TIFF:
                    case MTP_FORMATCODE.MTP_FORMATCODE_TIFF_EP:
                    case MTP_FORMATCODE.MTP_FORMATCODE_TIFF_IT:
                        szFilePath += ".tif";
                        bLoadImage = true;
                        break;

                    case MTP_FORMATCODE.MTP_FORMATCODE_BMP:
                        szFilePath += ".bmp";
                        bLoadImage = true;
                        break;

                    case MTP_FORMATCODE.MTP_FORMATCODE_PNG:
                        szFilePath += ".png";
                        bLoadImage = true;
                        break;

                    case MTP_FORMATCODE.MTP_FORMATCODE_GIF:
                        szFilePath += ".gif";
                        bLoadImage = true;
                        break;

                    case MTP_FORMATCODE.MTP_FORMATCODE_HTML:
                        szFilePath += ".htm";
                        break;

                    case MTP_FORMATCODE.MTP_FORMATCODE_TEXT:
                        szFilePath += ".txt";
                        break;

                    case MTP_FORMATCODE.MTP_FORMATCODE_AVI:
                        szFilePath += ".avi";
                        break;

                    case MTP_FORMATCODE.MTP_FORMATCODE_MP3:
                        szFilePath += ".mp3";
                        break;

                    case MTP_FORMATCODE.MTP_FORMATCODE_MPEG:
                        szFilePath += ".mpeg";
                        break;

                    case MTP_FORMATCODE.MTP_FORMATCODE_ASF:
                        szFilePath += ".asf";
                        break;

                    case MTP_FORMATCODE.MTP_FORMATCODE_SCRIPT:
                        szFilePath += ".script";
                        break;

                    case MTP_FORMATCODE.MTP_FORMATCODE_EXECUTABLE:
                        szFilePath += ".exe";
                        break;

                    // A folder carries no data: the info gets the base name, zero size and
                    // dimensions and a generic-folder association type, and the method returns OK
                    // with pbObjectBuffer still null, which SendObject refuses as an invalid
                    // buffer.
                    case MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION:
                        ObjectInfo.SetFileName(szFilePath);
                        ObjectInfo.SetObjectHandle(0);
                        ObjectInfo.SetCompressedSize(0);
                        ObjectInfo.SetFormatCode(MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION);
                        ObjectInfo.SetImagePixHeight(0);
                        ObjectInfo.SetImagePixWidth(0);

                        ObjectInfo.SetAssociationType(MTP_ASSOCIATIONTYPE.MTP_ASSOCIATIONTYPE_GENERICFOLDER);
                        eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                        goto CleanUp;

                    // A format without a resource file returns INVALIDRESPONSECODE before any file
                    // is opened, with ObjectInfo already created and partly filled.
                    default:
                        eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                        Shell.Log(m_uShellLogLevel, "\nWe dont have resource of format " + FormatCode + " So we cannot create object.");
                        goto CleanUp;
                }

                //Now read the file path and allocate memory
                try
                {
                    // The resource is found under the resources/ folder, relative to the process's
                    // current directory.
                    fileObject = File.OpenRead(Path + szFilePath);
                    if (null == fileObject)
                    {
                        Shell.Log(m_uShellLogLevel, "\nUnable to read test object " + szFilePath);
                        goto CleanUp;
                    }

                    // The array is sized from the stream length and the same length is recorded as
                    // the object's compressed size, so the buffer and the info agree on the size
                    // that SendObject will send.
                    pbObjectBuffer = new byte[fileObject.Length];
                    BytesRead = (uint)fileObject.Read(pbObjectBuffer, 0, (int)fileObject.Length);

                    //check for the valid errors.
                    if (0 > BytesRead)
                    {
                        Shell.Log(m_uShellLogLevel, "\nCan not read Test File specified from source");
                        goto CleanUp;
                    }
                    Shell.Log(m_uShellLogLevel, "\nTestObject of size " + BytesRead + " bytes is read.");

                    // OK is set only after the file has been read, so every earlier exit keeps
                    // INVALIDRESPONSECODE.
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                    ObjectInfo.SetFileName(szFilePath);
                    ObjectInfo.SetCompressedSize((uint)fileObject.Length);

                    if (null != fileObject)
                        fileObject.Close();
                }
                catch (Exception Ex)
                {
                    // A missing or unreadable resource file ends here; the response is then still
                    // INVALIDRESPONSECODE, since OK is only set after the read.
                    Shell.Log(m_uShellLogLevel, "\nFileStream Operation failed" + Ex.Message);
                    goto CleanUp;
                }

                ObjectInfo.SetObjectHandle(0);
                // UNDEFINED is stored on the info as EXIF, matching the .jpg resource it read.
                if (FormatCode == MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED)
                    ObjectInfo.SetFormatCode(MTP_FORMATCODE.MTP_FORMATCODE_EXIF);
                else
                    ObjectInfo.SetFormatCode(FormatCode);

                if (bLoadImage)
                {
                    // Loading the bitmap is outside any try block, so an exception here reaches
                    // the caller. The bit depth comes from the pixel format, for example 24 for a
                    // 24-bit RGB image.
                    InputImage = new Bitmap(Path + szFilePath);
                    ObjectInfo.SetImagePixHeight((uint)InputImage.Height);
                    ObjectInfo.SetImagePixWidth((uint)InputImage.Width);
                    ObjectInfo.SetImageBitDepth((uint)Image.GetPixelFormatSize(InputImage.PixelFormat));
                }
            }

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Sends the info prepared by NewObject for the given storage and parent. The device
        /// reports the storage, parent and handle of the new object in the three out values, which
        /// stay 0 when the info is null or the call throws; a null info returns INVALIDRESPONSECODE
        /// without any call.
        /// </summary>
        protected MTP_RESPONSECODE SendObjectInfo(uint uDestinationStorageId, uint uDestinationParentHandle,
                                        IMtpObjectInfo ObjectInfo, out uint uResultStorageId,
                                        out uint uResultParentHandle, out uint uResultHandle)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;

            uResultHandle = uResultStorageId = uResultParentHandle = 0;
            if (null == ObjectInfo)
                Shell.Log(m_uShellLogLevel, "\nInvalid ObjectInfo passed to SendObjectInfo");
            else
            {
                try
                {
                    m_pMTP.SendObjectInfo(uDestinationStorageId, uDestinationParentHandle, ObjectInfo, ref uResultStorageId, ref uResultParentHandle, ref uResultHandle, ref eResponseCode);
                    Shell.Log(m_uShellLogLevel, "\nDevice ready to receive object,  Result StorageId     = " +
                        uResultStorageId.ToString("X") +
                        "  Result Parent Handle = " + uResultParentHandle.ToString("X"));

                }
                catch
                {
                    Shell.Log(m_uShellLogLevel, "\nSendObjectInfo failed. Response code returned: " + eResponseCode);
                }
            }
            return eResponseCode;
        }
        /// <summary>
        /// Sends the data of an object already announced with SendObjectInfo: it begins a send of
        /// uBytesSent bytes, writes them from pbObjectBuffer in one chunk and takes the response
        /// from EndTransfer. Callers pass at most pbObjectBuffer.Length, such as the length of the
        /// buffer NewObject filled; a null or empty buffer is refused before any call.
        /// </summary>
        protected MTP_RESPONSECODE SendObject(byte[] pbObjectBuffer, uint uBytesSent)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            if (null == pbObjectBuffer || pbObjectBuffer.Length == 0)
                Shell.Log(m_uShellLogLevel, "\nInvalid Buffer passed to SendObject");
            else
            {

                try
                {
                    m_pMTP.BeginSendObject(uBytesSent);
                    m_pMTP.WriteDataChunk(ref pbObjectBuffer[0], uBytesSent);
                    m_pMTP.EndTransfer(ref eResponseCode);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == eResponseCode)
                        Shell.Log(m_uShellLogLevel, "\nSendObjectData sent " + uBytesSent + " bytes");
                    else
                        Shell.Log(m_uShellLogLevel, "\nSendObjectData failed. Response code returned: " + eResponseCode);
                }
                catch
                {
                    Shell.Log(m_uShellLogLevel, "\nSendObjectData failed. Response code returned: " + eResponseCode);
                }
            }
            return eResponseCode;
        }
        /// <summary>
        /// Asks the device to capture into the given storage in the given format and returns its
        /// response to that request; a thrown call is logged with the exception's message.
        /// </summary>
        protected MTP_RESPONSECODE InitiateCapture(uint uStorageId, MTP_FORMATCODE FormatCode)
        {
            MTP_RESPONSECODE dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {

                m_pMTP.InitiateCapture(uStorageId, FormatCode, ref dwRetVal);
                Shell.Log(m_uShellLogLevel, "\nInitiateCapture succeeded.");
            }
            catch (Exception Ex)
            {
                Shell.Log(m_uShellLogLevel, "\nInitiateCapture failed. Response code returned: " + dwRetVal + " and Exception: " + Ex.Message);
            }
            return dwRetVal;
        }
        /// <summary>
        /// Formats the storage with the given file system type and returns the device's response;
        /// handles obtained from that storage before the format cannot be assumed to remain valid
        /// afterwards.
        /// </summary>
        protected MTP_RESPONSECODE FormatStore(uint uStorageId, MTP_FILESYSTEMTYPE FileSystemType)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.FormatStore(uStorageId, FileSystemType, ref eResponseCode);
                Shell.Log(m_uShellLogLevel, "\nFormatStore Success");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nFormatStore failed. Response code returned: " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Sends a device reset and returns the device's response; the open flag and session
        /// counter are not changed here.
        /// </summary>
        protected MTP_RESPONSECODE ResetDevice()
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.ResetDevice(ref eResponseCode);
                Shell.Log(m_uShellLogLevel, "\nResetDevice Succeeded");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nResetDevice failed. Response code returned: " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Runs the device self test of the given 16-bit type, passed on unchanged, and returns the
        /// device's response.
        /// </summary>
        protected MTP_RESPONSECODE SelfTest(UInt16 SelfTestType)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.SelfTest(SelfTestType, ref eResponseCode);
                Shell.Log(m_uShellLogLevel, "\nSelf test succeeded");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nSelfTest failed. Response code returned: " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Sets the protection status of one object and returns the device's response; the response
        /// starts as OK here.
        /// </summary>
        protected MTP_RESPONSECODE SetObjectProtection(uint uObjectHandle, MTP_PROTECTIONSTATUS ProtectionStatus)
        {
            MTP_RESPONSECODE eReponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
            try
            {
                m_pMTP.SetObjectProtection(uObjectHandle, ProtectionStatus, ref eReponseCode);
                Shell.Log(m_uShellLogLevel, "\nSetObjectProtection succeeded.");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nSetObjectProtection failed. Response code returned: " + eReponseCode);
            }
            return eReponseCode;
        }
        /// <summary>
        /// Asks the device to power down and returns its response; the open flag and session
        /// counter are not changed here.
        /// </summary>
        protected MTP_RESPONSECODE PowerDown()
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.PowerDown(ref eResponseCode);
                Shell.Log(m_uShellLogLevel, "\nPowerdown operation succeeded");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nPowerDown failed. Response code returned: " + eResponseCode);
            }
            return eResponseCode;
        }

        /// <summary>
        /// Fetches a device property's description. An exception ends the method unless the
        /// response already reads OK; in that case, and after a normal return, a null description
        /// turns OK into INVALIDRESPONSECODE, so OK always comes with PropDesc set.
        /// GetDefaultValue, GetCurrentValue, GetDataType and the supported-value methods build on
        /// this.
        /// </summary>
        protected MTP_RESPONSECODE GetDevicePropDesc(MTP_DEVICEPROPCODE PropertyCode,
                                                   out IMtpDevicePropDesc PropDesc)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            PropDesc = null;
            try
            {
                m_pMTP.GetDevicePropDesc(PropertyCode, ref PropDesc, ref eResponseCode);
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetDevicePropDesc returned " + eResponseCode);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                    goto CleanUp;
            }

            if (null == PropDesc)
            {
                Shell.Log(m_uShellLogLevel, "\nGetDevicePropDesc returned Property Description as 'null'. Operation failed.");
                if (eResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            }
            else
                Shell.Log(m_uShellLogLevel, "\nGetDevicePropDesc success.");

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Reads a property's current value; DataType tells the client how to decode it. A thrown
        /// call leaves PropValue null.
        /// </summary>
        protected MTP_RESPONSECODE GetDevicePropValue(MTP_DEVICEPROPCODE PropertyCode, MTP_DATATYPE DataType, out object PropValue)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            PropValue = null;
            try
            {
                m_pMTP.GetDevicePropValue(PropertyCode, DataType, ref PropValue, ref eResponseCode);
                Shell.Log(m_uShellLogLevel, "\nGetDevicePropValue succeeded.");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetDevicePropValue failed to  get value for property : " + PropertyCode);
                Shell.Log(m_uShellLogLevel, "\nReturned Response : " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Sets a device property. A null value is refused without a call and returns
        /// INVALIDRESPONSECODE. The value is passed by reference, so the client may replace the
        /// caller's object.
        /// </summary>
        protected MTP_RESPONSECODE SetDevicePropValue(MTP_DEVICEPROPCODE PropertyCode, ref object pNewPropValue)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            if (null == pNewPropValue)
                Shell.Log(m_uShellLogLevel, "\nNewPropValue object is passed as null to SetDevicePropValue");
            else
            {
                try
                {
                    m_pMTP.SetDevicePropValue(PropertyCode, ref pNewPropValue, ref eResponseCode);
                    Shell.Log(m_uShellLogLevel, "\nSetDevicePropValue successfully set the value " + pNewPropValue + " for property : " + PropertyCode);
                }
                catch
                {
                    Shell.Log(m_uShellLogLevel, "\nSetDevicePropValue failed to set value " + pNewPropValue + " for property : " + PropertyCode);
                    Shell.Log(m_uShellLogLevel, "\nReturned Response: " + eResponseCode);
                }
            }
            return eResponseCode;
        }
        /// <summary>
        /// Returns the property to its default on the device and returns the device's response.
        /// </summary>
        protected MTP_RESPONSECODE ResetDevicePropValue(MTP_DEVICEPROPCODE PropertyCode)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;

            try
            {
                m_pMTP.ResetDevicePropValue(PropertyCode, ref eResponseCode);
                Shell.Log(m_uShellLogLevel, "\nResetDevicePropValue succeeded.");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nResetDevicePropValue failed to set value for property : " + PropertyCode);
                Shell.Log(m_uShellLogLevel, "\nReturned Response : " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Ends an open-ended capture; uTransactionId is passed to the client as the transaction
        /// that started it.
        /// </summary>
        protected MTP_RESPONSECODE TerminateOpenCapture(uint uTransactionId)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.TerminateCapture(uTransactionId, ref eResponseCode);
                Shell.Log(m_uShellLogLevel, "\nTerminateCapture succeeded.");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nTerminateCapture failed. Response code returned: " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Moves the object to the given storage and folder and returns the device's response; the
        /// handle is expected to stay with the object.
        /// </summary>
        protected MTP_RESPONSECODE MoveObject(uint uObjectHandle, uint uDestinationStorageId, uint uDestinationFolder)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.MoveObject(uObjectHandle, uDestinationStorageId, uDestinationFolder, ref eResponseCode);
                Shell.Log(m_uShellLogLevel, "\nMoveObject succeeded.");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nMoveObject failed. Response code returned: " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Copies the object to the given storage and folder and returns the device's response.
        /// </summary>
        protected MTP_RESPONSECODE CopyObject(uint uObjectHandle, uint uDestinationStorageId, uint uDestinationFolder)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            uint puNewObjectHandle = 0;
            try
            {
                m_pMTP.CopyObject(uObjectHandle, uDestinationStorageId, uDestinationFolder, ref puNewObjectHandle, ref eResponseCode);
                Shell.Log(m_uShellLogLevel, "\nCopyObject succeeded.");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nCopyObject failed. Response code returned: " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Reads uBytesToRead bytes starting at uOffset of the object into pbData, from element 0
        /// on, with uBytesReceived set to the count the client reports. A null buffer returns
        /// INVALIDRESPONSECODE without a call; callers size pbData to at least uBytesToRead.
        /// </summary>
        protected MTP_RESPONSECODE GetPartialObject(uint uObjectHandle, UInt32 uOffset,
                                                  UInt32 uBytesToRead, ref byte[] pbData,
                                                  out UInt32 uBytesReceived)
        {
            MTP_RESPONSECODE dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            uBytesReceived = 0;

            if (null == pbData)
                Shell.Log(m_uShellLogLevel, "\nNull data buffer is passed to GetPartialObject");
            else
            {
                try
                {
                    m_pMTP.GetPartialObject(uObjectHandle, uOffset, ref pbData[0], uBytesToRead, ref uBytesReceived, ref dwRetVal);
                    Shell.Log(m_uShellLogLevel, "\nGetPartialObject succeeded.");
                }
                catch (Exception Ex)
                {
                    Shell.Log(m_uShellLogLevel, "\nGetPartialObject failed. Exception: " + Ex.Message);
                }
            }
            return dwRetVal;
        }

        /// <summary>
        /// Starts an open-ended capture into the given storage and format; TerminateOpenCapture
        /// ends it.
        /// </summary>
        protected MTP_RESPONSECODE InitiateOpenCapture(uint uStorageId, MTP_FORMATCODE FormatCode)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.InitiateOpenCapture(uStorageId, FormatCode, ref eResponseCode);
                Shell.Log(m_uShellLogLevel, "\nInitiateOpenCapture succeeded.");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nInitiateOpenCapture failed. Response code returned: " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Same as the three-argument form without logging each field.
        /// </summary>
        protected MTP_RESPONSECODE GetStorageInfo(uint uStorageID, out IMtpStorageInfo pStorageInfo)
        {
            return GetStorageInfo(uStorageID, out pStorageInfo, false);
        }
        /// <summary>
        /// Counts with parent handle 0 and the success message logged.
        /// </summary>
        protected MTP_RESPONSECODE GetNumObjects(uint uStorageId, MTP_FORMATCODE FormatCode, out uint uNumObjects)
        {
            return GetNumObjects(uStorageId, FormatCode, 0, out uNumObjects, true);
        }
        /// <summary>
        /// Returns only the count; the handle list is fetched and then dropped.
        /// </summary>
        protected MTP_RESPONSECODE GetObjectHandles(uint uStorageId, MTP_FORMATCODE FormatCode, out uint uNumObjects)
        {
            uint uParentHandle = 0;
            uint[] uObjectHandles = null;
            return GetObjectHandles(uStorageId, FormatCode, uParentHandle, out uNumObjects, out uObjectHandles, true);
        }
        /// <summary>
        /// Allocates the buffer itself, then reads through the overload above. Any uBytesToRead
        /// other than 0xFFFFFFFF sizes the buffer directly; 0xFFFFFFFF sizes it from the object
        /// info as compressed size minus offset, for example 5000 − 1000 = 4000 bytes, or
        /// 10,000,000 bytes when the info cannot be read.
        /// </summary>
        protected MTP_RESPONSECODE GetPartialObject(uint uObjectHandle, UInt32 uOffset, UInt32 uBytesToRead,
                                                  out UInt32 uBytesReceived)
        {
            byte[] pbData = null;
            uint uReadbytes = 0;
            MTP_RESPONSECODE dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;

            // For example, uBytesToRead 4000 gives a 4000-byte buffer, whatever the offset.
            if (uBytesToRead != 0xFFFFFFFF)
                uReadbytes = uBytesToRead;
            else
            {
                // Local to this branch; only its compressed size is used.
                IMtpObjectInfo Info = null;
                // Let us find out how much is the read size;
                dwRetVal = GetObjectInfo(uObjectHandle, out Info);
                // If the offset exceeds the object size, the unsigned subtraction wraps around:
                // size 1000 and offset 2000 give 4294966296, and the allocation below fails.
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != dwRetVal)
                    uReadbytes = 10000000; //Assume 10MB Buffer.
                else
                    uReadbytes = Info.GetCompressedSize() - uOffset;
            }

            uBytesReceived = 0;
            try
            {
                // An allocation that throws is logged; a response still OK becomes
                // INVALIDRESPONSECODE, while a failed GetObjectInfo response is kept.
                pbData = new byte[uReadbytes];
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nData buffer allocation failed");
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == dwRetVal)
                    dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                goto CleanUp;
            }

            // The read's response replaces any response from GetObjectInfo, so after a successful
            // allocation the result reflects only the partial read.
            dwRetVal = this.GetPartialObject(uObjectHandle, uOffset, uBytesToRead, ref pbData, out uBytesReceived);
        CleanUp:
            return dwRetVal;
        }
        /// <summary>
        /// Reads a device property's default value from its description. The return is the
        /// description's response: when reading the default throws, that is only logged and OK
        /// still comes back with DefPropVal null, so callers check the value as well.
        /// </summary>
        protected MTP_RESPONSECODE GetDefaultValue(MTP_DEVICEPROPCODE PropertyCode, out object DefPropVal)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            IMtpDevicePropDesc PropDesc = null;
            DefPropVal = null;

            eResponseCode = GetDevicePropDesc(PropertyCode, out PropDesc);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                goto CleanUp;

            try
            {
                DefPropVal = PropDesc.GetDefaultValue();
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetDefaultValue Failed to get Default value for " + PropertyCode);
            }

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Reads a device property's current value from its description. As in GetDefaultValue, a
        /// failure reading the value is only logged, so OK can come back with CurPropVal null.
        /// </summary>
        protected MTP_RESPONSECODE GetCurrentValue(MTP_DEVICEPROPCODE PropertyCode,
                                     out object CurPropVal)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            IMtpDevicePropDesc PropDesc = null;
            CurPropVal = null;

            eResponseCode = GetDevicePropDesc(PropertyCode, out PropDesc);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                goto CleanUp;

            try
            {
                CurPropVal = PropDesc.GetCurrentValue();
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetCurrentValue Failed to get current value for " + PropertyCode);
            }

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Reads a device property's data type from its description. A failure reading the type is
        /// only logged, so OK can come back with DataType 0.
        /// </summary>
        protected MTP_RESPONSECODE GetDataType(MTP_DEVICEPROPCODE PropertyCode,
                                     out MTP_DATATYPE DataType)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            IMtpDevicePropDesc PropDesc = null;
            DataType = 0;
            eResponseCode = GetDevicePropDesc(PropertyCode, out PropDesc);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                goto CleanUp;

            try
            {
                DataType = PropDesc.GetMtpDataType();
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetMtpDataType Failed to get datatype value for " + PropertyCode);
            }

        CleanUp:
            return eResponseCode;
        }

        /// <summary>
        /// Expands an image-size range, given as "WxH" strings for min, max and step, into every
        /// width and height combination. Each string is split at the first x or X into two parts
        /// parsed as unsigned numbers; a string that does not split into two parts returns
        /// INVALIDRESPONSECODE with PropValues null, and a part that is not a number throws to the
        /// caller.
        /// </summary>
        protected MTP_RESPONSECODE GetImageSizeRangeValues(Object RangeMin, Object RangeMax,
                                            Object RangeStep, out Object[] PropValues)
        {
            MTP_RESPONSECODE dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            string[] Dimensions = null;
            // Case-insensitive, so both 640x480 and 640X480 split; the split limit of 2 keeps any
            // later x in the second part, so 640x480x1 yields 480x1, which fails to parse.
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("x", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            UInt32 uiMinX = 0, uiMinY = 0;
            UInt32 uiMaxX = 0, uiMaxY = 0;
            UInt32 uiStepX = 0, uiStepY = 0;
            PropValues = null;

            // Find Min value of image
            Dimensions = reg.Split(RangeMin.ToString(), 2);
            if (Dimensions == null || Dimensions.Length != 2)
                Shell.Log(m_uShellLogLevel, "\nFailed to get min values");
            else
            {
                uiMinX = Convert.ToUInt32(Dimensions[0]);
                uiMinY = Convert.ToUInt32(Dimensions[1]);

                // Find Max value of image
                Dimensions = reg.Split(RangeMax.ToString(), 2);
                if (Dimensions == null || Dimensions.Length != 2)
                    Shell.Log(m_uShellLogLevel, "\nFailed to get max values");
                else
                {
                    uiMaxX = Convert.ToUInt32(Dimensions[0]);
                    uiMaxY = Convert.ToUInt32(Dimensions[1]);

                    // Find Step value of image
                    Dimensions = reg.Split(RangeStep.ToString(), 2);
                    if (Dimensions == null || Dimensions.Length != 2)
                        Shell.Log(m_uShellLogLevel, "\nFailed to get step values");
                    else
                    {
                        uiStepX = Convert.ToUInt32(Dimensions[0]);
                        uiStepY = Convert.ToUInt32(Dimensions[1]);

                        // Count per axis is (max − min) / step + 1, and the total is the product.
                        // For example, min 640x480, max 1280x960, step 640x480 give 2 widths × 2
                        // heights = 4 entries.
                        UInt32 Val = (uiMaxX - uiMinX) / uiStepX + 1;
                        Val = Val * (((uiMaxY - uiMinY) / uiStepY) + 1);
                        PropValues = new Object[Val];
                        UInt32 Count = 0;
                        // Width is the outer loop and height the inner, so the example above
                        // yields 640x480, 640x960, 1280x480, 1280x960, each with a NUL character
                        // appended.
                        for (uint i = uiMinX; i <= uiMaxX; i += uiStepX)
                        {
                            for (uint j = uiMinY; j <= uiMaxY; j += uiStepY)
                                PropValues[Count++] = i + "x" + j + "\0";
                        }
                        dwRetVal = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                    }
                }
            }

            return dwRetVal;
        }

        /// <summary>
        /// Picks uNumSamples of a device property's supported values. Zero samples returns
        /// INVALIDRESPONSECODE at once. uint.MaxValue, or more samples than values, returns every
        /// value in the device's order. Otherwise the first and last values are always kept and the
        /// rest are drawn at random without repeats; the generator is seeded with 1, so the same
        /// list always yields the same picks.
        /// </summary>
        protected MTP_RESPONSECODE GetDeviceSupportedPropValues(MTP_DEVICEPROPCODE PropertyCode, UInt32 uNumSamples, out Object[] PropValues)
        {
            Object[] TmpPropValues = null;
            UInt32 uiNumValues = 0;
            MTP_RESPONSECODE eResponse = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            PropValues = null;
            if (0 == uNumSamples)
                goto CleanUp;

            eResponse = GetDeviceSupportedPropValues(PropertyCode, out TmpPropValues);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponse)
                goto CleanUp;

            // A null or empty list that came with OK is reported as INVALIDRESPONSECODE, so OK
            // always comes with at least one value.
            if (null == TmpPropValues || TmpPropValues.Length == 0)
            {
                Shell.Log(m_uShellLogLevel, "\nNo supported Values are available for this property " + PropertyCode);
                if (eResponse == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    eResponse = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                goto CleanUp;
            }

            Shell.Log(m_uShellLogLevel, "\nNum values = " + TmpPropValues.Length);
            uiNumValues = uNumSamples;
            // Asking for exactly as many samples as there are values goes to the sampling branch
            // and still returns every value: with 5 values, slots 0 and 4 are fixed and the three
            // middle slots take indices 1 to 3 in a random order.
            if ((uint.MaxValue == uNumSamples) || (uNumSamples > (uint)TmpPropValues.Length))
            {
                uiNumValues = (uint)TmpPropValues.Length;
                PropValues = new Object[uiNumValues];
                for (uint ui = 0; ui < uiNumValues; ui++)
                    PropValues[ui] = TmpPropValues[ui];
            }
            else
            {
                ArrayList IndexArray = new ArrayList();
                int Index = 0;
                // The fixed seed makes test runs repeat the same choices for the same device.
                System.Random rand = new System.Random(1);
                PropValues = new Object[uiNumValues];

                //Handle case where the number of samples is just 1.
                if (1 == uiNumValues)
                {
                    // With a single sample the last supported value is chosen, not the first.
                    PropValues[0] = TmpPropValues[TmpPropValues.Length - 1];
                    eResponse = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                    goto CleanUp;
                }

                //First and last index should always be included.
                PropValues[0] = TmpPropValues[0];
                // The last slot is filled before the loop, so the loop only fills slots 1 to
                // uiNumValues − 2; indices 0 and Length − 1 are recorded as taken first.
                PropValues[uiNumValues - 1] = TmpPropValues[TmpPropValues.Length - 1];
                IndexArray.Add(0);
                IndexArray.Add(TmpPropValues.Length - 1);

                for (uint i = 1; i < uiNumValues - 1; i++)
                {
                    // The probe walks upward from the drawn index past taken ones, wrapping to 1.
                    // Since uiNumValues never exceeds Length here, a free index always remains and
                    // the probe ends. For example, with Length 10 and {0, 9, 4} taken, a draw of 4
                    // gives 5, and a draw of 9 wraps to 1.
                    Index = rand.Next(TmpPropValues.Length);
                    while (true)
                    {
                        if (-1 == IndexArray.IndexOf(Index))
                        {
                            IndexArray.Add(Index);
                            break;
                        }
                        Index++;

                        //Avoid 0 and Length-1 because they are always inluded.
                        if (Index >= TmpPropValues.Length)
                            Index = 1;
                    }
                    PropValues[i] = TmpPropValues[Index];
                }
            }
            eResponse = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
        CleanUp:
            return eResponse;
        }
        /// <summary>
        /// Builds the list of values a device property supports from its description's form. An
        /// enumeration form gives the device's list; a range gives every step from min to max, or
        /// WxH strings for image size; no form gives the current value as the only entry, array
        /// types excepted; any other form is INVALIDRESPONSECODE. OK from the description is needed
        /// before anything else is read.
        /// </summary>
        protected MTP_RESPONSECODE GetDeviceSupportedPropValues(MTP_DEVICEPROPCODE PropertyCode, out Object[] PropValues)
        {
            MTP_FORMFLAGS Form = 0;
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            IMtpDevicePropDesc PropDesc = null;
            int NumValues = 0;
            PropValues = null;

            eResponseCode = GetDevicePropDesc(PropertyCode, out PropDesc);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                goto CleanUp;

            try
            {
                // A form flag that cannot be read ends the method with the response of the
                // description.
                Form = PropDesc.GetFormFlag();
                Shell.Log(m_uShellLogLevel, "\nProperty desc form " + Form.ToString());
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetFormFlag failed.");
                goto CleanUp;
            }

            MTP_DATATYPE DataType = 0;
            // GetDataType fetches the description a second time; any failure there is reported as
            // INVALIDRESPONSECODE whatever the device said.
            eResponseCode = GetDataType(PropertyCode, out DataType);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nGetDataType failed");
                eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                goto CleanUp;
            }
            Shell.Log(m_uShellLogLevel, "\nDatatype " + DataType.ToString());

            // For an enumeration form, the description fills a pointer-sized block that is
            // read back as a native address. That address is the start of NumValues native
            // variants, which are then turned into managed objects.
            if (MTP_FORMFLAGS.MTP_FORMFLAGS_ENUM == Form)
            {
                try
                {
                    IntPtr pEnums = Marshal.AllocHGlobal(IntPtr.Size);
                    PropDesc.GetEnumValues(ref NumValues, pEnums);
                    // The address is read at the full native pointer width.
                    IntPtr Address = Marshal.ReadIntPtr(pEnums);
                    PropValues = Marshal.GetObjectsForNativeVariants(Address, NumValues);
                    Shell.Log(m_uShellLogLevel, "\nProperty " + PropertyCode + " is of type " + Form);
                    Shell.Log(m_uShellLogLevel, "\nProperty Values Supported: ");
                    // A failure anywhere in this block is only logged, so the method can return OK
                    // with PropValues null; callers check the array as well as the response.
                    foreach (object PropVal in PropValues)
                        Shell.Log(m_uShellLogLevel, PropVal.ToString());
                }
                catch
                {
                    Shell.Log(m_uShellLogLevel, "\nGetEnumValues failed.");
                }
            }
            else if (MTP_FORMFLAGS.MTP_FORMFLAGS_RANGE == Form)
            {
                object MinVal = null, MaxVal = null, StepVal = null;

                // Code to get the Range of values
                try
                {
                    // Min, max and step come back as boxed values of the property's own type.
                    PropDesc.GetRangeInfo(ref MinVal, ref MaxVal, ref StepVal);
                }
                catch
                {
                    Shell.Log(m_uShellLogLevel, "\nGetRangeInfo failed.");
                    goto CleanUp;
                }
                // A range with any of min, max or step null is invalid.
                if (null == MinVal || null == MaxVal || null == StepVal)
                {
                    Shell.Log(m_uShellLogLevel, "\nInvalid Range values");
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                    goto CleanUp;
                }
                else if (0xFFFF == (int)DataType)
                {
                    // A data type of 0xFFFF is not converted to Int64 here; only the image-size
                    // property is handled for it, by parsing its WxH strings, and any other
                    // property with it is reported as INVALIDRESPONSECODE.
                    if (MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_IMAGESIZE == PropertyCode)
                    {
                        eResponseCode = GetImageSizeRangeValues(MinVal, MaxVal, StepVal, out PropValues);
                        if (eResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            Shell.Log(m_uShellLogLevel, "\nFailed to get supported range values");
                            goto CleanUp;
                        }
                    }
                    else
                    {
                        Shell.Log(m_uShellLogLevel, "\nProperty " + PropertyCode + " supports Datatype " + DataType + "It Form flag is " + Form + ". Unable to process further to get the supported values");
                        eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                        goto CleanUp;
                    }
                }
                else
                {
                    // Min, max and step are widened to Int64 so ranges of any integer width use
                    // one loop.
                    Int64 RangeMinVal = 0, RangeMaxVal = 0, RangeStepVal = 0, NumEnums = 0;
                    RangeMinVal = Convert.ToInt64(MinVal);
                    Shell.Log(m_uShellLogLevel, "\nRangeMinVal " + RangeMinVal);
                    RangeMaxVal = Convert.ToInt64(MaxVal);
                    Shell.Log(m_uShellLogLevel, "\nRangeMaxVal " + RangeMaxVal);
                    RangeStepVal = Convert.ToInt64(StepVal);
                    Shell.Log(m_uShellLogLevel, "\nRangeStepVal " + RangeStepVal);

                    // For example, min 0, max 100, step 10 gives (100 − 0) / 10 + 1 = 11 values 0,
                    // 10, …, 100; min 0, max 95, step 10 gives 10 values ending at 90, since the
                    // division truncates.
                    NumEnums = ((RangeMaxVal - RangeMinVal) / RangeStepVal) + 1;
                    PropValues = new Object[NumEnums];

                    // Each value is converted back to the type of MinVal, so a range of UInt16
                    // yields UInt16 objects that compare equal to what the device returns.
                    System.Type T = MinVal.GetType();
                    for (Int64 i = RangeMinVal; i <= RangeMaxVal; i += RangeStepVal)
                        PropValues[NumValues++] = Convert.ChangeType(i, T);
                }

                Shell.Log(m_uShellLogLevel, "\nProperty " + PropertyCode + " is of type " + Form.ToString());
                Shell.Log(m_uShellLogLevel, "\nProperty Supports: Min Value : " + MinVal.ToString() + "and Max Value : " + MaxVal.ToString() + " with Step value : " + StepVal.ToString());
            }
            else if (MTP_FORMFLAGS.MTP_FORMFLAGS_NONE == Form)
            {
                // With no form, array types have no single value to offer and are reported as
                // INVALIDRESPONSECODE; any other type yields a one-element list holding the
                // description's current value.
                switch (DataType)
                {
                    case MTP_DATATYPE.MTP_DATATYPE_AUINT8:
                    case MTP_DATATYPE.MTP_DATATYPE_AINT8:
                    case MTP_DATATYPE.MTP_DATATYPE_AUINT16:
                    case MTP_DATATYPE.MTP_DATATYPE_AINT16:
                    case MTP_DATATYPE.MTP_DATATYPE_AUINT32:
                    case MTP_DATATYPE.MTP_DATATYPE_AINT32:
                        eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                        Shell.Log(m_uShellLogLevel, "\nFailed to get the Supported values");
                        break;
                    default:
                        try
                        {
                            PropValues = new Object[1];
                            PropValues[0] = PropDesc.GetCurrentValue();
                        }
                        catch
                        {
                            eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                            Shell.Log(m_uShellLogLevel, "\nFailed to get supported values");
                        }
                        break;
                }
            }
            else
            {
                // Any other form is not handled and is reported as INVALIDRESPONSECODE.
                eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                Shell.Log(m_uShellLogLevel, "\nProperty " + PropertyCode + " supports " + Form);
                goto CleanUp;
            }

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Tells whether a device property can be set: OK when its description reports read-write
        /// access, INVALIDPARAMETER for any other access, and the description's own response when
        /// fetching it failed.
        /// </summary>
        protected MTP_RESPONSECODE IsSetSupported(MTP_DEVICEPROPCODE PropertyCode)
        {
            IMtpDevicePropDesc PropDesc = null;
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            MTP_PROPGETSET Access = MTP_PROPGETSET.MTP_PROPGETSET_READONLY;

            // Need to get accessibility of TestProperty to find to determine if SET is supported
            eResponseCode = GetDevicePropDesc(PropertyCode, out PropDesc);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                Shell.Log(m_uShellLogLevel, "\nGetDevicePropDesc failed for Property " + PropertyCode + "Response code returned: " + eResponseCode);
            else
            {
                try
                {
                    Access = PropDesc.GetAccessRights();
                }
                catch
                {
                    Shell.Log(m_uShellLogLevel, "\nGetAccessRights failed for Property " + PropertyCode);
                    goto CleanUp;
                }

                // Only read-write counts; a read-only property, or any other access value, gives
                // INVALIDPARAMETER.
                if (Access == MTP_PROPGETSET.MTP_PROPGETSET_READWRITE)
                {
                    Shell.Log(m_uShellLogLevel, "\nProperty " + PropertyCode + " supports SET operation");
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                }
                else
                {
                    Shell.Log(m_uShellLogLevel, "\nProperty" + PropertyCode + " does not support SET operation");
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDPARAMETER;
                }
            }
        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Answers from a fixed list without asking the device: true only for GetDeviceInfo,
        /// OpenSession, CloseSession, GetStorageIDs and GetStorageInfo.
        /// </summary>
        protected bool IsMandatoryOperation(MTP_OPCODE OpCode)
        {
            if ((OpCode == MTP_OPCODE.MTP_OPCODE_GETDEVICEINFO) ||
               (OpCode == MTP_OPCODE.MTP_OPCODE_OPENSESSION) ||
               (OpCode == MTP_OPCODE.MTP_OPCODE_CLOSESESSION) ||
               (OpCode == MTP_OPCODE.MTP_OPCODE_GETSTORAGEIDS) ||
               (OpCode == MTP_OPCODE.MTP_OPCODE_GETSTORAGEINFO))
            {
                Shell.Log(m_uShellLogLevel, "\n" + OpCode + " is a mandatory operation");
                return true;
            }
            else
            {
                Shell.Log(m_uShellLogLevel, "\n" + OpCode + " is not a mandatory operation");
                return false;
            }
        }
        /// <summary>
        /// Checks the format code against a fixed range without asking the device. Both bounds are
        /// excluded: 0x3801 gives OK, while 0x3800 and 0x3FFF give INVALIDRESPONSECODE.
        /// </summary>
        protected MTP_RESPONSECODE IsImageSupported(MTP_FORMATCODE FormatCode)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            if (((int)FormatCode > 0x3800) && ((int)FormatCode < 0x3FFF))
                eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;

            return eResponseCode;
        }
        /// <summary>
        /// Asks the device which object properties the format supports and returns OK if
        /// PropertyCode is among them, INVALIDPARAMETER if it is not, and the device's response if
        /// the list could not be read.
        /// </summary>
        protected MTP_RESPONSECODE IsObjPropertySupported(MTP_FORMATCODE FormatCode, MTP_OBJECTPROPCODE PropertyCode)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            MTP_OBJECTPROPCODE[] OPC = null;
            eResponseCode = this.GetObjectPropsSupported(FormatCode, out OPC);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                return eResponseCode;

            if (0 < OPC.Length)
            {
                foreach (MTP_OBJECTPROPCODE OPpropcode in OPC)
                {
                    // Reset on each pass and left as INVALIDPARAMETER after the last one unless a
                    // match breaks out with OK.
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDPARAMETER;
                    if (PropertyCode == OPpropcode)
                    {
                        eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                        break;
                    }
                }
            }
            return eResponseCode;
        }
        /// <summary>
        /// The object-property counterpart of IsSetSupported: OK when the description for this
        /// property and format reports read-write access, INVALIDPARAMETER otherwise, and the
        /// description's response when fetching it failed.
        /// </summary>
        protected MTP_RESPONSECODE IsObjectSetSupported(MTP_OBJECTPROPCODE PropertyCode, MTP_FORMATCODE FormatCode)
        {
            IMtpObjectPropDesc PropDesc = null;
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            MTP_PROPGETSET Access = MTP_PROPGETSET.MTP_PROPGETSET_READONLY;

            // Need to get accessibility of TestProperty to find to determine if SET is supported
            eResponseCode = GetObjectPropDesc(PropertyCode, FormatCode, out PropDesc);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectPropDesc failed for Object Property " + PropertyCode + " Format Code " + FormatCode + " Response code returned: " + eResponseCode);
            }
            else
            {
                try
                {
                    Access = PropDesc.GetAccessRights();
                }
                catch
                {
                    Shell.Log(m_uShellLogLevel, "\nGetAccessRights failed for  Object Property " + PropertyCode + " FormatCode " + FormatCode);
                    goto CleanUp;
                }

                if (Access == MTP_PROPGETSET.MTP_PROPGETSET_READWRITE)
                {
                    Shell.Log(m_uShellLogLevel, "\nProperty" + PropertyCode + "supports SET operation");
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                }
                else
                {
                    Shell.Log(m_uShellLogLevel, "\nProperty" + PropertyCode + " does not support SET operation");
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDPARAMETER;
                }
            }
        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Reads an object property's data type for the format from its description. A failure
        /// reading the type is only logged, so OK can come back with DataType 0.
        /// </summary>
        protected MTP_RESPONSECODE GetObjectDataType(MTP_OBJECTPROPCODE PropertyCode, MTP_FORMATCODE FormatCode,
                                        out MTP_DATATYPE DataType)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            IMtpObjectPropDesc PropDesc = null;
            DataType = 0;
            eResponseCode = GetObjectPropDesc(PropertyCode, FormatCode, out PropDesc);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                goto CleanUp;

            try
            {
                DataType = PropDesc.GetMtpDataType();
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetMtpDataType Failed to get datatype value for " + PropertyCode);
            }

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Fetches an object property's description for a format. An exception ends the method
        /// unless the response already reads OK. A null description is always reported as
        /// INVALIDRESPONSECODE, whatever code the device gave, so OK always comes with PropDesc
        /// set.
        /// </summary>
        protected MTP_RESPONSECODE GetObjectPropDesc(MTP_OBJECTPROPCODE PropertyCode, MTP_FORMATCODE FormatCode,
                                          out IMtpObjectPropDesc PropDesc)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            PropDesc = null;
            try
            {
                m_pMTP.GetObjectPropDesc(PropertyCode, FormatCode, ref PropDesc, ref eResponseCode);
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectPropDesc returned " + eResponseCode);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                    goto CleanUp;
            }

            if (null == PropDesc)
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectPropDesc returned Object Property Description as 'null'. Operation failed.");
                eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            }
            else
                Shell.Log(m_uShellLogLevel, "\nGetObjectPropDesc success.");

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Reads an object property's default value for a format from its description; a failure
        /// reading the value is only logged, so OK can come back with DefPropVal null.
        /// </summary>
        protected MTP_RESPONSECODE GetObjectDefaultValue(MTP_OBJECTPROPCODE PropertyCode, MTP_FORMATCODE FormatCode,
                            out object DefPropVal)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            IMtpObjectPropDesc PropDesc = null;
            DefPropVal = null;

            eResponseCode = GetObjectPropDesc(PropertyCode, FormatCode, out PropDesc);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                goto CleanUp;

            try
            {
                DefPropVal = PropDesc.GetDefaultValue();
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetDefaultValue Failed to get Default value for " + PropertyCode + FormatCode);
            }

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Picks uNumSamples of an object property's supported values with the same rules and fixed
        /// seed as the device-property sampler: zero samples is INVALIDRESPONSECODE, uint.MaxValue
        /// or too many samples returns every value, one sample returns the last value, and
        /// otherwise first and last are kept with random distinct values between.
        /// </summary>
        protected MTP_RESPONSECODE GetObjectSupportedPropValues(MTP_OBJECTPROPCODE PropertyCode, MTP_FORMATCODE FormatCode,
                                                                uint ObjectHandle, UInt32 uNumSamples, out Object[] PropValues)
        {
            Object[] TmpPropValues = null;
            UInt32 uiNumValues = 0;
            PropValues = null;
            MTP_RESPONSECODE eResponse = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            if (0 == uNumSamples)
                goto CleanUp;

            eResponse = GetObjectSupportedPropValues(PropertyCode, FormatCode, ObjectHandle, out TmpPropValues);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponse)
                goto CleanUp;

            // Here a null or empty list returns the inner response, which is OK, with PropValues
            // null, so callers check the array as well as the response.
            if (null == TmpPropValues || TmpPropValues.Length == 0)
            {
                Shell.Log(m_uShellLogLevel, "\nNo supported Values are available for this property " + PropertyCode);
                goto CleanUp;
            }

            Shell.Log(m_uShellLogLevel, "\nNum values = " + TmpPropValues.Length);
            uiNumValues = uNumSamples;
            // As in the device-property sampler, a request equal to the number of values takes the
            // sampling branch and still returns every value, with the middle ones in random order.
            if ((uint.MaxValue == uNumSamples) || (uNumSamples > (uint)TmpPropValues.Length))
            {
                uiNumValues = (uint)TmpPropValues.Length;
                PropValues = new Object[uiNumValues];
                for (uint ui = 0; ui < uiNumValues; ui++)
                    PropValues[ui] = TmpPropValues[ui];
            }
            else
            {
                ArrayList IndexArray = new ArrayList();
                int Index = 0;
                System.Random rand = new System.Random(1);
                PropValues = new Object[uiNumValues];

                //Handle case where the number of samples is just 1.
                if (1 == uiNumValues)
                {
                    PropValues[0] = TmpPropValues[TmpPropValues.Length - 1];
                    eResponse = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                    goto CleanUp;
                }

                //First and last index should always be included.
                PropValues[0] = TmpPropValues[0];
                PropValues[uiNumValues - 1] = TmpPropValues[TmpPropValues.Length - 1];
                IndexArray.Add(0);
                IndexArray.Add(TmpPropValues.Length - 1);

                // Each middle slot probes upward from a random index past taken ones, wrapping to
                // 1; since 0 and Length − 1 are taken from the start, the probe never picks them
                // again.
                for (uint i = 1; i < uiNumValues - 1; i++)
                {
                    Index = rand.Next(TmpPropValues.Length);
                    while (true)
                    {
                        if (-1 == IndexArray.IndexOf(Index))
                        {
                            IndexArray.Add(Index);
                            break;
                        }
                        Index++;

                        //Avoid 0 and Length-1 because they are always inluded.
                        if (Index >= TmpPropValues.Length)
                            Index = 1;
                    }
                    PropValues[i] = TmpPropValues[Index];
                }
            }
            eResponse = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
        CleanUp:
            return eResponse;
        }
        /// <summary>
        /// Builds the list of values an object property supports for a format, reading the data
        /// type first and then the description, each from its own description fetch. Enumeration
        /// and numeric range forms work as for device properties; a range of data type 0xFFFF is
        /// refused; no form reads the property's value from the object ObjectHandle;
        /// object-reference forms and form 0xFF give an empty list with OK; anything else is
        /// INVALIDRESPONSECODE.
        /// </summary>
        protected MTP_RESPONSECODE GetObjectSupportedPropValues(MTP_OBJECTPROPCODE PropertyCode, MTP_FORMATCODE FormatCode,
                                                    uint ObjectHandle, out Object[] PropValues)
        {
            MTP_FORMFLAGS Form = 0;
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            IMtpObjectPropDesc PropDesc = null;
            int NumValues = 0;
            PropValues = null;

            MTP_DATATYPE DataType = 0;
            // Any failure reading the data type is reported as INVALIDRESPONSECODE whatever the
            // device said.
            eResponseCode = GetObjectDataType(PropertyCode, FormatCode, out DataType);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nGetDataType failed");
                eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                goto CleanUp;
            }
            Shell.Log(m_uShellLogLevel, "\nDatatype " + DataType.ToString());
            eResponseCode = GetObjectPropDesc(PropertyCode, FormatCode, out PropDesc);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                goto CleanUp;

            try
            {
                Form = PropDesc.GetFormFlag();
                Shell.Log(m_uShellLogLevel, "\nProperty desc form " + Form);
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetFormFlag failed.");
                goto CleanUp;
            }
            // The enumeration branch reads the native list the same way as the device-property
            // branch; a failure there is only logged, so OK can come back with PropValues null.
            if (MTP_FORMFLAGS.MTP_FORMFLAGS_ENUM == Form)
            {
                try
                {
                    IntPtr pEnums = Marshal.AllocHGlobal(IntPtr.Size);
                    PropDesc.GetEnumValues(ref NumValues, pEnums);
                    IntPtr Address = Marshal.ReadIntPtr(pEnums);
                    PropValues = Marshal.GetObjectsForNativeVariants(Address, NumValues);
                    Shell.Log(m_uShellLogLevel, "\nObject Property " + PropertyCode + " is of type " + Form);
                    Shell.Log(m_uShellLogLevel, "\nObject Property Values Supported: ");
                    foreach (object PropVal in PropValues)
                        Shell.Log(m_uShellLogLevel, PropVal.ToString());
                }
                catch
                {
                    Shell.Log(m_uShellLogLevel, "\nGetEnumValues failed.");
                }
            }
            else if (MTP_FORMFLAGS.MTP_FORMFLAGS_RANGE == Form)
            {
                Object MinVal = null, MaxVal = null, StepVal = null;

                //Code to get the Range of values
                try
                {
                    PropDesc.GetRangeInfo(ref MinVal, ref MaxVal, ref StepVal);
                }
                catch
                {
                    Shell.Log(m_uShellLogLevel, "\nGetRangeInfo failed.");
                    goto CleanUp;
                }
                if (null == MinVal || null == MaxVal || null == StepVal)
                {
                    Shell.Log(m_uShellLogLevel, "\nInvalid Range values");
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                    goto CleanUp;
                }
                else if (0xFFFF == (int)DataType)
                {
                    // Unlike device properties, no string range is parsed for object properties; a
                    // range of this data type is refused.
                    Shell.Log(m_uShellLogLevel, "\nProperty " + PropertyCode + " supports Datatype " + DataType + "It Form flag is " + Form + ". Unable to process further to get the supported values");
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                    goto CleanUp;
                }
                Int64 RangeMinVal = 0, RangeMaxVal = 0, RangeStepVal = 0, NumEnums = 0;
                RangeMinVal = Convert.ToInt64(MinVal);
                Shell.Log(m_uShellLogLevel, "\nRangeMinVal {0}" + RangeMinVal);
                RangeMaxVal = Convert.ToInt64(MaxVal);
                Shell.Log(m_uShellLogLevel, "\nRangeMaxVal {0}" + RangeMaxVal);
                RangeStepVal = Convert.ToInt64(StepVal);
                Shell.Log(m_uShellLogLevel, "\nRangeStepVal {0}" + RangeStepVal);

                // For example, min 1, max 9, step 2 gives (9 − 1) / 2 + 1 = 5 values 1, 3, 5, 7,
                // 9, each converted back to the type of MinVal.
                NumEnums = ((RangeMaxVal - RangeMinVal) / RangeStepVal) + 1;
                PropValues = new Object[NumEnums];

                System.Type T = MinVal.GetType();
                for (Int64 i = RangeMinVal; i <= RangeMaxVal; i += RangeStepVal)
                    PropValues[NumValues++] = Convert.ChangeType(i, T);

                Shell.Log(m_uShellLogLevel, "\nObject Property " + PropertyCode + " is of type " + Form.ToString());
                Shell.Log(m_uShellLogLevel, "\nObject Property Supports: Min Value : " + MinVal.ToString() + "and Max Value : "
                                            + MaxVal.ToString() + " with Step value : " + StepVal.ToString());
            }
            else if (MTP_FORMFLAGS.MTP_FORMFLAGS_NONE == Form)
            {
                switch (DataType)
                {
                    case MTP_DATATYPE.MTP_DATATYPE_AUINT8:
                    case MTP_DATATYPE.MTP_DATATYPE_AINT8:
                    case MTP_DATATYPE.MTP_DATATYPE_AUINT16:
                    case MTP_DATATYPE.MTP_DATATYPE_AINT16:
                    case MTP_DATATYPE.MTP_DATATYPE_AUINT32:
                    case MTP_DATATYPE.MTP_DATATYPE_AINT32:
                        eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                        Shell.Log(m_uShellLogLevel, "\nFailed to get the Supported values");
                        break;
                    default:
                        try
                        {
                            PropValues = new Object[1];
                            // The value is read from the object ObjectHandle, using the property
                            // code taken from the description, so the result depends on that
                            // object and not on the format alone; its response becomes the
                            // method's response.
                            eResponseCode = GetObjectPropValue(PropDesc.GetPropCode(), ObjectHandle, DataType, out PropValues[0]);
                        }
                        catch
                        {
                            eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                            Shell.Log(m_uShellLogLevel, "\nFailed to get supported values");
                        }
                        break;
                }
            }
            else if (MTP_FORMFLAGS.MTP_FORMFLAGS_NONE_OBJREFERENCE == Form)
            {
                // Object-reference forms give an empty list with OK, so callers can iterate it and
                // find nothing to test.
                PropValues = new Object[0];
                eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
            }
            else if ((MTP_FORMFLAGS.MTP_FORMFLAGS_ENUM_OBJREFERENCE == Form) ||
                     (MTP_FORMFLAGS.MTP_FORMFLAGS_RANGE_OBJREFERENCE == Form) ||
                     (MTP_FORMFLAGS.MTP_FORMFLAGS_RANGE_OBJREFERENCEMASK == Form) ||
                     (0xFF == (int)Form))
            {
                // These forms, and a raw form value of 0xFF, are treated like the plain
                // object-reference form: an empty list with OK.
                PropValues = new Object[0];
                eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
            }
            else
            {
                eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                Shell.Log(m_uShellLogLevel, "\n" + PropertyCode + " supports FormFlag: " + Form + " but it is not defined");
                goto CleanUp;
            }

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Reads one object's property value; DataType tells the client how to decode it. A thrown
        /// call leaves PropValue null.
        /// </summary>
        protected MTP_RESPONSECODE GetObjectPropValue(MTP_OBJECTPROPCODE PropertyCode, uint uObjectHandle,
                                       MTP_DATATYPE DataType, out Object PropValue)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            PropValue = null;
            try
            {
                m_pMTP.GetObjectPropValue(uObjectHandle, PropertyCode, DataType, ref PropValue, ref eResponseCode);
                Shell.Log(m_uShellLogLevel, "\nGetObjectPropValue succeeded.");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectPropValue failed to  get value for property : " + PropertyCode);
                Shell.Log(m_uShellLogLevel, "\nReturned Response : " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Fetches the object property's description for the format and stores in CurPropVal what
        /// the description's GetPropCode returns. The return is the description's response; a
        /// failure reading from the description is only logged.
        /// </summary>
        protected MTP_RESPONSECODE GetCurrentObjectValue(MTP_OBJECTPROPCODE PropertyCode, MTP_FORMATCODE FormatCode,
                                     out object CurPropVal)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            IMtpObjectPropDesc PropDesc = null;
            CurPropVal = null;

            eResponseCode = GetObjectPropDesc(PropertyCode, FormatCode, out PropDesc);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                goto CleanUp;

            try
            {
                CurPropVal = PropDesc.GetPropCode();
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetCurrentPropValue Failed to get current value for " + PropertyCode);
            }

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Returns the object's property to its default on the device and returns the device's
        /// response.
        /// </summary>
        protected MTP_RESPONSECODE ResetObjectPropValue(MTP_OBJECTPROPCODE PropertyCode, uint ObjectHandle)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;

            try
            {
                m_pMTP.ResetObjectPropValue(ObjectHandle, PropertyCode, ref eResponseCode);
                Shell.Log(m_uShellLogLevel, "\nResetObjectPropValue succeeded.");
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nResetObjectPropValue failed to set value for property : " + PropertyCode);
                Shell.Log(m_uShellLogLevel, "\nReturned Response : " + eResponseCode);
            }
            return eResponseCode;
        }
        /// <summary>
        /// Sets one object's property value. A null value is refused without a call and returns
        /// INVALIDRESPONSECODE. The value is passed by reference, so the client may replace the
        /// caller's object.
        /// </summary>
        protected MTP_RESPONSECODE SetObjectPropValue(MTP_OBJECTPROPCODE PropertyCode, uint uObjectHandle,
                                                      ref Object pNewPropValue)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            if (null == pNewPropValue)
                Shell.Log(m_uShellLogLevel, "\nNewPropValue object is passed as null to SetObjectPropValue");
            else
            {
                try
                {
                    m_pMTP.SetObjectPropValue(uObjectHandle, PropertyCode, ref pNewPropValue, ref eResponseCode);
                    Shell.Log(m_uShellLogLevel, "\nSetObjectPropValue successfully set the value " + pNewPropValue + " for property : " + PropertyCode);
                }
                catch
                {
                    Shell.Log(m_uShellLogLevel, "\nSetObjectPropValue failed to set value " + pNewPropValue + " for property : " + PropertyCode);
                    Shell.Log(m_uShellLogLevel, "\nReturned Response : " + eResponseCode);
                }
            }
            return eResponseCode;
        }
        /// <summary>
        /// Sets uObjectCount references on the object; pReferences is passed by reference as the
        /// first of the handles, so callers pass the first element of an array holding at least
        /// that many. The device's response is returned whether it is OK or not.
        /// </summary>
        protected MTP_RESPONSECODE SetObjectReferences(uint uObjectHandle, uint uObjectCount, ref uint pReferences)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.SetObjectReferences(uObjectHandle, uObjectCount, ref pReferences, ref eResponseCode);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(m_uShellLogLevel, "\nGet Object Reference Failed");
                    goto CleanUp;
                }
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGet Object References Failed");
            }
        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Sets uPropListCount property values described starting at PropValuesList. When the
        /// device refuses one, uFailedPropIndex is the index the client reports for it; it stays 0
        /// when the call throws.
        /// </summary>
        protected MTP_RESPONSECODE SetObjectPropList(uint uPropListCount, out uint uFailedPropIndex, MTP_PROPLIST_ITEM PropValuesList)
        {
            uFailedPropIndex = 0;
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.SetObjectPropList(uPropListCount, ref PropValuesList, ref uFailedPropIndex, ref eResponseCode);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(m_uShellLogLevel, "\nSet Object Prop List Failed and ResponseCode is: " + eResponseCode);
                    goto CleanUp;
                }
            }
            catch (Exception Ex)
            {
                Shell.Log(m_uShellLogLevel, "\nSet Object Prop List Failed with Exception: " + Ex.Message);
            }
        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Creates an object from a property list instead of an object info. The object size is
        /// passed as a 64-bit value; the device reports the new object's storage, parent and
        /// handle, and the index of a refused property, in the out values, which all stay 0 when
        /// the call throws.
        /// </summary>
        protected MTP_RESPONSECODE SendObjectPropList(uint uStorageID, uint uParentHandle,
            MTP_FORMATCODE FormatCode, UInt64 luObjectSize, uint uCount,
            out uint uFailedPropIndex, ref MTP_PROPLIST_ITEM PropValuesList,
            out uint uResultStorageID, out uint uResultParentHandle, out uint uObjectHandle)
        {
            uFailedPropIndex = 0;
            uResultStorageID = 0;
            uResultParentHandle = 0;
            uObjectHandle = 0;
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.SendObjectPropList(uStorageID, uParentHandle, FormatCode,
                    luObjectSize, uCount, ref PropValuesList, ref uResultStorageID,
                    ref uResultParentHandle, ref uObjectHandle, ref uFailedPropIndex, ref eResponseCode);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                {
                    Shell.Log(m_uShellLogLevel, "\nSet Object Prop List Failed and ResponseCode is: " + eResponseCode);
                    goto CleanUp;
                }
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nSet Object Prop List Failed");
            }
        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Fetches the interdependent property descriptions for a format and their count. An
        /// exception returns INVALIDRESPONSECODE with PropConfig null and the count 0; a non-OK
        /// response is logged and returned as it is.
        /// </summary>
        protected MTP_RESPONSECODE GetInterdependentPropDesc(MTP_FORMATCODE FormatCode,
            out IEnumMtpPropConfig PropConfig, out uint uConfigCount)
        {
            uConfigCount = 0;
            PropConfig = null;
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            try
            {
                m_pMTP.GetInterdependentPropDesc(FormatCode, ref PropConfig, ref uConfigCount, ref eResponseCode);
            }
            catch (Exception ex)
            {
                Shell.Log(m_uShellLogLevel, "\nGet Interdependent Prop Desc Failed and Exception is: " + ex.Message);
                goto CleanUp;
            }
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nGet Interdependent Prop Desc Failed");
            }
        CleanUp:
            return eResponseCode;
        }

        /// <summary>
        /// Finds a property of the format that can be set: true with the first property whose
        /// description comes back OK with read-write access. False when the list cannot be read,
        /// when no property qualifies, or when a description call throws, since that stops the
        /// search.
        /// </summary>
        protected bool GetAObjectPropWithSetAttrib(MTP_FORMATCODE FormatCode, out MTP_OBJECTPROPCODE TestProperty)
        {
            bool bRetVal = false;
            MTP_RESPONSECODE res = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            TestProperty = MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_UNDEFINED;

            // get the object properties supported for the object format code
            MTP_OBJECTPROPCODE[] PropertyList = null;
            res = this.GetObjectPropsSupported(FormatCode, out PropertyList);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != res)
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectPropsSupported failed. Response code returned: " + res);
            }
            else
            {
                foreach (MTP_OBJECTPROPCODE TProperty in PropertyList)
                {
                    // find the properties which supports set attribute
                    IMtpObjectPropDesc ObjPropDesc = null;
                    try
                    {
                        // The response variable is shared across the loop, so each description
                        // call overwrites the previous property's result before it is checked.
                        m_pMTP.GetObjectPropDesc(TProperty, FormatCode, ref ObjPropDesc, ref res);
                    }
                    catch
                    {
                        Shell.Log(m_uShellLogLevel, "\nGetObjectPropDesc failed. Response code returned: " + res);
                        break;
                    }

                    if ((MTP_RESPONSECODE.MTP_RESPONSECODE_OK == res) &&
                        (MTP_PROPGETSET.MTP_PROPGETSET_READWRITE == ObjPropDesc.GetAccessRights()))
                    {
                        TestProperty = TProperty;
                        bRetVal = true;
                        break;
                    }
                }
            }
            return bRetVal;
        }
        /// <summary>
        /// Finds a read-only property of the format: true with the first property whose description
        /// reports read-only access. False when the list cannot be read, when no property
        /// qualifies, or when a description call throws, since that stops the search.
        /// </summary>
        protected bool GetAObjectPropWithGetAttrib(MTP_FORMATCODE FormatCode, out MTP_OBJECTPROPCODE TestProperty)
        {
            bool bRetVal = false;
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            TestProperty = MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_UNDEFINED;

            // get the object properties supported for the object format code
            MTP_OBJECTPROPCODE[] PropertyList = null;
            eResponseCode = this.GetObjectPropsSupported(FormatCode, out PropertyList);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectPropsSupported failed. Response code returned: " + eResponseCode);
            }
            else
            {
                foreach (MTP_OBJECTPROPCODE TProperty in PropertyList)
                {
                    // find the properties which supports get attribute only
                    IMtpObjectPropDesc ObjPropDesc = null;
                    try
                    {
                        m_pMTP.GetObjectPropDesc(TProperty, FormatCode, ref ObjPropDesc, ref eResponseCode);
                        Shell.Log(m_uShellLogLevel, "\nGetObjectPropDesc success.");
                    }
                    catch
                    {
                        Shell.Log(m_uShellLogLevel, "\nGetObjectPropDesc failed. Response code returned: " + eResponseCode);
                        break;
                    }

                    if (MTP_PROPGETSET.MTP_PROPGETSET_READONLY == ObjPropDesc.GetAccessRights())
                    {
                        TestProperty = TProperty;
                        bRetVal = true;
                        break;
                    }
                }
            }
            return bRetVal;
        }
        /// <summary>
        /// Finds an object property code that is not in SupportedObjectPropCode: the first named
        /// value of the code enum, in the enum's own order, that is absent from the list and
        /// greater than UNDEFINED. A null list returns INVALIDRESPONSECODE. For example, with enum
        /// values UNDEFINED, A, B, C in that order and a list {A, C}, the result is B.
        /// </summary>
        protected MTP_RESPONSECODE GetUnSupportedObjectPropCode(MTP_OBJECTPROPCODE[] SupportedObjectPropCode,
                                                        out MTP_OBJECTPROPCODE ObjectPropCode)
        {
            MTP_RESPONSECODE eRetStatus = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            ObjectPropCode = MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_UNDEFINED;
            try
            {
                if (null != SupportedObjectPropCode)
                {
                    // The binary search below needs a sorted list, so the caller's array is sorted
                    // in place and stays sorted after the call.
                    Array.Sort(SupportedObjectPropCode);

                    MTP_OBJECTPROPCODE uuCode = 0;
                    // The enum's values come back ordered by their numeric value, so the first
                    // unsupported code found is the lowest one.
                    Array AllValues = Enum.GetValues(uuCode.GetType());

                    foreach (object uuCodeObj in AllValues)
                    {
                        // The greater-than test skips UNDEFINED and any value ordered below it, so
                        // they are never offered as unsupported codes.
                        if (Array.BinarySearch(SupportedObjectPropCode, uuCodeObj) < 0)
                            if ((MTP_OBJECTPROPCODE)uuCodeObj > MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_UNDEFINED)
                            {
                                Shell.Log(m_uShellLogLevel, "\nObtained an unsupported format code.");
                                ObjectPropCode = (MTP_OBJECTPROPCODE)uuCodeObj;
                                eRetStatus = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                                break;
                            }
                    }
                }
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetUnSupportedObjectPropCode() failed.");
            }
            return eRetStatus;
        }
        /// <summary>
        /// Passes straight to Shell with the caller's level, unlike the wrappers, which all log at
        /// m_uShellLogLevel.
        /// </summary>
        protected void Log(uint uLevel, string szText)
        {
            Shell.Log(uLevel, szText);
        }
        /// <summary>
        /// Lists the storages of the device. As with storage details, an OK response without a
        /// list is reported as invalid, so OK always comes with an array.
        /// </summary>
        protected MTP_RESPONSECODE GetStorageIDs(out uint[] uStorageIDs)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            uStorageIDs = null;
            try
            {
                m_pMTP.GetStorageIDs(ref uStorageIDs, ref eResponseCode);
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetStorageIDs failed. Response code returned: " + eResponseCode);
                goto CleanUp;
            }

            // An empty array is not null, so a device with no storages returns OK with a
            // zero-length list.
            if (null == uStorageIDs)
            {
                if (eResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            }
            else
                Shell.Log(m_uShellLogLevel, "\nGetStorageIDs returned " + uStorageIDs.Length + " storage(s)");

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Lists the objects of a storage, filtered by format and parent as the device applies
        /// them. uNumObjectHandles is the length of the list; OK always comes with an array.
        /// </summary>
        protected MTP_RESPONSECODE GetObjectHandles(uint uStorageID, MTP_FORMATCODE FormatCode, uint uParentHandle,
                                    out uint uNumObjectHandles, out uint[] uObjectHandles, bool bLogSuccess)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            uNumObjectHandles = 0;
            uObjectHandles = null;
            try
            {
                m_pMTP.GetObjectHandles(uStorageID, FormatCode, uParentHandle, ref uObjectHandles, ref eResponseCode);
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectHandles failed. Response code returned: " + eResponseCode);
                goto CleanUp;
            }

            // An empty array is not null, so no matching objects gives OK with a count of 0 and a
            // zero-length list.
            if (null == uObjectHandles)
            {
                if (eResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            }
            else
            {
                uNumObjectHandles = (uint)uObjectHandles.Length;
                if (bLogSuccess)
                    Shell.Log(m_uShellLogLevel, "\nGetObjectHandles in Store " + uStorageID + " returned " + uNumObjectHandles + " object handles");
            }

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Reads one code list of the device info: "Operation", "Event", "Property",
        /// "CaptureFormat" or "UnderstoodFormat". As in DisplayDevCapabilities, the device writes
        /// into a 4-byte block the 32-bit address of iNumCaps 4-byte codes. The device info is read
        /// from the device only when m_pDeviceInfo is not yet held.
        /// </summary>
        private MTP_RESPONSECODE GetDevCapabilities(string szString, out int[] iDevCaps)
        {
            // Starts as OK so that, with device info already held, the method goes straight to
            // reading the list.
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
            Int32 iNumDevCaps = 0;
            IntPtr DevCapsBuffer = IntPtr.Zero;
            iDevCaps = null;

            if (null == m_pDeviceInfo)
            {
                eResponseCode = GetDeviceInfo();
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                    goto CleanUp;
                // GetDeviceInfo can report OK without filling the field; that case is reported as
                // INVALIDRESPONSECODE.
                if (null == m_pDeviceInfo)
                {
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                    goto CleanUp;
                }
            }

            try
            {
                DevCapsBuffer = Marshal.AllocHGlobal(4);
                // Any name other than the four matched here, including "UnderstoodFormat", reads
                // the object formats list.
                switch (szString)
                {
                    case "Operation":
                        m_pDeviceInfo.GetSupportedOps(ref iNumDevCaps, DevCapsBuffer);
                        break;
                    case "Event":
                        m_pDeviceInfo.GetSupportedEvents(ref iNumDevCaps, DevCapsBuffer);
                        break;
                    case "Property":
                        m_pDeviceInfo.GetSupportedProps(ref iNumDevCaps, DevCapsBuffer);
                        break;
                    case "CaptureFormat":
                        m_pDeviceInfo.GetSupportedCaptureFmts(ref iNumDevCaps, DevCapsBuffer);
                        break;
                    default:
                        m_pDeviceInfo.GetSupportedObjectFmts(ref iNumDevCaps, DevCapsBuffer);
                        break;
                }

                // A count of zero gives an empty array with OK, and the address block is not read.
                iDevCaps = new int[iNumDevCaps];
                if (iNumDevCaps > 0)
                {
                    // The 32-bit address is widened through uint so that an address with its top
                    // bit set stays positive; 0x80000000 becomes 2147483648, not a negative
                    // number.
                    IntPtr pCodes = new IntPtr((long)(uint)Marshal.ReadInt32(DevCapsBuffer));
                    // Codes are 4 bytes apart, so code i is read at byte offset 4 × i from the
                    // address.
                    for (Int32 iIndex = 0; iIndex < iNumDevCaps; iIndex++)
                        iDevCaps[iIndex] = Marshal.ReadInt32(pCodes, 4 * iIndex);
                }
            }
            catch (Exception Ex)
            {
                Shell.Log(m_uShellLogLevel, "\nFailed to read the supported " + szString + " codes. Exception: " + Ex.Message);
                // Any failure while reading the list drops the partial array, so callers get
                // either a complete list or null.
                iDevCaps = null;
                eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            }
            finally
            {
                // Runs on every path through the try block; the early exits above jump before the
                // block is allocated, and freeing IntPtr.Zero does nothing.
                Marshal.FreeHGlobal(DevCapsBuffer);
            }

        CleanUp:
            return eResponseCode;
        }
        // The device info's codes of one kind (szString as GetDevCapabilities takes it) as the
        // enum of that kind; the count is logged as szKind.
        private MTP_RESPONSECODE GetDevCapabilities<TCode>(string szString, string szKind, out TCode[] Codes)
        {
            int[] iDevCaps = null;
            Codes = null;
            MTP_RESPONSECODE eResponseCode = GetDevCapabilities(szString, out iDevCaps);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == eResponseCode)
            {
                // Enum.ToObject accepts numbers with no named member, so codes the enum does not
                // name are kept as unnamed values rather than dropped.
                Codes = Array.ConvertAll(iDevCaps, iCode => (TCode)Enum.ToObject(typeof(TCode), iCode));
                Shell.Log(m_uShellLogLevel, "\nDevice supports " + Codes.Length + " " + szKind);
            }
            return eResponseCode;
        }
        protected MTP_RESPONSECODE EnumerateObjectFormats(out MTP_FORMATCODE[] FormatCodes)
        {
            // "UnderstoodFormat" matches none of the named cases in GetDevCapabilities and reaches
            // its default, the object formats list.
            return GetDevCapabilities("UnderstoodFormat", "object formats", out FormatCodes);
        }
        protected MTP_RESPONSECODE GetSupportedCaptureFmts(out MTP_FORMATCODE[] CaptureFormats)
        {
            // Lists the formats the device can capture into, from the cached device info.
            return GetDevCapabilities("CaptureFormat", "capture formats", out CaptureFormats);
        }
        protected MTP_RESPONSECODE EnumerateProperties(out MTP_DEVICEPROPCODE[] PropCodes)
        {
            // Lists the device properties the device info names, from the cached device info.
            return GetDevCapabilities("Property", "device properties", out PropCodes);
        }
        /// <summary>
        /// Returns OK when the device info lists the code, and INVALIDPARAMETER when it does not,
        /// as IsSetSupported does for a property that cannot be set. A failed device info read
        /// returns its response.
        /// </summary>
        private MTP_RESPONSECODE IsCodeSupported(string szString, int iCode, string szCode)
        {
            int[] iDevCaps = null;
            MTP_RESPONSECODE eResponseCode = GetDevCapabilities(szString, out iDevCaps);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                Shell.Log(m_uShellLogLevel, "\nCould not read the device's supported " + szString + " codes. Response code returned: " + eResponseCode);
            else if (-1 == Array.IndexOf(iDevCaps, iCode))
            {
                // A code absent from the device's list turns an OK read into INVALIDPARAMETER.
                Shell.Log(m_uShellLogLevel, "\n" + szCode + " is not supported by the device");
                eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDPARAMETER;
            }
            return eResponseCode;
        }
        protected MTP_RESPONSECODE IsOperationSupported(MTP_OPCODE OpCode)
        {
            // Checks the opcode against the operations listed in the device info.
            return IsCodeSupported("Operation", (int)OpCode, OpCode.ToString());
        }
        protected MTP_RESPONSECODE IsEventSupported(MTP_EVENTCODE EventCode)
        {
            // Checks the event code against the events listed in the device info.
            return IsCodeSupported("Event", (int)EventCode, EventCode.ToString());
        }
        protected MTP_RESPONSECODE IsPropertySupported(MTP_DEVICEPROPCODE PropCode)
        {
            // Checks the property code against the device properties listed in the device info.
            return IsCodeSupported("Property", (int)PropCode, PropCode.ToString());
        }
        /// <summary>
        /// As with the other lists, an OK response without the property codes is reported as
        /// invalid.
        /// </summary>
        protected MTP_RESPONSECODE GetObjectPropsSupported(MTP_FORMATCODE FormatCode, out MTP_OBJECTPROPCODE[] PropCodes)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            PropCodes = null;
            try
            {
                m_pMTP.GetObjectPropsSupported(FormatCode, ref PropCodes, ref eResponseCode);
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectPropsSupported failed for format " + FormatCode + ". Response code returned: " + eResponseCode);
                goto CleanUp;
            }

            // An empty array is not null, so a format with no properties gives OK with a
            // zero-length list.
            if (null == PropCodes)
            {
                if (eResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            }
            else
                Shell.Log(m_uShellLogLevel, "\nGetObjectPropsSupported returned " + PropCodes.Length + " properties for format " + FormatCode);

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Fetches the handles the object refers to. An OK response with no array becomes
        /// INVALIDRESPONSECODE, so OK always comes with an array, which may be empty.
        /// </summary>
        protected MTP_RESPONSECODE GetObjectReferences(uint uObjectHandle, out uint[] uReferences)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            uReferences = null;
            try
            {
                m_pMTP.GetObjectReferences(uObjectHandle, ref uReferences, ref eResponseCode);
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectReferences failed for Object(handle) " + uObjectHandle + ". Response code returned: " + eResponseCode);
                goto CleanUp;
            }

            if (null == uReferences)
            {
                if (eResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            }
            else
                Shell.Log(m_uShellLogLevel, "\nGetObjectReferences returned " + uReferences.Length + " references for Object(handle) " + uObjectHandle);

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Fetches property values for the object, filtered by format, property code, property
        /// group and depth as passed on to the client. An OK response with no array becomes
        /// INVALIDRESPONSECODE, so OK always comes with an array.
        /// </summary>
        protected MTP_RESPONSECODE GetObjectPropList(uint uObjectHandle, MTP_FORMATCODE FormatCode, MTP_OBJECTPROPCODE PropCode,
                                    MTP_PROPERTYGROUP PropGroup, uint uDepth, out MTP_PROPLIST_ITEM[] PropList)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            PropList = null;
            try
            {
                m_pMTP.GetObjectPropList(uObjectHandle, FormatCode, PropCode, PropGroup, uDepth, ref PropList, ref eResponseCode);
            }
            catch
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectPropList failed for Object(handle) " + uObjectHandle + ". Response code returned: " + eResponseCode);
                goto CleanUp;
            }

            if (null == PropList)
            {
                if (eResponseCode == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            }
            else
                Shell.Log(m_uShellLogLevel, "\nGetObjectPropList returned " + PropList.Length + " property values");

        CleanUp:
            return eResponseCode;
        }
        /// <summary>
        /// Returns the first device property whose description reports read-write access, as
        /// GetAObjectPropWithSetAttrib does for object properties.
        /// </summary>
        protected bool GetAPropertyWithSetAttrib(out MTP_DEVICEPROPCODE PropCode)
        {
            bool bRetVal = false;
            MTP_RESPONSECODE res = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            MTP_DEVICEPROPCODE[] PropertyList = null;
            PropCode = MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_UNDEFINED;

            // The property list comes from the cached device info, read from the device on first
            // use.
            res = EnumerateProperties(out PropertyList);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != res)
            {
                Shell.Log(m_uShellLogLevel, "\nEnumerateProperties failed. Response code returned: " + res);
                goto CleanUp;
            }

            // The first description call that throws stops the search, and the method then returns
            // false even if later properties could be set.
            foreach (MTP_DEVICEPROPCODE TProperty in PropertyList)
            {
                IMtpDevicePropDesc PropDesc = null;
                try
                {
                    m_pMTP.GetDevicePropDesc(TProperty, ref PropDesc, ref res);
                }
                catch
                {
                    Shell.Log(m_uShellLogLevel, "\nGetDevicePropDesc failed. Response code returned: " + res);
                    break;
                }

                if ((MTP_RESPONSECODE.MTP_RESPONSECODE_OK == res) && (null != PropDesc) &&
                    (MTP_PROPGETSET.MTP_PROPGETSET_READWRITE == PropDesc.GetAccessRights()))
                {
                    PropCode = TProperty;
                    bRetVal = true;
                    break;
                }
            }

        CleanUp:
            return bRetVal;
        }
        /// <summary>
        /// Returns OK with the first device property whose description reports read-only access.
        /// With none, the response is invalid.
        /// </summary>
        protected MTP_RESPONSECODE GetAPropertyWithGetAttrib(out MTP_DEVICEPROPCODE PropCode)
        {
            MTP_RESPONSECODE eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            MTP_DEVICEPROPCODE[] PropertyList = null;
            PropCode = MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_UNDEFINED;

            eResponseCode = EnumerateProperties(out PropertyList);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nEnumerateProperties failed. Response code returned: " + eResponseCode);
                goto CleanUp;
            }

            // Reset after a successful listing so that an empty list, or one with no read-only
            // property, returns INVALIDRESPONSECODE.
            eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
            foreach (MTP_DEVICEPROPCODE TProperty in PropertyList)
            {
                IMtpDevicePropDesc PropDesc = null;
                MTP_RESPONSECODE res = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDRESPONSECODE;
                try
                {
                    m_pMTP.GetDevicePropDesc(TProperty, ref PropDesc, ref res);
                }
                catch
                {
                    Shell.Log(m_uShellLogLevel, "\nGetDevicePropDesc failed. Response code returned: " + res);
                    break;
                }

                if ((MTP_RESPONSECODE.MTP_RESPONSECODE_OK == res) && (null != PropDesc) &&
                    (MTP_PROPGETSET.MTP_PROPGETSET_READONLY == PropDesc.GetAccessRights()))
                {
                    PropCode = TProperty;
                    eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                    break;
                }
            }
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != eResponseCode)
                Shell.Log(m_uShellLogLevel, "\nNo device property with GET attribute only was found.");

        CleanUp:
            return eResponseCode;
        }
    }
}
