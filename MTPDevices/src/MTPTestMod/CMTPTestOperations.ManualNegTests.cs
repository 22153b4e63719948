/*
 * Manual negative tests that check how a connected device answers an MTP operation after the user
 * has physically removed its storage. Each test first gathers what the operation needs while the
 * store is still present: storage IDs, supported formats and object handles, adding one object
 * when none exist. It then blocks on a modal dialog until the user removes the store. Next it
 * sends the operation to each candidate handle or storage ID until one returns
 * MTP_RESPONSECODE_STORENOTAVAILABLE, logs the verdict, and asks the user to reinsert the store.
 * The tests overwrite the shared instance fields they use (m_uStorageIDs, m_SupportedFormats,
 * m_uObjectHandles, m_ResponseCode and others), so the last device response is left in
 * m_ResponseCode. Each returns 0 when the expected code arrived, 2 when the user pressed Cancel,
 * and 1 for any other outcome, including setup failures.
 */
namespace MTPTestMod
{
    #region Namespaces.

    using System;
    using MTPUtils;
    using MtpLib;
    using CSShell;
    using MTPHelperLibrary;

    using GUID = System.Guid;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Wrapper class for all MTPops tests.
    /// </summary>
    public partial class CMTPTestOperations : CMTPOperations
    {
        #region Private calls

        /// <summary>
        /// This method delete's the object from store.
        /// </summary>
        /// <returns>Returns the final status of the API </returns>
        private int DeleteObjectManualNegTest()
        {
            // Starting at 1 means every early jump to cleanup reports a failed or abandoned test.
            // Only the STORENOTAVAILABLE branch sets 0, and only the Cancel branch sets 2.
            int iRetVal = 1;

            // The shared fields are cleared on entry, so after the test they describe only this
            // run. m_ResponseCode starts as UNDEFINED until the first device call replaces it.
            m_uStorageIDs = null;
            m_uObjectHandles = null;
            m_SupportedFormats = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;

            // Enumerates storage IDs.
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            // Any non-OK setup response leaves iRetVal at 1 and skips the removal prompt, so the
            // user is never asked to pull a store for a test that cannot run. The failing code
            // stays in m_ResponseCode.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            // Null and empty are both treated as "no stores". This guard also makes the
            // m_uStorageIDs[0] index used by the add-object fallback below safe.
            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(0, "\nThere are no stores available on this device." +
                        "Test is abandoned.");

                goto cleanup;
            }

            //Gets Supported format.
            m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);
            // The format list is needed both for enumerating objects and, through
            // m_SupportedFormats[0], for creating an object if the stores are empty.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Shell.Log(0, "\nThere are no object formats supported by this device." +
                        "Test is abandoned.");

                goto cleanup;
            }

            // Enumerates objects in a store.
            m_ResponseCode = EnumerateObjects(m_uStorageIDs, m_SupportedFormats, out m_uObjectHandles);
            // EnumerateObjects receives every storage ID and every supported format. The handles
            // it returns are the candidates the delete loop walks through after the store is
            // removed.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            // With no objects on the device there is nothing to delete. One object is created on
            // the first store in the first supported format, and enumeration is then repeated to
            // pick up its handle.
            if (null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
            {                
                Shell.Log(0, "\nNo objects are there in store. Trying to add some object");

                // Add new object.
                m_ResponseCode = AddObjectToStore(m_uStorageIDs[0], m_SupportedFormats[0], 1);
                // A device that does not support adding objects ends the test quietly with 1. Any
                // other non-OK result is logged as an AddObjectToStore failure and also returns 1.
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATIONNOTSUPPORTED == m_ResponseCode)
                {
                    goto cleanup;
                }
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nAddObjectToStore failed.");
                    goto cleanup;
                }

                // Enumerates objects in a store.
                m_ResponseCode = EnumerateObjects(m_uStorageIDs, m_SupportedFormats, out m_uObjectHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nEnumerateObjects failed.");
                    goto cleanup;
                }
                
                // If the store is still empty after the add, the test cannot proceed and returns 1
                // before any prompt is shown.
                if (null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
                {
                    Shell.Log(0, "\nThere are no objects in Store. DeleteObjectm_ResponseCode manual test is abandoned.");
                    goto cleanup;
                }
            }

            // m_OperationCode supplies the operation name used in this and the verdict messages.
            Shell.Log(0, "\nTesting " + m_OperationCode.ToString() +
                                " operation for MTP_RESPONSECODE_STORENOTAVAILABLE ResponseCode");

            // Ask user to remove store. Block till user removes store or cancel test exection.
            if (ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "MTP Compliance Tool",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                // Cancel returns 2 and jumps straight to cleanup, so the reinsert prompt is not
                // shown on this path.
                Shell.Log(0, "\nUser cancelled the test execution. The Test is aborted");
                iRetVal = 2;
                goto cleanup;
            }

            //// Execute the API. If one of the object handle works then we can break from loop.
            foreach (uint u in m_uObjectHandles)
            {
                // Handles are tried in enumeration order, and the first STORENOTAVAILABLE stops
                // the loop. For example, with handles {A, B, C}, if A returns another code and B
                // returns STORENOTAVAILABLE, C is never sent and the test passes. If no handle
                // gives that code, m_ResponseCode holds C's response.
                m_ResponseCode = DeleteObject(u, MTP_FORMATCODE.MTP_FORMATCODE_NOTUSED);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
                {
                    break;
                }
            }

            // The verdict reads only the final m_ResponseCode. Earlier responses from the loop are
            // not kept or logged.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
            {
                iRetVal = 0;
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                            " Operation Response Code: " + m_ResponseCode.ToString() +
                            " manual Test succeeded");
            }
            else
            {
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                                        " Operation returned response code " + m_ResponseCode.ToString() +
                                        ". It is expected to return MTP_RESPONSECODE_STORENOTAVAILABLE.");
            }

            // Ask to insert back the store.
            ShowMessage("Insert back the store(s) now\n", "MTP Compliance Tool", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);

// Every exit reaches this label. The reinsert prompt just above runs only when the operation was
// actually attempted, whether the test passed or failed, and not after a setup failure or a
// cancel.
cleanup:
            return iRetVal;
        }
        
        /// <summary>
        /// Tests GetNumObjects where the passed store is not available. It's a negative test.
        /// </summary>
        /// <returns>Returns the final status of the API </returns>
        private int GetNumObjectsManualNegTest()
        {
            // Same return convention as the other manual tests: 0 for the expected response, 2 for
            // a user cancel, 1 otherwise.
            int iRetVal = 1;
            
            // m_uNumObjects receives the count from each GetNumObjects call in the loop. It is
            // zeroed so no earlier test's count remains if setup fails.
            m_uNumObjects = 0;
            m_uStorageIDs = null;
            m_SupportedFormats = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
            
            // Enumerates storage IDs.
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            // The storage IDs themselves are the loop candidates here, so an empty list leaves
            // nothing to test.
            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(0, "\nThere are no stores available on this device." +
                                        "Test is abandoned.");
                goto cleanup;
            }

            //Gets Supported format.
            m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            // Only the presence of formats is checked. The loop below passes
            // MTP_FORMATCODE_NOTUSED rather than a value from this list.
            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Shell.Log(0, "\nThere are no object formats supported by this device." +
                                        "Test is abandoned.");

                goto cleanup;
            }

            // Unlike the object-based tests, no handles are gathered, because GetNumObjects is
            // addressed by storage ID.
            Shell.Log(0, "\nTesting " + m_OperationCode.ToString() +
                                    " operation for MTP_RESPONSECODE_STORENOTAVAILABLE ResponseCode");

            // Ask user to remove store. Block till user removes store or cancel test exection.
            if (ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "MTP Compliance Tool",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                // Returning 2 separates a user abort from a device failure for whoever reads the
                // result.
                Shell.Log(0, "\nUser cancelled the test execution. The Test is aborted");
                iRetVal = 2;
                goto cleanup;
            }

            // Execute the API. If one of the storage ID works then we can break from loop.
            foreach (uint u in m_uStorageIDs)
            {
                // Each storage ID is queried in turn, and the count output is overwritten each
                // time. For example, on a device with two stores where only the second was
                // removed, the first may return another code and the second STORENOTAVAILABLE. The
                // loop then breaks and the test passes.
                m_ResponseCode = GetNumObjects(u, MTP_FORMATCODE.MTP_FORMATCODE_NOTUSED, out m_uNumObjects);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
                {
                    break;
                }
            }

            // If the loop finished without a match, this reports whatever the last storage ID
            // returned.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
            {
                iRetVal = 0;
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                            " Operation Response Code: " + m_ResponseCode.ToString() +
                            " manual Test succeeded");
            }
            else
            {
                    Shell.Log(0, "\n" + m_OperationCode.ToString() +
                                            " Operation returned response code " + m_ResponseCode.ToString() +
                                            ". It is expected to return MTP_RESPONSECODE_STORENOTAVAILABLE.");
            }

            // Ask to insert back the store.
            ShowMessage("Insert back the store(s) now\n", "MTP Compliance Tool", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);

// Setup failures and cancels reach here directly with 1 or 2. Completed runs reach it after the
// reinsert prompt.
cleanup:
            return iRetVal;
        }
        
        /// <summary>
        /// Tests GetObjectHandles where the passed store is not available. It's a negative test.
        /// </summary>
        /// <returns>Returns the final status of the API </returns>
        private int GetObjectHandlesManualNegTest()
        {
            // Stays 1 unless the device returns STORENOTAVAILABLE or the user cancels.
            int iRetVal = 1;

            // variable to store Object Handle
            uint uObjectHandle = 0;

            // m_uObjectHandles is not reset here, since this test reads handles into a local
            // rather than the shared field.
            m_uStorageIDs = null;
            m_SupportedFormats = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;

            // Enumerates storage IDs.
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            // Storage enumeration must succeed while the store is present. After removal the
            // storage IDs could no longer be obtained.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(0, "\nThere are no stores available on this device." +
                                        "Test is abandoned.");
                goto cleanup;
            }

            //Gets Supported format.
            m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            // Formats are required to be present, although the loop queries with
            // MTP_FORMATCODE_NOTUSED.
            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Shell.Log(0, "\nThere are no object formats supported by this device." +
                                        "Test is abandoned.");

                goto cleanup;
            }

            // From this point on the device is expected to be in the store-removed state.
            Shell.Log(0, "\nTesting " + m_OperationCode.ToString() +
                                    " operation for MTP_RESPONSECODE_STORENOTAVAILABLE ResponseCode");

            // Ask user to remove store. Block till user removes store or cancel test exection.
            if (ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "MTP Compliance Tool",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                Shell.Log(0, "\nUser cancelled the test execution. The Test is aborted");
                iRetVal = 2;
                goto cleanup;
            }

            // Execute the API. If one of the storage ID works then we can break from loop.
            foreach (uint u in m_uStorageIDs)
            {
                // GetObjectHandles is sent once per storage ID with no format filter. The handle
                // output goes to the local uObjectHandle and is overwritten on each pass. The
                // first STORENOTAVAILABLE ends the loop.
                m_ResponseCode = GetObjectHandles(u, MTP_FORMATCODE.MTP_FORMATCODE_NOTUSED, out uObjectHandle);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
                {
                    break;
                }
            }

            // The pass or fail decision depends solely on the response left by the last call made
            // in the loop.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
            {
                iRetVal = 0;
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                            " Operation Response Code: " + m_ResponseCode.ToString() +
                            " manual Test succeeded");
            }
            else
            {
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                                        " Operation returned response code " + m_ResponseCode.ToString() +
                                        ". It is expected to return MTP_RESPONSECODE_STORENOTAVAILABLE.");
            }

            // Ask to insert back the store.
            ShowMessage("Insert back the store(s) now\n", "MTP Compliance Tool", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);

// The return value is 0, 1 or 2, as set on the path taken above.
cleanup:
            return iRetVal;
        }

        /// <summary>
        /// Tests GetObjectInfo where the passed store is not available. It's a negative test.
        /// </summary>
        /// <returns>Returns the final status of the API </returns>
        private int GetObjectInfoManualNegTest()
        {
            // variable to store MTP Object Info
            IMtpObjectInfo objMTPObjectInfo = null;

            // 1 marks failure or abandonment until the expected response is seen.
            int iRetVal = 1;

            // variable to store number of objects
            uint uNumObjects = 0;

            // The object info output is a local, but the storage, handle and format fields are
            // shared and cleared here.
            m_uStorageIDs = null;
            m_uObjectHandles = null;
            m_SupportedFormats = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;

            // Enumerates storage IDs.
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            // A failed storage query leaves the failing code in m_ResponseCode and returns 1
            // without prompting the user.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(0, "\nThere are no stores available on this device." +
                                        "Test is abandoned.");
                goto cleanup;
            }

            //Gets Supported format.
            m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            // Formats are checked for presence only. The handle query below uses
            // MTP_FORMATCODE_NOTUSED.
            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Shell.Log(0, "\nThere are no object formats supported by this device." +
                                        "Test is abandoned.");

                goto cleanup;
            }

            // get Object Handles for all formats
            m_ResponseCode = GetObjectHandles(m_uStorageIDs[0], MTP_FORMATCODE.MTP_FORMATCODE_NOTUSED,
                                                0, out uNumObjects, out m_uObjectHandles);
            // Handles come only from the first storage ID through the GetObjectHandles overload,
            // not from EnumerateObjects across all stores. uNumObjects receives the count
            // alongside the handle array.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            // The handle list must be captured before the store is removed, because the operation
            // under test is addressed by object handle.
            Shell.Log(0, "\nTesting " + m_OperationCode.ToString() +
                                    " operation for MTP_RESPONSECODE_STORENOTAVAILABLE ResponseCode");

            // Ask user to remove store. Block till user removes store or cancel test exection.
            if (ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "MTP Compliance Tool",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                Shell.Log(0, "\nUser cancelled the test execution. The Test is aborted");
                iRetVal = 2;
                goto cleanup;
            }

            // Execute the API. If one of the object handle works then we can break from loop.
            foreach (uint u in m_uObjectHandles)
            {
                // GetObjectInfo is sent for each handle in order, and each result overwrites
                // objMTPObjectInfo. For example, if the first handle returns STORENOTAVAILABLE, no
                // further handles are queried and the test passes.
                m_ResponseCode = GetObjectInfo(u, out objMTPObjectInfo);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
                {
                    break;
                }
            }

            // When no handle produced the expected code, the response for the last handle tried is
            // the one reported.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
            {
                iRetVal = 0;
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                            " Operation Response Code: " + m_ResponseCode.ToString() +
                            " manual Test succeeded");
            }
            else
            {
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                                        " Operation returned response code " + m_ResponseCode.ToString() +
                                        ". It is expected to return MTP_RESPONSECODE_STORENOTAVAILABLE.");
            }

            // Ask to insert back the store.
            ShowMessage("Insert back the store(s) now\n", "MTP Compliance Tool", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);

// Cancels return 2, setup failures return 1, and completed runs return the verdict set above.
cleanup:
            return iRetVal;
        }

        /// <summary>
        /// Tests GetObject where the passed store is not available. It's a negative test.
        /// </summary>
        /// <returns>Returns the final status of the API </returns>
        private int GetObjectManualNegTest()
        {
            // iRetVal remains 1 for a failed allocation or any setup failure.
            int iRetVal = 1;
            m_uStorageIDs = null;
            m_uObjectHandles = null;
            m_SupportedFormats = null;

            // UNDEFINED marks that no device call has run yet in this test.
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;

            // Initialize local buffer
            uint iBufferLen = 1024 * 10000;     // 10 MB
            // The buffer is allocated before any device traffic, so a memory failure abandons the
            // test before the user is asked to remove anything.
            byte[] buffer = null;

            try
            {
                // 1024 × 10000 gives 10,240,000 bytes. If this allocation throws, the exception
                // message is logged and the test returns 1.
                buffer = new byte[iBufferLen];
            }
            catch (Exception ex)
            {
                Shell.Log(0, "\nMemory allocation for Buffer to store image object failed " +
                                    "Exception: " + ex.Message);

                goto cleanup;
            }

            // Enumerates storage IDs.
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            // An allocation that succeeded is simply dropped on this and later early exits. It is
            // managed memory, so no explicit release is needed.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(0, "\nThere are no stores available on this device." +
                        "Test is abandoned.");
                goto cleanup;
            }

            //Gets Supported format.
            m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Shell.Log(0, "\nThere are no object formats supported by this device." +
                                        "Test is abandoned.");

                goto cleanup;
            }

            // Enumerates objects in a store.
            m_ResponseCode = EnumerateObjects(m_uStorageIDs, m_SupportedFormats, out m_uObjectHandles);
            // Objects are enumerated across every storage ID and every supported format, so any
            // object on any store is a candidate.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            // As with the delete test, one object is created on the first store in the first
            // format when the device has none, and then enumeration is redone.
            if (null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
            {                
                Shell.Log(0, "\nNo objects are there in store. Trying to add some object");

                // Add new object.
                m_ResponseCode = AddObjectToStore(m_uStorageIDs[0], m_SupportedFormats[0], 1);
                // An unsupported add ends the test with 1 and no extra log line.
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATIONNOTSUPPORTED == m_ResponseCode)
                {
                    goto cleanup;
                }
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nAddObjectToStore failed.");
                    goto cleanup;
                }

                // Enumerates objects in a store.
                m_ResponseCode = EnumerateObjects(m_uStorageIDs, m_SupportedFormats, out m_uObjectHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nEnumerateObjects failed.");
                    goto cleanup;
                }
                
                // The test is abandoned with 1 if the re-enumeration still finds no handles.
                if (null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
                {
                    Shell.Log(0, "\nThere are no objects in Store. GetObjectm_ResponseCode manual test is abandoned.");
                    goto cleanup;
                }
            }

            // Setup is complete. The remaining steps need the user to act.
            Shell.Log(0, "\nTesting " + m_OperationCode.ToString() +
                                    " operation for MTP_RESPONSECODE_STORENOTAVAILABLE ResponseCode");

            // Ask user to remove store. Block till user removes store or cancel test exection.
            if (ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "MTP Compliance Tool",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                Shell.Log(0, "\nUser cancelled the test execution. The Test is aborted");
                iRetVal = 2;
                goto cleanup;
            }

            // The byte count is cleared once before the loop. Each GetObject call then writes it
            // again for the handle it tried.
            m_uBytesRead = 0;
            
            //// Execute the API. If one of the object handle works then we can break from loop.
            foreach (uint u in m_uObjectHandles)
            {
                // The same buffer is passed by ref for every handle, and iBufferLen tells
                // GetObject its capacity. The first handle that answers STORENOTAVAILABLE ends the
                // loop.
                m_ResponseCode = GetObject(u, ref buffer, iBufferLen, out m_uBytesRead);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
                {
                    break;
                }
            }

            // If no handle matched, m_ResponseCode and m_uBytesRead reflect the last handle tried.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
            {
                iRetVal = 0;
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                            " Operation Response Code: " + m_ResponseCode.ToString() +
                            " manual Test succeeded");
            }
            else
            {
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                                        " Operation returned response code " + m_ResponseCode.ToString() +
                                        ". It is expected to return MTP_RESPONSECODE_STORENOTAVAILABLE.");
            }

            // Ask to insert back the store.
            ShowMessage("Insert back the store(s) now\n", "MTP Compliance Tool", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);

// All paths end here with 0, 1 or 2.
cleanup:
            return iRetVal;
        }

        /// <summary>
        /// Tests GetPartialObject where the passed store is not available. It's a negative test.
        /// </summary>
        /// <returns>Returns the final status of the API </returns>
        private int GetPartialObjectManualNegTest()
        {
            // 0 is set only if the single GetPartialObject call returns STORENOTAVAILABLE.
            int iRetVal = 1;
            // Holds the first object's info. Its compressed size becomes the read length.
            IMtpObjectInfo objectInfo = null;
            m_uStorageIDs = null;
            m_uObjectHandles = null;
            m_SupportedFormats = null;
            // m_uBytesToRead and m_uBytesReceived are set later in this method, so only the
            // enumeration fields are reset here.
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;

            // Enumerates storage IDs.
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(0, "\nThere are no stores available on this device." +
                                        "Test is abandoned.");
                goto cleanup;
            }

            //Gets Supported format.
            m_ResponseCode = EnumerateObjectFormats(out m_SupportedFormats);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            if (null == m_SupportedFormats || 0 == m_SupportedFormats.Length)
            {
                Shell.Log(0, "\nThere are no object formats supported by this device." +
                                        "Test is abandoned.");

                goto cleanup;
            }

            // Enumerates objects of the supported formats in the stores.
            m_ResponseCode = EnumerateObjects(m_uStorageIDs, m_SupportedFormats, out m_uObjectHandles);
            // The handle list matters only for its first element, because this test sends the
            // operation to one object rather than looping.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }
            
            // An object is added to the first store in the first format when none exist, so that a
            // handle at index 0 is available.
            if (null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
            {
                Shell.Log(0, "\nNo objects are there in store. Trying to add some object");

                // Add new object.
                m_ResponseCode = AddObjectToStore(m_uStorageIDs[0], m_SupportedFormats[0], 1);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATIONNOTSUPPORTED == m_ResponseCode)
                {
                    goto cleanup;
                }
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nAddObjectToStore failed.");
                    goto cleanup;
                }

                // Enumerates objects in a store.
                m_ResponseCode = EnumerateObjects(m_uStorageIDs, m_SupportedFormats, out m_uObjectHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nEnumerateObjects failed.");
                    goto cleanup;
                }
                
                if (null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
                {
                    // Without a handle at index 0, the info and read calls below could not be
                    // made.
                    Shell.Log(0, "\nThere are no objects in Store. GetpartialObjectm_ResponseCode manual test is abandoned.");
                    goto cleanup;
                }
            }

            // Get object info for the first object.
            // This is neccessary for next call.
            m_ResponseCode = GetObjectInfo(m_uObjectHandles[0], out objectInfo);
            // The object's info has to be read while the store is present. A non-OK result ends
            // the test with 1 before the removal prompt.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            // Set Bytes requested to total size of object.
            m_uBytesToRead = objectInfo.GetCompressedSize();

            // m_uBytesToRead already holds the object's full size at this point, captured before
            // removal.
            Shell.Log(0, "\nTesting " + m_OperationCode.ToString() +
                                    " operation for MTP_RESPONSECODE_STORENOTAVAILABLE ResponseCode");

            // Ask user to remove store. Block till user removes store or cancel test exection.
            if (ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "MTP Compliance Tool",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                // Returns 2 without attempting the partial read.
                Shell.Log(0, "\nUser cancelled the test execution. The Test is aborted");
                iRetVal = 2;
                goto cleanup;
            }

            //Clear the variable to store bytes recived.
            m_uBytesReceived = 0;
            
            // Execute the API on the first object handle.
            m_ResponseCode = GetPartialObject(m_uObjectHandles[0], 0, m_uBytesToRead, out m_uBytesReceived);
            // Only one call is made, with no retry loop. It reads from offset 0 for the full
            // compressed size, so for a 4096-byte object it requests offset 0, length 4096, and
            // this single response decides the verdict.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
            {
                iRetVal = 0;
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                            " Operation Response Code: " + m_ResponseCode.ToString() +
                            " manual Test succeeded");
            }
            else
            {
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                                        " Operation returned response code " + m_ResponseCode.ToString() +
                                        ". It is expected to return MTP_RESPONSECODE_STORENOTAVAILABLE.");
            }

            // Ask to insert back the store.
            ShowMessage("Insert back the store(s) now\n", "MTP Compliance Tool", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);

// The reinsert prompt above runs only when the partial read was attempted.
cleanup:
            return iRetVal;
        }
        
        /// <summary>
        /// Tests GetStorageInfo where the passed store is not available. It's a negative test.
        /// </summary>
        /// <returns>Returns the final status of the API </returns>
        private int GetStorageInfoManualNegTest()
        {
            // m_StorageInfo is cleared so that, after the test, it holds only info returned during
            // this run.
            int iRetVal = 1;
            this.m_StorageInfo = null;
            m_uStorageIDs = null;
            // Only storage IDs are needed, because GetStorageInfo is addressed by storage ID.
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;

            // Enumerates storage IDs.
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            // A failed ID query returns 1 before any prompt.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(0, "\nThere are no stores available on this device." +
                                        "Test is abandoned.");
                goto cleanup;
            }

            // No formats or objects are gathered, so a store with no objects can still be tested.
            Shell.Log(0, "\nTesting " + m_OperationCode.ToString() +
                                    " operation for MTP_RESPONSECODE_STORENOTAVAILABLE ResponseCode");

            // Ask user to remove store. Block till user removes store or cancel test exection.
            if (ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "MTP Compliance Tool",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                // Cancel returns 2.
                Shell.Log(0, "\nUser cancelled the test execution. The Test is aborted");
                iRetVal = 2;
                goto cleanup;
            }

            //// Execute the API. If one of the storage ID works then we can break from loop.
            foreach (uint u in m_uStorageIDs)
            {
                // Each storage ID is queried, and m_StorageInfo is overwritten each time. On the
                // first STORENOTAVAILABLE, an extra line naming the response is logged before the
                // loop stops.
                m_ResponseCode = GetStorageInfo(u, out m_StorageInfo, false);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
                {
                    Shell.Log(0, "\nGetStorageInfo failed with response code " + m_ResponseCode.ToString() +
                                            " for a store with logical ID is non-zero");
                    break;
                }
            }

            // If no storage ID returned the expected code, the last ID's response is reported as
            // the failure.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
            {
                iRetVal = 0;
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                            " Operation Response Code: " + m_ResponseCode.ToString() +
                            " manual Test succeeded");
            }
            else
            {
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                                        " Operation returned response code " + m_ResponseCode.ToString() +
                                        ". It is expected to return MTP_RESPONSECODE_STORENOTAVAILABLE.");
            }

            // Ask to insert back the store.
            ShowMessage("Insert back the store(s) now\n", "MTP Compliance Tool", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);

// The return values are 0, 1 or 2, following the branches above.
cleanup:
            return iRetVal;
        }
        
        /// <summary>
        /// Tests GetThumb where the passed store is not available. It's a negative test.
        /// </summary>
        /// <returns>Returns the final status of the API.</returns>
        private int GetThumbManualNegTest()
        {
            // Starts as failure, so abandoned setup and unexpected responses both return 1.
            int iRetVal = 1;
            m_uStorageIDs = null;
            m_uObjectHandles = null;
            // m_SupportedFormats is neither reset nor used in this test. Candidates come from
            // image-object enumeration instead.
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;

            // Enumerates storage IDs.
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(0, "\nThere are no stores available on this device." +
                                        "Test is abandoned.");
                goto cleanup;
            }
            // Enumerates the all object handles for Image format in the store.
            m_ResponseCode = EnumerateImageObjects(UInt32.MaxValue, out m_uObjectHandles);
            // Candidate handles are only those found by image-object enumeration. A failure here
            // ends the test with 1.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }
            
            // With no image objects, one object is added to the first store with
            // MTP_FORMATCODE_NOTUSED, and image enumeration is repeated. If the new object is not
            // returned by that enumeration, the check that follows abandons the test.
            if (null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
            {
                Shell.Log(0, "\nNo objects are there in store. Trying to add some object");

                // Add new object.
                m_ResponseCode = AddObjectToStore(m_uStorageIDs[0], MTP_FORMATCODE.MTP_FORMATCODE_NOTUSED, 1);
                // An unsupported add ends the test quietly with 1.
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATIONNOTSUPPORTED == m_ResponseCode)
                {
                    goto cleanup;
                }
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nAddObjectToStore failed.");
                    goto cleanup;
                }

                // Enumerates objects in a store.
                m_ResponseCode = EnumerateImageObjects(UInt32.MaxValue, out m_uObjectHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nEnumerateImageObjects failed.");
                    goto cleanup;
                }
                
                if (null == m_uObjectHandles || 0 == m_uObjectHandles.Length)
                {
                    Shell.Log(0, "\nThere are no objects in Store. GetThumbm_ResponseCode manual test is abandoned.");
                    goto cleanup;
                }
            }            

            // The image handles are held from before removal, because GetThumb needs a handle.
            Shell.Log(0, "\nTesting " + m_OperationCode.ToString() +
                                    " operation for MTP_RESPONSECODE_STORENOTAVAILABLE ResponseCode");

            // Ask user to remove store. Block till user removes store or cancel test exection.
            if (ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "MTP Compliance Tool",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                Shell.Log(0, "\nUser cancelled the test execution. The Test is aborted");
                iRetVal = 2;
                goto cleanup;
            }
            
            // Execute the API. If one of the object handle works then we can break from loop.
            foreach (uint u in m_uObjectHandles)
            {
                // The byte count is reset before each handle, so after the loop it belongs to the
                // last GetThumb call made. The loop breaks on the first STORENOTAVAILABLE.
                m_uBytesRead = 0;
                m_ResponseCode = GetThumb(u, out m_uBytesRead);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
                {
                    break;
                }
            }

            // The verdict reads the response of the last handle tried.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
            {
                iRetVal = 0;
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                            " Operation Response Code: " + m_ResponseCode.ToString() +
                            " manual Test succeeded");
            }
            else
            {
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                                        " Operation returned response code " + m_ResponseCode.ToString() +
                                        ". It is expected to return MTP_RESPONSECODE_STORENOTAVAILABLE.");
            }

            // Ask to insert back the store.
            ShowMessage("Insert back the store(s) now\n", "MTP Compliance Tool", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);

// Every exit path returns through this label.
cleanup:
            return iRetVal;
        }
        
        /// <summary>
        /// Tests InitiateCapture where the passed store is not available. It's a negative test.
        /// </summary>
        /// <returns>Returns the final status of the API </returns>
        private int InitateCaptureManualNegTest()
        {
            // 0 only when one of the capture attempts returns STORENOTAVAILABLE.
            int iRetVal = 1;
            // Only storage IDs are required, since capture is aimed at the first storage ID.
            m_uStorageIDs = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;

            // Enumerates storage IDs.
            m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                goto cleanup;
            }

            // The guard makes the m_uStorageIDs[0] index in the capture loop safe.
            if (null == m_uStorageIDs || 0 == m_uStorageIDs.Length)
            {
                Shell.Log(0, "\nThere are no stores available on this device." +
                                        "Test is abandoned.");
                goto cleanup;
            }
            
            // No objects are enumerated, because InitiateCapture takes a storage ID and a format
            // rather than a handle.
            Shell.Log(0, "\nTesting " + m_OperationCode.ToString() +
                                    " operation for MTP_RESPONSECODE_STORENOTAVAILABLE ResponseCode");

            // Ask user to remove store. Block till user removes store or cancel test exection.
            if (ShowMessage("Please remove the store(s) now... \nAfter removing the store, click on OK", "PTP Compliance Tool",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                Shell.Log(0, "\nUser cancelled the test execution. The Test is aborted");
                iRetVal = 2;
                goto cleanup;
            }
            
            // Up to five attempts are made, all against the first storage ID with no format. For
            // example, if attempts 1 and 2 return other codes and attempt 3 returns
            // STORENOTAVAILABLE, the loop breaks with i equal to 2 and the test passes. If all
            // five miss, the fifth response is reported.
            uint count = 5;
            for (uint i = 0; i < count; i++)
            {
                // Execute the API. If one of the attempts works then we can break from loop.
                m_ResponseCode = InitiateCapture(m_uStorageIDs[0], MTP_FORMATCODE.MTP_FORMATCODE_NOTUSED);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
                {
                    break;
                }
            }

            // Only the last attempt's response counts toward the verdict.
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORENOTAVAILABLE == m_ResponseCode)
            {
                iRetVal = 0;
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                            " Operation Response Code: " + m_ResponseCode.ToString() +
                            " manual Test succeeded");
            }
            else
            {
                Shell.Log(0, "\n" + m_OperationCode.ToString() +
                                        " Operation returned response code " + m_ResponseCode.ToString() +
                                        ". It is expected to return MTP_RESPONSECODE_STORENOTAVAILABLE.");
            }

            // Ask to insert back the store.
            ShowMessage("Insert back the store(s) now\n", "PTP Compliance Tool", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
// Reached directly by setup failures and cancels, or after the reinsert prompt when capture was
// attempted.
cleanup:
            return iRetVal;
        }
        #endregion
    }
}
