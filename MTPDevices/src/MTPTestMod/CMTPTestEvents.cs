/*
 * Runs one MTP event compliance test per call. RunTestCase records the event and the mode.
 * PreRequisites starts the device with EventHandler as the callback, confirms support and opens
 * session 1. A per-event routine then triggers the event or prompts the user, waits up to 60
 * seconds on m_EventOccurred, and checks the device state. EventHandler copies m_nRet and the
 * handle, store ID, transaction ID or property code from the event's first parameter into fields
 * the routine reads after the wait. Results are PASS 0, FAIL 1, ABORTED 2 and NOT_SUPPORTED 3, and
 * RunTestCase reports NOT_SUPPORTED as PASS.
 */
using System;
using System.Xml.XPath;
using MtpLib;
using MTPHelperLibrary;
using System.Windows.Forms;

namespace MTPTestMod
{
    /// <summary>
    /// Class to test Events
    /// </summary>
    public class CMTPTestEvents:CMTPEvents
    {
        /// <summary>
        /// Log level passed with every Shell.Log call in this class.
        /// </summary>
        const uint m_uShellLogLevel = 0;
        /// <summary>
        /// Shared result. EventHandler overwrites it with PASS or FAIL for each event it handles,
        /// and each test routine reads it after the wait to learn whether the event's content was
        /// accepted. The routines also use it to carry their own outcome back to RunTestCase.
        /// </summary>
        int m_nRet = 1;//1=Fail;
        /// <summary>
        /// Result codes returned by the routines. RunTestCase turns NOT_SUPPORTED into PASS before
        /// returning, and returns ABORTED as it is.
        /// </summary>
        const int PASS = 0;
        const int FAIL = 1;
        const int ABORTED = 2;
        const int NOT_SUPPORTED = 3;

        /// <summary>
        /// Values for m_nEventMode and for RunTestCase's nMode argument.
        /// </summary>
        const int AUTOMATED = 0;
        const int MANUAL = 1;

        /// <summary>
        /// EventHandler copies the event's first parameter into these fields, and the matching test
        /// routine reads them once the wait has ended.
        /// </summary>
        uint m_RemovedObjectHandle = 0;
        uint m_AddedStoreID = 0;
        uint m_RemovedStoreID = 0;
        /// <summary>
        /// EventHandler splits m_RemovedStoreID into its low 16 bits (logical) and high 16 bits
        /// (physical). StoreRemovedManualTest uses the logical part to tell removal of a whole
        /// physical store (0xFFFF) from removal of a single logical store.
        /// </summary>
        uint m_RemovedLogicalId = 0;
        uint m_RemovedPhysicalId = 0;
        uint m_StorageIdReturned = 0;
        uint m_uTransactionIdReturned = 0;
        uint m_AddedObjectHandle = 0;
        uint m_ChangedObjectHandle = 0;

        /// <summary>
        /// RunTestCase sets this on each call. EventHandler reads it to decide whether
        /// DEVICEINFOCHANGED checks the property code (MANUAL) and whether OBJECTINFOCHANGED
        /// records the object handle (AUTOMATED).
        /// </summary>
        int m_nEventMode = AUTOMATED;

        /// <summary>
        /// Delegate wrapping EventHandler, created in PreRequisites and handed to StartMTPDevice
        /// together with TestEventCode.
        /// </summary>
        CMTPOperations.EVENTHANDLER pfnEventHandler = null;

        /// <summary>
        /// The one event code this run expects; EventHandler fails any other code it receives.
        /// </summary>
        MTP_EVENTCODE TestEventCode = MTP_EVENTCODE.UNDEFINED;
        MTP_RESPONSECODE m_ResponseCode = MTP_RESPONSECODE.UNDEFINED;
        /// <summary>
        /// The property the test changes or expects to change: FUNCTIONALMODE for
        /// DEVICEINFOCHANGED, IMAGESIZE for STORAGEINFOCHANGED, or whichever property
        /// GetAPropertyWithSetAttrib picks for DEVICEPROPCHANGED.
        /// </summary>
        MTP_DEVICEPROPCODE m_TestProperty = MTP_DEVICEPROPCODE.UNDEFINED;
        /// <summary>
        /// Property code taken from the first parameter of a DEVICEINFOCHANGED event (manual mode)
        /// or a DEVICEPROPCHANGED event; DevicePropChangedManualTest reads the new value of this
        /// property.
        /// </summary>
        MTP_DEVICEPROPCODE m_ReturnedProperty = MTP_DEVICEPROPCODE.UNDEFINED;
        /// <summary>
        /// This is set only by StorageInfoChangedAutomatedTest and is checked by the
        /// STORAGEINFOCHANGED case of the handler.
        /// </summary>
        uint ExpectedStoreId = 0;

        /// <summary>
        /// Parameterized Constructor
        /// </summary>
        /// <param name="tShell"></param>
        public CMTPTestEvents(CSShell.TestShell tShell)
        {
            // Shell comes from the base class and is the only logging path used by the methods
            // here.
            Shell = tShell;
        }

        /// <summary>
        /// Device event callback whose return value always equals m_nRet. Every early goto leaves
        /// m_nRet at FAIL; only falling through the switch sets PASS. A code other than
        /// TestEventCode fails at once. A matching code that has no case below passes without
        /// further checks.
        /// </summary>
        public int EventHandler(IMtpEvent Event)
        {
            // Reset on every call, so a PASS from an earlier event does not carry over to this
            // one.
            m_nRet = 1;
            MTP_EVENTCODE RcvedEventCode = Event.GetEventCode();

            // Only the event chosen by RunTestCase is accepted. For example, an OBJECTADDED
            // arriving during a STOREFULL test sets m_nRet to FAIL.
            if (RcvedEventCode != TestEventCode)
            {
                Shell.Log(m_uShellLogLevel, "\n" + RcvedEventCode + " is expected. But " + TestEventCode + " was received.");
                goto EVENTHANDLER_EXIT;
            }

            Shell.Log(m_uShellLogLevel, "\n" + RcvedEventCode + " is Received.");
            //which event it is?
            switch (TestEventCode)
            {
                // STOREFULL and CAPTURECOMPLETE keep their first parameter without checking it.
                // StoreFullAutomatedTest and CaptureCompleteAutomatedTest use it after the wait.
                case MTP_EVENTCODE.STOREFULL:
                    m_StorageIdReturned = Event.GetParam(0);
                    break;
                case MTP_EVENTCODE.CAPTURECOMPLETE:
                    m_uTransactionIdReturned = Event.GetParam(0);
                    break;
                // Only manual mode checks the property code: it must be nonzero and equal
                // m_TestProperty, which RunTestCase sets to FUNCTIONALMODE. In automated mode any
                // DEVICEINFOCHANGED event passes.
                case MTP_EVENTCODE.DEVICEINFOCHANGED:
                    if (MANUAL == m_nEventMode)
                    {
                        m_ReturnedProperty = (MTP_DEVICEPROPCODE)Event.GetParam(0);
                        if ((int)m_ReturnedProperty == 0)
                        {
                            Shell.Log(m_uShellLogLevel, "\nInvalid Property code received.");
                            goto EVENTHANDLER_EXIT;
                        }
                        else if (m_ReturnedProperty != m_TestProperty)
                        {
                            Shell.Log(m_uShellLogLevel, "\nWe expected " + m_TestProperty + " property to change. But " + m_ReturnedProperty + " got changed");
                            goto EVENTHANDLER_EXIT;
                        }
                    }
                    break;
                // Any code other than UNDEFINED is logged and accepted, and the else branch fails
                // a code of 0. DevicePropChangedManualTest later reads the value of whatever
                // property is named here.
                case MTP_EVENTCODE.DEVICEPROPCHANGED:
                    m_ReturnedProperty = (MTP_DEVICEPROPCODE)Event.GetParam(0);
                    if (MTP_DEVICEPROPCODE.UNDEFINED != m_ReturnedProperty)
                        Shell.Log(m_uShellLogLevel, "\nProperty code received: " + m_ReturnedProperty);
                    else if ((int)m_ReturnedProperty == 0)
                    {
                        Shell.Log(m_uShellLogLevel, "\nInvalid Property code received.");
                        goto EVENTHANDLER_EXIT;
                    }
                    break;
                // A handle of 0 fails. Any other handle is kept for the GetObject call in both
                // object added tests.
                case MTP_EVENTCODE.OBJECTADDED:
                    m_AddedObjectHandle = Event.GetParam(0);
                    if (m_AddedObjectHandle == 0)
                    {
                        Shell.Log(m_uShellLogLevel, "\nInvalid Object Handle received.");
                        goto EVENTHANDLER_EXIT;
                    }
                    Shell.Log(m_uShellLogLevel, "\nObject Handle received 0x" + m_AddedObjectHandle.ToString("X"));
                    break;
                // Automated mode records the handle so ObjectInfoChangedAutomatedTest can reread
                // that object's protection status. Manual mode accepts the event without looking
                // at its parameter.
                case MTP_EVENTCODE.OBJECTINFOCHANGED:
                    if (AUTOMATED == m_nEventMode)
                    {
                        m_ChangedObjectHandle = Event.GetParam(0);
                        if (m_ChangedObjectHandle == 0)
                        {
                            Shell.Log(m_uShellLogLevel, "\nInvalid object handle was received.");
                            goto EVENTHANDLER_EXIT;
                        }
                                
                    }
                    break;
                // The handle is kept so ObjectRemovedManualTest can check that the device no
                // longer returns info for it; a handle of 0 fails.
                case MTP_EVENTCODE.OBJECTREMOVED:
                    m_RemovedObjectHandle = Event.GetParam(0);
                    if (m_RemovedObjectHandle == 0)
                    {
                        Shell.Log(m_uShellLogLevel, "\nInvalid Object Handle received.");
                        goto EVENTHANDLER_EXIT;
                    }
                    break;
                // A store ID of 0 fails first, and any other ID must equal ExpectedStoreId. While
                // ExpectedStoreId is still 0, which lasts until StorageInfoChangedAutomatedTest
                // has read the store list, every STORAGEINFOCHANGED event therefore fails.
                case MTP_EVENTCODE.STORAGEINFOCHANGED:
                    uint Storeid = 0;
                    Storeid = Event.GetParam(0);
                    if (Storeid == 0)
                    {
                        Shell.Log(m_uShellLogLevel, "\nInvalid Store ID is returned");
                        goto EVENTHANDLER_EXIT;
                    }
                    // ExpectedStoreId is set by StorageInfoChangedAutomatedTest. An event for any
                    // other store fails without a log line.
                    if (Storeid != ExpectedStoreId)
                        goto EVENTHANDLER_EXIT;
                    break;
                // A store ID of 0 fails; otherwise StoreAddedManualTest looks for this exact ID in
                // a fresh store list.
                case MTP_EVENTCODE.STOREADDED:
                    m_AddedStoreID = Event.GetParam(0);
                    if (m_AddedStoreID == 0)
                    {
                        Shell.Log(m_uShellLogLevel, "\nInvalid storage ID was received.");
                        goto EVENTHANDLER_EXIT;
                    }
                    break;
                case MTP_EVENTCODE.STOREREMOVED:
                    m_RemovedStoreID = Event.GetParam(0);
                    if (m_RemovedStoreID == 0)
                    {
                        Shell.Log(m_uShellLogLevel, "\nInvalid storage ID was received.");
                        goto EVENTHANDLER_EXIT;
                    }
                    // For 0x00020001 the logical ID is 1 and the physical ID is 2. For 0x0002FFFF
                    // the logical part is 0xFFFF, which this code and StoreRemovedManualTest treat
                    // as physical store 2 removed with all its logical stores.
                    m_RemovedLogicalId = m_RemovedStoreID & 0xFFFF;
                    m_RemovedPhysicalId = (m_RemovedStoreID & 0xFFFF0000) >> 16;
                    if (0xFFFF == m_RemovedLogicalId)
                        Shell.Log(m_uShellLogLevel, "\nA physical store was completely removed along with its logical stores.");
                    else
                        Shell.Log(m_uShellLogLevel, "\nA logical store with ID " + m_RemovedLogicalId + " in physical store " + m_RemovedPhysicalId + " was removed.");
                    break;
                default:
                    break;
            }//switch end.
            // Reached only when no case above jumped to the exit label.
            m_nRet = PASS;
    EVENTHANDLER_EXIT:
            return m_nRet;
        }//EventHandler End

        /// <summary>
        /// Prepares the device for one event test and returns PASS, FAIL or NOT_SUPPORTED. On PASS
        /// the device stays started with session 1 open for the test routine. On any other result
        /// it closes what it opened: a failure before BeginSession ends only the device, and a
        /// failure after it ends the session and then the device.
        /// </summary>
        int PreRequisites(string szDevFileName)
        {
            //is the test event supported? 
            int nRet = PASS;

            // A failure to create the delegate is logged as FAIL. The jump to EXIT then calls
            // EndMTP without a session having been begun.
            try
            {
                pfnEventHandler = new CMTPOperations.EVENTHANDLER(EventHandler);
            }
            catch
            {
                nRet = FAIL;
                Shell.Log(m_uShellLogLevel, "\nEVENTHANDLER instantiation failed");
                goto EXIT;
            }

            //Start MTP device
            if (!StartMTPDevice(szDevFileName,TestEventCode,pfnEventHandler))
            {
                // StartMTPDevice receives the device file name, the event code and the delegate.
                // When it returns false no session exists yet, so only EndMTP runs at EXIT.
                nRet = FAIL;
                goto EXIT;
            }
            // INVALIDPARAMETER from IsEventSupported is treated as the event being unsupported and
            // gives NOT_SUPPORTED, which RunTestCase reports as PASS. Any other non-OK response
            // gives FAIL.
            m_ResponseCode = IsEventSupported(TestEventCode);
            if (MTP_RESPONSECODE.INVALIDPARAMETER == m_ResponseCode)
            {
                nRet = NOT_SUPPORTED;
                Shell.Log(m_uShellLogLevel, "\n" + TestEventCode + " is not supported by this device");
                goto EXIT;
            }
            else if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                nRet = FAIL;
                Shell.Log(m_uShellLogLevel, "\n" + TestEventCode + " event test is abandoned. ");
                goto EXIT;
            }
            else
            {
                Shell.Log(m_uShellLogLevel, "\n" + TestEventCode + " is supported by this device");
            }

            // Session 1 is opened before the property checks: a device describes a property only
            // within a session.
            m_ResponseCode = BeginSession(1);
            // A failed BeginSession still goes through ENDSESSION, so EndSession runs before
            // EndMTP.
            if (MTP_RESPONSECODE.OK != m_ResponseCode)//is a session open yet?
            {
                nRet = FAIL;
                goto ENDSESSION;
            }
            // Only DEVICEINFOCHANGED needs extra checks here. The functional mode property must be
            // described by the device and be settable, because both of its routines read the
            // property and the automated one writes it. INVALIDPARAMETER from either check gives
            // NOT_SUPPORTED; any other non-OK response gives FAIL.
            switch (TestEventCode)
            {
                case MTP_EVENTCODE.DEVICEINFOCHANGED:
                    m_TestProperty = MTP_DEVICEPROPCODE.FUNCTIONALMODE;
                    m_ResponseCode = IsPropertySupported(m_TestProperty);
                    if (MTP_RESPONSECODE.INVALIDPARAMETER == m_ResponseCode)
                    {
                        nRet = NOT_SUPPORTED;
                        Shell.Log(m_uShellLogLevel, "\n" + m_TestProperty + " property is not supported on this device. So " + TestEventCode+" event cannot be tested");
                        goto ENDSESSION;
                    }
                    else if (MTP_RESPONSECODE.OK != m_ResponseCode)
                    {
                        Shell.Log(m_uShellLogLevel, "\n" + TestEventCode + " Event test is abandoned. ");
                        nRet = FAIL;
                        goto ENDSESSION;
                    }
                    m_ResponseCode = IsSetSupported(m_TestProperty);
                    if (MTP_RESPONSECODE.INVALIDPARAMETER == m_ResponseCode)
                    {
                        nRet = NOT_SUPPORTED;
                        Shell.Log(m_uShellLogLevel, "\n" + m_TestProperty + " property does not support SET attribute .  So " + TestEventCode + " event can not be tested as Functional modecannot be changed");
                        goto ENDSESSION;
                    }
                    else if (MTP_RESPONSECODE.OK != m_ResponseCode)
                    {
                        Shell.Log(m_uShellLogLevel, "\n" + TestEventCode + " Event test is abandoned. ");
                        nRet = FAIL;
                        goto ENDSESSION;
                    }
                    break;
                default:
                    break;
            }
// The cleanup labels run in order, so a jump to ENDSESSION also passes through EXIT. On PASS
// neither call runs and the session stays open.
ENDSESSION:
            if (PASS != nRet)
                EndSession();
EXIT: 
            if (PASS != nRet)
                EndMTP();
            return nRet;

        }

        /// <summary>
        /// Triggers CAPTURECOMPLETE by capturing one object into the first store with the first
        /// supported format and transaction ID 1. It passes when the transaction ID carried by the
        /// event equals what GetLastTransactionId reports. Setup failures return m_nRet unchanged,
        /// which is the FAIL set by RunTestCase unless the handler has already written to it.
        /// </summary>
        int CaptureCompleteAutomatedTest()
        {
            // Cleared so that only the value from this run's event can match the last transaction
            // ID.
            m_uTransactionIdReturned = 0;
            uint[] StorageIdArr = null;
            MTP_FORMATCODE[] SupportedObjFormats = null;
            
            m_ResponseCode = GetStorageIDs(out StorageIdArr);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto CAPTURECOMPLETEAUTOMATEDTESTEXIT;
            }
            else if (null == StorageIdArr || (0 == StorageIdArr.Length))
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no stores available on this device.Test is abandoned.");
                goto CAPTURECOMPLETEAUTOMATEDTESTEXIT;
            }
            // Only the first format is used by the capture, but an empty format list still ends
            // the test.
            m_ResponseCode  = EnumerateObjectFormats(out SupportedObjFormats);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto CAPTURECOMPLETEAUTOMATEDTESTEXIT;
            }
            else if (null == SupportedObjFormats || (0 == SupportedObjFormats.Length))
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no object formats supported by this device.Test is abandoned.");
                goto CAPTURECOMPLETEAUTOMATEDTESTEXIT;
            }
            ulong FreeSpaceOfStore = 0;
            ResetDevicePropValue(MTP_DEVICEPROPCODE.IMAGESIZE); // Reset Image Size to optimum for image store only
            // Frees room in the first store before capturing; the count 5 is passed as given.
            // OPERATIONNOTSUPPORTED is logged as no deletion being possible. That or any other
            // non-OK response ends the test with m_nRet as it is.
            m_ResponseCode = MakeRoomForCapturingImages(StorageIdArr[0],5,out FreeSpaceOfStore);
            if (MTP_RESPONSECODE.OPERATIONNOTSUPPORTED == m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nThere is no space in the store. No deletion operations are supported. So Test is abandoned.");
                goto CAPTURECOMPLETEAUTOMATEDTESTEXIT;
            }
            else if (MTP_RESPONSECODE.OK != m_ResponseCode)
                goto CAPTURECOMPLETEAUTOMATEDTESTEXIT;

            Shell.Log(m_uShellLogLevel, "\nTesting for the " + TestEventCode);
            uint uTransactionId = 1;//Hardcoding to 1, since in this test only Event channel will be connected. so irrespeective of the response code the session will be closed.

            // OPERATIONNOTSUPPORTED here sets m_nRet to 0 (PASS), so a device that cannot capture
            // passes this test without the event being checked.
            m_ResponseCode = CaptureObject(StorageIdArr[0], SupportedObjFormats[0], uTransactionId);
            if (MTP_RESPONSECODE.OPERATIONNOTSUPPORTED == m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nNo relevant operations are supported to capture new objects Test is abandoned.");
                m_nRet = 0;// since no relevant operations are supported, we will skip this test.
                goto CAPTURECOMPLETEAUTOMATEDTESTEXIT;
            }
            else if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nCaptureObject failed");
                goto CAPTURECOMPLETEAUTOMATEDTESTEXIT;
            }

            // Waits at most 60000 ms (60 s) for m_EventOccurred. A timeout returns with m_nRet as
            // it stands.
            if (false == m_EventOccurred.WaitOne(60000, false))//Wait for the event to occur
            {
                Shell.Log(m_uShellLogLevel, "\nEvent timed out. " + TestEventCode + " event has not arrived. The testcase failed.");
                goto CAPTURECOMPLETEAUTOMATEDTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nEvent " + TestEventCode + " has arrived. Continuing with further verification.");

            uint uTransactionId1 = 0;
            // m_nRet holds the last value EventHandler wrote, or the FAIL set by RunTestCase if
            // the handler wrote none. A nonzero value ends the test.
            if (0 != m_nRet)
            {
                goto CAPTURECOMPLETEAUTOMATEDTESTEXIT;
            }
            // m_nRet is reset to FAIL so that every later failure returns FAIL without setting it
            // again.
            m_nRet = FAIL;
            m_ResponseCode = GetLastTransactionId(out uTransactionId1);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nGetLastTransactionId failed with error " + m_ResponseCode);
                goto CAPTURECOMPLETEAUTOMATEDTESTEXIT;
            }
            // For example, GetLastTransactionId reporting 1 and an event parameter of 1 pass. An
            // event parameter of 0, which the handler stores unchecked, fails here.
            if (m_uTransactionIdReturned != uTransactionId1)
            {
                Shell.Log(m_uShellLogLevel, "\nEvent verification failed.");
                goto CAPTURECOMPLETEAUTOMATEDTESTEXIT;
            }
            m_nRet = PASS;
            Shell.Log(m_uShellLogLevel, "\nEvent: " + TestEventCode + " test and verification succeeded");
    CAPTURECOMPLETEAUTOMATEDTESTEXIT:
            return m_nRet;
        }//end of CaptureCompleteAutomatedTest

        /// <summary>
        /// Picks the first supported FUNCTIONALMODE value that differs from the current one, sets
        /// it, and waits for DEVICEINFOCHANGED. After the handler has accepted the event it sets
        /// the original value back. With a current value of 1 and supported values {1, 2, 3}, it
        /// sets 2 and later restores 1.
        /// </summary>
        int DeviceInfoChangedAutomatedTest()
        {
            object CurrentPropValue = null;
            MTP_DATATYPE Dtype = MTP_DATATYPE.UNDEFINED;
            object ValueToBeused = null;
            pfnEventHandler = null;
            m_ResponseCode = MTP_RESPONSECODE.UNDEFINED;

            Shell.Log(m_uShellLogLevel, "\nProperty " + m_TestProperty + " is Used for testing.");
            m_ResponseCode = GetDataType(m_TestProperty,out Dtype);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto DEVICEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            m_ResponseCode = GetCurrentValue(m_TestProperty, out CurrentPropValue);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto DEVICEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            object[] arrOfSupPropVal = null;
            m_ResponseCode = GetDeviceSupportedPropValues(m_TestProperty, out arrOfSupPropVal);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto DEVICEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            // An empty list of supported values counts as PASS without testing, and no change is
            // attempted.
            if ((null == arrOfSupPropVal) || (0 == arrOfSupPropVal.Length))
            {
                m_nRet = PASS;
                Shell.Log(m_uShellLogLevel, "\nThere are no property values available for " + m_TestProperty + "Test is abandoned.");
                goto DEVICEINFOCHANGEDAUTOMATEDTESTEXIT;
            }


            bool FoundOne = false;
            // Values are compared with Equals on the boxed objects, and the first one not equal to
            // the current value is used.
            foreach (object ob in arrOfSupPropVal)
            {
                if (false == ob.Equals(CurrentPropValue))
                {
                    ValueToBeused = ob;
                    FoundOne = true;
                    break;
                }
            }
            // When every supported value equals the current one, nothing is set and m_nRet is
            // returned unchanged.
            if (false == FoundOne)
            {
                Shell.Log(m_uShellLogLevel, "\nThis event is not tested. No other supported property values found on this device");
                goto DEVICEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nTesting for the " + TestEventCode);
            m_ResponseCode = SetDevicePropValue(m_TestProperty, ref ValueToBeused);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto DEVICEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            // The handler's verdict in m_nRet is read only after this wait returns true.
            if (false == m_EventOccurred.WaitOne(60000, false))//Wait for the event to occur
            {
                Shell.Log(m_uShellLogLevel, "\nEvent timed out. " + TestEventCode + " event has not arrived. The testcase failed.");
                goto DEVICEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nEvent " + TestEventCode + " has arrived. Continuing with further verification.");

            // A nonzero m_nRet means the handler rejected the event or no verdict was written; the
            // test ends without restoring the property.
            if (0 != m_nRet)
            {
                goto DEVICEINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            Shell.Log(m_uShellLogLevel, "\nEvent: " + TestEventCode + " test succeeded");

            // The original value is restored only after the event has been accepted; an earlier
            // exit leaves the device set to ValueToBeused.
            m_ResponseCode = SetDevicePropValue(m_TestProperty, ref CurrentPropValue);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto DEVICEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            m_nRet = PASS;
    DEVICEINFOCHANGEDAUTOMATEDTESTEXIT:
            return m_nRet;
        }//end of DeviceInfoChangedAutomatedTest

        /// <summary>
        /// Works like the device info test, but the property comes from GetAPropertyWithSetAttrib
        /// and the event checked is DEVICEPROPCHANGED. There is no restore step, so the device
        /// keeps the new value. No settable property, or no alternative value, counts as PASS
        /// without testing.
        /// </summary>
        int DevicePropChangedAutomatedTest()
        {
            object OldPropValue = null;
            object ValueToBeUsed = null;
            bool FoundNewValue = false;
            MTP_DATATYPE Dtype = MTP_DATATYPE.UNDEFINED;;
            // m_TestProperty is overwritten with whichever settable property the helper returns.
            m_TestProperty = MTP_DEVICEPROPCODE.UNDEFINED;
            if (false == GetAPropertyWithSetAttrib(out m_TestProperty))
            {
                Shell.Log(m_uShellLogLevel, "\nNo property with SET Attribute is supported by this device. Test is abandoned.");
                m_nRet = PASS;
                goto DEVICEPROPERTYCHANGEDATUTOMATEDTEST;
            }
            Shell.Log(m_uShellLogLevel, "\nProperty " + m_TestProperty + " is Used for testing.");

            m_ResponseCode = GetDataType(m_TestProperty, out Dtype);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto DEVICEPROPERTYCHANGEDATUTOMATEDTEST;
            }

            m_ResponseCode = GetCurrentValue(m_TestProperty, out OldPropValue);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto DEVICEPROPERTYCHANGEDATUTOMATEDTEST;
            }

            object[] arrOfSupPropVal = null;
            m_ResponseCode = GetDeviceSupportedPropValues(m_TestProperty, out arrOfSupPropVal);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto DEVICEPROPERTYCHANGEDATUTOMATEDTEST;
            }

            if ((null == arrOfSupPropVal) || (0 == arrOfSupPropVal.Length))
            {
                m_nRet = PASS;
                Shell.Log(m_uShellLogLevel, "\nThere are no property values available for " + m_TestProperty + "Test is abandoned.");
                goto DEVICEPROPERTYCHANGEDATUTOMATEDTEST;
            }

            foreach (object ob in arrOfSupPropVal)
            {
                if (false == ob.Equals(OldPropValue))
                {
                    ValueToBeUsed = ob;
                    FoundNewValue = true;
                    break;
                }
            }
            if (false == FoundNewValue)
            {
                Shell.Log(m_uShellLogLevel, "\nTo test this event we need to change some property value.No other supported property values found on this device for the property used for testing, this event is not tested.");
                m_nRet = PASS;
                goto DEVICEPROPERTYCHANGEDATUTOMATEDTEST;
            }


            Shell.Log(m_uShellLogLevel, "\nTesting for the " + TestEventCode);
            
            // Writing the property is the trigger, and DEVICEPROPCHANGED is the event awaited
            // after this write.
            m_ResponseCode = SetDevicePropValue(m_TestProperty, ref ValueToBeUsed);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto DEVICEPROPERTYCHANGEDATUTOMATEDTEST;
            }
            if (false == m_EventOccurred.WaitOne(60000, false))//Wait for the event to occur
            {
                Shell.Log(m_uShellLogLevel, "\nEvent timed out. " + TestEventCode + " event has not arrived. The testcase failed.");
                goto DEVICEPROPERTYCHANGEDATUTOMATEDTEST;
            }

            Shell.Log(m_uShellLogLevel, "\nEvent " + TestEventCode + " has arrived. Continuing with further verification.");

            // The result is the handler's verdict alone: 0 becomes PASS and anything else becomes
            // FAIL.
            if (0 == m_nRet)
                m_nRet = PASS;
            else
                m_nRet = FAIL;


    DEVICEPROPERTYCHANGEDATUTOMATEDTEST:
            return m_nRet;
        }//end of DevicePropChangedAutomatedTest

        /// <summary>
        /// Triggers OBJECTADDED by capturing into the first store and waits for the event. It then
        /// passes when GetObject on the handle from the event returns OK with a nonzero byte count.
        /// Setup failures return m_nRet unchanged.
        /// </summary>
        int ObjectAddedAutomatedTest()
        {
            // Cleared so that only a handle from this run's event is retrieved.
            m_AddedObjectHandle = 0;
            uint[] StorageIdArr = null;
            MTP_FORMATCODE[] SupportedObjFormats = null;

            m_ResponseCode = GetStorageIDs(out StorageIdArr);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto OBJECTADDEDAUTOMATEDTESTEXIT;
            }
            else if ((null == StorageIdArr) || (0 == StorageIdArr.Length))
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no stores available on this device.Test is abandoned.");
                goto OBJECTADDEDAUTOMATEDTESTEXIT;
            }
            m_ResponseCode = EnumerateObjectFormats(out SupportedObjFormats);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto OBJECTADDEDAUTOMATEDTESTEXIT;
            }
            else if ((null == SupportedObjFormats ) ||(0 == SupportedObjFormats.Length))
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no object formats supported by this device.Test is abandoned.");
                goto OBJECTADDEDAUTOMATEDTESTEXIT;
            }

            ulong FreeSpaceOfStore = 0;
            ResetDevicePropValue(MTP_DEVICEPROPCODE.IMAGESIZE); // Reset Image Size to optimum for image store only
            // The same room-making step as in the capture complete test, applied to the first
            // store.
            m_ResponseCode = MakeRoomForCapturingImages(StorageIdArr[0], 5, out FreeSpaceOfStore);
            if (MTP_RESPONSECODE.OPERATIONNOTSUPPORTED == m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nThere is no space in the store. No deletion operations are supported. So Test is abandoned.");
                goto OBJECTADDEDAUTOMATEDTESTEXIT;
            }
            else if (MTP_RESPONSECODE.OK != m_ResponseCode)
                goto OBJECTADDEDAUTOMATEDTESTEXIT;
            Shell.Log(m_uShellLogLevel, "\nTesting for the " + TestEventCode);

            m_ResponseCode = CaptureObject(StorageIdArr[0], (uint)1);// hardcoding to 1, since all result codes will be treated as FAIL as only Event channel will be connected.
            // Here INVALIDPARAMETER is read as the device lacking an add operation. That and any
            // other non-OK response return m_nRet unchanged.
            if (MTP_RESPONSECODE.INVALIDPARAMETER == m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nDevice does not support operations to add object to store. Can not test ObjectAdded event");
                goto OBJECTADDEDAUTOMATEDTESTEXIT;
            }
            else if (MTP_RESPONSECODE.OK != m_ResponseCode)
                goto OBJECTADDEDAUTOMATEDTESTEXIT;

            if (false == m_EventOccurred.WaitOne(60000, false))//Wait for the event to occur
            {
                Shell.Log(m_uShellLogLevel, "\nEvent timed out. " + TestEventCode + " event has not arrived. The testcase failed.");
                goto OBJECTADDEDAUTOMATEDTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\n" + TestEventCode + " event has arrived. Continuing with further verification.");

            if (0 != m_nRet)
            {
                goto OBJECTADDEDAUTOMATEDTESTEXIT;
            }
            m_nRet = FAIL;
            uint NumberOfBytes = 0;
            m_ResponseCode = GetObject(m_AddedObjectHandle, out NumberOfBytes);
            // A non-OK response and a zero-byte object both fail; m_nRet is already FAIL at this
            // point.
            if (MTP_RESPONSECODE.OK != m_ResponseCode || 0 == NumberOfBytes)
            {
                Shell.Log(m_uShellLogLevel, "\nNewly added object could not be retrieved.");
                goto OBJECTADDEDAUTOMATEDTESTEXIT;
            }
            m_nRet = PASS;
    OBJECTADDEDAUTOMATEDTESTEXIT:
            return m_nRet;
        }//end of ObjectAddedAutomatedTest

        /// <summary>
        /// Toggles the protection status of the first object in the first store, adding an object
        /// first if the store is empty. It then waits for OBJECTINFOCHANGED and rereads the object
        /// named by the event to check that its status now equals the toggled value. Finally it
        /// writes the original status back to the object it was taken from.
        /// </summary>
        int ObjectInfoChangedAutomatedTest()
        {
            uint[] StorageIdArr = null;
            IMtpObjectInfo ObjInfo = null;
            MTP_PROTECTIONSTATUS OriginalProtectionStatus;
            MTP_PROTECTIONSTATUS NewProtectionStatus = MTP_PROTECTIONSTATUS.NOTPROTECTED;
            MTP_FORMATCODE[] SupportedObjFormats = null;

            m_ChangedObjectHandle = 0;
            uint[] ObjectHandles = null;
            uint ObjHandleCount = 0;

            m_ResponseCode = GetStorageIDs(out StorageIdArr);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            else if ((null == StorageIdArr) || (0 == StorageIdArr.Length))
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no stores available on this device.Test is abandoned.");
                goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            m_ResponseCode = EnumerateObjectFormats(out SupportedObjFormats);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            else if ((null == SupportedObjFormats )||(0 == SupportedObjFormats.Length))
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no object formats supported by this device.Test is abandoned.");
                goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            // Enumerates the objects of the first store, passing the default format code and the 0
            // as given. If the count is 0, one object is added and the enumeration is repeated, so
            // every path that reaches GetObjectInfo has a nonzero count.
            m_ResponseCode = EnumObjectsOfSpecficAttrib(StorageIdArr[0], default(MTP_FORMATCODE), 0, out ObjHandleCount, out ObjectHandles);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            else if (0 == ObjHandleCount)
            {
                Shell.Log(m_uShellLogLevel, "\nNo objects are there in store. Trying to add some object");
                m_ResponseCode = AddObjectToStore(StorageIdArr[0], default(MTP_FORMATCODE), (uint)1);// Hardcode to 1 since the Event channel will be alone open
                // OPERATIONNOTSUPPORTED from AddObjectToStore ends the test without a log line and
                // with m_nRet unchanged.
                if (MTP_RESPONSECODE.OPERATIONNOTSUPPORTED == m_ResponseCode)
                {
                    goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
                }
                else if (MTP_RESPONSECODE.OK != m_ResponseCode)
                {
                    Shell.Log(m_uShellLogLevel, "\nAddObjectToStore failed.");
                    goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
                }

                m_ResponseCode = EnumObjectsOfSpecficAttrib(StorageIdArr[0], default(MTP_FORMATCODE), 0, out ObjHandleCount, out ObjectHandles);
                if (MTP_RESPONSECODE.OK != m_ResponseCode)
                {
                    Shell.Log(m_uShellLogLevel, "\nEnumerateObjects failed. Failed to add objects to store.");
                    goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
                }
                else if (0 == ObjHandleCount)
                {
                    Shell.Log(m_uShellLogLevel, "\nNo objects are available in the store. AddObjectToStore has not added any object.Test cannot be continued.");
                    goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
                }
            }

            Shell.Log(m_uShellLogLevel, "\nTesting for the " + TestEventCode);

            // The object tested is ObjectHandles[0], and the status read from it here is the
            // original status that is restored at the end.
            m_ResponseCode = GetObjectInfo(ObjectHandles[0], out ObjInfo);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            OriginalProtectionStatus = ObjInfo.GetProtectionStatus();

            // The status is toggled to its opposite: READONLY becomes NOTPROTECTED, and anything
            // else becomes READONLY. NewProtectionStatus holds the new value that is expected
            // later.
            NewProtectionStatus = MTP_PROTECTIONSTATUS.READONLY;
            if (MTP_PROTECTIONSTATUS.READONLY == OriginalProtectionStatus)
                NewProtectionStatus = MTP_PROTECTIONSTATUS.NOTPROTECTED;

            m_ResponseCode = SetObjectProtection(ObjectHandles[0], NewProtectionStatus);
            // A device that cannot set protection passes, with the event left untested.
            if (MTP_RESPONSECODE.OPERATIONNOTSUPPORTED == m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nSetObjectProtection is not supported by the device");
                Shell.Log(m_uShellLogLevel, "\n" + TestEventCode + " Event is not tested.");
                m_nRet = PASS;
                goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            else if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nSetObjectProtection failed with error " + m_ResponseCode);
                goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            // Session 1 will be closed automatically when session 2 is opened
            m_ResponseCode = BeginSession(2);
            // If the second session cannot be opened the test counts as PASS and the event is
            // never awaited.
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nDevice doesnt support multiple session, Test is abandoned");
                m_nRet = PASS;
                goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            // EndSession is called on both the timeout path and the success path, so session 2 is
            // closed before the object is reread.
            if (false == m_EventOccurred.WaitOne(60000, false))//Wait for the event to occur
            {
                Shell.Log(m_uShellLogLevel, "\nEvent timed out. " + TestEventCode + " event has not arrived. The testcase failed.");
                EndSession();
                goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            Shell.Log(m_uShellLogLevel, "\nEvent " + TestEventCode + " has arrived. Continuing with further verification.");

            EndSession();

            if (0 != m_nRet)
            {
                goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            m_nRet = FAIL;

            // m_ChangedObjectHandle comes from the event; the handler records it only in automated
            // mode, which is the only mode that reaches this routine.
            m_ResponseCode = GetObjectInfo(m_ChangedObjectHandle, out ObjInfo);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nGetObjectInfo failed with response code " + m_ResponseCode);
                goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            // For example, an original READONLY object is set to NOTPROTECTED, so the reread
            // status must be NOTPROTECTED; an original NOTPROTECTED object must read back as
            // READONLY.
            MTP_PROTECTIONSTATUS OtherProtStatus = ObjInfo.GetProtectionStatus();
            if (OtherProtStatus != NewProtectionStatus)
            {
                Shell.Log(m_uShellLogLevel, "\nProtection status verification failed.");
                goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            m_nRet = PASS;
            Shell.Log(m_uShellLogLevel, "\nTest and Verification of the ObjectInfo changed Event Succeeded");

            // The restore happens only after verification has passed. m_nRet is already PASS, so a
            // failed restore is logged and the test still returns PASS.
            m_ResponseCode = SetObjectProtection(ObjectHandles[0], OriginalProtectionStatus);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nSetObjectProtection failed with error " + m_ResponseCode);
                goto OBJECTINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            m_nRet = PASS;
    OBJECTINFOCHANGEDAUTOMATEDTESTEXIT:
            return m_nRet;
        }//end of ObjectInfoChangedAutomatedTest

        /// <summary>
        /// The test changes the image size property and waits for the event. It then passes if the free
        /// space counted in objects of the first store differs from the count taken before the
        /// change.
        /// </summary>
        int StorageInfoChangedAutomatedTest()
        {
            // CurrentPropValue keeps the original image size so it can be written back once
            // verification succeeds.
            object CurrentPropValue = null;
            MTP_DATATYPE Dtype = MTP_DATATYPE.UNDEFINED;
            object ValueToBeused = null;
            // ExpectedStoreId is also the store the STORAGEINFOCHANGED handler accepts, so it is set before
            // anything else can trigger an event.
            ExpectedStoreId = 0;
            uint[] StorageIdArr = null;

            m_ResponseCode = GetStorageIDs(out StorageIdArr);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            else if ((null == StorageIdArr) ||(0 == StorageIdArr.Length))
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no stores available on this device.Test is abandoned.");
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            // The first store is both the store whose free space is measured and the only store
            // whose STORAGEINFOCHANGED event the handler accepts.
            ExpectedStoreId = StorageIdArr[0];

            uint ObjectCountBefore = 0;
 
            m_ResponseCode = GetFreeSpaceInObjects(ExpectedStoreId,out ObjectCountBefore);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            // uint.MaxValue (0xFFFFFFFF) as the free-space count ends the test as PASS before the
            // property is touched.
            if (uint.MaxValue == ObjectCountBefore)
            {
                Shell.Log(m_uShellLogLevel, "\nGetStorageSpaceInObjects returned 0xFFFFFFFF. The device may not issue STORAGEINFOCHANGED event in case of changing the ImageSize property. The test is abandoned.");
                m_nRet = PASS;
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            // The image size changes how many images fit in the store.
            m_TestProperty = MTP_DEVICEPROPCODE.IMAGESIZE;
            // INVALIDPARAMETER from IsSetSupported means no SET attribute and counts as PASS
            // without testing. Other non-OK responses return m_nRet unchanged.
            m_ResponseCode = IsSetSupported(m_TestProperty);
            if (MTP_RESPONSECODE.INVALIDPARAMETER == m_ResponseCode)
            {
                m_nRet = PASS;
                Shell.Log(m_uShellLogLevel, "\n" + m_TestProperty + " property does not have SET attribute.  So " + TestEventCode + " event is not tested.");
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            else if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\n" + TestEventCode + " Event test is abandoned. ");
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nProperty " + m_TestProperty + " is Used for testing.");
            m_ResponseCode = GetDataType(m_TestProperty,out Dtype);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            m_ResponseCode = GetCurrentValue(m_TestProperty, out CurrentPropValue);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            object[] arrOfSupPropVal = null;
            m_ResponseCode = GetDeviceSupportedPropValues(m_TestProperty, out arrOfSupPropVal);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            if ((null == arrOfSupPropVal) || (0 == arrOfSupPropVal.Length))
            {
                m_nRet = PASS;
                Shell.Log(m_uShellLogLevel, "\nThere are no property values available for " + m_TestProperty + "Test is abandoned.");
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }
            

            bool FoundOne = false;
            // Same choice rule as the device info test: the first supported image size that is not
            // Equal to the current one.
            foreach (object ob in arrOfSupPropVal)
            {
                if (false == ob.Equals(CurrentPropValue))
                {
                    ValueToBeused = ob;
                    FoundOne = true;
                    break;
                }
            }
            if (false == FoundOne)
            {
                Shell.Log(m_uShellLogLevel, "\nThis event is not tested. No other supported property values found on this device");
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nTesting for the " + TestEventCode);
            m_ResponseCode = SetDevicePropValue(m_TestProperty, ref ValueToBeused);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            if (false == m_EventOccurred.WaitOne(60000, false))//Wait for the event to occur
            {
                Shell.Log(m_uShellLogLevel, "\nEvent timed out. " + TestEventCode + " event has not arrived. The testcase failed.");
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nEvent " + TestEventCode + " has arrived. Continuing with further verification.");
            if (0 != m_nRet)
            {
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            m_nRet = FAIL;
            uint ObjectCountAfter = 0;
           
            // The count is read again for the same store, after the event has been accepted.
            m_ResponseCode = GetFreeSpaceInObjects(ExpectedStoreId, out ObjectCountAfter);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            // Only the counts are compared. For example, 120 free objects before and 80 after
            // passes, while 120 both times fails; a difference in either direction passes.
            if (ObjectCountBefore == ObjectCountAfter)
            {
                Shell.Log(m_uShellLogLevel, "\nStorageInfoChanged Event Verification failed. The FreeSpaceInObjects has not changed.");
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            m_nRet = PASS;
            Shell.Log(m_uShellLogLevel, "\nTest and Verification of the StorageInfoChanged event succeeded");

            // The restore runs only on the passing path, and a failed restore still returns PASS.
            m_ResponseCode = SetDevicePropValue(m_TestProperty, ref CurrentPropValue);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto STORAGEINFOCHANGEDAUTOMATEDTESTEXIT;
            }

            m_nRet = PASS;
    STORAGEINFOCHANGEDAUTOMATEDTESTEXIT:
            return m_nRet;
        }//end of StorageInfoChangedAutomatedTest

        /// <summary>
        /// Asks the device to capture into the first store with a value one above its reported free
        /// space, and requires the STOREFULL response. It then waits for the STOREFULL event and
        /// checks that the store named by the event reports 0 free objects. A free-object count of
        /// uint.MaxValue is taken as unavailable, and the test passes without that check.
        /// </summary>
        int StoreFullAutomatedTest()
        {
            uint[] StorageIdArr = null;
            m_StorageIdReturned = 0;
            // m_StorageIdReturned is cleared so that only the store from this run's event is
            // checked.
            m_ResponseCode = GetStorageIDs(out StorageIdArr);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto STOREFULLAUTOMATEDTESTEXIT;
            }
            else if ((null == StorageIdArr) || (0 == StorageIdArr.Length))
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no stores available on this device.Test is abandoned.");
                goto STOREFULLAUTOMATEDTESTEXIT;
            }

            //Now make the drive full by capturing a large number of objects
            ResetDevicePropValue(MTP_DEVICEPROPCODE.IMAGESIZE); // Reset Image Size to optimum for image store only
            ulong FreeSpaceInBytes = 0;
            // This call fills FreeSpaceInBytes; that value plus one is what CaptureObject receives
            // below.
            m_ResponseCode = GetFreeSpaceInObjectsOrBytes(StorageIdArr[0],out FreeSpaceInBytes);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto STOREFULLAUTOMATEDTESTEXIT;
            }
            Shell.Log(m_uShellLogLevel, "\nTesting for the " + TestEventCode);

            m_ResponseCode = CaptureObject(StorageIdArr[0], (uint)(FreeSpaceInBytes + 1));
            // Any response other than STOREFULL ends the test with m_nRet unchanged, and
            // INVALIDPARAMETER gets its own log line.
            if (MTP_RESPONSECODE.INVALIDPARAMETER == m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nDevice does not support operations to add object to store. Can not test ObjectAdded event");
                goto STOREFULLAUTOMATEDTESTEXIT;
            }
            else if (MTP_RESPONSECODE.STOREFULL != m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nCould not make the store full");
                goto STOREFULLAUTOMATEDTESTEXIT;
            }

            if (false == m_EventOccurred.WaitOne(60000, false))//Wait for the event to occur
            {
                Shell.Log(m_uShellLogLevel, "\nEvent timed out. " + TestEventCode + " event has not arrived. The testcase failed.");
                goto STOREFULLAUTOMATEDTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nEvent " + TestEventCode + " has arrived. Continuing with further verification.");

            uint ObjCount = 0;
            if (0 != m_nRet)
            {
                goto STOREFULLAUTOMATEDTESTEXIT;
            }
            m_nRet = FAIL;
            // The store checked is the one named by the event's first parameter
            // (m_StorageIdReturned), which the handler stores unchecked and which need not be
            // StorageIdArr[0].
            m_ResponseCode = GetFreeSpaceInObjects(m_StorageIdReturned, out ObjCount);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nGetStorageInfo failed with response code " + m_ResponseCode);
                goto STOREFULLAUTOMATEDTESTEXIT;
            }
            // There are three outcomes: uint.MaxValue logs that the count is unavailable and
            // passes, 0 passes, and any other count fails.
            if (uint.MaxValue != ObjCount)
            {
                if (0 != ObjCount)
                {
                    Shell.Log(m_uShellLogLevel, "\nThe store used for test is not really full. Test failed.");
                    goto STOREFULLAUTOMATEDTESTEXIT;
                }
            }
            else
            {
                Shell.Log(m_uShellLogLevel, "\nGetFreeSpaceInObjects is not supported by this device. Cannot verify if the store is full");
            }
            m_nRet = PASS;
    STOREFULLAUTOMATEDTESTEXIT:
            return m_nRet;
        }//end of StoreFullAutomatedTest

        /// <summary>
        /// Reads the current functional mode and asks the user to change it, then waits for
        /// DEVICEINFOCHANGED. In manual mode the handler requires the event to name FUNCTIONALMODE.
        /// The test passes only if the value read afterwards differs from the value read before.
        /// </summary>
        int DeviceInfoChangedManualTest()
        {
            MTP_DATATYPE Dtype = MTP_DATATYPE.UNDEFINED;
            object CurrentPropValue = null;

            Shell.Log(m_uShellLogLevel, "\nProperty " + m_TestProperty + " is Used for testing.");
            m_ResponseCode = GetDataType(m_TestProperty,out Dtype);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto DEVICEINFOCHANGEDMANUALTESTEXIT;
            }

            m_ResponseCode = GetCurrentValue(m_TestProperty, out CurrentPropValue);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto DEVICEINFOCHANGEDMANUALTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nTesting for the " + TestEventCode);
            // Cancel returns ABORTED (2), which RunTestCase passes back unchanged. WaitOne is
            // called only after ShowMessage returns, so the 60 s bound counts from the dialog's
            // close.
            if (ShowMessage("If the device supports multiple FUNCTIONAL MODES, please change the functioal mode now.\n \nAfter changing the Device MODE, click on OK", "MTP Compliance Tool", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                Shell.Log(m_uShellLogLevel, "\nUser cancelled the test execution. The Test is aborted");
                m_nRet = ABORTED;
                goto DEVICEINFOCHANGEDMANUALTESTEXIT;
            }
 
            if (false == m_EventOccurred.WaitOne(60000, false))//Wait for the event to occur
            {
                Shell.Log(m_uShellLogLevel, "\nEvent timed out. " + TestEventCode + " event has not arrived. The testcase failed.");
                goto DEVICEINFOCHANGEDMANUALTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nEvent " + TestEventCode + " has arrived. Continuing with further verification.");
            if (0 != m_nRet)
            {
                goto DEVICEINFOCHANGEDMANUALTESTEXIT;
            }

            m_nRet = FAIL;
            object CurrentPropValue1 = null;
            m_ResponseCode = GetDevicePropValue(m_TestProperty, Dtype, out CurrentPropValue1);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto DEVICEINFOCHANGEDMANUALTESTEXIT;
            }

            // object.Equals treats two nulls as equal and one null as unequal, so an unchanged
            // value fails, including a null value on both reads.
            if (object.Equals(CurrentPropValue, CurrentPropValue1))
            {
                Shell.Log(m_uShellLogLevel, "\nThe Functional mode is expected to change. But it has not changed.");
                goto DEVICEINFOCHANGEDMANUALTESTEXIT;
            }

            m_nRet = PASS;
            Shell.Log(m_uShellLogLevel, "\nEvent: " + TestEventCode + " test succeeded");
    DEVICEINFOCHANGEDMANUALTESTEXIT:
            return m_nRet;
        }//end of DeviceInfoChangedManualTest
        /// <summary>
        /// Asks the user to change any device property and waits for DEVICEPROPCHANGED. It then
        /// reads the current value of the property code the handler took from the event; a
        /// successful read is the whole verification.
        /// </summary>
        int DevicePropChangedManualTest()
        {
            object NewPropValue = null;

            Shell.Log(m_uShellLogLevel, "\nTesting for the " + TestEventCode);
            if (ShowMessage("Please change any of the device properties \n Any or all of the following properties could be changed.\n 1. Focal Length\n 2. Focus Mode  \n 3. Flash ModeChange \n 4. DateTime \n 5. Contrase \n 6. Digital Zoom \n 7. Sharpness etc \n \nAfter changing the properties, click on OK", "MTP Compliance Tool", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                Shell.Log(m_uShellLogLevel, "\nUser cancelled the test execution. The Test is aborted");
                m_nRet = ABORTED;
                goto DEVICEPROPERTYCHANGEDMANUALTESTEXIT;
            }
 
            if (false == m_EventOccurred.WaitOne(60000, false))//Wait for the event to occur
            {
                Shell.Log(m_uShellLogLevel, "\nEvent timed out. " + TestEventCode + " event has not arrived. The testcase failed.");
                goto DEVICEPROPERTYCHANGEDMANUALTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nEvent " + TestEventCode + "has arrived. Continuing with further verification.");
            if (0 != m_nRet)
            {
                goto DEVICEPROPERTYCHANGEDMANUALTESTEXIT;
            }

            m_nRet = FAIL;
            // m_ReturnedProperty was written by EventHandler from the event's first parameter; a
            // failed read returns FAIL.
            m_ResponseCode = GetCurrentValue(m_ReturnedProperty, out NewPropValue);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto DEVICEPROPERTYCHANGEDMANUALTESTEXIT;
            }
            
            Shell.Log(m_uShellLogLevel, "\nThe " + m_ReturnedProperty + " Property has been changed to " + NewPropValue);
            m_nRet = PASS;
    DEVICEPROPERTYCHANGEDMANUALTESTEXIT:
            return m_nRet;
        }//end of DevicePropChangedManualTest

        /// <summary>
        /// Manual counterpart of ObjectAddedAutomatedTest: the user adds an image, and the handle
        /// from the OBJECTADDED event must be retrievable by GetObject with a nonzero size.
        /// </summary>
        int ObjectAddedManualTest()
        {
            Shell.Log(m_uShellLogLevel, "\nTesting for the " + TestEventCode);

            if (ShowMessage("Please add an Image Object to the store now...This can be done by taking a photo snap externally. \nAfter adding the object, click on OK", "MTP Compliance Tool", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                Shell.Log(m_uShellLogLevel, "\nUser cancelled the test execution. The Test is aborted");
                m_nRet = ABORTED;
                goto OBJECTADDEDMANUALTESTEXIT;
            }

            if (false == m_EventOccurred.WaitOne(60000, false))//Wait for the event to occur
            {
                Shell.Log(m_uShellLogLevel, "\nEvent timed out. " + TestEventCode + " event has not arrived. The testcase failed.");
                goto OBJECTADDEDMANUALTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nEvent " + TestEventCode + " has arrived. Continuing with further verification.");
            if (0 != m_nRet)
            {
                goto OBJECTADDEDMANUALTESTEXIT;
            }

            m_nRet = FAIL;
            uint NumberOfBytes = 0;
            // Same check as the automated test: a non-OK response or zero bytes fails.
            m_ResponseCode = GetObject(m_AddedObjectHandle, out NumberOfBytes);
            if (MTP_RESPONSECODE.OK != m_ResponseCode || 0 == NumberOfBytes)
            {
                Shell.Log(m_uShellLogLevel, "\nNewly added object could not be retrieved.");
                goto OBJECTADDEDMANUALTESTEXIT;
            }
            m_nRet = PASS;
            Shell.Log(m_uShellLogLevel, "\nObjectAdded Event Manula test and its verification succeeded");
            m_nRet = PASS;
    OBJECTADDEDMANUALTESTEXIT:
            return m_nRet;
        }// end of ObjectAddedManualTest

        /// <summary>
        /// Asks the user to modify and store an image object, then passes once an OBJECTINFOCHANGED
        /// event has been handled with m_nRet at 0. In manual mode the handler does not record the
        /// object handle, so no object is reread.
        /// </summary>
        int ObjectInfoChangedManualTest()
        {
            Shell.Log(m_uShellLogLevel, "\nTesting for the " + TestEventCode);
            if (ShowMessage("Please change the properties of Image Object and store it back. Any or all of the following properties could be changed.\n 1. Image Size\n 2. Renaming  \n 3. Change the Protection Status like making READONLY  \n 4. Change the ImageFormat and store it back \n \nAfter storing the object, click on OK",
                "MTP Compliance Tool", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                Shell.Log(m_uShellLogLevel, "\nUser cancelled the test execution. The Test is aborted");
                m_nRet = ABORTED;
                goto OBJECTINFOCHANGEDMANUALTESTEXIT;
            }

            if (false == m_EventOccurred.WaitOne(60000, false))//Wait for the event to occur
            {
                Shell.Log(m_uShellLogLevel, "\nEvent timed out. " + TestEventCode + " event has not arrived. The testcase failed.");
                goto OBJECTINFOCHANGEDMANUALTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nEvent " + TestEventCode + " has arrived. Continuing with further verification.");
            // The handler's verdict is the only check in this test.
            if (0 != m_nRet)
            {
                goto OBJECTINFOCHANGEDMANUALTESTEXIT;
            }


            m_nRet = PASS;
            Shell.Log(m_uShellLogLevel, "\nTest and Verification of ObjectInfoChanged event succeeded");
            m_nRet = PASS;
    OBJECTINFOCHANGEDMANUALTESTEXIT:
            return m_nRet;
        }//end of ObjectInfoChangedManualTest

        /// <summary>
        /// Asks the user to delete an object and waits for OBJECTREMOVED. It passes when
        /// GetObjectInfo on the handle from the event does not return OK.
        /// </summary>
        int ObjectRemovedManualTest()
        {
            Shell.Log(m_uShellLogLevel, "\nTesting for the " + TestEventCode);

            if (ShowMessage("Please remove an Image Object to the store now...This can be done by deleting an object manually from the camera.\nAfter removing the object, click on OK", "MTP Compliance Tool", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                Shell.Log(m_uShellLogLevel, "\nUser cancelled the test execution. The Test is aborted");
                m_nRet = ABORTED;
                goto OBJECTREMOVEDMANUALTESTEXIT;
            }

            if (false == m_EventOccurred.WaitOne(60000, false))//Wait for the event to occur
            {
                Shell.Log(m_uShellLogLevel, "\nEvent timed out. " + TestEventCode + " event has not arrived. The testcase failed.");
                goto OBJECTREMOVEDMANUALTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nEvent " + TestEventCode + " has arrived. Continuing with further verification.");
            IMtpObjectInfo ObjInfo = null;
            if (0 != m_nRet)
            {
                goto OBJECTREMOVEDMANUALTESTEXIT;
            }

            m_nRet = FAIL;
            m_ResponseCode = GetObjectInfo(m_RemovedObjectHandle, out ObjInfo);
            // Success is inverted here: OK means the object still answers and fails the test, and
            // any other response passes.
            if (MTP_RESPONSECODE.OK == m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nThe object is not really removed.");
                goto OBJECTREMOVEDMANUALTESTEXIT;
            }
            m_nRet = PASS;
            Shell.Log(m_uShellLogLevel, "\nTest and Verfication of Event: " + TestEventCode + " succeeded");
            m_nRet = PASS;
    OBJECTREMOVEDMANUALTESTEXIT:
            return m_nRet;
        }//end of ObjectRemovedManualTest

        /// <summary>
        /// Asks the user to add a store and waits for STOREADDED. It then checks that the store ID
        /// from the event appears in a fresh store list and is not a bare physical ID with logical
        /// part 0. Finally GetStorageInfo must accept the ID.
        /// </summary>
        int StoreAddedManualTest()
        {
            uint[] StorageIdArr = null;
            bool Found = false;
            IMtpStorageInfo StoreInfo = null;
            m_ResponseCode = MTP_RESPONSECODE.UNDEFINED;

            Shell.Log(m_uShellLogLevel, "\nTesting for the " + TestEventCode);

            if (ShowMessage("Please add the store now... \nAfter adding the store, click on OK", "MTP Compliance Tool", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                Shell.Log(m_uShellLogLevel, "\nUser cancelled the test execution. The Test is aborted");
                m_nRet = ABORTED;
                goto STOREADDEDMANUALTESTEXIT;
            }

            if (false == m_EventOccurred.WaitOne(60000, false))//Wait for the event to occur
            {
                Shell.Log(m_uShellLogLevel, "\nEvent timed out. " + TestEventCode + " event has not arrived. The testcase failed.");
                goto STOREADDEDMANUALTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nEvent " + TestEventCode + " has arrived. Continuing with further verification.");
            if (0 != m_nRet)
            {
                goto STOREADDEDMANUALTESTEXIT;
            }

            m_nRet = FAIL;
            // The list is read after the event, so it is expected to include the new store.
            m_ResponseCode = GetStorageIDs(out StorageIdArr);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto STOREADDEDMANUALTESTEXIT;
            }
            else if ((null == StorageIdArr) || (0 == StorageIdArr.Length))
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no stores available on this device.Test is abandoned.");
                goto STOREADDEDMANUALTESTEXIT;
            }

            // The search is for the exact ID, split as in the handler. For example, 0x00010000
            // (physical 1, logical 0) fails and 0x00010001 passes; an ID whose physical part is 0
            // is accepted whatever its logical part.
            foreach (uint StorageID in StorageIdArr)
            {
                if (m_AddedStoreID == StorageID)
                {
                    Found = true;
                    uint PhysicalID = (StorageID & 0xFFFF0000) >> 16;
                    uint LogicalID = (StorageID & 0xFFFF);
                    if (0 < PhysicalID)
                    {
                        if (0 == LogicalID)
                        {
                            Shell.Log(m_uShellLogLevel, "\nThe reported store was not really added.");
                            goto STOREADDEDMANUALTESTEXIT;
                        }
                    }
                    break;
                }
            }
            // An ID missing from the list fails, with m_nRet still FAIL.
            if (false == Found)
            {
                Shell.Log(m_uShellLogLevel, "\nThe added store is not found in the list");
                goto STOREADDEDMANUALTESTEXIT;
            }

            // GetStorageInfo must return OK for the new store; the returned info itself is not
            // inspected.
            m_ResponseCode = GetStorageInfo(m_AddedStoreID, out StoreInfo, false);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nGetStorageInfo failed with response code " + m_ResponseCode);
                goto STOREADDEDMANUALTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nStoreAdded Event Test and Verification succeeded");
            m_nRet = PASS;
    STOREADDEDMANUALTESTEXIT:
            return m_nRet;
        }//end of StoreAddedManualTest

        /// <summary>
        /// Records the store list, asks the user to remove stores and waits for STOREREMOVED. It
        /// then rereads the list and checks the removal one of two ways, depending on the logical
        /// part from the event. Last, GetStorageInfo on the removed ID must not return OK, and on
        /// success the user is asked to reinsert the store.
        /// </summary>
        int StoreRemovedManualTest()
        {
            uint[] StorageIdArr = null;
            bool Found = false;
            IMtpStorageInfo StoreInfo = null;
            uint[] DevStorageIdArr = null;
            m_ResponseCode = MTP_RESPONSECODE.UNDEFINED;
            // This list, taken before the removal, is the baseline for the logical store case
            // below.
            m_ResponseCode = GetStorageIDs(out DevStorageIdArr);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto STOREREMOVEDMANUALTESTEXIT;
            }
            else if ((null == DevStorageIdArr) || (0 == DevStorageIdArr.Length))
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no stores available on this device.Test is abandoned.");
                goto STOREREMOVEDMANUALTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nTesting for the " + TestEventCode);

            if (ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "MTP Compliance Tool", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                Shell.Log(m_uShellLogLevel, "\nUser cancelled the test execution. The Test is aborted");
                m_nRet = ABORTED;
                goto STOREREMOVEDMANUALTESTEXIT;
            }

            if (false == m_EventOccurred.WaitOne(60000, false))//Wait for the event to occur
            {
                Shell.Log(m_uShellLogLevel, "\nEvent timed out. " + TestEventCode + " event has not arrived. The testcase failed.");
                goto STOREREMOVEDMANUALTESTEXIT;
            }

            Shell.Log(m_uShellLogLevel, "\nEvent " + TestEventCode + " has arrived. Continuing with further verification.");
            if (0 != m_nRet)
            {
                goto STOREREMOVEDMANUALTESTEXIT;
            }

            m_nRet = FAIL;
            // The second list, read after the event, is compared against DevStorageIdArr or
            // searched for the physical entry.
            m_ResponseCode = GetStorageIDs(out StorageIdArr);
            if (MTP_RESPONSECODE.OK != m_ResponseCode)
            {
                goto STOREREMOVEDMANUALTESTEXIT;
            }
            else if ((null == StorageIdArr) || (0 == StorageIdArr.Length))
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no stores available on this device.Test is abandoned.");
                goto STOREREMOVEDMANUALTESTEXIT;
            }
            // Physical removal: the list must still hold the physical ID with logical part 0. For
            // an event carrying 0x0002FFFF the code looks for 0x00020000, and it passes when that
            // entry is found because its physical part 2 is above 0.
            if (0xFFFF == m_RemovedLogicalId)//Physical store removal
            {
                foreach (uint StorageID in StorageIdArr)
                {
                    if ((m_RemovedStoreID & 0xFFFF0000) == StorageID)
                    {
                        Found = true;
                        uint PhysicalID = (StorageID & 0xFFFF0000) >> 16;
                        uint LogicalID = (StorageID & 0xFFFF);
                        if (0 < PhysicalID)
                        {
                            if (0 == LogicalID)
                            {
                                m_nRet = PASS;
                            }
                        }
                        break;
                    }
                }
            }
            else // if removed store is not the physical store
            {
                // Logical removal passes if the list has fewer entries than before, for example 3
                // stores before and 2 after; which entry vanished is not checked.
                if (StorageIdArr.Length < DevStorageIdArr.Length)
                {
                    Found = true;
                    m_nRet = PASS;
                }
            }
            // The searched ID always has logical part 0, so a found entry leaves m_nRet short of
            // PASS only when its physical part is 0, as for an event carrying 0x0000FFFF.
            if (false == Found)
            {
                Shell.Log(m_uShellLogLevel, "\nThe removed store is not found in the list");
                goto STOREREMOVEDMANUALTESTEXIT;
            }
            else if (PASS != m_nRet)
            {
                Shell.Log(m_uShellLogLevel, "\nThe reported store was not really removed.");
                goto STOREREMOVEDMANUALTESTEXIT;
            }

            // m_nRet is reset to FAIL so that an OK from GetStorageInfo, meaning the removed store
            // still answers, returns FAIL. The ID queried is the full ID from the event, including
            // a logical part of 0xFFFF for a physical removal.
            m_nRet = FAIL;
            m_ResponseCode = GetStorageInfo(m_RemovedStoreID, out StoreInfo, false);
            if (MTP_RESPONSECODE.OK == m_ResponseCode)
            {
                Shell.Log(m_uShellLogLevel, "\nGetStorageInfo failed with response code " + m_ResponseCode);
                goto STOREREMOVEDMANUALTESTEXIT;
            }

            m_nRet = PASS;
            Shell.Log(m_uShellLogLevel, "\nTest and Verification of StoreRemoved Event succeeded");
            // This prompt has only an OK button and its result is not read; the test has already
            // passed.
            ShowMessage("Insert back the store(s) now\n", "MTP Compliance Tool", MessageBoxButtons.OK, MessageBoxIcon.Information);
            m_nRet = PASS;
    STOREREMOVEDMANUALTESTEXIT:
            return m_nRet;
        }//end of StoreRemovedManualTest

        ///<summary>Function that calls appropriate automated or manual test for each event and then cleans up the MTP device</summary>
        ///<param name="szDevFileName>Device PNP file name or 'SIM' for simulator</param>
        ///<param name="nMode>AUTOMATED or MANUAL</param>
        ///<param name="bHCTEnable>Is HCT mode enabled? Event cannot be tested manually during HCT execution</param>
        ///<param name="EventCode>One of the MTP Event Codes</param>
        ///<returns>Pass/Fail/NotSupported</returns>
        public int RunTestCase(string szDevFileName, int nMode, bool bHCTEnable,MTP_EVENTCODE EventCode )//Test Harness will call this function
        {
            // m_nRet starts at FAIL, so a routine that exits early without setting it returns
            // FAIL. NOT_SUPPORTED from PreRequisites becomes PASS, and ABORTED from a manual
            // routine is returned unchanged.
            m_nRet = FAIL;
            int nOutPut = FAIL;
            TestEventCode = EventCode;
            m_nEventMode = nMode;
            m_EventOccurred.Reset();   // an event that an earlier test left unawaited is not this test's
            // HCT runs skip manual tests and report PASS. This path jumps to cleanup, so
            // EndSession and EndMTP run even though PreRequisites was not called.
            if (bHCTEnable && (MANUAL == nMode))
            {
                Shell.Log(m_uShellLogLevel, "\nSince HCT mode is requested, manual test will not be done." + TestEventCode + " Event manual test is abandoned");
                nOutPut = PASS;
                goto RUNTESTCASECLEANUP;
            }
            nOutPut  = PreRequisites(szDevFileName);

            // PreRequisites has already ended the session and device on FAIL or NOT_SUPPORTED, so
            // both go straight to the exit and skip the cleanup below.
            if (FAIL == nOutPut)
                goto RUNTESTCASEEXIT;
            else if (NOT_SUPPORTED == nOutPut)
            {
                nOutPut = PASS;
                goto RUNTESTCASEEXIT;
            }
            switch (TestEventCode)
            {
                // STORAGEINFOCHANGED, CAPTURECOMPLETE and STOREFULL run their automated routine
                // whatever nMode is.
                case MTP_EVENTCODE.STORAGEINFOCHANGED:
                    nOutPut = StorageInfoChangedAutomatedTest();
                    break;
                case MTP_EVENTCODE.CAPTURECOMPLETE:
                    nOutPut = CaptureCompleteAutomatedTest();
                    break;
                case MTP_EVENTCODE.DEVICEINFOCHANGED:
                    // FUNCTIONALMODE is set again here, the same value PreRequisites used when it
                    // checked the property.
                    m_TestProperty = MTP_DEVICEPROPCODE.FUNCTIONALMODE;
                    if (AUTOMATED == m_nEventMode)
                        nOutPut = DeviceInfoChangedAutomatedTest();
                    else
                        nOutPut = DeviceInfoChangedManualTest();
                    break;
                case MTP_EVENTCODE.DEVICEPROPCHANGED:
                    if (AUTOMATED == m_nEventMode)
                        nOutPut = DevicePropChangedAutomatedTest();
                    else
                        nOutPut = DevicePropChangedManualTest();
                    break;
                case MTP_EVENTCODE.OBJECTADDED:
                    if (AUTOMATED == m_nEventMode)
                        nOutPut = ObjectAddedAutomatedTest();
                    else
                        nOutPut = ObjectAddedManualTest();
                    break;
                case MTP_EVENTCODE.OBJECTINFOCHANGED:
                    if (AUTOMATED == m_nEventMode)
                        nOutPut = ObjectInfoChangedAutomatedTest();
                    else
                        nOutPut = ObjectInfoChangedManualTest();
                    break;
                // OBJECTREMOVED, STOREADDED and STOREREMOVED have only manual routines. In
                // automated mode, and for event codes not listed, nOutPut keeps the PASS returned
                // by PreRequisites.
                case MTP_EVENTCODE.OBJECTREMOVED:
                    if (MANUAL == m_nEventMode)
                        nOutPut = ObjectRemovedManualTest();
                    break;
                case MTP_EVENTCODE.STOREFULL:
                    nOutPut =  StoreFullAutomatedTest();
                    break;
                case MTP_EVENTCODE.STOREADDED:
                    if (MANUAL == m_nEventMode)
                        nOutPut = StoreAddedManualTest();
                    break;
                case MTP_EVENTCODE.STOREREMOVED:
                    if(MANUAL == m_nEventMode)
                        nOutPut = StoreRemovedManualTest();
                    break;
                default:
                    break;
            }//switch end.
            
    // Every routine's result passes through here, so the session and the device are closed after
    // each test whatever the outcome.
    RUNTESTCASECLEANUP:
            EndSession();
            EndMTP();
    RUNTESTCASEEXIT:
            return nOutPut;

        }//RunTestCase end.
    }//class CMTPTestEvents end.
}//namespace MTPTestMod end.
