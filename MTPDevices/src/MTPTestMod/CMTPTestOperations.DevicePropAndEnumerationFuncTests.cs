using System;
using System.Windows.Forms;
using CSShell;
using MTPHelperLibrary;
using MtpLib;

namespace MTPTestMod
{
    public partial class CMTPTestOperations:CMTPOperations
    {
        /// <summary>
        /// Get the IDs of the store(s) on this device.
        /// Format all the stores
        /// Get Number of objects
        /// All objects are deleted and
        /// Number of objects returned is verified
        /// </summary>
        /// <returns> 1 if Store ID is not available or FormSore Failed. else 0</returns>
        private int FormatStoreFuncTest()
        {
            Int32 nRetVal = 1;
            UInt32 ObjectCount = 0;
            UInt32[] StoreIds = null;
            IMtpStorageInfo StorageInfo = null;

            // m_ResponseCode is a shared member; it is preset to a general error so a caller that
            // reads it after an early return does not see a stale OK.
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_GENERAL_ERROR;

            /* Get all store IDs in this device.see method definition in parent class */
            m_ResponseCode = GetStorageIDs(out StoreIds);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return nRetVal;
            }
            else if ((StoreIds == null) || (StoreIds.Length == 0))
            {
                Shell.Log(0, "\nThere are no stores available on this device.Test is abandoned.");
                return nRetVal;
            }

            Shell.Log(0, "\nTesting FormatStore with specific filesystem type started.");
            /* For all store Ids, format the store.*/
            foreach (UInt32 uStorageID in StoreIds)
            {
                m_ResponseCode = GetStorageInfo(uStorageID,out StorageInfo,false);
                // Read-only stores cannot be formatted, so they are skipped rather than failing
                // the test. If every store is read-only, nRetVal stays 1 and the closing check
                // logs that no store was available.
                if(MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_READ_ONLY == m_ResponseCode)
                    continue;
                else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0,"\nGetStorageInfo failed with response code "+m_ResponseCode);
                    return nRetVal;
                }

                // Only the first writable store is formatted with its own filesystem type; the
                // loop breaks after one success, so the remaining stores are never touched in this
                // pass.
                m_ResponseCode = FormatStore(uStorageID,StorageInfo.GetFileSystemType());
                // A device that rejects an explicit filesystem type counts as a pass here, and
                // nRetVal is set to 0 before breaking so the undefined-type pass below still runs.
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
                {
                    nRetVal = 0;
                    Shell.Log(0, "\nParameter FileSystemFormat is not supported");
                    break;
                }
                else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nFormatStore failed with response code "+m_ResponseCode);   
                    return nRetVal;
                }

                // Retrieve the list of ObjectHandles in this device to verify FormatStore Operation.
                m_ResponseCode = GetNonAssociationNumObjects(uStorageID, out ObjectCount);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    return nRetVal;
                if (ObjectCount > 0)
                {
                    Shell.Log(0, "\nFormat store Failed: Objects present after formatting store.");
                    return nRetVal;
                }

                Shell.Log(0, "\nStore with ID " + uStorageID.ToString()+" is formatted as per the format "+StorageInfo.GetFileSystemType()+" successfully.");
                nRetVal = 0;
                break;
            }

            // A store formatted in the first pass may be formatted again here, because this loop
            // restarts from the first store ID.
            nRetVal = 1;
            Shell.Log(0, "\nTesting FormatStore with filesystem type as 0x0000 started.");
            /* For all store Ids, format the store.*/
            foreach (UInt32 uStorageID in StoreIds)
            {
                m_ResponseCode = GetStorageInfo(uStorageID, out StorageInfo, false);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_READ_ONLY == m_ResponseCode)
                    continue;
                else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nGetStorageInfo failed with response code " + m_ResponseCode);
                    return nRetVal;
                }

                // The second pass formats with an undefined filesystem type, which leaves the
                // choice of filesystem to the device. Unlike the first pass,
                // PARAMETER_NOT_SUPPORTED is not tolerated here.
                m_ResponseCode = FormatStore(uStorageID, MTP_FILESYSTEMTYPE.MTP_FILESYSTEMTYPE_UNDEFINED);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nFormatStore failed with response code " + m_ResponseCode);
                    return nRetVal;
                }

                // Retrieve the list of ObjectHandles in this device to verify FormatStore Operation.
                m_ResponseCode = GetNonAssociationNumObjects(uStorageID, out ObjectCount);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    return nRetVal;
                if (ObjectCount > 0)
                {
                    Shell.Log(0, "\nFormat store Failed: Objects present after formatting store.");
                    return nRetVal;
                }

                Shell.Log(0, "\nStore with ID " + uStorageID.ToString() + " is formatted successfully.");
                nRetVal = 0;
                break;
            }
            
            // nRetVal is still 1 only when the second pass did not reach a formatted, empty store,
            // for example when every store returned STORE_READ_ONLY. A success in the second pass
            // has already set it to 0.
            if(1 == nRetVal)
                Shell.Log(0, "\nNo stores are available for formatting.");
            else
                nRetVal = 0;
         
            return nRetVal;
        }
        /// <summary>
        /// Find a property with get attribute.
        /// Verify values returned through MTPGetDevicePropDesc and MTPGetDevicePropValue operations
        /// </summary>
        /// <returns> 1 if property is not found or GetDevicePropDesc operation failed or verification is failed. else 0 </returns>
        private int GetDevicePropDescFuncTest()
        {
            /* Declarations and Initializations   */
            IMtpDevicePropDesc IDevPropOper = null;
            int nRetVal = 1;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_GENERAL_ERROR;
            MTP_DEVICEPROPCODE DevPropCode = MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_UNDEFINED;
            Object currentValue = null;
            Object DevicePropVal = null;
            MTP_DATATYPE DataType;

            /* Get a property with get attribute */
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK !=  GetAPropertyWithGetAttrib(out DevPropCode))
            {
                Shell.Log(0,"\nNo property with GET Attribute is supported by this device. Test is abandoned.");
                nRetVal = 0;
                goto Out;
            }

            Shell.Log(0,"\nProperty "+DevPropCode+" is Used for testing.");
            m_ResponseCode = GetDevicePropDesc(DevPropCode,out IDevPropOper);   /* MTPGetDevicePropDesc operation */
            
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK !=  m_ResponseCode)
                goto Out;

            // The data type comes from the descriptor so that GetDevicePropValue can decode the
            // raw value into the same CLR type as the descriptor's current value; otherwise Equals
            // would compare different types and fail.
            DataType = IDevPropOper.GetMtpDataType();                           /* Result Interface */
            currentValue = IDevPropOper.GetCurrentValue();                      /* Result Interface */
            m_ResponseCode = GetDevicePropValue(DevPropCode,DataType,out DevicePropVal); /* MTPGetDevicePropValue operation */
 
            if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK !=  m_ResponseCode)
            {
                Shell.Log(0,"\nGetDevicePropDesc test verification failed.");
                goto Out;
            }
            // Object.Equals on the boxed values compares both type and value, so the descriptor's
            // current value and the GET result must decode to the same CLR type to match.
            if(DevicePropVal.Equals(currentValue))
            {
                Shell.Log(0,"\nGetDevicePropDesc test verification succeeded.");
                nRetVal = 0 ;
            }
            else
            {
                Shell.Log(0,"\nThe property value returned through GET operation and the value got through GetDevicePropDesc did not match.");       
                Shell.Log(0,"\nGetDevicePropDesc test verification failed.");             
            }
            
            Out:
            return nRetVal;            
        }
 
        /// <summary>
        /// Get a Property with Get Attribute and verify its value.
        /// Otherwise, get a property with set attribute and
        ///            Determine what are the device supported values of this property
        ///            Do SET operation with each of the supported values
        ///            Call GET operation to verify the value returned by the device.
        /// </summary>
        /// <returns> 1 if get attrib property is not found or SetDevicePropValue operation failed or verification is failed. else 0</returns>
        private int GetDevicePropValueFuncTest()
        {
            /* Declarations and Initializations   */
            IMtpDevicePropDesc IDevPropOper = null;
            int nRetVal = 1;
            Object [] DevicePropValues = null;
            Object currentValue = null;
            Object defaultValue = null;
            Object DevicePropVal = null;
            MTP_DATATYPE DataType;
            bool bVerifyPropValues = true;
            MTP_DEVICEPROPCODE DevPropCode = MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_UNDEFINED;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_GENERAL_ERROR;

            // The supported-values list is capped at 10 entries, so no more than 10 SET/GET round
            // trips run for one property.
            UInt32 uMaxNumValues = 10;

            /* Get a property with set attribute */
            if(!GetAPropertyWithSetAttrib(out DevPropCode))
            {
                Shell.Log(0,"\nNo property with SET Attribute is supported by this device.");

                /* Get a property with get attribute to verify the operation*/
                m_ResponseCode = GetAPropertyWithGetAttrib(out DevPropCode);   
                if(m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                {
                    Shell.Log(0,"\nNo property with GET Attribute is supported by this device.");
                    nRetVal = 0;
                    goto Out;
                }
                else
                {
                    // In this fallback only the success of the GET is checked; the returned value
                    // is never compared with anything.
                    Shell.Log(0,"\n"+DevPropCode+" property with GET Attribute is used for testing. Verification is not done.");

                    /* MTPGetDevicePropValue Operation */
                    m_ResponseCode = GetDataType(DevPropCode, out DataType);
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK || DataType == MTP_DATATYPE.MTP_DATATYPE_UNDEFINED)
                        goto Out;
                    m_ResponseCode = GetDevicePropValue(DevPropCode,DataType,out DevicePropVal); 
                    if(m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                        goto Out;

                    nRetVal = 0;
                }
            }
            else
            {

                // The synchronization partner value is still set and read back, but it is never
                // compared, because the device may return it in a different form from the one that
                // was set.
                if (DevPropCode == MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_SYNCHRONIZATIONPARTNER)
                    bVerifyPropValues = false;

                Shell.Log(0,"\nProperty "+DevPropCode+" is Used for testing.");
                m_ResponseCode = GetDevicePropDesc(DevPropCode,out IDevPropOper);  /* MTPGetDevicePropDesc Operation */   
                if(m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)
                    goto Out;
            
                // The current and default values are fetched and null-checked but not used
                // afterwards; a failure here still aborts the test with a result of 1.
                m_ResponseCode = GetCurrentValue(DevPropCode,out currentValue);    /* Current Value interface */
                if(m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK ||  null == currentValue)
                    goto Out;

                m_ResponseCode = GetDefaultValue(DevPropCode,out defaultValue);   /* Result Interface */
                if(m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK ||  null == defaultValue)
                    goto Out;

                m_ResponseCode = GetDataType(DevPropCode,out DataType);           /* Result Interface */
                if(m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK ||  DataType == MTP_DATATYPE.MTP_DATATYPE_UNDEFINED)
                    goto Out;

                /* Array of Supported values for this property */
                m_ResponseCode = GetDeviceSupportedPropValues (DevPropCode,uMaxNumValues,out DevicePropValues);
                if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto Out;

                // An empty supported-values list fails this test with 1, while the same case in
                // SetDevPropValueFuncTest passes with 0 because its loop body never runs.
                if((null == DevicePropValues) || (0 == DevicePropValues.Length))
                {
                    Shell.Log(0,"\nThere are no property values available for "+DevPropCode+" Test is abandoned.");
                    goto Out;
                }

                DevicePropVal = null;
                for(int idx=0;idx < DevicePropValues.Length;idx++)  /* for all supported property values */
                {
                    /* MTPGetSetPropValue operation */
                    m_ResponseCode =  SetDevicePropValue(DevPropCode,ref DevicePropValues[idx]);
                    if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto Out;

                    // The property is left at the last supported value tried; the original current
                    // value is not restored afterwards.
                    m_ResponseCode = GetDevicePropValue(DevPropCode,DataType,out DevicePropVal); /* MTPGetGetPropValue operation */
                    if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto Out;

                    if(bVerifyPropValues)
                    {
                        if(!DevicePropVal.Equals(DevicePropValues[idx]))
                        {
                            Shell.Log(0,"\nThe property value returned through GET operation and value used in SET did not match ");
                            goto Out;
                        }
                    }
                }
                Shell.Log(0,"\nFor all the supported property values,GET operation succeeded.");
                nRetVal = 0;
            }
            
            Out:
            return nRetVal;
        }
        /// <summary>
        /// Find a property with set attribute.
        /// Determines its current value and default value.
        /// Determine what are the device supported values of this property
        /// Do SET operation with each of the supported values
        /// Call GET operation to verify the value returned by the device.
        /// </summary>
        /// <returns>Returns 1 if Setattrib property is not found or SetDevicePropValue operation failed or verification is failed. else 0 </returns>
        private int SetDevPropValueFuncTest()
        {
            int nRetVal = 1;
            Object [] DevicePropValues = null;
            Object currentValue = null;
            Object defaultValue = null;
            Object DevicePropVal = null;
            MTP_DATATYPE DataType;
            bool bVerifyPropValues = true;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_GENERAL_ERROR;
            MTP_DEVICEPROPCODE DevPropCode = MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_UNDEFINED;

            UInt32 uMaxNumValues = 10;

            /* Get a property with set attribute */
            if(!GetAPropertyWithSetAttrib(out DevPropCode))
            {
                Shell.Log(0,"\nNo property with SET Attribute is supported by this device. Test is abandoned.");
                nRetVal = 0;
                goto Out;
            }

            if (DevPropCode == MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_SYNCHRONIZATIONPARTNER)
                bVerifyPropValues = false;

            Shell.Log(0,"\nProperty "+DevPropCode+" is Used for testing.");

            m_ResponseCode = GetCurrentValue(DevPropCode,out currentValue);       /* Result Interface */
            if(m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK )
                goto Out;

            m_ResponseCode = GetDefaultValue(DevPropCode,out defaultValue);       /* Result Interface */
            if(m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK )
                goto Out;

            m_ResponseCode = GetDataType (DevPropCode,out DataType);              /* Result Interface */
            if(m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK )
                goto Out;

            m_ResponseCode = GetDeviceSupportedPropValues (DevPropCode, uMaxNumValues, out DevicePropValues);
            // An empty, non-null supported-values list skips the loop and reports success without
            // a single SET being done.
            if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK || DevicePropValues == null)
                goto Out;

            DevicePropVal = null;
            for(int idx=0;idx < DevicePropValues.Length;idx++)                      /* for all supported property values */
            {
                /* MTPGetSetPropValue Operation */
                m_ResponseCode = SetDevicePropValue(DevPropCode,ref DevicePropValues[idx]);
                if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto Out;

                /* MTPGetGetPropValue Operation */
                m_ResponseCode = GetDevicePropValue(DevPropCode,DataType,out DevicePropVal);
                if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto Out;

                if (bVerifyPropValues)
                {
                    if (!DevicePropVal.Equals(DevicePropValues[idx]))
                    {
                        Shell.Log(0, "\nThe property value used in SET and value returned through GET operation did not match ");
                        goto Out;
                    }
                }

            }
            Shell.Log(0,"\nFor all the supported property values, SET operation succeeded.");
            nRetVal = 0;
            Out:
            return nRetVal;
        }
        /// <summary>
        /// IDs of the store(s) are retrieved.
        /// The ObjectFormats supported is retrieved.
        /// The number of objects in the store With Supported format and zero format for all stores is obtained.
        /// ObjectHandles in the store with supported format and zero objectformat is obtained.
        /// Count of ObjectHandles and NumObjects are compared.
        /// Get number of objects returned for all supported formats and compare the count of objecthandles
        /// Retrieve value for all supported objectformats in a store using GetObjectHandles
        /// Get NumObjects for all supported objectformats in a store.
        /// Compare the count of ObjectHandles and NumObjects
        /// Repeat the above steps for all storeID values that are supported by the device.
        /// Check if Responder supports fFormat Code 0xFFFFFFFF
        /// If the responder supports, obtain the number of object for all the store IDs in the device for all the images supported by the device; validate the results
        /// Doing Functional Test for Parameter parenthandle in 
        ///     MPGetObjectHandles operation
        ///     MTPGetNumObjects operation
        /// Retrieve the objectHandles returned for single StoreID,SingleObjectFormat and zero Format code and Parent is zero
        /// Using each ObjecHandles as parent retrieve the associations by GetNumObjects operation 
        /// For the same storeid,objectFormat and parentValues, use getObjectHandles operation and validate the number of objects
        /// Using Parent as 0xFFFFFFFF also storeID,format as zero validate the number of objects by using GetNumObjects and GetObjectHandles
        /// </summary>
        /// <returns> nRetVal </returns>
        private int GetNumObjectsFuncTest() 
        {
            /* declartion and initialization */
            int nRetVal = 1;
            UInt32 uNumObjects = 0;
            UInt32 uNumTmpObjects = 0;
            UInt32[]  StoreIds =null;
            UInt32[] ObjectHandles = null;
            UInt32[] StorageIDs = null;
            UInt32[] ImageHandles = null;
            MTP_FORMATCODE[] ObjectFormats = null;

            /* Get all store IDs in this device.see method definition in parent class */
            m_ResponseCode = GetStorageIDs(out StoreIds);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return nRetVal;
            }
            else if((StoreIds == null) || (StoreIds.Length == 0))
            {
                Shell.Log(0,"\nThere are no stores available on this device.Test is abandoned.");
                return nRetVal;
            }

            /* Get All object formats supported by the database */
            m_ResponseCode = EnumerateObjectFormats(out ObjectFormats);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)                            
                goto Out;

            if((ObjectFormats == null) || (ObjectFormats.Length == 0))
            {
                Shell.Log(0,"\nThere are no object formats supported by this device.Test is abandoned.");
                goto Out;
            }

            /* Test NumObjects with 0x00000000 as format code (it indicates find all formats) */
            Shell.Log(0,"\nTest GetNumObjects with FormatCode as 0x00000000 started.");
            // Every store ID is checked with the all-formats code: the count from GetNumObjects
            // must equal the number of handles returned by GetObjectHandles for the same store.
            foreach(UInt32 uStorageID in StoreIds)
            {
                Shell.Log(0,"\nTesting GetNumObjects for objects from the store 0x"+uStorageID.ToString("X"));

                m_ResponseCode = GetNumObjects(uStorageID,MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS,out uNumObjects);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto Out;

                /* count the object handles in the store */
                m_ResponseCode = GetObjectHandles(uStorageID, MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS, out uNumTmpObjects);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto Out;

                /* Both object handles count and NumObjects count should match in the store for a given format.*/
                if(uNumTmpObjects != uNumObjects)
                {
                    Shell.Log(0,"\nNumber objects returned by GetNumObjects is different from that of GetObjectHandles");
                    goto Out;
                }
            }
            Shell.Log(0, "\nGetNumObject Test with formatcode as 0x00000000 and single StoreID value succeeded.");
            Shell.Log(0,"\nThis test succeeded for all supported uStorageIDs.");

            /* Test NumObjects with Specific Store and Specific FormatCode Properties*/
            Shell.Log(0, "\nTest GetNumObjects with Specific Store and Specific FormatCode started.");
            
            bool bFormatNotSupportDone = false;
            /* for all supported storeIDs */
            foreach (UInt32 uStorageID in StoreIds)
            {
                Shell.Log(0, "\nTesting GetNumObjects for objects from the store 0x" + uStorageID.ToString("X"));

                /* for all supported object formats */
                foreach (MTP_FORMATCODE FormatCode in ObjectFormats)
                {
                    Shell.Log(0, "\nTesting GetNumObjects for objects of Format " + FormatCode);
                    
                    m_ResponseCode = GetNumObjects(uStorageID, FormatCode, out uNumObjects);
                    // STORE_RESERVED is handled the same way as PARAMETER_NOT_SUPPORTED. Either
                    // one stops the whole per-format sweep over all stores, not only the current
                    // format, and it is not a failure.
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode ||
                        MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_RESERVED == m_ResponseCode)
                    {
                        Shell.Log(0, "\nDevice does not support 'Format code parameter' in GetNumObjects Operation");
                        bFormatNotSupportDone = true;
                        break;
                    }
                    else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto Out;

                    m_ResponseCode = GetObjectHandles(uStorageID, FormatCode, out uNumTmpObjects);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode ||
                        MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_RESERVED == m_ResponseCode)
                    {
                        Shell.Log(0, "\nDevice does not support 'Format code parameter' in GetObjectHandles Operation. Validation can not be done");
                        bFormatNotSupportDone = true; ;
                        break;
                    }
                    else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto Out;

                    if (uNumTmpObjects != uNumObjects)
                    {
                        Shell.Log(0, "\nNumber objects returned by GetNumObjects is different from that of GetObjectHandles");
                        goto Out;
                    }
                }
                // This break leaves the outer store loop as well, so once the device refuses one
                // filter, no further store is tried with it.
                if (bFormatNotSupportDone)
                    break;
            }
            if (!bFormatNotSupportDone)
            {
                Shell.Log(0, "\nGetNumObject Test with single storageID and single formatcode values succeeded.");
                Shell.Log(0, "\nThis test succeeded for all the StoreIds and supported object formatcodes.");
            }

            /* Test NumObjects with 0xFFFFFFFF as format code (it indicates find all formats) */
            Shell.Log(0,"\nTest GetNumObjects with FormatCode as 0xFFFFFFFF started.");
            
            /* Getting number of objects for all store IDs for 0xFFFFFFFF */
            bFormatNotSupportDone  = false;

            /* for all supported storeIDs */
            foreach(UInt32 uStorageID in StoreIds)
            {                   
                Shell.Log(0,"\nTesting GetNumObjects for objects from the store 0x"+uStorageID.ToString("X"));

                // Get number of objects
                m_ResponseCode = GetNumObjects(uStorageID,MTP_FORMATCODE.TE_MTP_FORMATCODE_ALL,out uNumObjects);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode ||
                    MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_RESERVED == m_ResponseCode)
                {
                    Shell.Log(0, "\nDevice does not support 'Format code parameter' in GetNumObjects Operation");
                    bFormatNotSupportDone = true;
                    break;
                }
                else if (MTP_RESPONSECODE.MTP_RESPONSECODE_FORMAT_NOT_SUPPORTED == m_ResponseCode)
                {
                    Shell.Log(0, "\nFormat code MTP_FORMATCODE_ALLIMAGES is not supported by GetNumObjects operation");
                    bFormatNotSupportDone = true;
                    break;
                }
                else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto Out;

                // Reterieve Handles
                StorageIDs = null;
                try
                {
                    // The one-element array is built inside a try block, but it is not passed to
                    // any of the calls that follow.
                    StorageIDs = new UInt32[1] { uStorageID };
                }
                catch (Exception innerException)
                {
                    Shell.Log(0, "\nMemory allocation for StoreId buffer failed. Cannot continue with GetNumObjects Functional test. Exception: " + innerException.Message);
                    goto Out;
                }


                m_ResponseCode = GetObjectHandles(uStorageID, MTP_FORMATCODE.TE_MTP_FORMATCODE_ALL, out uNumTmpObjects);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode ||
                    MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_RESERVED == m_ResponseCode)
                {
                    Shell.Log(0, "\nDevice does not support 'Format code parameter' in GetObjectHandles Operation. Validation can not be done");
                    bFormatNotSupportDone = true;
                    break;
                }
                else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto Out;

                /* Object count in the store should match for the given format.*/
                if (uNumTmpObjects != uNumObjects)
                {
                    Shell.Log(0, "\nNumber objects returned by GetNumObjects is different from that of GetObjectHandles");
                    goto Out;
                }

                // Check if 0 objects, enumerate image objects in store and verify number of image objects is zero
                if (uNumObjects == 0)
                {
                    m_ResponseCode = EnumerateImageObjects(uStorageID, out ImageHandles);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto Out;

                    if (ImageHandles != null && ImageHandles.Length != 0)
                    {
                        Shell.Log(0, "\nGetNumObjects with format code 0xFFFFFFFF reported " + uNumObjects + " Image objects. But the store has " + ImageHandles.Length + " images. GetNumObjects operation failed");
                        goto Out; 
                    }
                }
            }
            if(!bFormatNotSupportDone)
            {
                Shell.Log(0, "\nGetNumObject Test with formatcode as 0xFFFFFFFF and single StoreID value succeeded.");
                Shell.Log(0, "\nThis test succeeded for all supported object StoreIDs.");
            }

            /*Finding number of objects for all store IDs for 0xFFFFFFFF*/
            Shell.Log(0,"\nTest GetNumObjects with StoreID as 0xFFFFFFFF started.");
            // A storage ID of 0xFFFFFFFF asks for all stores at once; only the agreement between
            // the two counts is checked, not that it equals the sum of the per-store counts.
            m_ResponseCode = GetNumObjects(0XFFFFFFFF,MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS,out uNumObjects);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto Out;

            // count the object handles in the store
            m_ResponseCode = GetObjectHandles(0XFFFFFFFF, MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS, out uNumTmpObjects);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto Out;

            // Object count in the store should match for the given format.
            if(uNumTmpObjects != uNumObjects)
            {
                Shell.Log(0,"\nNumber objects returned by GetNumObjects is different from that of GetObjectHandles");
                goto Out;
            }

            Shell.Log(0,"\nGetNumObject Test with storageID as 0xFFFFFFFF succeeded.");
            
            // Functional Test for Parenthandle Association Objects -- Handles and NumObjects
            Shell.Log(0,"\nTest GetNumObjects with valid Parenthandle started.");
            
            bool bParentHandleNotSupported = false;
            foreach(UInt32 uStorageID in StoreIds)    /* for all supported storeIDs */
            {
                m_ResponseCode = EnumerateAssociationObjects(uStorageID, out ObjectHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto Out;

                // When the store has no associations, the whole per-parent section is skipped for
                // every remaining store, not just this one. Setting nRetVal to 0 here has no
                // lasting effect, because it is set back to 1 at Skip and to 0 only at the end.
                if((ObjectHandles == null) || (ObjectHandles.Length == 0))
                {
                    nRetVal = 0;
                    Shell.Log(0,"\nNo Associations are present. Unable to test GetNumObjects with Specific Parent handle");
                    goto Skip;
                }

                /* for all associations */
                foreach(UInt32 uParentHandle  in ObjectHandles)
                {
                    /* Check Number of objects in the device with NumObjects and parent */
                    m_ResponseCode = GetNumObjects(uStorageID,MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS,uParentHandle , out uNumObjects);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
                    {
                        Shell.Log(0, "\nDevice does not support 'Parent Handle parameter' in GetNumObjects Operation");
                        bParentHandleNotSupported = true;
                        break;
                    }
                    else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    {
                        Shell.Log(0, "\nGetNumObjects with Parent " + uParentHandle + "  failed.");
                        goto Out;
                    }

                    m_ResponseCode = GetObjectHandles(uStorageID,MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS,uParentHandle , out uNumTmpObjects, out ImageHandles);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
                    {
                        Shell.Log(0, "\nDevice does not support 'Parent Handle parameter' in GetObjectHandles Operation. Validation can not be done");
                        bParentHandleNotSupported = true;
                        break;
                    }
                    else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto Out;

                    /* Object count in the store should match for the given format.*/
                    if(uNumTmpObjects  !=  uNumObjects)
                    {
                        Shell.Log(0,"\nNumber objects returned by GetNumObjects is different from that of GetObjectHandles");
                        goto Out;
                    }
                }
                if (bParentHandleNotSupported)
                    break;
            }

            if(!bParentHandleNotSupported)
                Shell.Log(0,"\nGetNumObject Test with valid Parent Handle succeeded.");

            Skip:
            nRetVal = 1;
            Shell.Log(0,"\nTest GetNumObjects with Parenthandle as 0xFFFFFFFF started.");

            bParentHandleNotSupported = false;
            foreach(UInt32 uStorageID in StoreIds)   /* for all supported storeIDs */
            {
                /* Check Number of objects in the device with Num Objects and ParenHandle (0XFFFFFFFF) */
                m_ResponseCode = GetNumObjects (uStorageID, MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS, uint.MaxValue, out uNumObjects);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
                {
                    Shell.Log(0, "\nDevice does not support 'Parent Handle parameter' in GetNumObjects Operation");
                    bParentHandleNotSupported = true;
                    break;
                }
                else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto Out;

                m_ResponseCode = GetObjectHandles(uStorageID,MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS, uint.MaxValue  , out uNumTmpObjects, out ImageHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
                {
                    Shell.Log(0, "\nDevice does not support 'Parent Handle parameter' in GetObjectHandles Operation. Validation can not be done");
                    bParentHandleNotSupported = true;
                    break;
                }
                else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto Out;

                if(uNumTmpObjects != uNumObjects)
                {
                    Shell.Log(0,"\nNumber objects returned by GetNumObjects is different from that of GetObjectHandles");
                    goto Out;
                }                    
            }
            if(!bParentHandleNotSupported)
                Shell.Log(0,"\nGetNumObject Test with Parent Handle 0xFFFFFFFF succeeded.");
                
            // The result is 0 when every comparison that could be run matched; sections that the
            // device declined through a not-supported code do not count against it.
            nRetVal = 0;

            Out:
            return nRetVal;
        } 
        /// <summary>
        /// Retieve List of all StradeIDs in the device by GetStorageIDs method.
        /// Obtain all supported objectFormats and will be stored in objectFormat list.
        /// Retrieve number of objects in the store for single storeID and single objecFormat and zero as parent.
        /// obtain the count of object handles in the given storeID, format and parent(zero)
        /// Both GetNumObjects and getObjectHandles counts should match and test succeeds for supported objectFormats and StoreIDs
        /// Retrieve number of objects for zero storeID and zero objectFormat and parent.
        /// Repeat above steps for all all objectformat values for a storeid and all storeids
        /// Check if Responder supports fFormat Code 0xFFFFFFFF
        /// If the responder supports, obtain the number of object ressults is validated for all the store IDs in the device for all the images supported by the device
        /// Parent param tested for
        /// getObjectHandles operation
        /// GetNumObjects Operation
        /// obtain all the store IDs in the device.
        /// Use valid object handles by Enumer and validate GetNumObjects and getObjectHandles number of objects contain same count
        /// Repeat the above steps for Zero StoreID in GetNumObjects, getObjectHandles, zero ObjectFormat
        /// </summary>
        /// <returns> nRetVal </returns>
        private int GetObjectHandlesFuncTest() // GetObjectHandles
        {
            int nRetVal = 1;
            // The count is held in the shared member m_uNumObjects, so after this test it keeps
            // the last value that was read.
            m_uNumObjects = 0;
            UInt32 uNumHandles = 0;
            UInt32[] StoreIds = null;
            UInt32[] StorageIDs = null;
            UInt32[] ObjectHandles = null;
            UInt32[] ImageHandles = null;
            MTP_FORMATCODE[] ObjectFormats = null;
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_GENERAL_ERROR;
            // Get all store IDs in this device.see method definition in parent class
            m_ResponseCode = GetStorageIDs(out StoreIds);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
            {
                return nRetVal;
            }
            else if((StoreIds == null) || (StoreIds.Length == 0))
            {
                Shell.Log(0,"\nThere are no stores available on this device.Test is abandoned.");
                return nRetVal;
            }

            // Get All object formats supported by the database
            m_ResponseCode = EnumerateObjectFormats(out  ObjectFormats);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto Out;

            if((ObjectFormats == null) || (ObjectFormats.Length == 0))
            {
                Shell.Log(0,"\nThere are no object formats supported by this device.Test is abandoned.");
                goto Out;
            }

            // SingleStoreId and Multiple format code Test (0x00000000)
            Shell.Log(0,"\nTest GetObjectHandles with FormatCode as 0x00000000 started.");
            foreach(UInt32 uStorageID in StoreIds)
            {
                Shell.Log(0,"\nTesting GetObjectHandles for objects from the store 0x"+uStorageID.ToString("X"));

                // In this method the GetObjectHandles count is taken first and GetNumObjects is
                // used to check it, the reverse of GetNumObjectsFuncTest.
                m_ResponseCode = GetObjectHandles(uStorageID,MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS,out uNumHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto Out;

                m_ResponseCode = GetNumObjects(uStorageID, MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS, out m_uNumObjects);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto Out;

                // Both object handles count and NumObjects count should match in the store for a given format.
                if(uNumHandles != m_uNumObjects)
                {
                    Shell.Log(0,"\nNumber objects returned by GetObjectHandles is different from that of GetNumObjects");
                    goto Out;
                }
            }
            Shell.Log(0,"\nGetObjectHandles Test with formatcode as 0x00000000 and single StoreID value succeeded.");
            Shell.Log(0,"\nThis test succeeded for all supported object StoreIDs.");

            // Single StorageID and single format code Test
            Shell.Log(0,"\nTest GetObjectHandles with single StorageID and Single format started.");

            bool bFormatNotSupportDone = false;
            foreach(UInt32 uStorageID in StoreIds)    /* for all supported storeIDs */
            {
                Shell.Log(0,"\nTesting GetObjectHandles for objects from the store 0x"+uStorageID.ToString("X"));

                foreach(MTP_FORMATCODE FormatCode in ObjectFormats)  /* for all supported object formats */
                {
                    Shell.Log(0,"\nTesting GetObjectHandles for objects of Format "+FormatCode);

                    m_ResponseCode = GetObjectHandles(uStorageID,FormatCode,out uNumHandles);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode ||
                        MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_RESERVED == m_ResponseCode)
                    {
                        Shell.Log(0, "\nGetObjectHandles returned response code " + m_ResponseCode);
                        bFormatNotSupportDone = true;
                        break;
                    }
                    else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto Out;

                    m_ResponseCode = GetNumObjects(uStorageID, FormatCode, out m_uNumObjects);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode ||
                        MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_RESERVED == m_ResponseCode)
                    {
                        Shell.Log(0, "\nDevice does not support 'Format code parameter' in GetNumObjects Operation. Can not validate GetObjectHandles operation");
                        bFormatNotSupportDone = true;
                        break;
                    }
                    else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto Out;

                    if (uNumHandles != m_uNumObjects)
                    {
                        Shell.Log(0, "\nNumber objects returned by GetObjectHandles is different from that of GetNumObjects");
                        goto Out;
                    }
                }
                if (bFormatNotSupportDone)
                    break;
            }
            if(!bFormatNotSupportDone)
            {
                Shell.Log(0,"\nGetObjectHandles Test with single storageID and single formatcode values succeeded.");
                Shell.Log(0,"\nThis test succeeded for all the StoreIds and supported object formatcodes.");
            }


            //FormatCode 0xFFFFFFFF
            Shell.Log(0,"\nTest GetObjectHandles with FormatCode as 0xFFFFFFFF started.");
            bFormatNotSupportDone = false;
            foreach(UInt32 uStorageID in StoreIds)    /* for all supported storeIDs */
            {

                Shell.Log(0,"\nTesting GetObjectHandles for objects from the store 0x"+uStorageID.ToString("X"));

                m_ResponseCode = GetObjectHandles(uStorageID,MTP_FORMATCODE.TE_MTP_FORMATCODE_ALL,out uNumHandles);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode ||
                    MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_RESERVED == m_ResponseCode)
                {
                    Shell.Log(0, "\nDevice does not support 'Format code parameter' in GetObjectHandles Operation");
                    bFormatNotSupportDone = true;
                    break;
                }
                else if (MTP_RESPONSECODE.MTP_RESPONSECODE_FORMAT_NOT_SUPPORTED == m_ResponseCode)
                {
                    Shell.Log(0, "\nFormat code 0xFFFFFFFF(all Images) is not supported by GetObjectHandles Operation");
                    bFormatNotSupportDone = true;
                    break;
                }
                else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto Out;

                StorageIDs = null;
                try
                {
                    StorageIDs = new UInt32[1] { uStorageID };
                }
                catch (Exception innerException)
                {
                    Shell.Log(0, "\nMemory allocation for StoreId buffer failed. Cannot continue with GetObjectHandles Functional test. Exception: " + innerException.Message);
                    goto Out;
                }


                m_ResponseCode = GetNumObjects(uStorageID,MTP_FORMATCODE.TE_MTP_FORMATCODE_ALL,out m_uNumObjects);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode ||
                    MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_RESERVED == m_ResponseCode)
                {
                    Shell.Log(0, "\nDevice does not support 'Format code parameter' in GetNumObjects Operation. Validation can not be done");
                    bFormatNotSupportDone = true;
                    break;
                }
                else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                    goto Out;

                if(uNumHandles != m_uNumObjects)
                {
                    Shell.Log(0,"\nNumber objects returned by GetObjectHandles is different from that of GetNumObjects");
                    goto Out;
                }

                if(uNumHandles == 0)
                {
                    m_ResponseCode = EnumerateImageObjects(uStorageID, out ImageHandles);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto Out;

                    if(ImageHandles != null && ImageHandles.Length != 0)
                    {
                        Shell.Log(0,"\nGetObjectHandles with format code 0xFFFFFFFF reported "+uNumHandles+" Image objects. But the store has "+ImageHandles.Length+" images. GetObjectHandles operation failed");
                        goto Out; 
                    }
                }
            }
            if(!bFormatNotSupportDone)
                Shell.Log(0,"\nGetObjectHandles with FormatCode as 0xFFFFFFFF test succeeded.");

            Shell.Log(0,"\nTest GetObjectHandles with StorageID as 0xFFFFFFFF started.");
            m_ResponseCode = GetObjectHandles(0XFFFFFFFF,MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS,out uNumHandles);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto Out;

            m_ResponseCode = GetNumObjects(0XFFFFFFFF, MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS, out m_uNumObjects);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto Out;

            // A mismatch for the all-stores query is only logged: nRetVal stays 1, and the
            // parent-handle sections in the else branch are skipped entirely.
            if(uNumHandles != m_uNumObjects)
                Shell.Log(0,"\nNumber objects returned by GetObjectHandles is different from that of GetNumObjects");
            else
            {
                Shell.Log(0,"\nGetNumObject Test with storageID as 0xFFFFFFFF succeeded.");

                //Test For Specific ParentHandle 
                Shell.Log(0, "\nTest GetObjectHandles with valid Parenthandle started.");

                bool bParentHandleNotSupported = false;
                foreach(UInt32 uStorageID in StoreIds)    /* for all supported storeIDs */
                {
                    m_ResponseCode = EnumerateAssociationObjects(uStorageID, out ObjectHandles);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto Out;

                    if((ObjectHandles == null) || (ObjectHandles.Length == 0))
                    {
                        // The jump to Skip leaves the store loop, so stores after the first one
                        // without associations are not tested with specific parent handles.
                        Shell.Log(0,"\nThere are no associations, to continue with this testing.This sub testcase is skipped.");
                        goto Skip;
                    }

                    foreach(UInt32 uParentHandle  in ObjectHandles)    /* for all associations */
                    {
                        m_ResponseCode = GetObjectHandles (uStorageID, MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS, uParentHandle, out  uNumHandles,out ImageHandles);
                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
                        {
                            Shell.Log(0, "\nDevice does not support 'Parent Handle parameter' in GetObjectHandles Operation");
                            bParentHandleNotSupported = true;
                            break;
                        }
                        else if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        {
                            Shell.Log(0, "\nGetObjectHandles with Parent " + uParentHandle + " failed.");
                            goto Out;
                        }

                        m_ResponseCode = GetNumObjects(uStorageID, MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS, uParentHandle, out m_uNumObjects);
                        if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
                        {
                            Shell.Log(0, "\nDevice does not support 'Parent Handle parameter' in GetNumObjects Operation. Validation can not be done");
                            bParentHandleNotSupported = true;
                            break;
                        }
                        else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                            goto Out;

                        if(uNumHandles != m_uNumObjects)
                        {
                            Shell.Log(0,"\nNumber objects returned by GetObjectHandles is different from that of GetNumObjects");
                            goto Out;
                        }               
                    }
                    if(bParentHandleNotSupported)
                        break;
                }

                if(!bParentHandleNotSupported)
                    Shell.Log(0,"\nGetObjectHandles Test with valid Parent Handle succeeded.");

                // This label lies inside the else block, so the goto above stays within the same
                // block. Both the skipped path and the normal path go on to the 0xFFFFFFFF parent
                // test.
                Skip:
                Shell.Log(0, "\nTest GetObjectHandles with Parenthandle 0xFFFFFFFF started.");
                bParentHandleNotSupported  = false;
                foreach(UInt32 uStorageID in StoreIds)
                {
                    m_ResponseCode = GetObjectHandles (uStorageID, MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS, uint.MaxValue, out  uNumHandles, out ImageHandles);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
                    {
                        Shell.Log(0, "\nDevice does not support 'Parent Handle parameter' in GetObjectHandles Operation");
                        bParentHandleNotSupported = true;
                        break;
                    }
                    else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto Out;


                    m_ResponseCode = GetNumObjects(uStorageID, MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS, uint.MaxValue, out m_uNumObjects);
                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
                    {
                        Shell.Log(0, "\nDevice does not support 'Parent Handle parameter' in GetNumObjects Operation. Validation can not be done");
                        bParentHandleNotSupported = true;
                        break;
                    }
                    else if(MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                        goto Out;

                    if(uNumHandles != m_uNumObjects)
                    {
                        Shell.Log(0,"\nNumber objects returned by GetObjectHandles is different from that of GetNumObjects");
                        goto Out;
                    }                    
                }

                if(!bParentHandleNotSupported)
                    Shell.Log(0,"\nGetObjectHandles Test with Parent Handle as 0xFFFFFFFF succeeded.");

                // The result is only 0 when the all-stores counts matched and every comparison
                // after that either matched or was declined by the device.
                nRetVal = 0;
            }   

            Out:
            return nRetVal;
        } 
    }
}
