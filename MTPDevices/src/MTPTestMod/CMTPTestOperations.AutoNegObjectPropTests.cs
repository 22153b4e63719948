/*
 * Runs negative, response-code tests for MTP object-property, object-reference and capture
 * operations, with one private method per operation, each returning INT_SCRIPT_PASS or
 * INT_SCRIPT_FAIL. Each method first gathers what it needs from the device, such as storage IDs,
 * supported formats, object handles or property codes, and stores them in instance fields of the
 * partial class, taking the first entry of each list it indexes. Most methods then ask
 * IsOperationSupported about m_OperationCode. An INVALID_PARAMETER reply marks the operation as
 * unsupported, and that case passes only for an optional operation whose not-supported check
 * returns OK. A supported operation runs a fixed chain of Test helpers, each given only
 * m_OperationCode, and the chain stops at the first non-OK result by jumping to the DONE label.
 */
using System;
using System.Windows.Forms;

using MtpLib;
using MTPHelperLibrary;
using MTPUtils;

namespace MTPTestMod
{
    public partial class CMTPTestOperations : CMTPOperations
    {
        /// <summary>
        /// Requires at least one store and one object format before testing m_OperationCode; the
        /// format list is kept in a local and only checked for being non-empty. Passes when the
        /// invalid-transaction-ID, capture-already-terminated and session-not-open checks all
        /// return OK, or when an optional operation is unsupported and its not-supported check
        /// returns OK.
        /// </summary>
        private int TerminateOpenCaptureAutoNegTest()
        {
            // Starts as failure. Only the explicit INT_SCRIPT_PASS assignments change it, so every
            // jump to DONE taken before one of them returns failure.
            int iSkipStatus = INT_SCRIPT_FAIL;
            MTP_FORMATCODE[] FormatCodes = null;
            // Resets the transaction counter and the store list so this run starts from zero and a
            // fresh list, not from values an earlier test left in the fields.
            m_uTransactionId = 0;
            m_uStorageIDs = null;

            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;

            Log(KNormalLog, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            // The reply selects one of three branches. INVALID_PARAMETER means unsupported, any
            // other non-OK code abandons the test as failure, and OK runs the checks.
            m_ResponseCode = IsOperationSupported(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER == m_ResponseCode)
            {
                // A mandatory operation the device lacks only logs and keeps the failure result.
                // The message is the same as in the optional branch, so the log alone does not
                // show which branch ran.
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");

                    // For an optional operation, the test passes only if TestOperationNotSupported
                    // returns OK. Any other code stays in m_ResponseCode and the result stays
                    // failure.
                    m_ResponseCode = TestOperationNotSupported(m_OperationCode);

                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == m_ResponseCode)
                        iSkipStatus = INT_SCRIPT_PASS;
                }
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            else
            {
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is supported on this device");

                Log(KNormalLog, "\nEnumerating all the available stores on the device");

                //Get a valid store ID
                m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

                // A failed store enumeration keeps its code in m_ResponseCode and returns failure
                // without a log line of its own.
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                // Null and an empty array are both treated as having no stores.
                if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
                {
                    Log(KNormalLog, "\nThere are no stores available on this device.Test is abandoned.");
                    goto DONE;
                }

                Log(KNormalLog, "\nEnumerating all the object formats supported by the device");

                m_ResponseCode = EnumerateObjectFormats(out FormatCodes);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                // The formats are only checked for presence. Nothing below reads FormatCodes
                // again.
                if (null == FormatCodes || 0 == FormatCodes.Length)
                {
                    Log(KNormalLog, "\nThere are no object formats supported by this device.Test is abandoned.");
                    goto DONE;
                }

                // These three checks run in this fixed order, and each must return OK before the
                // next is tried. The first non-OK code stays in m_ResponseCode for whoever reads
                // it after return.
                m_ResponseCode = TestInvalidTransactionID(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestCaptureAlreadyTerminated(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestSessionNotOpen(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                Log(KNormalLog, "\nTest for " + m_OperationCode.ToString() + "response codes completed");
                iSkipStatus = INT_SCRIPT_PASS;
            }

            DONE:

            return iSkipStatus;

        }

        /// <summary>
        /// Enumerates formats into m_SupportedFormats before the support check, so a device
        /// reporting no formats fails even when the operation itself is unsupported. On a supported
        /// operation, bHCTEnable decides whether any error check runs at all.
        /// </summary>
        private int GetObjectPropsSupportedAutoNegTest(bool bHCTEnable)
        {
            int iSkipStatus = INT_SCRIPT_FAIL;

            Log(KNormalLog, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            Log(KNormalLog, "\nEnumerating all the object formats supported by the device");

            // The format list is stored in the shared field rather than a local, so it is still
            // set after this method returns.
            m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Log(KNormalLog, "\nThere are no object formats supported by this device.Test is abandoned.");
                goto DONE;
            }

            m_ResponseCode = IsOperationSupported(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");

                    m_ResponseCode = TestOperationNotSupported(m_OperationCode);

                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == m_ResponseCode)
                        iSkipStatus = INT_SCRIPT_PASS;
                }
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            else
            {
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is supported on this device");

                // The invalid-format-code check runs only when bHCTEnable is false. When it is
                // true, a supported operation goes straight to the pass assignment.
                if (!bHCTEnable)
                {
                    // The opcode is given as the constant
                    // CMTPConstants.MTP_OPCODE_GETOBJPROPSSUPPORTED here, not as m_OperationCode.
                    m_ResponseCode = TestInvalidObjectFormatCode(CMTPConstants.MTP_OPCODE_GETOBJPROPSSUPPORTED);

                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto DONE;
                }

                Log(KNormalLog, "\nTest for " + m_OperationCode.ToString() + "response codes completed");
                iSkipStatus = INT_SCRIPT_PASS;

            }

            DONE:

            return iSkipStatus;
        }

        /// <summary>
        /// Needs a store, a non-association object in the first store, a supported format and at
        /// least one property of the first format before the support check. Any missing
        /// prerequisite ends as failure. A supported operation then runs the
        /// parameter-not-supported, invalid-object-code and session-not-open checks in that order.
        /// </summary>
        private int GetObjectPropDescAutoNegTest(bool bHCTEnable)
        {
            int iSkipStatus = INT_SCRIPT_FAIL;
            // Cleared up front so an early exit does not leave a property list from a previous
            // test in the field.
            m_SuppObjectPropCodes = null;

            Log(KNormalLog, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Log(KNormalLog, "\nThere are no stores available on this device.Test is abandoned.");
                goto DONE;
            }

            // Records the first store as the destination store in shared state. The handle
            // enumeration below also works on that first store.
            m_uDestinationStorageID = m_uStorageIDs[0];

            Log(KNormalLog, "\nEnumerating all the non-association objects from the store " + m_uStorageIDs[0]);

            m_ResponseCode = GetNonAssociationObjectHandles(m_uStorageIDs[0], 0, 0, out m_uObjectHandles);

            // OPERATION_NOT_SUPPORTED from the handle enumeration resets m_ResponseCode to OK.
            // iSkipStatus is not touched, so the method returns the INT_SCRIPT_FAIL it held at
            // entry.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED == m_ResponseCode)
            {
                Log(KNormalLog, "\nNo relevant operations are supported to add new objects Response code cannot be tested.");
                m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                goto DONE;
            }
            else
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode || null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
                    goto DONE;

            Log(KNormalLog, "\nEnumerating all the object formats supported by the device");

            m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Log(KNormalLog, "\nThere are no object formats supported by this device.Test is abandoned.");
                goto DONE;
            }

            // Only the first supported format is probed. A device whose first format lists no
            // properties therefore abandons the test, even if later formats have some.
            m_ResponseCode = GetObjectPropsSupported(m_SupportedFormats[0], out m_SuppObjectPropCodes);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == m_SuppObjectPropCodes || 0 == m_SuppObjectPropCodes.Length)
            {
                Log(KNormalLog, "\nThere are no object Properties supported by this device.Test is abandoned.");
                goto DONE;
            }


            // The support check comes only after all prerequisites succeed. A device lacking
            // objects or properties never reaches the not-supported path.
            m_ResponseCode = IsOperationSupported(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");

                    m_ResponseCode = TestOperationNotSupported(m_OperationCode);

                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == m_ResponseCode)
                        iSkipStatus = INT_SCRIPT_PASS;
                }
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            else
            {
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is supported on this device");

                // Checks run in a fixed order, and each must return OK before the next is tried.
                m_ResponseCode = TestParameterNotSupported(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestInvalidObjectCode(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestSessionNotOpen(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;
                
                Log(KNormalLog, "\nTest for " + m_OperationCode.ToString() + "response codes completed");
                iSkipStatus = INT_SCRIPT_PASS;
            }

            DONE:

            return iSkipStatus;
        }

        /// <summary>
        /// Gathers a store, the non-association objects in the first store, the formats, the
        /// properties of the first format and that property's data type, all before the support
        /// check. A supported operation then runs four checks in order: parameter not supported,
        /// invalid object code, invalid object handle and session not open.
        /// </summary>
        private int GetObjectPropValueAutoNegTest(bool bHCTEnable)
        {
            int iSkipStatus = INT_SCRIPT_FAIL;
            // Clears the shared lists, including m_PropValues, which this method never fills, so
            // an early exit leaves none of them holding an earlier test's data.
            m_SupportedFormats = null;
            m_SuppObjectPropCodes = null;
            m_uObjectHandles = null;
            m_PropValues = null;
            m_uStorageIDs = null;

            Log(KNormalLog, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Log(KNormalLog, "\nThere are no stores available on this device.Test is abandoned.");
                goto DONE;
            }

            Log(KNormalLog, "\nEnumerating all the non-association objects from the store " + m_uStorageIDs[0]);

            // The first store is the only one searched. Objects in other stores are never
            // considered.
            m_ResponseCode = GetNonAssociationObjectHandles(m_uStorageIDs[0], 0, 0, out m_uObjectHandles);

            // As in the other methods, this branch sets m_ResponseCode to OK but leaves the return
            // value at INT_SCRIPT_FAIL.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED == m_ResponseCode)
            {
                Log(KNormalLog, "\nNo relevant operations are supported to add new objects Response code cannot be tested.");
                m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                goto DONE;
            }
            else
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode || null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
                    goto DONE;


            Log(KNormalLog, "\nEnumerating all the object formats supported by the device");

            m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Log(KNormalLog, "\nThere are no object formats supported by this device.Test is abandoned.");
                goto DONE;
            }

            // Properties are listed for the first supported format only.
            m_ResponseCode = GetObjectPropsSupported(m_SupportedFormats[0], out m_SuppObjectPropCodes);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == m_SuppObjectPropCodes || 0 == m_SuppObjectPropCodes.Length)
            {
                Log(KNormalLog, "\nThere are no object Properties supported by this device.Test is abandoned.");
                goto DONE;
            }

            // Looks up the data type of the first listed property for the first format and keeps
            // it in m_PropertyDataType. A non-OK reply fails the test before the support check is
            // reached.
            m_ResponseCode = GetObjectDataType(m_SuppObjectPropCodes[0], m_SupportedFormats[0], out m_PropertyDataType);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            m_ResponseCode = IsOperationSupported(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");

                    m_ResponseCode = TestOperationNotSupported(m_OperationCode);

                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == m_ResponseCode)
                        iSkipStatus = INT_SCRIPT_PASS;
                }
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            else
            {
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is supported on this device");

                m_ResponseCode = TestParameterNotSupported(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                // The invalid-object-code check runs before the invalid-object-handle check. A
                // failure in the first means the second is never tried.
                m_ResponseCode = TestInvalidObjectCode(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestInvalidObjectHandle(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestSessionNotOpen(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;
                
                Log(KNormalLog, "\nTest for " + m_OperationCode.ToString() + "response codes completed");
                iSkipStatus = INT_SCRIPT_PASS;
            }

            DONE:

            return iSkipStatus;
        }

        /// <summary>
        /// Skips IsOperationSupported entirely and runs seven error checks directly once its
        /// prerequisites are in place. The prerequisites are a store, a format, handles for that
        /// format in the first store, the format's properties, one property that can be set, and
        /// that property's allowed values. Two abandonments count as a pass rather than a failure:
        /// no settable property, and an empty value list.
        /// </summary>
        private int SetObjectPropValueAutoNegTest(bool bHCTEnable)
        {
            // Starts as failure. Three separate places set it to pass: the two abandonments and
            // the end of the check chain.
            int iSkipStatus = INT_SCRIPT_FAIL;
            m_uStorageIDs = null;
            m_uObjectHandles = null;
            m_SupportedFormats = null;
            m_SuppObjectPropCodes = null;
            // NOTUSED stands until GetAObjectPropWithSetAttrib below writes its out parameter into
            // this field.
            m_ObjectPropCode = MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_NOTUSED;

            Log(KNormalLog, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Log(KNormalLog, "\nThere are no stores available on this device.Test is abandoned.");
                goto DONE;
            }

            Log(KNormalLog, "\nEnumerating all the object formats supported by the device");

            m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Log(KNormalLog, "\nThere are no object formats supported by this device.Test is abandoned.");
                goto DONE;
            }

            // Unlike the other methods, handles are requested through GetObjectHandles for the
            // first store and the first supported format, not through
            // GetNonAssociationObjectHandles. The handle count goes to m_uNumObjects.
            m_ResponseCode = GetObjectHandles(m_uStorageIDs[0],
                m_SupportedFormats[0],
                0,
                out m_uNumObjects,
                out m_uObjectHandles);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            // Testing 0 >= Length is the same as testing for zero, because array lengths are never
            // negative.
            if (null == m_uObjectHandles || 0 >= m_uObjectHandles.Length)
            {
                Log(KNormalLog, "\nZero object handles returned, test is abandoned");
                goto DONE;
            }

            m_ResponseCode = GetObjectPropsSupported(m_SupportedFormats[0], out m_SuppObjectPropCodes);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == m_SuppObjectPropCodes || 0 == m_SuppObjectPropCodes.Length)
            {
                Log(KNormalLog, "\nThere are no object Properties supported by this device.Test is abandoned.");
                goto DONE;
            }

            // When no property of the first format can be set, iSkipStatus is set to
            // INT_SCRIPT_PASS before the jump, so this abandonment reports success.
            if (false == GetAObjectPropWithSetAttrib(m_SupportedFormats[0], out m_ObjectPropCode))
            {
                Log(KNormalLog, "\nNo object property with SET Attribute is supported by this device. Test is abandoned.");
                iSkipStatus = INT_SCRIPT_PASS;
                goto DONE;
            }

            Log(KNormalLog, "\nObjectProperty " + m_ObjectPropCode.ToString() + " is Used for testing.");

            // Asks for the allowed values of the chosen property, using the first format and the
            // first handle found above. The list lands in m_PropValues.
            m_ResponseCode = GetObjectSupportedPropValues(m_ObjectPropCode,
                m_SupportedFormats[0],
                m_uObjectHandles[0],
                out m_PropValues);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            // An empty or null value list is also reported as a pass, set before the log line.
            if (null == m_PropValues || 0 == m_PropValues.Length)
            {
                iSkipStatus = INT_SCRIPT_PASS;

                Log(KNormalLog, "\nThere are no object propvalues available for " + m_ObjectPropCode.ToString() + "Test is abandoned.");
                goto DONE;
            }
            // A valid value of the property, which the checks below send with their bad parameters.
            m_PropValue = m_PropValues[0];

                       

            // With no support check in this method, an unsupported operation still runs through
            // these checks. The order is fixed, and the first non-OK reply ends the run as
            // failure.
            m_ResponseCode = TestInvalidObjectCode(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            m_ResponseCode = TestInvalidObjectHandle(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            // The value check runs after the object-code and handle checks, so it is reached only
            // when both of those returned OK.
            m_ResponseCode = TestInvalidObjectPropValue(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;
            
            m_ResponseCode = TestInvalidObjectPropCode(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;
            
            // The access-denied check comes after the four invalid-input checks and before the
            // parameter and session checks.
            m_ResponseCode = TestAccessDenied(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;
            
            m_ResponseCode = TestParameterNotSupported(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;
            
            m_ResponseCode = TestSessionNotOpen(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;
            
            Log(KNormalLog, "\nTest for " + m_OperationCode.ToString() + "response codes completed");
            iSkipStatus = INT_SCRIPT_PASS;

        // All jumps land here, including the abandonments that set pass first.
        DONE:

            return iSkipStatus;
        }
      
        /// <summary>
        /// Picks the first supported format into m_FormatCode and its first property into
        /// m_ObjectPropCode before logging the test start, so a device with no formats or
        /// properties fails without that log line. A supported operation then runs five checks in
        /// order: invalid storage ID, invalid object handle, session not open, specification by
        /// format not supported, and parameter not supported.
        /// </summary>
        private int GetObjectPropListAutoNegTest(bool bHCTEnable)
        {
            int iSkipStatus = INT_SCRIPT_FAIL;
            // Depth and property group are zeroed in shared state. Nothing later in this method
            // changes them.
            m_uDepth = 0;
            m_PropGroup = 0;
            // The format list stays local. Only its first entry survives the method, in
            // m_FormatCode.
            MTP_FORMATCODE[] supportedFormat = null;

            m_ResponseCode = EnumerateObjectFormats(out supportedFormat);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == supportedFormat || 0 == supportedFormat.Length)
            {
                Log(KNormalLog, "\nThere are no object formats supported by this device.Test is abandoned.");
                goto DONE;
            }

            m_FormatCode = supportedFormat[0];

            m_ResponseCode = GetObjectPropsSupported(m_FormatCode, out m_SuppObjectPropCodes);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == m_SuppObjectPropCodes || 0 == m_SuppObjectPropCodes.Length)
            {
                Log(KNormalLog, "\nThere are no object Properties supported by this device.Test is abandoned.");
                goto DONE;
            }

            // The first listed property becomes the one kept in shared state. For example, a
            // format listing three properties leaves the first of the three in m_ObjectPropCode.
            m_ObjectPropCode = m_SuppObjectPropCodes[0];

            Log(KNormalLog, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            m_ResponseCode = IsOperationSupported(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");

                    m_ResponseCode = TestOperationNotSupported(m_OperationCode);

                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == m_ResponseCode)
                        iSkipStatus = INT_SCRIPT_PASS;
                }

            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            else
            {
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is supported on this device");

                m_ResponseCode = TestInvalidStorageID(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestInvalidObjectHandle(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                // Here the session-not-open check is third, so the two checks after it run only if
                // it returned OK.
                m_ResponseCode = TestSessionNotOpen(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestSpecificationByFormatNotSupported(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestParameterNotSupported(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                Log(KNormalLog, "\nTest for " + m_OperationCode.ToString() + "response codes completed");
                iSkipStatus = INT_SCRIPT_PASS;
            }

            DONE:

            return iSkipStatus;
        }
 
        /// <summary>
        /// Fetches a property list first. A failed fetch logs and fails, an empty result logs and
        /// passes as abandoned, and otherwise the item count is stored before the support check. A
        /// supported operation then runs the parameter-not-supported check followed by the
        /// session-not-open check.
        /// </summary>
        private int SetObjectPropListAutoNegTest(bool bHCTEnable)
        {
            int iSkipStatus = INT_SCRIPT_FAIL;

            // The fixed arguments, including 0XFFFFFFFF and -1 cast to MTP_OBJECTPROPCODE, are
            // passed through unchanged. The returned items land in the shared m_PropListItem.
            m_ResponseCode = GetObjectPropList(0XFFFFFFFF, 0, (MTP_OBJECTPROPCODE)(-1), 0, 0, out m_PropListItem);

            // The fetch outcome picks one of three nested branches. Only the last one, with a
            // non-empty list, goes on to test the operation itself.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                Log(KNormalLog, "\nGet Object Prop List Failed ");
            else
                if (null == m_PropListItem || 0 == m_PropListItem.Length)
                {
                    Log(KNormalLog, "\nGet Object Prop List returned zero objects,Test is abandoned");
                    // An empty list is reported as a pass, unlike the other methods, where missing
                    // prerequisites count as failure.
                    iSkipStatus = INT_SCRIPT_PASS;
                }
                else
                {
                    // Stores the number of returned items; for example, 12 items give 12. The cast
                    // to uint keeps the value, since Length is never negative.
                    m_uPropListCount = (uint)m_PropListItem.Length;

                    Log(KNormalLog, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

                    m_ResponseCode = IsOperationSupported(m_OperationCode);

                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER == m_ResponseCode)
                    {
                        if (IsMandatoryOperation(m_OperationCode))
                        {
                            Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                        }
                        else
                        {
                            Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");

                            m_ResponseCode = TestOperationNotSupported(m_OperationCode);

                            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == m_ResponseCode)
                                iSkipStatus = INT_SCRIPT_PASS;
                        }
                    }
                    else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        Log(KNormalLog, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
                    else
                    {

                        Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is supported on this device");

                        m_ResponseCode = TestParameterNotSupported(m_OperationCode);

                        // The jump leaves the nested if/else directly. iSkipStatus is still
                        // INT_SCRIPT_FAIL at that point.
                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                            goto DONE;

                        // Last, because it ends the session.
                        m_ResponseCode = TestSessionNotOpen(m_OperationCode);

                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                            goto DONE;

                        Log(KNormalLog, "\nTest for " + m_OperationCode.ToString() + "response codes completed");
                        iSkipStatus = INT_SCRIPT_PASS;
                    }
                }

            // Reached both by the jumps and by falling out of the nested branches.
            DONE:

            return iSkipStatus;
        }

        /// <summary>
        /// Needs no prerequisites and makes no support check. The only check is the
        /// session-not-open one, and the method passes exactly when that returns OK.
        /// </summary>
        private int SendObjectPropListAutoNegTest(bool bHCTEnable)
        {
            int iSkipStatus = INT_SCRIPT_FAIL;

            Log(KNormalLog, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            // An unsupported operation is not treated differently here. Whatever code the check
            // returns decides the outcome.
            m_ResponseCode = TestSessionNotOpen(m_OperationCode);
            
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;
            else
            {
                Log(KNormalLog, "\nTest for " + m_OperationCode.ToString() + "response codes completed");
                iSkipStatus = INT_SCRIPT_PASS;
            }

            DONE:

            return iSkipStatus;
        }

        /// <summary>
        /// Needs a store and at least one non-association object in the first store before the
        /// support check. A supported operation then runs the parameter-not-supported,
        /// invalid-object-handle and session-not-open checks in that order.
        /// </summary>
        private int GetObjectReferencesAutoNegTest(bool bHCTEnable)
        {
            int iSkipStatus = INT_SCRIPT_FAIL;
            // Clears lists this method never fills, such as the formats, property codes and
            // property values, as well as the two it does fill.
            m_SupportedFormats = null;
            m_SuppObjectPropCodes = null;
            m_uObjectHandles = null;
            m_PropValues = null;
            m_uStorageIDs = null;

            Log(KNormalLog, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Log(KNormalLog, "\nThere are no stores available on this device.Test is abandoned.");
                goto DONE;
            }

            Log(KNormalLog, "\nEnumerating all the non-association objects from the store " + m_uStorageIDs[0]);

            m_ResponseCode = GetNonAssociationObjectHandles(m_uStorageIDs[0], 0, 0, out m_uObjectHandles);

            // As in the other methods, this branch sets m_ResponseCode to OK while the return
            // value stays INT_SCRIPT_FAIL.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED == m_ResponseCode)
            {
                Log(KNormalLog, "\nNo relevant operations are supported to add new objects Response code cannot be tested.");
                m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                goto DONE;
            }
            else
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode || null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
                    goto DONE;

            m_ResponseCode = IsOperationSupported(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");

                    m_ResponseCode = TestOperationNotSupported(m_OperationCode);

                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == m_ResponseCode)
                        iSkipStatus = INT_SCRIPT_PASS;
                }
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            else
            {
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is supported on this device");

                // The parameter check runs before the handle check, and the session check comes
                // last.
                m_ResponseCode = TestParameterNotSupported(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestInvalidObjectHandle(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestSessionNotOpen(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;
                

                Log(KNormalLog, "\nTest for " + m_OperationCode.ToString() + "response codes completed");
                iSkipStatus = INT_SCRIPT_PASS;
            }

            DONE:

            return iSkipStatus;
        }

        /// <summary>
        /// Has the same store and handle prerequisites as GetObjectReferencesAutoNegTest. A
        /// supported operation runs five checks: store read-only, store full, invalid object
        /// handle, parameter not supported and session not open.
        /// </summary>
        private int SetObjectReferencesAutoNegTest(bool bHCTEnable)
        {
            int iSkipStatus = INT_SCRIPT_FAIL;
            // Only the two lists this method fills are cleared.
            m_uObjectHandles = null;
            m_uStorageIDs = null;

            Log(KNormalLog, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Log(KNormalLog, "\nThere are no stores available on this device.Test is abandoned.");
                goto DONE;
            }

            Log(KNormalLog, "\nEnumerating all the non-association objects from the store " + m_uStorageIDs[0]);

            m_ResponseCode = GetNonAssociationObjectHandles(m_uStorageIDs[0], 0, 0, out m_uObjectHandles);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED == m_ResponseCode)
            {
                Log(KNormalLog, "\nNo relevant operations are supported to add new objects Response code cannot be tested.");
                m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
                goto DONE;
            }
            else
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode || null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
                    goto DONE;

            m_ResponseCode = IsOperationSupported(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");

                    m_ResponseCode = TestOperationNotSupported(m_OperationCode);

                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == m_ResponseCode)
                        iSkipStatus = INT_SCRIPT_PASS;
                }
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            else
            {
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is supported on this device");

                // The two store checks run first. A non-OK reply from either stops the chain
                // before any handle or parameter check.
                m_ResponseCode = TestStoreReadOnly(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestStoreFull(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestInvalidObjectHandle(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestParameterNotSupported(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                m_ResponseCode = TestSessionNotOpen(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                Log(KNormalLog, "\nTest for " + m_OperationCode.ToString() + "response codes completed");
                iSkipStatus = INT_SCRIPT_PASS;
            }

            DONE:

            return iSkipStatus;
        }

        /// <summary>
        /// Keeps the first supported format in m_FormatCode. A supported operation then runs only
        /// the session-not-open check. No store or object is enumerated.
        /// </summary>
        private int GetInterdependentPropDescAutoNegTest(bool bHCTEnable)
        {
            int iSkipStatus = INT_SCRIPT_FAIL;
            MTP_FORMATCODE[] supportedFormat = null;
            // Both fields are cleared even though this method never fills them, so after any
            // return they hold null rather than an earlier test's data.
            m_uObjectHandles = null;
            m_uStorageIDs = null;

            m_ResponseCode = EnumerateObjectFormats(out supportedFormat);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto DONE;

            if (null == supportedFormat || 0 == supportedFormat.Length)
            {
                Log(KNormalLog, "\nThere are no object formats supported by this device.Test is abandoned.");
                goto DONE;
            }

            // Set before the support check, so m_FormatCode is updated even when the operation
            // turns out to be unsupported.
            m_FormatCode = supportedFormat[0];

            Log(KNormalLog, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            m_ResponseCode = IsOperationSupported(m_OperationCode);

            if (MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER == m_ResponseCode)
            {
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is not supported on this device");

                    m_ResponseCode = TestOperationNotSupported(m_OperationCode);

                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == m_ResponseCode)
                        iSkipStatus = INT_SCRIPT_PASS;
                }
            }
            else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            else
            {
                Log(KNormalLog, "\n" + m_OperationCode.ToString() + " is supported on this device");

                // This single check decides the pass for a supported operation.
                m_ResponseCode = TestSessionNotOpen(m_OperationCode);

                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto DONE;

                Log(KNormalLog, "\nTest for " + m_OperationCode.ToString() + "response codes completed");
                iSkipStatus = INT_SCRIPT_PASS;
            }

            DONE:

            return iSkipStatus;
        }

    }
}
