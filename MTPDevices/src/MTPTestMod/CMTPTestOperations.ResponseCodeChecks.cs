/*
 * Drives an MTP device into specific error responses by sending operations with invalid,
 * unsupported or mismatched arguments, then checks the device's reply against the expected code.
 * Each test method records the expected code in m_ExpResponseCode and picks the operation from its
 * opcode argument. It stores the device's reply in m_ResponseCode and returns the result of
 * VerifyResponseCode on the pair. Arguments come from fields filled elsewhere in the class, such
 * as storage IDs, object handles and supported codes, and many cases index element 0 of those
 * arrays, so the arrays must be populated first. Setup failures, skipped cases and some
 * unsupported-parameter replies return early without verification.
 */
using MTPHelperLibrary;
using MTPUtils;
using MtpLib;

namespace MTPTestMod
{
	public partial class CMTPTestOperations : CMTPOperations
	{
		/// <summary>
		/// Requests the chosen operation with a storage ID that is not in m_uStorageIDs and expects
		/// INVALID_STORAGE_ID. An opcode with no case leaves UNDEFINED as the reply, and that reply
		/// is still passed to VerifyResponseCode. The two capture cases and SendObjectInfo treat
		/// PARAMETER_NOT_SUPPORTED as OK and skip verification.
		/// </summary>
		public MTP_RESPONSECODE TestInvalidStorageID(MTP_OPCODE TestOperationCode)
		{
			uint uInvalidStorageID = 0;
			uint uParentHandle = 0;
			uint uInvalidObjHandle = 0;
			IMtpObjectInfo ObjectInfo = null;
			byte[] aByte = null;

            // Starting from UNDEFINED means only a reply set in this call is verified, never one
            // left over from an earlier test.
            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_STORAGE_ID;
		
			Shell.Log (0 ,"\nTesting for response: " + m_ExpResponseCode.ToString());
        

			// The invalid ID is derived from the storage IDs the device reported, so m_uStorageIDs
			// must be filled before this test runs.
			uInvalidStorageID = GetInvalidStorageID(m_uStorageIDs);
			switch (TestOperationCode)
			{
				case MTP_OPCODE.MTP_OPCODE_COPY_OBJECT:
					// Indexing element 0 of m_uObjectHandles throws IndexOutOfRangeException if no
					// handles were collected. The same holds for MOVE_OBJECT below.
					m_ResponseCode = CopyObject(m_uObjectHandles[0], 
						                        uInvalidStorageID, 
						                        m_uDestinationFolder);

					break;

				case MTP_OPCODE.MTP_OPCODE_FORMAT_STORE:
                   
                    m_ResponseCode = FormatStore(uInvalidStorageID, m_FileSystemType);
                        
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_NUM_OBJECTS:
					m_ResponseCode = GetNumObjects( uInvalidStorageID, 
						                            m_FormatCode, 
						                            out m_uNumObjects);

					break;

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_HANDLES:
					m_ResponseCode = GetObjectHandles( uInvalidStorageID, 
						                               m_FormatCode, 
						                               out m_uNumObjects);

					break;

				case MTP_OPCODE.MTP_OPCODE_GET_STORAGE_INFO:
					m_ResponseCode = GetStorageInfo(uInvalidStorageID, out m_StorageInfo);
 
					break;

				case MTP_OPCODE.MTP_OPCODE_INITIATE_CAPTURE:
					m_ResponseCode = InitiateCapture(uInvalidStorageID, m_FormatCode);
					// A device that rejects the StorageID parameter itself cannot report an
					// invalid ID. The result is forced to OK, and the jump skips
					// VerifyResponseCode, so the case passes without testing anything.
					if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
					{
						Shell.Log (0 ,"\nStorageID parameter is not supported by the device. Response code cannot be tested.");
						m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
						goto EndTestInvalidStorageID;
					}

					break;

				case MTP_OPCODE.MTP_OPCODE_INITIATE_OPEN_CAPTURE:
					m_ResponseCode = InitiateOpenCapture(uInvalidStorageID, MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN);
					if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
					{
						Shell.Log (0 , "\nStorageID parameter is not supported by the device. Response code cannot be tested.");
						m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
						goto EndTestInvalidStorageID;
					}

					break;

				case MTP_OPCODE.MTP_OPCODE_MOVE_OBJECT:
					m_ResponseCode = MoveObject(m_uObjectHandles[0], 
						                        uInvalidStorageID, 
						                        m_uDestinationFolder);
 
					break;

				case MTP_OPCODE.MTP_OPCODE_SEND_OBJECT_INFO:
					// NewObject builds the ObjectInfo that SendObjectInfo needs, along with a data
					// buffer that this case does not use. Both leading arguments are zero.
					m_ResponseCode = NewObject(uInvalidObjHandle, 
						                                     uParentHandle, 
						                                     MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN, 
						                                     null, 
						                                     out ObjectInfo, 
						                                     out aByte);


                    // Without an ObjectInfo nothing can be sent. The failing NewObject code is
                    // returned as the test result without verification.
                    if (m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK)                                     
                    {
                        Shell.Log (0 ,"\nTest for " +m_ExpResponseCode.ToString() + " response code failed");
                        goto EndTestInvalidStorageID;
                    }


					

					// Only the storage ID is invalid here, and the parent handle is 0. The three
					// out fields receive whatever the device reports.
					m_ResponseCode = SendObjectInfo( uInvalidStorageID, 
						                             0,
						                             ObjectInfo,
						                             out m_uResultStorageID,
						                             out m_uResultParentHandle,
						                             out m_uResultHandle);

				    if (MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED == m_ResponseCode)
				    {
					    Shell.Log (0 , "\nStorageID parameter is not supported by the device. Response code cannot be tested.");
					    m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
					    goto EndTestInvalidStorageID;
				    }
				    
					break;

				default:
                    m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
                    break;


			}
			// Every case that ends in break reaches this line, including default with UNDEFINED.
			m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);

// The gotos land here and return m_ResponseCode exactly as they left it, without verification.
EndTestInvalidStorageID:
			return m_ResponseCode;
		}
		//***********************************************************

		public MTP_RESPONSECODE TestInvalidPropertyCode(MTP_OPCODE TestOperationCode)
		{

			// Sends each chosen operation with a device property code that is missing from
			// m_SupportedProperties and expects INVALID_DEVICE_PROP_CODE. The boxed 32 is the
			// value the set cases send, and the get case replaces it through its out argument.
			object PropValue = 32;
			MTP_DEVICEPROPCODE DevPropCode = MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_UNDEFINED;

            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
			m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_DEVICE_PROP_CODE;
			// Cleared so that m_PropertyDesc holds no descriptor from an earlier test if this one
			// returns before GetDevicePropDesc runs.
			m_PropertyDesc = null;

			
			Shell.Log (0 ,"\nTesting for response: " + m_ExpResponseCode.ToString());
		    // If no unsupported code can be derived, that failure code is returned as the result
		    // without verification.
		    m_ResponseCode = GetInvalidPropCode( m_SupportedProperties, 
				                                 out DevPropCode);

			if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
				return m_ResponseCode;


			switch (TestOperationCode)
			{
				case MTP_OPCODE.MTP_OPCODE_GET_DEVICE_PROP_DESC:
					m_ResponseCode = GetDevicePropDesc( DevPropCode, 
						                                out m_PropertyDesc);

					break;

				case MTP_OPCODE.MTP_OPCODE_GET_DEVICE_PROP_VALUE:
					m_ResponseCode = GetDevicePropValue( DevPropCode, 
						                                 m_PropertyDataType,
						                                 out PropValue);

					break;

				case MTP_OPCODE.MTP_OPCODE_RESET_DEVICE_PROP_VALUE:
					m_ResponseCode = ResetDevicePropValue(DevPropCode);

					break;

				// This case and the next one both send SetDevicePropValue with the invalid code
				// and the boxed 32. The call takes PropValue by ref, so it may change the value.
				case MTP_OPCODE.MTP_OPCODE_SET_OBJECT_PROTECTION:
					m_ResponseCode = SetDevicePropValue( DevPropCode, 
						                                 ref PropValue);
           
					break;

                case MTP_OPCODE.MTP_OPCODE_SET_DEVICE_PROP_VALUE:
					m_ResponseCode = SetDevicePropValue( DevPropCode, 
						                                 ref PropValue);
           
					break;


				default:
					m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
					break;
			}

			// The default case's UNDEFINED also goes through verification against
			// INVALID_DEVICE_PROP_CODE.
			m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);

			return m_ResponseCode;
		}
		//***********************************************************

		public MTP_RESPONSECODE TestInvalidObjectCode(MTP_OPCODE TestOperationCode)
		{
			// Sends object-property operations with a property code that is missing from
			// m_SuppObjectPropCodes and expects INVALID_OBJECT_PROP_CODE. The cast initial value
			// of ObjPropCode is only a placeholder, because the out argument of
			// GetInvalidObjectCode replaces it.
			object PropValue = 32;
			IMtpObjectPropDesc ObjPropDesc = null;
			MTP_OBJECTPROPCODE ObjPropCode = (MTP_OBJECTPROPCODE)0xD000;

            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
			m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_OBJECT_PROP_CODE;
			m_PropertyDesc = null;


			Shell.Log (0 , "\nTesting for response: " + m_ExpResponseCode.ToString());
			// A failure to derive an unsupported code returns that code without verification.
			m_ResponseCode = GetInvalidObjectCode( m_SuppObjectPropCodes, out ObjPropCode);
			if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
				return m_ResponseCode;



			switch (TestOperationCode)
			{
				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROP_DESC:
					// The descriptor request pairs the invalid code with the first supported
					// format, so m_SupportedFormats needs at least one entry.
					m_ResponseCode = GetObjectPropDesc(ObjPropCode, m_SupportedFormats[0], out ObjPropDesc);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROP_VALUE:
					m_ResponseCode = GetObjectPropValue(ObjPropCode, 
						                                m_uObjectHandles[0], 
						                                m_PropertyDataType, out 
						                                PropValue);
					break;

				case MTP_OPCODE.MTP_OPCODE_SET_OBJECT_PROP_VALUE:
					// m_PropValue is passed by ref, so the shared field may hold whatever the call
					// leaves in it after the test.
					m_ResponseCode = SetObjectPropValue( ObjPropCode, 
						                                 m_uObjectHandles[0], 
						                                 ref m_PropValue);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROP_LIST:
					MTP_PROPLIST_ITEM[] aMTP_PROPLIST_ITEM = null;
					// Here the invalid code serves as the property filter, while the handle,
					// format, group and depth come from fields.
					m_ResponseCode = GetObjectPropList(m_uObjectHandles[0], 
						                               m_SupportedFormats[0], 
						                               ObjPropCode, 
						                               m_PropGroup, 
						                               m_uDepth, 
						                               out aMTP_PROPLIST_ITEM);

					break;

				case MTP_OPCODE.MTP_OPCODE_SET_OBJECT_PROP_LIST:
					// Unlike the other cases, this one does not pass ObjPropCode. It sends the
					// first prepared item from m_PropListItem together with m_uPropListCount, so
					// the invalid code must already be inside that item.
					m_ResponseCode = SetObjectPropList( m_uPropListCount, 
						                                out m_uFailedPropIndex, 
						                                m_PropListItem[0]);
					break;

				default:
					m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
					break;

			}

			m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);
			return m_ResponseCode;
		}
		//***********************************************************

		public MTP_RESPONSECODE TestInvalidParameter(MTP_OPCODE TestOperationCode)
		{

			// Expects INVALID_PARAMETER for two operations only. In this method an unlisted opcode
			// jumps past verification and returns UNDEFINED directly.
			m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_PARAMETER;


			Shell.Log (0 , "\nTesting for response: " + m_ExpResponseCode.ToString());

			switch (TestOperationCode)
			{
				case MTP_OPCODE.MTP_OPCODE_OPEN_SESSION:
					// Opens a session with ID 0 as the invalid argument.
					m_ResponseCode = BeginSession(0);
					break;

				case MTP_OPCODE.MTP_OPCODE_SET_OBJECT_PROTECTION:
					m_ResponseCode = SetObjectProtection(m_uObjectHandles[0],
                                                         (MTP_PROTECTIONSTATUS)0xFFFF);   // a status MTP does not define
					break;

				default:
					m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
					// Unlike the other tests, the default case skips VerifyResponseCode.
					goto EndTestParameter;
			}

			m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);

EndTestParameter:
			return m_ResponseCode;
		}
		//***********************************************************

		public MTP_RESPONSECODE TestInvalidTransactionID(MTP_OPCODE OperationCode)
		{
			// Opens a capture through SetUpForTerminateOpenCapture, then ends it with a
			// transaction ID one past the last one and expects INVALID_TRANSACTION_ID. A second
			// terminate with the real ID then ends the capture. The opcode argument does not
			// choose any branch.
			m_uTransactionId = 0;

        	m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
			m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_TRANSACTION_ID;

			// If the setup fails, only a log line marks it, and the setup's own code is returned
			// without verification.
			m_ResponseCode = SetUpForTerminateOpenCapture();
			if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
				Shell.Log (0 , "\nSetUpForTerminateOpenCapture failed");
			else
			{
				m_ResponseCode = GetLastTransactionId(out m_uTransactionId);
				if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
					goto EndTestInvalidTransactID;
 
				// For example, a last transaction ID of 41 sends 42, which is the value the device
				// is expected to reject.
				m_ResponseCode = TerminateOpenCapture(m_uTransactionId + 1);
				/* Cleanup: the open capture is ended, for the tests that start one next */
				TerminateOpenCapture(m_uTransactionId);
				// Verification uses the reply saved from the mismatched-ID call, because the
				// cleanup terminate's reply is never stored.
				m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);
			}


EndTestInvalidTransactID:
			return m_ResponseCode;
		}
		//***********************************************************

		public MTP_RESPONSECODE TestNoValidObjectInfo()
		{
			// Closes the current session, opens session 1 and calls SendObject without a preceding
			// SendObjectInfo in that session, expecting NO_VALID_OBJECTINFO. The test ends in a
			// new session, and the session that was open before it is not restored.
			uint uResultStorageID = 0;
			uint uResultParentHandle = 0;
			byte[] aByte = null;
			IMtpObjectInfo pMTPObjectInfo = null;
			uint uObjectLen = 0;

			


            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
			m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_NO_VALID_OBJECTINFO;
		  
			// EndSession's reply is not checked, so the test continues even if no session was
			// open.
			Shell.Log (0 , "\nTesting for response: " +m_ExpResponseCode.ToString());

			//end the already open session
			EndSession();
				
			// If the new session cannot be opened, that code is returned without verification.
			m_ResponseCode = BeginSession(1);
			if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
				goto FinishTestNoValidObjectInfo;

			m_ResponseCode = NewObject( uResultStorageID, 
				                        uResultParentHandle, 
				                        MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN, 
				                        null,
				                        out pMTPObjectInfo,
				                        out aByte);
			
			// All three conditions must hold, because SendObject reads both the buffer and its
			// length. A missing ObjectInfo also abandons the test.
			if ( ( m_ResponseCode != MTP_RESPONSECODE.MTP_RESPONSECODE_OK ) || (pMTPObjectInfo==null) ||(aByte==null))
			{
				Shell.Log (0 , "\nError in creating new object, test is abandoned");
				goto FinishTestNoValidObjectInfo;
			}

			// The length sent is the whole buffer; for example, a 512-byte buffer gives 512.
			uObjectLen = (uint) aByte.Length;
			m_ResponseCode = SendObject(aByte, uObjectLen);

			m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);


FinishTestNoValidObjectInfo:

			return m_ResponseCode;
		}
		//***********************************************************
		public MTP_RESPONSECODE TestOperationNotSupported(MTP_OPCODE TestOperationCode)
		{

	
			// Expects OPERATION_NOT_SUPPORTED for whichever opcode is given. Most cases fill
			// parameters with zero handles, zero storage IDs or the UNKNOWN format, and they take
			// no care that the arguments are valid. The placeholders at the top are inputs or out
			// targets for those calls.
			uint uInvalidObjHandle = 0;
			uint uInvalidStorageID = 0;
			uint uInvalidObjLen = 0;
			uint uRefCount = 0;
			// A string placeholder that the two property-value get cases replace through their out
			// argument.
			object InvalidPropValue = "TestString";
			IMtpObjectInfo ObjectInfo = null;
			byte[] aByte = null;
			ushort wInvalidSelfTest = 0;
			uint[] aRefObjHandle = null;
			IMtpObjectPropDesc ObjPropDesc = null;
			MTP_OBJECTPROPCODE[] aMTP_OBJECTPROPCODE = null;

            m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
            m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED;

            // The transaction ID is read before any case runs because TERMINATE_OPEN_CAPTURE
            // reuses it. If the read fails, that code is returned without verification.
            m_ResponseCode = GetLastTransactionId(out m_uTransactionId);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
                goto EndTestOperationNotSupported;

			Shell.Log (0 , "\nTesting for response: " + m_ExpResponseCode.ToString());
			switch (TestOperationCode)
			{
				case MTP_OPCODE.MTP_OPCODE_COPY_OBJECT:
					m_ResponseCode = CopyObject( uInvalidObjHandle,
						                         m_uDestinationStorageID, 
						                         m_uDestinationFolder);
					break;
 
				case MTP_OPCODE.MTP_OPCODE_DELETE_OBJECT:
					m_ResponseCode = DeleteObject( uInvalidObjHandle,
						                           MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN);
					break;

				case MTP_OPCODE.MTP_OPCODE_FORMAT_STORE:
					m_ResponseCode = FormatStore(	uInvalidStorageID, m_FileSystemType);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_DEVICE_PROP_DESC:
					m_ResponseCode = GetDevicePropDesc(	m_PropertyCode, out m_PropertyDesc);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_DEVICE_PROP_VALUE:
					m_ResponseCode = GetDevicePropValue( m_PropertyCode, m_PropertyDataType, out InvalidPropValue);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_NUM_OBJECTS:
					m_ResponseCode = GetNumObjects(uInvalidStorageID, MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN, out m_uNumObjects);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_HANDLES:
					m_ResponseCode = GetObjectHandles( uInvalidStorageID, MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN, out m_uNumObjects);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_INFO:
					m_ResponseCode = GetObjectInfo(uInvalidObjHandle, out m_ObjectInfo);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT:
					m_ResponseCode = GetObject(uInvalidObjHandle, out m_uBytesRead);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_PARTIAL_OBJECT:
					m_ResponseCode = GetPartialObject( uInvalidObjHandle, 0, m_uBytesToRead, out m_uBytesReceived);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_STORAGE_IDS:
					// This case overwrites the shared m_uStorageIDs with whatever the device
					// returns, which later tests will use.
					m_ResponseCode = GetStorageIDs(out m_uStorageIDs);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_THUMB:
					m_ResponseCode = GetThumb(	uInvalidObjHandle, out m_uBytesRead);
					break;

				case MTP_OPCODE.MTP_OPCODE_INITIATE_CAPTURE:
					m_ResponseCode = InitiateCapture(uInvalidStorageID, MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN);
					break;

				case MTP_OPCODE.MTP_OPCODE_INITIATE_OPEN_CAPTURE:
					m_ResponseCode = InitiateOpenCapture(uInvalidStorageID, MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN);
					break;

				case MTP_OPCODE.MTP_OPCODE_MOVE_OBJECT:
					m_ResponseCode = MoveObject( uInvalidObjHandle, m_uDestinationStorageID, m_uDestinationFolder);
					break;

				case MTP_OPCODE.MTP_OPCODE_RESET_DEVICE_PROP_VALUE:
					m_ResponseCode = ResetDevicePropValue(m_PropertyCode);
					break;

				case MTP_OPCODE.MTP_OPCODE_SELF_TEST:
					m_ResponseCode = SelfTest(wInvalidSelfTest);
					break;

				case MTP_OPCODE.MTP_OPCODE_SEND_OBJECT_INFO:
					// If the setup call fails, the case ends unverified with that failure code,
					// just as in TestInvalidStorageID.
					m_ResponseCode = NewObject(	uInvalidStorageID,
 						                           uInvalidObjHandle, 
						                           MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN, 
                                                   null,
						                           out ObjectInfo, 
						                           out aByte);
					
					if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
					{
                        Shell.Log (0 ,"\nTest for " +m_ExpResponseCode.ToString() + " response code failed");
                        goto EndTestOperationNotSupported;
					}

					m_ResponseCode = SendObjectInfo(uInvalidStorageID, 
						                            0, 
						                            ObjectInfo,
						                            out m_uResultStorageID, 
						                            out m_uResultParentHandle, 
						                            out m_uResultHandle);

					break;

				case MTP_OPCODE.MTP_OPCODE_SEND_OBJECT:
					m_ResponseCode = NewObject(uInvalidStorageID, 
						                       uInvalidObjLen, 
						                       MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN, 
                                               null,
						                       out ObjectInfo, 
						                       out aByte);

					// Both outputs must exist, because SendObject sends the buffer and its length.
					if ((MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)||(ObjectInfo==null)||(aByte==null))
                    {
						Shell.Log (0 , "\nError in creating new object, test is abandoned");
						goto EndTestOperationNotSupported;
                    }


					// The zero-length placeholder is replaced by the real buffer size before the
					// send.
					uInvalidObjLen = (uint)aByte.Length;
					m_ResponseCode = SendObject(aByte, uInvalidObjLen);
					break;

				case MTP_OPCODE.MTP_OPCODE_SET_OBJECT_PROTECTION:
					m_ResponseCode = SetObjectProtection(uInvalidObjHandle, m_ProtectionStatus);
					break;

				case MTP_OPCODE.MTP_OPCODE_SET_DEVICE_PROP_VALUE:
					m_ResponseCode = SetDevicePropValue(m_PropertyCode, ref m_PropValue);
					break;

				case MTP_OPCODE.MTP_OPCODE_TERMINATE_OPEN_CAPTURE:
					// Uses the ID read at the start of the method, so no earlier operation in this
					// method moves it.
					m_ResponseCode = TerminateOpenCapture(	m_uTransactionId);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROPS_SUPPORTED:
					m_ResponseCode = GetObjectPropsSupported(	MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN, out aMTP_OBJECTPROPCODE);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROP_DESC:
					// The same cast property code is used here and in the next case, paired with
					// the UNKNOWN format or the first object handle.
					m_ResponseCode = GetObjectPropDesc( (MTP_OBJECTPROPCODE)0xD000, MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN, out ObjPropDesc);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROP_VALUE:
					m_ResponseCode = GetObjectPropValue( (MTP_OBJECTPROPCODE)0xD000, m_uObjectHandles[0], m_PropertyDataType,	out InvalidPropValue);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROP_LIST:
					MTP_PROPLIST_ITEM[] aMTP_PROPLIST_ITEM = null;
					m_ResponseCode = GetObjectPropList(m_uObjectHandles[0], m_FormatCode,	m_ObjectPropCode, m_PropGroup, m_uDepth, out aMTP_PROPLIST_ITEM);

					break;

				case MTP_OPCODE.MTP_OPCODE_SET_OBJECT_PROP_LIST:
					m_ResponseCode = SetObjectPropList( m_uPropListCount, out m_uFailedPropIndex, m_PropListItem[0]);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_REFERENCES:                    
					m_ResponseCode = GetObjectReferences(uInvalidObjHandle, out aRefObjHandle);
					break;

				case MTP_OPCODE.MTP_OPCODE_SET_OBJECT_REFERENCES:
					// The reference count is 0, and m_uReference is passed by ref, so the field
					// may change.
					m_ResponseCode = SetObjectReferences(uInvalidObjHandle, uRefCount, ref m_uReference);
					break;

				case MTP_OPCODE.MTP_OPCODE_GETOBJECTPROPSSUPPORTEDWITHPROPERTYMAXLENGTHINFO:

					// Both locals only receive outputs, and the test discards them.
					IEnumMtpPropConfig UnKnownArray = null;
					uint iPropCount =0;
					m_ResponseCode = GetInterdependentPropDesc( m_FormatCode, out UnKnownArray,out iPropCount);
					break;
                   
				default:
					m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
					break;

			}
			m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);

EndTestOperationNotSupported:
			return m_ResponseCode;
		}
		//***********************************************************
		public MTP_RESPONSECODE TestObjectWriteProtected(MTP_OPCODE TestOperationCode)
		{
			// Finds a write-protected object on the first storage, tries to delete it and expects
			// OBJECT_WRITE_PROTECTED. If no such handle is found, that code is returned without
			// verification.
			uint uObjectHandle = 0;

			m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
			m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OBJECT_WRITE_PROTECTED;

			Shell.Log (0 ,"\nTesting for response: " +m_ExpResponseCode.ToString());

			// m_uStorageIDs[0] must exist, and the handle found there is the target of both the
			// operation and the cleanup.
			m_ResponseCode = GetWriteProtectedObjectHandle(	m_uStorageIDs[0],	MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN, out uObjectHandle);
			if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
				goto EndTestObjectWriteProtected;


			switch (TestOperationCode)
			{
				case MTP_OPCODE.MTP_OPCODE_DELETE_OBJECT:
					m_ResponseCode = DeleteObject(uObjectHandle, m_FormatCode);
					break;
				
				default:
					m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
					break;
			}

			/* Cleanup */
			SetObjectProtection(uObjectHandle, MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_NONE);

			// Protection is cleared before verification, and the cleanup's reply is discarded, so
			// only the delete reply is judged.
			m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);

EndTestObjectWriteProtected:
			return m_ResponseCode;
		}
		//***********************************************************
		public MTP_RESPONSECODE TestPartialDeletion(MTP_OPCODE TestOperationCode)
		{
			// Prepares the first storage with SetUpForPartialDeletion, then deletes with handle
			// uint.MaxValue and expects PARTIAL_DELETION. If setup fails, the test reports OK
			// without sending the delete.
			uint uPartialCount = 0;
			uint[] aObjectHandles = null;
			
			m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
			m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_PARTIAL_DELETION;

			Shell.Log (0 , "\nTesting for response: " +m_ExpResponseCode.ToString());

			m_ResponseCode = SetUpForPartialDeletion(m_uStorageIDs[0]);
			if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == m_ResponseCode)
			{
				switch (TestOperationCode)
				{
					case MTP_OPCODE.MTP_OPCODE_DELETE_OBJECT:
						m_ResponseCode = DeleteObject(uint.MaxValue, m_FormatCode);
   					  											               
						break;

					default:
						m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
						break;
				}
				m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);
			}
			else
			{
				Shell.Log (0 , "\nSetup for partial deletion failed.");
				// Returning OK here makes a failed setup count as a pass rather than a failure.
				m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
			}

			/* Cleanup */
			m_ExpResponseCode = GetObjectHandles(m_uStorageIDs[0],	MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN, 0U /*handle of parent*/, out uPartialCount, out aObjectHandles);
			if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == m_ExpResponseCode)
			{
				foreach (uint hObject in aObjectHandles)
					SetObjectProtection(hObject, MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_NONE);
			}

			return m_ResponseCode;
		}	
		//***********************************************************
		public MTP_RESPONSECODE TestParameterNotSupported(MTP_OPCODE TestOperationCode)
		{
			

			// Sends operations with parameters the device should decline, such as an extra
			// uint.MaxValue argument, and expects PARAMETER_NOT_SUPPORTED. Capture cases need at
			// least one supported capture format. Without one they skip the test and return the OK
			// left by GetSupportedCaptureFmts, so the case passes without being tested.
			IMtpObjectInfo ObjectInfo = null;
			byte[] aByte = null;
			uint uObjStorageID = 0;
			uint uObjParentHandle = 0;

			IMtpObjectPropDesc ObjPropDesc = null;

			MTP_FORMATCODE[] aMTP_FORMATCODE = null;
			uint[] aRefObjHandle = null;

			m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
			m_ExpResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED;



			Shell.Log (0 , "\nTesting for response: " + m_ExpResponseCode.ToString());
			
			switch (TestOperationCode)
			{
				case MTP_OPCODE.MTP_OPCODE_GET_NUM_OBJECTS:
					// This overload takes a third parameter, and uint.MaxValue fills it. The
					// GET_OBJECT_HANDLES case below does the same, and it also replaces the shared
					// m_uObjectHandles.
					m_ResponseCode = GetNumObjects( m_uStorageIDs[0], MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED, uint.MaxValue, out m_uNumObjects);
					break;

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_HANDLES:
					m_ResponseCode = GetObjectHandles( m_uStorageIDs[0], MTP_FORMATCODE.MTP_FORMATCODE_UNDEFINED, uint.MaxValue, out m_uNumObjects,	out m_uObjectHandles);

					break;

				case MTP_OPCODE.MTP_OPCODE_DELETE_OBJECT:
					// The delete pairs handle uint.MaxValue with a specific format code.
					m_ResponseCode = DeleteObject(uint.MaxValue, MTP_FORMATCODE.MTP_FORMATCODE_IMAGE_EXIF);
					break;

				case MTP_OPCODE.MTP_OPCODE_FORMAT_STORE:
					m_ResponseCode = FormatStore(m_uStorageIDs[0], MTP_FILESYSTEMTYPE.MTP_FILESYSTEM_FLAT);
					break;

				case MTP_OPCODE.MTP_OPCODE_INITIATE_CAPTURE:                                                                   

					Shell.Log (0 , "\nEnumerating all the capture formats supported by the device");
					// A failed enumeration returns its own code, unverified.
					m_ResponseCode = GetSupportedCaptureFmts(out aMTP_FORMATCODE);
					if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
						goto EndTestPartialNotSupported;
					
					if ((aMTP_FORMATCODE != null) && (aMTP_FORMATCODE.Length>0))
					{
						// Only the first reported capture format is used.
						m_ResponseCode = InitiateCapture(m_uStorageIDs[0], aMTP_FORMATCODE[0]);
					}
					else
					{
                        Shell.Log (0 ,"\nNo supported capture formats on this device. This test case is skipped.");
						goto EndTestPartialNotSupported;   
                    }
					break;

				case MTP_OPCODE.MTP_OPCODE_INITIATE_OPEN_CAPTURE:

					Shell.Log (0 , "\nEnumerating all the capture formats supported by the device");

					m_ResponseCode = GetSupportedCaptureFmts(out aMTP_FORMATCODE);
					if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
						goto EndTestPartialNotSupported;
					
					if ((aMTP_FORMATCODE != null) && (aMTP_FORMATCODE.Length>0))
					{
						m_ResponseCode = InitiateOpenCapture(m_uStorageIDs[0], aMTP_FORMATCODE[0]);
					}
					else
                    {
                        Shell.Log (0 ,"\nNo supported capture formats on this device. This test case is skipped.");
						goto EndTestPartialNotSupported;   
                    }
					break;			

				case MTP_OPCODE.MTP_OPCODE_SELF_TEST:
					m_ResponseCode = SelfTest(1);
					break;			

				case MTP_OPCODE.MTP_OPCODE_SEND_OBJECT_INFO:

					m_ResponseCode = NewObject(	uObjStorageID, uObjParentHandle, MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN, 
                                                                       null,
                                                                       out ObjectInfo, 
                                                                       out aByte);

                    if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != m_ResponseCode)
					{
                        Shell.Log (0 ,"\nTest for " +m_ExpResponseCode.ToString() + " response code failed");
                        goto EndTestPartialNotSupported;
					}

					// The parent handle is uint.MaxValue, while the storage is the first real one.
					m_ResponseCode = SendObjectInfo(m_uStorageIDs[0], uint.MaxValue, ObjectInfo,
						out m_uResultStorageID, out m_uResultParentHandle, out m_uResultHandle);

					break;			

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROP_DESC:
					// The UNDEFINED property code is paired with a specific image format.
					m_ResponseCode = GetObjectPropDesc(MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_UNDEFINED, MTP_FORMATCODE.MTP_FORMATCODE_IMAGE_TIFFEP, out ObjPropDesc);
					break;			

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROP_VALUE:
					// The get overwrites the shared m_PropValue through its out argument, and the
					// next case sends that field by ref.
					m_ResponseCode = GetObjectPropValue(m_ObjectPropCode,	m_uObjectHandles[0],	m_PropertyDataType,	out m_PropValue);
					break;			

				case MTP_OPCODE.MTP_OPCODE_SET_OBJECT_PROP_VALUE:
					m_ResponseCode = SetObjectPropValue( m_ObjectPropCode,	m_uObjectHandles[0], ref m_PropValue);
					break;			

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_PROP_LIST:
					MTP_PROPLIST_ITEM[] aMTP_PROPLIST_ITEM = null;
					m_ResponseCode = GetObjectPropList(m_uObjectHandles[0], m_SupportedFormats[0], m_SuppObjectPropCodes[0], m_PropGroup,	m_uDepth, out aMTP_PROPLIST_ITEM);
					break;			

				case MTP_OPCODE.MTP_OPCODE_SET_OBJECT_PROP_LIST:
					m_ResponseCode = SetObjectPropList( m_uPropListCount, out m_uFailedPropIndex, m_PropListItem[0]);
					break;			

				case MTP_OPCODE.MTP_OPCODE_GET_OBJECT_REFERENCES:
					m_ResponseCode = GetObjectReferences(m_uObjectHandles[0], out aRefObjHandle);
					break;			

				case MTP_OPCODE.MTP_OPCODE_SET_OBJECT_REFERENCES:
					// The count is one greater than m_uObjectCount, while the reference array
					// passed is m_pObjectReferences.
					m_ResponseCode = SetObjectReferences(m_uObjectHandles[0], m_uObjectCount + 1,	ref m_pObjectReferences);
					break;			

				default:
					m_ResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_UNDEFINED;
					break;


			}
			// The default case's UNDEFINED is verified as well. Only the capture skips and the
			// failed NewObject reach the label below without verification.
			m_ResponseCode = VerifyResponseCode(m_ResponseCode, m_ExpResponseCode);

EndTestPartialNotSupported:
			return m_ResponseCode;
		}


		
	}
}
