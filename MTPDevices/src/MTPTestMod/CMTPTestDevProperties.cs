/*
 * Runs one automated check of a single MTP device property against a connected device and turns
 * the outcome into an integer result code for the test shell. The inherited helpers are called in
 * a fixed order: start the device, check that the property is supported, open a session, read its
 * type and default, read its supported and current values, exercise SET, then close the session
 * and the device. Every exit taken after the session opens calls EndSession before EndMTP. The
 * szLogstring field is rebuilt before each Shell.Log call, and only runs that reach the end of the
 * method get the closing summary line.
 */
using System;
using MTPHelperLibrary;
using CSShell;
using MtpLib;


namespace MTPTestMod
{
    /// <summary>
    /// Class CMTPTestDevProperties - Implements Automated Test Cases
    /// </summary>
    public class CMTPTestDevProperties : CMTPDevProperties
    {
      
        /// <summary>
        /// Passed as the level on every Shell.Log call in this class, so all messages from this
        /// test are logged at the same level.
        /// </summary>
        private const uint   m_uShellLogLevel   = 0;
        /// <summary>
        /// Result codes returned by RunTestCase. Only PASS, FAIL, ABORTED and ABANDONED can reach
        /// the caller, because NOT_SUPPORTED is turned into PASS just before the method returns.
        /// </summary>
        private const int    PASS               = 0;
        private const int    FAIL               = 1;
        private const int    ABORTED            = 2;
        private const int    NOT_SUPPORTED      = 3;
        private const int    ABANDONED          = 4;

        // Private member Strings
        private string szLogstring;
       
		/// <summary>
        /// Constructor - Sets the shell Member
        /// </summary>
        /// <param name="tShell"></param>
		public CMTPTestDevProperties(TestShell tShell)
        {
            // Shell is inherited from CMTPDevProperties, and every log call here goes through it.
            // It has to be set here before RunTestCase runs.
            Shell = tShell;
        }

               
        /// <summary>
		/// Test Case is as follows:
        /// 1. Start the MTP device with the given device file name
        /// 2. Check if the specified device property is supported by the device
        ///     if supported, proceed
        ///     else skip the testcase
        /// 3. Open the session
        /// 4. Check the data type of the specified device property   
        /// 5. Get its properties and current value
        /// 6. Try to set the device property with some value
        /// 7. Check if the value has been set
        /// 8. Reset the device property
        /// 9. Check if the value has been reset to its default value
        /// 10. Close the session
        /// 11. Close the device
        /// </summary>
        /// <param name="szDeviceFileName">string - device device file name</param>
        /// <param name="DevPropertyCode">MTP_DEVICEPROPCODE</param>
        /// <param name="DataTypeAsPerSpec"> MTP_DATATYPE</param>
        /// <returns>int</returns>
        public int RunTestCase(string szDeviceFileName,MTP_DEVICEPROPCODE DevPropertyCode, MTP_DATATYPE DataTypeAsPerSpec)
        {
            
            // Every path starts as FAIL and is only raised to PASS on success. Any early return
            // that does not assign a code therefore reports FAIL (1).
            int                 nTestResult = FAIL;
            Object[]            SupportedValues = null;
            object              Value = null;
			object              DefaultValue = null;
            MTP_RESPONSECODE    Result = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            MTP_DATATYPE        DataType = MTP_DATATYPE.UNDEFINED;
            // Passed unchanged as the second argument when the supported values are fetched.
            uint                uMaxEvents = 10;
            
            // A device that fails to start returns FAIL at once. No session was opened, so neither
            // EndSession nor EndMTP is called, and no summary line is logged.
            if (!StartMTPDevice(szDeviceFileName))
            {
                return nTestResult;
            }

            // Check whether the device property is supported
            Result = IsPropertySupported(DevPropertyCode);
            // The support check picks one of three outcomes. INVALID_PARAM means the device lacks
            // the property (NOT_SUPPORTED), any other non-OK response is ABANDONED, and OK goes on
            // to the real test. The first two skip the session entirely but still reach EndMTP and
            // the final summary.
            if (Result == MTP_RESPONSECODE.MTP_RESPONSE_INVALID_PARAM)
            {
                nTestResult = NOT_SUPPORTED;
                szLogstring = DevPropertyCode.ToString() + " is not supported by this device.";
                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
            }
            else if(Result != MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                // ABANDONED is neither PASS nor NOT_SUPPORTED, so the summary at the end logs this
                // run as failed and returns 4 to the caller.
                nTestResult = ABANDONED;
                szLogstring = DevPropertyCode.ToString() + " DevProperty test is abandoned.";
                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
            }
            else
            {
                szLogstring = DevPropertyCode.ToString() + " is supported by this device.";
                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);

                // The session is opened with ID 1. If it fails, the method returns ABORTED (2)
                // directly after EndMTP, with no EndSession call and no summary line.
                Result = BeginSession(1);
                if (Result != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                {
                    nTestResult = ABORTED;
                    szLogstring =  DevPropertyCode.ToString() +" BeginSession Failed.";
                    Shell.Log(m_uShellLogLevel,"\n"+ szLogstring);
                    // EndMTP is called without EndSession here because BeginSession did not
                    // succeed.
                    EndMTP();
                   return nTestResult;
                }
                // CurrentValue is reused for three things: each value read back after a SET, the
                // generated invalid value, and the value read after the reset.
                object CurrentValue = 0;
                int nCounter = 0;
                                
                // Get the devprop data type
                Result = GetDataType(DevPropertyCode,out DataType);              
                // A failed type query has an empty branch. Control drops to the EndSession and
                // EndMTP at the bottom with nTestResult still FAIL, so the run is logged as
                // failed.
                if (Result != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                {
                }
                else
                {
                    // Get the default value
                   Result =  GetDefaultValue(DevPropertyCode, out DefaultValue);
                    // A failed default-value query also falls through and ends as FAIL. On
                    // success, DefaultValue is kept for the comparison after the reset step
                    // further down.
                    if (Result != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                    {
                    }
                    else
                    {
                        // DefaultValue is only dereferenced after GetDefaultValue reported OK.
                        szLogstring = "Default value for DevProperty " + DevPropertyCode.ToString() + " is "
                                        + DefaultValue.ToString();
                        Shell.Log(m_uShellLogLevel, "\n" + szLogstring);

                        // Get Supported values for this DevProperty
                        Result = GetDeviceSupportedPropValues(DevPropertyCode, uMaxEvents, out SupportedValues);
                        // A failed fetch of supported values falls through and ends as FAIL. A
                        // null or empty array is treated as PASS even though the log text says the
                        // test is abandoned. The SET loops below depend on this check, because
                        // they index SupportedValues without testing it again.
                        if (Result != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                        {                     
                        }
                        else if (SupportedValues == null || SupportedValues.Length == 0)
                        {
                            nTestResult = PASS;
                            szLogstring = "There are no DevProperty values available for "
                                          + DevPropertyCode.ToString() + " Test is abandoned.";
                            Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                        }
                        else
                        {
                            // The data type is only compared with the spec once supported values
                            // exist. A mismatch ends the test as FAIL with a clean shutdown and no
                            // summary line.
                            if (DataType == DataTypeAsPerSpec)
                            {
                                szLogstring = "Data type for DevProperty " + DevPropertyCode.ToString() + " is "
                                + DataType.ToString() + " and is as per MTP Spec.";
                                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                                szLogstring = "DATATYPE validation succeeded for DevProperty "+ DevPropertyCode.ToString();
                                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                            }
                            else
                            {
                                szLogstring = "Data type for DevProperty " + DevPropertyCode.ToString() + " is "
                                + DataType.ToString() +" but as per MTP Spec " + DataTypeAsPerSpec.ToString();
                                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                                EndSession();
                                EndMTP();
                                return nTestResult;
                            }

                            // Get the current value 
                            Result = GetDevicePropValue(DevPropertyCode, DataType, out Value);
                            // A failed GET is logged and falls through. The PASS assignment sits
                            // inside the success branch, so this path ends as FAIL after
                            // EndSession and EndMTP.
                            if (Result != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                            {
                                szLogstring = "GET Operation for the DevProperty " + DevPropertyCode.ToString() + " failed.";
                                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                            }
                            else
                            {
                                szLogstring = "GET Operation for the DevProperty " + DevPropertyCode.ToString() + " succeeded.  Current value is "
                                                + Value.ToString();
                                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);

                                    // Determine if the device property can be written to
                                    Result = IsSetSupported(DevPropertyCode);
                                    // IsSetSupported chooses the branch. INVALID_PARAM means the
                                    // property is treated as read-only, OK means it is writable,
                                    // and any other response abandons the test as FAIL.
                                    if (Result == MTP_RESPONSECODE.MTP_RESPONSE_INVALID_PARAM)
                                    {
                                        Shell.Log(m_uShellLogLevel, "\nTest the DevProperty by setting supported values.  This set operation should not succeed ");
                                        
                                        // On the read-only path, every supported value must be
                                        // rejected. The first SET that returns OK ends the test as
                                        // FAIL. With three supported values and none accepted,
                                        // three SETs are tried and the test passes.
                                        for (nCounter = 0; nCounter < SupportedValues.Length; nCounter++)
                                        {
                                            // SupportedValues[nCounter] is passed by ref, so
                                            // SetDevicePropValue may replace the array element.
                                            // The read-back comparison on the writable path uses
                                            // the element as it stands after the call.
                                            Result = SetDevicePropValue(DevPropertyCode, ref SupportedValues[nCounter]);
                                            if (Result == MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                            {
                                                Shell.Log(m_uShellLogLevel, "\nSET operation returned success.");
                                                Shell.Log(m_uShellLogLevel, "\nSince this DevProperty does not have SET attrib, the SET operation should have failed.");
                                                EndSession();                                                
                                                EndMTP();
                                                return nTestResult;
                                            }
                                        }

                                        // return success if SET doesn't work on the property
                                        nTestResult = PASS;
                                        // This PASS is assigned again after the branch closes. The
                                        // read-only path has no reset or restore step, because
                                        // nothing was written.
                                        szLogstring = "Testing and validation for Set Operation succeeded for DevProperty " + DevPropertyCode.ToString() +
                                                        " which does not support SET operation";
                                        Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                                    }
                                    else if(Result == MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                    {
                                        szLogstring = "Testing the DevProperty "+ DevPropertyCode.ToString() +
                                                      " by setting valid(supported) values";
                                        Shell.Log(m_uShellLogLevel, "\n" + szLogstring);

                                        // Test the DevProperty by setting valid values
                                        for (nCounter = 0; nCounter < SupportedValues.Length; nCounter++)
                                        {
                                            // On the writable path, each supported value is
                                            // written and then read back in turn. Any SET failure
                                            // ends the test as FAIL without restoring the original
                                            // value.
                                            Result = SetDevicePropValue(DevPropertyCode, ref SupportedValues[nCounter]);
                                            if (Result != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                            {
                                                EndSession();                                                
                                                EndMTP();
                                                return nTestResult;
                                            }
                                            // The read-back uses GetCurrentValue, while the
                                            // initial read used GetDevicePropValue with the data
                                            // type. A failed read-back ends the test as FAIL.
                                            Result = GetCurrentValue(DevPropertyCode, out CurrentValue);
                                            if (Result == MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                            {
                                                // object.Equals on boxed values needs the same
                                                // runtime type as well as the same value. A boxed
                                                // UInt16 3 equals another boxed UInt16 3, but not a
                                                // boxed Int32 3. A mismatch ends the test as FAIL,
                                                // and the property stays at the last value written.
                                                if(CurrentValue.Equals(SupportedValues[nCounter]))
                                                {
                                                    szLogstring = "SET Operation on " + DevPropertyCode.ToString() +
                                                                    " succeeded for value " + CurrentValue.ToString();
                                                    Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                                                }
                                                else
                                                {
                                                    szLogstring = "Expected value of DevProperty  " + DevPropertyCode.ToString() +
                                                                 " is " + SupportedValues[nCounter].ToString() +
                                                                 "but the returned value is " + CurrentValue.ToString();
                                                    Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                                                    EndSession();                                                    
                                                    EndMTP();
                                                    return nTestResult;
                                                }
                                            }
                                            else
                                            {
                                                EndSession();                                               
                                                EndMTP();                           
                                                return nTestResult;
                                            }                       
                                           
                                        }

                                        szLogstring = "Testing and validation for Valid values succeeded for DevProperty " + DevPropertyCode.ToString();
                                        Shell.Log(m_uShellLogLevel, "\n" + szLogstring);

                                        // Test the DevProperty by setting inValid values
                                        szLogstring = "Testing the DevProperty "+ DevPropertyCode.ToString() +
                                                      " by setting invalid values";
                                        Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                                        // The invalid value is derived from SupportedValues and
                                        // stored in CurrentValue. If none can be produced, the
                                        // test ends as FAIL instead of skipping this step.
                                        if (GetAnInvalidPropertyValue(SupportedValues, out CurrentValue) == false)
                                        {
                                            szLogstring = "Unable to generate an invalid value for DevProperty "
                                                          + DevPropertyCode.ToString();
                                            Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                                            EndSession();                                            
                                            EndMTP();
                                            return nTestResult;
                                        }

                                        // Validation of testcase with invalid values
                                        Result = SetDevicePropValue(DevPropertyCode, ref CurrentValue);
                                        // The device passes this step with any non-OK response,
                                        // not only a specific error code. Only an accepted invalid
                                        // value counts as a failure.
                                        if (Result == MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                        {
                                            szLogstring = "Setting the DevProperty "+ DevPropertyCode.ToString() +
                                                          " with an invalid value " + CurrentValue +
                                                          " succeeded. This is a failure of test case.";
                                            Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                                            EndSession();                                          
                                            EndMTP();
                                            return nTestResult;
                                        }
                                        else
                                        {
                                            szLogstring = "Testing and validation for InValid values succeeded for DevProperty " + DevPropertyCode.ToString();
                                            Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                                        }

                                        // Test the DevProperty by resetting the property value
                                        szLogstring = "Testing the DevProperty "+ DevPropertyCode.ToString() +
                                                      " by resetting the DevProperty value";
                                        Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                                        // The reset must succeed, and the value read back
                                        // afterwards must equal the DefaultValue captured earlier.
                                        // Both comparisons use the same boxed-type equality as the
                                        // SET checks above.
                                        Result = ResetDevicePropValue(DevPropertyCode);
                                        if (Result != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                        {
                                            EndSession();                                            
                                            EndMTP();
                                            return nTestResult;
                                        }
                                        Result = GetCurrentValue(DevPropertyCode, out CurrentValue);
                                        if (Result == MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                        {
                                            // For example, if the default was 0, the last
                                            // supported value written was 5, and the device
                                            // reports 0 after the reset, the step passes. If it
                                            // reports 5, the test ends as FAIL.
                                            if (CurrentValue.Equals(DefaultValue))
                                            {
                                                nTestResult = PASS;
                                            }
                                            else
                                            {
                                                szLogstring = "Expected value of DevProperty " + DevPropertyCode.ToString() +
                                                              " is " + DefaultValue.ToString() +
                                                              " but the returned value is " + CurrentValue.ToString();
						                        Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                                                EndSession();                                                
                                                EndMTP();
                                                return nTestResult;
                                            }
                                        }
                                        else
                                        {
                                            EndSession();                                            
                                            EndMTP();
                                            return nTestResult;
                                        }

                                        szLogstring = "Testing and validation for Reset Operation succeeded for DevProperty " + DevPropertyCode.ToString();
                                        Shell.Log(m_uShellLogLevel, "\n" + szLogstring);

                                        // Reset back to original value
                                        szLogstring = "Reset the DevProperty " + DevPropertyCode.ToString() +
                                                      " to original value";
                                        Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                                        // Value holds the current value read before any SET, so
                                        // writing it back returns the device to where it started.
                                        // This restore only runs on the writable path after every
                                        // earlier step succeeded.
                                        Result = SetDevicePropValue(DevPropertyCode, ref Value);
                                        if (Result != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                        {
                                            szLogstring = "Reverting to original Setting failed for DevProperty " + DevPropertyCode.ToString();
                                            Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                                            EndSession();                                           
                                            EndMTP();
                                            return nTestResult;
                                        }

                                        szLogstring = "Reverting to original Setting succeeded for DevProperty " + DevPropertyCode.ToString();
                                        Shell.Log(m_uShellLogLevel, "\n" + szLogstring);

                                }
                                else // Cannot perform set for this property 
                                {
                                    // Any IsSetSupported response other than OK or INVALID_PARAM
                                    // lands here. Despite the abandoned message, the code returned
                                    // is FAIL (1), not ABANDONED, and no summary line is logged.
                                    szLogstring = DevPropertyCode.ToString() + " DevProperty test is abandoned.";
                                    Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                                    EndSession();                                    
                                    EndMTP();
                                    return nTestResult;
                                }

                                // If you have made it this far, entire test case succeeded
                                nTestResult = PASS;
                            }
                        }
                    }
                }  
               
                // This shared EndSession is reached by every path that opened the session and did
                // not return early. That covers the PASS results and the fall-through FAIL cases
                // from failed queries.
                EndSession();               
            }

            // Reached by every path that started the device and did not return early, including
            // the NOT_SUPPORTED and ABANDONED outcomes that never opened a session.
            EndMTP();

            // The summary has three outcomes. PASS logs success, NOT_SUPPORTED logs not supported,
            // and any other code (FAIL or ABANDONED) logs failed while still returning its own
            // number.
            if (nTestResult == PASS)
            {
                szLogstring = "DevProperty: " + DevPropertyCode.ToString() + " Automated Test succeeded\n";
                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
            }
            else if (nTestResult == NOT_SUPPORTED)
            {
                // A property the device does not support is logged as such, then reported to the
                // shell as PASS, so the caller cannot tell it apart from a real pass by the return
                // value.
                szLogstring = "DevProperty: " + DevPropertyCode.ToString() + " Automated Test NotSupported\n";
                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);

                // Send PASS to Shell
                nTestResult = PASS;
            }
            else
            {
                // For example, an ABANDONED run from the support check arrives here with code 4.
                // It logs as failed and returns 4, not FAIL.
                szLogstring = "DevProperty: " + DevPropertyCode.ToString() + " Automated Test failed\n";
                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
            }

            // Possible returns from this point are 0, 1 and 4. The value 2 only comes from the
            // early BeginSession failure exit.
            return nTestResult;
        }     
    
    }
}
