using System;
using System.Windows.Forms;

using MTPHelperLibrary;
using MtpLib;

namespace MTPTestMod {
    public partial class CMTPTestOperations : CMTPOperations {
        /// <summary>
        /// Runs up to four InitiateOpenCapture cases against the first store and returns 0 on pass
        /// or FAIL otherwise. The third case only reaches the fourth when it succeeds. Inside those
        /// nested branches a failure is only logged and falls through with FAIL still set.
        /// </summary>
        private int InitiateOpenCaputreFuncTest() {
            int fRetVal = FAIL;
            this.m_uStorageIDs = null;
            this.m_uObjectsAdded = 0;
            MTP_FORMATCODE[] auCaptureFormats = null;
            this.m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            this.pfnEventHandler = null;
            this.m_ResponseCode = this.GetStorageIDs(out m_uStorageIDs);
            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }

            if (null == this.m_uStorageIDs || 0 == this.m_uStorageIDs.Length) {
                Shell.Log(0, "\nThere are no stores available on this device.Test is abandoned.");
                goto EXIT_FAIL;
            }
            ulong uCurrentFreeSpace = 0;

            const uint KB_10 = 10;
            // Frees room for images on the first store. uCurrentFreeSpace receives the baseline
            // that the first capture case compares against afterwards.
            this.m_ResponseCode = MakeRoomForCapturingImages(m_uStorageIDs[0],
                KB_10, out uCurrentFreeSpace);

            // Operation-not-supported is only logged here. It still differs from OK, so the next
            // check ends the test as FAIL.
            if (CMTPConstCodes.MTP_RESPONSE_OPERATION_NOT_SUPPORTED == m_ResponseCode) {
                Shell.Log(0, "\nThere is no space in the store. No deletion operations are supported. So Test is abandoned.");
            }
            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }
            uint uRootObjects = 0;
            uint[] auStoreRootObjects = null;
            this.m_ResponseCode = this.EnumerateImageObjects(this.m_uStorageIDs[0],
                out auStoreRootObjects);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }

            // A null or empty enumeration leaves the baseline at 0, so any image found after
            // capture counts as an increase.
            if (null != auStoreRootObjects && 0 < auStoreRootObjects.Length) {
                uRootObjects = (uint) auStoreRootObjects.Length;
            }
            uint uBurstNumber = 2;
            // Still capture mode is set to 2, boxed as a UInt16. The response is not checked, so a
            // device without this property does not stop the test.
            object oPropValue = Convert.ToUInt16(2);
            SetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_STILLCAPTUREMODE,
                ref oPropValue);
            oPropValue = Convert.ToUInt16(uBurstNumber);

            object uImagePropValue = null;
            // The burst number is requested as 2 (uBurstNumber), sent as a UInt16.
            this.m_ResponseCode = this.SetDevicePropValue(
                 MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BURSTNUMBER, ref oPropValue);

            // If the burst number cannot be set, the current value is read instead. If that read
            // also fails, a burst of 1 is assumed.
            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                this.m_ResponseCode = GetCurrentValue(
                    MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BURSTNUMBER, out uImagePropValue);
                if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                    uBurstNumber = 1;
                } else {
                    uBurstNumber = Convert.ToUInt32(uImagePropValue);
                }
            }
            // Burst interval (UInt16) and capture delay (UInt32) are set to 0 so the capture
            // completes promptly. Their responses are ignored.
            oPropValue = Convert.ToUInt16(0);
            SetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BURSTINTERVAL,
                 ref oPropValue);

            oPropValue = Convert.ToUInt32(0);
            SetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CAPTUREDELAY,
                 ref oPropValue);

            Shell.Log(0, "\nTesting InitiateOpenCapture with specific store and format code as 0x00000000.");
            // A format code of 0 lets the device pick the capture format for the given store.
            this.m_ResponseCode = this.InitiateOpenCapture(this.m_uStorageIDs[0], 0);
            // Parameter-not-supported is accepted and logged. The test then moves on to the next
            // case without failing.
            if (CMTPConstCodes.MTP_RESPONSE_PARAMETER_NOT_SUPPORTED == m_ResponseCode) {
                Shell.Log(0,
                    "\nInitiateOpenCapture with the specific storeID and capture format as 0x00000000 , is not supported");
            } else if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            } else {
                // Wait for the event to arrive to make sure the image is added to the store.
                if (!this.m_ObjectAddedEvent.WaitOne(60000, false)) {
                    Shell.Log(0,
                        "\nObjectAdded event has not arrived.No object was added. Test is a FAIL");
                    goto EXIT_FAIL;
                }
                // TerminateOpenCapture needs the transaction id of the open capture, so it is read
                // only after ObjectAdded confirms the capture is running.
                uint uCurrentTransId = 0;
                this.m_ResponseCode = GetLastTransactionId(out uCurrentTransId);
                if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                    Shell.Log(0, "\nGetLastTransactionId failed with response " + m_ResponseCode);
                    goto EXIT_FAIL;
                }
                m_ResponseCode = this.TerminateOpenCapture(uCurrentTransId);
                if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                    Shell.Log(0, "\nTerminateOpenCapture failed with response " + m_ResponseCode);
                    goto EXIT_FAIL;
                }
                // Waiting for CaptureComplete is the check: if the event arrives within 60 seconds
                // after termination, the capture was not stopped. A passing run therefore always
                // blocks for the full 60 seconds here.
                if (this.m_CaptureCompleteEvent.WaitOne(60000, false)) {
                    Shell.Log(0,
                        "\nEventhough the capture is terminated, CaptureComplete Event arrived. So TerminateCapture has not worked. The Test is a FAIL");
                    goto EXIT_FAIL;
                }

                uint uCurrentRootObjects = 0;
                this.m_ResponseCode = this.EnumerateImageObjects(this.m_uStorageIDs[0],
                    out auStoreRootObjects);

                if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                    goto EXIT_FAIL;
                }

                // Any capture into the store must leave at least one image object there. An empty
                // list is treated as a failure, not as a count of 0.
                if (null == auStoreRootObjects || 0 == auStoreRootObjects.Length) {
                    Shell.Log(0,
                        "\nInitiateOpenCapture did not add any images to store. Test case failed.");
                    goto EXIT_FAIL;
                } else {
                    uCurrentRootObjects = (uint)auStoreRootObjects.Length;
                }
                // The image count must grow strictly. An equal count means no new image landed in
                // the store, even if the enumeration itself succeeded.
                if (uCurrentRootObjects <= uRootObjects) {
                    Shell.Log(0,
                        "\nInitiateOpenCapture with specific store and format code as 0x00000000 , failed");
                    goto EXIT_FAIL;
                }
                ulong uCaptureFreeSpace = 0;
                this.m_ResponseCode = this.GetFreeSpaceInObjectsOrBytes(
                    m_uStorageIDs[0], out uCaptureFreeSpace);

                if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                    goto EXIT_FAIL;
                }

                // Free space must drop strictly below the baseline taken after
                // MakeRoomForCapturingImages. An unchanged value means the device did not account
                // for the captured images.
                if (uCaptureFreeSpace >= uCurrentFreeSpace) {
                    Shell.Log(0,
                        "\nFree Space is not updated according to the images captured. Free space seems to be not calculated based on current image capture settings.");
                    goto EXIT_FAIL;
                }

                Shell.Log(0,
                    "\nInitiateOpenCapture with specific store and format code as 0x00000000 , succeeded");
            }
            Shell.Log(0,
                "\nTesting InitiateOpenCapture with specific format and storeID as 0x00000000.");

            // unfortunately 0x00 is considered a valid capture format and some
            // devices tend to fail with this. So let them do whatever.
            // The approach taken here is slightly different from that of taken in
            // storage ident test case. In that test we were interested in the
            // result not really caring about how the results come. But here
            // we want to know how the driver reacts when we use 0x00000000
            // 0x00000000 in InitiateCapture. We would like to verify it. Since
            // different vendors have different results, we atleast want to know
            // that it doesnt just crash. This is more of a safety test. Because we
            // dont want our tool to choke when we talk to some lousy imaging drivers.
            m_ResponseCode =
                this.GetSupportedCaptureFmts(out auCaptureFormats);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }

            // With no capture formats this case is skipped without failing, and the later cases
            // still run.
            if (null == auCaptureFormats || 0 == auCaptureFormats.Length) {
                Shell.Log(0,
                    "\nNo capture formats are supported on this device. This test case is skipped");
            } else {
                uRootObjects = 0;

                // Store uint.MaxValue with parent 0 counts objects of the first capture format
                // across all stores. That gives the baseline for a capture with store id 0.
                m_ResponseCode = EnumObjectsOfSpecficAttrib(uint.MaxValue,
                    auCaptureFormats[0], 0, out uRootObjects);

                if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                    goto EXIT_FAIL;
                }
                // Note that we will not check for PropValue because this is not
                // a changeable device prop and hence irrelevant for this opCode.
                this.m_ResponseCode = this.InitiateOpenCapture(0,
                    auCaptureFormats[0]);

                // The device may reject store 0. That is logged and is not a failure.
                if (CMTPConstCodes.MTP_RESPONSE_PARAMETER_NOT_SUPPORTED == m_ResponseCode) {
                    Shell.Log(0,
                        "\nInitiateOpenCapture with the specific capture format and storeID as 0x00000000 , is not supported");
                } else if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                    goto EXIT_FAIL;
                } else {
                    // Wait for the event to arrive to make sure the image is added to the store.
                    if (!this.m_ObjectAddedEvent.WaitOne(60000, false)) {
                        Shell.Log(0,
                            "\nObjectAdded event has not arrived.No object was added. Test is a FAIL");
                        goto EXIT_FAIL;
                    }
                    uint uCurrentTransId = 0;
                    this.m_ResponseCode = GetLastTransactionId(out uCurrentTransId);
                    if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                        Shell.Log(0, "\nGetLastTransactionId failed with response " +
                            m_ResponseCode);
                        goto EXIT_FAIL;
                    }
                    m_ResponseCode = this.TerminateOpenCapture(uCurrentTransId);
                    if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                        Shell.Log(0, "\nTerminateOpenCapture failed with response " + m_ResponseCode);
                        goto EXIT_FAIL;
                    }
                    if (this.m_CaptureCompleteEvent.WaitOne(60000, false)) {
                        Shell.Log(0,
                            "\nEventhough the capture is terminated, CaptureComplete Event arrived. So TerminateCapture has not worked. The Test is a FAIL");
                        goto EXIT_FAIL;
                    }
                    uint uCurrentRootObjects = 0;
                    // The recount uses the same store, format and parent as the baseline, so the
                    // two counts are comparable.
                    this.m_ResponseCode = this.EnumObjectsOfSpecficAttrib(uint.MaxValue,
                        auCaptureFormats[0], 0, out uCurrentRootObjects);

                    if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                        goto EXIT_FAIL;
                    }

                    if (uCurrentRootObjects <= uRootObjects) {
                        Shell.Log(0,
                            "\nInitiateOpenCapture with specific format and storeID as 0x00000000 , failed");
                        goto EXIT_FAIL;
                    }
                    Shell.Log(0,
                        "\nInitiateOpenCapture with specific format and storeID as 0x00000000 , succeeded");
                }
            }
            Shell.Log(0,
                "\nTesting InitiateOpenCapture with both the capture format and storeID as 0x00000000.");
            uRootObjects = 0;
            // uint.MaxValue enumerates image objects on all stores, because with store and format
            // both 0 the device may place the image anywhere.
            this.m_ResponseCode = this.EnumerateImageObjects(uint.MaxValue, out auStoreRootObjects);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }

            if (null != auStoreRootObjects && 0 < auStoreRootObjects.Length) {
                uRootObjects = (uint)auStoreRootObjects.Length;
            }
            // Note that we will not check for PropValue because this is not
            // a changeable device prop and hence irrelevant for this opCode.
            this.m_ResponseCode = this.InitiateOpenCapture(0, 0);

            if (CMTPConstCodes.MTP_RESPONSE_PARAMETER_NOT_SUPPORTED == m_ResponseCode) {
                Shell.Log(0,
                    "\nInitiateOpenCapture with both the capture format and storeID as 0x00000000 , is not supported");
                // A device that rejects store 0 with format 0 counts as a pass here, and the
                // fourth case is not run because it sits inside this case's success branch.
                fRetVal = 0;
            } else if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            } else {
                // Wait for the event to arrive to make sure the image is added to the store.
                if (!this.m_ObjectAddedEvent.WaitOne(60000, false)) {
                    // From here down, most failures only log and leave fRetVal at FAIL. The gotos
                    // that remain jump to the same return, so either way the outcome is FAIL.
                    Shell.Log(0,
                        "\nObjectAdded event has not arrived.No object was added. Test is a FAIL");
                } else {
                    uint uCurrentTransId = 0;
                    this.m_ResponseCode = GetLastTransactionId(out uCurrentTransId);
                    if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                        Shell.Log(0, "\nGetLastTransactionId failed with response " + m_ResponseCode);
                    } else {
                        m_ResponseCode = this.TerminateOpenCapture(uCurrentTransId);
                        if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                            Shell.Log(0,
                                "\nTerminateOpenCapture failed with response " + m_ResponseCode);
                        } else {
                            if (this.m_CaptureCompleteEvent.WaitOne(
                                60000, false)) {
                                Shell.Log(0,
                                    "\nEventhough the capture is terminated, CaptureComplete Event arrived. So TerminateCapture has not worked. The Test is a FAIL");
                            } else {
                                uint uCurrentRootObjects = 0;
                                this.m_ResponseCode = this.EnumerateImageObjects(uint.MaxValue, out
                                    auStoreRootObjects);

                                if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                                    goto EXIT_FAIL;
                                }
                                if (null == auStoreRootObjects || 0 == auStoreRootObjects.Length) {
                                    Shell.Log(0,
                                        "\nInitiateOpenCapture did not add any images to store. Test case failed.");
                                } else {
                                    uCurrentRootObjects = (uint)auStoreRootObjects.Length;
                                    if (uCurrentRootObjects <= uRootObjects) {
                                        Shell.Log(0,
                                            "\nInitiateOpenCapture with both the capture format and storeID as 0x00000000 , failed");
                                    } else {
                                        Shell.Log(0,
                                            "\nInitiateOpenCapture with both the capture format and storeID as 0x00000000 , succeeded");

                                        Shell.Log(0,
                                            "\nTesting InitiateOpenCapture with both the capture format and storeID as specific values.");

                                        // auCaptureFormats was checked earlier only to choose a
                                        // branch. It may still be null or empty here, so it is
                                        // checked again.
                                        if (null == auCaptureFormats || 0 == auCaptureFormats.Length) {
                                            Shell.Log(0,
                                                "\nNo capture formats are supported on this device. This test case is skipped");
                                        } else {
                                            uRootObjects = 0;

                                            // The baseline count is limited to the first store and
                                            // the first capture format, because those are the
                                            // values passed to the capture.
                                            m_ResponseCode = EnumObjectsOfSpecficAttrib(
                                                this.m_uStorageIDs[0], auCaptureFormats[0], 0,
                                                out uRootObjects);

                                            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                                                goto EXIT_FAIL;
                                            }
                                            ulong uSpace = 0;

                                            // Free space before this capture. It is compared with
                                            // the value measured after the capture.
                                            m_ResponseCode = this.GetFreeSpaceInObjectsOrBytes(
                                                this.m_uStorageIDs[0], out uSpace);

                                            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                                                goto EXIT_FAIL;
                                            }
                                            // Note that we will not check for PropValue because
                                            // this is not a changeable device prop and hence
                                            // irrelevant for this opCode.
                                            this.m_ResponseCode = this.InitiateOpenCapture(
                                                m_uStorageIDs[0], auCaptureFormats[0]);

                                            if (
                                                CMTPConstCodes.MTP_RESPONSE_PARAMETER_NOT_SUPPORTED ==
                                                m_ResponseCode) {
                                                Shell.Log(0,
                                                    "\nInitiateOpenCapture with both the capture format and storeID as specific values , is not supported");
                                                // Parameter-not-supported on the final case is a
                                                // pass.
                                                fRetVal = 0;
                                            } else if (CMTPConstCodes.MTP_RESPONSE_OK !=
                                                m_ResponseCode) {
                                                goto EXIT_FAIL;
                                            } else {
                                                // Wait for the event to arrive to make sure the
                                                // image is added to the store.
                                                if (!this.m_ObjectAddedEvent.WaitOne(
                                                    60000, false)) {
                                                    Shell.Log(0,
                                                        "\nObjectAdded event has not arrived.No object was added. Test is a FAIL");
                                                } else {
                                                    uint uCurrentTransId2 = 0;
                                                    this.m_ResponseCode = GetLastTransactionId(
                                                        out uCurrentTransId2);
                                                    if (CMTPConstCodes.MTP_RESPONSE_OK !=
                                                        m_ResponseCode) {
                                                        Shell.Log(0,
                                                            "\nGetLastTransactionId failed with response " +
                                                            m_ResponseCode);
                                                    } else {
                                                        m_ResponseCode = this.TerminateOpenCapture(
                                                            uCurrentTransId2);
                                                        if (CMTPConstCodes.MTP_RESPONSE_OK !=
                                                            m_ResponseCode) {
                                                            Shell.Log(0,
                                                                "\nTerminateOpenCapture failed with response " +
                                                                m_ResponseCode);
                                                        } else {
                                                            if (this.m_CaptureCompleteEvent.WaitOne
                                                                (60000,
                                                                false)) {
                                                                Shell.Log(0,
                                                                    "\nEventhough the capture is terminated, CaptureComplete Event arrived. So TerminateCapture has not worked. The Test is a FAIL");
                                                            } else {
                                                                uint uCurrentRootObjects2 = 0;
                                                                m_ResponseCode =
                                                                    EnumObjectsOfSpecficAttrib(
                                                                    this.m_uStorageIDs[0],
                                                                    auCaptureFormats[0], 0,
                                                                    out uCurrentRootObjects2);

                                                                if (CMTPConstCodes.MTP_RESPONSE_OK !=
                                                                    m_ResponseCode) {
                                                                    goto EXIT_FAIL;
                                                                }

                                                                // The count must grow strictly before the free-space
                                                                // check is even made.
                                                                if (uCurrentRootObjects2 <=
                                                                    uRootObjects) {
                                                                    Shell.Log(0,
                                                                        "\nInitiateOpenCapture with both the capture format and storeID as specific values , failed");
                                                                } else {
                                                                    ulong uNewSpace = 0;
                                                                    this.m_ResponseCode =
                                                                        GetFreeSpaceInObjectsOrBytes(
                                                                        this.m_uStorageIDs[0],
                                                                        out uNewSpace);

                                                                    if (CMTPConstCodes.MTP_RESPONSE_OK !=
                                                                        m_ResponseCode) {
                                                                        goto EXIT_FAIL;
                                                                    }
                                                                    // The final pass needs both a new object and a
                                                                    // strict drop in free space.
                                                                    if (uNewSpace >= uSpace) {
                                                                        Shell.Log(0,
                                                                            "\nFree Space is not updated according to the images captured. Free space seems to be not calculated based on current image capture settings.");
                                                                    } else {
                                                                        Shell.Log(0,
                                                                            "\nInitiateOpenCapture with both the capture format and storeID as specific values , succeeded.");
                                                                        // The only path in this case that sets a pass after
                                                                        // a real capture.
                                                                        fRetVal = 0;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Every goto lands here. The result is whatever fRetVal held at the jump, usually
            // FAIL.
            EXIT_FAIL:
            return fRetVal;
        }

        /// <summary>
        /// Moves an object into another association within the source store, then, if an eligible
        /// second store exists, into that store. Each move is verified by looking for an object
        /// with matching info at the destination. Returns 0 on pass.
        /// </summary>
        private int MoveObjectFuncTest() {
            IMtpObjectInfo pFileInfoNew = null;
            IMtpObjectInfo pCandidateInfo = null;
            int iRetVal = FAIL;

            uint uNumObjects = 0;
            IMtpStorageInfo pStoreInfo = null;
            IMtpObjectInfo pMovedObjectInfo = null;
            uint[] auStoreIDS = null;
            uint[] auObjectHandles = null;
            MTP_FORMATCODE[] auFormatCode = null;
            this.m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            uint uSrcStoreId = 0;
            uint[] auRootObjects = null;

            uint uSrcParentObjectHandle = 0;
            uint uDestStoreId = 0;

            this.m_ResponseCode = GetStorageIDs(out auStoreIDS);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }

            if (null == auStoreIDS || 0 == auStoreIDS.Length) {
                Shell.Log(0, "\nThere are no stores available on this device.Test is abandoned.");
                goto EXIT_FAIL;
            }
            // We need to take care of the case when the device doesnt have more than one stores.
            // Pick another store that allows deletion as the destination for moving across stores.

            uSrcStoreId = auStoreIDS[0];
            // The destination store is the first store other than the source whose access
            // capability is not read-only-without-delete. uDestStoreId stays 0 when there is none,
            // and 0 later means the cross-store move is skipped.
            foreach (uint uStoreId in auStoreIDS) {
                if (uStoreId == uSrcStoreId) {
                    continue;
                }
                // A failed storage-info query on any candidate store ends the whole test.
                this.m_ResponseCode = GetStorageInfo(uStoreId, out pStoreInfo);

                if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                    goto EXIT_FAIL;
                }

                if (MTP_STORAGEACCESSCAPABILITY.MTP_STORAGEACCESSCAPABILITY_READONLY_WITHOUT_DELETE ==
                    pStoreInfo.GetAccessCapability()) {
                    Shell.Log(0, "\nStore does not have Delete permission");
                } else {
                    uDestStoreId = uStoreId;
                    break;
                }
            }
            this.m_ResponseCode = EnumerateObjectFormats(out auFormatCode);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }

            if (null == auFormatCode || 0 == auFormatCode.Length) {
                Shell.Log(0,
                    "\nThere are no object formats supported by this device.Test is abandoned.");
                goto EXIT_FAIL;
            }
            // Objects of the first supported format are counted in the source store under parent
            // handle 0. auObjectHandles is used at the first GetObjectInfo below only when this
            // count is non-zero.
            this.m_ResponseCode =
                EnumObjectsOfSpecficAttrib(uSrcStoreId, auFormatCode[0],
                    uSrcParentObjectHandle, out uNumObjects, out auObjectHandles);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }

            // Only when the count is zero is an object added and the store re-enumerated.
            if (0 == uNumObjects) {
                Shell.Log(0,
                    "\nNo objects are there in store. Trying to add some object");

                this.m_ResponseCode = AddObjectToStore(
                    uSrcStoreId, auFormatCode[0], 1);

                // If the device cannot create objects, the test ends as FAIL without a log line.
                if (CMTPConstCodes.MTP_RESPONSE_OPERATION_NOT_SUPPORTED == m_ResponseCode) {
                    goto EXIT_FAIL;
                }

                if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                    Shell.Log(0, "\nAddObjectToStore failed.");
                    goto EXIT_FAIL;
                }

                this.m_ResponseCode = EnumObjectsOfSpecficAttrib(uSrcStoreId,
                    auFormatCode[0], 0, out uNumObjects, out auObjectHandles);

                if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                    Shell.Log(0, "\nEnumObjectsOfSpecficAttrib failed.");
                    goto EXIT_FAIL;
                }
                // After adding, an empty handle list still means there is nothing to move.
                if (null == auObjectHandles || 0 == auObjectHandles.Length) {
                    Shell.Log(0,
                        "\nThere are no objects in Store. MoveObject Functional test is abandoned.");
                    goto EXIT_FAIL;
                }
            }
            uint uParentObject = 0;

            // pMovedObjectInfo holds the info of the object about to be moved, taken before the move.
            // Its parent handle is the object's current location, and VerifyIntegrity later
            // compares against it.
            this.m_ResponseCode = GetObjectInfo(auObjectHandles[0], out pMovedObjectInfo);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode || null == pMovedObjectInfo) {
                goto EXIT_FAIL;
            }
            // Store this parent ID and traverse all the assocations in the source store.
            // If there is an association, during the move operation move the file to
            // some folder in the source store.
            uParentObject = pMovedObjectInfo.GetParentHandle();
            // Destination association 0 is the fallback when no other association is found.
            uint uDestAssoc = 0;
            uNumObjects = 0;

            this.m_ResponseCode =
                this.EnumerateAssociationObjects(uSrcStoreId, out auRootObjects);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }
            // A store without associations is a pass for the same-store part, and the test
            // continues to the cross-store part.
            if (null == auRootObjects || 0 == auRootObjects.Length) {
                Shell.Log(0,
                    "\nThere are no associations available in the store.The test is abandoned.");
                iRetVal = 0;
            } else {
                // The first association that is not the object's current parent becomes the
                // destination.
                foreach (uint uAssoc in auRootObjects) {
                    if (uParentObject == uAssoc) {
                        continue;
                    }
                    uDestAssoc = uAssoc;
                    break;
                }
                // Both values 0 means the object already sits at root and no other association
                // exists, so there is nowhere in the same store to move it.
                if (0 == uDestAssoc &&
                    0 == uParentObject) {
                    Shell.Log(0,
                        "\nDoes not contain associations other than root. Can not test MoveObject in same store");
                } else {
                    // If the object has a non-root parent but no other association exists,
                    // uDestAssoc stays 0 and the object is moved to root.
                    this.m_ResponseCode = this.MoveObject(auObjectHandles[0],
                        uSrcStoreId, uDestAssoc);

                    if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                        goto EXIT_FAIL;
                    }
                    // optional. But we will do this so that we can do some RnD as well as
                    // verify that the file got moved to the new location correctly.
                    uNumObjects = 0;
                    // auRootObjects is reused to hold the handles of objects with the moved
                    // object's format under the destination parent.
                    this.m_ResponseCode = EnumObjectsOfSpecficAttrib(uSrcStoreId,
                        pMovedObjectInfo.GetFormatCode(), uDestAssoc, out uNumObjects,
                        out auRootObjects);
                    if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                        goto EXIT_FAIL;
                    }
                    if (null == auRootObjects || 0 == auRootObjects.Length) {
                        Shell.Log(0,
                            "\nDestination parent doesn't contain object moved. MoveObject in the same store failed");
                        goto EXIT_FAIL;
                    }
                    // fFoundFlag becomes true when a matching object is found, which means the
                    // move was verified.
                    bool fFoundFlag = false;

                    foreach (uint uObjHandle in auRootObjects) {
                        this.m_ResponseCode = GetObjectInfo(uObjHandle, out pFileInfoNew);

                        if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                            goto EXIT_FAIL;
                        }

                        // VerifyIntegrity compares each candidate against the info captured before
                        // the move. The first match is enough.
                        if (true == VerifyIntegrity(pFileInfoNew, pMovedObjectInfo)) {
                            fFoundFlag = true;
                            break;
                        }
                    }
                    if (!fFoundFlag) {
                        Shell.Log(0,
                            "\nMoveObject operation within the same store failed,");
                        goto EXIT_FAIL;
                    }
                    Shell.Log(0,
                        "\nVerification of MoveObject operation test within the same store succeeded,");
                    Shell.Log(0,
                        "\nMoveObject operation within the same store succeeded,");
                }
            }
            // With no eligible second store, the test passes after the same-store part.
            if (0 == uDestStoreId) {
                Shell.Log(0,
                    "\nThere are no multiple stores in this device or other stores are write-protected. Moving objects across multiple stores cannot be tested.");
                iRetVal = 0;
            } else {
                iRetVal = FAIL;
                // The cross-store candidate is a non-association object under parent 0 in the
                // source store, fetched fresh because the earlier object may already have moved.
                this.m_ResponseCode = this.GetNonAssociationObjectHandles(uSrcStoreId,
                    0, out auObjectHandles);

                if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                    goto EXIT_FAIL;
                }

                if (null == auObjectHandles || 0 == auObjectHandles.Length) {
                    Shell.Log(0,
                        "\nNo non-association objects to move. MoveObject across stores cannot be tested.");
                    iRetVal = 0;
                } else {
                    // pMovedObjectInfo is cleared so that a stale value from the same-store part cannot
                    // survive a failed lookup.
                    pMovedObjectInfo = null;
                    this.m_ResponseCode = GetObjectInfo(auObjectHandles[0], out pMovedObjectInfo);

                    if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode || null == pMovedObjectInfo) {
                        goto EXIT_FAIL;
                    }
                    // Store this parent ID and traverse all the assocations in the source store.
                    // If there is an association, during the move operation move the file to
                    // some folder in the source store.
                    uParentObject = pMovedObjectInfo.GetParentHandle();
                    uDestAssoc = 0;
                    uNumObjects = 0;
                    this.m_ResponseCode = EnumerateAssociationObjects(uDestStoreId,
                        out auRootObjects);

                    if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                        goto EXIT_FAIL;
                    }

                    // The first association on the destination store is the target. Without one,
                    // the object goes to root (0).
                    if (null != auRootObjects && 0 < auRootObjects.Length) {
                        uDestAssoc = auRootObjects[0];
                    }
                    this.m_ResponseCode = this.MoveObject(auObjectHandles[0],
                        uDestStoreId, uDestAssoc);

                    if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                        goto EXIT_FAIL;
                    }
                    uint[] auBirthPlace = null;
                    // The search is limited to the destination store, the moved object's format
                    // and the chosen parent.
                    m_ResponseCode = EnumObjectsOfSpecficAttrib(uDestStoreId,
                        pMovedObjectInfo.GetFormatCode(), uDestAssoc, out uNumObjects,
                        out auBirthPlace);

                    if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                        goto EXIT_FAIL;
                    }

                    // From here on, a verification failure is only logged and leaves iRetVal at
                    // FAIL.
                    if (null == auBirthPlace || 0 == auBirthPlace.Length) {
                        Shell.Log(0,
                            "\nDestination parent doesn't contain object moved. MoveObject in the across stores failed");
                    } else {
                        bool fFoundExpectedItem = false;

                        foreach (uint uObjHandle in auBirthPlace) {
                            m_ResponseCode = GetObjectInfo(uObjHandle, out pCandidateInfo);

                            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                                goto EXIT_FAIL;
                            }

                            if (true == VerifyIntegrity(pCandidateInfo, pMovedObjectInfo)) {
                                fFoundExpectedItem = true;
                                break;
                            }
                        }
                        if (!fFoundExpectedItem) {
                            Shell.Log(0,
                                "\nMoveObject operation across the stores failed.");
                        } else {
                            Shell.Log(0,
                                "\nVerification of MoveObject operation test across the stores succeeded,");
                            // The result is set to pass before the second log line, so both lines
                            // describe a passing run.
                            iRetVal = 0;

                            Shell.Log(0,
                                "\nMoveObject operation across the stores succeeded.");
                            iRetVal = 0;
                        }
                    }
                }
            }
            EXIT_FAIL:
            return iRetVal;
        }

        /// <summary>
        /// Passes when PowerDown returns OK and a following GetStorageIDs fails, which shows the
        /// device stopped answering.
        /// </summary>
        private int PowerDownFuncTest() {
            int fRetVal = FAIL;
            uint[] storageIDs = null;
            this.m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            this.m_ResponseCode = this.PowerDown();

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }
            // Since there is no way for us to know when the device will come back on, we will
            // try to provide the user some time for him to figure out what is going on. Let us
            // display a message box asking him to take controlled action.
            this.m_ResponseCode = GetStorageIDs(out storageIDs);

            // An OK reply after PowerDown means the device is still serving requests, so the test
            // fails.
            if (CMTPConstCodes.MTP_RESPONSE_OK == m_ResponseCode) {
                goto EXIT_FAIL;
            }

            fRetVal = 0;

            // Shown only on pass. It blocks until the user acknowledges, giving time to power the
            // device back on before later tests.
            ShowMessage(
                "Device has been powered down. To continue runningtestcases, please power up the Device.",
                "MTP Compliance Tool", System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);

            EXIT_FAIL:
                return fRetVal;
        }

        /// <summary>
        /// Changes a settable device property if possible, resets the device, checks that the
        /// session was closed, reopens it, and checks that the property kept its changed value.
        /// Returns 0 on pass.
        /// </summary>
        private int ResetDeviceFuncTest() {
            int iRetVal = FAIL;
            uint[] auStorageIDs = null;
            object oOldValue = null;
            object oDefaultValue = null;
            object oAlteredValue = null;
            object oRefetchedValue = null;
            bool fChanged = true;
            MTP_DATATYPE sValueType = MTP_DATATYPE.MTP_DATATYPE_UNDEFINED;
            this.m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            MTP_DEVICEPROPCODE sPropCode = MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_UNDEFINED;

            // A device with no settable property is a pass.
            if (false == GetAPropertyWithSetAttrib(out sPropCode)) {
                Shell.Log(0,
                    "\nNo property with SET Attribute is supported by this device. Test is abandoned.");
                iRetVal = 0;
                goto EXIT_FAIL;
            } else {
                // DateTime changes on its own, so comparing its value after the reset would be
                // unreliable. The comparison is switched off.
                if (MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_DATETIME == sPropCode) {
                    fChanged = false;
                }
                Shell.Log(0, "\nProperty " + sPropCode + " is Used for testing.");
            }
            // Some fine tuning before we go ahead with the tests. Get the default value and
            // also the current values. Then arrange to only SET the property to some different
            // value if the device supports it. Then get the device prop value and check whether
            // if it is # from the default. This confirms that the change has succeeded. That is
            // followed by a call to ResetDevice () and to make it interesting try to fetch a
            // DEVPROP_VALUE using GetDevicePropValue operation. The device is supposed to end
            // the session, but on the stack the connection is maintained and hence after a call
            // ResetDevice we will call GetStorageIDs operation and the device should return
            // operation not in session. Since the Property that we are testing is going to
            // be reset as a part of ResetDevice, verify whether the property is reset to default
            // after the call to the Reset, so that the based we provide in the message log
            // are fool proof and accurate.
            this.m_ResponseCode = this.GetCurrentValue(sPropCode, out oOldValue);

            // oOldValue is the current value and oDefaultValue the default. Both must be non-null
            // because Equals is called on them later.
            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode || null == oOldValue) {
                goto EXIT_FAIL;
            }

            // It is assumed that the Default value will be handled correctly by the device.
            // if it doesnt match the current property value, the device is supposed to throw an
            // error which we will address in the ResetDevicePropValue case.
            this.m_ResponseCode = this.GetDefaultValue(sPropCode, out oDefaultValue);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode || null == oDefaultValue) {
                goto EXIT_FAIL;
            }

            // Some of the properties need special settings. For eg: when we try to get the
            // the value of Format_code, we need to set the object handle in addition to the
            // setting the format code. We will provide that special handling later. For now
            // that cant be tested. So continue with the ones that we know can be handled.
            // set the FormatCode to Association type and the ObjectHandle to Root level and
            // see if that works. Else figure out some alternate way to do it.
            // Get the value type of the Property.
            this.m_ResponseCode = GetDataType(sPropCode, out sValueType);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }
            // Get the properties supported ranges, FORM value supported etc for devprop code.
            object[] pSupportedValues = null;
            this.m_ResponseCode = this.GetDeviceSupportedPropValues(sPropCode, out pSupportedValues);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode || null == pSupportedValues) {
                goto EXIT_FAIL;
            }
            // When the current value equals the default, the first supported value that differs is
            // set, so that a reset of the property would show. When it already differs, the
            // current value serves as the altered value.
            if (oOldValue.Equals(oDefaultValue)) {
                // Determine the settings that can be done. In FORM, we dont want to change and in
                // ENUM, we want to set na new value. List values are not touched now.
                // List values can be set using the new XMl interface that we have.
                for (int i = 0; i < pSupportedValues.Length; i++) {
                    if (pSupportedValues[i].Equals(oOldValue)) {
                        continue;
                    }
                    oAlteredValue = pSupportedValues[i];
                    break;
                }
                // With only one supported value nothing can be changed, so the retention check is
                // skipped.
                if (null == oAlteredValue) {
                    fChanged = false;
                } else {
                    Shell.Log(0, "\nThe setting of property " + sPropCode + " is changed to " +
                        oAlteredValue);

                    this.m_ResponseCode =
                        this.SetDevicePropValue(sPropCode, ref oAlteredValue);

                    if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                        goto EXIT_FAIL;
                    }
                }
            } else {
                // it is already modified and hence all fine.
                oAlteredValue = oOldValue;
            }
            this.m_ResponseCode = this.ResetDevice();

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }
            this.m_ResponseCode = GetStorageIDs(out auStorageIDs);

            // ResetDevice must close the session, so an OK reply from a session-bound operation is
            // a verification failure.
            if (CMTPConstCodes.MTP_RESPONSE_OK == m_ResponseCode) {
                Shell.Log(0,
                    "\nAfter ResetDevice Operation the device is supposed to close all the sessions. GetStorageIDs operaton requires a session to be opened. since GetStorageIDs succeeded, the verification failed.");
            } else {
                Shell.Log(0, "\nResetDevice Operation verification succeeded.");
                // Since GetStorageIDs failed as required, we need to do the inits of the session
                // again. further ahead level tests need the session to be in a proper state.
                // Else the following tests will start failing.
                m_ResponseCode = BeginSession(1);

                if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                    goto EXIT_FAIL;
                }
                // The property is read before restoring the old value, so the comparison below
                // sees the state just after the reset.
                if (fChanged) {
                    this.m_ResponseCode =
                        this.GetDevicePropValue(sPropCode, sValueType, out oRefetchedValue);

                    if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                        goto EXIT_FAIL;
                    }
                    // Reset the Value to how it was before we changed the values.
                    this.m_ResponseCode = this.SetDevicePropValue(sPropCode, ref oOldValue);

                    if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                        goto EXIT_FAIL;
                    }
                    // Now that the property setting is confirmed, verify the reset after that.
                    if (oRefetchedValue.Equals(oDefaultValue)) {
                        Shell.Log(0,
                            "\nResetDevice Operation has done Reset on the Property also.It is a failure on part of ResetDevice Operation");
                        goto EXIT_FAIL;
                    } else if (!oRefetchedValue.Equals(oAlteredValue)) {
                        Shell.Log(0,
                            "\nThe new setting of the property is not retained after reset operation.");
                    }
                }
                // The pass is recorded before the last GetStorageIDs. An OK reply there jumps to
                // the exit with the pass unchanged.
                iRetVal = 0;

                this.m_ResponseCode = GetStorageIDs(out auStorageIDs);

                if (CMTPConstCodes.MTP_RESPONSE_OK == m_ResponseCode) {
                    goto EXIT_FAIL;
                }
            }
            EXIT_FAIL:
                return iRetVal;
        }

        /// <summary>
        /// Sets a property to a non-default value, checks it with GET, and resets it with
        /// ResetDevicePropValue for that single code and then for all codes. After each reset, GET
        /// must return the default. Returns 0 on pass.
        /// </summary>
        private int ResetDevicePropValueFuncTest() {
            int iRetVal = FAIL;
            object oOldValue = null;
            object oDefaultValue = null;
            object oAlteredValue = null;
            object oRefetchedValue = null;
            bool fChanged = true;
            MTP_DATATYPE sValueType = MTP_DATATYPE.MTP_DATATYPE_UNDEFINED;
            MTP_DEVICEPROPCODE sPropCode = MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_UNDEFINED;
            this.m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;

            if (false == GetAPropertyWithSetAttrib(out sPropCode)) {
                Shell.Log(0,
                    "\nNo property with SET Attribute is supported by this device. Test is abandoned.");
                iRetVal = 0;
                goto EXIT_FAIL;
            } else {
                // DateTime keeps changing, so the value comparisons are switched off for it.
                if (MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_DATETIME == sPropCode) {
                    fChanged = false;
                }
                Shell.Log(0, "\nProperty " + sPropCode + " is Used for testing.");
            }
            // Some fine tuning before we go ahead with the tests. Get the default value and
            // also the current values. Then arrange to only SET the property to some different
            // value if the device supports it. Then get the device prop value and check whether
            // if it is # from the default. This confirms that the change has succeeded. That is
            // followed by a call to ResetDevice () and to make it interesting try to fetch a
            // DEVPROP_VALUE using GetDevicePropValue operation. The device is supposed to end
            // the session, but on the stack the connection is maintained and hence after a call
            // ResetDevice we will call GetStorageIDs operation and the device should return
            // operation not in session. Since the Property that we are testing is going to
            // be reset as a part of ResetDevice, verify whether the property is reset to default
            // after the call to the Reset, so that the based we provide in the message log
            // are fool proof and accurate.
            this.m_ResponseCode = this.GetCurrentValue(sPropCode, out oOldValue);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode || null == oOldValue) {
                goto EXIT_FAIL;
            }

            // It is assumed that the Default value will be handled correctly by the device.
            // if it doesnt match the current property value, the device is supposed to throw an
            // error which we will address in the ResetDevicePropValue case.
            this.m_ResponseCode = this.GetDefaultValue(sPropCode, out oDefaultValue);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode || null == oDefaultValue) {
                goto EXIT_FAIL;
            }

            // Some of the properties need special settings. For eg: when we try to get the
            // the value of Format_code, we need to set the object handle in addition to the
            // setting the format code. We will provide that special handling later. For now
            // that cant be tested. So continue with the ones that we know can be handled.
            // set the FormatCode to Association type and the ObjectHandle to Root level and
            // see if that works. Else figure out some alternate way to do it.
            // Get the value type of the Property.
            this.m_ResponseCode = GetDataType(sPropCode, out sValueType);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }
            // Get the properties supported ranges, FORM value supported etc for devprop code.
            object[] pSupportedValues = null;
            this.m_ResponseCode = this.GetDeviceSupportedPropValues(sPropCode, out pSupportedValues);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }
            // An empty list of supported values ends the test as FAIL, unlike a device with no
            // settable property.
            if (null == pSupportedValues || 0 == pSupportedValues.Length) {
                Shell.Log(0, "\nThere are no property values available for " + sPropCode +
                    " Test is abandoned.");
                goto EXIT_FAIL;
            }
            // SET is sent only when the current value equals the default. In that case the first
            // supported value that differs is used.
            if (oOldValue.Equals(oDefaultValue)) {
                // Determine the settings that can be done. In FORM, we dont want to change and in
                // ENUM, we want to set na new value. List values are not touched now.
                // List values can be set using the new XMl interface that we have.
                for (int i = 0; i < pSupportedValues.Length; i++) {
                    if (pSupportedValues[i].Equals(oOldValue)) {
                        continue;
                    }
                    oAlteredValue = pSupportedValues[i];
                    this.m_ResponseCode =
                        this.SetDevicePropValue(sPropCode, ref oAlteredValue);

                    if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                        goto EXIT_FAIL;
                    }
                    break;
                }
            } else {
                oAlteredValue = oOldValue;
            }
            // With no differing value available, all value comparisons are turned off, but the
            // operations still run.
            if (null == oAlteredValue) {
                Shell.Log(0, "\nOnly one supported value " + sPropCode +
                    " exists for the property " + oOldValue +
                    "Operation Verification is not done.");
                fChanged = false;
            }
            this.m_ResponseCode =
                this.GetDevicePropValue(sPropCode, sValueType, out oRefetchedValue);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }

            // The value read back must equal the value that was set, before any reset is tried.
            if (fChanged && false ==
                oRefetchedValue.Equals(oAlteredValue)) {
                Shell.Log(0,
                    "\nThe property value used in SET and value returned through GET operation did not match ");
                goto EXIT_FAIL;
            }
            Shell.Log(0, "\nTesting ResetDevicePropValue with specific property code.");
            this.m_ResponseCode = this.ResetDevicePropValue(sPropCode);
             
            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }
            this.m_ResponseCode =
                this.GetDevicePropValue(sPropCode, sValueType, out oRefetchedValue);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }
            if (fChanged) {
                // After a reset of the single property, GET must return the default read at the
                // start.
                if (false == oRefetchedValue.Equals(oDefaultValue)) {
                    Shell.Log(0,
                        "\nThe default property value and value returned through GET operation after the ResetDevicePropvalue call did not match ");
                    goto EXIT_FAIL;
                }
                Shell.Log(0, "\nVerification of ResetDevicePropValue() for Individual PropertyCode succeeded.");
            }
            Shell.Log(0, "\nResetDevicePropValue with specific property code succeeded.");
            Shell.Log(0, "\nTesting ResetDevicePropValue with property code as 0xFFFFFFFF(All Props).");
            // The old value is restored before the reset of all properties. Its response is
            // overwritten without being checked.
            this.m_ResponseCode = this.SetDevicePropValue(sPropCode, ref oOldValue);
            this.m_ResponseCode =
                 this.ResetDevicePropValue(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_ALL);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;    
            }
            this.m_ResponseCode =
                this.GetDevicePropValue(sPropCode, sValueType, out oRefetchedValue);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }
            if (fChanged) {
                // A reset of all properties must also bring this property back to its default.
                if (false == oRefetchedValue.Equals(oDefaultValue)) {
                    Shell.Log(0,
                        "\nThe default property value and value returned through GET operation after the ResetDevicePropvalue call did not match ");
                    goto EXIT_FAIL;
                }
                Shell.Log(0, "\nVerification of ResetDevicePropValue() for MTP_PROPERTYCODE_ALL succeeded.");
                // Reset the Value to how it was before we changed the values.
                this.m_ResponseCode = this.SetDevicePropValue(sPropCode, ref oOldValue);
            }
            Shell.Log(0, "\nResetDevicePropValue with property code as 0xFFFFFFFF(All Props) succeeded.");
            iRetVal = 0;
            
            EXIT_FAIL:
                return iRetVal;
        }

        /// <summary>
        /// Asks for self-test type 0, the device-specific test. The only pass condition is an OK
        /// response.
        /// </summary>
        private int SelfTestFuncTest() {
            int iRetVal = FAIL;
            this.m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            Shell.Log(0,
                "\nExecuting Device Specific Self test with self test type passed as 0 to SelftTest Operation");
            this.m_ResponseCode = this.SelfTest(0);

            if (CMTPConstCodes.MTP_RESPONSE_OK != m_ResponseCode) {
                goto EXIT_FAIL;
            }
            iRetVal = 0;
            EXIT_FAIL:
                return iRetVal;
        }
    }
}
