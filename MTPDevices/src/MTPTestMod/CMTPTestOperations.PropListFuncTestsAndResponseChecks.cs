/*++
Module Name:
    MTPTestOperatons.cs
Contents:
    This file contains functions that will test implemented response codes
--*/

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using CSShell;
using MtpLib;

namespace MTPTestMod
{
	public partial class CMTPTestOperations : MTPHelperLibrary.CMTPOperations
	{
        /***********************************************************************/
        // This function get an object property value with set attrib. Then gets
        // the object data type, property supported value. Then sets the value.
        // Gets the same property again, to verify the set operation. Does this for
        // all the supported property values.
        // return value: 0 on success or when the test is abandoned, otherwise 1
        /***********************************************************************/
        private int SetObjectPropValueFuncTest()
        {
            // The result starts at 1, so every early return below reports failure; only the
            // abandon paths and the final success path set it to 0.
            int iRetVal=1;
            object PropValue=null;
            MTP_DATATYPE PropertyDataType=MTP_DATATYPE._TYPE_UNDEFINED;
            // This flag is set only here and never changed, so the read-back comparison in the
            // set/get loop always runs.
            bool bIsVerifyObjectProp = true;
            MTP_FORMATCODE[] SupportedFormats = null;
            MTP_FORMATCODE ExpectedFormat=MTP_FORMATCODE._FORMAT_UNDEFINED;
            MTP_OBJECTPROPCODE TestObjectPropCode=MTP_OBJECTPROPCODE._OBJECT_UNDEFINED;
            m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;
            uint ObjectHandle=0;
            uint[] pObjectHandles=null;
            uint[] uStorageIDs=null;
            uint FormatCode = 0;
            // Storage IDs are needed before anything else, because the object search below
            // enumerates objects store by store and may create a test object in the first store.
            m_ResponseCode = GetStorageIDs(out uStorageIDs);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if ((null == uStorageIDs) || (0 == uStorageIDs.Length))
            {
                Shell.Log(0, "\nThere are no stores available on this device." +
                                "Test is abandoned.");
                return iRetVal;
            }

            // The supported formats drive the search loop: a format is usable only if it has an
            // object property with the SET attribute.
            m_ResponseCode = EnumerateObjectFormats(out SupportedFormats);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if ((null == SupportedFormats) || (0 == SupportedFormats.Length))
            {
                Shell.Log(0, "\nThere are no object formats supported by this device." +
                            "Test is abandoned.");
                return iRetVal;
            }

            //Get a test object
            object[] PropValues = null;

			// The search walks the formats in order and stops at the first one that yields an
			// existing object with a non-empty supported-value list for a settable property. If a
			// format fails that, the next format is tried, and TestObjectPropCode, ExpectedFormat,
			// pObjectHandles and ObjectHandle keep whatever the last attempt left in them.
			for (int i = 0; i < SupportedFormats.Length; i++)
			{
				if (true == GetAObjectPropWithSetAttrib(SupportedFormats[i], out TestObjectPropCode))
				{
					ExpectedFormat = SupportedFormats[i];
					// Stores are scanned in order, and the loop breaks at the first store holding
					// an object of this format. Any failed enumeration aborts the whole test with
					// 1, not just this store.
					for (int j = 0; j < uStorageIDs.Length; j++)
					{
                        m_ResponseCode = EnumObjectsOfSpecficAttrib(uStorageIDs[j], ExpectedFormat, 0,
							out FormatCode, out pObjectHandles);
						if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
						{
							return iRetVal;
						}

						// When this store has no object of the format, a new object named "A" is
						// built under parent 0. Its info is always sent to the first store,
						// whatever store j is being scanned; the loop then continues with the next
						// store.
						if ((null == pObjectHandles) || (0 == pObjectHandles.Length))
						{
                            uint ParentHandle = 0;
                            uint uResultStorageId = 0;
                            uint uResultParentHandle = 0;
                            byte[] OpaqueDataset = null;
                            IMtpObjectInfo ObjectInfo = null;

                            m_ResponseCode = NewObject(0, ParentHandle, ExpectedFormat, "A",
														out ObjectInfo, out OpaqueDataset);
                            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                            {
                                return iRetVal;
                            }
                            // SendObjectInfo's last out value becomes ObjectHandle. pObjectHandles
                            // is not reassigned here, so the check after the store loop still sees
                            // the empty result of this store's enumeration.
                            m_ResponseCode = SendObjectInfo(uStorageIDs[0], ParentHandle, ObjectInfo,
                                                            out uResultStorageId, out uResultParentHandle, out  ObjectHandle);
                            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                            {
                                    return iRetVal;
                            }
						}
						else
						{
							// The first handle found is the test object, and break leaves the
							// store loop so the later checks see this non-empty handle list.
							ObjectHandle = pObjectHandles[0];
							break;
						}
					}
					// Supported values are fetched only when the last enumeration returned
					// handles. The format code, the property code and the literal 10 are passed
					// along with the chosen handle.
					if (null !=pObjectHandles && 0 != pObjectHandles.Length)
					{
						m_ResponseCode = GetObjectSupportedPropValues(TestObjectPropCode, ExpectedFormat,
							ObjectHandle, 10, out PropValues);
						if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
						{
							return iRetVal;
						}

						// A non-empty value list ends the format search. An empty one lets the
						// next format be tried, and PropValues is overwritten there.
						if ((null != PropValues) && (0 != PropValues.Length))
						{
							break;
						}
					}
				}
			   
			}
            // After the search, an empty handle list means no usable object was found, and the
            // test is abandoned with a return of 0 rather than 1. Because handles are only
            // enumerated after a settable property is found, this also covers formats with no such
            // property.
            if ((null == pObjectHandles) || (0 == pObjectHandles.Length))
            {
                Shell.Log(0, "\nThere are no object handles supported by " +
                              "this device.  Test is abandoned");
                iRetVal = 0;
                return iRetVal;
            }
            if (MTP_FORMATCODE._FORMAT_UNDEFINED == ExpectedFormat)
            {
                Shell.Log(0, "\nNo object property with SET Attribute is supported" +
                             " by this device. Test abandoned");
                iRetVal = 0;
                return iRetVal;
            }
            // PropValues here is the list from the last format tried, so an empty list abandons
            // the test with 0 even if an earlier format had values.
            if ((null == PropValues) || (0 == PropValues.Length))
            {
                Shell.Log(0, "\nThere are no property values available for " +
                               TestObjectPropCode.ToString() + " Test is abandoned.");
                iRetVal = 0;
                return iRetVal;
            }
            //Get the data type for the object property
            m_ResponseCode = GetObjectDataType(TestObjectPropCode, ExpectedFormat, out PropertyDataType);
			// The data type is needed so GetObjectPropValue can decode the value read back. An
			// undefined type counts as a failure and returns 1, unlike the abandon paths above.
			if ((MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode) || (MTP_DATATYPE._TYPE_UNDEFINED == PropertyDataType))
			{
				Shell.Log(0, "\nGetObjectDataType Failed");
				return iRetVal;
			}

            // Each supported value is set, read back and compared in turn. The first failure or
            // mismatch returns 1, and values already written stay on the device, so the object
            // keeps the last value that was set.
            for (int i = 0; i < PropValues.Length; i++)
            {
               m_ResponseCode = SetObjectPropValue(TestObjectPropCode, ObjectHandle, 
                                                    ref PropValues[i]);
                if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                {
                    return iRetVal;
                }

                PropValue = null;
                m_ResponseCode = GetObjectPropValue( TestObjectPropCode, ObjectHandle, 
                                                    PropertyDataType, out PropValue);
				if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
				{
					return iRetVal;
				}

				if (true == bIsVerifyObjectProp)
				{
					// Equals on boxed values compares both type and value. For example, a uint 5
					// read back against an int 5 that was set compares unequal, so the decoded
					// type must match the type of the supported values.
					if (false == (PropValue.Equals(PropValues[i])))
					{
						Shell.Log(0,"\nThe property value returned through GET operation and " + 
							"value used " +
							"in SET did not match ");
						return iRetVal;
					}
				}
			}

            // The test passes only when every value in PropValues has been set and read back
            // equal.
            Shell.Log(0, "\nFor all the supported property values,SET Object Prop" +
                                                 " Value operation succeeded.");
            iRetVal = 0;
            return iRetVal;
        }
        /***********************************************************************/
        // Verify whether criteria is matching for GetObjectReferences

        /***********************************************************************/

        private int GetObjectReferencesFuncTest()
        {
            // Flow: get the stores and formats, create an object named "A" of the first format,
            // send its data, set its references to every handle in the first store, then read them
            // back and compare them in order.
            int iRetVal = 1;
            byte[] OpaqueDataset = null;
            uint[] uStorageIDs = null;
            uint[] pReferences = null;
            uint[] ObjectHandles = null;
            uint ObjectHandle = 0;
            uint uResultStorageId = 0;
            uint FormatCode = 0;
            IMtpObjectInfo ObjectInfo = null;
            MTP_FORMATCODE[] SupportedFormats = null;
            m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;

            m_ResponseCode = GetStorageIDs(out uStorageIDs);

            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if ((null == uStorageIDs) || (0 == uStorageIDs.Length))
            {
                Shell.Log(0, "\nThere are no stores available on this device." +
                                "Test is abandoned.");
                return iRetVal;
            }

            m_ResponseCode = EnumerateObjectFormats(out SupportedFormats);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if ((null == SupportedFormats) || (0 == SupportedFormats.Length))
            {
                Shell.Log(0, "\nThere are no object formats supported by this device." +
                                "Test is abandoned.");
                return iRetVal;
            }
            //create a new object
            m_ResponseCode = NewObject(0, 0, SupportedFormats[0],
                                        "A", out ObjectInfo, out OpaqueDataset);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            // The third out value of SendObjectInfo is the new object's handle, which is the
            // object whose references are set and read back. FormatCode only receives the second
            // out value here.
            m_ResponseCode = SendObjectInfo(uStorageIDs[0], 0, ObjectInfo, out uResultStorageId, 
                                            out  FormatCode, out  ObjectHandle);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            // The object's data is sent and the first store's objects are set as its references,
            // the list that those read back are compared with.
            m_ResponseCode = SendObject(OpaqueDataset, (uint)OpaqueDataset.Length);
            // These three calls are chained: each runs only if the one before it returned OK, so
            // the single check at the end covers the send, the enumeration and the set.
            if (MTP_RESPONSECODE._RESPONSE_OK == m_ResponseCode)
                m_ResponseCode = GetObjectHandles(uStorageIDs[0], 0, 0, out m_uNumObjects, out ObjectHandles);
            if (MTP_RESPONSECODE._RESPONSE_OK == m_ResponseCode)
                m_ResponseCode = SetObjectReferences(ObjectHandle, (uint)ObjectHandles.Length, ref ObjectHandles[0]);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            m_ResponseCode = GetObjectReferences(ObjectHandle, out pReferences);
            // Each failed check logs a message and falls through to the final return of 1. Only
            // the branch with matching contents returns 0.
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                Shell.Log(0, "\nGet Object Reference Failed");
            }
            else if ((null == pReferences) || (0 >= pReferences.Length))
            {
                Shell.Log(0, "\nGet Object retrieved zero references");
            }
            else if (pReferences.Length != ObjectHandles.Length)
            {
                Shell.Log(0, "\nObject references set and Object references retrieved doesnt match");
            }
            else
            {
                uint j = 0;
                // The comparison depends on order: j walks pReferences alongside ObjectHandles,
                // and the equal-length check above keeps j in range. For example, setting {5,7}
                // and reading back {7,5} fails.
                foreach (uint i in ObjectHandles)
                {
                    if (false == (i).Equals(pReferences[j]))
                    {
                        Shell.Log(0, "\nGetObjectReferences test verification failed.");
                        return iRetVal;
                    }
                    j++;
                }

                Shell.Log(0, "\nGet Object Reference Operation Tested Successfully");
                // The assignment expression both sets iRetVal to 0 and returns it.
                return iRetVal = 0;
            }


            return iRetVal;
        }
        /***********************************************************************/
        // Verify whether criteria is matching for SetObjectReferences

        /***********************************************************************/
        private int SetObjectReferencesFuncTest()
        {
            int iRetVal = 1;
            // m_uNumObjects is a shared field. It is cleared here and may be overwritten below by
            // SendObjectInfo and GetObjectHandles.
            m_uNumObjects = 0;
            byte[] OpaqueDataset = null;
            uint[] uStorageIDs = null;
            uint[] pAssociationHandles = null;
            uint[] pReferences = null;
            IMtpObjectInfo ObjectInfo = null;
            uint ObjectHandle = 0;
            uint uResultStorageId = 0;
            MTP_FORMATCODE[] SupportedFormats = null;
            m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;

            m_ResponseCode = GetStorageIDs(out uStorageIDs);

            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if ((null == uStorageIDs) || (0 == uStorageIDs.Length))
            {
                Shell.Log(0, "\nThere are no stores available on this device." +
                                "Test is abandoned.");
                return iRetVal;
            }

            //Find atleast one store that has association object handles
            foreach (uint StorageID in uStorageIDs)
            {
                // The first store that returns association handles stops the loop. A failed
                // enumeration aborts with 1, while an empty result logs and moves to the next
                // store. If no store has any, pAssociationHandles holds the last store's empty or
                // null result.
                m_ResponseCode = EnumerateAssociationObjects(StorageID, out pAssociationHandles);
                if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                {
                    Shell.Log(0,"\nUnable to create new assocation handles");
                    return iRetVal;
                }
                if ((null == pAssociationHandles) || (0 >= pAssociationHandles.Length))
                {
                    Shell.Log(0, "\nUnable to create new Association handles for StorageID: " + StorageID.ToString());
                    continue;
                }
                else
                {
                    break;
                }
            }

            m_ResponseCode = EnumerateObjectFormats(out SupportedFormats);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if ((null == SupportedFormats) || (0 == SupportedFormats.Length))
            {
                Shell.Log(0, "\nThere are no object formats supported by this device." +
                                "Test is abandoned.");
                return iRetVal;
            }

            // Fallback when no store had association handles: create an object named "A" of the
            // first format in the first store, then list objects of that format under the handle
            // returned for it.
            if ((null == pAssociationHandles) || (0 >= pAssociationHandles.Length))
            {
                //create a new object
                m_ResponseCode = NewObject(0, 0, SupportedFormats[0],
                                            "A", out ObjectInfo, out OpaqueDataset);
                if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                {
                    return iRetVal;
                }

                // Here the second out value is stored in ObjectHandle and the third in
                // m_uNumObjects. ObjectHandle is then used as the parent filter for the
                // GetObjectHandles call below.
                m_ResponseCode = SendObjectInfo(uStorageIDs[0], 0, ObjectInfo, out uResultStorageId,
                                                out ObjectHandle, out m_uNumObjects);
                if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                {
                    return iRetVal;
                }

                // The result replaces pAssociationHandles. A failure or an empty list ends the
                // test with 1, because there is nothing to set references on.
                m_ResponseCode = GetObjectHandles(uStorageIDs[0], SupportedFormats[0], 
                                                    ObjectHandle, out m_uNumObjects, out pAssociationHandles);
                if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nUnable to create new assocation handles");
                    return iRetVal;
                }
                if ((null == pAssociationHandles) || (0 >= pAssociationHandles.Length))
                {
                    Shell.Log(0, "\nUnable to get object handles for StorageID: " + uStorageIDs[0].ToString());
                    return iRetVal;
                }
            }

            // The first handle's references are set to the whole list, first element included. For
            // example, with the list {10,11,12}, object 10 gets the references 10, 11 and 12.
            m_ResponseCode = SetObjectReferences(pAssociationHandles[0], 
                                                 (uint)pAssociationHandles.Length,
                                                 ref pAssociationHandles[0]);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                Shell.Log(0, "\nUnable SetObjectReferences for associations");
            }
            else
            {
                // "Successful" is logged once the set returns OK, before the read-back and the
                // comparison have run.
                Shell.Log(0, "\nSet Object Reference  Successful");
                m_ResponseCode = GetObjectReferences(pAssociationHandles[0], out pReferences);
                if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nGet Object Reference Failed");
                }
                else if ((null == pReferences) || (0 >= pReferences.Length))
                {
                    Shell.Log(0, "\nGet Object retrieved zero references");
                }
                else
                {
                    Shell.Log(0, "\nGet Object Reference  Successful");
                    // A length mismatch only logs; it then falls through to the final return of 1.
                    if (pReferences.Length != pAssociationHandles.Length)
                    {
                        Shell.Log(0, "\nObject references set and Object references retrieved doesnt match");
                    }
                    else
                    {
                        uint i = 0;
                        // Element-by-element comparison in order, with i indexing pReferences.
                        // This is in range because the lengths were checked equal just above.
                        foreach (uint u_p in pAssociationHandles)
                        {
                            if (false == (u_p).Equals(pReferences[i]))
                            {
                                Shell.Log(0, "\nSetObjectReferences test verification failed.");
                                return iRetVal;
                            }
                            i++;
                        }

                        Shell.Log(0, "\nVerification of Set Object Reference successful");
                        Shell.Log(0, "\nSet Object Reference Operation Tested Successfully");
                        return iRetVal = 0;
                    }

                }
            }

            return iRetVal;
        }
        /***********************************************************************/
        // Verify whether criteria is matching for GetObjectPropList

        /***********************************************************************/
        private int GetObjectPropListFuncTest()
        {
            // PropListItem is overwritten by each call, and its contents are never inspected. Only
            // the response codes decide the result.
            MTP_PROPLIST_ITEM[] PropListItem=null;
            int iRetVal = 1;
            m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;

            // Four requests cover every pairing of object handle (0xFFFFFFFF, then 0) with depth
            // (0, then 0xFFFFFFFF). All use an unused format, all properties and no group. In MTP,
            // handle 0xFFFFFFFF selects all objects and depth 0xFFFFFFFF all levels.
            m_ResponseCode = GetObjectPropList(0xFFFFFFFF, MTP_FORMATCODE._FORMAT_NOTUSED,
                    MTP_OBJECTPROPCODE._OBJECT_ALL, MTP_PROPERTYGROUP._GROUP_NOTUSED, 0, out PropListItem);
            // The calls are nested, so the first non-OK response logs, skips the remaining
            // requests and leaves the result at 1.
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                Shell.Log(0, "\nGet Object Prop List Failed");
            }
            else
            {
                m_ResponseCode = GetObjectPropList(0xFFFFFFFF, MTP_FORMATCODE._FORMAT_NOTUSED,
                    MTP_OBJECTPROPCODE._OBJECT_ALL, MTP_PROPERTYGROUP._GROUP_NOTUSED, 0xFFFFFFFF, out PropListItem);
                if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nGet Object Prop List Failed");
                }
                else
                {
                    m_ResponseCode = GetObjectPropList(0, MTP_FORMATCODE._FORMAT_NOTUSED,
                        MTP_OBJECTPROPCODE._OBJECT_ALL, MTP_PROPERTYGROUP._GROUP_NOTUSED, 0, out PropListItem);
                    if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                    {
                        Shell.Log(0, "\nGet Object Prop List Failed");
                    }
                    else
                    {
                        m_ResponseCode = GetObjectPropList(0, MTP_FORMATCODE._FORMAT_NOTUSED,
                            MTP_OBJECTPROPCODE._OBJECT_ALL, MTP_PROPERTYGROUP._GROUP_NOTUSED, 0xFFFFFFFF, out PropListItem);
                        if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                        {
                            Shell.Log(0, "\nGet Object Prop List Failed");
                        }
                        else
                        {
                            // The result is set to 0 only when all four requests returned OK.
                            iRetVal = 0;
                        }
                    }
                }
            }
            
            return iRetVal;
        }
        /***********************************************************************/
        // Verify whether criteria is matching for SetObjectPropList

        /***********************************************************************/
        private int SetObjectPropListFuncTest()
        {
            int iRetVal = 1;
            uint uNumberOfProperties=0;
            uint pIndex=0;
            MTP_PROPLIST_ITEM[] ObjectPropList=null;
            MTP_FORMATCODE[] SupportedFormats = null;
            MTP_OBJECTPROPCODE TestObjectPropCode = MTP_OBJECTPROPCODE._OBJECT_UNDEFINED;
            m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;
            m_ResponseCode = EnumerateObjectFormats(out SupportedFormats);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if ((null == SupportedFormats) || (0 == SupportedFormats.Length))
            {
                Shell.Log(0, "\nThere are no object formats supported by this device." +
                                "Test is abandoned.");
                return iRetVal;
            }
            
			//Get a test object
			for (int i = 0; i < SupportedFormats.Length; i++)
			{
				// For each format that has a settable property, the property list for that one
				// property is requested across all objects (handle 0xFFFFFFFF) at depth 0.
				// ObjectPropList ends as the list from the last such format.
				if (true == GetAObjectPropWithSetAttrib(SupportedFormats[i], out TestObjectPropCode))
				{
					m_ResponseCode = GetObjectPropList(0xFFFFFFFF, SupportedFormats[i],
						TestObjectPropCode, MTP_PROPERTYGROUP._GROUP_NOTUSED, 0, out ObjectPropList);
				}
				// This check runs on every iteration. When a format has no settable property,
				// m_ResponseCode still holds the code of the previous call, so the earlier result
				// is checked again.
				if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
				{
					Shell.Log(0, "\nGet Object Prop List Failed ");
					return iRetVal;
				}
			}
            // An empty list abandons the test with 0, counted as a pass.
            if ((null == ObjectPropList) || (0 == ObjectPropList.Length))
            {
                Shell.Log(0, "\nGet Object Prop List returned zero objects,Test is abandoned");
                iRetVal = 0;
                return iRetVal;
            }

            //For now use whatever value has been obtained from GetObjectPropValue function
            //This need not be checked for conformance test
            
            uNumberOfProperties = (uint)(ObjectPropList.Length);
            pIndex = 0;
            // pIndex receives the index of a failing property. Zero means none failed, so any
            // non-zero value fails the test even when the response is OK.
            m_ResponseCode = SetObjectPropList(uNumberOfProperties, out pIndex, ObjectPropList[0]);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                Shell.Log(0, "\nSet Object PropList Failed ");
            }
            else if (0 < pIndex)
            {
                Shell.Log(0, "\nSet Object PropList Failed ");

            }
            else
                iRetVal = 0;

            return iRetVal;
        }
        /***********************************************************************/
        // Verify whether criteria is matching for SendObjectPropList

        /***********************************************************************/
        private int SendObjectPropListFuncTest()
        {
            int iRetVal = 1;
            uint[] uStorageIDs = null;
            MTP_FORMATCODE[] SupportedFormats = null;

            m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;

            // Stores and formats are fetched first; the new object goes to the first store and
            // uses the first format.
            m_ResponseCode = GetStorageIDs(out uStorageIDs);

            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if ((null == uStorageIDs) || (0 == uStorageIDs.Length))
            {
                Shell.Log(0, "\nThere are no stores available on this device." +
                                "Test is abandoned.");
                return iRetVal;
            }

            m_ResponseCode = EnumerateObjectFormats(out SupportedFormats);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if ((null == SupportedFormats) || (0 == SupportedFormats.Length))
            {
                Shell.Log(0, "\nThere are no object formats supported by this device." +
                                "Test is abandoned.");
                return iRetVal;
            }

            // The same parent value is given to NewObject and to SendObjectPropList, so the object
            // info and the property list describe the object in the same place.
            uint ParentHandle = 0xFFFFFFFF;
            IMtpObjectInfo ObjectInfo = null;
            byte[] OpaqueDataset = null;

            //create a new object
            m_ResponseCode = NewObject(uStorageIDs[0], ParentHandle,
                                        SupportedFormats[0], "D", out ObjectInfo, out OpaqueDataset);
            // The null checks guard the dereferences of ObjectInfo that follow. Any failure only
            // logs and leaves the result at 1.
            if ((MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode) || (null == ObjectInfo) || (null == OpaqueDataset))
            {
                Shell.Log(0, "\nError in creating new object, test is abandoned");
            }
            else
            {
                uint uNumberOfProps = 1;
                uint pResponse = 0;
                uint pReturnedHandle = 0;
                uint pActualNumberOfObjects = 0;
                uint Handle = 0;
                // The object size sent is the compressed size taken from the new object's info.
                ulong ObjectSize = ObjectInfo.GetCompressedSize();
                // A single property-list item carries only the object's handle, which matches
                // uNumberOfProps = 1.
                MTP_PROPLIST_ITEM ObjPropList = new MTP_PROPLIST_ITEM();
                ObjPropList.ObjectHandle = ObjectInfo.GetObjectHandle();

                Handle = 0;
                // Only the response code is judged. The returned handle, response and object count
                // are not checked.
                m_ResponseCode = SendObjectPropList(uStorageIDs[0], ParentHandle,
                                SupportedFormats[0], ObjectSize,
                                uNumberOfProps, out Handle, ref ObjPropList,
                                out pResponse, out pReturnedHandle, out pActualNumberOfObjects);
                if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nSend Object PropList Failed ");
                }
                else
                    iRetVal = 0;
            }

            return iRetVal;
        }
        /***********************************************************************/
        // Verify whether criteria is matching for GetInterdependentPropDesc

        /***********************************************************************/
        private int GetInterdependentPropDescFuncTest()
        {
            int iRetVal = 1;
            MTP_FORMATCODE[] SupportedFormats = null;
            uint pNumPropConfig;
            IEnumMtpPropConfig pPropConfigEnumerator;
            m_ResponseCode = EnumerateObjectFormats(out SupportedFormats);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                return iRetVal;
            }

            if ((null == SupportedFormats) || (0 == SupportedFormats.Length))
            {
                Shell.Log(0, "\nThere are no object formats supported by this device." +
                                "Test is abandoned.");
                return iRetVal;
            }
            // Every supported format is queried. The first non-OK response returns 1, and the test
            // passes only if all formats answer OK.
            foreach (MTP_FORMATCODE FormatCode in SupportedFormats)
            {
                // These outputs are reset on each pass. The enumerator and the count are not used
                // afterwards.
                pNumPropConfig = 0;
                pPropConfigEnumerator = null;
                m_ResponseCode = GetInterdependentPropDesc(FormatCode, 
                                                           out pPropConfigEnumerator, 
                                                           out  pNumPropConfig);
                if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                {
                    Shell.Log(0, "\nGet Interdependent Prop Desc Failed");
                    return iRetVal;
                }
            }
            iRetVal = 0;
            return iRetVal;
        }
        /***********************************************************************/
        // This function test the device to send and verify whether _RESPONSE_ACCESS_DENIED
        // response for different commands
        // input parameter: OperationCode which needs to test for access deneid code
        // return value: response code sent by device
        /***********************************************************************/
        public MTP_RESPONSECODE TestAccessDenied(MTP_OPCODE OperationCode)
        {
            object[] PropValues=null;
			m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;
            // The expected code is stored in the shared m_ExpResponseCode field, which
            // VerifyResponseCode is given at the end.
            m_ExpResponseCode = MTP_RESPONSECODE._RESPONSE_ACCESS_DENIED;
            Shell.Log(0, "\nTesting for response: " + m_ExpResponseCode.ToString());
            
            // Only two operations are handled. Any other opcode skips the switch, so the undefined
            // code set above is what gets verified.
            switch (OperationCode)
            {
                case MTP_OPCODE._DEVICE_SETDEVICEPROPVALUE:
                    {
                        MTP_DEVICEPROPCODE PropertyCode = MTP_DEVICEPROPCODE._DEVICE_UNDEFINED;
                        Shell.Log(0, "\nGet a property with GET attribute");

                        // A device property with the GET attribute is chosen, and the test then
                        // tries to set it, expecting access denied. A failed lookup returns the
                        // lookup's code unverified.
                        m_ResponseCode = GetAPropertyWithGetAttrib(out PropertyCode);
                        if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                        {
                            return m_ResponseCode;
                        }
                        Shell.Log(0, "\n" + PropertyCode.ToString() +
                                     " is selected to test this response code");

                        Shell.Log(0, "\nGet property supported values");

                        m_ResponseCode = GetDeviceSupportedPropValues(PropertyCode,
                            out PropValues);
                        if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                        {
                            return m_ResponseCode;
                        }

                        if ((null == PropValues) || (0 == PropValues.Length))
                        {
                            // With no supported values, OK is returned without verification, so
                            // the caller sees the test as passed and skipped.
                            m_ResponseCode = MTP_RESPONSECODE._RESPONSE_OK;
                            Shell.Log(0, "\nThere are no property values available for " +
                                PropertyCode + "Test is abandoned.");
                            return m_ResponseCode;
                        }

                        // The first supported value is written, and the device's reply drops
                        // through to verification after the switch.
                        m_ResponseCode = SetDevicePropValue(PropertyCode, ref PropValues[0]);
                        break;
                    }
                
                case MTP_OPCODE._OBJECT_SETOBJECTPROPVALUE:
                    {
                        MTP_OBJECTPROPCODE ObjectPropCode = MTP_OBJECTPROPCODE._OBJECT_UNDEFINED;
                        
                        Shell.Log(0, "\nGet a object property with GET attribute");

                        // This branch relies on m_SupportedFormats and m_uObjectHandles having
                        // been filled earlier; both are indexed at 0. If no property is found,
                        // m_ResponseCode is returned as it stands, without verification.
                        if (false == GetAObjectPropWithGetAttrib(m_SupportedFormats[0],
                                                                out ObjectPropCode))
                        {
                            return m_ResponseCode;
                        }
                        Shell.Log(0, "\n" + ObjectPropCode.ToString() +
                                     " is selected to test this response code");

                        Shell.Log(0, "\nGet property supported values");

                        // The object property values are looked up for the first supported format
                        // and the first shared object handle, which is the same object then
                        // written.
                        m_ResponseCode = GetObjectSupportedPropValues(ObjectPropCode, 
                                                            m_SupportedFormats[0], 
                                                            m_uObjectHandles[0],
                                                            out PropValues);

                        if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                        {
                            return m_ResponseCode;
                        }

                        if ((null == PropValues) || (0 == PropValues.Length))
                        {
                            m_ResponseCode = MTP_RESPONSECODE._RESPONSE_OK;
                            Shell.Log(0, "\nThere are no object property values available for " +
                                ObjectPropCode.ToString() + " Test is abandoned.");
                            return m_ResponseCode;
                        }                       

                        m_ResponseCode = SetObjectPropValue(ObjectPropCode, 
                                                            m_uObjectHandles[0], 
                                                            ref PropValues[0]);
                        break;
                    }
            }
            // The returned code is VerifyResponseCode's result for the actual versus the expected
            // code, which replaces the device's raw reply.
            m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);
            
            return m_ResponseCode;
        }
        /***********************************************************************/
        // This function test the device to send and verify whether response code
        // _RESPONSE_INVALID_PROPERTY_VALUE (201Ch) is sent whenever the device 
        // receives invalid property value for SetDevicePropValue operation
        // return value: response code sent by device
        /***********************************************************************/
        public MTP_RESPONSECODE TestInvalidDevicePropValue()
		{
			object PropValue=null;
			m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;
            m_ExpResponseCode = MTP_RESPONSECODE._RESPONSE_INVALID_PROPERTY_VALUE;
            Shell.Log(0, "\nTesting for response: " + m_ExpResponseCode.ToString());

			// The invalid value is derived from the shared m_PropValues list. If none can be
			// produced, m_ResponseCode is returned without any set being tried or verified.
			if (false == GetAnInvalidPropertyValue(m_PropValues, out PropValue))
			{
				return m_ResponseCode;
			}

            // m_PropertyCode is a shared field, so it must already name the property whose values
            // m_PropValues holds.
            m_ResponseCode = SetDevicePropValue(m_PropertyCode, ref PropValue);

            m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);
			
			return m_ResponseCode;
		}
        /***********************************************************************/
        // This function test the device to send and verify whether response code
        // 0x201C
        // Invalid_property_value is sent whenever the device receives invalid 
        // property value for SetObjectPropValue operation
        // return value: response code sent by device
        /***********************************************************************/
        public MTP_RESPONSECODE TestInvalidObjectPropValue(MTP_OPCODE OperationCode)
		{
			object PropValue=null;
			m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;
            m_ExpResponseCode = MTP_RESPONSECODE._RESPONSE_INVALID_PROPERTY_VALUE;
            Shell.Log(0, "\nTesting for response: " + m_ExpResponseCode.ToString());

			// Same pattern as the device test, but for object properties. m_PropValues,
			// m_ObjectPropCode and m_uObjectHandles[0] must be set before this is called.
			if (false == GetAnInvalidObjectPropertyValue(m_PropValues, out PropValue))
			{
				return m_ResponseCode;
			}

            // The invalid value is written to the first shared object handle, and the reply goes
            // straight to verification.
            m_ResponseCode = SetObjectPropValue(m_ObjectPropCode, m_uObjectHandles[0], ref PropValue);

            m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);
			
			return m_ResponseCode;
		}
        /***********************************************************************/
        // This function test the device to send and verify whether response code
        // MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_HANDLE(2009h) is sent whenever the device receives an invalid object handle
        // as one of the parameter to the following operations 
        // GetObjectReferences,SetObjectReferences,GetObjectPropValue,SetObjctPropValue
        // GetObject,DeleteObject,CopyObject,GetPartialObject,GetThumb,GetObjectInfo,
        // MoveObject,GetObjectPropList,SetObjectPropList,SetObjectProtection
        // input parameter: TestOperationCode
        // return value: response code sent by the device
        /***********************************************************************/
        public MTP_RESPONSECODE TestInvalidObjectHandle(MTP_OPCODE TestOperationCode)
        {
            // The boxed int 32 is only an initial value. GetObjectPropValue's out parameter
            // replaces it in that case, and no other case reads it.
            object o=32;
            uint uResponseHandle = 0;
            uint[] pReferences = null;
            m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;
            m_ExpResponseCode = MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_HANDLE;
            Shell.Log(0, "\nTesting for response: " + m_ExpResponseCode.ToString());

            // The invalid handle is obtained relative to the first shared store ID. If that fails,
            // its code is returned unverified.
            m_ResponseCode = GetInvalidObjectHandle(m_uStorageIDs[0], 
                                                    MTP_FORMATCODE._FORMAT_NOTUSED, 
                                                    out uResponseHandle);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
				return m_ResponseCode;
            }

            switch (TestOperationCode)
            {
                case MTP_OPCODE._PROTECTION_GETNUMOBJECTS:
                    // For GetNumObjects and GetObjectHandles the invalid handle goes in the parent
                    // position. Both cases overwrite m_uNumObjects, and the second also overwrites
                    // m_uObjectHandles, which other tests index at 0.
                    m_ResponseCode = GetNumObjects(m_uStorageIDs[0], MTP_FORMATCODE._FORMAT_NOTUSED,
                                                    uResponseHandle, out m_uNumObjects);
                    break;
                case MTP_OPCODE._PROTECTION_GETOBJECTHANDLES:
                    m_ResponseCode = GetObjectHandles(m_uStorageIDs[0], MTP_FORMATCODE._FORMAT_NOTUSED,
										uResponseHandle, out m_uNumObjects, out m_uObjectHandles);
                    break;
                case MTP_OPCODE._PROTECTION_GETOBJECTINFO:
                    // The reads below store their outputs in shared fields such as m_ObjectInfo,
                    // m_uBytesRead and m_uBytesReceived, so they change state that later calls
                    // see.
                    m_ResponseCode = GetObjectInfo(uResponseHandle, out m_ObjectInfo);
                    break;
                case MTP_OPCODE._PROTECTION_GETOBJECT:
                    m_ResponseCode = GetObject(uResponseHandle, out m_uBytesRead);
                    break;
                case MTP_OPCODE._PROTECTION_GETTHUMB:
                    m_ResponseCode = GetThumb(uResponseHandle, out m_uBytesRead);
                    break;
                case MTP_OPCODE._PROTECTION_DELETEOBJECT:
                    // The invalid handle is the object to delete, and the second argument is the
                    // shared m_FormatCode field.
                    m_ResponseCode = DeleteObject(uResponseHandle, m_FormatCode);
                    break;
                case MTP_OPCODE._PROTECTION_GETPARTIALOBJECT:
                    // The partial read starts at offset 0 for m_uBytesToRead bytes, so only the
                    // handle is invalid.
                    m_ResponseCode = GetPartialObject(uResponseHandle, 0, m_uBytesToRead, 
                                                      out m_uBytesReceived);
                    break;
                case MTP_OPCODE._PROTECTION_SETOBJECTPROTECTION:
                    m_ResponseCode = SetObjectProtection(uResponseHandle, m_ProtectionStatus);
                    break;
                case MTP_OPCODE._FEATURES_MOVEOBJECT:
                    // The invalid handle is the object being moved or copied. The destination
                    // store and folder come from shared fields, so only the handle is invalid.
                    m_ResponseCode = MoveObject(uResponseHandle, m_uDestinationStorageID, m_uDestinationFolder);
                    break;
                case MTP_OPCODE._PROTECTION_COPYOBJECT:
                    m_ResponseCode = CopyObject(uResponseHandle, m_uDestinationStorageID, m_uDestinationFolder);
                    break;
                case MTP_OPCODE._PROTECTION_GETOBJECTREFERENCES:
                    m_ResponseCode = GetObjectReferences(uResponseHandle, out pReferences);
                    break;
                case MTP_OPCODE._PROTECTION_SETOBJECTREFERENCES:
                    // The invalid handle is the owner, and m_uObjectCount entries starting at
                    // m_pObjectReferences are the list.
                    m_ResponseCode = SetObjectReferences(uResponseHandle, m_uObjectCount,
                                                     ref m_pObjectReferences);
                    break;
                //Use invalid object handle to get/set object properties
                //Use all other valid parameters
                case MTP_OPCODE._OBJECT_GETOBJECTPROPVALUE:
                    // The first supported object property code and the shared data type are used,
                    // so the handle is the only invalid argument.
                    m_ResponseCode = GetObjectPropValue(m_SuppObjectPropCodes[0],
                        uResponseHandle, m_PropertyDataType, out o);
                    break;
                case MTP_OPCODE._OBJECT_SETOBJECTPROPVALUE:
                    m_ResponseCode = SetObjectPropValue(m_SuppObjectPropCodes[0], uResponseHandle, ref m_PropValue);
                    break;
                case MTP_OPCODE._OBJECT_GETOBJECTPROPLIST:
                    MTP_PROPLIST_ITEM[] PropListItem=null;
                    // The group and depth come from the shared m_PropGroup and m_uDepth fields.
                    m_ResponseCode = GetObjectPropList(uResponseHandle, m_SupportedFormats[0], 
                                                        m_SuppObjectPropCodes[0],
                                                        m_PropGroup, m_uDepth, out PropListItem);
                    break;
                case MTP_OPCODE._OBJECT_SETOBJECTPROPLIST:
                    m_ResponseCode = SetObjectPropList(m_uPropListCount, out m_uFailedPropIndex, m_PropListItem[0]);
                    break;
                // An unknown opcode verifies the undefined code rather than any device reply.
                default:
                    m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;
                    break;

            }
            m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);
            
			return m_ResponseCode;
        }
        /***********************************************************************/
        // This function test the device to send and verify whether response code
        // MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_FORMAT_CODE(200Bh) is sent when the device receives an unsupported format code
        // as one of the parameter to the following operations GetObjectHandles,
        // GetNumObjects, GetObjectPropsSupported
        // return value: reponse code sent by the device
        /***********************************************************************/
        public MTP_RESPONSECODE TestInvalidObjectFormatCode(MTP_OPCODE TestOperationCode)
        {
            MTP_OBJECTPROPCODE[] pObjectProps = null;
            m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;
            m_ExpResponseCode = MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_FORMAT_CODE;
            Shell.Log(0, "\nTesting for response: " + m_ExpResponseCode.ToString());

            MTP_FORMATCODE pNegativeFormatCode=MTP_FORMATCODE._FORMAT_UNDEFINED;
            // The unsupported code is chosen relative to the shared m_SupportedFormats list. If
            // none is found, the failure is logged and its code returned without verification.
            m_ResponseCode = GetUnSupportedFormatCode(m_SupportedFormats, out pNegativeFormatCode);

            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                Shell.Log(0, "\nUnable to get unsupported format. ResponseCode " +
                                                        m_ExpResponseCode.ToString() +
                                                         " cannot be verified");
            }
            else
            {
                switch (TestOperationCode)
                {
                    case MTP_OPCODE._PROTECTION_GETOBJECTHANDLES:
                        // This GetObjectHandles overload takes a storage, a format and an out
                        // count only; the count lands in the shared m_uNumObjects field.
                        m_ResponseCode = GetObjectHandles(m_uStorageIDs[0], pNegativeFormatCode,
                                                          out m_uNumObjects);
                        break;
                    case MTP_OPCODE._PROTECTION_GETNUMOBJECTS:
                        m_ResponseCode = GetNumObjects(m_uStorageIDs[0], pNegativeFormatCode, 
                                                        out m_uNumObjects);
                        break;
                    case MTP_OPCODE._OBJECT_GETOBJECTPROPSSUPPORTED:
                        m_ResponseCode = GetObjectPropsSupported(pNegativeFormatCode,
                                                                 out pObjectProps);
                        break;
                    default:
                        m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;
                        break;
                }
                // Verification happens only in this branch, so the lookup-failure path returns the
                // helper's code as it is.
                m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);
            }
            
            return m_ResponseCode;
        }
        /***********************************************************************/
        // This function test the device to send and verify whether response code
        // MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_OBJECT_PROP_CODE(A801h) is sent when the device receives an unsupported object property code
        // as one of the parameter to SetObjectPropValue operation
        // return value: response code sent by the device
        /***********************************************************************/
        public MTP_RESPONSECODE TestInvalidObjectPropCode(MTP_OPCODE TestOperationCode)
        {
            m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_OBJECT_PROP_CODE;
            Shell.Log(0, "\nTesting for response: " + m_ExpResponseCode.ToString());

            MTP_OBJECTPROPCODE ObjectPropCode = MTP_OBJECTPROPCODE._OBJECT_UNDEFINED;
            // An object property code outside m_SupportedObjectPropCodes... is picked, and the
            // search failing is reported by returning its code unverified.
            m_ResponseCode = GetUnSupportedObjectPropCode(m_SuppObjectPropCodes, 
                                                            out ObjectPropCode);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                Shell.Log(0, "\nUnable to get unsupported Object Property. ResponseCode " + 
                                                        m_ExpResponseCode.ToString() + 
                                                         "  cannot be verified");
            }
            else
            {
                switch (TestOperationCode)
                {
                    // Only SetObjectPropValue is handled. It writes the shared m_PropValue to the
                    // first shared object handle under the unsupported code.
                    case MTP_OPCODE._OBJECT_SETOBJECTPROPVALUE:
                        m_ResponseCode = SetObjectPropValue(ObjectPropCode, 
                                                             m_uObjectHandles[0], ref m_PropValue);
                        break;
                    default:
                        m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;
                        break;
                }
                m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);

            }
            return m_ResponseCode;
        }
        /***********************************************************************/
        // This function test the device to send and verify whether response code
        // MTP_RESPONSECODE._RESPONSE_INVALID_PARENT_OBJECT(201Ah) is sent when the device receives an invalid parent object
        // as one of the parameter to the following operations SendObjectInfo,
        // GetNumObjects, GetObjectHandles, MoveObject, CopyObject
        // return value: response code sent by the device
        /***********************************************************************/
        public MTP_RESPONSECODE TestInvalidParentObject(MTP_OPCODE TestOperationCode)
        {
            uint pNegativeParentHandle=0;
            uint StorageID = 0;
            IMtpObjectInfo ObjectInfo = null;
            byte[] OpaqueDataset = null;
            m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;
            m_ExpResponseCode = MTP_RESPONSECODE._RESPONSE_INVALID_PARENT_OBJECT;
            Shell.Log(0, "\nTesting for response: " +
                             m_ExpResponseCode.ToString());
            // The invalid parent is derived from the first shared store. If that fails, its code
            // is returned before any operation is tried.
            m_ResponseCode = GetInvalidParentObject(m_uStorageIDs[0],
                                                          MTP_FORMATCODE._FORMAT_NOTUSED,
                                                          out pNegativeParentHandle);
            if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
            {
                return m_ResponseCode;
            }

            switch (TestOperationCode)
            {
                case MTP_OPCODE._PROTECTION_COPYOBJECT:
                    // m_uObjectHandles[0] is the real object, and the invalid handle is its
                    // destination parent; the same pattern is used for MoveObject below.
                    m_ResponseCode = CopyObject(m_uObjectHandles[0], 
                                                m_uDestinationStorageID, 
                                                pNegativeParentHandle);
                    break;
                case MTP_OPCODE._PROTECTION_GETNUMOBJECTS:
                    m_ResponseCode = GetNumObjects(m_uStorageIDs[0], MTP_FORMATCODE._FORMAT_NOTUSED,
                                                    pNegativeParentHandle, out m_uNumObjects);
                                                    break;
                case MTP_OPCODE._PROTECTION_GETOBJECTHANDLES:
                    // This case overwrites m_uObjectHandles and m_uNumObjects, which the copy and
                    // move cases here index at 0 on later calls.
                    m_ResponseCode = GetObjectHandles(m_uStorageIDs[0], 
                                                       MTP_FORMATCODE._FORMAT_NOTUSED,
										               pNegativeParentHandle, 
                                                       out m_uNumObjects, out m_uObjectHandles);
                    break;
                
                case MTP_OPCODE._FEATURES_MOVEOBJECT:
                    m_ResponseCode = MoveObject(m_uObjectHandles[0], m_uDestinationStorageID, 
                                                pNegativeParentHandle);
                    break;
                case MTP_OPCODE._PROTECTION_SENDOBJECTINFO:
                    // The object info is built with storage 0, an unused format and a null name,
                    // under the invalid parent. A failure here returns that code, not a verified
                    // one.
                    m_ResponseCode = NewObject(StorageID, pNegativeParentHandle,  
                                                MTP_FORMATCODE._FORMAT_NOTUSED,
												(string) null, out ObjectInfo, out OpaqueDataset);
                    if (MTP_RESPONSECODE._RESPONSE_OK != m_ResponseCode)
                    {
                        Shell.Log(0, "\nTest for " + m_ExpResponseCode.ToString() + " response code failed" );
                        return m_ResponseCode;
                    }
                    uint uResultStorageId = 0;
                    uint FormatCode = 0;
                    uint ObjectHandle = 0;
                    // The info is sent to storage 0 with the invalid parent. Only the response
                    // code matters; the out values are discarded.
                    m_ResponseCode = SendObjectInfo(0, pNegativeParentHandle, ObjectInfo,
                                                    out uResultStorageId, out FormatCode,
                                                    out ObjectHandle);
                    // A parameter-not-supported reply means the device ignores the parent
                    // parameter. It is turned into OK and returned, so the case counts as skipped,
                    // not failed.
                    if (MTP_RESPONSECODE._RESPONSE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
                    {
                        Shell.Log(0, "\nParentObject parameter is not supported by the device. "
                            + "Response code cannot be tested.");
                        m_ResponseCode = MTP_RESPONSECODE._RESPONSE_OK;
                        return m_ResponseCode;
                    }
                    else
                    {
                        break;
                    }
                // Unknown opcodes verify the undefined code rather than any device reply.
                default:
                    m_ResponseCode = MTP_RESPONSECODE._RESPONSE_UNDEFINED;
                    break;

            }
            m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);
            
			return m_ResponseCode;
        }
    }
}
