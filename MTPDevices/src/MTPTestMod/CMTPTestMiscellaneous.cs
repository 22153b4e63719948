/*
 * Runs three named MTP conformance checks against a device through the operations inherited from
 * CMTPOperations, and reports PASS (0) or FAIL (1). RunTestCase starts the device, confirms that
 * GetObjectInfo is usable, opens session 1 and reads the store IDs. It then dispatches on the
 * upper-cased test name to one of three checks: an object-convention walk that hands each
 * association to VerififyAssociation, a storage-info convention walk, or a thumbnail walk that
 * fetches each thumb, parses it with VerifyThumb and judges the parsed fields with ValidateThumb.
 * Every path past a successful BeginSession ends the session, and every path calls EndMTP before
 * returning. The result starts at FAIL and is set to PASS only where a branch completes or a case
 * is deliberately treated as passing.
 */
using System;

using MTPHelperLibrary;
using MtpLib;
using CSShell;


namespace MTPTestMod
{
    /// <summary>
    /// Test module whose checks log through the inherited Shell and call the inherited MTP
    /// operation wrappers; the shell is supplied through the only constructor.
    /// </summary>
    public class CMTPTestMiscellaneous: CMTPOperations
    {
        /// <summary>
        ///  log levels of CSShell.TestShell Log()
        /// </summary>
        const uint m_uShellLogLevel = 0;

        /// <summary>
        ///  Test Result Values
        /// </summary>
        const int PASS = 0;
        /// <summary>
        /// Results returned by ValidateThumb and RunTestCase; RunTestCase treats any non-zero
        /// ValidateThumb result as failure, so PASS must stay 0.
        /// </summary>
        const int FAIL = 1;

        /// <summary>
        ///  CMTPTestMiscellaneous constructor
        /// </summary>
        /// <param name="tShell">[in] parameter indicating the test shell</param>
        public CMTPTestMiscellaneous(TestShell tShell)
        {
            // Every Log call in this class goes through this shell at level m_uShellLogLevel,
            // which is 0.
            Shell = tShell;
        }

        /// <summary>
        /// This API verifies for the Association conventions as per MTP spec.
        /// </summary>
        /// <param name="Store">[in] storeID.</param>
        /// <param name="AssoHandle">[in] Handle of the association.</param>
        /// <param name="ObjInfo">[in] ObjectData of the association.</param>
        /// <returns></returns>
        private MTP_RESPONSECODE VerififyAssociation(uint Store, uint AssoHandle, IMtpObjectInfo ObjInfo)
        {
            uint uTotalObjects = 0;
            uint[] pArray = null;
            IMtpObjectInfo Info = null;
            MTP_RESPONSECODE RetCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
            // uint.MaxValue marks that no child has been read yet, so the first child only seeds
            // the comparison instead of being checked against a predecessor.
            uint uPrevSeqNo = uint.MaxValue;

            // The association's type comes from the caller's object info and selects the rule;
            // generic, album and ancillary-data associations, and any type not listed, get no
            // child checks and return OK.
            MTP_ASSOCIATIONTYPE eAssocType = ObjInfo.GetAssociationType();
            Shell.Log(m_uShellLogLevel, "\nAssociation type of this object is "+ eAssocType.ToString());
            switch (eAssocType)
            {
                case MTP_ASSOCIATIONTYPE.MTP_ASSOCIATION_GENERIC:
                    break;
                case MTP_ASSOCIATIONTYPE.MTP_ASSOCIATION_ALBUM:
                    break;
                case MTP_ASSOCIATIONTYPE.MTP_ASSOCIATION_TIMESEQUENCE:
                    // Lists the children directly under AssoHandle in this store, with the format
                    // argument 0; a failing enumeration code is returned unchanged.
                    RetCode = EnumObjectsOfSpecficAttrib(Store, 0, AssoHandle, out uTotalObjects, out pArray);
                    if (MTP_RESPONSECODE.MTP_RESPONSE_OK != RetCode)
                        goto END;
                    // An association with no children satisfies the rule: break leaves the switch
                    // and the method returns OK.
                    if (uTotalObjects == 0)
                    {
                        Shell.Log(m_uShellLogLevel, "\nNo objects exists under this association.");
                        break;
                    }
                    foreach (uint dwHandle in pArray)
                    {
                        // Child infos are read in enumeration order, and that order is the order
                        // the sequence numbers are checked in; a failed read returns its code.
                        RetCode = GetObjectInfo(dwHandle, out Info);
                        if (MTP_RESPONSECODE.MTP_RESPONSE_OK != RetCode)
                            goto END;
                        uint SeqNo = Info.GetSequenceNumber();
                        // Time-sequence children must have consecutive ascending sequence numbers:
                        // 5, 6, 7 passes, while 5, 7 fails at the second child with UNDEFINED.
                        if (uint.MaxValue != uPrevSeqNo)
                        {
                            if (SeqNo != uPrevSeqNo + 1)
                            {
                                Shell.Log(m_uShellLogLevel, "\nSequence Number convention is not as per Spec.");
                                RetCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                                goto END;
                            }
                            uPrevSeqNo = SeqNo;
                        }
                        else
                            uPrevSeqNo = SeqNo;
                        // The child's association description is only logged in this case, never
                        // checked.
                        uint DefPlayDelta = Info.GetAssociationDesc();
                        Shell.Log(m_uShellLogLevel, "\nDefaultPlaybackdelta  is"+ DefPlayDelta.ToString());
                    }
                    break;
                case MTP_ASSOCIATIONTYPE.MTP_ASSOCIATION_HORIZONTALPANORAMIC:
                    // Horizontal panoramic children follow the same ascending +1 rule as time
                    // sequences.
                    RetCode = EnumObjectsOfSpecficAttrib(Store, 0, AssoHandle, out uTotalObjects, out pArray);
                    if (MTP_RESPONSECODE.MTP_RESPONSE_OK != RetCode)
                        goto END;
                    if (uTotalObjects == 0)
                    {
                        Shell.Log(m_uShellLogLevel, "\nNo objects exists under this association.");
                        break;
                    }
                    foreach (uint dwHandle in pArray)
                    {
                        RetCode = GetObjectInfo(dwHandle, out Info);
                        if (MTP_RESPONSECODE.MTP_RESPONSE_OK != RetCode)
                            goto END;
                        uint SeqNo = Info.GetSequenceNumber();
                        if (uint.MaxValue != uPrevSeqNo)
                        {
                            if (SeqNo != uPrevSeqNo + 1)
                            {
                                Shell.Log(m_uShellLogLevel, "\nSequence Number convention is not as per Spec.");
                                RetCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                                goto END;
                            }
                            uPrevSeqNo = SeqNo;
                        }
                        else
                            uPrevSeqNo = SeqNo;

                        // Besides ascending sequence numbers, every child must carry an
                        // association description of 0; the first non-zero value fails the
                        // association.
                        uint AssocDescVal = Info.GetAssociationDesc();
                        if (0 != AssocDescVal)
                        {
                            Shell.Log(m_uShellLogLevel, "\nAs per Spec Association Desc field should be Zero. But in this association it is Non-Zero");
                            RetCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                            goto END;
                        }
                    }
                    break;
                case MTP_ASSOCIATIONTYPE.MTP_ASSOCIATION_VERTICALPANORAMIC:
                    RetCode = EnumObjectsOfSpecficAttrib(Store, 0, AssoHandle, out uTotalObjects, out pArray);
                    if (MTP_RESPONSECODE.MTP_RESPONSE_OK != RetCode)
                        goto END;
                    if (uTotalObjects == 0)
                    {
                        Shell.Log(m_uShellLogLevel, "\nNo objects exists under this association.");
                        break;
                    }
                    foreach (uint dwHandle in pArray)
                    {
                        RetCode = GetObjectInfo(dwHandle, out Info);
                        if (MTP_RESPONSECODE.MTP_RESPONSE_OK != RetCode)
                            goto END;
                        uint SeqNo = Info.GetSequenceNumber();
                        if (uint.MaxValue != uPrevSeqNo)
                        {
                            // Vertical panoramic children must count down by one instead: 9, 8, 7
                            // passes, while 9, 10 fails at the second child.
                            if (SeqNo != uPrevSeqNo - 1)
                            {
                                Shell.Log(m_uShellLogLevel, "\nSequence Number convention is not as per Spec.");
                                RetCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                                goto END;
                            }
                            uPrevSeqNo = SeqNo;
                        }
                        else
                            uPrevSeqNo = SeqNo;

                        uint AssocDescVal = Info.GetAssociationDesc();
                        if (0 != AssocDescVal)
                        {
                            Shell.Log(m_uShellLogLevel,"\nAs per Spec Association Desc field should be Zero. But in this association it is Non-Zero");
                            RetCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                            goto END;
                        }
                    }
                    break;
                case MTP_ASSOCIATIONTYPE.MTP_ASSOCIATION_2DPANORAMIC:
                    uint ImagesPerRow;
                    // nCount is the zero-based position of the current child; it starts at -1
                    // because it is incremented before use, so the first child is position 0.
                    int nCount = -1;
                    RetCode = EnumObjectsOfSpecficAttrib(Store, 0, AssoHandle, out uTotalObjects, out pArray);
                    if (MTP_RESPONSECODE.MTP_RESPONSE_OK != RetCode)
                        goto END;
                    if (uTotalObjects == 0)
                    {
                        Shell.Log(m_uShellLogLevel, "\nNo objects exists under this association.");
                        break;
                    }
                     // Images per row is read from the association's own description field, not
                     // from its children.
                     ImagesPerRow = ObjInfo.GetAssociationDesc();
                     Shell.Log(m_uShellLogLevel, "\nNumber of Images in Each Row is" + ImagesPerRow.ToString());

                    foreach (uint dwHandle in pArray)
                    {
                        nCount++;
                        RetCode = GetObjectInfo(dwHandle, out Info);
                        if (MTP_RESPONSECODE.MTP_RESPONSE_OK != RetCode)
                            goto END;
                        uint SeqNo = Info.GetSequenceNumber();
                        if (uint.MaxValue != uPrevSeqNo)
                        {
                            // Rows of no images cannot hold a second child.
                            if (0 == ImagesPerRow)
                            {
                                Shell.Log(m_uShellLogLevel,"\nNumber of Images in Each Row is zero.");
                                RetCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                                goto END;
                            }
                            // This modulo is reached only after the zero test above, so it cannot
                            // divide by zero. At each row start (position a multiple of
                            // ImagesPerRow) the expected predecessor moves back by twice the row
                            // length before the +1 check. Trace with 3 per row and a first child
                            // numbered 10: positions 1 and 2 must be 11 and 12; at position 3 the
                            // predecessor becomes 12 - 6 = 6, so the child must be 7, then 8 and
                            // 9.
                            if (0 == nCount % ImagesPerRow)
                            {
                                // Refuses to move back past zero, since the unsigned subtraction
                                // would otherwise wrap; with 3 per row, a predecessor below 6 at a
                                // row start fails here.
                                if ((ImagesPerRow * 2) > uPrevSeqNo)
                                {
                                    Shell.Log(m_uShellLogLevel,"\nToo many objects with improper Sequence numbers.");
                                    RetCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                                    goto END;
                                }
                                    uPrevSeqNo = uPrevSeqNo - (ImagesPerRow * 2);
                            }
                            if (SeqNo != uPrevSeqNo + 1)
                            {
                                Shell.Log(m_uShellLogLevel,"\nSequence Number convention is not as per Spec.");
                                RetCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;
                                goto END;
                            }
                            uPrevSeqNo = SeqNo;
                        }
                        else
                            uPrevSeqNo = SeqNo;
                    }
                    break;
                case MTP_ASSOCIATIONTYPE.MTP_ASSOCIATION_ANCILLARYDATA:
                    break;
            }
            // Every break out of the switch lands here, so unchecked types, empty associations and
            // associations whose children passed all report OK; failures skip this line by jumping
            // to END.
            RetCode = MTP_RESPONSECODE.MTP_RESPONSE_OK;
        END:
            return RetCode;
        }

        /// <summary>
        /// This API verifies the thumbs as per the MTP spec convention.
        /// </summary>
        /// <param name="Thumb">[in] THUMBDATA thumb structure containing thumb info.</param>
        /// <param name="uFormatCode">[in] Format code of the thumb.</param>
        /// <returns></returns>
        public int ValidateThumb(THUMBDATA Thumb, uint uFormatCode)
        {
            // Starts as FAIL and becomes PASS only if the chosen branch runs to its end; the first
            // failing check jumps to END, so later fields are not examined.
            int uTestResult = FAIL;

            // RunTestCase passes 1 for JPEG-family thumb formats, and those get the strict checks;
            // any other value, including the 2 it passes for TIFF-family thumbs, takes the
            // uncompressed branch.
            if (1 == uFormatCode)//Exif check
            {
                if (1 == Thumb.sEncodingType)
                {
                    Shell.Log(m_uShellLogLevel,"\nArithmetic-coding based image compression process followed. Not acceptable");
                    goto END;
                }
                Shell.Log(m_uShellLogLevel, "\nDCT-based image compression process followed");

                // The red-channel bits per pixel stand for the sample precision here; anything but
                // 8 fails.
                if (8 != Thumb.sBitsPerPixelR)
                {
                    Shell.Log(m_uShellLogLevel, "\n" + Thumb.sBitsPerPixelR.ToString() + "-bit samples within  each component used. Not acceptable");
                    goto END;
                }
                Shell.Log(m_uShellLogLevel, "\n8-bit samples within each component used.");

                if (1 == Thumb.sCompressionScheme)
                {
                    Shell.Log(m_uShellLogLevel, "\nBaseline sequential (non-progressive) process  is not used. Not acceptable");
                    goto END;
                }
                Shell.Log(m_uShellLogLevel, "\nBaseline sequential (non-progressive) process  is used.");

                // Both table counts must be exactly 2; a thumb with 2 AC tables and 1 DC table
                // fails.
                if ((2 != Thumb.sACTableCount) || (2 != Thumb.sDCTableCount))
                {
                    Shell.Log(m_uShellLogLevel, "\nHuffman coding with " + Thumb.sACTableCount.ToString() + " AC and " +
                        Thumb.sDCTableCount.ToString() + " DC tables is used. Not acceptable");
                    goto END;
                }
                Shell.Log(m_uShellLogLevel, "\nHuffman coding with 2 AC and 2 DC tables  is used.");

                // Exactly three colour components are required.
                if (3 != Thumb.sNumColorComponents)
                {
                    Shell.Log(m_uShellLogLevel,"\nNumber of color components is " + Thumb.sNumColorComponents.ToString());
                    goto END;
                }
                Shell.Log(m_uShellLogLevel, "\nNumber of color components is 3");

                // Only the horizontal/vertical sampling pairs (2,2) and (2,1) are accepted; (1,2)
                // fails here, unlike in the uncompressed branch.
                if ((2 == Thumb.sColorFormatHorz) && (2 == Thumb.sColorFormatVert))
                    Shell.Log(m_uShellLogLevel, "\n4:2:0 Format is supported");
                else if (((2 == Thumb.sColorFormatHorz) && (1 == Thumb.sColorFormatVert)))
                    Shell.Log(m_uShellLogLevel, "\n4:2:2 Format is supported");
                else {
                    Shell.Log(m_uShellLogLevel,"\nThe image is not of either 4:2:2 or 4:2:0 format");
                    goto END;  
                }

                // The size must be exactly 160 by 120; a 120 by 160 thumb fails.
                if ((160 == Thumb.iWidth) && (120 == Thumb.iHeight))
                    Shell.Log(m_uShellLogLevel, "\nThumb is of size 160 X 120");
                else
                {
                    Shell.Log(m_uShellLogLevel,"\nThumb is of size " + Thumb.iWidth.ToString() + " X " + Thumb.iHeight.ToString());
                    goto END;  
                }

                // The first else binds to the inner aspect-ratio test and the second to the
                // density-units test. With density units 0, the ratio must equal 4/3 under exact
                // float comparison; with any other units, the ratio is only reported as
                // unavailable and does not fail.
                if( 0 == Thumb.sDensityUnits )
                if ((4.0f/3.0f) == Thumb.fPar)
                    Shell.Log(m_uShellLogLevel, "\nPixel Aspect Ratio is 4/3");
                else
                {
                    Shell.Log(m_uShellLogLevel,"\nPixel Aspect Ratio is not 4/3");
                    goto END;  
                }
                else
                    Shell.Log(m_uShellLogLevel,"\nPixel Aspect Ratio is not available");
            }
            else//Uncompressed Check
            {
                // The uncompressed branch fails only on the compression scheme; every later field
                // is just logged.
                if( 1 != Thumb.sCompressionScheme )
                {
                    Shell.Log(m_uShellLogLevel, "\nThumb is not uncompressed. As per MTP spec, the thumbnail image shall have a Compression tag value = 1 (no compression) with the thumbnail image contained within IFD0.");
                    goto END;  
                }
                Shell.Log(m_uShellLogLevel, "\nThumb is uncompressed.");

                // A value of -1 in these fields is treated as not available and suppresses the log
                // line.
                if( -1 != Thumb.iWidth && -1 != Thumb.iHeight )
                    Shell.Log(m_uShellLogLevel, "\nImage WxH : " + Thumb.iWidth.ToString() + " X " + Thumb.iHeight.ToString());

                if( -1 != Thumb.sNumColorComponents )
                    Shell.Log(m_uShellLogLevel, "\nNumber of Color components: " + Thumb.sNumColorComponents.ToString());

                if( -1 != Thumb.sColorScheme  )
                    Shell.Log(m_uShellLogLevel, "\nPhotometric intrepretation value: " + Thumb.sColorScheme.ToString());


                // Sampling pairs other than (2,2), (2,1) and (1,2) are neither logged nor failed
                // here.
                if( (( 2 == Thumb.sColorFormatHorz ) && ( 2 == Thumb.sColorFormatVert )))
                     Shell.Log(m_uShellLogLevel, "\n4:2:0 Format is supported");
                else if( (2 == Thumb.sColorFormatHorz) && (1 == Thumb.sColorFormatVert) ||
                    (1 == Thumb.sColorFormatHorz) && (2 == Thumb.sColorFormatVert))
                     Shell.Log(m_uShellLogLevel, "\n4:2:2 Format is supported");  

                if( -1 != Thumb.sBitsPerPixelR )
                    Shell.Log(m_uShellLogLevel, "\n" + Thumb.sBitsPerPixelR.ToString() + "-bit samples within  each component used.");
            }
            // Reached only when no check jumped to END.
            uTestResult = PASS;
        END:
            return uTestResult;
        }

        /// <summary>
        ///  executes a particular test case
        /// </summary>
        /// <param name="szDeviceFileName">[in] device file name to be tested</param>
        /// <param name="szTestName">[in] test case name to be run</param>
        /// <returns></returns>
        public int RunTestCase(string szDeviceFileName, string szTestName)
        {
            IMtpObjectInfo Info = null;
            // Stays FAIL unless a branch explicitly sets PASS; the labels at the bottom return
            // whatever value it holds.
            int uTestResult = FAIL;
            uint dwHandleCount = 0;
            uint uThumbSize = 0;
            uint[] pdwAllStores = null;
            uint[] pdwHandles = null;
            MTP_FORMATCODE[] pFormats = null;
            IMtpStorageInfo pStorageInfo = null;
            // All three tests require GetObjectInfo to be usable, even though only the object and
            // thumbnail tests call it.
            MTP_OPCODE Operation = MTP_OPCODE.MTP_OPCODE_GETOBJECTINFO;

            MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.MTP_RESPONSE_UNDEFINED;

            // A device that cannot be started goes straight to END, which still calls EndMTP.
            if (false == StartMTPDevice(szDeviceFileName))
                goto END;

            // check if getobjectinfo is supported
            ResponseCode = IsOperationSupported(Operation);

            // INVALID_PARAMETER from the probe is read as not supported: the run fails if the
            // operation is mandatory and passes untested otherwise. Any other non-OK code fails
            // the run.
            if (MTP_RESPONSECODE.MTP_RESPONSE_INVALID_PARAMETER == ResponseCode)
            {
               if(IsMandatoryOperation(Operation))
                    Shell.Log(m_uShellLogLevel,"\n" + Operation.ToString() + " is not supported on this device. Object convention test is not done");
               else
               {
                   uTestResult = PASS;
                   Shell.Log(m_uShellLogLevel, "\n" + Operation.ToString() + " is not supported on this device. Object convention test is not done");
               }
               goto END;
            }
            else if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                Shell.Log(m_uShellLogLevel,"\nObject convention test is abandoned.");
                goto END;
            }
            Shell.Log(m_uShellLogLevel, "\n" + Operation.ToString() + " is supported on this device. Object convention test can be done");

            // Opens session 1; on failure ENDMTP skips EndSession, since no session was opened.
            ResponseCode = BeginSession(1);
            if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                goto ENDMTP;

            ResponseCode = GetStorageIDs(out pdwAllStores);
            if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
            {
                uTestResult = FAIL;
                goto ENDSESSION;
            }
            // A null or empty store list fails the run for every test name.
            if ((pdwAllStores == null) || (0 == pdwAllStores.Length))
            {
                Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
                uTestResult = FAIL;
                goto ENDSESSION;
            }
            // Test names match without regard to case; an unknown name falls to default and fails.
            switch (szTestName.ToUpper())
            {
                case "MTPOBJECTCONVENTIONMISC":
                    {
                        foreach (uint dwStoreID in pdwAllStores)
                        {
                            // Fetches the store's handles with both filter arguments 0; a failing
                            // code ends the run with FAIL.
                            ResponseCode = GetObjectHandles(dwStoreID, 0, 0, out dwHandleCount, out pdwHandles);
                            if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                goto ENDSESSION;
                            // An empty store ends the whole run with PASS, so stores later in the
                            // list are not visited.
                            if (dwHandleCount == 0)
                            {
                                Shell.Log(m_uShellLogLevel,"\nTest is abandoned. No Objects are present in the store " + dwStoreID.ToString());
                                uTestResult = PASS;
                                goto ENDSESSION;
                            }
                            foreach (uint dwHandle in pdwHandles)
                            {
                                uint dwParentHandle = 0;
                                ResponseCode = GetObjectInfo(dwHandle, out Info);
                                if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                    goto ENDSESSION;
                                bool bFoundInParent = false;
                                MTP_ASSOCIATIONTYPE eAssocType = Info.GetAssociationType();
                                // An association is checked against its type's child rules; any
                                // other object must appear among the children of its own parent.
                                if( eAssocType != MTP_ASSOCIATIONTYPE.MTP_ASSOCIATION_UNDEFINED )
                                {
                                    Shell.Log(m_uShellLogLevel,"\nThis is an association.");
                                    ResponseCode = VerififyAssociation(dwStoreID, dwHandle, Info);
                                    if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                        goto ENDSESSION;
                                }
                                else
                                {
                                    MTP_FORMATCODE FormatCode = Info.GetFormatCode();
                                    Shell.Log(m_uShellLogLevel,"\nFormat code of this object is " + FormatCode.ToString());

                                    FormatCode = Info.GetThumbFormat();
                                    Shell.Log(m_uShellLogLevel,"\nThumb Format of this object is " + FormatCode.ToString());

                                    //Check with parent handle
                                    dwParentHandle = Info.GetParentHandle();
                                    // Reassigning pdwHandles and dwHandleCount does not disturb
                                    // the enclosing foreach, which keeps iterating the array it
                                    // started with. An empty parent listing ends the run with
                                    // FAIL.
                                    ResponseCode = EnumObjectsOfSpecficAttrib(dwStoreID, 0, dwParentHandle, out dwHandleCount,
                                        out pdwHandles);
                                    if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK || 0 == dwHandleCount)
                                        goto ENDSESSION;
                                    foreach (uint dwChild in pdwHandles)
                                        if (dwHandle == dwChild)
                                        {
                                            bFoundInParent = true;
                                            break;
                                        }
                                    // An object missing from its parent's listing fails the run.
                                    if (!bFoundInParent)
                                    {
                                        Shell.Log(m_uShellLogLevel,"\nParent handle doesn't contain the object of which the Object info is retrieved");
                                        goto ENDSESSION;
                                    }
                                }
                            }
                        }
                        // Reached only when every object in every store passed; break then falls
                        // through to ENDSESSION.
                        uTestResult = PASS;
                        uTestResult = PASS;
                        break;
                    }
                case "MTPSTORAGECONVENTIONMISCTEST":
                    {
                        foreach (uint dwStoreID in pdwAllStores)
                        {
                            // Splits the storage ID into its upper 16 bits (physical) and lower 16
                            // bits (logical): 0x00010002 gives 0x00010000 and 0x0002.
                            uint dwPhysicalID = dwStoreID & 0xFFFF0000;
                            uint dwLogicalID = dwStoreID & 0x0000FFFF;
                            // A zero physical part aborts with FAIL; a zero logical part with a
                            // non-zero physical part is only logged.
                            if (0 < dwPhysicalID)
                            {
                                if (0 == dwLogicalID)
                                    Shell.Log(m_uShellLogLevel, "\nFound a store having no removable media inserted");
                            }
                            else
                            {
                                Shell.Log(m_uShellLogLevel, "\nPhisical Storage Id is Zero. Aborting the test case");
                                goto ENDSESSION;
                            }

                            // OK and OPERATION_NOT_SUPPORTED are both tolerated; any other code
                            // from GetNumObjects fails the run.
                            ResponseCode = GetNumObjects(dwStoreID, 0, out dwHandleCount);
                            if ((MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED != ResponseCode) &&
                                 (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode))
                            {
                                Shell.Log(m_uShellLogLevel, "\nThe store is actually not available. But the device reports a Logical ID which is against PTP storage convention.");
                                goto ENDSESSION;
                            }
                            ResponseCode = GetStorageInfo(dwStoreID, out pStorageInfo, false);
                            // Both branches end the run with FAIL for any non-OK code; the first
                            // only gives a specific message for an unavailable store that still
                            // reports a non-zero logical ID.
                            if ((ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_KSTORENOTAVAILABLE) && (0 != dwLogicalID))
                            {
                                Shell.Log(m_uShellLogLevel,"\nGetStorageInfo failed with response code " + ResponseCode.ToString() + " for a store with logical ID is non-zero");
                                goto ENDSESSION;
                            }
                            else if (MTP_RESPONSECODE.MTP_RESPONSE_OK != ResponseCode)
                            {
                                Shell.Log(m_uShellLogLevel, "\nGetStorageInfo failed with response code " + ResponseCode.ToString());
                                goto ENDSESSION;
                            }

                            // The returned dataset must carry the same storage ID that was
                            // requested.
                            if (dwStoreID != pStorageInfo.GetStorageId())
                            {
                                Shell.Log(m_uShellLogLevel,"\nStoreID got from the StorageInfo DataSet and StorageID used in GetStorageInfo API did not match");
                                goto ENDSESSION;
                            }

                            MTP_STORAGETYPE StorageType = pStorageInfo.GetStorageType();
                            Shell.Log(m_uShellLogLevel,"\nStorage Type is " + StorageType.ToString());

                            MTP_FILESYSTEMTYPE FileSystemTp = pStorageInfo.GetFileSystemType();
                            Shell.Log(m_uShellLogLevel,"\nFilesystem Type is " + FileSystemTp.ToString());

                            if (MTP_FILESYSTEMTYPE.MTP_FILESYSTEM_GENERICHIERARCHICAL == FileSystemTp)
                                Shell.Log(m_uShellLogLevel,"\nThis device supports hierarchical system.");
                            MTP_STORAGEACCESSCAPABILITY AccessCapability = pStorageInfo.GetAccessCapability();
                            Shell.Log(m_uShellLogLevel,"\nAccess Capability Type is " + AccessCapability.ToString());

                            // A read-write capability combined with a fixed or removable ROM
                            // storage type fails.
                            if (AccessCapability == MTP_STORAGEACCESSCAPABILITY.MTP_STORAGEACCESSCAPABILITY_READWRITE)
                                if ((MTP_STORAGETYPE.MTP_STORAGETYPE_FIXEDROM == StorageType) ||
                                     (MTP_STORAGETYPE.MTP_STORAGETYPE_REMOVABLEROM == StorageType))
                                {
                                    Shell.Log(m_uShellLogLevel, "\nStorageType is " + StorageType.ToString() + " . Nut it supports " + AccessCapability.ToString());
                                    goto ENDSESSION;
                                }

                            ulong FreeSpace = pStorageInfo.GetFreeSpaceInBytes();
                            uint FreeSpaceObj = pStorageInfo.GetFreeSpaceInObjects();
                            // Fails only when both free-space values equal 0xFFFFFFFF; when at
                            // least one is valid, each value other than 0xFFFFFFFF is logged.
                            if (0xFFFFFFFF == FreeSpace && 0xFFFFFFFF == FreeSpaceObj)
                            {
                                Shell.Log(m_uShellLogLevel,"\nThis device reports both ulFreeSpaceInBytes and uFreeSpaceInobjects as 0xFFFFFFFF. Atleast one should hold the valid values.");
                                goto ENDSESSION;
                            }
                            else
                            {
                                Shell.Log(m_uShellLogLevel, "\nMaximum capacity of store " + dwStoreID.ToString("X") + " is " +
                                    pStorageInfo.GetMaxCapacity().ToString()+ " bytes");
                                if (0xFFFFFFFF != FreeSpaceObj)
                                    Shell.Log(m_uShellLogLevel, "\nFree space in objects is " + FreeSpaceObj.ToString());
                                if (0xFFFFFFFF != FreeSpace)
                                    Shell.Log(m_uShellLogLevel,"\nFree space in bytes is " + FreeSpace.ToString());
                            }

                            // Label and description are logged only when present and never affect
                            // the result.
                            string pStorageLabel = pStorageInfo.GetStorageLabel();
                            if (null != pStorageLabel)
                                Shell.Log(m_uShellLogLevel,"\nStorage Label is " + pStorageLabel);

                            string pStorageDesc = pStorageInfo.GetStorageDesc();
                            if (null != pStorageDesc)
                                Shell.Log(m_uShellLogLevel,"\nStorage Desc is " + pStorageDesc);
                        }
                        // Every store passed all checks.
                        uTestResult = PASS;
                        goto ENDSESSION;
                    }
                case "MTPTHUMBVERIFICATIONTEST":
                    {
                        // The device's supported formats drive the thumbnail test; a failed
                        // listing or an empty list fails the run.
                        ResponseCode = EnumerateObjectFormats(out pFormats);
                        if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                        {
                            uTestResult = FAIL;
                            goto ENDSESSION;
                        }
                        if ((pFormats == null) || (0 == pFormats.Length))
                        {
                            Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
                            uTestResult = FAIL;
                            goto ENDSESSION;
                        }

                        // Only formats from 0x3800 to 0x3FFF pass this filter, because all bits of
                        // 0x3800 must be set and the value must not exceed 16383 (0x3FFF). For
                        // example, 0x3801 qualifies while 0x3000 and 0x4000 do not. Each
                        // qualifying format is tested in every store.
                        foreach (uint dwStoreID in pdwAllStores)
                            foreach (MTP_FORMATCODE CurFormat in pFormats)
                                if ((0x3800 == ((int)CurFormat & 0x3800)) &&
                                    16383 >= (uint)CurFormat)
                                {
                                    Shell.Log(m_uShellLogLevel, "\nChecking the thumbnail generation convention for the image format " + CurFormat.ToString());
                                    // An earlier format's PASS does not stand for this one.
                                    uTestResult = FAIL;

                                    // Lists the objects of this format in the store, with the
                                    // parent argument 0.
                                    ResponseCode = EnumObjectsOfSpecficAttrib(dwStoreID, CurFormat, 0, out dwHandleCount, out pdwHandles);
                                    if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                    {
                                        uTestResult = FAIL;
                                        Shell.Log(m_uShellLogLevel, "\nGet Object Handles failed and Responsecode returned :" + ResponseCode.ToString());
                                        goto ENDSESSION;
                                    }

                                    // With no existing object, CaptureObject is asked (last
                                    // argument 2) to create one. A capture failure skips this
                                    // format, but a capture that still leaves no object of this
                                    // format fails the run.
                                    if (0 == dwHandleCount)
                                    {

                                        ResponseCode = CaptureObject(dwStoreID, CurFormat, 2);
                                        if (ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                        {
                                            ResponseCode = EnumObjectsOfSpecficAttrib(dwStoreID, CurFormat, 0, out dwHandleCount, out pdwHandles);
                                            if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                                goto ENDSESSION;
                                        }
                                        else
                                        {
                                            Shell.Log(m_uShellLogLevel,"\nUnable to test GetThumb with Format: " + CurFormat.ToString());
                                            continue;
                                        }
                                        if (0 == dwHandleCount)
                                        {
                                            Shell.Log(m_uShellLogLevel, "\nUnable to test GetThumb with Format: " + CurFormat.ToString());
                                            goto ENDSESSION;
                                        }
                                    }

                                    foreach (uint dwHandle in pdwHandles)
                                    {
                                        // Nor does an earlier object's PASS stand for this one.
                                        uTestResult = FAIL;
                                        ResponseCode = GetObjectInfo(dwHandle, out Info);
                                        if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                            goto ENDSESSION;

                                        MTP_FORMATCODE eFormatCode = Info.GetFormatCode();
                                        MTP_FORMATCODE eThumbFormat = Info.GetThumbFormat();

                                        // Maps the thumb format to the code ValidateThumb expects:
                                        // 2 for the TIFF family and 1 for the JPEG family. Any
                                        // other thumb format skips this object.
                                        uint uThumbFormat = 0;
                                        if (MTP_FORMATCODE.MTP_FMT_TIFF == eThumbFormat || MTP_FORMATCODE.MTP_FMT_TIFFEP == eThumbFormat || MTP_FORMATCODE.MTP_FMT_TIFFIT == eThumbFormat)
                                            uThumbFormat = 2;
                                        else if (MTP_FORMATCODE.MTP_FMT_JFIF == eThumbFormat || MTP_FORMATCODE.MTP_FMT_JP2 == eThumbFormat || MTP_FORMATCODE.MTP_FMT_JPX == eThumbFormat || MTP_FORMATCODE.MTP_FMT_EXIF_JPEG == eThumbFormat)
                                            uThumbFormat = 1;
                                        else
                                        {
                                            Shell.Log(m_uShellLogLevel,"\n" + dwHandle.ToString() + " Object's thumbnail is not of either TIFF or JPEG type. Thumbnail convention verification can not be done");
                                            continue;
                                        }

                                        // The buffer is sized from the compressed thumb size in
                                        // the object info; an allocation failure ends the run.
                                        uint uThumbBufSize = Info.GetThumbCompressedSize();
                                        byte[] pThumbData = null;
                                        try
                                        {
                                            pThumbData = new byte[uThumbBufSize];
                                        }
                                        catch
                                        {
                                            Shell.Log(m_uShellLogLevel,"\nThumb buffer allocation failed.Can not proceed with thumb verfication test.");
                                            goto ENDSESSION;
                                        }

                                        // GetThumb reports the number of bytes it returned in
                                        // uThumbSize, which is the length VerifyThumb is given. An
                                        // object without a thumbnail is skipped, and any other
                                        // non-OK code fails the run.
                                        ResponseCode = GetThumb(dwHandle, ref pThumbData, uThumbBufSize, out uThumbSize);
                                        if (ResponseCode == MTP_RESPONSECODE.MTP_RESPONSE_NO_THUMBNAIL_PRESENT)
                                            continue;
                                        if (ResponseCode != MTP_RESPONSECODE.MTP_RESPONSE_OK)
                                            goto ENDSESSION;

                                        THUMBDATA ThumbData = null;
                                        try
                                        {
                                            ThumbData = new THUMBDATA();
                                        }
                                        catch
                                        {
                                            Shell.Log(m_uShellLogLevel,"\nTHUMBDATA allocation failed.Can not proceed with thumb verfication test.");
                                            uTestResult = FAIL;
                                            goto ENDSESSION;
                                        }

                                        // VerifyThumb parses the thumb bytes into ThumbData; a
                                        // thrown exception or a non-zero return fails the run
                                        // before ValidateThumb sees the fields.
                                        int iRet = -1;
                                        try
                                        {
                                            iRet = VerifyThumb(pThumbData, uThumbSize, uThumbFormat, ref ThumbData);
                                        }
                                        catch
                                        {
                                            Shell.Log(m_uShellLogLevel, "\nThumb verification failed.");
                                            uTestResult = FAIL;
                                            goto ENDSESSION;
                                        }
                                        if (0 != iRet)
                                        {
                                            Shell.Log(m_uShellLogLevel, "\nThumb verification failed.");
                                            uTestResult = FAIL;
                                            goto ENDSESSION;
                                        }
                                        // ValidateThumb applies the convention checks to the
                                        // parsed fields; its FAIL (1) ends the run.
                                        iRet = ValidateThumb(ThumbData, uThumbFormat);
                                        if (0 != iRet )
                                        {
                                            Shell.Log(m_uShellLogLevel, "\nThumb verification failed.");
                                            uTestResult = FAIL;
                                            goto ENDSESSION;
                                        }
                                        uTestResult = PASS;
                                    }
                                }
                        // Reached after all stores and formats are done, including formats skipped
                        // after a capture failure and objects skipped for lacking a thumbnail; the
                        // run then reports PASS.
                        Shell.Log(m_uShellLogLevel,"\nGetThumb operation succeeded for all objects, all supported image formats and for all storeIDs");
                        uTestResult = PASS;
                        goto ENDSESSION;
                    }
                default:
                    {
                        // An unrecognised test name still passes through EndSession and EndMTP
                        // with FAIL.
                        Shell.Log(m_uShellLogLevel, "\nThe mentioned Miscellaneous Test is not supported" + szTestName);
                        uTestResult = FAIL;
                        goto ENDSESSION;
                    }
            }

        // Closes the session opened by BeginSession; every path past a successful BeginSession
        // arrives here.
        ENDSESSION:
            EndSession();

        // Both labels share the device shutdown, so EndMTP runs on every path out of the method.
        ENDMTP:
        END:
            EndMTP();
            return uTestResult;
        }
    }
}
