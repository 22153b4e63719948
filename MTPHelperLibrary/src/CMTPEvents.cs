/*
 * Captures a number of images into a storage. It first tries one image at a time with
 * InitiateCapture, waiting on m_CaptureCompleteEvent and checking that the storage's object count
 * rises. Images not taken that way, because InitiateCapture is unsupported or failed, go to
 * InitiateOpenCapture with burst device properties, then a wait on m_ObjectAddedEvent and
 * TerminateOpenCapture.
 */
using System;
using System.Threading;
using MtpLib;
using CSShell;

namespace MTPHelperLibrary
{
    public class CMTPEvents : CMTPOperations, IMtpEventCallback
    {
        const uint m_uShellLogLevel = 0;

        public CMTPEvents(TestShell tShell) 
        {
            Shell = tShell;
        }

        public CMTPEvents()
        {}

        /// <summary>
        /// Returns the last response. A capture that adds no object returns MTP_RESPONSE_UNDEFINED
        /// at once, without trying open capture. With zero images and InitiateCapture supported, it
        /// returns OK.
        /// </summary>
        protected MTP_RESPONSECODE CaptureObject(uint uStorageId, uint uNumImages)
        {
            MTP_RESPONSECODE resRes = MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED;
            uint uLoop = 0;
            uint uBBefore = 0;
            uint uAAfter = 0;
            
            //using InitiateCapture first
            resRes = IsOperationSupported(MTP_OPCODE.MTP_OPCODE_INITIATECAPTURE);
            if (resRes == MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {   
                for (uLoop = 0; uLoop < uNumImages; uLoop++)
                {
                    // This is the count before capture; its response is overwritten by
                    // InitiateCapture.
                    resRes = GetNumObjects(uStorageId, 0, 0, out uBBefore);
                   
                    //capture
                    m_CaptureCompleteEvent.Reset();   // a completion left from an earlier capture is not this one's
                    resRes = InitiateCapture(uStorageId, 0);
                    if (resRes != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                    {
                        Shell.Log(m_uShellLogLevel, "\nInitiateCapture failed with response " + resRes.ToString());
                        break;
                    }
                    // The wait's timeout result is ignored; the object count check below decides
                    // success.
                    m_CaptureCompleteEvent.WaitOne(60 * 1000);//1min
                    
                    resRes = GetNumObjects(uStorageId, 0, 0, out uAAfter);
                    if (uAAfter == uBBefore)
                    {
                        Shell.Log(m_uShellLogLevel, "\nInitiateCapture succeeded. \nBut it has not really added any object to the store. CaptureObject failed.");
                        //mark failure                        
                        resRes = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                        return resRes;
                    }                    
                }
                //all succeed
                if (uLoop == uNumImages) 
                    return resRes;

                // Only the images not yet captured remain. For example, 5 requested with a failure
                // on the third gives uLoop 2 and 3 left.
                uNumImages -= uLoop;
            }
            
            //using InitiateOpenCapture
            resRes = IsOperationSupported(MTP_OPCODE.MTP_OPCODE_INITIATEOPENCAPTURE);
            if (resRes == MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                const int timeout_interval = 3000;
                // Allows 3 s per image, computed before masking, so 4 images wait up to 12000 ms.
                int dwTimeout = (int)(uNumImages) * timeout_interval;
                // Clears bit 0x1000 and every bit above 15, so Convert.ToUInt16 below cannot
                // overflow.
                uNumImages &= 0xEFFF;
                //set number of images, interval and delay
                object o = Convert.ToUInt16(uNumImages);
                // Responses from these property sets are not checked.
                SetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BURST_NUMBER, ref o);
                o = Convert.ToUInt16(0);
                SetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BURST_INTERVAL, ref o);
                o = Convert.ToUInt32(0);
                SetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CAPTURE_DELAY, ref o);
                //capture
                resRes = InitiateOpenCapture(uStorageId, 0);
                if (resRes != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                {
                    Shell.Log(m_uShellLogLevel, "\nInitiateOpenCapture failed with response " + resRes.ToString());
                    return resRes;
                }
                m_ObjectAddedEvent.WaitOne(dwTimeout);
                // The object-added wait's result is ignored, and a fixed 15 s pause follows either
                // way.
                Thread.Sleep(15000);
                
                uint uTransId = 0;
                GetLastTransactionId(out uTransId);
                resRes = TerminateOpenCapture(uTransId);
                if (resRes != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                    Shell.Log(m_uShellLogLevel, "\nTerminateOpenCapture failed with response " + resRes.ToString());
            }
            
            // If neither capture operation is supported, this is the response from the
            // InitiateOpenCapture support check.
            return resRes;
        }
    }
}
