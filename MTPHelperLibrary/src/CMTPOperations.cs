/*
 * Gives MTP device tests a set of helpers built on calls that come from CMTPBase, such as
 * GetObjectHandles, GetObjectInfo, SendObjectInfo/SendObject, the capture operations and the
 * storage queries. A test calls StartMTPDevice first: it creates m_pMTP, opens the device with
 * this object as the event sink, and records the event code and handler the test waits on. From
 * then on EventCallback runs the handler for that code and signals m_EventOccurred when the
 * handler returns S_OK, and it signals m_CaptureCompleteEvent for every capture-complete event.
 * The helpers list, fetch, add, capture, free space or produce invalid codes and handles, and most
 * return an MTP response code while logging through Shell. Adding objects prefers capture for
 * capture formats and falls back to SendObject, and some enumeration helpers add objects
 * themselves when a store has none to work with.
 */
using System;
using CSShell;
using MtpLib;
using System.Collections;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace MTPHelperLibrary
{
    /// <summary>
    /// Implements IMtpEventCallback so that StartMTPDevice can pass the instance itself to Open,
    /// and the driver then delivers device events to EventCallback below.
    /// </summary>
    public class CMTPOperations : CMTPBase, IMtpEventCallback
    {
        /// <summary>
        /// Every Shell.Log call in this class passes this constant, so all of its messages go out
        /// at level 0.
        /// </summary>
        const uint m_uShellLogLevel = 0;
        /// <summary>
        /// Set by EventCallback only when the registered handler accepts the test event. Because it
        /// is an AutoResetEvent, each Set releases one waiter and the event then clears itself.
        /// </summary>
        protected System.Threading.AutoResetEvent m_EventOccurred;
        protected System.Threading.AutoResetEvent m_ObjectAddedEvent;
        /// <summary>
        /// Signalled for every capture-complete event, whether or not that code is the one the test
        /// registered, so a capture can be awaited without a handler.
        /// </summary>
        protected System.Threading.AutoResetEvent m_CaptureCompleteEvent;
        /// <summary>
        /// The handler returns an HRESULT-style value, and only S_OK counts as handling the event,
        /// which is what causes m_EventOccurred to be set.
        /// </summary>
        public delegate Int32 EVENTHANDLER(IMtpEvent Event);
        /// <summary>
        /// Declares a native entry point that fills ThumbData by reference from the given buffer,
        /// byte count and format code. SetLastError lets Marshal.GetLastWin32Error report the
        /// native error after the call.
        /// </summary>
        [DllImport("MTPUtils.dll", SetLastError = true)]
        public static extern Int32 VerifyThumb(byte[] pbBuffer, uint uBytesRead, uint uFormatCode, ref THUMBDATA ThumbData);
        /// <summary>
        /// Holds the handler for the test event code. When it is null, events carrying that code
        /// are neither passed on nor logged, and m_EventOccurred is never set for them.
        /// </summary>
        protected EVENTHANDLER m_pfnEventHandler = null;
        /// <summary>
        /// Stays UNDEFINED until StartMTPDevice succeeds. StartMTPDevice rejects UNDEFINED, so
        /// after a successful start this holds a real code that EventCallback compares against.
        /// </summary>
        protected MTP_EVENTCODE m_TestEventCode = MTP_EVENTCODE.MTP_EVENTCODE_UNDEFINED;

        /******************************************************************************
         * Constructor
         * ***************************************************************************/
        public CMTPOperations(TestShell tShell)
        {
            // Almost every method logs through Shell. The parameterless constructor below does not
            // assign it, so with that constructor Shell must be set some other way before these
            // helpers run.
            Shell = tShell;
            // All three events start non-signalled, so a waiter blocks until EventCallback sets
            // the event.
            m_EventOccurred = new System.Threading.AutoResetEvent(false);
            m_ObjectAddedEvent = new System.Threading.AutoResetEvent(false);
            m_CaptureCompleteEvent = new System.Threading.AutoResetEvent(false);
            m_ObjectAddedEvent = new System.Threading.AutoResetEvent(false);

        }

        /******************************************************************************
         * Constructor
         * ***************************************************************************/
        public CMTPOperations()
        {
            m_EventOccurred = new System.Threading.AutoResetEvent(false);
            m_ObjectAddedEvent = new System.Threading.AutoResetEvent(false);
            m_CaptureCompleteEvent = new System.Threading.AutoResetEvent(false);
            m_ObjectAddedEvent = new System.Threading.AutoResetEvent(false);
        }

        /// <summary>
        /// Asks the tester with a message box, shown by the shell window's thread while the window
        /// runs: under Mono, a box run by the test thread and the window's log hang, both waiting on
        /// the X server.
        /// </summary>
        protected DialogResult ShowMessage(string szText, string szCaption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            // Goes through the tests menu to reach the main form, whose thread is the one that
            // must own the message box.
            Form Window = Shell.GetTestsMenu().GetMainMenu().GetForm();
            // Shows the box directly when there is no form, when its handle is not yet created
            // (Invoke would throw), or when the caller is already on the form's thread
            // (InvokeRequired is false).
            if (null == Window || !Window.IsHandleCreated || !Window.InvokeRequired)
                return MessageBox.Show(szText, szCaption, Buttons, Icon);
            // Invoke blocks until the box closes on the form's thread and hands back the result as
            // an object, hence the cast. Passing Window makes the form the owner of the box.
            return (DialogResult)Window.Invoke(new Func<DialogResult>(delegate { return MessageBox.Show(Window, szText, szCaption, Buttons, Icon); }));
        }

        /******************************************************************************
        * EventCallback
        * Totally Transparent Driver 
        * Device indicates in its Standard Version EVENT descriptors
        * Only those events which are part of the standard and supported by the Device
        ******************************************************************************/
        public void EventCallback(IMtpEvent Event)
        {
            try
            {
                Int32 hr;
                // The event code is read once for the switch and read again below for the
                // comparison with the test code.
                MTP_EVENTCODE EventCode = Event.GetEventCode();
                // The switch runs before the test-code check, so a capture-complete event that is
                // also the test event both sets m_CaptureCompleteEvent and reaches the handler.
                switch ((int)EventCode)
                {
                    case (int)MTP_EVENTCODE.MTP_EVENTCODE_CAPTURECOMPLETE:
                        m_CaptureCompleteEvent.Set();
                        break;
                }

                // Only events whose code equals m_TestEventCode reach the handler. Every other
                // event is just logged. A matching event that the handler rejects with a non-S_OK
                // result is neither logged nor signalled.
                if (Event.GetEventCode() == m_TestEventCode)
                {
                    if (m_pfnEventHandler != null)
                    {
                        // The handler runs on the driver's callback thread, not on the test thread
                        // that waits on m_EventOccurred.
                        hr = m_pfnEventHandler(Event);
                        if (hr == (int)HRESULT.S_OK)
                        {
                            m_EventOccurred.Set();
                        }
                    }
                }

                else
                    Shell.Log(m_uShellLogLevel, "\nEvent : " + Event.GetEventCode().ToString() + " Occured");

            }
            catch (Exception ex)
            {
                // Exceptions from the handler or from the event object are logged and swallowed
                // here instead of propagating back into the caller of the callback. In that case
                // the waiter is not signalled.
                Shell.Log(m_uShellLogLevel, "\nException in EventCallback :Exception: " + ex.Message);
            }
        }
        /******************************************************************************
        * StartMTPDevice
        * ***************************************************************************/
        protected bool StartMTPDevice(string szPnPID, MTP_EVENTCODE EventCode, EVENTHANDLER pfnEventHandler)
        {
            // Returns false at whichever step fails first and true only after all of them succeed.
            // If a later step fails, the device can still be left open.
            bool bRetVal = false;
            // An UNDEFINED code is rejected before any device work, so m_pMTP and the recorded
            // test settings are left untouched.
            if (MTP_EVENTCODE.MTP_EVENTCODE_UNDEFINED == EventCode)
            {
                Shell.Log(m_uShellLogLevel, "\nInvalid Event code passed. ");
                return bRetVal;
            }
            try
            {
                // A fresh device object replaces any previous m_pMTP, and creating it throws when
                // the driver's class cannot be created.
                m_pMTP = new WindowsMtpClass();
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nIMtp interface Instantiation failed. Make sure MTP Driver is installed. Exception: " + e.Message);
                return bRetVal;
            }

            try
            {
                // Open registers this object as the callback, so events can start arriving right
                // away. Events that arrive before the handler and code are recorded below are
                // compared against the previous values.
                m_pMTP.Open(szPnPID, this, 0);
                // Set only after Open returns without throwing.
                m_bDeviceOpened = true;
                Shell.Log(m_uShellLogLevel, "\nDevice opened.");
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nDevice Open call failed. Exception: " + e.Message);
                return bRetVal;
            }

            try
            {
                // A null handler is allowed. It clears any earlier handler, so events with the
                // test code are neither passed on nor signalled.
                if (pfnEventHandler != null)
                    m_pfnEventHandler = new EVENTHANDLER(pfnEventHandler);
                else
                    m_pfnEventHandler = null;
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nEvent handler registration failed. Exception: " + e.Message);
                return bRetVal;
            }

            // The test code is recorded last, after the handler is in place.
            m_TestEventCode = EventCode;
            bRetVal = true;

            return bRetVal;
        }

        /******************************************************************************
         * GetDeviceInfo
         * ***************************************************************************/
        protected MTP_RESPONSECODE GetDeviceInfo(bool bLogDeviceCaps)
        {
            // The parameterless overload fetches the device info. Its response code is returned
            // unchanged whether or not anything is logged, so missing info does not turn into a
            // failure here.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            ResponseCode = GetDeviceInfo();

            //If Device Info is obtained, then log the device properties
            //If GetDevice Info operation fails obtaining device info, 
            //then still continue though Device properties are not displayed. This is not a criteria for failure of GetDeviceInfo Test.
            if (bLogDeviceCaps && (m_pDeviceInfo != null))
            {
                // The text fields are collected into one string and logged once at the end.
                string szInfo = string.Empty;

                szInfo += "  Standard version  = " + m_pDeviceInfo.GetVersion().ToString();
                szInfo += "\n";

                // Formats the ID as uppercase hex without padding, so 6 is logged as 0x6 and 255
                // as 0xFF.
                szInfo += "  Vendor ext id     = 0x" + m_pDeviceInfo.GetVendorExtId().ToString("X");
                szInfo += "\n";

                szInfo += "  Vendor ext ver    = " + m_pDeviceInfo.GetVendorExtVersion().ToString();
                szInfo += "\n";

                szInfo += "  Vendor ext desc   = " + m_pDeviceInfo.GetVendorExtDesc();
                szInfo += "\n";

                // Each DisplayDevCapabilities call logs its own code lines immediately, so in the
                // log the capability lists appear before the summary string that is written
                // further down.
                DisplayDevCapabilities("Operation");
                DisplayDevCapabilities("Event");
                DisplayDevCapabilities("Property");

                DisplayDevCapabilities("CaptureFormat");
                DisplayDevCapabilities("UnderstoodFormat");

                szInfo += "  Manufacturer      = " + m_pDeviceInfo.GetManufacturer();
                szInfo += "\n";

                szInfo += "  Model             = " + m_pDeviceInfo.GetModel();
                szInfo += "\n";

                szInfo += "  Device Version    = " + m_pDeviceInfo.GetDeviceVersion();
                szInfo += "\n";

                szInfo += "  Serial Number     = " + m_pDeviceInfo.GetSerialNumber();
                szInfo += "\n";

                // One Log call writes all the accumulated lines, each separated by a newline.
                Shell.Log(m_uShellLogLevel, szInfo);

            }
            return ResponseCode;
        }

        /******************************************************************************
         * GetAnInvalidPropertyValue
         *    Generates an invalid value for the property depending on the return type of 
         *    the property and returns it in out parameter
         * ***************************************************************************/
        protected bool GetAnInvalidPropertyValue(object[] PropValues, out object CurVal)
        {
            // Builds a value that lies outside the listed values by taking the last entry of
            // PropValues and adding one, typed by the runtime type of the first entry. For
            // example, the values {1u, 2u, 3u} give 4u. In an unchecked context the increment
            // wraps, so a byte list ending in 255 gives 0.
            bool bRetVal = false;
            int iNumValues = PropValues.Length;
            CurVal = null;
            Type ReturnType;

            // An empty list returns false with CurVal null. A null list already throws at the
            // Length read above.
            if (PropValues.Length <= 0)
                return bRetVal;

            // The type is taken from element 0, but the value is unboxed from the last element.
            // Unboxing needs the exact type, so a list that mixes types throws
            // InvalidCastException at the cast.
            ReturnType = PropValues[0].GetType();
            // The switch uses the full type name, so enums and any other types fall through to the
            // default case, which logs the type and returns false.
            switch (ReturnType.ToString())
            {
                case "System.UInt64":
                    {
                        ulong value = (ulong)PropValues[iNumValues - 1];
                        ++value;
                        CurVal = value;
                        bRetVal = true;
                        break;
                    }
                case "System.UInt32":
                    {
                        uint value = (uint)PropValues[iNumValues - 1];
                        ++value;
                        CurVal = value;
                        bRetVal = true;
                        break;
                    }
                case "System.UInt16":
                    {
                        ushort value = (ushort)PropValues[iNumValues - 1];
                        ++value;
                        CurVal = value;
                        bRetVal = true;
                        break;
                    }
                case "System.Byte":
                    {
                        byte value = (byte)PropValues[iNumValues - 1];
                        ++value;
                        CurVal = value;
                        bRetVal = true;
                        break;
                    }
                case "System.Int64":
                    {
                        long value = (long)PropValues[iNumValues - 1];
                        ++value;
                        CurVal = value;
                        bRetVal = true;
                        break;
                    }
                case "System.Int32":
                    {
                        int value = (int)PropValues[iNumValues - 1];
                        ++value;
                        CurVal = value;
                        bRetVal = true;
                        break;
                    }
                case "System.Int16":
                    {
                        short value = (short)PropValues[iNumValues - 1];
                        ++value;
                        CurVal = value;
                        bRetVal = true;
                        break;
                    }
                case "System.String":
                    {
                        // For strings the fixed text is returned no matter what PropValues holds.
                        string szBuf = "Test String";
                        CurVal = szBuf;
                        bRetVal = true;
                        break;
                    }
                default:
                    Shell.Log(m_uShellLogLevel, "\nUnsupported datatype : " + ReturnType.ToString());
                    break;

            }

            return bRetVal;
        }
        /// <summary>
        /// Uses the same steps as GetAnInvalidPropertyValue for object property values. It returns
        /// the last listed value plus one for integer types, a fixed string for strings, and false
        /// for empty lists or other types.
        /// </summary>
        protected bool GetAnInvalidObjectPropertyValue(object[] PropValues, out object CurVal)
        {
            bool bRetVal = false;
            int iNumValues = PropValues.Length;
            CurVal = null;
            Type ReturnType;

            if (PropValues.Length <= 0)
                return bRetVal;

            ReturnType = PropValues[0].GetType();
            // As in the device-property version, the type name of element 0 picks the case, and
            // the cast below unboxes the last element.
            switch (ReturnType.ToString())
            {
                case "System.UInt64":
                    {
                        ulong value = (ulong)PropValues[iNumValues - 1];
                        ++value;
                        CurVal = value;
                        bRetVal = true;
                        break;
                    }
                case "System.UInt32":
                    {
                        uint value = (uint)PropValues[iNumValues - 1];
                        ++value;
                        CurVal = value;
                        bRetVal = true;
                        break;
                    }
                case "System.UInt16":
                    {
                        ushort value = (ushort)PropValues[iNumValues - 1];
                        ++value;
                        CurVal = value;
                        bRetVal = true;
                        break;
                    }
                case "System.Byte":
                    {
                        byte value = (byte)PropValues[iNumValues - 1];
                        ++value;
                        CurVal = value;
                        bRetVal = true;
                        break;
                    }
                case "System.Int64":
                    {
                        long value = (long)PropValues[iNumValues - 1];
                        ++value;
                        CurVal = value;
                        bRetVal = true;
                        break;
                    }
                case "System.Int32":
                    {
                        int value = (int)PropValues[iNumValues - 1];
                        ++value;
                        CurVal = value;
                        bRetVal = true;
                        break;
                    }
                case "System.Int16":
                    {
                        short value = (short)PropValues[iNumValues - 1];
                        ++value;
                        CurVal = value;
                        bRetVal = true;
                        break;
                    }
                case "System.String":
                    {
                        string szBuf = "Test String";
                        CurVal = szBuf;
                        bRetVal = true;
                        break;
                    }
                default:
                    Shell.Log(m_uShellLogLevel, "\nUnsupported datatype : " + ReturnType.ToString());
                    break;

            }

            return bRetVal;
        }

        /******************************************************************************
         * EnumerateImageFormats
         *    This methods returns the image formats supported by the device
         * ***************************************************************************/
        protected MTP_RESPONSECODE EnumerateImageFormats(out MTP_FORMATCODE[] ImageFormats)
        {
            // Filters the device's supported object formats down to those the bit test below
            // treats as image formats, and keeps the device's order.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            ArrayList ImageFormatList = new ArrayList();
            MTP_FORMATCODE[] SupportedFormats = null;
            int i;

            ImageFormats = null;

            //Get the image formats supported by the device
            ResponseCode = EnumerateObjectFormats(out SupportedFormats);
            //if EnumerateObjectFormats fails, then stop this operation.
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode || null == SupportedFormats)
                return ResponseCode;

            //Check each object, whether it is a image format or not
            for (i = 0; i < SupportedFormats.Length; i++)
            {
                // A format is kept only when both bits of 0x3800 are set. For example, 0x3801 &
                // 0x3800 = 0x3800 is kept, while 0x3000 & 0x3800 = 0x3000 is dropped.
                if (0x3800 == (0x3800 & (int)SupportedFormats[i]))
                    ImageFormatList.Add(SupportedFormats[i]);
            }

            //If  image formats are found, then return the found image formats
            uint uIndex = 0;
            // When the device lists formats but none match, the result is an empty array rather
            // than null. Null is returned only when EnumerateObjectFormats fails or gives no list.
            ImageFormats = new MTP_FORMATCODE[ImageFormatList.Count];

            foreach (MTP_FORMATCODE Format in ImageFormatList)
                ImageFormats[uIndex++] = Format;

            // The code returned is the one from EnumerateObjectFormats, since the filtering itself
            // cannot fail.
            return ResponseCode;
        }
        /// <summary>
        /// Walks the storages in order, fetches every handle on each one with format 0 and parent
        /// 0, and reads each object's info to keep those whose format appears in FormatCodes. The
        /// kept handles are gathered across all storages in that order.
        /// </summary>
        protected MTP_RESPONSECODE EnumerateObjects(uint[] uStorageIDs, MTP_FORMATCODE[] FormatCodes, out uint[] uObjectHandles)
        {
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uint uNumObjects = 0;
            uint[] ObjectHandles = null;
            ArrayList TempObjectHandles = new ArrayList();
            IMtpObjectInfo pObjectInfo = null;
            uint uIndex = 0;
            //Initialize out variable, so that in case of any failure in operation the variable will be initialized
            uObjectHandles = null;

            //Get the image Objects on all the storages
            foreach (uint uStorageID in uStorageIDs)
            {
                // Format 0 and parent 0 ask for all objects on the storage, and the filtering by
                // format happens afterwards on each object's info.
                ResponseCode = GetObjectHandles(uStorageID, 0, 0, out uNumObjects, out ObjectHandles, false);
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                {
                    // A failure on any storage discards the handles gathered from earlier
                    // storages. The caller gets an empty array together with the failing code.
                    uObjectHandles = new uint[0];
                    goto EXIT;
                }
                //GET HANDLES SCENARIO- 1
                //Some Devices might return success and large no
                //of object handles with null object handle buffer when 
                // all the photo objects are deleted on the device
                //GET HANDLES SCENARION- 2
                //In some cases when the device does not support any image format 
                //the response code will be undefined and handle buffer will be null with Number of handles as 0
                if (0 == uNumObjects || null == ObjectHandles)
                {
                    // An empty storage counts as success and the walk moves on. The empty array
                    // set here is replaced by the gathered list once the loop ends.
                    ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                    uObjectHandles = new uint[0];
                    continue;
                }
                //Enumerate all objects on the storage

                Shell.Log(m_uShellLogLevel, "\nGetObjectHandles success.");
                //Based on MTP specification an application must make repeated calls as specifed by uHandles count to
                //retrieve all the object handles available under the storage
                foreach (uint uObjectHandle in ObjectHandles)
                {
                    //To filter the objects based on format, object are obtained one by one and their attributes are checked
                    ResponseCode = GetObjectInfo(uObjectHandle, out pObjectInfo, false);
                    // A failing GetObjectInfo skips the copy below, so uObjectHandles stays null,
                    // or stays the empty array if an earlier storage was empty.
                    if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                        goto EXIT;
                    // Array.IndexOf does a linear search of FormatCodes, so the order of the
                    // formats does not matter. A null FormatCodes throws ArgumentNullException.
                    if (-1 == Array.IndexOf(FormatCodes, pObjectInfo.GetFormatCode()))
                    {
                        continue;
                    }
                    TempObjectHandles.Add(uObjectHandle);
                }
            }

            //If Object handles matching specified format is found return the found handles
            uObjectHandles = new uint[TempObjectHandles.Count];
            // Copies the ArrayList into a uint array. Unboxing each element to uint works because
            // only uint values were added to the list.
            foreach (uint uHandle in TempObjectHandles)
                uObjectHandles[uIndex++] = uHandle;

        // The function's code is the last one assigned, which is OK after a full walk.
        EXIT:
            return ResponseCode;

        }

        /******************************************************************************
         * GetObject
         *    This method gets object and store it in member buffer
         * ***************************************************************************/
        protected MTP_RESPONSECODE GetObject(uint uObjectHandle, out uint uBytesRead)
        {
            // Fetches the object info to learn the size, allocates a buffer of that size, and lets
            // the four-argument GetObject overload fill it. Only the byte count and the response
            // code go back to the caller, and the bytes stay in the local buffer.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            IMtpObjectInfo pObjectInfo = null;
            uint uFileSize = 0;
            byte[] ObjectBuffer = null; //buffer to hold the object retrieved from device 
            uBytesRead = 0;

            //To know the size of the object to be allocated for GetObject operation, Get the size of the object
            //by using GetObjectInfo operation.
            try
            {
                // Calls m_pMTP directly instead of the wrapper. An exception leaves ResponseCode
                // as UNDEFINED, which is what gets returned.
                m_pMTP.GetObjectInfo(uObjectHandle, ref pObjectInfo, ref ResponseCode);
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectInfo failed. Exception: " + e.Message);
                goto EXIT;
            }

            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectInfo failed with response " + ResponseCode.ToString());
                goto EXIT;
            }

            // The compressed size is the byte count of the object as stored on the device, and it
            // sizes the buffer exactly.
            uFileSize = pObjectInfo.GetCompressedSize();

            //Initialize the object buffer with the size of the object to be retrieved
            if (0 == uFileSize)
            {
                // An object that reports zero bytes is treated as a bad handle, so zero-length
                // objects cannot be fetched through this method.
                Shell.Log(m_uShellLogLevel, "\nInvalid object handle passed to GetObject.");
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                goto EXIT;
            }

            try
            {
                // A very large reported size can make the allocation throw. That is caught and
                // reported as UNDEFINED rather than passed on.
                ObjectBuffer = new byte[uFileSize];
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nObject buffer allocation failed Exception: " + e.Message);
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                goto EXIT;
            }

            //Get the object from the device
            ResponseCode = GetObject(uObjectHandle, ref ObjectBuffer, uFileSize, out uBytesRead);

        // Every path arrives here. uBytesRead stays 0 unless the final GetObject call set it.
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
         * GetObject
         *    This method gets object and store it in member buffer
         * ***************************************************************************/
        protected MTP_RESPONSECODE GetObject(uint uObjectHandle)
        {
            // Follows the same size, allocate and fetch steps as the overload above, but it checks
            // the format first and does no transfer for associations. The byte count is not
            // returned.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            MTP_FORMATCODE ObjectFormatCode = MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED;
            IMtpObjectInfo pObjectInfo = null;
            uint uFileSize = 0;
            byte[] ObjectBuffer = null; //buffer to hold the object retrieved from device 
            uint uBytesRead = 0;

            //To know the size of the object to be allocated for GetObject operation, Get the size of the object
            //by using GetObjectInfo operation.
            try
            {
                m_pMTP.GetObjectInfo(uObjectHandle, ref pObjectInfo, ref ResponseCode);
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectInfo failed. Exception: " + e.Message);
                goto EXIT;
            }
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectInfo failed with response " + ResponseCode.ToString());
                goto EXIT;
            }
            //Check the object format code 
            //Based on Object Format it can be determined whether the object is an association or Not
            //If the handle obtained pertain to an association, then the GetObject operation is not performed on the object
            ObjectFormatCode = pObjectInfo.GetFormatCode();
            // An association has no data to transfer, so it is reported as OK after logging, and
            // the transfer is skipped.
            if (MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == ObjectFormatCode)
            {
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                Shell.Log(m_uShellLogLevel, "\nObject handle: " + uObjectHandle.ToString() + " is an association. GetObject operation is not performed on association");
                goto EXIT;
            }
            // The size is read only for objects that are not associations, after the check above.
            uFileSize = pObjectInfo.GetCompressedSize();

            //Initialize the object buffer with the size of the object to be retrieved
            if (0 == uFileSize)
            {
                Shell.Log(m_uShellLogLevel, "\nInvalid object handle passed to GetObject.");
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                goto EXIT;
            }

            try
            {
                // The buffer is local, so whatever the transfer writes into it is dropped when the
                // method returns.
                ObjectBuffer = new byte[uFileSize];
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nObject buffer allocation failed Exception: " + e.Message);
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                goto EXIT;
            }

            //Get the object from the device
            ResponseCode = GetObject(uObjectHandle, ref ObjectBuffer, uFileSize, out uBytesRead);

        // Returns the transfer's code, or the code set at whichever check stopped the work
        // earlier.
        EXIT:
            return ResponseCode;
        }
        /******************************************************************************
         * GetThumb
         *    This method gets thumb and store it in member buffer
         * ***************************************************************************/
        protected MTP_RESPONSECODE GetThumb(uint uObjectHandle, out uint uBytesRead)
        {
            // Mirrors GetObject, but it sizes the buffer from the thumbnail size in the object
            // info and fetches through the four-argument GetThumb overload.
            uint uThumbSize = 0;
            byte[] ThumbBuffer = null; //buffer to hold the thumb retrieved from device 
            IMtpObjectInfo pObjInfo = null;
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uBytesRead = 0;

            //Get the object info of the object to know the size of the thumb
            ResponseCode = GetObjectInfo(uObjectHandle, out pObjInfo);
            // The wrapper's code is returned as is when GetObjectInfo fails.
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectInfo() failed.");
                goto EXIT;
            }
            // The wrapper can report OK with no info object, so a null info is turned into
            // UNDEFINED here before any member is read.
            if (null == pObjInfo)
            {
                Shell.Log(m_uShellLogLevel, "\nNull object info returned by GetObjectInfo");
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                goto EXIT;
            }

            try
            {
                // The size read is wrapped in try because the info object can throw.
                uThumbSize = pObjInfo.GetThumbCompressedSize();
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nFailed to get the Thumnail Size Exception: " + e.Message);
                goto EXIT;
            }

            // A zero thumbnail size means there is nothing to fetch, so the method returns
            // UNDEFINED and makes no transfer.
            if (0 == uThumbSize)
            {
                Shell.Log(m_uShellLogLevel, "\nGetThumbCompressedSize returned 0 bytes." +
                    "It seems that the object under test does not have a thumbnail." +
                    "Further operations cannot be continued");
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                goto EXIT;
            }

            try
            {
                ThumbBuffer = new byte[uThumbSize];
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nThumb buffer allocation failed Exception: " + e.Message);
                goto EXIT;
            }

            // The four-argument overload receives the buffer by ref together with its size and
            // reports how many bytes it actually read.
            ResponseCode = GetThumb(uObjectHandle, ref ThumbBuffer, uThumbSize, out uBytesRead);

        EXIT:
            return ResponseCode;
        }
        /******************************************************************************
         * SendObjectToStore
         * Adds specified number of object in the storage
         * ***************************************************************************/
        protected MTP_RESPONSECODE SendObjectToStore(uint uStorageID, MTP_FORMATCODE ObjectFormatCode, uint uNumObjects)
        {
            // Sends the objects to the root by passing 0 as the parent handle.
            return SendObjectToStore(uStorageID, ObjectFormatCode, 0, uNumObjects);
        }

        /******************************************************************************
        * SendObjectToStore
        * Adds specified number of object in the storage
        * ***************************************************************************/
        protected MTP_RESPONSECODE SendObjectToStore(uint uStorageID, MTP_FORMATCODE ObjectFormatCode, uint uParentObjectHandle, uint uNumObjects)
        {
            // Checks that the store is writable, then creates uNumObjects objects one at a time,
            // each with SendObjectInfo and, if the object has data, SendObject. It stops at the
            // first failure and leaves any objects already sent on the device.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uint uResultStorageId = 0;
            uint uResultParentHandle = 0;
            uint uResultHandle = 0;
            uint i = 0;
            uint uBufSize = 0;
            byte[] pBuffer = null;
            IMtpObjectInfo pNewObjectInfo = null;
            IMtpStorageInfo pStorageInfo = null;

            //Check for valid storage ID
            if (0 != uStorageID)
            {
                // Storage ID 0 skips the storage checks entirely and goes straight to creating
                // objects.
                try
                {
                    m_pMTP.GetStorageInfo(uStorageID, ref pStorageInfo, ref ResponseCode);
                    Shell.Log(m_uShellLogLevel, "\nGetStorageInfo success.");
                }
                catch (Exception e)
                {
                    Shell.Log(m_uShellLogLevel, "\nGetStorageInfo failed. Exception: " + e.Message);
                    goto EXIT;
                }
                // The storage info is read only after the response code has been checked.
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                {
                    Shell.Log(m_uShellLogLevel, "\nGetStorageInfo failed with response " + ResponseCode.ToString());
                    goto EXIT;
                }
                //Check whether the storage is Read-Only storage or not
                if (MTP_STORAGEACCESSCAPABILITY.MTP_STORAGE_READWRITE != pStorageInfo.GetAccessCapability())
                {
                    // Any access capability other than read-write is refused, including read-only
                    // with delete.
                    ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_ACCESS_DENIED;
                    Shell.Log(m_uShellLogLevel, "\nStore does not have write permissions.");
                    goto EXIT;
                }
            }
            // Each object is named by its index as text, so three objects get the names 0, 1 and
            // 2. With uNumObjects 0 nothing is sent: storage 0 then returns UNDEFINED, and any
            // other storage returns the OK left from GetStorageInfo.
            for (i = 0; i < uNumObjects; i++)
            {
                //Create a new Object
                ResponseCode = NewObject(uStorageID, uParentObjectHandle, ObjectFormatCode, i.ToString(), out pNewObjectInfo, out pBuffer);
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                {
                    break;
                }

                //Send object info
                ResponseCode = SendObjectInfo(uStorageID, uParentObjectHandle, pNewObjectInfo, out uResultStorageId, out uResultParentHandle, out uResultHandle);
                // Stops before SendObject when the device refuses the object info, since the data
                // would have no object to go with.
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                {
                    break;
                }

                //A folder has no data: SendObjectInfo has made it
                if (null == pBuffer)
                    continue;
                //Send the new Object 
                uBufSize = (uint)pBuffer.Length;
                // SendObject carries the data for the object announced by the SendObjectInfo just
                // before it, so the two calls must stay paired and in this order.
                ResponseCode = SendObject(pBuffer, uBufSize);
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                {
                    // A failed send ends the loop, and the response code tells the caller which
                    // step failed.
                    break;
                }
            }

        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
        * CaptureObject
        * Captures a New Object by either using Capture command or Open Capture command
        * if the Device Supports Capture command the Device uses Default Capture setting
        * ***************************************************************************/
        protected MTP_RESPONSECODE CaptureObject(uint uStorageId)
        {
            // Stays OPERATION_NOT_SUPPORTED only when the device supports neither capture
            // operation.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED;
            //Device May Support either Capture or Open Capture
            //The Following part of Code will try Capture 
            if (IsOperationSupported(MTP_OPCODE.MTP_OPCODE_INITIATECAPTURE) == MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                //Initiate Capture
                ResponseCode = InitiateCapture(uStorageId, 0);
                // The result of InitiateCapture is final either way. Open capture is not tried
                // when InitiateCapture fails.
                if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                {
                    Shell.Log(m_uShellLogLevel, "\nInitiateCapture failed with response " + ResponseCode.ToString());
                }
                // This path does not wait for the capture to finish.
                goto EXIT;
            }

            //Device Might Support Open Capture
            if (IsOperationSupported(MTP_OPCODE.MTP_OPCODE_INITIATEOPENCAPTURE) == MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                //Set the Following Properties 
                //1. Number of Objects to be Captured=1
                //2. Burst Interval =0
                //3. Capture Delay =0
                object NumberOfObjectsToCapture =Convert.ToUInt16 (1);
                // The results of SetDevicePropValue are ignored. Each value is boxed at the
                // integer width used here, two bytes for burst number and interval and four bytes
                // for capture delay, and passed by ref.
                this.SetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BURSTNUMBER, ref NumberOfObjectsToCapture);
                object TimeLapse = Convert.ToUInt16(0);
                this.SetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BURSTINTERVAL, ref TimeLapse);
                object oCaptureDelay = Convert.ToUInt32(0);
                this.SetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CAPTUREDELAY, ref oCaptureDelay);

                //Initiate Open Capture
                ResponseCode = InitiateOpenCapture(uStorageId, 0);
                // This overload neither waits for the open capture nor terminates it, so the
                // capture is still running on the device when it returns OK.
                if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                {
                    Shell.Log(m_uShellLogLevel, "\nInitiateOpenCapture failed with response " + ResponseCode.ToString());
                    goto EXIT;
                }
            }
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
        * CaptureObject
        * Captures the given number of New Objects by using Capture command
        * or, failing that, Open Capture command
        * ***************************************************************************/
        protected MTP_RESPONSECODE CaptureObject(uint uStorageId, MTP_FORMATCODE FormatCode, uint uNumImages)
        {
            // Tries InitiateCapture once per image. If that did not complete, it falls back to
            // open capture with a burst of uNumImages, waits, and terminates it. A minute-long
            // sleep follows each capture, so this can take several minutes.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED;
            uint i = 0;
            
            //Device May Support either Capture or Open Capture
            //The Following part of Code will try Capture 
            if (IsOperationSupported(MTP_OPCODE.MTP_OPCODE_INITIATECAPTURE) == MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                // With uNumImages 0 the loop does not run and i equals uNumImages, so the method
                // returns OPERATION_NOT_SUPPORTED without capturing anything.
                for (i = 0; i < uNumImages; i++)
                {
                    //Initiate Capture
                    ResponseCode = InitiateCapture(uStorageId, FormatCode);
                    // Only the first refusal of a nonzero format leads to a retry, because
                    // FormatCode is 0 afterwards and this branch can no longer match.
                    if (ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_PARAMETER_NOT_SUPPORTED && 0 != FormatCode)
                    {
                        //Try capturing without the optional format code  
                        Shell.Log(m_uShellLogLevel, "\nCapture object of default format based on Device Settings");
                        FormatCode = 0;
                        // Adding one to the limit means the refused attempt does not count. For
                        // example, with 2 images the first call is refused, the limit becomes 3,
                        // and iterations 1 and 2 capture the two images.
                        uNumImages++;
                        continue;
                    }
                    else if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                    {
                        Shell.Log(m_uShellLogLevel, "\nInitiateCapture failed with response " + ResponseCode.ToString());
                        // The break leaves i below uNumImages, and that sends control on to the
                        // open-capture fallback.
                        break;
                    }
                    else
                    {
                        // A fixed minute-long wait follows each successful capture, so N images
                        // take at least N minutes.
                        System.Threading.Thread.Sleep(60000);
                    }
                }
                //Check the return of loop, whether the loop breaked because of error or not.
                if (i == uNumImages)
                {
                    // Reached only when the loop ran to its limit, which means every counted
                    // capture returned OK.
                    goto EXIT;
                }    
            }
            else
               Shell.Log(m_uShellLogLevel, "\nInitiateCapture Operation is not supported by the device");
            
                          
            //Device Might Support Open Capture or Device Might be acting not to capture with wrong format code
            ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED;
            // The fallback runs when InitiateCapture is unsupported and also when the capture loop
            // broke on an error. The code is reset so that an unsupported open capture reports
            // OPERATION_NOT_SUPPORTED.
            if (IsOperationSupported(MTP_OPCODE.MTP_OPCODE_INITIATEOPENCAPTURE) == MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                //Set the Following Properties 
                //1. Number of Objects to be Captured
                //2. Burst Interval =0
                //3. Capture Delay =0
                object NumberOfObjectsToCapture =Convert.ToUInt16 (uNumImages);
                // uNumImages may already include the extra count added at the retry.
                // Convert.ToUInt16 throws OverflowException for values above 65535.
                this.SetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BURSTNUMBER, ref NumberOfObjectsToCapture);
                object TimeLapse = Convert.ToUInt16 (0);
                this.SetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BURSTINTERVAL, ref TimeLapse);
                object oCaptureDelay = Convert.ToUInt32 (0);
                this.SetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CAPTUREDELAY, ref oCaptureDelay);
                //Initiate Open Capture
                while (true)
                {
                    // At most two tries: one with the given format and, if it is refused as an
                    // unsupported parameter, one with format 0.
                    ResponseCode = InitiateOpenCapture(uStorageId, FormatCode);
                    if (ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_PARAMETER_NOT_SUPPORTED && 0 != FormatCode)
                    {
                        //Try capturing without the optional format code  
                        FormatCode = 0;
                    }
                    else 
                        break;
                }
                // Terminate is skipped when the open capture did not start.
                if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                {
                    Shell.Log(m_uShellLogLevel, "\nInitiateOpenCapture failed with response " + ResponseCode.ToString());
                    goto EXIT;
                }
                else
                {
                //Capture the objects
                    System.Threading.Thread.Sleep(60000); 
                //Terminate the open capture
                    uint uTransId = 0;
                    // Uses the last transaction ID as the ID of the open capture, so no other
                    // transaction may come between InitiateOpenCapture and this read. The result
                    // is ignored, and on failure uTransId stays 0.
                    GetLastTransactionId(out uTransId);
                    // Its code becomes the method's result once the open capture has started.
                    ResponseCode = TerminateOpenCapture(uTransId);
                    if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                    {
                        Shell.Log(m_uShellLogLevel, "\nTerminateOpenCapture failed with response " + ResponseCode.ToString());
                        goto EXIT;
                    }
                }
            }
            else
               Shell.Log(m_uShellLogLevel, "\nInitiateOpenCapture Operation is not supported by the device");

        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
         * IsCaptureFormat
         *    This method checks whether an object of a given format can be captured on the device 
         * ***************************************************************************/
        protected bool IsCaptureFormat(MTP_FORMATCODE ObjectFormatCode)
        {
            // Answers whether the device lists the format among its capture formats. Any failure
            // to get that list counts as false.
            bool bRetVal = false;
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED;
            MTP_FORMATCODE[] CaptureFormats = null;

            // Format 0 is never a capture format, and no device query is made for it.
            if (0 == ObjectFormatCode)
            {
                bRetVal = false;
                goto EXIT;
            }

            // The list comes from the device info through GetSupportedCaptureFmts, and a linear
            // IndexOf looks for the format in it.
            ResponseCode = GetSupportedCaptureFmts(out CaptureFormats);
            if ((MTP_RESPONSECODE.MTP_RESPONSE_OK == ResponseCode) &&
                (CaptureFormats != null) && (-1 != Array.IndexOf(CaptureFormats, ObjectFormatCode)))
                bRetVal = true;

        EXIT:
            return bRetVal;
        }

        /******************************************************************************
        * AddObjectToStore
        * Adds specified number of object in the storage
        * This method sends objects to store only of same format
        * ***************************************************************************/
        protected MTP_RESPONSECODE AddObjectToStore(uint uStorageID, MTP_FORMATCODE ObjectFormatCode, uint uNumObjectsToAdd)
        {
            // Adds to the root by passing 0 as the parent.
            return AddObjectToStore(uStorageID, ObjectFormatCode, 0, uNumObjectsToAdd);
        }
        /******************************************************************************
         * AddObjectToStore
         * Adds atleast (2 is enough to test) 2 objects to store in the given set of formats
         * ***************************************************************************/
        protected MTP_RESPONSECODE AddObjectToStore(uint uStorageID, MTP_FORMATCODE[] ObjectFormatCode)
        {
            // Tries to add two objects for each format in turn. A null array returns
            // OPERATION_NOT_SUPPORTED, and an empty array returns OK.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED;
            if (null == ObjectFormatCode)
                goto EXIT;

            foreach (MTP_FORMATCODE Format in ObjectFormatCode)
            {

                // Each format gets two objects in the root of the given storage.
                ResponseCode = AddObjectToStore(uStorageID, Format, 0, 2);
                // Only these three codes stop the loop. Any other failure, such as a full store,
                // is passed over, and the method still ends with OK.
                if ((ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_SPECIFICATION_OF_DESTINATION_UNSUPPORTED) ||
                        (ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_SPECIFICATION_BY_FORMAT_UNSUPPORTED) ||
                        (ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_PARAMETER_NOT_SUPPORTED))
                    goto EXIT;
            }
            ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
        EXIT:
            return ResponseCode;
        }
        /// <summary>
        /// Tries capture first when the device lists the format as capturable, then falls back to
        /// SendObject. Any capture failure other than a full store also falls through to
        /// SendObject. Capture does not take a parent, so uParentHandle applies only to the
        /// SendObject path.
        /// </summary>
        protected MTP_RESPONSECODE AddObjectToStore(uint uStorageID, MTP_FORMATCODE ObjectFormatCode, uint uParentHandle, uint uNumObjectsToAdd)
        {
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED;
            //Check whether the Device is Still Capture Device 
            //If Format is capture format then use the Capture Command to Add Objects 
            if (IsCaptureFormat(ObjectFormatCode))
            {
                // CaptureObject receives the storage, the format and the count, and it may lower
                // the format to 0 itself.
                ResponseCode = CaptureObject(uStorageID, ObjectFormatCode, uNumObjectsToAdd);
                // A capture that succeeded ends the work, and no SendObject is tried.
                if (ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_OK)
                    goto EXIT;
                else if (ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_STORAGE_FULL)
                {
                    Shell.Log(m_uShellLogLevel, "\nStore is full. AddObjectToStore operation is discontinued.");
                    goto EXIT;
                }
            }
            //Check whether the Device Supports  Send Object
            //If SendObject is Supported then Add Object 
            ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED;
            // SendObject is used only when the device lists it, and otherwise
            // OPERATION_NOT_SUPPORTED is returned.
            if (IsOperationSupported(MTP_OPCODE.MTP_OPCODE_SENDOBJECT) == MTP_RESPONSECODE.MTP_RESPONSE_OK)
                ResponseCode = SendObjectToStore(uStorageID, ObjectFormatCode, uParentHandle, uNumObjectsToAdd);
            else
            {
                Shell.Log(m_uShellLogLevel, "\nSendObject is not supported by this device");
                Shell.Log(m_uShellLogLevel, "\nNo way to add an object to the store.");
            }

        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
         * DisplayDevCapabilities
         *    This method dispays the device capabilities
         * ***************************************************************************/
        protected void DisplayDevCapabilities(string szString)
        {
            // Logs each code in one of the device info's capability lists, picked by name without
            // regard to case. An unknown name logs nothing.
            Int32 iNumDevCaps = 0, iDevCap = 0, iOffset = 0;

            // Nothing is logged before the device info has been fetched.
            if (null == m_pDeviceInfo)
                return;

            try
            {
                // The four-byte block is a slot into which the device info writes the address of
                // its code list, and the codes are then read from that address.
                IntPtr DevCapsBuffer = Marshal.AllocHGlobal(4);

                // An unmatched name reaches the default case and leaves iNumDevCaps at 0, so the
                // loop below logs nothing.
                switch (szString.ToUpper())
                {
                    case "OPERATION":
                        {
                            m_pDeviceInfo.GetSupportedOps(ref iNumDevCaps, DevCapsBuffer);
                            break;
                        }
                    case "EVENT":
                        {
                            m_pDeviceInfo.GetSupportedEvents(ref iNumDevCaps, DevCapsBuffer);
                            break;
                        }
                    case "PROPERTY":
                        {
                            m_pDeviceInfo.GetSupportedProps(ref iNumDevCaps, DevCapsBuffer);
                            break;
                        }
                    case "CAPTUREFORMAT":
                        {
                            m_pDeviceInfo.GetSupportedCaptureFmts(ref iNumDevCaps, DevCapsBuffer);
                            break;
                        }
                    case "UNDERSTOODFORMAT":
                        {
                            m_pDeviceInfo.GetSupportedObjectFmts(ref iNumDevCaps, DevCapsBuffer);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }

                // The first four bytes of the slot are read as the address of the first code in
                // the list.
                iOffset = Marshal.ReadInt32(DevCapsBuffer);

                for (Int32 iIndex = 0; iIndex < iNumDevCaps; iIndex++)
                {
                    // The codes are read as 32-bit values at successive four-byte offsets and
                    // logged in decimal. For example, three codes are read at base, base + 4 and
                    // base + 8.
                    iDevCap = Marshal.ReadInt32((IntPtr)iOffset);
                    Shell.Log(m_uShellLogLevel, "\nSupported " + szString + " Code " + iDevCap.ToString());
                    iOffset += 4;

                }
            }
            catch (Exception ex)
            {
                // A failed read is logged and not rethrown, so a capability list that cannot be
                // read does not stop GetDeviceInfo.
                Shell.Log(m_uShellLogLevel, "\nException occurred while displaying  device capabilities Exception: " + ex.Message);
            }
        }

        /******************************************************************************
        * VerifyIntegrity
        * ***************************************************************************/
        protected bool VerifyIntegrity(IMtpObjectInfo NewObjectInfo, IMtpObjectInfo Info)
        {
            // Returns false when either info is null.
            bool bCompareSuccess = false;
            if ((NewObjectInfo == null) || (Info == null))
                return bCompareSuccess;
            // All fifteen fields must match for true. The storage, parent, handle and file name
            // are not among them, so an object copied to another place can still compare equal.
            if ((NewObjectInfo.GetFormatCode() == Info.GetFormatCode()) &&
                (NewObjectInfo.GetProtectionStatus() == Info.GetProtectionStatus()) &&
                (NewObjectInfo.GetCompressedSize() == Info.GetCompressedSize()) &&
                (NewObjectInfo.GetThumbFormat() == Info.GetThumbFormat()) &&
                (NewObjectInfo.GetThumbCompressedSize() == Info.GetThumbCompressedSize()) &&
                (NewObjectInfo.GetThumbPixWidth() == Info.GetThumbPixWidth()) &&
                (NewObjectInfo.GetThumbPixHeight() == Info.GetThumbPixHeight()) &&
                (NewObjectInfo.GetImagePixWidth() == Info.GetImagePixWidth()) &&
                (NewObjectInfo.GetImagePixHeight() == Info.GetImagePixHeight()) &&
                (NewObjectInfo.GetImageBitDepth() == Info.GetImageBitDepth()) &&
                (NewObjectInfo.GetAssociationType() == Info.GetAssociationType()) &&
                (NewObjectInfo.GetAssociationDesc() == Info.GetAssociationDesc()) &&
                (NewObjectInfo.GetSequenceNumber() == Info.GetSequenceNumber()) &&
                (NewObjectInfo.GetCaptureDate() == Info.GetCaptureDate()) &&
                (NewObjectInfo.GetKeywords() == Info.GetKeywords()))
                bCompareSuccess = true;

            return bCompareSuccess;
        }

        /******************************************************************************
         * MakeRoomForCapturingImages
         *    This method checks whether enough room for capturing the images
         *    if not, it will make enough room
         * ***************************************************************************/
        protected MTP_RESPONSECODE MakeRoomForCapturingImages(uint uStorageId, uint uReqFreeSpace, out ulong uRetFreeSpace)
        {
            // Tries to ensure free space on the store, measured in objects, by deleting, by moving
            // to another store, or as a last resort by formatting. On success it reports the free
            // space afterwards, either in objects or in bytes.
            uint[] ObjectHandles = null; //Objecthandles for various operations
            uint uNumObjects = 0;
            IMtpStorageInfo pStorageInfo = null;
            IMtpObjectInfo TempObjectInfo = null;
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uRetFreeSpace = 0;

            // The storage info read here is used throughout, including the file system type when a
            // format is needed.
            ResponseCode = GetStorageInfo(uStorageId, out pStorageInfo, false);
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nGetStorageInfo operation failed.");
                goto EXIT;
            }

            //Check whether the Space available is enough or not. If not The Storage has to be made empty
            //If the Space Available is not enough or storage has to be completely cleared
            //Check whether the storage has delete permissions
            if (pStorageInfo.GetAccessCapability() == MTP_STORAGEACCESSCAPABILITY.MTP_STORAGE_READONLY)
            {
                // Only a plain read-only store is refused here, so a store that is read-only with
                // delete goes on to the deletion paths.
                Shell.Log(m_uShellLogLevel, "\nStore does not have Delete permission");
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_ACCESS_DENIED;
                goto EXIT;
            }

            // uint.MaxValue in the object count is the device's way of saying it does not know the
            // free space in objects.
            uRetFreeSpace = pStorageInfo.GetFreeSpaceInObjects();
            if (uint.MaxValue == uRetFreeSpace) //unknown
            {
                ulong freeSpace = pStorageInfo.GetFreeSpaceInBytes();
                ulong MaxSpace = pStorageInfo.GetMaxCapacity();
                // Both byte figures must be known before they are used.
                if ((ulong.MaxValue != freeSpace) && (ulong.MaxValue != MaxSpace))
                {
                    // 'device has enough room for the photos'
                    if (freeSpace > (MaxSpace / 2))
                    {
                        // For example, with a capacity of 1000 and 600 bytes free, 600 > 500, so
                        // the method returns OK without removing anything.
                        ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                        goto EXIT;
                    }
                }
                // The requested amount is replaced by the number of objects on the store, so the
                // caller's uReqFreeSpace is not used on this path.
                ResponseCode = GetNumObjects(uStorageId, 0, out uReqFreeSpace);
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                    goto EXIT;
                // Aims to remove half the objects plus one. For example, 9 objects gives 9 / 2 + 1
                // = 5.
                uReqFreeSpace = (uReqFreeSpace / 2) + 1;
            }
            else
            {
                // With enough free object slots the method ends with the OK from GetStorageInfo,
                // and nothing is removed.
                if (uRetFreeSpace >= uReqFreeSpace)
                    goto EXIT;

                // Only the shortfall is removed. For example, needing 10 with 4 free leaves 6 to
                // remove.
                uReqFreeSpace -= (uint)uRetFreeSpace;
            }

            // Deletion is tried first, then moving, then formatting.
            if (IsOperationSupported(MTP_OPCODE.MTP_OPCODE_DELETEOBJECT) == MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                //Get the Non-Association Object Handles from the store
                ResponseCode = GetNonAssociationObjectHandles(uStorageId, 0/*not specific to parent*/, out ObjectHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                    goto EXIT;

                // The count to delete is capped at the number of files, so with no files nothing
                // is deleted.
                if ((null == ObjectHandles) || (0 == ObjectHandles.Length))
                    uReqFreeSpace = 0;
                else if (ObjectHandles.Length < uReqFreeSpace)
                    uReqFreeSpace = (uint)ObjectHandles.Length;

                // The first N file handles in the device's order are deleted. DeleteObject results
                // are ignored, and the method reports OK whatever happened to them.
                for (uint i = 0; i < uReqFreeSpace; i++)
                    DeleteObject(ObjectHandles[i], 0);

                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                goto EXIT;
            }
            //Device Is not Supporting Delete Command. So Check Whether the device is supporting Move   
            //If Device Supports move command, Move the Objects Temporarily Into a Different storage      
            //This Operation Slows the Test Cases Execution
            //The Following Code Will Try To Find a Different Store to Move.
            else if (IsOperationSupported(MTP_OPCODE.MTP_OPCODE_MOVEOBJECT) == MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                // Moving needs a second store that is writable and has a known, nonzero free
                // object count.
                uint[] uStorageIDs = null;
                ResponseCode = GetStorageIDs(out uStorageIDs);
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                    goto EXIT;
                // With only one store, moving is impossible, so the code drops to the format step
                // below.
                if (uStorageIDs.Length < 2)
                {
                    Shell.Log(m_uShellLogLevel, "\nNot more than one store is available");
                }
                else
                {
                    IMtpStorageInfo OtherStores;
                    bool bFoundStoreToMoveObjects = false;
                    uint uDestStorage = 0;
                    uint uTotalFreeSpace = 0;
                    // The search stops at the first store that fits, in the order given by
                    // GetStorageIDs.
                    for (uint i = 0; i < uStorageIDs.Length; i++)
                    {
                        uDestStorage = uStorageIDs[i];
                        if (uDestStorage == uStorageId)
                            continue;
                        ResponseCode = GetStorageInfo(uDestStorage, out OtherStores, false);
                        if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                        {
                            Shell.Log(m_uShellLogLevel, "\nGetStorageInfo operation failed.");
                            goto EXIT;
                        }
                        //Check whether the Store is Read Only Store or Not ?
                        if (MTP_STORAGEACCESSCAPABILITY.MTP_STORAGE_READONLY ==
                                OtherStores.GetAccessCapability())
                            continue;
                        //Check Space Available in This Store 
                        uTotalFreeSpace = OtherStores.GetFreeSpaceInObjects();
                        //If Space Available is Unknown or Known But Not enough, then search another store
                        if (uint.MaxValue == uTotalFreeSpace)
                            continue;
                        // The store must report at least one free object slot.
                        if (uTotalFreeSpace < 1)
                            continue;
                        //This Storage is Good to Move Objects
                        bFoundStoreToMoveObjects = true;
                        break;
                    }
                    // Without a suitable store, control falls through below to the format step,
                    // which can replace the ACCESS_DENIED set there.
                    if (bFoundStoreToMoveObjects)
                    {
                        // The handle list includes associations, and associations are skipped one
                        // by one in the move loop.
                        ResponseCode = GetObjectHandles(uStorageId, (MTP_FORMATCODE)(-1), 0, out uNumObjects, out ObjectHandles);
                        if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                            goto EXIT;
                        // The move count is capped by the objects present and by the free space at
                        // the destination. For example, needing 8 with 5 objects and 3 free slots
                        // at the destination gives 3.
                        if (uNumObjects < uReqFreeSpace)
                            uReqFreeSpace = uNumObjects;
                        if (uTotalFreeSpace < uReqFreeSpace)
                            uReqFreeSpace = uTotalFreeSpace;
                        // Move the objects
                        //Reserve the first Image that causes device to the out of memory
                        //Move the other objects to this particular store
                        for (uint j = 1; j < uReqFreeSpace; j++)
                        {
                            // An object whose info cannot be read is skipped rather than ending
                            // the loop.
                            ResponseCode = GetObjectInfo(ObjectHandles[j], out TempObjectInfo);
                            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                                continue;
                            //Avoid Moving Associations
                            if (TempObjectInfo.GetFormatCode() == MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION)
                                continue;
                            // Moves to the root of the destination, parent 0, and the result is
                            // ignored. With a count of 3, only handles 1 and 2 are moved.
                            MoveObject(ObjectHandles[j], uDestStorage, 0);
                        }
                        ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                        goto EXIT;
                    }
                    else
                    {
                        // The formatting step below runs next and can replace this code.
                        ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_ACCESS_DENIED;
                        Shell.Log(m_uShellLogLevel, "\nNo Store could be found, to move objects to it. Test is abandoned.");
                    }
                }
            }

            // If Device Supports Format Command Neither Delete Nor Move, Format The Store
            if (IsOperationSupported(MTP_OPCODE.MTP_OPCODE_FORMATSTORE) == MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                // Formatting erases everything on the store and keeps its current file system
                // type.
                ResponseCode = FormatStore(uStorageId, pStorageInfo.GetFileSystemType());
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                    goto EXIT;
            }
            else
            {
                Shell.Log(m_uShellLogLevel, "\nNo relevant operation is supported to make storage space available.");
                // Reached when neither delete, move nor format is supported.
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED;
                goto EXIT;
            }
        // After a success the free space is read again, so uRetFreeSpace reports the state after
        // cleanup. If that read fails, its code becomes the result.
        EXIT:
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK == ResponseCode)
                ResponseCode = GetFreeSpaceInObjectsOrBytes(uStorageId, out uRetFreeSpace);
            else
                uRetFreeSpace = 0;

            return ResponseCode;
        }

        /// <summary>
        /// Starts as OK and turns UNDEFINED only if the driver call throws. In that case
        /// uTransactionId stays 0.
        /// </summary>
        protected MTP_RESPONSECODE GetLastTransactionId(out uint uTransactionId)
        {
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;

            uTransactionId = 0;

            try
            {
                m_pMTP.GetLastTransactionId(ref uTransactionId);
                Shell.Log(m_uShellLogLevel, "\nGetLastTransactionId succeeded.");
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nGetLastTransactionId failed. Exception: " + e.Message);
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            }

            return ResponseCode;
        }
        /******************************************************************************
         * GetFreeSpaceInObjectsOrBytes
         *    This method gets available free space in number of photo objects or bytes
         *    it is assumed all the photos are of same size
         * ***************************************************************************/

        protected MTP_RESPONSECODE GetFreeSpaceInObjectsOrBytes(uint uStorageId, out ulong uFreeSpace)
        {
            // Reports free space in objects when the store knows it, and otherwise in bytes. The
            // caller gets no indication of which unit was used.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED;
            IMtpStorageInfo pStorageInfo = null;
            uFreeSpace = 0;

            // The out value stays 0 when the storage info cannot be read.
            ResponseCode = GetStorageInfo(uStorageId, out pStorageInfo, false);
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
            {
                goto EXIT;
            }

            // uint.MaxValue marks the object count as unknown, and that triggers the fallback to
            // bytes.
            uFreeSpace = pStorageInfo.GetFreeSpaceInObjects();
            if (uint.MaxValue == uFreeSpace) //unknown
            {
                // From here on the out value is a byte count rather than an object count.
                uFreeSpace = pStorageInfo.GetFreeSpaceInBytes();
                if (uint.MaxValue == uFreeSpace)
                {
                    // The byte figure is left in uFreeSpace, but the code marks it as unusable.
                    Shell.Log(m_uShellLogLevel, "\nThis device does not support both GetFreeSpaceInBytes() and GetFreeSpaceInObjects()");
                    ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_PARAMETER_NOT_SUPPORTED;
                }
            }
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
         * GetFreeSpaceInObjects
         *    This method gets available free space in number of photo objects
         *    it is assumed all the photos are of same size
         * ***************************************************************************/

        protected MTP_RESPONSECODE GetFreeSpaceInObjects(uint uStorageId, out uint uFreeSpaceInImages)
        {
            // Returns the object count exactly as the store reports it, including the
            // uint.MaxValue that means unknown.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED;
            IMtpStorageInfo pStorageInfo = null;
            uFreeSpaceInImages = 0;

            ResponseCode = GetStorageInfo(uStorageId, out pStorageInfo, false);
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
            {
                goto EXIT;
            }
            // No check for unknown is made, so the caller must test for uint.MaxValue itself.
            uFreeSpaceInImages = pStorageInfo.GetFreeSpaceInObjects();
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
         * GetStorageSpaceInBytes
         *    This method gets free space available in the storage in bytes
         * ***************************************************************************/

        protected MTP_RESPONSECODE GetStorageSpaceInBytes(uint uStorageId, out ulong uNumSpaceinBytes)
        {
            // Returns the free bytes as the store reports them, with no check for an unknown
            // value.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED;
            IMtpStorageInfo pStorageInfo = null;
            uNumSpaceinBytes = 0;

            ResponseCode = GetStorageInfo(uStorageId, out pStorageInfo, false);
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
            {
                goto EXIT;
            }
            uNumSpaceinBytes = pStorageInfo.GetFreeSpaceInBytes();
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
         * GetInvalidPropCode
         * Generates an invalid property code and stores it in the out parameter
         * ***************************************************************************/
        protected MTP_RESPONSECODE GetInvalidPropCode(MTP_DEVICEPROPCODE[] SupportedProps, out MTP_DEVICEPROPCODE PropCode)
        {
            // Picks the first property code in the MTP_DEVICEPROPCODE enum that lies above 0x5000
            // and is missing from SupportedProps. It returns OK with that code, or UNDEFINED when
            // every such enum value is supported.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            PropCode = MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_UNDEFINED;
            try
            {
                // A null list leaves PropCode as UNDEFINED and the result as UNDEFINED.
                if (null == SupportedProps)
                    goto EXIT;

                // Sorts the caller's array in place, because BinarySearch below requires sorted
                // input.
                Array.Sort(SupportedProps);
                //Get the Property Codes 
                MTP_DEVICEPROPCODE enumMember = 0;

                //Check the Device Property Code for validity
                Array array = Enum.GetValues(enumMember.GetType());

                // Enum.GetValues returns the values in ascending order, so the smallest
                // unsupported code above 0x5000 wins. For example, with supported {0x5001, 0x5003}
                // and enum values 0x5001, 0x5002 and 0x5003, the result is 0x5002.
                foreach (object inum in array)
                    if ((Array.BinarySearch(SupportedProps, inum) < 0)
                        && ((int)(MTP_DEVICEPROPCODE)inum > 0x5000))
                    {
                        Shell.Log(m_uShellLogLevel, "\nObtained an unsupported property code.");
                        PropCode = (MTP_DEVICEPROPCODE)inum;
                        ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                        break;
                    }
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nGetInvalidPropCode() failed. Exception: " + e.Message);
            }
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
        * GetInvalidObjectCode
        * Generates an invalid property code and stores it in the out parameter
        * ***************************************************************************/
        protected MTP_RESPONSECODE GetInvalidObjectCode(MTP_OBJECTPROPCODE[] SupportedProps, out MTP_OBJECTPROPCODE ObjectCode)
        {
            // Picks the first object property code in the MTP_OBJECTPROPCODE enum above 0xD000
            // that is missing from SupportedProps. The out value is preset to 0xD000 and stays
            // that value on every failure path.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            ObjectCode = (MTP_OBJECTPROPCODE)0xD000;//Bounded Vendor Extension PropCode
            try
            {
                if (null == SupportedProps)
                    goto EXIT;

                // Sorts the caller's array in place so that BinarySearch below can work.
                Array.Sort(SupportedProps);
                //Get the Property Codes 
                MTP_OBJECTPROPCODE enumMember = 0;

                //Check the Device Property Code for validity
                Array array = Enum.GetValues(enumMember.GetType());

                // Only codes named in the enum are candidates, and 0xD000 itself is excluded by
                // the strict greater-than test.
                foreach (object inum in array)
                    if ((Array.BinarySearch(SupportedProps, inum) < 0)
                        && ((MTP_OBJECTPROPCODE)inum > (MTP_OBJECTPROPCODE)0xD000))
                    {
                        Shell.Log(m_uShellLogLevel, "\nObtained an unsupported Object code.");
                        ObjectCode = (MTP_OBJECTPROPCODE)inum;
                        ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                        break;
                    }
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nGetInvalidPropCode() failed. Exception: " + e.Message);
            }
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
         * VerifyResponseCode
         *    This method is an internal method to handle the optable and check one of the
         *    valid responses
         * ***************************************************************************/
        protected MTP_RESPONSECODE VerifyResponseCode(MTP_RESPONSECODE ResponseCode, MTP_RESPONSECODE ExpResponseCode)
        {

            // Turns an actual-versus-expected pair into a plain pass (OK) or fail (UNDEFINED). A
            // device that accepts an optional parameter the test expected to be refused still
            // passes.
            if ((MTP_RESPONSECODE.MTP_RESPONSE_PARAMETER_NOT_SUPPORTED == ExpResponseCode)
                && (MTP_RESPONSECODE.MTP_RESPONSE_OK == ResponseCode))
            {
                Shell.Log(m_uShellLogLevel, "\nExpected response code : " + ExpResponseCode.ToString());
                Shell.Log(m_uShellLogLevel, "\nReturned response code : " + ResponseCode.ToString());
                Shell.Log(m_uShellLogLevel, "\nThis device seems to be supporting the optional parameter. Test succeeded.");
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
            }
            else if (ExpResponseCode != ResponseCode)
            {
                // Any other mismatch is a failure, and UNDEFINED is returned whatever the actual
                // code was.
                Shell.Log(m_uShellLogLevel, "\nReturned response code : " + ResponseCode.ToString());
                Shell.Log(m_uShellLogLevel, "\nTest for " + ExpResponseCode.ToString() + " failed.");
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            }
            else
            {
                Shell.Log(m_uShellLogLevel, "\nTest for " + ExpResponseCode.ToString() + " succeeded.");
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
            }
            return ResponseCode;
        }
        /// <summary>
        /// Adds one object at a time to the root of the store until the device answers
        /// STORAGE_FULL, which counts as success. It also checks that each addition really raised
        /// the object count.
        /// </summary>
        protected MTP_RESPONSECODE MakeStoreFull(uint uStorageID)
        {
            ulong uSpace = 0;
            uint uNumObjsBefore = 0;
            uint uNumObjsAfter = 0;
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            //Continue Adding Objects Till No More free space on the store, which is zero
            Shell.Log(m_uShellLogLevel, "\nChecking for free space available in the store " + uStorageID.ToString());
            // The image size property is reset before filling, and the result of the reset is
            // ignored.
            ResetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_IMAGESIZE);
            // The loop limit may be an object count or a byte count. In either case the loop
            // normally ends early on STORAGE_FULL.
            ResponseCode = GetFreeSpaceInObjectsOrBytes(uStorageID, out uSpace);
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                Shell.Log(m_uShellLogLevel, "\nGetFreeSpaceInObjectsOrBytes() failed.");
            else
            {

                // If the loop runs to its limit without seeing STORAGE_FULL, the method still
                // reports OK.
                for (uint i = 0; i < uSpace; i++)
                {
                    // The count before the addition is taken just ahead of it, and its response
                    // code is overwritten right away.
                    ResponseCode = GetNumObjects(uStorageID, 0, 0, out uNumObjsBefore, false);
                    // Format 0 is never a capture format, so each addition goes through
                    // SendObjectToStore with format 0 and parent 0.
                    ResponseCode = AddObjectToStore(uStorageID, 0, 1);
                    // STORAGE_FULL is the goal here, so it turns into OK.
                    if (MTP_RESPONSECODE.MTP_RESPONSE_STORAGE_FULL == ResponseCode)
                    {
                        ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                        goto EXIT;
                    }
                    else if (MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED == ResponseCode)
                        goto EXIT;

                    // Any other failure ends the fill and returns that failure.
                    if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                    {
                        Shell.Log(m_uShellLogLevel, "\nAddObjectToStore Failed with response " + ResponseCode.ToString());
                        goto EXIT;
                    }
                    // The two counts are compared to catch a device that reports success without
                    // storing anything.
                    ResponseCode = GetNumObjects(uStorageID, 0, 0, out uNumObjsAfter, false);
                    if (uNumObjsBefore == uNumObjsAfter)
                    {
                        Shell.Log(m_uShellLogLevel, "\nAddObjectToStore succeeded. But it has not really added any object to the store. AddObjectToStore failed.");
                        ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                        goto EXIT;
                    }
                }
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
            }
        EXIT:
            return ResponseCode;
        }


        /******************************************************************************
         * GetReadOnlyStore
         *    This method gets a readonly store present on the device
         * ***************************************************************************/
        protected MTP_RESPONSECODE GetReadOnlyStore(uint[] uStorageIDs, out uint uStorageID)
        {
            // Finds the first store in the list whose access capability is plain read-only and
            // returns its ID with OK. Otherwise it returns UNDEFINED with ID 0.
            MTP_STORAGEACCESSCAPABILITY StorageAccess = MTP_STORAGEACCESSCAPABILITY.MTP_STORAGE_READONLY;
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            IMtpStorageInfo pStorageInfo = null;
            bool bRetVal = false;
            uStorageID = 0;

            // Null and empty lists both end as UNDEFINED, the empty one through the not-found
            // branch below.
            if (null == uStorageIDs)
                goto EXIT;

            for (uint i = 0; i < uStorageIDs.Length; i++)
            {
                // One unreadable store ends the whole search.
                ResponseCode = GetStorageInfo(uStorageIDs[i], out pStorageInfo);
                if ((MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode) || (pStorageInfo == null))
                {
                    Shell.Log(m_uShellLogLevel, "\nGetStorageInfo() failed." +
                        "Reponse code returned: " + ResponseCode.ToString());
                    goto EXIT;
                }

                StorageAccess = pStorageInfo.GetAccessCapability();
                // A store that is read-only with delete does not count here.
                if (MTP_STORAGEACCESSCAPABILITY.MTP_STORAGE_READONLY == StorageAccess)
                {
                    bRetVal = true;
                    uStorageID = uStorageIDs[i];
                    Shell.Log(m_uShellLogLevel, "\nReadOnly store is available on the device.");
                    ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                    break;
                }
            }
            // Covers a search that ended without a match, including the case where the loop ran
            // zero times.
            if (false == bRetVal)
            {
                Shell.Log(m_uShellLogLevel, "\nReadOnly store is not available on the device.");
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            }
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
        * GetWriteProtectedObjectHandle
        *    This method gets a write protected object handle from the given storage id
        *  checks the format code, if object is of non-association then uses same 
        *  to send write protected objects creates an object of the same format code 
        ******************************************************************************/
        protected MTP_RESPONSECODE GetWriteProtectedObjectHandle(uint uStorageID, MTP_FORMATCODE FormatCode, out uint uObjectHandle)
        {
            // Returns a file handle on the store that is write-protected. It uses an existing
            // read-only file, or else makes the first unprotected file read-only. If there are no
            // files, it adds two objects of the format and searches once more.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uint[] ObjectHandles = null;
            uint uNumHandles = 0;
            IMtpObjectInfo pObjectInfo = null;
            bool bFoundWriteProtectedHandle = false;
            MTP_PROTECTIONSTATUS ProtectionStatus = MTP_PROTECTIONSTATUS.MTP_PROTECTION_NO_PROTECTION;
            bool bCreatingObject = false;
            uObjectHandle = 0;

            // Runs at most twice, because bCreatingObject stops a second round of adding objects.
            while (true)
            {
                //Retrieve all the Object Handles From the Store
                ResponseCode = GetObjectHandles(uStorageID, FormatCode, 0, out uNumHandles, out ObjectHandles, false);
                // Both the first listing and the listing after adding objects are checked here.
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                {
                    Shell.Log(m_uShellLogLevel, "\nGetObjectHandles() failed.");
                    goto EXIT;
                }

                //Check the Object Handles whether their objects are Protected or Not?
                //If Non-Association Object is protected then the search is over
                //Else
                //Set One Of the Non-Association Objects as Protected And Use that Object
                for (uint i = 0; i < ObjectHandles.Length; i++)
                {
                    // Any unreadable info aborts the search with the failing code.
                    ResponseCode = GetObjectInfo(ObjectHandles[i], out pObjectInfo, false);
                    if ((MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode) || (null == pObjectInfo))
                    {
                        Shell.Log(m_uShellLogLevel, "\nGetObjectInfo() failed.");
                        goto EXIT;
                    }

                    // Associations cannot be used as the protected object, so they are skipped.
                    if (MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == pObjectInfo.GetFormatCode())
                        continue;

                    ProtectionStatus = pObjectInfo.GetProtectionStatus();
                    // An object that is already read-only is used as it is, and nothing is changed
                    // on the device.
                    if (MTP_PROTECTIONSTATUS.MTP_PROTECTION_READONLY == ProtectionStatus)
                    {
                        bFoundWriteProtectedHandle = true;
                        uObjectHandle = ObjectHandles[i];
                        ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                        Shell.Log(m_uShellLogLevel, "\nRetrieved write protected object handle from the store " + uStorageID.ToString());
                        break;
                    }
                    else
                    {
                        // The first unprotected file is made read-only and stays read-only after
                        // return. This method does not restore it.
                        bFoundWriteProtectedHandle = true;
                        ResponseCode = SetObjectProtection(ObjectHandles[i], MTP_PROTECTIONSTATUS.MTP_PROTECTION_READONLY);
                        if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                            goto EXIT;
                        uObjectHandle = ObjectHandles[i];
                        Shell.Log(m_uShellLogLevel, "\nRetrieved write protected object handle from the store " + uStorageID.ToString());
                        break;
                    }
                }
                //If non-Association is found or Object was Created Previously then exit
                if (bFoundWriteProtectedHandle || bCreatingObject)
                    break;

                //Create a non-association object and Add it to the store.
                //Loop again for setting the object to Read Only and retrieve the same. 
                Shell.Log(m_uShellLogLevel, "\nNo objects of non-association are there in store." +
                    "Trying to add some object");
                // Two objects of the requested format are added. If the next pass finds no files,
                // the method returns with uObjectHandle still 0.
                ResponseCode = AddObjectToStore(uStorageID, FormatCode, 2);
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                {
                    break;
                }
                //Loop only once for creating an object
                bCreatingObject = true;
            }
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
        * SetUpForPartialDeletion
        *   This method sets up the environment for performing partial deletion
        * ***************************************************************************/
        protected MTP_RESPONSECODE SetUpForPartialDeletion(uint uStorageID)
        {
            // Prepares a store for a partial-deletion test. The first object is made unprotected
            // and the second read-only, so that deleting everything can succeed only partly.
            // Missing objects are captured first.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            MTP_FORMATCODE FormatCode = 0;
            uint uParentObject = 0;
            uint uNumObject = 0;
            uint[] ObjectHandles = null;

            // Format 0 and parent 0 list every object on the store.
            ResponseCode = GetObjectHandles(uStorageID, FormatCode, uParentObject, out uNumObject, out ObjectHandles, false);
            // An empty store ends here with the OK from GetObjectHandles, and nothing is set up.
            if ((MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode) || (0 == ObjectHandles.Length))
                goto EXIT;
            // Only the first two handles in the device's order are touched.
            if (ObjectHandles.Length >= 2)
            {
                // The first object is cleared of protection so that it can be deleted.
                ResponseCode = SetObjectProtection(ObjectHandles[0], MTP_PROTECTIONSTATUS.MTP_PROTECTION_NO_PROTECTION);
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                    goto EXIT;
                // The second object is made read-only so that it survives the deletion.
                ResponseCode = SetObjectProtection(ObjectHandles[1], MTP_PROTECTIONSTATUS.MTP_PROTECTION_READONLY);
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                    goto EXIT;
            }
            else
            {
                // With one object this is 2 - 1 = 1 capture. The else branch is reached only when
                // the list holds fewer than two and is not empty.
                uint uMissedObjects = 2 - (uint)ObjectHandles.Length;
                // Format 0 lets the device choose its default capture format.
                ResponseCode = CaptureObject(uStorageID, FormatCode, uMissedObjects);
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                    goto EXIT;
                // The handles are listed again after capturing, and the response code of this
                // listing is not checked.
                ResponseCode = GetObjectHandles(uStorageID, FormatCode, uParentObject, out uNumObject, out ObjectHandles, false);
                // If the capture left the store short, the log below explains why, and the code
                // from the last listing is returned.
                if (ObjectHandles.Length >= 2)
                {
                    ResponseCode = SetObjectProtection(ObjectHandles[0], MTP_PROTECTIONSTATUS.MTP_PROTECTION_NO_PROTECTION);
                    if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                        goto EXIT;
                    ResponseCode = SetObjectProtection(ObjectHandles[1], MTP_PROTECTIONSTATUS.MTP_PROTECTION_READONLY);
                    if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                        goto EXIT;
                }
                else
                    Shell.Log(m_uShellLogLevel, "\nPartial deletion cannot be tested." +
                        "Number objects on the store are " + ObjectHandles.Length.ToString() + ". Two objects minimum required on the store");
            }
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
        * GetInvalidParentObject
        * This method gets an object handle, checks the format code, 
        * if it is an association, then uses the same else gets an 
        * object handle(Object Format) of non-association and uses 
        * the parallel handle.
        * ***************************************************************************/
        protected MTP_RESPONSECODE GetInvalidParentObject(uint uStorageID, MTP_FORMATCODE FormatCode, out uint uObjectHandle)
        {
            // Returns the handle of a file, which is not an association and so cannot serve as a
            // parent. With no files it returns 0x1000. On success the code is OK.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uint[] ObjectHandles = null;
            IMtpObjectInfo pObjectInfo = null;
            uObjectHandle = 0;

            // The files of the store (one is added to a store of folders alone).
            ResponseCode = GetNonAssociationObjectHandles(uStorageID, FormatCode, 0, out ObjectHandles);
            // The search is narrowed by FormatCode with parent 0, and that helper may add an
            // object when the store has no files.
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                Shell.Log(m_uShellLogLevel, "\nGetObjectHandles() failed.");
            else if (0 == ObjectHandles.Length)
            {
                uObjectHandle = 0x1000;
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
            }
            else
            {
                // The list already holds only files, so the first readable entry normally decides
                // the result. The handle is taken from its info.
                for (uint i = 0; i < ObjectHandles.Length; i++)
                {
                    ResponseCode = GetObjectInfo(ObjectHandles[i], out pObjectInfo, false);
                    if ((MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode) || (null == pObjectInfo))
                    {
                        Shell.Log(m_uShellLogLevel, "\nGetObjectInfo() failed.");
                        break;
                    }
                    if (MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION != pObjectInfo.GetFormatCode())
                    {
                        uObjectHandle = pObjectInfo.GetObjectHandle();
                        ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                        break;
                    }
                }
            }
            return ResponseCode;
        }

        /******************************************************************************
        * GetInvalidObjectHandle
        * Generates an invalid object handle (the largest handle on the store
        * incremented by 0x1000) and stores it in uObjectHandle 
        * ***************************************************************************/
        protected MTP_RESPONSECODE GetInvalidObjectHandle(uint uStorageID, MTP_FORMATCODE FormatCode, out uint uObjectHandle)
        {
            // Produces a handle that lies above every listed handle by adding 0x1000 to the
            // largest one. For example, the handles {5, 0x20, 3} give 0x1020. An empty store gives
            // 0x1000.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uint[] ObjectHandles = null;
            uint uNumHandles = 0;
            uObjectHandle = 0;

            // The listing is limited to the given format, so the largest handle is taken only
            // among objects of that format.
            ResponseCode = GetObjectHandles(uStorageID, FormatCode, 0, out uNumHandles, out ObjectHandles, false);
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                Shell.Log(m_uShellLogLevel, "\nGetObjectHandles() failed. Returned response code " + ResponseCode.ToString());
            else if (ObjectHandles.Length > 0)
            {
                // Sorting the array in place puts the largest handle last.
                Array.Sort(ObjectHandles);
                int iMaxVal = ObjectHandles.Length;
                uObjectHandle = (ObjectHandles[iMaxVal - 1] + 0x1000);

                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                Shell.Log(m_uShellLogLevel, "\nObtained an invalid object handle.");
            }
            else
            {
                uObjectHandle = 0x1000;
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                Shell.Log(m_uShellLogLevel, "\nObtained an invalid object handle.");
            }
            return ResponseCode;
        }

        /******************************************************************************
        * GetInvalidStorageID
        * This method gets an unsupported storage id and returns the same
        * ***************************************************************************/
        protected uint GetInvalidStorageID(uint[] uStorageIDs)
        {
            // Returns the same fixed ID whatever list is passed in.
            return 0xF0F0F0F0;
        }


        /******************************************************************************
         * GetUnSupportedFormatCode
         * This method generates an unsupported format code & stores the same in format 
         * code out parameter
         * ***************************************************************************/
        protected MTP_RESPONSECODE GetUnSupportedFormatCode(MTP_FORMATCODE[] SupportedFormats, out MTP_FORMATCODE FormatCode)
        {
            // Picks the first format code in the MTP_FORMATCODE enum above 0x3800 that is missing
            // from SupportedFormats. It returns OK with that code, or UNDEFINED with 0 when there
            // is none.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            FormatCode = 0;
            try
            {
                if (null == SupportedFormats)
                    goto EXIT;

                // Sorts the caller's array in place because BinarySearch needs sorted input.
                Array.Sort(SupportedFormats);

                //Get the Object Format Codes 
                MTP_FORMATCODE enumMember = 0;

                //Check the Object Format Code for validity
                Array array = Enum.GetValues(enumMember.GetType());

                // Values come in ascending order, so with 0x3801 supported and 0x3802 not, the
                // result is 0x3802.
                foreach (object inum in array)
                    if ((Array.BinarySearch(SupportedFormats, inum) < 0)
                        && ((int)(MTP_FORMATCODE)inum > 0x3800))
                    {
                        Shell.Log(m_uShellLogLevel, "\nObtained an unsupported format code.");
                        FormatCode = (MTP_FORMATCODE)inum;
                        ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                        break;
                    }
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nGetUnSupportedFormatCode() failed. Exception: " + e.Message);
            }
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
        * GetNonAssociationNumObjects
        *    This method gets no:of non-association objects in store
        * ***************************************************************************/
        protected MTP_RESPONSECODE GetNonAssociationNumObjects(uint uStorageID, out uint uNumObjects)
        {
            // Counts the objects on the store that are not associations. Each handle's info is
            // read once.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            IMtpObjectInfo pObjectInfo = null;
            uint[] ObjectHandles = null;
            uint uNonAssociationNumObjects = 0;
            uNumObjects = 0;

            // On failure uNumObjects holds whatever GetObjectHandles left in it, not a count of
            // files.
            ResponseCode = GetObjectHandles(uStorageID, 0, 0, out uNumObjects, out ObjectHandles, false);
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
            {
                goto EXIT;
            }

            // If an info read fails partway through the loop, the total handle count from
            // GetObjectHandles stays in uNumObjects.
            if (uNumObjects > 0)
            {
                for (uint i = 0; i < ObjectHandles.Length; i++)
                {
                    ResponseCode = GetObjectInfo(ObjectHandles[i], out pObjectInfo, false);
                    if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                    {
                        goto EXIT;
                    }
                    if (MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == pObjectInfo.GetFormatCode())
                    {
                        continue;
                    }
                    uNonAssociationNumObjects += 1;
                }
            }
            // Reached only after every info read succeeded.
            uNumObjects = uNonAssociationNumObjects;
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
        * GetNonAssociationObjectHandles
        *   This method gets a certain number of non-association object handles  and
        *   returns the same
        * ***************************************************************************/
        protected MTP_RESPONSECODE GetNonAssociationObjectHandles
                    (uint uStorageID, uint uParentHandle, uint uNumObjectRequired, out uint uNumNonAssoObjectHandles, out uint[] uNonAssoObjectHandles)
        {
            // Returns up to uNumObjectRequired file handles. When fewer exist, all of them are
            // returned in order. When one is wanted, the last one is returned. Otherwise distinct
            // handles are picked pseudo-randomly.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uint[] pNonAssoObjectHandles = null;
            uint uRequiredHandles = 0;
            uNonAssoObjectHandles = null;
            uNumNonAssoObjectHandles = 0;

            // The three-argument overload does the listing and the filtering of associations.
            ResponseCode = GetNonAssociationObjectHandles(uStorageID, uParentHandle, out pNonAssoObjectHandles);
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                goto EXIT;

            // With no files the result is OK, with a null array and a count of 0.
            if (null == pNonAssoObjectHandles || 0 == pNonAssoObjectHandles.Length)
            {
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                goto EXIT;
            }
            uRequiredHandles = uNumObjectRequired;
            //Fill out the available handles in the out parameter
            if (uNumObjectRequired > pNonAssoObjectHandles.Length)
            {
                // For example, asking for 5 when there are 3 files returns all 3 in the device's
                // order.
                uRequiredHandles = (uint)pNonAssoObjectHandles.Length;
                uNonAssoObjectHandles = new uint[uRequiredHandles];
                for (uint i = 0; i < uRequiredHandles; i++)
                    uNonAssoObjectHandles[i] = pNonAssoObjectHandles[i];
            }
            else
            //A need to enumerate the devices many times to get the Maximum and Minimum possible handles
            //Taking into considerations this same code cna apply for object handles of Device Properties & string memebrs
            //,all the possible handles are not obtained from various combinations of GetObjectHandles
            //So the searh size has to be incremented or the search mechanism has to be changed
            //This Logic will randomly order the object handles and returns the requiered number of non-association object handles
            {
                ArrayList uOrder = new ArrayList();
                int iIndex = 0;
                // The fixed seed makes the picks repeat from run to run for the same handle list.
                Random rnd = new Random(0);
                uNonAssoObjectHandles = new uint[uRequiredHandles];
                // Asking for 0 skips this branch and the loop, which gives an empty array and OK.
                if (1 == uRequiredHandles)//If number of object handles required is only 1 then return any last object handle
                {
                    uNonAssoObjectHandles[0] = pNonAssoObjectHandles[pNonAssoObjectHandles.Length - 1];
                    ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;

                    if (uNonAssoObjectHandles != null)
                        uNumNonAssoObjectHandles = (uint)uNonAssoObjectHandles.Length;
                    goto EXIT;
                }
                //Based on the length  of the number of objectshandles , do a randomized search for object handle
                for (uint i = 0; i < uRequiredHandles; i++)
                {
                    // Each pick starts at a random index and then probes forward, wrapping around,
                    // to the next index not yet used. For example, with 4 handles and index 2
                    // already taken, a draw of 2 becomes 3.
                    iIndex = rnd.Next(pNonAssoObjectHandles.Length);
                    while (true)
                    {
                        // The list of used indexes guarantees distinct handles. Since the count is
                        // at most the list length, a free index always exists.
                        if (-1 == uOrder.IndexOf(iIndex))
                        {
                            uOrder.Add(iIndex);
                            break;
                        }
                        iIndex++;
                        if (iIndex >= pNonAssoObjectHandles.Length)
                            iIndex = 0;
                    }
                    uNonAssoObjectHandles[i] = pNonAssoObjectHandles[iIndex];
                }
            }

            if (uNonAssoObjectHandles != null)
                uNumNonAssoObjectHandles = (uint)uNonAssoObjectHandles.Length;
            ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
        * GetNonAssociationObjectHandles
        *    This method gets non-association object handles and returns the same
        * ***************************************************************************/
        protected MTP_RESPONSECODE GetNonAssociationObjectHandles(uint uStorageID, uint uParentHandle, out uint[] uNonAssoObjectHandles)
        {
            // Lists the objects under the given parent and reads each object's info twice, first
            // to count the files and then to fill an array of exactly that size.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            IMtpObjectInfo pObjectInfo = null;
            uint[] ObjectHandles = null;
            uint uNonAssociationNumObjects = 0;
            uint uNumHandles = 0;
            uNonAssoObjectHandles = null;

            ResponseCode = GetObjectHandles(uStorageID, 0, uParentHandle, out uNumHandles, out ObjectHandles, false);
            // Zero handles returns the OK code with a null array.
            if ((MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode) || (0 == uNumHandles))
            {
                goto EXIT;
            }
            if (uNumHandles > 0)
            {
                for (uint i = 0; i < ObjectHandles.Length; i++)
                {
                    // Any failing info read during counting returns that code, and the out array
                    // stays null.
                    ResponseCode = GetObjectInfo(ObjectHandles[i], out pObjectInfo, false);
                    if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                    {
                        goto EXIT;
                    }
                    if (MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == pObjectInfo.GetFormatCode())
                    {
                        continue;
                    }
                    uNonAssociationNumObjects += 1;
                }
                if (uNonAssociationNumObjects > 0)
                {
                    //Fill All the Non-Association Handles
                    uNonAssoObjectHandles = new uint[uNonAssociationNumObjects];
                    uint uIndex = 0;
                    for (uint i = 0; i < ObjectHandles.Length; i++)
                    {
                        // The info is read again because the first pass kept only the count and
                        // not the handles.
                        ResponseCode = GetObjectInfo(ObjectHandles[i], out pObjectInfo, false);
                        if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                        {
                            // Indicates Error (object may have expired)
                            break;
                        }
                        if (MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == pObjectInfo.GetFormatCode())
                        {
                            continue;
                        }
                        if (uIndex > uNonAssociationNumObjects)
                            break;

                        uNonAssoObjectHandles[uIndex++] = ObjectHandles[i];
                    }
                }
                else
                {
                    // A store that holds only associations yields an empty array and OK.
                    Shell.Log(m_uShellLogLevel, "\nNo non-association handles are available on the device.");
                    uNonAssoObjectHandles = new uint[0];
                    ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                }
            }
        EXIT:
            return ResponseCode;
        }
        /// <summary>
        /// Lists the files of the given format under the parent. If there are none, it adds one
        /// object of that format with AddObjectToStore and lists again once. Adding an object
        /// changes the device as a side effect of this query.
        /// </summary>
        protected MTP_RESPONSECODE GetNonAssociationObjectHandles(uint uStorageID, MTP_FORMATCODE FormatCode, uint uParentHandle, out uint[] uImageObjectHandles)
        {
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            IMtpObjectInfo pObjectInfo = null;
            uint[] ObjectHandles = null;
            uint uNonAssociationNumObjects = 0;
            uint uNumHandles = 0;
            bool ImageEnumAttemptsForMore = false;
            uImageObjectHandles = null;



            // At most two passes, because ImageEnumAttemptsForMore marks the second pass.
            while (true)
            {
                ResponseCode = GetObjectHandles(uStorageID, FormatCode, uParentHandle, out uNumHandles, out ObjectHandles, false);
                // A failure on either pass, or zero handles on the second pass, gives an empty
                // array. On the second pass the code stays the OK from GetObjectHandles.
                if ((MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode) || (0 == uNumHandles && ImageEnumAttemptsForMore))
                {
                    uImageObjectHandles = new uint[0];
                    goto EXIT;
                }
                // The count carries over from the first pass, where it was 0, so the second pass
                // counts from 0 as well.
                if (uNumHandles > 0)
                {
                    foreach (uint Handle in ObjectHandles)
                    {
                        ResponseCode = GetObjectInfo(Handle, out pObjectInfo, false);
                        if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                        {
                            goto EXIT;
                        }
                        if (MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == pObjectInfo.GetFormatCode())
                        {
                            continue;
                        }
                        uNonAssociationNumObjects += 1;
                    }
                }
                // The loop stops as soon as files are found, or after the second pass whatever it
                // found.
                if (ImageEnumAttemptsForMore || uNonAssociationNumObjects != 0)
                {
                    break;
                }
                // no objects found, so we take a photo 
                Shell.Log(m_uShellLogLevel, "\nNo objects are there in store. Trying to add object");
                // One object of the format is added to the root of the store.
                ResponseCode = AddObjectToStore(uStorageID, FormatCode, 1);
                // The failure code of the addition is returned, and the out array stays null.
                if (ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED)
                    goto EXIT;
                if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                    goto EXIT;

                // Marks that the listing now repeats after the addition.
                ImageEnumAttemptsForMore = true;
            }

            // An addition reported as OK that produced no file is treated as a failure.
            if (ImageEnumAttemptsForMore && uNonAssociationNumObjects == 0)
            {
                Shell.Log(m_uShellLogLevel, "\nAddObjectToStore seems to be added an object. But store does not contain any object");
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            }
            else if (uNonAssociationNumObjects > 0)
            {
                //Fill All the Non-Association Handles
                uImageObjectHandles = new uint[uNonAssociationNumObjects];
                uint uIndex = 0;
                // Walks the handles from the last listing, reading each info again to skip
                // associations.
                foreach (uint Handle in ObjectHandles)
                {
                    ResponseCode = GetObjectInfo(Handle, out pObjectInfo, false);
                    if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                    {
                        //Indicates Error object may have expired
                        break;
                    }
                    if (MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == pObjectInfo.GetFormatCode())
                    {
                        continue;
                    }
                    if (uIndex > uNonAssociationNumObjects)
                        break;

                    uImageObjectHandles[uIndex++] = Handle;
                }
            }
            else
            {
                Shell.Log(m_uShellLogLevel, "\nNo non-association handles are available on the device.");
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            }
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
         * ClearErrorConditions
         * ***************************************************************************/
        protected MTP_RESPONSECODE ClearErrorConditions()
        {
            // Returns OK only if the driver call completes without throwing, and UNDEFINED
            // otherwise.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;

            try
            {
                m_pMTP.ClearErrorConditions();
                Shell.Log(m_uShellLogLevel, "\nClearErrorConditions success.");
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
            }
            catch (Exception e)
            {
                Shell.Log(m_uShellLogLevel, "\nClearErrorConditions failed. Exception: " + e.Message);
               
            }
            return ResponseCode;
        }

        /******************************************************************************
        * EnumerateImageObjects
        *    This method will return an array of imagehandles
        * ***************************************************************************/
        protected MTP_RESPONSECODE EnumerateImageObjects(uint uStorageID, uint uNumObjectRequired, out uint[] uImageObjectHandles)
        {
            // Uses the same selection as GetNonAssociationObjectHandles, applied to image objects.
            // It returns all of them when fewer than requested exist, the last one when one is
            // wanted, and otherwise distinct pseudo-random picks with a fixed seed.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uint[] TmpImageObjectHandles = null;
            uint uNumHandles = 0;
            uImageObjectHandles = null;

            // The two-argument overload below decides which objects count as images.
            ResponseCode = EnumerateImageObjects(uStorageID, out TmpImageObjectHandles);
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                goto EXIT;

            // No images gives OK with a null array.
            if (null == TmpImageObjectHandles || 0 == TmpImageObjectHandles.Length)
            {
                ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                goto EXIT;
            }
            uNumHandles = uNumObjectRequired;
            //Fill out the available handles in the out parameter
            if (uNumObjectRequired > TmpImageObjectHandles.Length)
            {
                uNumHandles = (uint)TmpImageObjectHandles.Length;
                uImageObjectHandles = new uint[uNumHandles];
                for (uint i = 0; i < uNumHandles; i++)
                    uImageObjectHandles[i] = TmpImageObjectHandles[i];
            }
            else
            //A need to enumerate the devices many times to get the Maximum and Minimum possible image handles
            //Taking into considerations this same code cna apply for object handles of Device Properties & string memebrs
            //,all the possible handles are not obtained from various combinations of GetObjectHandles
            //So the searh size has to be incremented or the search mechanism has to be changed
            //This Logic will randomly order the object handles and returns the requiered number of image objects
            {
                ArrayList uOrder = new ArrayList();
                int iIndex = 0;
                // The fixed seed makes the selection repeat from run to run for the same list.
                Random rnd = new Random(0);
                uImageObjectHandles = new uint[uNumHandles];
                // When one handle is wanted, the last image in the device's order is returned.
                if (1 == uNumHandles)//If number of object handles required is only 1 then return any last object handle
                {
                    uImageObjectHandles[0] = TmpImageObjectHandles[TmpImageObjectHandles.Length - 1];
                    ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                    goto EXIT;
                }
                //Based on the length  of the number of objectshandles , do a randomized search for object handle
                for (uint i = 0; i < uNumHandles; i++)
                {
                    // A random start index is probed forward with wrap-around until an unused
                    // index turns up, so no handle appears twice.
                    iIndex = rnd.Next(TmpImageObjectHandles.Length);
                    while (true)
                    {
                        if (-1 == uOrder.IndexOf(iIndex))
                        {
                            uOrder.Add(iIndex);
                            break;
                        }
                        iIndex++;
                        if (iIndex >= TmpImageObjectHandles.Length)
                            iIndex = 0;
                    }
                    uImageObjectHandles[i] = TmpImageObjectHandles[iIndex];
                }
            }
            ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
         * EnumerateImageObjects
         * ***************************************************************************/
        protected MTP_RESPONSECODE EnumerateImageObjects(uint uStorageID, out uint[] ImageHandles)
        {
            // Lists every object on the store and keeps those that IsThisAnImageObject accepts, in
            // the device's order.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uint uNumHandles = 0;
            uint[] ObjectHandles = null;
            ArrayList IamgeHandles = new ArrayList();
            ImageHandles = null;

            //Get Object Handles
            ResponseCode = GetObjectHandles(uStorageID, 0, 0, out uNumHandles, out ObjectHandles, false);
            // A store with no objects returns OK with a null array rather than an empty one.
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode || 0 == uNumHandles)
                goto EXIT;
            //Enumerate All The Image Handles
            foreach (uint ObjectHandle in ObjectHandles)
                if (this.IsThisAnImageObject(ObjectHandle))
                    IamgeHandles.Add(ObjectHandle);
            //Fill them into the out parameter array
            uint iCount = 0;
            // Objects whose info cannot be read count as not images and are simply left out.
            ImageHandles = new uint[IamgeHandles.Count];
            foreach (uint ImageHandle in IamgeHandles)
                ImageHandles[iCount++] = ImageHandle;
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
        * CreateAssociation
        *   This method creates an association object
        * ***************************************************************************/
        protected MTP_RESPONSECODE CreateAssociation(uint uStorageID, uint uParentHandle, out uint AssociationHandle)
        {
            // Creates a folder named X through SendObjectInfo alone and then returns the handle of
            // the first association found on the store.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uint[] pAssociationHandles = null;
            byte[] Buffer = null;
            IMtpObjectInfo NewObjectInfo = null;
            uint uResultStorageId;
            uint uResultParentHandle;
            uint uResultHandle;

            AssociationHandle = 0;

            //Create a new association object
            ResponseCode = NewObject(uStorageID, uParentHandle, MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION, "X", out NewObjectInfo, out Buffer);
            // A failure from NewObject is returned as is, and AssociationHandle stays 0.
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                goto EXIT;

            //Send the association info for creating an association object
            //Though it sends Buffer as Null, Device Sends Only Object Info
            //Only for associations
            ResponseCode = SendObjectInfo(uStorageID, uParentHandle, NewObjectInfo, out uResultStorageId, out uResultParentHandle, out uResultHandle);
            // A device that refuses the storage parameter is logged, and its code is returned with
            // AssociationHandle 0.
            if (MTP_RESPONSECODE.MTP_RESPONSE_PARAMETER_NOT_SUPPORTED == ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nSendObjectInfo operation does not support optional parameter StorageId. Cannot conduct association creation test.");
            }
            else
            {
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                    goto EXIT;

                //Obtain the any association handle from the suce store. 
                ResponseCode = EnumerateAssociationObjects(uStorageID, out pAssociationHandles);
                // Associations are searched across the whole store, and the first one found is
                // returned. If folders already existed, that may be an older association rather
                // than the one just made.
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                    goto EXIT;

                //If there is no association then there is a big problem which indicates SendObjectInfo does not create a new association
                if ((null == pAssociationHandles) || (0 == pAssociationHandles.Length))
                {
                    Shell.Log(m_uShellLogLevel, "\nNew association is not created. Test failed.");
                    ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                    goto EXIT;
                }
                else
                    AssociationHandle = pAssociationHandles[0];
            }
        EXIT:
            return ResponseCode;
        }

        /******************************************************************************
         * EnumerateAssociationObjects
         * ***************************************************************************/
        protected MTP_RESPONSECODE EnumerateAssociationObjects(uint uStorageID, out uint[] AssociationHandles)
        {
            // Lists every association on the store at any depth, because parent 0 acts as a
            // wildcard.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uint uNumObjects = 0;

            // The count is dropped here, and only the code and the array go back to the caller.
            ResponseCode = EnumObjectsOfSpecficAttrib(uStorageID, MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION, 0, out uNumObjects, out AssociationHandles);

            return ResponseCode;
        }

        /******************************************************************************
     * EnumObjectsOfSpecficAttrib
     * ***************************************************************************/
        protected MTP_RESPONSECODE EnumObjectsOfSpecficAttrib(uint uStorageID, MTP_FORMATCODE FormatCode, uint uParentHandle, out uint uNumObjectHandles)
        {
            // Returns just the number of matching objects and drops the handle array.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uint[] ObjectHandles = null;
            uNumObjectHandles = 0;


            ResponseCode = EnumObjectsOfSpecficAttrib(uStorageID, FormatCode, uParentHandle, out uNumObjectHandles, out ObjectHandles);

            return ResponseCode;
        }

        /******************************************************************************
         * EnumObjectsOfSpecficAttrib
         * ***************************************************************************/
        protected MTP_RESPONSECODE EnumObjectsOfSpecficAttrib(uint uStorageID, MTP_FORMATCODE FormatCode, uint uParentHandle, out uint uNumObjectHandles, out uint[] uObjectHandles)
        {
            // Lists every object on the store and keeps those that match both filters. A format or
            // parent of 0 matches anything. For example, ASSOCIATION with parent 0 returns every
            // folder on the store.
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uint uNumHandles = 0;
            IMtpObjectInfo pObjectInfo = null;
            ArrayList ObjectHandles = new ArrayList();
            MTP_FORMATCODE Format = MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED;
            uint[] pHandles = null;
            uNumObjectHandles = 0;
            uObjectHandles = null;

            //Enumerate Available Object Handles sandwiched between Format Checks and Parent Checks
            ResponseCode = GetObjectHandles(uStorageID, 0, 0, out uNumHandles, out pHandles, false);
            // The listing is not filtered by the device, and each object's info is checked one by
            // one below.
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
            {
                goto EXIT;
            }
            // An empty store returns the OK code from the listing, with a count of 0 and a null
            // array.
            if (0 == uNumHandles || null == pHandles)
            {
                Shell.Log(m_uShellLogLevel, "\nNo object are present in the store.");
                goto EXIT;
            }

            foreach (uint Handle in pHandles)
            {
                // One unreadable object aborts the enumeration with that code.
                ResponseCode = GetObjectInfo(Handle, out pObjectInfo, false);
                if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                {
                    goto EXIT;
                }

                try
                {
                    // The info object can throw when its format is read, so that is turned into
                    // UNDEFINED.
                    Format = pObjectInfo.GetFormatCode();
                }
                catch (Exception e)
                {
                    Shell.Log(m_uShellLogLevel, "\nGetFormatCode Failed. Exception: " + e.Message);
                    ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                    goto EXIT;
                }
                //Check the Format and Parent Handles of this object 
                if (Format == FormatCode || (0 == FormatCode))
                    if ((uParentHandle == pObjectInfo.GetParentHandle()) || (0 == uParentHandle))
                        ObjectHandles.Add(Handle);
            }
            // OK is set only after every object was checked.
            ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;

            try
            {
                uNumObjectHandles = (uint)ObjectHandles.Count;
            }
            catch
            {
                goto EXIT;
            }

            // A count of 0 gives an empty array rather than null.
            if (uNumObjectHandles > 0)
            {
                uint index = 0;
                uObjectHandles = new uint[uNumObjectHandles];
                foreach (uint ObjHandle in ObjectHandles)
                {
                    uObjectHandles[index] = ObjHandle;
                    index++;
                }
            }
            else
            {
                uObjectHandles = new uint[0];
            }
        EXIT:
            return ResponseCode;
        }
        /******************************************************************************
         * IsThisAnImageObject
         * ***************************************************************************/
        protected bool IsThisAnImageObject(uint uObject)
        {
            // Reads the object's format and returns true only for codes with both bits of 0x3800
            // set that are no larger than 0x3FFF. Any failure to read the format counts as false.
            bool bRetVal = false;
            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            MTP_FORMATCODE FormatCode = MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED;
            IMtpObjectInfo pObjectInfo = null;

            //Get Object Info And Check whether the Format Belogs to that of an Image or Not
            ResponseCode = GetObjectInfo(uObject, out pObjectInfo, false);
            // An object whose info cannot be read is treated as not an image.
            if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
            {
                goto EXIT;
            }
            try
            {

                FormatCode = pObjectInfo.GetFormatCode();
            }
            catch
            {
                goto EXIT;
            }
            // For example, 0x3801 passes, 0x3000 fails the bit test, and 0xB802 passes the bit
            // test but fails the upper limit.
            if ((0x3800 != (0x3800 & (int)FormatCode))
                || ((uint)0x3FFF < (uint)FormatCode))
                goto EXIT;
            bRetVal = true;
        EXIT:
            return bRetVal;
        }

    }
}
