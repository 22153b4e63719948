using MTPHelperLibrary;
using MtpLib;

namespace MTPTestMod
{
    public partial class CMTPTestOperations : MTPHelperLibrary.CMTPOperations
    {
        #region Private Members

        /// <summary>
        /// Runs the negative response-code checks for FormatStore. It returns 0 when every probe
        /// gives the expected answer and 1 otherwise. bHCTEnable is not read in this method.
        /// </summary>
        private int FormatStoreAutoNegTest(bool bHCTEnable)
        {
            // Starts at 1 so every goto ABORT reports failure unless a path sets 0 first.
            int iRetVal = 1;

            //
            // Clear all the member variables
            //
            m_uStorageIDs = null;

            //
            // Initialize the variables
            //
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            // Reset on every run so a value left by an earlier operation's test cannot be mistaken
            // for this run's expected code.
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            m_FileSystemType = MTP_FILESYSTEMTYPE.MTP_FILESYSTEMTYPE_UNDEFINED;

            Shell.Log(LogCategory.AutoNegTest, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            //
            // Check if the operation is supported on the device
            //
            m_ResponseCode = IsOperationSupported(m_OperationCode);

            //
            // Check if test can be proceeded further
            //
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_INVALID_PARAMETER)
            {
                //
                // Check if the operation is mandatory
                //
                if (IsMandatoryOperation(m_OperationCode))
                {
                    // A mandatory operation that is not supported leaves iRetVal at 1, so the test
                    // fails and no further probes run.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    // An optional operation may be unsupported. The test then passes only if the
                    // device answers with the proper not-supported code.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    //
                    // Check for MTP_RESPONSE_OPERATION_NOT_SUPPORTED response code for an unsupported operation
                    //
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.MTP_OPCODE_FORMAT_STORE);

                    // This is the only way the unsupported branch can return 0.
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_OK) iRetVal = 0;
                }
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                // Any answer other than OK or INVALID_PARAMETER (the helper's "not listed") means support could not be
                // determined, so the test ends with 1.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            }
            else
            {
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is supported on this device");

                //
                // Enumerate all the available stores on a device
                //
                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the available stores on the device");

                // The device's real storage IDs are fetched before the invalid-storage probe is
                // sent.
                m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

                //
                // Check if the operation could be performed
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check if there are any objects available on the device
                //
                if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
                {
                    // A device with no stores cannot be probed, so an empty or null list ends the
                    // test with 1.
                    Shell.Log(LogCategory.AutoNegTest, "\nThere are no stores available on this device.Test is abandoned.");
                    goto ABORT;
                }

                //
                // Check for MTP_RESPONSE_INVALID_STORAGE_ID response code for an invalid StorageID
                //
                m_ResponseCode = TestInvalidStorageID(MTP_OPCODE.MTP_OPCODE_FORMAT_STORE);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_PARAMETER_NOT_SUPPORTED response code for an unsupported parameter
                //
                m_ResponseCode = TestParameterNotSupported(MTP_OPCODE.MTP_OPCODE_FORMAT_STORE);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_STORE_READ_ONLY response code for a read-only store
                //
                m_ResponseCode = TestStoreReadOnly(MTP_OPCODE.MTP_OPCODE_FORMAT_STORE);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_SESSION_NOT_OPEN response code for no session opened
                //
                m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.MTP_OPCODE_FORMAT_STORE);

                // The session-not-open probe is always the last check in each method. Each earlier
                // probe must succeed before the next one is sent, so the first failure stops the
                // sequence.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                Shell.Log(LogCategory.AutoNegTest, "\nTest for " + m_OperationCode.ToString() + "response codes completed");

                // Reached only after every probe returned OK.
                iRetVal = 0;
            }

        // Single exit for all early failures. iRetVal keeps whatever value was last set.
        ABORT:

            return iRetVal;
        }

        /// <summary>
        /// Negative checks for GetDevicePropDesc. These are invalid property code and no open
        /// session. The method has no HCT flag and no storage-ID probe, but it still requires at
        /// least one store.
        /// </summary>
        private int GetDevicePropDescAutoNegTest()
        {
            int iRetVal = 1;

            //
            // clear all the class members
            //
            m_uStorageIDs = null;
            // Cleared so a stale description or property list from an earlier run is never used.
            m_PropertyDesc = null;
            m_SupportedProperties = null;
            // Reset here and later set to a property the device reports, so the invalid-code probe
            // runs with a known valid property in place.
            m_PropertyCode = MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_UNDEFINED;

            //
            // Initialize the variables
            //
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;

            Shell.Log(LogCategory.AutoNegTest, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            //
            // Check if the operation is supported on the device
            //
            m_ResponseCode = IsOperationSupported(m_OperationCode);

            //
            // Check if test can be proceeded further
            //
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_INVALID_PARAMETER)
            {
                // Same support and mandatory rules as the other tests: mandatory and unsupported
                // fails, optional and unsupported is probed for the not-supported code.
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    //
                    // Check for MTP_RESPONSE_OPERATION_NOT_SUPPORTED response code for an unsupported operation
                    //
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.MTP_OPCODE_GET_DEVICEPROPDESC);

                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_OK) iRetVal = 0;
                }
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                // Support could not be determined, so the test ends with 1.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            }
            else
            {
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is supported on this device");

                //
                // Enumerate all the available stores on a device
                //
                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the available stores on the device");

                // Stores are required even though this operation takes no storage ID. With no
                // store, the test is abandoned.
                m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

                //
                // Check if the operation could be performed
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check if there are any objects available on the device
                //
                if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
                {
                    // Empty or null store list means failure, not a skip.
                    Shell.Log(LogCategory.AutoNegTest, "\nThere are no stores available on this device.Test is abandoned.");
                    goto ABORT;
                }

                //
                // Use a valid property code for getting the device property description
                //
                m_ResponseCode = EnumerateProperties(out m_SupportedProperties);

                //
                // Check if the operation could be performed
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check if there are any objects available on the device
                //
                if (m_SupportedProperties == null || m_SupportedProperties.Length == 0)
                {
                    //
                    // NOTE: No supported properties on a device is acceptable
                    //
                    iRetVal = 0;
                    // Unlike an empty store list, a device with no device properties passes.
                    // iRetVal was set to 0 just before this line.
                    Shell.Log(LogCategory.AutoNegTest, "\nThere are no properties available on this device.Test is abandoned.");
                    goto ABORT;
                }

                // The first property the device reports is used. Any valid code would do, and
                // index 0 is safe because the list was checked for empty above.
                m_PropertyCode = m_SupportedProperties[0];

                // The chosen property is logged so a failing run can be matched to the code that
                // was used.
                Shell.Log(LogCategory.AutoNegTest, "\nProperty " + m_PropertyCode.ToString() + " is Used for testing.");

                //
                // Check the response code for an invalid property code
                //
                m_ResponseCode = TestInvalidPropertyCode(MTP_OPCODE.MTP_OPCODE_GET_DEVICEPROPDESC);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_SESSION_NOT_OPEN response code for no session opened
                //
                m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.MTP_OPCODE_GET_DEVICEPROPDESC);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                // The log text runs "response codes" directly onto the operation name, with no
                // leading space.
                Shell.Log(LogCategory.AutoNegTest, "\nTest for " + m_OperationCode.ToString() + "response codes completed");

                // Success only after both the invalid-property probe and the session probe return
                // OK.
                iRetVal = 0;
            }

        // Common exit for every failure path.
        ABORT:

            return iRetVal;
        }

        /// <summary>
        /// Negative checks for GetDevicePropValue. It is set up like GetDevicePropDesc, but the
        /// chosen property's data type must also be resolved before probing.
        /// </summary>
        private int GetDevicePropValueAutoNegTest()
        {
            // Defaults to failure. Only the optional-unsupported path, the no-properties path and
            // the completed path set 0.
            int iRetVal = 1;

            //
            // Clear all the variables
            //
            m_uStorageIDs = null;
            // Cleared so no value from a previous run leaks into this one.
            m_PropValue = null;
            m_SupportedProperties = null;
            m_PropertyCode = MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_UNDEFINED;

            //
            // Initialize the variables
            //
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            // Both the expected response code and the data type start as undefined each run.
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            // Stays undefined unless GetDataType fills it in below. Undefined afterwards counts as
            // failure.
            m_PropertyDataType = MTP_DATATYPE.MTP_DATATYPE_UNDEFINED;

            //
            // Check if the operation is supported on the device
            //
            m_ResponseCode = IsOperationSupported(m_OperationCode);

            //
            // Check if test can be proceeded further
            //
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_INVALID_PARAMETER)
            {
                // Mandatory and unsupported fails. Optional and unsupported must answer with the
                // not-supported code.
                if (IsMandatoryOperation(m_OperationCode))
                {
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    //
                    // Check for MTP_RESPONSE_OPERATION_NOT_SUPPORTED response code for an unsupported operation
                    //
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.MTP_OPCODE_GET_DEVICEPROPVALUE);

                    // Only an OK result from the not-supported probe makes this branch pass.
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_OK) iRetVal = 0;
                }
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                // Support could not be determined, so the test ends with 1.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            }
            else
            {
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is supported on this device");

                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the available stores on the device");

                //
                // First enumerate all the available stores on a device
                //
                m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

                //
                // Check if the operation could be performed
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check if there are any objects available on the device
                //
                if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
                {
                    // No stores ends the test with 1.
                    Shell.Log(LogCategory.AutoNegTest, "\nThere are no stores available on this device.Test is abandoned.");
                    goto ABORT;
                }

                //
                // Use a valid property code for getting the device value
                //
                m_ResponseCode = EnumerateProperties(out m_SupportedProperties);

                //
                // Check if the operation could be performed
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check if there are any objects available on the device
                //
                if (m_SupportedProperties == null || m_SupportedProperties.Length == 0)
                {
                    //
                    // NOTE: No supported properties on a device is acceptable
                    //
                    iRetVal = 0;
                    // No device properties is acceptable and returns 0, as in GetDevicePropDesc.
                    Shell.Log(LogCategory.AutoNegTest, "\nThere are no properties available on this device.Test is abandoned.");
                    goto ABORT;
                }

                // Index 0 is safe after the empty check above.
                m_PropertyCode = m_SupportedProperties[0];

                // The property used is logged so a failure can be traced to it.
                Shell.Log(LogCategory.AutoNegTest, "\nProperty " + m_PropertyCode.ToString() + " is used for testing.");

                // The property's data type must be known before the value probes run.
                m_ResponseCode = GetDataType(m_PropertyCode, out m_PropertyDataType);

                // A failed lookup, or a lookup that leaves the type undefined, ends the test with
                // 1.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK ||
                    m_PropertyDataType == MTP_DATATYPE.MTP_DATATYPE_UNDEFINED) goto ABORT;

                //
                // Check the response code for an invalid property code
                //
                m_ResponseCode = TestInvalidPropertyCode(MTP_OPCODE.MTP_OPCODE_GET_DEVICEPROPVALUE);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_SESSION_NOT_OPEN response code for no session opened
                //
                m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.MTP_OPCODE_GET_DEVICEPROPVALUE);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                // Logged only when every probe passed.
                Shell.Log(LogCategory.AutoNegTest, "\nTest for " + m_OperationCode.ToString() + "response codes completed");

                // All probes returned OK.
                iRetVal = 0;
            }

        // Common exit for every failure path.
        ABORT:

            return iRetVal;
        }

        /// <summary>
        /// Negative checks for GetNumObjects. The operation comes from m_OperationCode rather than
        /// a fixed opcode. When bHCTEnable is true, the invalid-format probe is skipped.
        /// </summary>
        private int GetNumObjectsAutoNegTest(bool bHCTEnable)
        {
            // Defaults to failure.
            int iRetVal = 1;

            //
            // Initialize member variables
            //
            m_uNumObjects = 0;
            // Store and format lists are cleared so the prerequisites below are always fetched
            // fresh.
            m_uStorageIDs = null;
            m_SupportedFormats = null;

            //
            // Initialize the member variables
            //
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            // Reset each run. The format probes run against this member.
            m_FormatCode = MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED;

            Shell.Log(LogCategory.AutoNegTest, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            //
            // Check if the operation is supported on the device
            //
            m_ResponseCode = IsOperationSupported(m_OperationCode);

            //
            // Check if test can be proceeded further
            //
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_INVALID_PARAMETER)
            {
                //
                // Check if the operation is mandatory
                //
                if (IsMandatoryOperation(m_OperationCode))
                {
                    // Mandatory and unsupported fails with no probes.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    // Optional and unsupported must answer with the not-supported code to pass.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    //
                    // Check for MTP_RESPONSE_OPERATION_NOT_SUPPORTED response code for an unsupported operation
                    //
                    m_ResponseCode = TestOperationNotSupported(m_OperationCode);

                    // The only passing path in the unsupported branch.
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_OK) iRetVal = 0;
                }
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                // Support could not be determined, so the test ends with 1.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            }
            else
            {
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is supported on this device");

                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the available stores on the device");

                //
                // Enumerate all the available stores on a device
                //
                m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

                //
                // Check if the operation could be performed
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check if there are any objects available on the device
                //
                if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
                {
                    // No stores ends the test with 1.
                    Shell.Log(LogCategory.AutoNegTest, "\nThere are no stores available on this device.Test is abandoned.");
                    goto ABORT;
                }

                // At least one supported object format is required before any probe is sent.
                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the object formats supported by the device");

                //
                // Enumerate all the object formats that are supported by the device
                //
                m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);

                //
                // Check if the operation could be performed
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check if atleast one object format is supported by the device
                //
                if (m_SupportedFormats == null || m_SupportedFormats.Length == 0)
                {
                    // Unlike device properties, an empty format list here counts as failure.
                    Shell.Log(LogCategory.AutoNegTest, "\nThere are no object formats supported by this device.Test is abandoned.");
                    goto ABORT;
                }

                //
                // Check for MTP_RESPONSE_INVALID_STORAGE_ID response code for an invalid storage-id
                //
                m_ResponseCode = TestInvalidStorageID(m_OperationCode);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                // With HCT enabled, the invalid-format probe is not sent. The remaining probes
                // still run in the same order.
                if (!bHCTEnable)
                {
                    //
                    // Check for MTP_RESPONSE_INVALID_OBJECTFORMAT_CODE response code for an invalid format
                    //
                    m_ResponseCode = TestInvalidObjectFormatCode(m_OperationCode);

                    //
                    // Check if the response code is expected
                    //
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;
                }

                //
                // Check for MTP_RESPONSE_PARAMETER_NOT_SUPPORTED response code for an unsupported parameter
                //
                m_ResponseCode = TestParameterNotSupported(m_OperationCode);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_INVALID_PARENT_OBJECT response code for an invalid parent object
                //
                m_ResponseCode = TestInvalidParentObject(m_OperationCode);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_INVALID_OBJECT_HANDLE response code for an invalid object handle
                //
                m_ResponseCode = TestInvalidObjectHandle(m_OperationCode);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_SESSION_NOT_OPEN response code for no session opened
                //
                m_ResponseCode = TestSessionNotOpen(m_OperationCode);

                // The session probe stays last in the sequence.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                // Logged only after all probes passed.
                Shell.Log(LogCategory.AutoNegTest, "\nTest for " + m_OperationCode.ToString() + "response codes completed");

                // Success requires every probe that ran to return OK.
                iRetVal = 0;
            }

        // Common exit for every failure path.
        ABORT:

            return iRetVal;
        }

        /// <summary>
        /// Negative checks for GetObjectHandles. They are the same as GetNumObjects except that a
        /// fixed opcode is used and the invalid-handle probe runs before the parameter probe.
        /// </summary>
        private int GetObjectHandlesAutoNegTest(bool bHCTEnable)
        {
            // Defaults to failure.
            int iRetVal = 1;

            //
            // Initialize member variables
            //
            m_uNumObjects = 0;
            // Cleared so the prerequisites are fetched fresh.
            m_uStorageIDs = null;
            m_SupportedFormats = null;

            //
            // Initialize the member variables
            //
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            // Reset each run so nothing is carried over from the previous operation.
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            // Reset each run, as in GetNumObjects.
            m_FormatCode = MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED;

            // The run is logged under m_OperationCode, but the probes use the fixed
            // GetObjectHandles opcode.
            Shell.Log(LogCategory.AutoNegTest, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            //
            // Check if the operation is supported on the device
            //
            m_ResponseCode = IsOperationSupported(m_OperationCode);

            //
            // Check if test can be proceeded further
            //
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_INVALID_PARAMETER)
            {
                //
                // Check if the operation is mandatory
                //
                if (IsMandatoryOperation(m_OperationCode))
                {
                    // Mandatory and unsupported fails.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    // Optional and unsupported is checked for the not-supported code.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    //
                    // Check for MTP_RESPONSE_OPERATION_NOT_SUPPORTED response code for an unsupported operation
                    //
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.MTP_OPCODE_GET_OBJECTHANDLES);

                    // Passes only if that probe returns OK.
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_OK) iRetVal = 0;
                }
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                // Support could not be determined, so the test ends with 1.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            }
            else
            {
                // Logged once support is confirmed, before any prerequisite is fetched.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is supported on this device");

                // Store enumeration comes first because the storage probes depend on it.
                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the available stores on the device");

                //
                // Enumerate all the available stores on a device
                //
                m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

                //
                // Check if the operation could be performed
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check if there are any objects available on the device
                //
                if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
                {
                    // No stores ends the test with 1.
                    Shell.Log(LogCategory.AutoNegTest, "\nThere are no stores available on this device.Test is abandoned.");
                    goto ABORT;
                }

                // Formats are enumerated after stores. Both must be non-empty.
                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the object formats supported by the device");

                //
                // Enumerate all the object formats that are supported by the device
                //
                m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);

                //
                // Check if the operation could be performed
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check if atleast one object format is supported by the device
                //
                if (m_SupportedFormats == null || m_SupportedFormats.Length == 0)
                {
                    // No supported formats ends the test with 1.
                    Shell.Log(LogCategory.AutoNegTest, "\nThere are no object formats supported by this device.Test is abandoned.");
                    goto ABORT;
                }

                //
                // Check for MTP_RESPONSE_INVALID_STORAGE_ID response code for an invalid storage-id
                //
                m_ResponseCode = TestInvalidStorageID(MTP_OPCODE.MTP_OPCODE_GET_OBJECTHANDLES);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                // The invalid-format probe is skipped when bHCTEnable is true.
                if (!bHCTEnable)
                {
                    //
                    // Check for MTP_RESPONSE_INVALID_OBJECTFORMAT_CODE response code for an invalid format
                    //
                    m_ResponseCode = TestInvalidObjectFormatCode(MTP_OPCODE.MTP_OPCODE_GET_OBJECTHANDLES);

                    //
                    // Check if the response code is expected
                    //
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;
                }

                //
                // Check for MTP_RESPONSE_INVALID_OBJECT_HANDLE response code for an invalid object handle
                //
                m_ResponseCode = TestInvalidObjectHandle(MTP_OPCODE.MTP_OPCODE_GET_OBJECTHANDLES);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_PARAMETER_NOT_SUPPORTED response code for an unsupported parameter
                //
                m_ResponseCode = TestParameterNotSupported(MTP_OPCODE.MTP_OPCODE_GET_OBJECTHANDLES);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_INVALID_PARENT_OBJECT response code for an invalid parent object
                //
                m_ResponseCode = TestInvalidParentObject(MTP_OPCODE.MTP_OPCODE_GET_OBJECTHANDLES);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_SESSION_NOT_OPEN response code for no session opened
                //
                m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.MTP_OPCODE_GET_OBJECTHANDLES);

                // The session probe is last.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                // Logged only after all probes passed.
                Shell.Log(LogCategory.AutoNegTest, "\nTest for " + m_OperationCode.ToString() + "response codes completed");

                // Every probe that ran returned OK.
                iRetVal = 0;

            }
        // Common exit for every failure path.
        ABORT:

            return iRetVal;
        }

        /// <summary>
        /// Negative checks for GetObjectInfo. It needs at least one non-association object in the
        /// first store before probing handles.
        /// </summary>
        private int GetObjectInfoAutoNegTest()
        {
            // Defaults to failure.
            int iRetVal = 1;

            //
            // Clear all the member variables
            //
            m_uStorageIDs = null;
            // The handle list and object info are cleared so each run enumerates again.
            m_uObjectHandles = null;
            m_ObjectInfo = null;

            //
            // Initialize the member variables
            //
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            // Reset each run.
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;

            // Logged before the support check, so unsupported devices still show which operation
            // was tested.
            Shell.Log(LogCategory.AutoNegTest, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            //
            // Check if the operation is supported on the device
            //
            m_ResponseCode = IsOperationSupported(m_OperationCode);

            //
            // Check if test can be proceeded further
            //
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_INVALID_PARAMETER)
            {
                //
                // Check if the operation is mandatory
                //
                if (IsMandatoryOperation(m_OperationCode))
                {
                    // Mandatory and unsupported fails.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    // Optional and unsupported must give the not-supported code.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    //
                    // Check for MTP_RESPONSE_OPERATION_NOT_SUPPORTED response code for an unsupported operation
                    //
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.MTP_OPCODE_GET_OBJECTINFO);

                    // Only an OK probe result passes this branch.
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_OK) iRetVal = 0;
                }
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                // Support could not be determined, so the test ends with 1.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            }
            else
            {
                // Logged once support is confirmed.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is supported on this device");

                // Stores must exist because objects are taken from the first one.
                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the available stores on the device");

                //
                // Enumerate all the available stores on a device
                //
                m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

                //
                // Check if the operation could be performed
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check if there are any objects available on the device
                //
                if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
                {
                    // No stores ends the test with 1.
                    Shell.Log(LogCategory.AutoNegTest, "\nThere are no stores available on this device.Test is abandoned.");
                    goto ABORT;
                }

                // Only the first store, m_uStorageIDs[0], is searched for objects.
                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the non-association objects from the store " + m_uStorageIDs[0].ToString());

                //
                // Enumerate all the non - association objects from the first store on the device
                //
                m_ResponseCode = GetNonAssociationObjectHandles(m_uStorageIDs[0],
                    MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED, 0, out m_uObjectHandles);

                //
                // Check if the operation colud be performed
                //
                if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_NO_VALID_OBJECTINFO)
                {
                    // When the device reports NO_VALID_OBJECTINFO, the code treats the response as
                    // untestable. m_ResponseCode is set to OK and the method leaves through ABORT
                    // with iRetVal unchanged.
                    Shell.Log(LogCategory.AutoNegTest, "\nNo relevant operations are supported to add new objects Response code cannot be tested.");
                    // Overwrites the device's answer so the member holds OK, not the code that was
                    // returned.
                    m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                    // The invalid-handle and session probes are not run on this path.
                    goto ABORT;
                }

                // A failed call or an empty handle list ends the test with 1, because the probes
                // need at least one real object.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK ||
                    m_uObjectHandles == null || m_uObjectHandles.Length == 0) goto ABORT;

                //
                // Check for MTP_RESPONSE_INVALID_OBJECT_HANDLE response code for an invalid object handle
                //
                m_ResponseCode = TestInvalidObjectHandle(MTP_OPCODE.MTP_OPCODE_GET_OBJECTINFO);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_SESSION_NOT_OPEN response code for no session opened
                //
                m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.MTP_OPCODE_GET_OBJECTINFO);

                // The session probe is last.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                // Logged only after both probes passed.
                Shell.Log(LogCategory.AutoNegTest, "\nTest for " + m_OperationCode.ToString() + "response codes completed");
                
                // Both probes returned OK.
                iRetVal = 0;
            }

        // Common exit for every failure path.
        ABORT:

            return iRetVal;
        }

        /// <summary>
        /// Negative checks for GetObject. The prerequisites are the same as for GetObjectInfo: a
        /// store and at least one non-association object in it.
        /// </summary>
        private int GetObjectAutoNegTest()
        {
            // Defaults to failure.
            int iRetVal = 1;

            //
            // Clear all the member variables
            //
            m_uBytesRead = 0;
            // The byte count and lists are cleared before each run.
            m_uStorageIDs = null;
            m_uObjectHandles = null;

            //
            // Initialize the member variables
            //
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            // Reset each run.
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;

            // Logged before the support check.
            Shell.Log(LogCategory.AutoNegTest, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            //
            // Check if the operation is supported on the device
            //
            m_ResponseCode = IsOperationSupported(m_OperationCode);

            //
            // Check if test can be proceeded further
            //
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_INVALID_PARAMETER)
            {
                //
                // Check if the operation is mandatory
                //
                if (IsMandatoryOperation(m_OperationCode))
                {
                    // Mandatory and unsupported fails.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    // Optional and unsupported must answer with the not-supported code.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    //
                    // Check for MTP_RESPONSE_OPERATION_NOT_SUPPORTED response code for an unsupported operation
                    //
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.MTP_OPCODE_GET_OBJECT);

                    // Only an OK probe result passes this branch.
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_OK) iRetVal = 0;
                }
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                // Support could not be determined, so the test ends with 1.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            }
            else
            {
                // Support confirmed. Enumeration follows.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is supported on this device");
                // Stores are listed first because objects come from the first store.
                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the available stores on the device");

                //
                // Enumerate all the available stores on a device
                //
                m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

                //
                // Check if the operation could be performed
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check if there are any objects available on the device
                //
                if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
                {
                    // No stores ends the test with 1.
                    Shell.Log(LogCategory.AutoNegTest, "\nThere are no stores available on this device.Test is abandoned.");
                    goto ABORT;
                }

                // Objects come from the first store only.
                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the non-association objects from the store " + m_uStorageIDs[0].ToString());
                //
                // Enumerate all the non - association objects from the first store on the device
                //
                m_ResponseCode = GetNonAssociationObjectHandles(m_uStorageIDs[0],
                    MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED, 0, out m_uObjectHandles);

                //
                // Check if the operation colud be performed
                //
                if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_NO_VALID_OBJECTINFO)
                {
                    // NO_VALID_OBJECTINFO is treated as untestable. The member is set to OK and
                    // the probes are skipped.
                    Shell.Log(LogCategory.AutoNegTest, "\nNo relevant operations are supported to add new objects Response code cannot be tested.");
                    // The member holds OK instead of the device's answer.
                    m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                    // Leaves without running the handle or session probes.
                    goto ABORT;
                }

                // The probes need at least one real object handle.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK ||
                    m_uObjectHandles == null || m_uObjectHandles.Length == 0) goto ABORT;

                //
                // Check for MTP_RESPONSE_INVALID_OBJECT_HANDLE response code for an invalid object handle
                //
                m_ResponseCode = TestInvalidObjectHandle(MTP_OPCODE.MTP_OPCODE_GET_OBJECT);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_SESSION_NOT_OPEN response code for no session opened
                //
                m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.MTP_OPCODE_GET_OBJECT);

                // The session probe is last.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                // Logged after both probes passed.
                Shell.Log(LogCategory.AutoNegTest, "\nTest for " + m_OperationCode.ToString() + "response codes completed");

                // Both probes returned OK.
                iRetVal = 0;
            }

        // Common exit for every failure path.
        ABORT:

            return iRetVal;
        }

        /// <summary>
        /// Negative checks for GetPartialObject. Besides a real object, it reads that object's
        /// compressed size before probing.
        /// </summary>
        private int GetPartialObjectAutoNegTest()
        {
            // Defaults to failure.
            int iRetVal = 1;

            //
            // Clear all the member variables
            //
            m_uBytesToRead = 0;
            // Byte counters are cleared so no size from a previous run is reused.
            m_uBytesReceived = 0;
            m_uStorageIDs = null;
            // Lists are cleared so enumeration runs fresh.
            m_uObjectHandles = null;

            //
            // Initialize the member variables
            //
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            // Reset each run.
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;

            // Logged before the support check.
            Shell.Log(LogCategory.AutoNegTest, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");
            //
            // Check if the operation is supported on the device
            //
            m_ResponseCode = IsOperationSupported(m_OperationCode);

            //
            // Check if test can be proceeded further
            //
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_INVALID_PARAMETER)
            {
                //
                // Check if the operation is mandatory
                //
                if (IsMandatoryOperation(m_OperationCode))
                {
                    // Mandatory and unsupported fails.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    // Optional and unsupported is probed for the not-supported code.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    //
                    // Check for MTP_RESPONSE_OPERATION_NOT_SUPPORTED response code for an unsupported operation
                    //
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.MTP_OPCODE_GET_PARTIALOBJECT);

                    // Only an OK probe result passes this branch.
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_OK) iRetVal = 0;
                }
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                // Support could not be determined, so the test ends with 1.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            }
            else
            {
                // Support confirmed.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is supported on this device");
                // Stores are needed to find an object.
                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the available stores on the device");

                //
                // Enumerate all the available stores on a device
                //
                m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

                //
                // Check if the operation could be performed
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check if there are any objects available on the device
                //
                if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
                {
                    // No stores ends the test with 1.
                    Shell.Log(LogCategory.AutoNegTest, "\nThere are no stores available on this device.Test is abandoned.");
                    goto ABORT;
                }

                // Objects are taken from the first store only, although this log line does not
                // name the store.
                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the non-association objects.");

                //
                // Enumerate all the non - association objects from the first store on the device
                //
                m_ResponseCode = GetNonAssociationObjectHandles(m_uStorageIDs[0],
                    MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED, 0, out m_uObjectHandles);

                //
                // Check if the operation colud be performed
                //
                if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_NO_VALID_OBJECTINFO)
                {
                    // NO_VALID_OBJECTINFO is treated as untestable. The member is set to OK and
                    // the probes are skipped.
                    Shell.Log(LogCategory.AutoNegTest, "\nNo relevant operations are supported to capture new objects Response code cannot be tested.");
                    // The member holds OK instead of the device's answer.
                    m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                    // Leaves before any object info is read.
                    goto ABORT;
                }

                // At least one handle is needed, because index 0 is read next.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK ||
                    m_uObjectHandles == null || m_uObjectHandles.Length == 0) goto ABORT;

                // Local only; the object info is not stored in a member in this method.
                IMtpObjectInfo ObjectInfo = null;

                // Reads the info of the first handle, which the check above guarantees exists.
                m_ResponseCode = GetObjectInfo(m_uObjectHandles[0], out ObjectInfo);

                // Without the object info, the size cannot be set, so the test ends with 1.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                // The first object's compressed size is stored in m_uBytesToRead before the probes
                // run.
                m_uBytesToRead = ObjectInfo.GetCompressedSize();

                //
                // Check for MTP_RESPONSE_INVALID_OBJECT_HANDLE response code for an invalid object handle
                //
                m_ResponseCode = TestInvalidObjectHandle(MTP_OPCODE.MTP_OPCODE_GET_PARTIALOBJECT);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_SESSION_NOT_OPEN response code for no session opened
                //
                m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.MTP_OPCODE_GET_PARTIALOBJECT);

                // The session probe is last.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                // In this method, success is set before the completion message is logged.
                iRetVal = 0;
                // Logged only after both probes passed.
                Shell.Log(LogCategory.AutoNegTest, "\nTest for " + m_OperationCode.ToString() + "response codes completed");
            }

        // Common exit for every failure path.
        ABORT:

            return iRetVal;
        }

        /// <summary>
        /// Negative checks for GetStorageIDs. It takes no arguments to make invalid, so only the
        /// session probe runs.
        /// </summary>
        private int GetStorageIDsAutoNegTest()
        {
            // Defaults to failure.
            int iRetVal = 1;

            // Cleared for this run. Nothing in this method refills it.
            m_uStorageIDs = null;

            //
            // Initialize the member variables
            //
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            // Reset each run.
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;

            // Logged before the support check.
            Shell.Log(LogCategory.AutoNegTest, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            //
            // Check if the operation is supported on the device
            //
            m_ResponseCode = IsOperationSupported(m_OperationCode);

            //
            // Check if test can be proceeded further
            //
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_INVALID_PARAMETER)
            {
                //
                // Check if the operation is mandatory
                //
                if (IsMandatoryOperation(m_OperationCode))
                {
                    // Mandatory and unsupported fails.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    // Optional and unsupported must give the not-supported code.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    //
                    // Check for MTP_RESPONSE_OPERATION_NOT_SUPPORTED response code for an unsupported operation
                    //
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.MTP_OPCODE_GET_STORAGE_IDS);

                    // Only an OK probe result passes this branch.
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_OK) iRetVal = 0;
                }
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                // Support could not be determined, so the test ends with 1.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            }
            else
            {
                // No stores are enumerated here. The session probe runs directly.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is supported on this device");

                //
                // Check for MTP_RESPONSE_SESSION_NOT_OPEN response code for no session opened
                //
                m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.MTP_OPCODE_GET_STORAGE_IDS);

                // Any result other than OK from the session probe fails the test.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                // Logged only after the probe passed.
                Shell.Log(LogCategory.AutoNegTest, "\nTest for " + m_OperationCode.ToString() + "response codes completed");

                // The single probe returned OK.
                iRetVal = 0;
            }

        // Common exit for every failure path.
        ABORT:

            return iRetVal;
        }

        /// <summary>
        /// Negative checks for GetStorageInfo. Unlike the other tests, this one does not check
        /// operation support first. It enumerates stores directly and fails if that call fails.
        /// </summary>
        private int GetStorageInfoAutoNegTest()
        {
            // Defaults to failure.
            int iRetVal = 1;

            // Cleared so the store list is always fetched fresh.
            m_uStorageIDs = null;
            // Cleared so no earlier storage info remains.
            m_StorageInfo = null;

            //
            // Initialize the member variables
            //
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            // Reset each run.
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;


            //
            // First enumerate all the valid storages on the device
            //
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

            // A failed enumeration ends the test with 1, with no message logged here.
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

            //
            // Check if there are any objects available on the device
            //
            if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
            {
                // No stores ends the test with 1.
                Shell.Log(LogCategory.AutoNegTest, "\nThere are no stores available on this device.Test is abandoned.");
                // Leaves before the test-start message is logged.
                goto ABORT;
            }

            // The start message is logged only after stores are confirmed, unlike in the other
            // methods.
            Shell.Log(LogCategory.AutoNegTest, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            //
            // Check for MTP_RESPONSE_INVALID_STORAGE_ID response code for an unsupported storage
            //
            m_ResponseCode = TestInvalidStorageID(MTP_OPCODE.MTP_OPCODE_GET_STORAGE_INFO);

            //
            // Check if the response code is expected
            //
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

            //
            // Check for MTP_RESPONSE_SESSION_NOT_OPEN response code for no session opened
            //
            m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.MTP_OPCODE_GET_STORAGE_INFO);
            
            // The session probe is last.
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

            // Logged after both probes passed.
            Shell.Log(LogCategory.AutoNegTest, "\nTest for " + m_OperationCode.ToString() + "response codes completed");

            // Both probes returned OK.
            iRetVal = 0;

        // Common exit for every failure path.
        ABORT:

            return iRetVal;
        }

        /// <summary>
        /// Negative checks for GetThumb. It adds a thumbnail-not-present probe between the
        /// invalid-handle probe and the session probe.
        /// </summary>
        private int GetThumbAutoNegTest()
        {
            // Defaults to failure.
            int iRetVal = 1;

            //
            // Clear all the member variables
            //
            m_uBytesRead = 0;
            // Lists are cleared so enumeration runs fresh.
            m_uStorageIDs = null;
            // Cleared before each run so a handle from an earlier test is never used.
            m_uObjectHandles = null;

            //
            // Initialize the member variables
            //
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            // Reset each run.
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;

            // Logged before the support check.
            Shell.Log(LogCategory.AutoNegTest, "\nTesting for " + m_OperationCode.ToString() + " operation response codes");

            //
            // Check if the operation is supported on the device
            //
            m_ResponseCode = IsOperationSupported(m_OperationCode);

            //
            // Check if test can be proceeded further
            //
            if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_INVALID_PARAMETER)
            {
                //
                // Check if the operation is mandatory
                //
                if (IsMandatoryOperation(m_OperationCode))
                {
                    // Mandatory and unsupported fails.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                }
                else
                {
                    // Optional and unsupported must give the not-supported code.
                    Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is not supported on this device");
                    //
                    // Check for MTP_RESPONSE_OPERATION_NOT_SUPPORTED response code for an unsupported operation
                    //
                    m_ResponseCode = TestOperationNotSupported(MTP_OPCODE.MTP_OPCODE_GET_THUMB);

                    // Only an OK probe result passes this branch.
                    if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_OK) iRetVal = 0;
                }
            }
            else if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                // Support could not be determined, so the test ends with 1.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " operation test is abandoned. ");
            }
            else
            {
                // Support confirmed.
                Shell.Log(LogCategory.AutoNegTest, "\n" + m_OperationCode.ToString() + " is supported on this device");

                // Stores are needed to find an object.
                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the available stores on the device");

                //
                // Enumerate all the available stores on a device
                //
                m_ResponseCode = GetStorageIDs(out m_uStorageIDs);

                //
                // Check if the operation could be performed
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check if there are any objects available on the device
                //
                if (m_uStorageIDs == null || m_uStorageIDs.Length == 0)
                {
                    // No stores ends the test with 1.
                    Shell.Log(LogCategory.AutoNegTest, "\nThere are no stores available on this device.Test is abandoned.");
                    goto ABORT;
                }

                // Objects come from the first store only.
                Shell.Log(LogCategory.AutoNegTest, "\nEnumerating all the non-association objects from the store " + m_uStorageIDs[0].ToString());

                //
                // Enumerate all the non - association objects from the first store on the device
                //
                m_ResponseCode = GetNonAssociationObjectHandles(m_uStorageIDs[0],
                    MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED, 0, out m_uObjectHandles);

                //
                // Check if the operation colud be performed
                //
                if (m_ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_NO_VALID_OBJECTINFO)
                {
                    // NO_VALID_OBJECTINFO is treated as untestable. The member is set to OK and
                    // the probes are skipped.
                    Shell.Log(LogCategory.AutoNegTest, "\nNo relevant operations are supported to capture new objects Response code cannot be tested.");
                    // The member holds OK instead of the device's answer.
                    m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
                    // Leaves without running the handle, thumbnail or session probes.
                    goto ABORT;
                }

                // At least one real handle is required before probing.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK ||
                    m_uObjectHandles == null || m_uObjectHandles.Length == 0) goto ABORT;

                //
                // Check for MTP_RESPONSE_INVALID_OBJECT_HANDLE response code for an invalid object handle
                //
                m_ResponseCode = TestInvalidObjectHandle(MTP_OPCODE.MTP_OPCODE_GET_THUMB);

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check the response code when thumbnail is not present
                //
                m_ResponseCode = TestThumbnailNotPresent();

                //
                // Check if the response code is expected
                //
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                //
                // Check for MTP_RESPONSE_SESSION_NOT_OPEN response code for no session opened
                //
                m_ResponseCode = TestSessionNotOpen(MTP_OPCODE.MTP_OPCODE_GET_THUMB);

                // The session probe stays after the thumbnail probe and is last.
                if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK) goto ABORT;

                // Logged after all three probes passed.
                Shell.Log(LogCategory.AutoNegTest, "\nTest for " + m_OperationCode.ToString() + "response codes completed");

                // All three probes returned OK.
                iRetVal = 0;
            }

        // Common exit for every failure path.
        ABORT:

            return iRetVal;
        }
        #endregion
    }
}
