/*
 * Runs one automated test of a single MTP object property on a device and returns PASS (0) or FAIL
 * (1). It starts the device and opens a session, then picks the first format code that supports
 * the property. Next it checks the reported data type against the expected one, logs the default
 * value, and finds or captures an object of that format on the first store. It then reads the
 * property, cross-checks some properties against the object info dataset, and exercises the
 * supported values: either every SET must be rejected, or each value is set, read back and
 * compared, and the original is restored. Every exit after the device starts jumps to the
 * endSession or enddevice labels, so the session and device are closed in reverse order of
 * opening.
 */
using System;
using MTPHelperLibrary;
using MtpLib;
using CSShell;

namespace MTPTestMod
{
    /// <summary>
    /// Tests object properties on an MTP device.
    /// </summary>
    public class CMTPTestObjProperties : CMTPObjProperties
    {
        /// <summary>
        /// Scratch text for log messages, rebuilt before each Shell.Log call; it holds no state
        /// between steps.
        /// </summary>
        private string szLogstring = null;

        /// <summary>
        /// Result code returned when the whole test succeeds or the property is judged not
        /// applicable.
        /// </summary>
        private const int PASS = 0;

        /// <summary>
        /// Result code returned on any failed step; RunTestCase starts with this value.
        /// </summary>
        private const int FAIL = 1;

        private const int ABORTED = 2;

        private const int NOT_SUPPORTED = 3;

        private const int ABANDONED = 4;

        /// <summary>
        /// Log level passed to every Shell.Log call in this class.
        /// </summary>
        private const uint m_uShellLogLevel = 0;

        /// <summary>
        /// Stores the shell in the inherited Shell member, through which all logging in RunTestCase
        /// goes.
        /// </summary>
        public CMTPTestObjProperties(TestShell tShell)
        {
            Shell = tShell;
        }

        /// <summary>
        /// Tests ObjPropertyCode on the device opened from szDeviceFileName, expecting
        /// DataTypeAsPerSpec as its data type; returns PASS or FAIL after closing the session and
        /// device.
        /// </summary>
        public int RunTestCase(string szDeviceFileName, MTP_OBJECTPROPCODE ObjPropertyCode, MTP_DATATYPE DataTypeAsPerSpec)
        {
            // Starting at FAIL means any early jump that does not reassign the result reports
            // failure.
            int iRet = FAIL;
            object[] aValues = null;
            object oValue = null;
            object ObjectDefVal = null;
            uint[] auSupportedObjects = null;
            uint[] uStoreIDs = null;
            uint numObjects = 0;
            // Passed as the count argument to GetObjectSupportedPropValues.
            uint uiNumObjPropvalues = 10;
            MTP_FORMATCODE[] aFormatCodes = null;
            MTP_DATATYPE DataType = MTP_DATATYPE.MTP_TYPE_UNDEFINED;
            MTP_FORMATCODE FormatCode = MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED;
            MTP_RESPONSECODE Ret = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
            // If the device cannot be started no session exists, so the jump goes to enddevice and
            // skips EndSession.
            if (false == StartMTPDevice(szDeviceFileName))
            {
                iRet = FAIL;
                goto enddevice;
            }

            // Opens session 1; every later MTP operation runs inside it.
            Ret = BeginSession(1);
            if (Ret != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                iRet = FAIL;
                goto endSession;
            }


            Ret = GetStorageIDs(out uStoreIDs);
            if (Ret != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                iRet = FAIL;
                goto endSession;
            }

            // Only the first store is used later (uStoreIDs[0]), so an empty or null list must
            // stop here before that index is read.
            if(null == uStoreIDs || 0 == uStoreIDs.Length)            
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no stores available on this device." +
                    "Test is abandoned.");
                iRet = FAIL;
                goto endSession;
            }

            Ret = EnumerateObjectFormats(out aFormatCodes);            
            if (Ret != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                iRet = FAIL;
                goto endSession;
            }

            // An empty format list would leave FormatCode undefined, so it is reported as a
            // failure here instead of as "not supported" below.
            if (null == aFormatCodes || 0 == aFormatCodes.Length)
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no object formats supported by this device." +
                    "Test is abandoned.");
                iRet = FAIL;
                goto endSession;
            }
                       
            // Chooses the first format for which the property is supported. For formats [A, B, C]
            // where A answers INVALIDPARAMETER and B answers OK, B is chosen and C is never
            // queried. Any other response ends the test.
            foreach (MTP_FORMATCODE fCode in aFormatCodes)
            {
                Ret = IsObjPropertySupported(fCode, ObjPropertyCode);
                if (Ret == MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDPARAMETER)
                {
                    continue;
                }
                else if (Ret != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    iRet = ABANDONED;
                    // Any response other than OK or INVALIDPARAMETER is logged as abandoned, but
                    // the recorded result is FAIL.
                    szLogstring = ObjPropertyCode.ToString() + "property test is abandoned.";
                    Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                    iRet = FAIL;
                    goto endSession;
                }
                else 
                {
                    FormatCode = fCode;
                    Shell.Log(m_uShellLogLevel, "\nFormatCode " + FormatCode.ToString() + " is used for testing");
                    break;
                }
            }

            // FormatCode stays UNDEFINED only when every format answered INVALIDPARAMETER; a
            // property no format supports counts as PASS.
            if (MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED == FormatCode)
            {
                Shell.Log(m_uShellLogLevel, "\nThere are no supported Format code for " +
                        ObjPropertyCode.ToString() + " Object Property");
                Shell.Log(m_uShellLogLevel, "\nObject Property Automated Test NotSupported");
                iRet = PASS;
                goto endSession;
            }

            object oCurrentValue = 0;            
            int i = 0;  
            uint uHandle = 0;

            // The data type is queried for the chosen property and format pair and is reused for
            // every GetObjectPropValue call below.
            Ret = GetObjectDataType(ObjPropertyCode, FormatCode, out DataType);
            if (Ret != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                iRet = FAIL;
                goto endSession;
            }

            // A type mismatch fails the test before any value is read or written.
            if (DataType == DataTypeAsPerSpec)
            {
                szLogstring = "Data type for Property " +
                            ObjPropertyCode.ToString() + " is " + DataType.ToString() +
                            " and is as per MTP Spec.";
                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                szLogstring = "DATATYPE validation succeeded for property " + ObjPropertyCode.ToString();
                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);

            }
            else
            {
                szLogstring = "Data type for Property " +
                           ObjPropertyCode.ToString() + " is " + DataType.ToString() +
                           " but as per MTP Spec " + DataTypeAsPerSpec.ToString();
                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                iRet = FAIL;
                goto endSession;
            }
                                    
            // The default value is only logged, not compared with anything.
            Ret = GetObjectDefaultValue(ObjPropertyCode, FormatCode, out ObjectDefVal);
            if (Ret != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                iRet = FAIL;
                goto endSession;
            }
            szLogstring = "Default value for Property " +
                        ObjPropertyCode.ToString() + " is " + ObjectDefVal.ToString();
            Shell.Log(m_uShellLogLevel, "\n" + szLogstring);

            auSupportedObjects = null;
            // Lists objects of the chosen format on the first store; numObjects tells whether an
            // object exists to test against.
            Ret = GetObjectHandles(uStoreIDs[0], FormatCode, 0, out numObjects, out auSupportedObjects);
            if (Ret != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                Shell.Log(m_uShellLogLevel, "\nGet Object Handles failed and Responsecode returned :" + Ret.ToString());
                iRet = FAIL;
                goto endSession;
            }

            // With no objects, a capture format can create one: it is captured on the first store
            // and the store is enumerated again. Any other format with no objects fails the test.
            if (numObjects == 0)
            {
                if (IsCaptureFormat(FormatCode))
                {
                    Ret = CaptureObject(uStoreIDs[0], FormatCode, 2);
                    if (Ret != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        Shell.Log(m_uShellLogLevel, "\nUnable to CaptureObject with Format: " + FormatCode.ToString());
                        iRet = FAIL;
                        goto endSession;
                    }
                    Ret = EnumObjectsOfSpecficAttrib(uStoreIDs[0], FormatCode, 0, out numObjects, out auSupportedObjects);
                    if (Ret != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        iRet = FAIL;
                        goto endSession;
                    }

                    // Even after a successful capture, the new enumeration must return at least
                    // one object.
                    if (numObjects == 0)
                    {
                        Shell.Log(m_uShellLogLevel, "\nUnable to test Get ObjectHandles with Format: " + FormatCode.ToString());
                        iRet = FAIL;
                        goto endSession;
                    }
                }
                else
                {
                    iRet = FAIL;
                    goto endSession;
                }
            }
            
            // Only the first object handle is tested. oValue keeps this original value so it can
            // be restored after the SET tests.
            Ret = GetObjectPropValue(ObjPropertyCode, auSupportedObjects[0], DataType, out oValue);
            if (Ret != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
            {
                szLogstring = "GET Operation for the property " +
                    ObjPropertyCode.ToString() + " failed.";
                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                // The result is FAIL, and since the else branch is skipped, control falls through
                // to endSession.
                iRet = FAIL;
            }
            else
            {
                szLogstring = "GET Operation for the property " +
                    ObjPropertyCode.ToString() + " succeeded." + " Current value is " + oValue.ToString();
                Shell.Log(m_uShellLogLevel, szLogstring);
                IMtpObjectInfo oi = null;

                // The object info dataset is the reference used to check the property value just
                // read.
                Ret = GetObjectInfo(auSupportedObjects[0], out oi);

                // Only the properties listed here are cross-checked; for any other property code
                // the switch does nothing and the test goes on to the supported values.
                switch (ObjPropertyCode)
                {
                    case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_STORAGEID:
                        uint uStoreID = oi.GetStorageId();
                        // oValue is unboxed directly to uint, so the property value must be a
                        // boxed uint for this cast to succeed.
                        if (uStoreID != (uint)oValue)
                        {
                            Shell.Log(m_uShellLogLevel, "\nVerification of object property value with object info dataset failed");
                            iRet = FAIL;
                            goto endSession;
                        }
                        Shell.Log(m_uShellLogLevel, "\nObject data info set uStoreID: " + uStoreID.ToString() +
                            " matched with current object value: " + ((uint)oValue).ToString());
                        break;
                        
                    case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OBJECTFORMAT:
                        // The dataset value and the property value are compared as text, so boxed
                        // numbers of different integer types still match. For example, a boxed
                        // ushort 5 and a uint 5 both give "5".
                        uint uFormatCode = (uint)oi.GetFormatCode();
                        string sFormatCode = uFormatCode.ToString();
                        if (sFormatCode != oValue.ToString())
                        {
                            Shell.Log(m_uShellLogLevel, "\nVerification of object property value with object info dataset failed");
                            iRet = FAIL;
                            goto endSession;
                        }
                        Shell.Log(m_uShellLogLevel, "\nObject data info set ObjectFormat: " +
                            sFormatCode.ToString() + " matched with current object value: " + oValue.ToString());
                        break;

                    case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PROTECTIONSTATUS:
                        uint uProtectionStatus = (uint)oi.GetProtectionStatus();
                        string sProtectionStatus = uProtectionStatus.ToString();
                        if (sProtectionStatus != oValue.ToString())
                        {
                            Shell.Log(m_uShellLogLevel, "\nVerification of object property value with object info dataset failed");
                            iRet = FAIL;
                            goto endSession;
                        }
                        Shell.Log(m_uShellLogLevel, "\nObject data info set ProtectionStatus: " + uProtectionStatus.ToString() +
                            " matched with current object value: " + oValue.ToString());
                        break;

                    case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OBJECTSIZE:
                        // Object size is checked against the compressed size reported in the
                        // object info dataset.
                        uint uObjectSize = oi.GetCompressedSize();
                        if (uObjectSize.ToString() != oValue.ToString())
                        {
                            Shell.Log(m_uShellLogLevel, "\nVerification of object property value with object info dataset failed");
                            iRet = FAIL;
                            goto endSession;
                        }
                        Shell.Log(m_uShellLogLevel, "\nObject data info set ObjectSize: " + uObjectSize.ToString() +
                            " matched with current object value: " + oValue.ToString());
                        break;

                    case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ASSOCIATIONTYPE:
                        uint uAssociationType = (uint)oi.GetAssociationType();
                        string sAssociationType = uAssociationType.ToString();
                        if (sAssociationType != oValue.ToString())
                        {
                            Shell.Log(m_uShellLogLevel, "\nVerification of object property value with object info dataset failed");
                            iRet = FAIL;
                            goto endSession;
                        }
                        Shell.Log(m_uShellLogLevel, "\nObject data info set AssociationType: " + uAssociationType.ToString() +
                            " matched with current object value: " + oValue.ToString());
                        break;

                    case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ASSOCIATIONDESC:
                        uint uAssociationDesc = oi.GetAssociationDesc();
                        string sAssociationDesc = uAssociationDesc.ToString();
                        if (sAssociationDesc != oValue.ToString())
                        {
                            Shell.Log(m_uShellLogLevel, "\nVerification of object property value with object info dataset failed");
                            iRet = FAIL;
                            goto endSession;
                        }
                        Shell.Log(m_uShellLogLevel, "\nObject data info set AssociationDesc: " + uAssociationDesc.ToString() + 
                            " matched with current object value: " + oValue.ToString());
                        break;

                    case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OBJECTFILENAME:
                        string sFileName = oi.GetFileName();
                        // A trailing NUL is appended because the comparison expects the property
                        // string to end with one. For example, a dataset name "a.jpg" becomes
                        // "a.jpg\0" before it is compared with (string)oValue.
                        sFileName = sFileName + '\0';
                        if (sFileName != (string) oValue)
                        {
                            Shell.Log(m_uShellLogLevel, "\nVerification of object property value with object info dataset failed");
                            iRet = FAIL;
                            goto endSession;
                        }
                        Shell.Log(m_uShellLogLevel, "\nObject data info set ObjectFileName : " + sFileName.ToString() +
                            " matched with current object value: " + oValue.ToString());
                        break;

                    case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DATECREATED:
                        string sCaptureDate = oi.GetCaptureDate();
                        // Same trailing NUL rule as the file name, here applied to the capture
                        // date compared with the creation date property.
                        sCaptureDate = sCaptureDate + '\0';
                        if (sCaptureDate != (string) oValue)
                        {
                            Shell.Log(m_uShellLogLevel, "\nVerification of object property value with object info dataset failed");
                            iRet = FAIL;
                            goto endSession;
                        }
                        Shell.Log(m_uShellLogLevel, "\nObject data info set DateCreated : " + sCaptureDate.ToString() +
                            " matched with current object value: " + oValue.ToString());
                        break;


                    case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DATEMODIFIED:
                        string sModifiedDate = oi.GetModificationDate();
                        // Same trailing NUL rule, applied to the modification date.
                        sModifiedDate = sModifiedDate + '\0';
                        if (sModifiedDate != (string) oValue)
                        {
                            Shell.Log(m_uShellLogLevel, "\nVerification of object property value with object info dataset failed");
                            iRet = FAIL;
                            goto endSession;
                        }
                        Shell.Log(m_uShellLogLevel, "\nObject data info set DateModified : " + sModifiedDate.ToString() +
                            " matched with current object value: " + oValue.ToString());
                        break;


                    case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_KEYWORDS:
                        string sKeyWords = oi.GetKeywords();
                        // Same trailing NUL rule, applied to the keywords string.
                        sKeyWords = sKeyWords + '\0';
                        if (sKeyWords != (string) oValue)
                        {
                            Shell.Log(m_uShellLogLevel, "\nVerification of object property value with object info dataset failed");
                            iRet = FAIL;
                            goto endSession;
                        }
                        Shell.Log(m_uShellLogLevel, "\nObject data info set Keywords : " + sKeyWords.ToString() +
                            " matched with current object value: " + oValue.ToString());
                        break;

                }

                // Fetches the values the device lists as supported for this property, format and
                // object; these drive both SET branches below.
                Ret = GetObjectSupportedPropValues(ObjPropertyCode, FormatCode, auSupportedObjects[0],
                                                    uiNumObjPropvalues, out aValues);
                if (Ret != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    iRet = FAIL;
                    goto endSession;
                }

                // With no supported values there is nothing to set, so the test ends as PASS
                // without any SET attempt.
                if (aValues == null || aValues.Length == 0)
                {
                    szLogstring = "There are no property values available for " +
                        ObjPropertyCode.ToString() + " Test is abandoned.";
                    Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                    iRet = PASS;
                    goto endSession;
                }

                // INVALIDPARAMETER marks the property as not settable, and then every SET attempt
                // must be refused. OK marks it as settable, and then every value must be set and
                // read back. Any other response fails the test.
                Ret = IsObjectSetSupported(ObjPropertyCode, FormatCode);
                if (Ret == MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDPARAMETER)
                {
                    Shell.Log(m_uShellLogLevel, "\nTest the property by setting supported values. This set operation should not succeed");
                    for (i = 0; i < aValues.Length; i++)
                    {
                        // Each supported value is tried; a single OK response fails the whole
                        // test.
                        Ret = SetObjectPropValue(ObjPropertyCode, auSupportedObjects[0], ref aValues[i]);
                        if (Ret == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            Shell.Log(m_uShellLogLevel, "\nSET operation returned success.");
                            Shell.Log(m_uShellLogLevel, "\nSince this property does not have SET attrib, the SET operation should have failed.");
                            iRet = FAIL;
                            goto endSession;
                        }
                    }
                    iRet = PASS;
                    szLogstring = "Testing and validation for Set Operation succeeded for property " +
                           ObjPropertyCode.ToString() + " which does not support SET operation";
                    Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                }               
                else if (Ret == MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    szLogstring = "Testing the property " + ObjPropertyCode.ToString() +
                        " by setting valid(supported) values";
                    Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                    for (i = 0; i < aValues.Length; i++)
                    {
                        // Each value is written, then read back with the same data type used for
                        // the first read.
                        Ret = SetObjectPropValue(ObjPropertyCode, auSupportedObjects[0], ref aValues[i]);

                        if (Ret != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            iRet = FAIL;
                            goto endSession;
                        }

                        Ret = GetObjectPropValue(ObjPropertyCode, auSupportedObjects[0], DataType, out oCurrentValue);
                        if (Ret != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        {
                            iRet = FAIL;
                            goto endSession;
                        }

                        // Equals on boxed values needs both the same type and the same value, so a
                        // boxed ushort 3 does not equal a boxed uint 3. iRet becomes PASS after
                        // each matching value, and any mismatch jumps straight to endSession.
                        if (oCurrentValue.Equals(aValues[i]))
                        {
                            szLogstring = "SET Operation on " + ObjPropertyCode.ToString() +
                                " succeeded for value " + oCurrentValue.ToString();
                            Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                            iRet = PASS;
                        }
                        else
                        {
                            szLogstring = "Expected value of object property  " + ObjPropertyCode.ToString() +
                            " is " + aValues[i].ToString() + "but the returned value is " +
                            oCurrentValue.ToString();
                            Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                            iRet = FAIL;
                            goto endSession;
                        }
                    }

                    szLogstring = "Testing and validation for Valid values succeeded for property " +
                    ObjPropertyCode.ToString();
                    Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                    szLogstring = "Reset the property " + ObjPropertyCode.ToString() + " to original value";
                    Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                    // Writes the value read before the SET loop back to the object; the outcome of
                    // this restore alone decides the result of the settable branch.
                    Ret = SetObjectPropValue(ObjPropertyCode, auSupportedObjects[0], ref oValue);
                    if (Ret != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    {
                        szLogstring = "Reverting to original Setting failed for property " +
                        ObjPropertyCode.ToString();
                        Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                        iRet = FAIL;
                    }
                    else
                    {
                        szLogstring = "Reverting to original Setting succeeded for property " +
                        ObjPropertyCode.ToString();
                        Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                        iRet = PASS;
                    }
                }
                else
                {
                    // Reached when IsObjectSetSupported returns a response other than OK or
                    // INVALIDPARAMETER.
                    szLogstring = "Object Property test " + ObjPropertyCode.ToString() + " and Format Code " +
                        FormatCode.ToString() + " is abandoned.";
                    Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
                    iRet = FAIL;
                }
                
            }
            
            // Reached by fall-through on the normal path and by every jump taken after the session
            // opened; it closes the session before the device.
            endSession:
            EndSession();

            // Jump target for a device that failed to start; EndMTP also runs on every other path.
            enddevice:
            EndMTP();

            // The final log line is chosen by iRet alone, so it reports success both for a full
            // pass and for a property no format supports.
            if(iRet == PASS)
            {
                szLogstring = "OBJECT PROPERTY: " + ObjPropertyCode.ToString() + " Automated Test succeeded\n";
                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
            }
            else
            {
                szLogstring = "PROPERTY: " + ObjPropertyCode.ToString() + " Automated Test failed\n";
                Shell.Log(m_uShellLogLevel, "\n" + szLogstring);
            }            
            // Returns PASS (0) or FAIL (1).
            return iRet;

        }
    }
}
