/*
 * Runs one MTP conformance test, chosen by operation code, test type and mode, and also holds the
 * store-full negative test for InitiateOpenCapture. RunTestCase first stores the operation code in
 * the shared m_OperationCode field, which the test routines and log lines read. It then either
 * handles a session-less operation directly or calls PreRequisites to open a session and hands off
 * to a per-operation routine. Each routine returns an int, where 0 means pass and 1 means fail; a
 * PreRequisites result of 3 is turned into 0. After the dispatch, EndSession and then EndMTP close
 * the run, except on the early HCT manual skip and on a failed device start.
 */
using MTPHelperLibrary;
using MtpLib;
using Microsoft.Win32;
using System.Timers;
using System.Diagnostics;

namespace MTPTestMod
{
    public partial class CMTPTestOperations : CMTPOperations
    {
        /// <summary>
        /// Store-full negative test for InitiateOpenCapture. It returns 0 when the operation is
        /// optional and unsupported, or when the store-full check completes with OK. Every other
        /// path returns 1. It expects the session to be already open, since RunTestCase calls it
        /// only after PreRequisites.
        /// </summary>
        int InitiateOpenCaptureStoreFullNegTest()
        {
            // iRet starts at 1, so every early return and every abandon path below reports failure
            // without setting it. Only two branches lower it to 0.
            int iRet = 1;
            // Clears the results of any earlier run so that the null/empty checks below see only
            // this run's enumeration.
            m_uStorageIDs = null;
            m_SupportedFormats = null;
            // Both response fields are reset to undefined before any device call, so neither one
            // carries a code from an earlier test into this one. m_ResponseCode is then
            // overwritten by each step in turn, and after return it holds the response of the last
            // step reached.
            m_ResponseCode = MTP_RESPONSECODE.undefined;
            m_ExpResponseCode = MTP_RESPONSECODE.undefined;

            //Test whether InitiateOpenCapture operation is supported on the device
            Shell.Log(Shell.LOG_NESTING_LEVEL0, "\nTesting for " + m_OperationCode.ToString() + " operation response code");
            // The support check result goes into the shared m_ResponseCode field rather than a
            // local variable. It is compared only here, before the next device call replaces it.
            m_ResponseCode = IsOperationSupported(m_OperationCode);
            // InvalidParameter from the support check means the device does not list the
            // operation. Only a mandatory operation turns that into a failure.
            if (MTP_RESPONSECODE.InvalidParameter == m_ResponseCode)
            {
                // For a mandatory operation iRet stays 1, so the same not-supported log line as
                // the optional branch ends in failure. For example, a mandatory opcode that
                // answers InvalidParameter returns 1, while an optional one returns 0.
                if (IsMandatoryOperation(m_OperationCode))
                {
                    // The message is logged before the method falls through to the final return,
                    // so a failing run still leaves a line naming the unsupported operation.
                    Shell.Log(Shell.LOG_NESTING_LEVEL0, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    // An optional operation that is absent is not a conformance fault, so the test
                    // reports a pass.
                    iRet = 0;
                    // The log text matches the mandatory branch word for word, so only the return
                    // value tells the two cases apart.
                    Shell.Log(Shell.LOG_NESTING_LEVEL0, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
            }
            else
            {
                // Any response other than OK or InvalidParameter abandons the test with iRet still
                // 1.
                if (MTP_RESPONSECODE.OK == m_ResponseCode)
                {
                    //Operation is provided.
                    Shell.Log(Shell.LOG_NESTING_LEVEL0, "\n" + m_OperationCode.ToString() + " is supported on this device");

                    // Stores are enumerated only after the operation is known to be supported, so
                    // a device without the operation is never asked for its storage IDs in this
                    // test.
                    Shell.Log(Shell.LOG_NESTING_LEVEL0, "\nEnumerating all the available stores on the device");
                    // GetStorageIDs writes its result straight into the m_uStorageIDs field
                    // through the out parameter, so the array stays on the object after this
                    // method returns.
                    m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
                    // A failed GetStorageIDs returns 1 straight away and skips the completion log.
                    if (MTP_RESPONSECODE.OK != m_ResponseCode)
                    {
                        return iRet;
                    }

                    // No stores means there is nothing to fill, so the test is abandoned and 1 is
                    // returned.
                    if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
                    {
                        // This path logs and then falls through to the final return with iRet
                        // still 1, unlike the failed-call paths, which return at once.
                        Shell.Log(Shell.LOG_NESTING_LEVEL0, "\nThere are no stores available on this device." + "Test is abandoned.");
                    }
                    else
                    {
                        Shell.Log(Shell.LOG_NESTING_LEVEL0, "\nEnumerating all the object formats supported by the device");

                        // Formats are enumerated only when at least one store exists. The same
                        // out-into-field pattern leaves the list in m_SupportedFormats.
                        m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);
                        if (MTP_RESPONSECODE.OK != m_ResponseCode)
                        {
                            // A failed format enumeration returns 1 at once. m_uStorageIDs keeps
                            // the stores found above, because nothing clears it on this path.
                            return iRet;
                        }

                        // Without at least one supported object format nothing can be created, so
                        // the test is abandoned and 1 is returned.
                        if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
                        {
                            // As in the empty-store case, control reaches the final return with
                            // iRet at 1, so an empty format list is reported the same way as a
                            // failure.
                            Shell.Log(Shell.LOG_NESTING_LEVEL0, "\nThere are no object formats supported by this device." + "Test is abandoned.");
                        }
                        else
                        {
                            // The device stores and formats enumerated above are kept in
                            // m_uStorageIDs and m_SupportedFormats. Only an OK result from this
                            // check sets iRet to 0.
                            m_ResponseCode = TestStoreFull(m_OperationCode);
                            // TestStoreFull receives the operation code from the shared field,
                            // which is the same value RunTestCase stored before dispatching here.
                            if (MTP_RESPONSECODE.OK != m_ResponseCode)
                            {
                                // The result of TestStoreFull is left in m_ResponseCode, so after
                                // this early return the field holds the store-full response. The
                                // completion log below is skipped.
                                return iRet;
                            }
                            
                            // The completion message is written only on the fully passing path.
                            // Every early return above skips it.
                            Shell.Log(Shell.LOG_NESTING_LEVEL0, "\nTest for " + m_OperationCode.ToString() + " response code completed");

                            // Reaching this line needs all of the following: support for the
                            // operation, at least one store, at least one format and an OK
                            // store-full check. It is the only place besides the
                            // optional-unsupported branch where the result becomes 0.
                            iRet = 0;
                        }
                    }// Enumerate Storage IDs
                }// Operation Response is OK
                else
                {
                    // This branch is reached for any support-check response other than OK and
                    // InvalidParameter. iRet remains 1 and nothing is enumerated.
                    Shell.Log(Shell.LOG_NESTING_LEVEL0, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                }
            }// Operation supported on the device

            // All non-early paths meet here. The result is 0 for the optional-unsupported and
            // passing cases, and 1 for the mandatory-unsupported, empty-store, empty-format and
            // unexpected-response cases.
            return iRet;
        }// InitiateOpenCaptureStoreFullNegTest()

        /// <summary>
        /// Runs one conformance test for TestOperationCode and returns 0 for pass or skipped, and 1
        /// for failure or abandon. bTestType false selects the functional test. When it is true,
        /// nMode picks the negative variant (Auto, Manual or StoreFull). An opcode/mode pair with
        /// no matching branch keeps the starting value of 1.
        /// </summary>
        public int RunTestCase(string szDevFileName, bool bTestType, int nMode, bool bHCTEnable, MTP_OPCODE TestOperationCode)
        {
            // As in the test routines, 1 is the default, so any combination of opcode and mode
            // that has no branch below counts as a failure unless a later step changes iRet.
            int iRet = 1;
            // The code is saved in the shared field before anything else, because the log lines
            // and routines such as InitiateOpenCaptureStoreFullNegTest read m_OperationCode, not
            // the parameter.
            m_OperationCode = TestOperationCode;

            // HCT runs cannot wait for operator input, so a manual negative test is skipped. It
            // returns 0 so that the skip counts as a pass. It returns before any session work, so
            // EndSession and EndMTP are not called on this path.
            if (true == bHCTEnable && (short)Mode.Manual == nMode)
            {
                // The check looks only at bHCTEnable and nMode, not at bTestType. Any call with
                // HCT on and nMode equal to Mode.Manual lands here, even one that asks for the
                // functional test.
                Shell.Log(Shell.LOG_NESTING_LEVEL0, "\nSince HCT mode is requested, manual test will not be done." + m_OperationCode.ToString() + " Operation manual test is abandoned");
                // Returning here bypasses the teardown after the switch. At this point the method
                // has started no device and opened no session.
                return 0;
            }
            else
            {
                //Given Operation should not disturb the PRE_REQUISITES because it should get execute after the required operations by  "PreRequisites(szDevFileName, bTestType)" 
                // These operation should never go to default : case where other operations are tested

                switch (m_OperationCode)
                {
                    // GetDeviceInfo is handled outside the default case because it needs no
                    // session. It runs whatever bTestType and nMode are, and it starts the device
                    // itself from szDevFileName.
                    case MTP_OPCODE.GetDeviceInfo:
                        // The teardown after the outer switch still runs after this routine
                        // returns, even though this method opened no session for it.
                        iRet = GetDeviceInfoFuncTest(szDevFileName);
                        break;

                    // OpenSession is handled outside the default case because PreRequisites would
                    // already have opened a session and disturbed what is being tested. There is
                    // no manual or store-full branch, so those modes leave iRet at 1.
                    case MTP_OPCODE.OpenSession:
                        {
                            // When bTestType is false, nMode is ignored and the functional test
                            // runs. It receives szDevFileName, since on this branch RunTestCase
                            // has not started the device itself.
                            if (false == bTestType)
                            {
                                iRet = OpenSessionFuncTest(szDevFileName);
                            }
                            else if (true == bTestType && (short)Mode.Auto == nMode)
                            {
                                // The automatic negative test needs the device started but no
                                // session open, so the device is started directly here. On failure
                                // the method returns at once and skips EndSession and EndMTP.
                                if (false == StartMTPDevice(szDevFileName))
                                {
                                    return 1;
                                }
                                // OpenSessionAutoNegTest takes no file name and works with the
                                // device started just above. The shared teardown follows it.
                                iRet = OpenSessionAutoNegTest();

                            }
                        }
                        // Leaving the OpenSession case goes straight to EndSession and EndMTP,
                        // whether one branch ran or none did.
                        break;



                    // Every opcode other than GetDeviceInfo and OpenSession comes through here,
                    // including ones with no inner case. PreRequisites therefore runs even for an
                    // operation that will only be logged as unsupported.
                    default:
                        {
                            // PreRequisites opens the session for every opcode that reaches this
                            // point. It returns 1 on failure. It returns 3 when the test should be
                            // skipped, and that is reported as 0. Any other value falls through to
                            // the inner switch, which overwrites iRet.
                            iRet = PreRequisites(szDevFileName, bTestType);//Session is Opened
                            // For example, if PreRequisites returns 1, this break leaves the
                            // default block and 1 is returned after teardown. If it returns 3,
                            // iRet becomes 0 and no operation test runs. If it returns 0, the
                            // inner switch chooses the test.
                            if (1 == iRet)
                            {
                                // Leaving the outer switch still runs EndSession and EndMTP below.
                                // Teardown therefore happens even when the prerequisites fail
                                // partway.
                                break;
                            }
                            else if(3==iRet)
                            {
                                // A result of 3 is mapped to 0, so a skip by the prerequisites
                                // reports as a pass instead of a failure.
                                iRet=0;
                                // This break skips the inner switch entirely, just like the one
                                // for 1, so no operation test runs and the teardown still follows.
                                break;
                            }

                            // Dispatch for every operation that needs an open session. Each case
                            // picks its test from bTestType and nMode. A mode a case does not list
                            // leaves iRet at the value PreRequisites returned.
                            switch (m_OperationCode)
                            {
                                // CloseSession still runs after PreRequisites, because the session
                                // it opened is the one the functional and automatic negative tests
                                // close.
                                case MTP_OPCODE.CloseSession:
                                    {
                                        // CloseSession has no manual or store-full branch, so
                                        // those modes keep the PreRequisites result. For example,
                                        // if PreRequisites returned 0, that 0 is returned as a
                                        // pass without any CloseSession test running.
                                        if (false == bTestType)
                                        {
                                            iRet = CloseSessionFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            // Both CloseSession tests run on the session that
                                            // PreRequisites opened, and EndSession is still called
                                            // after them during teardown.
                                            iRet = CloseSessionAutoNegTest();
                                        }
                                    }
                                    break;

                                // CopyObject is one of the operations with a store-full branch,
                                // along with InitiateCapture, InitiateOpenCapture, SendObjectInfo
                                // and SendObject. Unlike those, it has no manual branch.
                                case MTP_OPCODE.CopyObject:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = CopyObjectFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = CopyObjectAutoNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.StoreFull == nMode)
                                        {
                                            iRet = CopyObjectStoreFullNegTest();
                                        }
                                    }
                                    break;

                                // DeleteObject covers the functional, automatic and manual tests.
                                // The store-full mode leaves iRet as PreRequisites returned it.
                                case MTP_OPCODE.DeleteObject:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = DeleteObjectFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            // Here bHCTEnable is passed through so that the test
                                            // can adjust its automatic checks for HCT runs.
                                            iRet = DeleteObjectAutoNegTest(bHCTEnable);
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            // The manual variant takes no bHCTEnable argument,
                                            // because HCT manual runs have already returned before
                                            // the switch.
                                            iRet = DeleteObjectManualNegTest();
                                        }
                                    }
                                    break;

                                // FormatStore passes bHCTEnable to its automatic test, as
                                // DeleteObject does, but it has no manual branch.
                                case MTP_OPCODE.FormatStore:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = FormatStoreFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = FormatStoreAutoNegTest(bHCTEnable);
                                        }
                                    }
                                    break;
                               
                                // The device property cases GetDevicePropDesc, GetDevicePropValue,
                                // ResetDevicePropValue and SetDevPropValue each offer only a
                                // functional test and an automatic negative test.
                                case MTP_OPCODE.GetDevicePropDesc:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetDevicePropDescFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetDevicePropDescAutoNegTest();
                                        }
                                    }
                                    break;
                                
                                case MTP_OPCODE.GetDevicePropValue:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetDevicePropValueFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetDevicePropValueAutoNegTest();
                                        }
                                    }
                                    break;
                                
                                // GetNumObjects and GetObjectHandles follow the DeleteObject
                                // pattern: the automatic test receives bHCTEnable and the manual
                                // test does not.
                                case MTP_OPCODE.GetNumObjects:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetNumObjectsFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetNumObjectsAutoNegTest(bHCTEnable);
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            iRet = GetNumObjectsManualNegTest();
                                        }
                                    }
                                    break;
                               
                                case MTP_OPCODE.GetObjectHandles:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetObjectHandlesFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetObjectHandlesAutoNegTest(bHCTEnable);
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            iRet = GetObjectHandlesManualNegTest();
                                        }
                                    }
                                    break;
                                
                                // From GetObjectInfo through GetThumb, each case maps false to the
                                // functional test, Auto to the automatic negative test and Manual
                                // to the manual one, with no HCT argument.
                                case MTP_OPCODE.GetObjectInfo:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetObjectInfoFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetObjectInfoAutoNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            iRet = GetObjectInfoManualNegTest();
                                        }
                                    }
                                    break;
                                
                                case MTP_OPCODE.GetObject:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetObjectFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetObjectAutoNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            iRet = GetObjectManualNegTest();
                                        }
                                    }
                                    break;
                                
                                case MTP_OPCODE.GetPartialObject:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetPartialObjectFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetPartialObjectAutoNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            iRet = GetPartialObjectManualNegTest();
                                        }
                                    }
                                    break;
                                
                                case MTP_OPCODE.GetStorageIDs:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetStorageIDsFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetStorageIDsAutoNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            // In manual mode GetStorageIDs calls
                                            // GetPartialObjectManualNegTest, not a
                                            // GetStorageIDs-specific routine.
                                            iRet = GetPartialObjectManualNegTest();
                                        }
                                    }
                                    break;
                                
                                case MTP_OPCODE.GetStorageInfo:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetStorageInfoFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetStorageInfoAutoNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            iRet = GetStorageInfoManualNegTest();
                                        }
                                    }
                                    break;
                                
                                case MTP_OPCODE.GetThumb:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetThumbFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetThumbAutoNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            iRet = GetThumbManualNegTest();
                                        }
                                    }
                                    break;

                                // InitiateCapture is one of the few cases that covers all four
                                // choices: functional, Auto, Manual and StoreFull.
                                case MTP_OPCODE.InitiateCapture:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = InitiateCaputreFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = InitiateCaptureAutoNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            // Several called test routines are spelled "Caputre"
                                            // or "Initate". Those are their real names, so keep
                                            // them as written when editing.
                                            iRet = InitateCaptureManualNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.StoreFull == nMode)
                                        {
                                            iRet = InitiateCaptureStoreFullNegTest();
                                        }

                                    }
                                    break;
                                
                                // This case is the only caller in this file of
                                // InitiateOpenCaptureStoreFullNegTest. It is reached with
                                // bTestType true and nMode equal to Mode.StoreFull.
                                case MTP_OPCODE.InitiateOpenCapture:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = InitiateOpenCaputreFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = InitiateOpenCaptureAutoNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            iRet = InitateOpenCaptureManualNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.StoreFull == nMode)
                                        {
                                            // This routine is the store-full test for
                                            // InitiateOpenCapture defined above in this file.
                                            iRet = InitiateOpenCaptureStoreFullNegTest();
                                        }

                                    }
                                    break;
                                
                                // MoveObject covers the functional, automatic and manual tests. A
                                // store-full request keeps the PreRequisites result.
                                case MTP_OPCODE.MoveObject:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = MoveObjectFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = MoveObjectAutoNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            iRet = MoveObjectManualNegTest();
                                        }
                                    }
                                    break;
                                
                                // PowerDown and ResetDevice only have a functional test. Any
                                // negative mode leaves iRet as PreRequisites returned it.
                                case MTP_OPCODE.PowerDown:
                                    {
                                        if (false == bTestType)
                                        {
                                            // After PowerDownFuncTest returns, the shared teardown
                                            // still calls EndSession and EndMTP.
                                            iRet = PowerDownFuncTest();
                                        }
                                    }
                                    break;
                                
                                case MTP_OPCODE.ResetDevice:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = ResetDeviceFuncTest();
                                        }
                                    }
                                    break;
                                
                                case MTP_OPCODE.ResetDevicePropValue:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = ResetDevicePropValueFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = ResetDevicePropValueAutoNegTest();
                                        }
                                    }
                                    break;
                                
                                case MTP_OPCODE.SelfTest:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = SelfTestFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = SelfTestAutoNegTest();
                                        }
                                    }
                                    break;
                                
                                // SendObjectInfo and SendObject each have a branch for every
                                // negative mode checked in this method, so any Auto, Manual or
                                // StoreFull request for them runs a test.
                                case MTP_OPCODE.SendObjectInfo:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = SendObjectInfoFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = SendObjectInfoAutoNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            iRet = SendObjectInfoManualNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.StoreFull == nMode)
                                        {
                                            iRet = SendObjectInfoStoreFullNegTest();
                                        }
                                    }
                                    break;
                                
                                case MTP_OPCODE.SendObject:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = SendObjectFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = SendObjectAutoNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            iRet = SendObjectManualNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.StoreFull == nMode)
                                        {
                                            iRet = SendObjectStoreFullNegTest();
                                        }
                                    }
                                    break;
                               
                                case MTP_OPCODE.SetDevPropValue:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = SetDevPropValueFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = SetDevPropValueAutoNegTest();
                                        }
                                    }
                                    break;
                               
                                case MTP_OPCODE.SetObjectProtection:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = SetObjectProtectionFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = SetObjectProtectionAutoNegTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Manual == nMode)
                                        {
                                            // The manual negative test for SetObjectProtection
                                            // calls SendObjectProtectionManualNegTest. That is the
                                            // routine's actual name.
                                            iRet = SendObjectProtectionManualNegTest();
                                        }
                                    }
                                    break;
                                
                                // TerminateOpenCapture has only functional and automatic tests,
                                // unlike the two capture-starting operations above it.
                                case MTP_OPCODE.TerminateOpenCapture:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = TerminateOpenCaptureFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = TerminateOpenCaptureAutoNegTest();
                                        }
                                    }
                                    break;

                                // From GetObjectPropsSupported to GetInterdependentPropDesc, every
                                // automatic negative test receives bHCTEnable, and none of these
                                // operations has a manual or store-full branch.
                                case MTP_OPCODE.GetObjectPropsSupported:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetObjectPropsSupportedFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetObjectPropsSupportedAutoNegTest(bHCTEnable);
                                        }
                                    }
                                    break;
                                case MTP_OPCODE.GetObjectPropDesc:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetObjectPropDescFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetObjectPropDescAutoNegTest(bHCTEnable);
                                        }
                                    }
                                    break;
                                case MTP_OPCODE.GetObjectPropValue:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetObjectPropValueFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetObjectPropValueAutoNegTest(bHCTEnable);
                                        }
                                    }
                                    break;
                                case MTP_OPCODE.SetObjectPropValue:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = SetObjectPropValueFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = SetObjectPropValueAutoNegTest(bHCTEnable);
                                        }
                                    }
                                    break;
                                case MTP_OPCODE.GetObjectPropList:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetObjectPropListFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetObjectPropListAutoNegTest(bHCTEnable);
                                        }
                                    }
                                    break;
                                case MTP_OPCODE.SetObjectPropList:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = SetObjectPropListFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = SetObjectPropListAutoNegTest(bHCTEnable);
                                        }
                                    }
                                    break;
                                case MTP_OPCODE.SendObjectPropList:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = SendObjectPropListFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = SendObjectPropListAutoNegTest(bHCTEnable);
                                        }
                                    }
                                    break;
                                case MTP_OPCODE.GetObjectReferences:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetObjectReferencesFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetObjectReferencesAutoNegTest(bHCTEnable);
                                        }
                                    }
                                    break;
                                case MTP_OPCODE.SetObjectReferences:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = SetObjectReferencesFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = SetObjectReferencesAutoNegTest(bHCTEnable);
                                        }
                                    }
                                    break;
                                case MTP_OPCODE.GetInterdependentPropDesc:
                                    {
                                        if (false == bTestType)
                                        {
                                            iRet = GetInterdependentPropDescFuncTest();
                                        }
                                        else if (true == bTestType && (short)Mode.Auto == nMode)
                                        {
                                            iRet = GetInterdependentPropDescAutoNegTest(bHCTEnable);
                                        }
                                    }
                                    break;
                                // An opcode reaches this point when it is not listed above. It is
                                // logged and reported as a failure. The session opened by
                                // PreRequisites is still closed below.
                                default:
                                    {
                                        // The log names the opcode, so an unmapped code can be
                                        // identified. iRet is then forced to 1 even if
                                        // PreRequisites returned 0.
                                        Shell.Log(Shell.LOG_NESTING_LEVEL0, "\nThis Operation is not supported: " + m_OperationCode.ToString());
                                        iRet = 1;
                                    }
                                    break;

                            }// Inner switch


                        
                    }// Default case
                        // This break ends the outer default case after the inner switch, so every
                        // session-based test reaches the teardown below.
                        break;
                        
                }// Outer Switch

                // Teardown runs after every path through the switch except the early return when
                // StartMTPDevice fails. The session is closed before MTP is ended, so the session
                // is released while the device link is still up.
                EndSession();
                // The same two calls follow the GetDeviceInfo and OpenSession cases, where
                // PreRequisites was not called, so teardown does not depend on which branch ran.
                EndMTP();
            }


            // The value returned is one of these: the chosen routine's own result; 0 from a
            // PreRequisites skip; 1 from a PreRequisites failure or an unmapped opcode; or the
            // PreRequisites value when a case has no branch for the requested mode.
            return iRet;
        }// RunTestCase


    }
}
