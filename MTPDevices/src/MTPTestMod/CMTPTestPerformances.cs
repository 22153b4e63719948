/*
 * Measures how long an MTP device takes to answer each protocol operation and logs the average,
 * minimum and maximum times through the test shell. RunTestCase is the entry point. It stores the
 * operation code in a shared field and lets five tests start the device themselves. It sends every
 * other operation through PreRequisites, which starts the device and opens a session, then
 * dispatches to one timing method and always ends the session and the MTP connection afterwards.
 * Each timing method reads DateTime.Now on both sides of a device call, folds the elapsed
 * milliseconds into running minimum, maximum and total values, and jumps to a FAIL_EXIT label on
 * the first unexpected response. Every device call overwrites the shared ResponseCode field, so it
 * holds only the latest response.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using CSShell;
using MTPHelperLibrary;
using MtpLib;

namespace MTPTestMod
{
	/// <summary>
	/// Every device operation used here (StartMTPDevice, BeginSession, GetStorageIDs, the object
	/// and property wrappers) comes from the base class CMTPOperations. Each RunTestCase call runs
	/// exactly one operation's timing method and returns PASS or FAIL.
	/// </summary>
	public class CMTPTestPerformances:CMTPOperations
	{
		/// <summary>
		/// Log level passed to Shell.Log for ordinary messages; the timing summary lines pass a
		/// literal 0, which is the same level.
		/// </summary>
		const uint m_uShellLogLevel = 0;
		/// <summary>
		/// Result codes returned by every timing method and by RunTestCase. NOT_SUPPORTED is
		/// produced only by PreRequisites, and RunTestCase turns it into PASS before returning.
		/// </summary>
		const int PASS = 0;
		const int FAIL = 1;
		const int ABORTED = 2;
		const int NOT_SUPPORTED = 3;
		const int AUTOMATED = 0;
		const int MANUAL = 1;
		/// <summary>
		/// Operation under test. RunTestCase sets it before dispatching; PreRequisites and the
		/// support checks query it, and the success, failure and abandon log lines print its name.
		/// </summary>
		MTP_OPCODE OperationCode = MTP_OPCODE.Undefined;
		/// <summary>
		/// Latest response from any device call. Each timing method resets it and every call then
		/// overwrites it, so each check must come right after the call it is checking.
		/// </summary>
		MTP_RESPONSECODE ResponseCode = MTP_RESPONSECODE.Undefined;
		/// <summary>
		/// Stores the shell that receives every log line. The constructor contacts no device; the
		/// device is started later, on RunTestCase's path.
		/// </summary>
		public CMTPTestPerformances(CSShell.TestShell tShell)
		{
			Shell = tShell;
		}

		/// <summary>
		/// Starts the device, checks that the operation in OperationCode is supported, and opens a
		/// session with DEFSESSIONID. Returns FAIL if the device does not start, if a mandatory
		/// operation is missing, if the support query gives any other non-success response, or if
		/// the session fails to open. Returns NOT_SUPPORTED for a missing optional operation, and
		/// PASS only once the session is open.
		/// </summary>
		int PreRequisites(string szDevFileName)
		{
			int iReturn = PASS;
			// Start the MTP device
			if(!StartMTPDevice(szDevFileName))
			{
				iReturn = FAIL;
			}
			else
			{
				// Check if the operation is supported in the device
				ResponseCode = IsOperationSupported(OperationCode);
				// INVALIDPARAMETER from IsOperationSupported is the only response treated as "not
				// supported". Any other response except OperationResponded abandons the test with
				// FAIL.
				if(MTP_RESPONSECODE.INVALIDPARAMETER == ResponseCode)
				{
					// Check if the operation is Mandatory or Optional
					if(true == IsMandatoryOperation(OperationCode))
					{
						// Mandatory operation should be supported by the device 
						// otherwise it is a failure
						Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is not supported on this device");
						iReturn = FAIL;
					}
					else
					{
						// Implying Vendor extension operation
						iReturn = NOT_SUPPORTED;
						Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is not supported on this device");
					}
				}
				else if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				{
					Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" operation test is abandoned. ");
					// The device was started, but no session is opened on this path.
					iReturn = FAIL;
				}
				else
				{
					// Initiator is sure that the operation is supported, by responder
					Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is supported on this device");
					// Nevertheless, Initiator should 'begin' a transaction for this operation to proceed
					ResponseCode = BeginSession(DEFSESSIONID);
					// On success the session stays open after return. RunTestCase ends it after
					// the timing method, and in the CloseSession case before it.
					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						iReturn = FAIL;
				}
			}
			return iReturn;
		}

	/// <summary>
	/// Times ten GetDeviceInfo calls before any session is open and logs their statistics. It then
	/// opens a session, times ten more calls and logs those separately. RunTestCase sends
	/// GetDeviceInfo straight here without PreRequisites, which is why this method starts the
	/// device and why the first batch runs outside a session.
	/// </summary>
	int GetDeviceInfoOperationPerfTest(string szDevFileName)
	{
		int iReturn = FAIL;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		// Ten calls per batch. Both averages divide by this fixed count, which is exact because
		// any failing call jumps out before an average is computed.
		int nNumIterations = 10;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;

		// Start the MTP device
		if(!StartMTPDevice(szDevFileName))
		{
			// Log about the failure
			goto FAIL_EXIT;
		}
		int i = 0;
		for(; i < nNumIterations; i++)
		{
			// The interval is measured on the host around the library call, so each sample is the
			// full round trip. The logging and response checks after the call fall outside it.
			RefTime = DateTime.Now;
			ResponseCode = GetDeviceInfo();	
			server_time = (DateTime.Now-RefTime).TotalMilliseconds;
			// The first reading seeds both minimum and maximum, and each later reading can move
			// only one of them. Example: readings of 5, 3 and 8 ms give min 3 and max 8 after
			// three calls, with a total of 16.
			if (i == 0) 
				min_time_response = max_time_response = server_time;
			else if (server_time > max_time_response)
				max_time_response = server_time;
			else if (server_time < min_time_response)
				min_time_response = server_time;		
			// The time is added before the response is checked. A failing call still ends the
			// test, so its reading never reaches a logged average.
			total_time_response += server_time;

			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
			{
				// A failure in the first batch skips the session and the second batch entirely.
				Shell.Log(m_uShellLogLevel,"\nGetDeviceInfo operation outside the session failed");
				goto FAIL_EXIT;
			}
		}
		// Example: a total of 42 ms over 10 calls logs an average of 4.2 ms.
		double avg_time_response = total_time_response / nNumIterations;
		Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetDeviceInfo operation without OpenSession");
		Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString());
		//send basic request
		//basic request without session
		ResponseCode = BeginSession(DEFSESSIONID);
		// If the session cannot be opened, the in-session batch is skipped and the test fails. The
		// session stays open on success, and RunTestCase closes it.
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
			goto FAIL_EXIT;

		// The statistics are cleared so the in-session batch is reported on its own. The i == 0
		// branch below reseeds minimum and maximum in any case.
		total_time_response = 0.0;
		min_time_response = 0.0;
		max_time_response = 0.0;
		//basic request with transaction
		for(i = 0; i < nNumIterations; i++)
		{
			RefTime = DateTime.Now;
			ResponseCode = GetDeviceInfo();	
			TimeSpan diff = DateTime.Now-RefTime;
			server_time = diff.TotalMilliseconds;
			if (i == 0) 
				min_time_response = max_time_response = server_time;
			else if (server_time > max_time_response)
				max_time_response = server_time;
			else if (server_time < min_time_response)
				min_time_response = server_time;		
			total_time_response += server_time;
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
			{
				Shell.Log(0,"\nGetDeviceInfo operation inside the session failed");
				goto FAIL_EXIT;
			}
		}

		avg_time_response = total_time_response / nNumIterations;
		Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetDeviceInfo operation within OpenSession");
		Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString());

		// Reached only when both batches finish. Every goto lands at FAIL_EXIT with iReturn still
		// FAIL.
		iReturn = PASS;
		// Shared exit: logs success or failure under the OperationCode name and returns the
		// result.
		FAIL_EXIT:
		if(PASS == iReturn )
			Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" Operation Performance Test succeeded\n");
		else 
			Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" Operation Performance Test failed\n");

		return iReturn;
	}// GetDeviceInfoOperationPerfTest

	/// <summary>
	/// Starts the device itself, checks that OpenSession is supported, then times ten
	/// open-and-close cycles, timing only BeginSession. A missing optional operation gives PASS,
	/// and a missing mandatory operation or another unexpected support response gives FAIL. The
	/// first open that fails ends the test.
	/// </summary>
	int OpenSessionOperationPerfTest(string szDevFileName)
	{
		int iReturn = FAIL;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		int nNumIterations = 10;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;

		// Start the MTP device
		if(!StartMTPDevice(szDevFileName))
		{
			// Log about the failure
			goto FAIL_EXIT;
		}

		// Check if the operation is supported in the device
		ResponseCode = IsOperationSupported(OperationCode);
		// Not supported: both branches log the same line and jump out. They differ only in the
		// result, PASS for an optional operation and FAIL for a mandatory one.
		if(MTP_RESPONSECODE.INVALIDPARAMETER == ResponseCode)
		{
			// Check if the operation is Mandatory or Optional
			if(true == IsMandatoryOperation(OperationCode))
			{
				// Mandatory operation should be supported by the device 
				// otherwise it is a failure
				Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is not supported on this device");
			}
			else
			{
				// Implying Vendor extension operation
				iReturn = PASS;
				Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is not supported on this device");
			}
			goto FAIL_EXIT;
		}
		else if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
			// There is no goto here. Control falls past the else block to FAIL_EXIT with iReturn
			// still FAIL.
			Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" operation test is abandoned. ");
		}
		else
		{
			// Initiator is sure that the operation is supported, by responder
			Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is supported on this device");
			int i = 0;
			for(; i < nNumIterations; i++)
			{
				RefTime = DateTime.Now;
				// Each pass opens the same DEFSESSIONID. This works only because the EndSession at
				// the end of the pass closes the session before the next open.
				ResponseCode = BeginSession(DEFSESSIONID);	
				server_time = (DateTime.Now-RefTime).TotalMilliseconds;
				if (i == 0) 
					min_time_response = max_time_response = server_time;
				else if (server_time > max_time_response)
					max_time_response = server_time;
				else if (server_time < min_time_response)
					min_time_response = server_time;		
				total_time_response += server_time;

				if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				{
					// A failed open leaves iReturn at FAIL. No EndSession is sent on this path;
					// RunTestCase sends one after the test returns.
					goto FAIL_EXIT;
				}
				// The close falls outside the timed interval, and its response is not checked.
				EndSession();
			}
			// The divisor of 10 is exact, because reaching this line means all ten opens
			// succeeded.
			double avg_time_response = total_time_response / nNumIterations;
			Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for OpenSession operation");
			Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. ");
			iReturn = PASS;
		}
		
		FAIL_EXIT:
		if(PASS == iReturn )
			Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" Operation Performance Test succeeded\n");
		else 
			Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" Operation Performance Test failed\n");

		return iReturn;
	}// OpenSessionOperationPerfTest

	/// <summary>
	/// Times ten CloseSession operations. Each pass first opens a session without timing it, then
	/// times EndSession. RunTestCase closes the session that PreRequisites opened before calling
	/// here, so the first BeginSession does not meet a session that is already open.
	/// </summary>
	int CloseSessionOperationPerfTest()
	{
		int iReturn = FAIL;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		int nNumIterations = 10;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		int i = 0;
		for(; i < nNumIterations; i++)
		{
			// Begin Session is needed for closing the session
			ResponseCode = BeginSession(DEFSESSIONID);
			// A failed open ends the test without a log line of its own.
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
			{
				goto FAIL_EXIT;
			}

			// The timer starts after the open, so only the close is measured.
			RefTime = DateTime.Now;
			ResponseCode = EndSession();
			server_time = (DateTime.Now-RefTime).TotalMilliseconds;
			if (i == 0) 
				min_time_response = max_time_response = server_time;
			else if (server_time > max_time_response)
				max_time_response = server_time;
			else if (server_time < min_time_response)
				min_time_response = server_time;		
			total_time_response += server_time;
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
			{
				Shell.Log(m_uShellLogLevel,"\nCloseSession operation has failed");
				goto FAIL_EXIT;
			}
		}
		// Ten closes were timed and all succeeded, so the total is divided by 10.
		double avg_time_response = total_time_response / nNumIterations;
		Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for CloseSession operation");
		Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString());
		iReturn = PASS;

		// Nothing is logged at this exit; failures are logged only where they occur.
		FAIL_EXIT:
		return iReturn;
	}// CloseSessionOperationPerfTest
	
	/// <summary>
	/// Times one CopyObject within a store and, when a second usable store exists, one CopyObject
	/// into that store. The first store listed is the source. The destination store is the first
	/// other store whose access capability is not SAC_DELETE. An object of the first supported
	/// format is found in the source, or added there. It is copied under an association other than
	/// its own parent, and then a non-association object is copied to the top level of the
	/// destination store. If GetStorageIDs fails the method returns FAIL silently. Only the
	/// cross-store copy, or the lack of a destination store, sets PASS.
	/// </summary>
	int CopyObjectOperationPerfTest()
	{
		int iReturn = FAIL;
		uint uObjectCount = 0;
		uint uDestStorage = 0;
		uint dwSourceStorage = 0;
		uint dwParent = 0;
		uint[] aStoreHandles = null;
		uint[] aHandles = null;
		MTP_FORMATCODE[] afcFormatCodes = null;
		double server_time = 0.0;
		IMtpStorageInfo pStorageInfo = null;
		IMtpObjectInfo pObjectInfo = null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		DateTime RefTime;
		// Get the number of stores supported by the device
		ResponseCode = GetStorageIDs(out aStoreHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
		else
		{
			// The first store is always the source, and the loop below never chooses it as the
			// destination.
			dwSourceStorage = aStoreHandles[0];
			// Get the write accessible storeHandle to copy an object in it
			foreach (uint dwStoreHandle in aStoreHandles)
			{
				// Skipping the source means uDestStorage stays 0 on a single-store device. That
				// later ends the test with PASS before the cross-store copy.
				if(dwStoreHandle == dwSourceStorage)
				{
					continue;
				}
				// A failing GetStorageInfo on any other store aborts the whole test, even if a
				// later store could have served.
				ResponseCode = GetStorageInfo(dwStoreHandle,out pStorageInfo);
				if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
					goto FAIL_EXIT;
				// Stores that report SAC_DELETE as their access capability are passed over. The
				// first other store becomes the destination and the search stops.
				if(MTP_STORAGEACCESSCAPABILITY.SAC_DELETE == pStorageInfo.GetAccessCapability())
				{
					Shell.Log(m_uShellLogLevel,"\nStore does not have Delete permission");
				}
				else
				{
					uDestStorage = dwStoreHandle;
					break;				
				}
			}
			// Get the object formats supported by the device
			ResponseCode = EnumerateObjectFormats(out afcFormatCodes);
			if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
				goto FAIL_EXIT;
			if((null == afcFormatCodes) || (0 == afcFormatCodes.Length))
				Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
			else
			{
				// Get a object handle to copy
				ResponseCode = EnumObjectsOfSpecficAttrib(dwSourceStorage, afcFormatCodes[0], 0, out uObjectCount, out aHandles);
				if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
					goto FAIL_EXIT;
				// With no objects found, one object is added and the enumeration is repeated. The
				// test continues only if handles then come back.
				if(0 == uObjectCount)
				{
					// Even after trying to add objects, objects are not added in the store
					Shell.Log(m_uShellLogLevel,"\nNo objects are there in store. Trying to add some object");
					ResponseCode = AddObjectToStore(dwSourceStorage,afcFormatCodes[0], 1);	
					// PartialDeletion from AddObjectToStore ends the test at once, without the log
					// line the other failures get.
					if(MTP_RESPONSECODE.PartialDeletion == ResponseCode)
						goto FAIL_EXIT;
					if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
					{
						Shell.Log(m_uShellLogLevel,"\nAddObjectToStore failed.");
						goto FAIL_EXIT;
					}
					else
					{
						ResponseCode = EnumObjectsOfSpecficAttrib(dwSourceStorage, afcFormatCodes[0], 0, out uObjectCount, out aHandles);
						if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
						{
							Shell.Log(m_uShellLogLevel,"\nEnumObjectsOfSpecficAttrib failed.");
							goto FAIL_EXIT;
						}
						else if((null == aHandles) || (0 == aHandles.Length))
						{
							Shell.Log(m_uShellLogLevel,"\nThere are no objects in Store. CopyObject performance test is abandoned.");
							goto FAIL_EXIT;
						}
					}			
				}
				// The object's parent is read so the same-store copy can target an association
				// other than the one that already holds it.
				ResponseCode = GetObjectInfo(aHandles[0],out pObjectInfo);
				if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					goto FAIL_EXIT;

				uint dwObjectParent = pObjectInfo.GetParentHandle();

				uint[] aAssociationHandlesStore = null;
				uObjectCount = 0;
				// The associations in the source store are the candidate parents for the
				// same-store copy.
				ResponseCode = EnumerateAssociationObjects(dwSourceStorage, out aAssociationHandlesStore);
				if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					goto FAIL_EXIT;
				if((null == aAssociationHandlesStore) || (0 == aAssociationHandlesStore.Length))
				{
					// With no associations the same-store copy is skipped and only logged; the
					// cross-store copy below still runs.
					Shell.Log(m_uShellLogLevel,"\nThere are no associations available in the store.The test is abandoned.");
				}
				else 
				{
					// Get the destination handle
					foreach (uint dwAssociationParent in aAssociationHandlesStore)
						if(dwObjectParent != dwAssociationParent)
						{
							// Takes the first association that is not the object's current parent.
							// Example: parent 7 and associations 7 and 12 give dwParent 12. If
							// every association equals the parent, dwParent stays 0.
							dwParent = dwAssociationParent;
							break;
						}
					// This could result when there is no other associations other than root
					if((0 == dwParent)&&(0 == dwObjectParent))
					{
						// Both values zero means the object sits at parent 0 and no other
						// association was found, so there is no distinct parent to copy to within
						// the store. If only dwParent is 0, the copy goes under parent 0, which
						// differs from the object's own parent.
						Shell.Log(m_uShellLogLevel,"\nDoes not contain associations other than root. Can not test CopyObject in same store");
					}
					else
					{
						// Only the copy call is timed. A single sample is logged, with no minimum,
						// maximum or average.
						RefTime = DateTime.Now;
						ResponseCode = CopyObject(aHandles[0],dwSourceStorage,dwParent);
						TimeSpan diff = DateTime.Now-RefTime;
						server_time = diff.TotalMilliseconds;
						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
							goto FAIL_EXIT;
						// A successful same-store copy alone does not set PASS.
						Shell.Log(m_uShellLogLevel,"\nTime taken by CopyObject Operation to copy object in the same store : " + server_time.ToString() + " ms.");
					}
				}

				// No destination store (a single store, or all other stores reporting SAC_DELETE)
				// still counts as PASS once the same-store part has run.
				if(0 == uDestStorage)
				{
					Shell.Log(m_uShellLogLevel,"\nThere are no multiple stores in this device. Copying objects across multiple stores cannot be tested.");
					iReturn = PASS;
					goto FAIL_EXIT;
				}
				// Get a object handle to copy
				ResponseCode = GetNonAssociationObjectHandles(dwSourceStorage,0, out aHandles);
				// The handle list is replaced with the non-association objects of the source
				// store, and the first of them is copied. An empty list only logs and leaves
				// iReturn at FAIL.
				if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					goto FAIL_EXIT;
				else if((null == aHandles) || (0 == aHandles.Length))
					Shell.Log(m_uShellLogLevel,"\nNo non-association objects to move. MoveObject across stores cannot be tested.");
				else 
				{
					RefTime = DateTime.Now;
					// Parent 0 places the copy at the top level of the other store.
					ResponseCode = CopyObject(aHandles[0],uDestStorage,0);
					TimeSpan diff = DateTime.Now-RefTime;
					server_time = diff.TotalMilliseconds;
					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						goto FAIL_EXIT;
					Shell.Log(m_uShellLogLevel,"\nTime taken by CopyObject Operation to copy object across stores : " + server_time.ToString() + " ms.");
					// This is the only place the cross-store path sets PASS.
					iReturn = PASS;
				}
			} // check#16 : ensuring that some object formats are supported
		} // check#0 : ensuring that there exists some stores
		FAIL_EXIT:
		return iReturn;
	} // CopyObjectOperationPerfTest

	/// <summary>
	/// Times one DeleteObject for every object that EnumerateObjects finds across all stores and
	/// all supported formats, adding objects first if none exist. The objects it enumerates are
	/// removed from the device, and the first failed delete ends the test. The average divides the
	/// total by the number of handles deleted.
	/// </summary>
	int DeleteObjectOperationPerfTest()
	{
		int iReturn = FAIL;
		uint[] aStoreHandles = null;
		uint[] aHandles = null;
		MTP_FORMATCODE[] afcFormatCodes = null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		// Foreach gives no index, so this flag takes the place of the i == 0 test that the counted
		// loops use to seed minimum and maximum.
		bool first = true;
		// Get the number of stores supported by the device
		ResponseCode = GetStorageIDs(out aStoreHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
		else
		{
			// Get the object formats supported by the device
			ResponseCode = EnumerateObjectFormats(out afcFormatCodes);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			if((null == afcFormatCodes) || (0 == afcFormatCodes.Length))
				Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
			else
			{
				// Enumerates every store and every supported format in one call.
				ResponseCode = EnumerateObjects(aStoreHandles, afcFormatCodes, out aHandles);
				if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					goto FAIL_EXIT;
				if((null == aHandles) || (0 == aHandles.Length))
				{
					// Even after trying to add objects, objects are not added in the store
					Shell.Log(m_uShellLogLevel,"\nNo objects are there in store. Trying to add some object");
					// Requests two objects, passing store 0 and format 0 rather than values from
					// the lists above.
					ResponseCode = AddObjectToStore(0,(MTP_FORMATCODE)0, 2);	
					if(MTP_RESPONSECODE.PartialDeletion == ResponseCode)
						goto FAIL_EXIT;
					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					{
						Shell.Log(m_uShellLogLevel,"\nAddObjectToStore failed.");
						goto FAIL_EXIT;
					}
					else
					{
						ResponseCode = EnumerateObjects(aStoreHandles, afcFormatCodes, out aHandles);
						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						{	
							Shell.Log(m_uShellLogLevel,"\nEnumerateObjects failed.");
							goto FAIL_EXIT;
						}
						else if((null == aHandles) || (0 == aHandles.Length))
						{
							Shell.Log(m_uShellLogLevel,"\nThere are no objects in Store. DeletObject performance test is abandoned.");
							goto FAIL_EXIT;
						}
					}			
				}
				// Every handle is deleted in turn. The list is not filtered, so the test deletes
				// everything it enumerated.
				foreach (uint dwObjHandle in aHandles)
				{
					// Delete the object handle obtained as enumerated handle
					RefTime = DateTime.Now;
					// Format 0 is passed with each handle, and each handle gets its own timed
					// delete.
					ResponseCode = DeleteObject(dwObjHandle,(MTP_FORMATCODE)0);
					TimeSpan diff = DateTime.Now-RefTime;
					server_time = diff.TotalMilliseconds;

					if (first)
					{
						min_time_response = max_time_response = server_time;
						first = false;
					}
					else if (server_time > max_time_response)
						max_time_response = server_time;
					else if (server_time < min_time_response)
						min_time_response = server_time;		
					total_time_response += server_time;

					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					{
						Shell.Log(m_uShellLogLevel,"\nGetObject Operation Functional Test failed\n");
						goto FAIL_EXIT;
					}
				}
				// aHandles is not empty here, so the divisor is never 0. Example: four deletions
				// totalling 20 ms give 5 ms.
				double avg_time_response = total_time_response / aHandles.Length;
				Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for DeleteObject operation");
				Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. Total no of Objects: "+ aHandles.Length.ToString());
				iReturn = PASS;
			} // check#16 : ensuring that some object formats are supported
		} // check#0 : ensuring that there exists some stores
		FAIL_EXIT:
		return iReturn;
	} // DeleteObjectOperationPerfTest

	/// <summary>
	/// Formats the first store that GetStorageInfo does not report as read-only and logs the time
	/// of that single FormatStore call. Stores that return StoreReadOnly are skipped, and any other
	/// failed response ends the test with FAIL. If every store is read-only the test still passes,
	/// with a log line. The store's contents are erased by the format.
	/// </summary>
	int FormatStoreOperationPerfTest()
	{
		int iReturn = FAIL;
		uint[] aStoreHandles = null;
		IMtpStorageInfo pStorageInfo= null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		DateTime RefTime;
		double server_time = 0.0;

		// Get the number of stores supported by the device
		ResponseCode = GetStorageIDs(out aStoreHandles);
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
		else
		{
			//ForEach storeHandle get the storage info and formt one by one till the format is successful
			foreach (uint dwStoreHandle in aStoreHandles)
			{
				// Get storage info to know its format
				ResponseCode = GetStorageInfo(dwStoreHandle,out pStorageInfo,false);
				// StoreReadOnly is recognised from GetStorageInfo's response, so a read-only store
				// never reaches FormatStore.
				if(MTP_RESPONSECODE.StoreReadOnly == ResponseCode)
				{	
					// We can not format this store
					continue;
				}
				else if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
				{
					Shell.Log(m_uShellLogLevel,"\nGetStorageInfo failed with response code "+ResponseCode.ToString());
					goto FAIL_EXIT;
				}
				RefTime = DateTime.Now;
				// Attempt to format this store
				ResponseCode = FormatStore(dwStoreHandle,pStorageInfo.GetFileSystemType());
				TimeSpan diff = DateTime.Now-RefTime;
				server_time = diff.TotalMilliseconds;
				if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				{
					Shell.Log(m_uShellLogLevel,"\nFormatStore failed with response code "+ResponseCode.ToString());
					goto FAIL_EXIT;
				}
				Shell.Log(m_uShellLogLevel,"\nTime taken by FormatStore Operation : " + server_time.ToString() + " ms.");

				// Formatting one store is enough for the performance measurement
				iReturn = PASS;
				// Stops after the first successful format; later stores are left untouched.
				break;	// just for performance test 				
			} // go through individual storage id
			// FAIL at this point can only mean the loop finished without formatting anything,
			// because every failing call jumps past this check.
			if(FAIL == iReturn)
			{
				// If code reaches here then it is clear that all the stores are read only 
				// or none of the stores support formatting 
				iReturn = PASS;
				Shell.Log(m_uShellLogLevel,"\nNo stores are available for formatting.");
			
			} // check#1 : ensuring that there exists atleast one store which is writable
			else
				iReturn = PASS;
		} // check#0 : ensuring that there exists some stores
		FAIL_EXIT:
		return iReturn;
	} // FormatStoreOperationPerfTest

	/// <summary>
	/// Times one GetDevicePropDesc for each device property that EnumerateProperties reports, then
	/// logs the statistics with the property count. Responses from GetDevicePropDesc are not acted
	/// on, so every property's time counts. The test returns FAIL only when EnumerateProperties
	/// itself fails; a null list also leaves FAIL, with a log line.
	/// </summary>
	int GetDevPropDescOperationPerfTest()
	{
		int iReturn = FAIL;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		MTP_DEVICEPROPCODE[] adPropCodes = null;
		bool first = true;
		ResponseCode = EnumerateProperties(out adPropCodes);
		//checking whether the number of property codes  is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if(null == adPropCodes)
			Shell.Log(m_uShellLogLevel,"\nNo supported properties available. GetDevicePropDesc performance test is abandoned");
		else
		{	
			Shell.Log(m_uShellLogLevel,"\nPerformance is measured for all supported properties");
			// go through all the supported properties
			IMtpDevicePropDesc pPropDesc = null;
			// pPropDesc is overwritten on each pass and only the timing is used.
			foreach (MTP_DEVICEPROPCODE propCode in adPropCodes)
			{
				RefTime = DateTime.Now;
				ResponseCode = GetDevicePropDesc(propCode,out pPropDesc);
				TimeSpan diff = DateTime.Now-RefTime;
				server_time = diff.TotalMilliseconds;
				if (first)
				{
					min_time_response = max_time_response = server_time;
					first = false;
				}
				else if (server_time > max_time_response)
					max_time_response = server_time;
				else if (server_time < min_time_response)
					min_time_response = server_time;		
				total_time_response += server_time;

				if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
				{
				}

			} // go thru all the supported properties

			// Each property was timed exactly once, so the divisor is the property count.
			double avg_time_response = total_time_response / adPropCodes.Length;
			Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetDevicePropDesc operation");
			Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. Total no of Properties: "+ adPropCodes.Length.ToString());
			iReturn = PASS;
		} // check#0 : ensuring that there exists some supported properties
		return iReturn;
	} // GetDevPropDescOperationPerfTest

	/// <summary>
	/// Times GetDevicePropValue for each device property whose data type can be read. Properties
	/// whose GetDataType fails are counted in j and skipped, so they stay out of both the average
	/// and the reported count. A failed value read ends the test with FAIL.
	/// </summary>
	int GetDevPropValueOperationPerfTest()
	{
		int iReturn = FAIL;
		MTP_DATATYPE datatype = (MTP_DATATYPE)0;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		bool first = true;
		// Counts the properties skipped because their data type could not be read.
		int j = 0;
		MTP_DEVICEPROPCODE[] adPropCodes = null;
		ResponseCode = EnumerateProperties(out adPropCodes);
		//checking whether the number of property codes  is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if(null == adPropCodes)
			Shell.Log(m_uShellLogLevel,"\nNo supported properties available. GetDevicePropValue performance test is abandoned");
		else
		{	
			object value = null;
			Shell.Log(m_uShellLogLevel,"\nPerformance is measured for all supported properties");
			// go through all the supported properties
			foreach (MTP_DEVICEPROPCODE propCode in adPropCodes)
			{
				// The data type is fetched, untimed, before each read because GetDevicePropValue
				// needs it.
				ResponseCode = GetDataType(propCode,out datatype);
				if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				{	
					Shell.Log(m_uShellLogLevel,"\nUnable to get property data type Continue with next supported property");
					j++;
					continue;
				}
				RefTime = DateTime.Now;
				// Only the value read is timed; value is overwritten on each pass and not
				// examined.
				ResponseCode = GetDevicePropValue(propCode,datatype,out value);
				TimeSpan diff = DateTime.Now-RefTime;
				server_time = diff.TotalMilliseconds;
				if (first)
				{
					min_time_response = max_time_response = server_time;
					first = false;
				}
				else if (server_time > max_time_response)
					max_time_response = server_time;
				else if (server_time < min_time_response)
					min_time_response = server_time;		
				total_time_response += server_time;

				if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
				{
					goto FAIL_EXIT;
				}

			} // go thru all the supported properties
			// If every property was skipped, the average falls back to the maximum, which is still
			// 0, so there is no division by zero. Example: 6 properties with 2 skipped divide the
			// total by 4.
			double avg_time_response=max_time_response;
			if(adPropCodes.Length != j)
			  avg_time_response = total_time_response / (adPropCodes.Length-j);
			Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetDevicePropValue operation");
			// The logged count is the number of properties actually timed.
			int totalcount = adPropCodes.Length-j;
			Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. Total no of Properties: "+ totalcount.ToString());
			iReturn = PASS;
		} // check#0 : ensuring that there exists some supported propw
		FAIL_EXIT:
		return iReturn;
	} // GetDevPropValueOperationPerfTest

	/// <summary>
	/// Times GetNumObjects with format 0 on every store, in ten rounds over the store list, after
	/// checking that stores and object formats exist. The average divides by ten times the store
	/// count. Example: 2 stores give 20 calls, so a 40 ms total averages 2 ms.
	/// </summary>
	int GetNumObjectsOperationPerfTest()
	{
		// First get the available storeIDs in this device
		// Then for each storeID do GetNumObjects
		int iReturn = FAIL;
		uint[] aStoreHandles = null;
		uint uObjectCount = 0;
		MTP_FORMATCODE[] afcFormatCodes = null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		int nNumIterations = 10;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		bool first = true;
		// Get the number of stores supported by the device
		ResponseCode = GetStorageIDs(out aStoreHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
		else
		{
			// Get the object formats supported by the device
			ResponseCode = EnumerateObjectFormats(out afcFormatCodes);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			if((null == afcFormatCodes) || (0 == afcFormatCodes.Length))
				Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
			else
			{
				// The format list is only checked for being non-empty; no format from it is passed
				// to GetNumObjects.
				Shell.Log(m_uShellLogLevel,"\nTest GetNumObjects with FormatCode as 0x00000000 started.");
				//Get iNumIterations*No Of Stores times
				for(int j=0; j<nNumIterations; j++)
				{
					foreach (uint dwStoreHandle in aStoreHandles)
					{
						RefTime = DateTime.Now;
						// Attempt to get the number of objects
						ResponseCode = GetNumObjects(dwStoreHandle,0x00000000, out uObjectCount);
						TimeSpan diff = DateTime.Now-RefTime;
						server_time = diff.TotalMilliseconds;
						if (first)
						{
							min_time_response = max_time_response = server_time;
							first = false;
						}
						else if (server_time > max_time_response)
							max_time_response = server_time;
						else if (server_time < min_time_response)
							min_time_response = server_time;		
						total_time_response += server_time;
						if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
						{
							goto FAIL_EXIT;
						}
					}
				}
				// Every call succeeded if control reaches here, so the product of rounds and
				// stores is the exact number of samples.
				double avg_time_response = total_time_response / (nNumIterations*aStoreHandles.Length);
				Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetNumObjects operation");
				Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. Total no of Objects: "+ aStoreHandles.Length.ToString());
				iReturn = PASS;
			} // check#16 : ensuring that some object formats are supported
		} // check#0 : ensuring that there exists some stores
		FAIL_EXIT:
		return iReturn;
	} // GetNumObjectsOperationPerfTest

	/// <summary>
	/// Times GetObjectHandles with format 0 on every store, in ten rounds over the store list, and
	/// logs the statistics. Unlike the GetNumObjects test, no object format list is needed. Any
	/// failed call ends the test with FAIL.
	/// </summary>
	int GetObjectHandlesOperationPerfTest()
	{
		// First get the available storeIDs in this device
		// Then for each storeID do GetObjectHandles
		int iReturn = FAIL;
		uint[] aStoreHandles = null;
		uint uObjectCount = 0;
		ResponseCode =MTP_RESPONSECODE.Undefined;
		int nNumIterations = 10;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		bool first = true;
		// Get the number of stores supported by the device
		ResponseCode = GetStorageIDs(out aStoreHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
		else
		{
			Shell.Log(m_uShellLogLevel,"\nTest GetObjectHandles with single StorageID and format code not specified.");
			//Get iNumIterations*No Of Stores times
			for(int j=0; j<nNumIterations; j++)
			{
				foreach (uint dwStoreHandle in aStoreHandles)
				{
					RefTime = DateTime.Now;
					// uObjectCount receives the handle count and is not checked.
					ResponseCode = GetObjectHandles(dwStoreHandle,(MTP_FORMATCODE)0,out uObjectCount);
					TimeSpan diff = DateTime.Now-RefTime;
					server_time = diff.TotalMilliseconds;
					if (first)
					{
						min_time_response = max_time_response = server_time;
						first = false;
					}
					else if (server_time > max_time_response)
						max_time_response = server_time;
					else if (server_time < min_time_response)
						min_time_response = server_time;		
					total_time_response += server_time;
					if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
					{
						goto FAIL_EXIT;
					}
				}
			}
			// Example: 3 stores over ten rounds give 30 samples.
			double avg_time_response = total_time_response / (nNumIterations*aStoreHandles.Length);
			Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetObjectHandles operation");
			Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. Total no of Objects: "+ aStoreHandles.Length.ToString());					
			iReturn = PASS;
		} // check#0 : ensuring that there exists some stores
		FAIL_EXIT:
		return iReturn;
	} // GetObjectHandlesOperationPerfTest

	/// <summary>
	/// Fetches the handles of all objects, adding one object if there are none, then times
	/// GetObjectInfo on every handle in ten rounds. The average divides by ten times the handle
	/// count. Example: 3 handles give 30 calls. If the first handle query fails, the method returns
	/// FAIL without a log line.
	/// </summary>
	int GetObjectInfoOperationPerfTest()
	{
		int iReturn = FAIL;
		uint uObjectCount = 0;
		uint[] aObjectHandles = null;
		IMtpObjectInfo pObjectInfo= null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		//Get iNumIterations times setoftest on availableobjecthandles
		//Get objecthandles
		//For each available objecthandle, do getobjectinfo
		int nNumIterations = 10; 
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		bool first = true;
		// The same 0xFFFFFFFF argument is passed again after an object is added, so both queries
		// enumerate the same way.
		ResponseCode = GetObjectHandles(0xFFFFFFFF,(MTP_FORMATCODE)0,0,out uObjectCount, out aObjectHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else
		{
			if( 0 == uObjectCount)
			{
				// Even after trying to add objects, objects are not added in the store
				Shell.Log(m_uShellLogLevel,"\nNo objects are there in store. Trying to add some object");
				// Asks for one object, passing store 0 and format 0.
				ResponseCode = AddObjectToStore(0,(MTP_FORMATCODE)0, 1);	
				if(MTP_RESPONSECODE.PartialDeletion == ResponseCode)
					goto FAIL_EXIT;
				if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				{
					Shell.Log(m_uShellLogLevel,"\nAddObjectToStore failed.");
					goto FAIL_EXIT;	
				}
				ResponseCode = GetObjectHandles(0xFFFFFFFF,(MTP_FORMATCODE)0,0,out uObjectCount, out aObjectHandles);
				// After adding, the test needs a successful response, a nonzero count and a handle
				// array before it starts timing.
				if ( (MTP_RESPONSECODE.OperationResponded != ResponseCode) || ( 0 == uObjectCount) || ( null == aObjectHandles))
				{
					Shell.Log(m_uShellLogLevel,"\nGetObjectHandles failed.");
					goto FAIL_EXIT;
				}				
			}
			for(int j=0; j<nNumIterations; j++)
			{
				// Get the information regarding each handle
				foreach (uint dwObjHandles in aObjectHandles)
				{
					//Get the object information for this object handle
					RefTime = DateTime.Now;
					// pObjectInfo is overwritten on each pass and not examined.
					ResponseCode = GetObjectInfo(dwObjHandles,out pObjectInfo);
					TimeSpan diff = DateTime.Now-RefTime;
					server_time = diff.TotalMilliseconds;
					if (first)
					{
						min_time_response = max_time_response = server_time;
						first = false;
					}
					else if (server_time > max_time_response)
						max_time_response = server_time;
					else if (server_time < min_time_response)
						min_time_response = server_time;		
					total_time_response += server_time;

					if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
					{
						goto FAIL_EXIT;
					}
				} 						
			}
			double avg_time_response = total_time_response / (nNumIterations*aObjectHandles.Length);
			Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetObjectInfo operation");
			Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. Total no of Objects: "+ aObjectHandles.Length.ToString());				
			iReturn = PASS;
		} // check#0 : ensuring that there exists some stores
		FAIL_EXIT:
		return iReturn;
	} // GetObjectInfoOperationPerfTest

	/// <summary>
	/// Times GetObject on up to five non-association objects from the first store, ten rounds per
	/// object, reading into one preallocated buffer. If the first query returns no objects, objects
	/// are added using the supported formats. The average divides by ten times the handle count.
	/// Example: 3 handles give 30 calls.
	/// </summary>
	int GetObjectOperationPerfTest()
	{
		int iReturn = FAIL;
		uint[] aStoreHandles = null;
		uint[] aHandles = null;
		MTP_FORMATCODE[] afcFormatCodes = null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		// Get 5 objects at max
		int nNumIterations = 10;
		// Cap on the number of handles requested from GetNonAssociationObjectHandles.
		uint nMaxSupportedObjects = 5;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		bool first = true;
		ResponseCode = GetStorageIDs(out aStoreHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
		else
		{
			// Get the object formats supported by the device
			ResponseCode = EnumerateObjectFormats(out afcFormatCodes);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			if((null == afcFormatCodes) || (0 == afcFormatCodes.Length))
				Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
			else
			{
				// Get an enumerated object handle
				uint objectcount = 0;
				// A failing query only logs, and iReturn stays FAIL.
				ResponseCode = GetNonAssociationObjectHandles(aStoreHandles[0],0x00000000, nMaxSupportedObjects, out objectcount, out aHandles);
				if (MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
					Shell.Log(m_uShellLogLevel,"\nGetNonAssociationObjectHandles failed. GetObject Performance test is abandoned.");
				else
				{
					// Even after trying to add objects, objects are not added in the store
					if((0 == objectcount) || (null == aHandles))
					{
						Shell.Log(m_uShellLogLevel,"\nNo objects are there in store. Trying to add object.");
						// The whole format list is passed here, unlike the single-format adds in
						// other tests.
						ResponseCode = AddObjectToStore(aStoreHandles[0], afcFormatCodes);	
						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						{
							Shell.Log(m_uShellLogLevel,"\nUnable to add objects to store " + aStoreHandles[0].ToString() + "GetObject Performance test is abandoned.");
							goto FAIL_EXIT;
						}
						ResponseCode = GetNonAssociationObjectHandles(aStoreHandles[0], 0x00000000,nMaxSupportedObjects, out objectcount, out aHandles);
						if (MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
						{
							Shell.Log(m_uShellLogLevel,"\nGetNonAssociationObjectHandles failed. GetObject Performance test is abandoned.");
							goto FAIL_EXIT;
						}
						if((null == aHandles) || (0 == objectcount))
						{
							Shell.Log(m_uShellLogLevel,"\nThere are no objects in Store. GetObject Performance test is abandoned.");
							goto FAIL_EXIT;
						}
					}
					////Get nNumIterations times setoftest on availableobjecthandles
					uint ObjectByte = 0;
					// Size passed with the buffer to GetObject as its limit.
					uint MaxObjSize = 16384000; // 16MB
					byte[] ObjectBuffer = null;
					try
					{
						// The buffer is allocated once, outside the timed loop, so the allocation
						// cost is not in any sample. A failed allocation ends the test.
						ObjectBuffer = new byte[MaxObjSize];
					}
					catch(Exception objExcept)
					{
						Shell.Log(m_uShellLogLevel,"\nGetObject Buffer allocation failed.Can not proceed with GetObject performance test. Exception: "+objExcept.Message);
						goto FAIL_EXIT;
					}
					for(int j=0; j<nNumIterations; j++)
					{
						//For each available object handle, do getobject
						foreach (uint dwObjHandles in aHandles)
						{
							RefTime = DateTime.Now;
							// ObjectBuffer is passed by ref and reused for every call. ObjectByte
							// receives the byte count and is not checked.
							ResponseCode = GetObject(dwObjHandles,ref ObjectBuffer,MaxObjSize,out ObjectByte);
							TimeSpan diff = DateTime.Now-RefTime;
							server_time = diff.TotalMilliseconds;
							if (first)
							{
								min_time_response = max_time_response = server_time;
								first = false;
							}
							else if (server_time > max_time_response)
								max_time_response = server_time;
							else if (server_time < min_time_response)
								min_time_response = server_time;		
							total_time_response += server_time;

							if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
							{
								goto FAIL_EXIT;
							}
						} 
					
					}
					double avg_time_response = total_time_response / (nNumIterations*aHandles.Length);
					Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetObject operation");
					Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. Total no of Objects: "+ aHandles.Length.ToString());
					iReturn = PASS;
				}
			} // check#16 : ensuring that some object formats are supported
		} // check#0 : ensuring that there exists some stores
		FAIL_EXIT:
		return iReturn;
	} // GetObjectOperationPerfTest

	/// <summary>
	/// Reads the first 0x1000 bytes of up to five non-association objects in the first store, with
	/// one timed GetPartialObject per object. Objects are added from the supported formats if none
	/// are found. The average divides by the handle count.
	/// </summary>
	int GetPartialObjectOperationPerfTest()
	{
		int iReturn = FAIL;
		// 0x1000 is 4096 bytes. It is both the buffer size and the length requested from offset 0.
		uint GetObjectSize = 0x1000;
		// Cap on the number of handles requested from GetNonAssociationObjectHandles.
		uint uMaxHandlesSupported = 5;
		byte[] ObjectBuffer = null;
		uint uObjectByte = 0;
		uint[] aStoreHandles = null;
		uint [] aHandles = null;
		MTP_FORMATCODE[] afcFormatCodes = null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		bool first = true;
		ResponseCode = GetStorageIDs(out aStoreHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
		else
		{
			// Get the object formats supported by the device
			ResponseCode = EnumerateObjectFormats(out afcFormatCodes);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			if((null == afcFormatCodes) || (0 == afcFormatCodes.Length))
				Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
			else
			{
				// Get an enumerated object handle
				uint objectcount = 0;
				ResponseCode = GetNonAssociationObjectHandles(aStoreHandles[0],0x00000000, uMaxHandlesSupported, out objectcount, out aHandles);
				if (MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
					Shell.Log(m_uShellLogLevel,"\nGetNonAssociationObjectHandles failed. GetPartialObject Performance test is abandoned.");
				else
				{
					// Even after trying to add objects, objects are not added in the store
					if((0 == objectcount) || (null == aHandles))
					{
						Shell.Log(m_uShellLogLevel,"\nNo objects are there in store. Trying to add object.");
						ResponseCode = AddObjectToStore(aStoreHandles[0], afcFormatCodes);	
						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						{
							Shell.Log(m_uShellLogLevel,"\nUnable to add objects to store " + aStoreHandles[0].ToString() + "GetPartialObject Performance test is abandoned.");
							goto FAIL_EXIT;
						}
						ResponseCode = GetNonAssociationObjectHandles(aStoreHandles[0], 0x00000000,uMaxHandlesSupported, out objectcount, out aHandles);
						if (MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
						{
							Shell.Log(m_uShellLogLevel,"\nGetNonAssociationObjectHandles failed. GetPartialObject Performance test is abandoned.");
							goto FAIL_EXIT;
						}
						if((null == aHandles) || (0 == objectcount))
						{
							Shell.Log(m_uShellLogLevel,"\nThere are no objects in Store. GetPartialObject Performance test is abandoned.");
							goto FAIL_EXIT;
						}
					}
					try
					{
						ObjectBuffer = new byte[GetObjectSize];
					}
					catch(Exception objExcept)
					{
						Shell.Log(m_uShellLogLevel,"\nObjectBuffer allocation failed.Can not proceed with GetPartialObject performance test.  Exception: "+objExcept.Message);
						goto FAIL_EXIT;
					}
					//For each available object handle, do partialGetObject

					uObjectByte = 0;
					foreach (uint dwObjHandles in aHandles)
					{
						RefTime = DateTime.Now;
						// Offset 0 and length GetObjectSize, so every object is read from its
						// start, and at most 4096 bytes of it.
						ResponseCode = GetPartialObject(dwObjHandles, 0, GetObjectSize, ref ObjectBuffer,out uObjectByte);
						TimeSpan diff = DateTime.Now-RefTime;
						server_time = diff.TotalMilliseconds;
						if (first)
						{
							min_time_response = max_time_response = server_time;
							first = false;
						}
						else if (server_time > max_time_response)
							max_time_response = server_time;
						else if (server_time < min_time_response)
							min_time_response = server_time;		
						total_time_response += server_time;
						
						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						{
							goto FAIL_EXIT;
						}
					} 
					// One call per handle, so the divisor is the handle count.
					double avg_time_response = total_time_response / aHandles.Length;
					Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetPartialObject operation");
					Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. Total no of Objects: "+ aHandles.Length.ToString());
					iReturn = PASS;
				} 
			} // check#16 : ensuring that some object formats are supported
		} // check#0 : ensuring that there exists some stores
		FAIL_EXIT:
		return iReturn;
	} // GetPartialObjectOperationPerfTest

	/// <summary>
	/// Times ten GetStorageIDs calls; the test needs no objects or formats. An empty or null store
	/// list in any round counts as failure.
	/// </summary>
	int GetStorageIdsOperationPerfTest()
	{
		int iReturn = FAIL;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		uint[] aStoreHandles = null;
		int nNumIterations = 10;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;

		// Get the available storeIDs in this device
		int i = 0;
		for(; i < nNumIterations; i++)
		{
			RefTime = DateTime.Now;
			ResponseCode = GetStorageIDs(out aStoreHandles);
			server_time = (DateTime.Now-RefTime).TotalMilliseconds;
			if (i == 0) 
				min_time_response = max_time_response = server_time;
			else if (server_time > max_time_response)
				max_time_response = server_time;
			else if (server_time < min_time_response)
				min_time_response = server_time;		
			total_time_response += server_time;
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			// An empty list fails the test even though the call itself responded.
			if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			{
				Shell.Log(m_uShellLogLevel,"\nNo stores are found");
				goto FAIL_EXIT;
			}
		}
		double avg_time_response = total_time_response / nNumIterations;
		Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetStorageIDs operation");
		Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString());
		iReturn = PASS;

		FAIL_EXIT:
			return iReturn;
	}// GetStorageIdsOperationPerfTest

	/// <summary>
	/// Times GetStorageInfo for each store ID whose low 16 bits are nonzero, in ten rounds over the
	/// store list. Any failed call ends the test with FAIL after logging the response code.
	/// </summary>
	int GetStorageInfoOperationPerfTest()
	{
		int iReturn = FAIL;
		uint[] aStoreHandles = null;
		IMtpStorageInfo pStorageInfo = null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		int nNumIterations = 10;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		bool first = true;
		// Get the number of stores supported by the device
		ResponseCode = GetStorageIDs(out aStoreHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
		else
		{
			//Get nNumIterations times setoftest on available stores
			for(int j=0; j<nNumIterations; j++)
			{
				foreach (uint dwStoreHandle in aStoreHandles)
				{
					// Skip storage ids without a logical storage part
					if((dwStoreHandle & 0x0000FFFF) == 0)
					{
						continue;
					}
					RefTime = DateTime.Now;
					ResponseCode = GetStorageInfo(dwStoreHandle,out pStorageInfo,false);
					TimeSpan diff = DateTime.Now-RefTime;
					server_time = diff.TotalMilliseconds;
					if (first)
					{
						min_time_response = max_time_response = server_time;
						first = false;
					}
					else if (server_time > max_time_response)
						max_time_response = server_time;
					else if (server_time < min_time_response)
						min_time_response = server_time;		
					total_time_response += server_time;
					if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
					{
						Shell.Log(m_uShellLogLevel,"\nGetStorageInfo failed with response code "+ResponseCode.ToString());
						goto FAIL_EXIT;
					}
				} // go through individual storage id
			}
			// if no store was measured the average time is not computed
			double avg_time_response=0;
			// A zero total is taken to mean that no store was measured; the test then passes with
			// a log line.
			if(0 == total_time_response)
			{
			  Shell.Log(m_uShellLogLevel,"\nGetStorageInfo can not be tested as no valid stores are available");
			  iReturn = PASS;
			}
			else
			{   
			  avg_time_response= total_time_response / (nNumIterations*aStoreHandles.Length);
			  Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetStorageInfo operation");
			  Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString() + " ms. Total no of Stores: "+aStoreHandles.Length);
			  iReturn = PASS;
			}
		} // check#0 : ensuring that there exists some stores
		FAIL_EXIT:
		return iReturn;
	} // GetStorageInfoOperationPerfTest

	/// <summary>
	/// Finds up to five image objects in the first store, adding objects if none are found. It
	/// takes the first handle that IsThisAnImageObject accepts and times GetThumb on that one
	/// handle ten times into a 154000-byte buffer. The logged object count is the number of handles
	/// enumerated, not the number read.
	/// </summary>
	int GetThumbOperationPerfTest()
	{
		int iReturn = FAIL;
		// Buffer size, also passed to GetThumb as its limit.
		uint uMaxObjSize = 154000; // 154KB
		uint uObjectByte = 0;
		uint[] aStoreHandles = null;
		uint[] aHandles = null;
		MTP_FORMATCODE[] afcFormatCodes = null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		// Get 5 objects at max
		int nNumIterations = 10;
		// Cap on the number of image handles requested from EnumerateImageObjects.
		uint uMaxHandlesSupported = 5;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		bool first = true;
		ResponseCode = GetStorageIDs(out aStoreHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
		else
		{
			// Get the object formats supported by the device
			ResponseCode = EnumerateObjectFormats(out afcFormatCodes);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			if((null == afcFormatCodes) || (0 == afcFormatCodes.Length))
				Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
			else
			{
				// Get an enumerated object handle
				ResponseCode = EnumerateImageObjects(aStoreHandles[0],uMaxHandlesSupported, out aHandles);
				if (MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
					Shell.Log(m_uShellLogLevel,"\nEnumerateImageObjects failed. GetThumb Performance test is abandoned.");
				else
				{
					// Even after trying to add objects, objects are not added in the store
					if((null == aHandles) || (0 == aHandles.Length))
					{
						Shell.Log(m_uShellLogLevel,"\nNo objects are there in store. Trying to add object.");
						// Objects of the supported formats are added, and the image enumeration is
						// then repeated.
						ResponseCode = AddObjectToStore(aStoreHandles[0], afcFormatCodes);	
						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						{
							Shell.Log(m_uShellLogLevel,"\nUnable to add images to store " + aStoreHandles[0].ToString() + "GetThumb Performance test is abandoned.");
							goto FAIL_EXIT;
						}
						ResponseCode = EnumerateImageObjects(aStoreHandles[0],uMaxHandlesSupported, out aHandles);
						if (MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
						{
							Shell.Log(m_uShellLogLevel,"\nEnumerateImageObjects failed. GetThumb Performance test is abandoned.");
							goto FAIL_EXIT;
						}
						if((null == aHandles) || (0 == aHandles.Length))
						{
							Shell.Log(m_uShellLogLevel,"\nThere are no images in Store. GetThumb Performance test is abandoned.");
							goto FAIL_EXIT;
						}
					}
					byte[] ObjectBuffer = null;
					try
					{
						// Allocated once, outside the timed loop, and reused by every GetThumb
						// call.
						ObjectBuffer = new byte[uMaxObjSize];
					}
					catch(Exception objExcept)
					{
						Shell.Log(m_uShellLogLevel,"\nThumbBuffer allocation failed.Can not proceed with GetThumb performance test.  Exception: "+objExcept.Message);
						goto FAIL_EXIT;
					}

					uint uObjHandleToGetObjInfo = 0;
					// Stops at the first handle IsThisAnImageObject accepts; the rest of the list
					// is not read.
					foreach (uint dwObjHandle in aHandles)
					{
						if(false == IsThisAnImageObject( dwObjHandle))
						{
							continue;
						}
						uObjHandleToGetObjInfo=dwObjHandle;
						break;
					}
					//Get the thumb nNumIterations times

					for(int j=0; j<nNumIterations; j++)
					{
						RefTime = DateTime.Now;
						// uObjectByte receives the thumbnail size and is not checked.
						ResponseCode = GetThumb(uObjHandleToGetObjInfo, ref ObjectBuffer, uMaxObjSize, out uObjectByte);
						TimeSpan diff = DateTime.Now-RefTime;
						server_time = diff.TotalMilliseconds;
						if (first)
						{
							min_time_response = max_time_response = server_time;
							first = false;
						}
						else if (server_time > max_time_response)
							max_time_response = server_time;
						else if (server_time < min_time_response)
							min_time_response = server_time;		
						total_time_response += server_time;

						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						{
							goto FAIL_EXIT;
						}
					} 
					// One handle is read ten times, so the divisor is ten.
					double avg_time_response = total_time_response / (nNumIterations*1);
					Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetThumb operation");
					Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. Total no of Objects: "+ aHandles.Length.ToString());				
					iReturn = PASS;
				}
			} // check#16 : ensuring that some object formats are supported
		} // check#0 : ensuring that there exists some stores
		FAIL_EXIT:
		return iReturn;
	} // GetThumbOperationPerfTest

	/// <summary>
	/// Times one MoveObject within a store and, when a second usable store exists, one MoveObject
	/// into that store. Source and destination are chosen as in the copy test: the first store is
	/// the source, and the first other store not reporting SAC_DELETE is the destination. Unlike
	/// copying, each move takes the object out of its original place. A source store without
	/// associations counts as PASS here.
	/// </summary>
	int MoveObjectOperationPerfTest()
	{
		int iReturn = FAIL;
		uint uObjectCount =0;
		DateTime RefTime;
		double server_time = 0.0;
		uint uDestStorage = 0;
		uint dwSourceStorage = 0;
		uint dwParent = 0;
		uint[] aStoreHandles = null;
		uint[] aHandles = null;
		MTP_FORMATCODE[] afcFormatCodes = null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		IMtpStorageInfo pStorageInfo = null;
		IMtpObjectInfo pObjectInfo=null;
		// Get the number of stores supported by the device
		ResponseCode = GetStorageIDs(out aStoreHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
		else
		{
			// The first store is always the source, and the loop below never chooses it as the
			// destination.
			dwSourceStorage = aStoreHandles[0];
			// Get the write accessible storeHandle to move an object in it
			foreach (uint dwStoreHandle in aStoreHandles)
			{
				if(dwStoreHandle == dwSourceStorage)
				{
					continue;
				}
				// A failing GetStorageInfo on any other store aborts the whole test.
				ResponseCode = GetStorageInfo(dwStoreHandle,out pStorageInfo);
				if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
					goto FAIL_EXIT;
				// Stores reporting SAC_DELETE as their access capability are passed over, and the
				// first other store is taken.
				if(MTP_STORAGEACCESSCAPABILITY.SAC_DELETE == pStorageInfo.GetAccessCapability())
				{
					Shell.Log(m_uShellLogLevel,"\nStore does not have Delete permission");
				}
				else
				{
					uDestStorage = dwStoreHandle;
					break;				
				}
			}
			// Get the object formats supported by the device
			ResponseCode = EnumerateObjectFormats(out afcFormatCodes);
			if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
				goto FAIL_EXIT;
			if((null == afcFormatCodes) || (0 == afcFormatCodes.Length))
				Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
			else
			{
				// Get a object handle to move
				ResponseCode = EnumObjectsOfSpecficAttrib(dwSourceStorage, afcFormatCodes[0], 0, out uObjectCount, out aHandles);
				if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
					goto FAIL_EXIT;
				// With none found, one object is added and the enumeration is repeated before the
				// test goes on.
				if(0 == uObjectCount)
				{
					// Even after trying to add objects, objects are not added in the store
					Shell.Log(m_uShellLogLevel,"\nNo objects are there in store. Trying to add some object");
					ResponseCode = AddObjectToStore(dwSourceStorage,afcFormatCodes[0], 1);	
					// PartialDeletion from AddObjectToStore ends the test without the log line the
					// other failures get.
					if(MTP_RESPONSECODE.PartialDeletion == ResponseCode)
						goto FAIL_EXIT;
					if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
					{
						Shell.Log(m_uShellLogLevel,"\nAddObjectToStore failed.");
						goto FAIL_EXIT;
					}
					else
					{
						ResponseCode = EnumObjectsOfSpecficAttrib(dwSourceStorage, afcFormatCodes[0], 0, out uObjectCount, out aHandles);
						if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
						{
							Shell.Log(m_uShellLogLevel,"\nEnumObjectsOfSpecficAttrib failed.");
							goto FAIL_EXIT;
						}
						else if((null == aHandles) || (0 == aHandles.Length))
						{
							Shell.Log(m_uShellLogLevel,"\nThere are no objects in Store. MoveObject performance test is abandoned.");
							goto FAIL_EXIT;
						}
					}			
				}
				uint dwObjectParent = 0;
				
				ResponseCode = GetObjectInfo(aHandles[0],out pObjectInfo);
				if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					goto FAIL_EXIT;
				// The parent is read so the same-store move can target a different association.
				dwObjectParent = pObjectInfo.GetParentHandle();
				
				uint[] aAssociationHandlesStore = null;
				uObjectCount = 0;
				ResponseCode = EnumerateAssociationObjects(dwSourceStorage, out aAssociationHandlesStore);
				if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					goto FAIL_EXIT;
				if((null == aAssociationHandlesStore) || (0 == aAssociationHandlesStore.Length))
				{
					Shell.Log(m_uShellLogLevel,"\nThere are no associations available in the store.The test is abandoned.");
					iReturn = PASS;
				}
				else 
				{
					// Get the destination handle
					foreach (uint dwAssociationParent in aAssociationHandlesStore)
						if(dwObjectParent != dwAssociationParent)
						{
							// Takes the first association that differs from the object's parent.
							// Example: parent 7 and associations 7 and 12 give dwParent 12.
							dwParent = dwAssociationParent;
							break;
						}
					// This could result when there is no other associations other than root
					if((0 == dwParent)&&(0 == dwObjectParent))
					{
						Shell.Log(m_uShellLogLevel,"\nDoes not contain associations other than root. Can not test MoveObject in same store");
					}
					else
					{
						RefTime = DateTime.Now;
						// Only the move call is timed, and a single sample is logged.
						ResponseCode = MoveObject(aHandles[0],dwSourceStorage,dwParent);
						TimeSpan diff = DateTime.Now-RefTime;
						server_time = diff.TotalMilliseconds;
						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
							goto FAIL_EXIT;
						Shell.Log(m_uShellLogLevel,"\nTime taken by MoveObject Operation to move object in the same store : " + server_time.ToString() + " ms.");
					}
				}

				// With no destination store the test ends here as PASS.
				if(0 == uDestStorage)
				{
					Shell.Log(m_uShellLogLevel,"\nThere are no multiple stores in this device or other stores are write-protected. Moving objects across multiple stores cannot be tested.");
					iReturn = PASS;
					goto FAIL_EXIT;
				}
				// Get a object handle to move
				ResponseCode = GetNonAssociationObjectHandles(dwSourceStorage,0, out aHandles);
				// A fresh list of non-association objects in the source store supplies the object
				// moved across stores. An empty list only logs.
				if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					goto FAIL_EXIT;
				else if((null == aHandles) || (0 == aHandles.Length))
					Shell.Log(m_uShellLogLevel,"\nNo non-association objects to move. MoveObject across stores cannot be tested.");
				else 
				{
					RefTime = DateTime.Now;
					// Parent 0 is passed with the destination store, and only the first handle is
					// moved.
					ResponseCode = MoveObject(aHandles[0],uDestStorage,0);
					TimeSpan diff = DateTime.Now-RefTime;
					server_time = diff.TotalMilliseconds;
					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						goto FAIL_EXIT;
					Shell.Log(m_uShellLogLevel,"\nTime taken by MoveObject Operation to move object across stores : " + server_time.ToString() + " ms.");
					iReturn = PASS;
				}
			} // check#16 : ensuring that some object formats are supported
		} // check#0 : ensuring that there exists some stores
		FAIL_EXIT:
		return iReturn;
	} // MoveObjectOperationPerfTest

	/// <summary>
	/// Times one ResetDevice call and logs it. A failed reset returns FAIL without a log line.
	/// </summary>
	int ResetDeviceOperationPerfTest() 
	{ 
		int iReturn = FAIL;
		uint[] aStoreHandles = null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		DateTime RefTime;
		double server_time = 0.0;
		RefTime = DateTime.Now;
		ResponseCode = ResetDevice();
		server_time = (DateTime.Now-RefTime).TotalMilliseconds;
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else
		{	
			// The reset time is logged before the follow-up query.
			Shell.Log(m_uShellLogLevel,"\nTime taken to ResetDevice is : " + server_time.ToString() + " ms.");
			iReturn = PASS;
			//Get the available storeIDs in this device
			//to check the reset is successful or not
			ResponseCode = GetStorageIDs(out aStoreHandles);
			if(MTP_RESPONSECODE.OperationResponded == ResponseCode)
			{
				iReturn = FAIL;
			}
			else
			{
			}
		}
		return iReturn;
	} // ResetDeviceOperationPerfTest

	/// <summary>
	/// Times ResetDevicePropValue for each device property that reports set support. Properties for
	/// which IsSetSupported returns INVALIDPARAMETER are counted in j and skipped. Any other
	/// non-success support response, or a failed reset, ends the test. Skipped properties stay out
	/// of the average and the reported count.
	/// </summary>
	int ResetDevPropValueOperationPerfTest()
	{
		int iReturn = FAIL;
		object value = null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		MTP_DEVICEPROPCODE propCode = MTP_DEVICEPROPCODE.Undefined ;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		bool first = true;
		// Counts the properties skipped because set is not supported.
		int j = 0;
		MTP_DEVICEPROPCODE[] adPropCodes = null;
		ResponseCode = EnumerateProperties(out adPropCodes);
		//checking whether the number of property codes  is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if(null == adPropCodes)
			Shell.Log(m_uShellLogLevel,"\nNo supported properties are available. ResetDevicePropValue performance test is abandoned");
		else
		{	
			Shell.Log(m_uShellLogLevel,"\nPerformance is measured for all supported properties with set attribute");
			// go through all the supported properties
			foreach (MTP_DEVICEPROPCODE PropCode in adPropCodes)
			{
				ResponseCode = IsSetSupported(PropCode);
				// Only INVALIDPARAMETER means "skip"; every other non-success response abandons
				// the whole test.
				if(MTP_RESPONSECODE.INVALIDPARAMETER == ResponseCode)
				{	
					j++;
					Shell.Log(m_uShellLogLevel,"\nSet is not supported Continue with next supported property");
					continue;
				}
				else if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				{	
					Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" Operation performance test is abandoned. ");
					goto FAIL_EXIT;
				}
				RefTime = DateTime.Now;
				// Only the reset itself is timed; the support check before it is not.
				ResponseCode = ResetDevicePropValue(PropCode);
				TimeSpan diff = DateTime.Now-RefTime;
				server_time = diff.TotalMilliseconds;
				if (first)
				{
					min_time_response = max_time_response = server_time;
					first = false;
				}
				else if (server_time > max_time_response)
					max_time_response = server_time;
				else if (server_time < min_time_response)
					min_time_response = server_time;		
				total_time_response += server_time;

				if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
				{
					goto FAIL_EXIT;
				}

			} // go thru all the supported properties
			// If every property was skipped, the average falls back to the still-zero maximum,
			// which avoids division by zero. Example: 8 properties with 3 skipped divide the total
			// by 5.
			double avg_time_response=max_time_response;
			if(adPropCodes.Length != j)
			  avg_time_response = total_time_response / (adPropCodes.Length-j);
			Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for ResetDevicePropValue operation");
			int totalcount = adPropCodes.Length-j;
			Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. Total no of Properties: "+ totalcount.ToString());
			iReturn = PASS;
		} // check#0 : ensuring that there exists some supported properties
		FAIL_EXIT:
			if(null != value)
				ResponseCode = SetDevicePropValue(propCode,ref value);
			// The outcome is logged under the OperationCode name on every exit path.
			if(PASS == iReturn )
			Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" Operation Performance Test succeeded\n");
			else 
			Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" Operation Performance Test failed\n");
		return iReturn;

	} // ResetDevPropValueOperationPerfTest

	/// <summary>
	/// Times ten SelfTest calls, each with argument 0, and logs the statistics. The first failing
	/// call ends the test with FAIL.
	/// </summary>
	int SelfTestOperationPerfTest()
	{
		int iReturn = FAIL;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		int nNumIterations = 10;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		int i = 0;
		for(; i < nNumIterations; i++)
		{
			RefTime = DateTime.Now;
			// Only the self-test call is inside the interval.
			ResponseCode = SelfTest(0);	
			server_time = (DateTime.Now-RefTime).TotalMilliseconds;
			if (i == 0) 
				min_time_response = max_time_response = server_time;
			else if (server_time > max_time_response)
				max_time_response = server_time;
			else if (server_time < min_time_response)
				min_time_response = server_time;		
			total_time_response += server_time;
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
			{
				goto FAIL_EXIT;
			}
		}
		double avg_time_response = total_time_response / nNumIterations;
		Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for SelfTest operation");
		Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString());
		iReturn = PASS;

		FAIL_EXIT:
		return iReturn;
	}// SelfTestOperationPerfTest

	/// <summary>
	/// Frees room in the first store with MakeRoomForCapturingImages, builds one new object of the
	/// first supported format, and times ten SendObjectInfo calls that all send that same object
	/// info. PartialDeletion from the room-making step, or any other failure there, only logs and
	/// leaves FAIL. No object data is sent.
	/// </summary>
	int SendObjectInfoOperationPerfTest()
	{
		int iReturn = FAIL;
		uint dwNewObjectParent = 0;
		uint dwNewObjectStore = 0;
		uint dwNewObjectLocation = 0;
		uint[] aStoreHandles = null;
		MTP_FORMATCODE[] afcFormatCodes = null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		int nNumIterations = 10;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		ResponseCode = GetStorageIDs(out aStoreHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
		else
		{
			// Get the object formats supported by the device
			ResponseCode = EnumerateObjectFormats(out afcFormatCodes);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			if((null == afcFormatCodes) || (0 == afcFormatCodes.Length))
				Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
			else
			{
				// FreeSpace receives the free space reported and is not read afterwards.
				ulong FreeSpace = 0;	
				ResponseCode = MakeRoomForCapturingImages(aStoreHandles[0],5,out FreeSpace);
				// There is no space in the store
				if(MTP_RESPONSECODE.PartialDeletion == ResponseCode)
					Shell.Log(m_uShellLogLevel,"\nThere is no space in the store.No deletion operations are supported.Test is abandoned.");
				else if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					Shell.Log(m_uShellLogLevel,"\nMakeRoomForCapturingImages failed.");
				else
				{
					uint dwObjHandle = NEMTPULONG_MAX;
					IMtpObjectInfo pObjectInfo =null;
					byte [] pBuffer =null;
					// Builds the object info with no name. The data buffer also comes back but is
					// not sent, because only the info is timed.
					ResponseCode = NewObject(aStoreHandles[0],dwObjHandle,afcFormatCodes[0],null,out pObjectInfo,out pBuffer);
					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						goto FAIL_EXIT;
					for(int j=0; j<nNumIterations; j++)
					{
						RefTime = DateTime.Now;
						// The store, parent and handle outputs are overwritten on each pass and
						// not read.
						ResponseCode = SendObjectInfo(aStoreHandles[0],dwObjHandle,pObjectInfo,out dwNewObjectStore,out dwNewObjectParent,out dwNewObjectLocation);
						server_time = (DateTime.Now-RefTime).TotalMilliseconds;
						if (j == 0) 
							min_time_response = max_time_response = server_time;
						else if (server_time > max_time_response)
							max_time_response = server_time;
						else if (server_time < min_time_response)
							min_time_response = server_time;		
						total_time_response += server_time;

						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						{
							goto FAIL_EXIT;
						}
					}
					double avg_time_response = total_time_response / nNumIterations;
					Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for SendObjectInfo operation");
					Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString());
					iReturn = PASS;
				}
			} // check#16 : ensuring that some object formats are supported
		} // check#0 : ensuring that there exists some stores
		FAIL_EXIT:
		return iReturn;
	} // SendObjectInfoOperationPerfTest

	/// <summary>
	/// Runs five passes. Each pass builds a new object named by the pass number, sends its info
	/// untimed, times SendObject with its data buffer, and then deletes the new object by the
	/// handle SendObjectInfo returned. A failure at any step ends the test. Only the data transfer
	/// is averaged, over five passes.
	/// </summary>
	int SendObjectOperationPerfTest()
	{
		int iReturn = FAIL;
		uint dwNewObjectParent = 0;
		uint dwNewObjectStore = 0;
		uint dwNewObjectLocation = 0;
		uint uDataByte=0;
		uint [] aStoreHandles=null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		MTP_FORMATCODE[] afcFormatCodes = null;
		// Five passes, which is also the average's divisor.
		int nNumIterations = 5;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		ResponseCode = GetStorageIDs(out aStoreHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device. Test is abandoned.");
		else
		{
			// Get the object formats supported by the device
			ResponseCode = EnumerateObjectFormats(out afcFormatCodes);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;

			if((null == afcFormatCodes) || (0 == afcFormatCodes.Length))
			{
				Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
				goto FAIL_EXIT;
			}
			else
			{
				ulong FreeSpace = 0;	
				ResponseCode = MakeRoomForCapturingImages(aStoreHandles[0],5,out FreeSpace);
				// There is no space in the store
				if(MTP_RESPONSECODE.PartialDeletion == ResponseCode)
					Shell.Log(m_uShellLogLevel,"\nThere is no space in the store.No deletion operations are supported.Test is abandoned.");
				else if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					Shell.Log(m_uShellLogLevel,"\nMakeRoomForCapturingImages failed.");
				else
				{
					// Get a new object and send it nNumIterations times
					uint dwObjHandle = NEMTPULONG_MAX;
					IMtpObjectInfo pObjectInfo =null;
					byte [] pBuffer =null;
					for(int j=0; j<nNumIterations; j++)
					{						
						// j.ToString() gives each pass a distinct name, "0" through "4". The
						// object info and data buffer must both be present before the pass goes
						// on.
						ResponseCode = NewObject(aStoreHandles[0],dwObjHandle, afcFormatCodes[0],j.ToString(),out pObjectInfo,out pBuffer);
						if((MTP_RESPONSECODE.OperationResponded != ResponseCode) || (null == pObjectInfo) || (null == pBuffer))
						{
							Shell.Log(m_uShellLogLevel,"\nError in creating new object. SendObject performance test is abandoned.");
							goto FAIL_EXIT;
						}
						// Call SendObjectInfo with the same object previously obtained
						ResponseCode = SendObjectInfo(aStoreHandles[0],dwObjHandle,pObjectInfo,out dwNewObjectStore,out dwNewObjectParent,out dwNewObjectLocation);
						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						{
							goto FAIL_EXIT;
						}

						// Call SendObject with the data buffer 
						uDataByte=(uint)pBuffer.Length;
						
						RefTime = DateTime.Now;
						// Only the data transfer is timed; the SendObjectInfo that precedes it is
						// excluded.
						ResponseCode = SendObject(pBuffer,uDataByte);
						server_time = (DateTime.Now-RefTime).TotalMilliseconds;
						if (j == 0) 
							min_time_response = max_time_response = server_time;
						else if (server_time > max_time_response)
							max_time_response = server_time;
						else if (server_time < min_time_response)
							min_time_response = server_time;		
						total_time_response += server_time;

						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						{
							goto FAIL_EXIT;
						}
						// Delete the newly sent object 
						ResponseCode = DeleteObject(dwNewObjectLocation,(MTP_FORMATCODE)0);
						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						{
							goto FAIL_EXIT;
						}
					}// iNumIterations times
					double avg_time_response = total_time_response / nNumIterations;
					Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for SendObject operation");
					Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString());
					iReturn = PASS;
				}
			} // check#16 : ensuring that some object formats are supported
		} //  check#0 : ensuring that there exists some stores
		FAIL_EXIT:
		return iReturn;
	} // SendObjectOperationPerfTest

	/// <summary>
	/// Picks a device property with the SET attribute, saves its current value, and times
	/// SetDevicePropValue with each value the device lists as supported. At exit it writes the
	/// saved value back. No such property gives PASS. A failure reading the data type, the current
	/// value or the supported values, or any failed set, gives FAIL.
	/// </summary>
	int SetDevPropValueOperationPerfTest()
	{
		int iReturn = FAIL;
		object value = null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		MTP_DEVICEPROPCODE propCode = MTP_DEVICEPROPCODE.Undefined ;
		MTP_DATATYPE datatype = (MTP_DATATYPE)0;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		// Count requested from GetDeviceSupportedPropValues.
		uint DEF_PROP_VALUE_COUNT = 10;
		if(!(GetAPropertyWithSetAttrib(out propCode)))
		{
			Shell.Log(m_uShellLogLevel,"\nNo property with SET Attribute is supported by this device. Test is abandoned.");
			iReturn = PASS;
			goto FAIL_EXIT;
		}
		Shell.Log(m_uShellLogLevel,"\nProperty "+propCode.ToString()+ " is Used for testing.");
		// Get the datatype of this property
		ResponseCode = GetDataType(propCode, out datatype);
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
			goto FAIL_EXIT;
		}
		
		// The saved value is what FAIL_EXIT writes back, on success and failure alike, once it has
		// been read.
		ResponseCode = GetCurrentValue(propCode, out value);
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
			goto FAIL_EXIT;
		}
		// Get values from the supported value form
		object[] aPropValues=null;
		ResponseCode = GetDeviceSupportedPropValues(propCode,DEF_PROP_VALUE_COUNT, out aPropValues); 
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
			goto FAIL_EXIT;
		}
		if((null == aPropValues) || (0 == aPropValues.Length))
			Shell.Log(m_uShellLogLevel,"\nNo supported values are available for "+propCode.ToString()+"SetDevicePropValue performance test is abandoned");
		else
		{
			for (int i = 0; i < aPropValues.Length; ++i)
			{
				RefTime = DateTime.Now;
				// Each supported value is passed by ref, so the call may change that array slot.
				ResponseCode = SetDevicePropValue(propCode,ref aPropValues[i]);
				server_time = (DateTime.Now-RefTime).TotalMilliseconds;
				if (i == 0) 
					min_time_response = max_time_response = server_time;
				else if (server_time > max_time_response)
					max_time_response = server_time;
				else if (server_time < min_time_response)
					min_time_response = server_time;		
				total_time_response += server_time;
				if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
				{
					goto FAIL_EXIT;
				}
			}
			// One set per listed value, so the divisor is the array length.
			double avg_time_response = total_time_response / aPropValues.Length;
			Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for SetDevicePropValue operation");
			Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. Total no of Prop Values: "+aPropValues.Length.ToString());
			iReturn = PASS;
		}
	FAIL_EXIT:		
	  if(null != value)
	    SetDevicePropValue(propCode,ref value);
	  return iReturn;
	}// SetDevPropValueOperationPerfTest

	/// <summary>
	/// Toggles the protection status of every object on the device. ReadOnly objects are set to
	/// NoProtection, and objects with any other status are set to ReadOnly; each
	/// SetObjectProtection call is timed. Objects are added first if none exist. The statuses stay
	/// toggled when the test ends, and any failed call ends it with FAIL.
	/// </summary>
	int SetObjectProtectionOperationPerfTest()
	{
		int iReturn = FAIL;
		uint[] aStoreHandles = null;
		uint [] aHandles=null;
		uint uObjectCount =0;
		MTP_FORMATCODE[] afcFormatCodes = null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		ResponseCode = GetStorageIDs(out aStoreHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
		else
		{
			// Get the object formats supported by the device
			ResponseCode = EnumerateObjectFormats(out afcFormatCodes);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			if((null == afcFormatCodes) || (0 == afcFormatCodes.Length))
				Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
			else
			{
				// Enumerates with 0xFFFFFFFF and format 0, and uses the count to decide whether
				// objects must be added.
				ResponseCode = GetObjectHandles(0xFFFFFFFF,(MTP_FORMATCODE)0,0,out uObjectCount, out aHandles);
				if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					goto FAIL_EXIT;
				if( 0 == uObjectCount)
				{
					// Even after trying to add objects, objects are not added in the store
					Shell.Log(m_uShellLogLevel,"\nNo objects are there in store. Trying to add some object");
					// Asks for one object, passing store 0 and format 0.
					ResponseCode = AddObjectToStore(0,(MTP_FORMATCODE)0, 1);	
					if(MTP_RESPONSECODE.PartialDeletion == ResponseCode)
						goto FAIL_EXIT;
					if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
					{
						Shell.Log(m_uShellLogLevel,"\nAddObjectToStore failed.");
						goto FAIL_EXIT;
					}
					else
					{
						ResponseCode = GetObjectHandles(0xFFFFFFFF,(MTP_FORMATCODE)0, 0, out uObjectCount, out aHandles);
						if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
						{
							Shell.Log(m_uShellLogLevel,"\nEnumerateObjects failed.");
							goto FAIL_EXIT;
						}
						if((0==uObjectCount) || (null == aHandles))
						{
							Shell.Log(m_uShellLogLevel,"\nNo objects are present. Unable to test SetObjectProtection performance Test");
							goto FAIL_EXIT;
						}
					}			
				}
				bool first = true;
				IMtpObjectInfo pObjInfo = null;
				MTP_PROTECTIONSTATUS ezNonProtected = MTP_PROTECTIONSTATUS.ReadOnly;
				MTP_PROTECTIONSTATUS ezProperProtectionStatus = MTP_PROTECTIONSTATUS.ReadOnly;
				foreach (uint dwObjHandle in aHandles)
				{
					// Get the information regarding each handle
					ResponseCode = GetObjectInfo(dwObjHandle,out pObjInfo);
					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						goto FAIL_EXIT;
					ezNonProtected = pObjInfo.GetProtectionStatus();
					Shell.Log(m_uShellLogLevel,"\nCurrent Protection status of the object is "+ezNonProtected);
					// Example: ReadOnly becomes NoProtection, while NoProtection or any other
					// status becomes ReadOnly.
					ezProperProtectionStatus = MTP_PROTECTIONSTATUS.ReadOnly;
					if( MTP_PROTECTIONSTATUS.ReadOnly == ezNonProtected)
						ezProperProtectionStatus = MTP_PROTECTIONSTATUS.NoProtection;

					// Set the object protection 
					RefTime = DateTime.Now;
					// Only the protection change is timed.
					ResponseCode = SetObjectProtection(dwObjHandle,ezProperProtectionStatus);
					TimeSpan diff = DateTime.Now-RefTime;
					server_time = diff.TotalMilliseconds;
					if (first)
					{
						min_time_response = max_time_response = server_time;
						first = false;
					}
					else if (server_time > max_time_response)
						max_time_response = server_time;
					else if (server_time < min_time_response)
						min_time_response = server_time;		
					total_time_response += server_time;

					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					{
						Shell.Log(m_uShellLogLevel,"\nSetObjectProtection Operation failed");
						goto FAIL_EXIT;
					}
				}
				// One timed call per handle, so the divisor is the handle count.
				double avg_time_response = total_time_response / aHandles.Length;
				Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for SetObjectProtection operation");
				Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. Total no of Objects: "+ aHandles.Length.ToString());
				iReturn = PASS;
			} // check#16 : ensuring that some object formats are supported
		} // check#0 : ensuring that there exists some stores
		FAIL_EXIT:
		return iReturn;
	} // SetObjectProtectionOperationPerfTest
///////////////////////////////////////////////////////////////////////////////////////////
// purpose : 	receives events sent up by the device
// arguemnts : 	pointer to the event object sent up by the device
// returns :	success
///////////////////////////////////////////////////////////////////////////////////////////

	public int EventHandler (IMtpEvent  Event)
	{
		// This method is passed as the EVENTHANDLER when the device is started by the open-capture
		// tests. The counter is a local that starts at 0, so every ObjectAdded event signals
		// m_ObjectAddedEvent, which those tests wait on. Every other event code is ignored, and 0
		// is returned in both cases.
		uint m_uNumObjectAdded = 0;
		if(MTP_EVENTCODE.ObjectAdded != Event.GetEventCode())
		{	
		}
		else
		{
			m_uNumObjectAdded++;
			if(1 == m_uNumObjectAdded)
			{
				m_ObjectAddedEvent.Set();
				m_uNumObjectAdded = 0;
			}
		}
		return 0;
	}


	/// <summary>
	/// Starts the device with CaptureComplete as the event of interest and no handler, checks that
	/// InitiateCapture is supported, opens a session, clears room in the first store and writes the
	/// capture properties, then runs up to five captures. Each sample runs from sending
	/// InitiateCapture until m_CaptureCompleteEvent is signalled, so it includes the whole capture.
	/// DeviceBusy after at least one capture ends the loop early, and only the finished captures
	/// are averaged.
	/// </summary>
	int InitiateCaptureOperationPerfTest(string szDevFileName)
	{
		int iReturn = FAIL;
		uint uStillCaptureMode = 0;
		uint[] aStoreHandles = null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		// Capture 5 objects at max
		uint nNumIterations = 5;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		// Start the MTP device
		if(!StartMTPDevice(szDevFileName, MTP_EVENTCODE.CaptureComplete, null))
		{
			// Log about the failure
			goto FAIL_EXIT;
		}
		// Check if the operation is supported in the device
		ResponseCode = IsOperationSupported(OperationCode);
		if(MTP_RESPONSECODE.INVALIDPARAMETER == ResponseCode)
		{
			// Check if the operation is Mandatory or Optional
			if(true == IsMandatoryOperation(OperationCode))
			{
				// Mandatory operation should be supported by the device 
				// otherwise it is a failure
				Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is not supported on this device");
			}
			else
			{
				// Implying Vendor extension operation
				iReturn = PASS;
				Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is not supported on this device");
			}
			goto FAIL_EXIT;
		}
		else if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
			Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" operation test is abandoned. ");
			iReturn = FAIL;
		}
		else
		{
			Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is supported on this device");
			// The session is opened here because RunTestCase sends this operation straight here
			// without PreRequisites.
			ResponseCode = BeginSession(DEFSESSIONID);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			ResponseCode = GetStorageIDs(out aStoreHandles);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			if((null == aStoreHandles) || (0 == aStoreHandles.Length))
				Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
			else
			{
				ulong FreeSpace = 0;
				// Make sure there is some space available to store a captured image
				ResetDevicePropValue(MTP_DEVICEPROPCODE.ImageSize);
				ResponseCode = MakeRoomForCapturingImages(aStoreHandles[0],5,out FreeSpace);
				// There is no space in the store
				if(MTP_RESPONSECODE.PartialDeletion == ResponseCode)
				{
					Shell.Log(m_uShellLogLevel,"\nThere is no space in the store.No deletion operations are supported.Test is abandoned.");
					goto FAIL_EXIT;
				}
				else if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				{
					Shell.Log(m_uShellLogLevel,"\nMakeRoomForCapturingImages failed.");
					goto FAIL_EXIT;
				}

				// The value written to STILLCAPTUREMODE.
				uStillCaptureMode = 1;

				// The property values are boxed as UInt16, or UInt32 for the parent handle, and
				// passed by ref. None of these set responses are checked.
				UInt16 uHighResolutionImageCapture = 1;				
				object oHighResolutionImageCapture = Convert.ToUInt16(uHighResolutionImageCapture);
				SetDevicePropValue(MTP_DEVICEPROPCODE.HIGHRESOLUTIONIMAGECAPTUREENABLED, ref oHighResolutionImageCapture);
				object oStillCaptureMode = Convert.ToUInt16(uStillCaptureMode);
				SetDevicePropValue(MTP_DEVICEPROPCODE.STILLCAPTUREMODE, ref oStillCaptureMode);
				object oOrphanHandle = Convert.ToUInt16(0);
				SetDevicePropValue(MTP_DEVICEPROPCODE.ORPHANOBJECTHANDLE, ref oOrphanHandle);
				object oParentObjectHandle = Convert.ToUInt32(0);
				SetDevicePropValue(MTP_DEVICEPROPCODE.PARENTOBJECTHANDLE, ref oParentObjectHandle);

				for(uint uCaptureCount=0; uCaptureCount<nNumIterations; uCaptureCount++)
				{
					RefTime = DateTime.Now;
					// Store 0 and format 0 are passed, and the response is examined only after the
					// completion wait.
					ResponseCode = InitiateCapture(0, (MTP_FORMATCODE)0);

					// A timeout fails the test even when the capture request itself was accepted.
					if(!m_CaptureCompleteEvent.WaitOne(WAITFOR_CAPTURECOMPLETE_IN_MS, false))
					{
						Shell.Log(m_uShellLogLevel,"\nWait for capture complete event timed out. Test is a FAIL");
						goto FAIL_EXIT;
					}
					// The elapsed time is read after the event, so it covers the capture up to its
					// completion.
					server_time = (DateTime.Now-RefTime).TotalMilliseconds;
					if (ResponseCode == MTP_RESPONSECODE.DeviceBusy)
					{
						if (uCaptureCount == 0)
						{
							Shell.Log(m_uShellLogLevel,"\nCould not perform operationatleast once");
							goto FAIL_EXIT;
						}
						// Post-decrement stores the old value. Example: busy on the third pass
						// (uCaptureCount 2) sets nNumIterations to 2, the captures already
						// finished, and the busy pass's time is not added.
						nNumIterations = uCaptureCount--;
						break;
					}

					if (uCaptureCount == 0) 
						min_time_response = max_time_response = server_time;
					else if (server_time > max_time_response)
						max_time_response = server_time;
					else if (server_time < min_time_response)
						min_time_response = server_time;		
					total_time_response += server_time;

					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					{
						goto FAIL_EXIT;
					}
				}
				// Example: three captures totalling 1500 ms give 500 ms; the logged count is
				// nNumIterations.
				double avg_time_response = total_time_response / nNumIterations;
				Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for InitiateCapture operation");
				Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. Total no of Objects Captured: "+ nNumIterations.ToString());
				iReturn = PASS;
			}
		}
		FAIL_EXIT:
			return iReturn;
	} // InitiateCaptureOperationPerfTest

	/// <summary>
	/// Starts the device with EventHandler listening for ObjectAdded, checks that
	/// InitiateOpenCapture is supported, opens a session, clears room in the first store and writes
	/// capture properties. It then times InitiateOpenCapture until the first ObjectAdded signal.
	/// After each timed pass the capture is ended with TerminateOpenCapture, using the last
	/// transaction ID.
	/// </summary>
	int InitiateOpenCaptureOperationPerfTest(string szDevFileName)
	{
		int iReturn = FAIL;
		DateTime RefTime;
		double server_time = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		uint[] aStoreHandles = null;
		// One pass only; the loop and the busy branch allow a larger count.
		uint uOpenCaptureCount = 1;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		MTP_EVENTCODE eEventToListenTo = MTP_EVENTCODE.ObjectAdded;
		EVENTHANDLER	pEventHandler = null;

		// Instantiate an event handler
		try
		{
			// The delegate wraps this class's EventHandler, so an ObjectAdded event sets
			// m_ObjectAddedEvent.
			pEventHandler = new EVENTHANDLER(EventHandler);
		}
		catch(Exception objExcept)
		{
			Shell.Log(m_uShellLogLevel,"\nEVENTHANDLER instantiation failed  Exception: "+objExcept.Message);
			goto FAIL_EXIT;
		}
		// Start the MTP device
		if(!StartMTPDevice(szDevFileName, eEventToListenTo, pEventHandler))
		{
			// Log about the failure
			goto FAIL_EXIT;
		}
		// Check if the operation is supported in the device
		ResponseCode = IsOperationSupported(OperationCode);
		if(MTP_RESPONSECODE.INVALIDPARAMETER == ResponseCode)
		{
			// Check if the operation is Mandatory or Optional
			if(true == IsMandatoryOperation(OperationCode))
			{
				// Mandatory operation should be supported by the device 
				// otherwise it is a failure
				Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is not supported on this device");
			}
			else
			{
				// Implying Vendor extension operation
				iReturn = PASS;
				Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is not supported on this device");
			}
			goto FAIL_EXIT;
		}
		else if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
			Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" operation test is abandoned. ");
		}
		else
		{
			Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is supported on this device");
			ResponseCode = BeginSession(DEFSESSIONID);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;

			ResponseCode = GetStorageIDs(out aStoreHandles);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			if((null == aStoreHandles) || (0 == aStoreHandles.Length))
				Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device. Test is abandoned.");
			else
			{
				ulong FreeSpace = 0;
				// Make sure there is space available in the store
				ResetDevicePropValue(MTP_DEVICEPROPCODE.ImageSize);				
				// Room is asked for 10 captured images in the first store, compared with 5 in the
				// other capture tests.
				ResponseCode = MakeRoomForCapturingImages(aStoreHandles[0],10,out FreeSpace);
				// There is no space in the store
				if(MTP_RESPONSECODE.PartialDeletion == ResponseCode)
				{
					Shell.Log(m_uShellLogLevel,"\nThere is no space in the store. No deletion operations are supported.Test is abandoned.");
					goto FAIL_EXIT;
				}
				else if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				{
					Shell.Log(m_uShellLogLevel,"\nMakeRoomForCapturingImages failed.");
					goto FAIL_EXIT;
				}
				uint uStillCaptureMode = 2;
				UInt16 uHighResolutionImageCapture = 2;
				
				object oHighResolutionImageCapture = Convert.ToUInt16 (uHighResolutionImageCapture);
				SetDevicePropValue(MTP_DEVICEPROPCODE.HIGHRESOLUTIONIMAGECAPTUREENABLED, ref oHighResolutionImageCapture);
				object oStillCaptureMode = Convert.ToUInt16(uStillCaptureMode);
				SetDevicePropValue(MTP_DEVICEPROPCODE.STILLCAPTUREMODE, ref oStillCaptureMode);
				object oOrphanHandle = Convert.ToUInt16(0);
				SetDevicePropValue(MTP_DEVICEPROPCODE.ORPHANOBJECTHANDLE, ref oOrphanHandle);
				object oParentObjectHandle = Convert.ToUInt32(0);
				SetDevicePropValue(MTP_DEVICEPROPCODE.PARENTOBJECTHANDLE, ref oParentObjectHandle);

				for(uint uOpenCaptureIter=0; uOpenCaptureIter<uOpenCaptureCount; uOpenCaptureIter++)
				{
					RefTime = DateTime.Now;
					// Store 0 and format 0 are passed.
					ResponseCode = InitiateOpenCapture(0,(MTP_FORMATCODE)0);
					
					// Timing stops when the first object is added, not when the capture ends.
					if(!m_ObjectAddedEvent.WaitOne(WAITFOR_OBJECTADDED_IN_MS, false))
					{
						Shell.Log(m_uShellLogLevel,"\nNo object was added. Test is FAIL");
						goto FAIL_EXIT;
					}
					server_time = (DateTime.Now-RefTime).TotalMilliseconds;
					if (ResponseCode == MTP_RESPONSECODE.DeviceBusy)
					{
						if (uOpenCaptureIter == 0)
						{
							Shell.Log(m_uShellLogLevel,"\nCould not perform operationatleast once");
							goto FAIL_EXIT;
						}
						// Same post-decrement pattern as the capture test. With one planned pass,
						// the busy branch can only be reached at pass 0, which fails.
						uOpenCaptureCount = uOpenCaptureIter--;
						break;
					}

					if (uOpenCaptureIter == 0) 
						min_time_response = max_time_response = server_time;
					else if (server_time > max_time_response)
						max_time_response = server_time;
					else if (server_time < min_time_response)
						min_time_response = server_time;		
					total_time_response += server_time;

					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					{
						goto FAIL_EXIT;
					}
					uint uLastTransactionID = 0;
					// The last transaction ID is passed to TerminateOpenCapture, so the open
					// capture is closed before the next pass or before the test returns.
					ResponseCode = GetLastTransactionId(out uLastTransactionID);
					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					{
						Shell.Log(m_uShellLogLevel,"\nGetLastTransactionId failed with response "+ResponseCode.ToString());
						goto FAIL_EXIT;
					}
					ResponseCode = TerminateOpenCapture(uLastTransactionID);
					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					{
						Shell.Log(m_uShellLogLevel,"\nTerminateOpenCapture failed with response "+ResponseCode.ToString());
						goto FAIL_EXIT;
					}
				}
				// Divides by the number of passes actually timed.
				double avg_time_response = total_time_response / uOpenCaptureCount;
				Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for InitiateOpenCapture operation");
				Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString()+ " ms. Total no of Objects Captured: "+ uOpenCaptureCount.ToString());
				iReturn = PASS;
			}
		}
		FAIL_EXIT:
			return iReturn;
	} // InitiateOpenCaptureOperationPerfTest

	/// <summary>
	/// Times TerminateOpenCapture on a running open capture, then checks that the capture stopped.
	/// After an untimed InitiateOpenCapture on the first store and the first ObjectAdded signal,
	/// the termination is timed. If m_CaptureCompleteEvent then arrives within
	/// WAITFOR_CAPTURECOMPLETE_IN_MS the test fails, and if the wait times out it passes.
	/// </summary>
	int TerminateCaptureOperationPerfTest(string szDevFileName)
	{
		int iReturn = FAIL;
		uint uStillCaptureMode = 0;
		uint[] aStoreHandles = null;
		DateTime RefTime;
		double server_time = 0.0;
		EVENTHANDLER pEventHandler = null;
		MTP_EVENTCODE eEventToListenTo = MTP_EVENTCODE.ObjectAdded;
		// Instantiate an event handler
		try
		{
			// The delegate wraps EventHandler, so ObjectAdded sets m_ObjectAddedEvent.
			pEventHandler = new EVENTHANDLER(EventHandler);
		}
		catch(Exception objExcept)
		{
			Shell.Log(m_uShellLogLevel,"\nEVENTHANDLER instantiation failed  Exception: "+objExcept.Message);
			goto FAIL_EXIT;
		}
		// Start the MTP device
		if(!StartMTPDevice(szDevFileName, eEventToListenTo, pEventHandler))
		{
			// Log about the failure
			goto FAIL_EXIT;
		}
		// Check if the operation is supported in the device
		ResponseCode = IsOperationSupported(OperationCode);
		if(MTP_RESPONSECODE.INVALIDPARAMETER == ResponseCode)
		{
			// Check if the operation is Mandatory or Optional
			if(true == IsMandatoryOperation(OperationCode))
			{
				// Mandatory operation should be supported by the device 
				// otherwise it is a failure
				Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is not supported on this device");
			}
			else
			{
				// Implying Vendor extension operation
				iReturn = PASS;
				Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is not supported on this device");
			}
			goto FAIL_EXIT;
		}
		else if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
			Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" operation test is abandoned. ");
		}
		else
		{
			Shell.Log(m_uShellLogLevel,"\n"+OperationCode.ToString()+" is supported on this device");
			ResponseCode = BeginSession(DEFSESSIONID);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;

			// Get the number of stores supported by the device
			ResponseCode = GetStorageIDs(out aStoreHandles);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			if((null == aStoreHandles) || (0 == aStoreHandles.Length))
				Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
			else
			{
				ulong FreeSpace = 0;
				// Make sure there is space available in the store
				ResponseCode = MakeRoomForCapturingImages(aStoreHandles[0],5,out FreeSpace);
				// There is no space in the store
				if(MTP_RESPONSECODE.PartialDeletion == ResponseCode)
					Shell.Log(m_uShellLogLevel,"\nThere is no space in the store.No deletion operations are supported.Test is abandoned.");
				else if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					Shell.Log(m_uShellLogLevel,"\nMakeRoomForCapturingImages failed.");
				else
				{
					// The value written to STILLCAPTUREMODE.
					uStillCaptureMode = 3;
					
					UInt16 uHighResolutionImageCapture = 2;
					
					object oHighResolutionImageCapture = Convert.ToUInt16(uHighResolutionImageCapture);
					SetDevicePropValue(MTP_DEVICEPROPCODE.HIGHRESOLUTIONIMAGECAPTUREENABLED, ref oHighResolutionImageCapture);
					object oStillCaptureMode = Convert.ToUInt16(uStillCaptureMode);
					SetDevicePropValue(MTP_DEVICEPROPCODE.STILLCAPTUREMODE, ref oStillCaptureMode);
					object oOrphanHandle = Convert.ToUInt16(0);
					SetDevicePropValue(MTP_DEVICEPROPCODE.ORPHANOBJECTHANDLE, ref oOrphanHandle);
					object oParentObjectHandle = Convert.ToUInt32(0);
					SetDevicePropValue(MTP_DEVICEPROPCODE.PARENTOBJECTHANDLE, ref oParentObjectHandle);

					// Unlike the InitiateOpenCapture test, the first store's ID is passed, and the
					// start is not timed.
					ResponseCode = InitiateOpenCapture(aStoreHandles[0],(MTP_FORMATCODE)0);
					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						goto FAIL_EXIT;
					
					// If no object is added in time the test only logs, and the result stays FAIL.
					if(!m_ObjectAddedEvent.WaitOne(WAITFOR_OBJECTADDED_IN_MS, false))
						Shell.Log(m_uShellLogLevel,"\nNo object was added. Test is FAIL");
					else
					{
						uint uLastTransactionID = 0;
						ResponseCode = GetLastTransactionId(out uLastTransactionID);
						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
							Shell.Log(m_uShellLogLevel,"\nGetLastTransactionId failed with response "+ResponseCode.ToString());
						else
						{
							RefTime = DateTime.Now;
							// Only the termination call is timed.
							ResponseCode = TerminateOpenCapture(uLastTransactionID);
							server_time = (DateTime.Now-RefTime).TotalMilliseconds;
							// Success needs both an accepted termination and no CaptureComplete
							// within the wait.
							if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
								Shell.Log(m_uShellLogLevel,"\nTerminateOpenCapture failed with response "+ResponseCode.ToString());
							else if (true == m_CaptureCompleteEvent.WaitOne(WAITFOR_CAPTURECOMPLETE_IN_MS, false))
								Shell.Log(m_uShellLogLevel,"\nCaptureComplete Event arrived. We terminated the capture earlier with TerminateCapture. It has not worked. The Test is FAIL");
							else
							{
								Shell.Log(m_uShellLogLevel,"\nTime taken by TerminateOpenCapture operation:" + server_time.ToString() + " ms.");
								iReturn = PASS;
							}								
						}
					}
				}
			}
		}
	FAIL_EXIT:
		return iReturn;
	} // TerminateCaptureOperationPerfTest

	/// <summary>
	/// Times GetObjectPropsSupported once for each supported object format. A null or empty
	/// property list for any format, or a failed response, ends the test. The timer stops only
	/// after those checks, so each sample includes them. iNumIterate counts the formats timed.
	/// </summary>
	int GetObjectPropsSupportedOperPerTest()
	{
		int iReturn = FAIL;
		uint iNumIterate = 0;
		DateTime RefTime;
		double RefTimeResponse = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		MTP_FORMATCODE[] aeSupportedFormats = null;
		ResponseCode = EnumerateObjectFormats(out aeSupportedFormats);
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
			goto FAIL_EXIT;
		if((null == aeSupportedFormats) || (0 == aeSupportedFormats.Length))
		{
			Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
			goto FAIL_EXIT;
		}
		iNumIterate = 0;
		foreach (MTP_FORMATCODE ezFormat in aeSupportedFormats)
		{
		  MTP_OBJECTPROPCODE[] apAllProperties=null;
		  RefTime = DateTime.Now;
		  ResponseCode = GetObjectPropsSupported(ezFormat,out apAllProperties);
		  // The property list is checked before the response code, so a failed call that returns
		  // no list logs the "no properties" message.
		  if((null == apAllProperties) || (0 == apAllProperties.Length))
		  {
			Shell.Log(m_uShellLogLevel,"\nThere are no object properties supported by this device.Test is abandoned.");
		  goto FAIL_EXIT;
		  }
		  if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
				
				goto FAIL_EXIT;
		  
          RefTimeResponse = (DateTime.Now-RefTime).TotalMilliseconds;
		     
			if (iNumIterate == 0) 
				min_time_response = max_time_response = RefTimeResponse;
			else if (RefTimeResponse > max_time_response)
				max_time_response = RefTimeResponse;
			else if (RefTimeResponse < min_time_response)
				min_time_response = RefTimeResponse;		
			total_time_response += RefTimeResponse;
			
			++iNumIterate;
		}
		double avg_time_response=0;
		// iNumIterate is at least 1 here because the format list is not empty; the guard keeps the
		// division safe.
		if( 0 != iNumIterate)
			avg_time_response = total_time_response / iNumIterate;
		Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetObjectPropsSupported Operation");
		Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString() + " ms. Total no of Properties: " + iNumIterate.ToString());
		iReturn = PASS;
		
	FAIL_EXIT:
		return iReturn;
	} // GetObjectPropsSupportedOperPerTest
	
	/// <summary>
	/// Times GetObjectPropDesc for every object property that the first supported format lists. A
	/// failed or empty GetObjectPropsSupported leaves FAIL with a log line; a failed call or a null
	/// descriptor ends the test. The summary line goes out at m_uShellLogLevel.
	/// </summary>
	int GetObjectPropDescOperPerTest()
	{
		int iReturn = FAIL;
		MTP_FORMATCODE[] aeSupportedFormats = null;
		uint iNumIterate = 0;
		DateTime RefTime;
		double RefTimeResponse = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		ResponseCode = EnumerateObjectFormats(out aeSupportedFormats);
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
			goto FAIL_EXIT;
		if((null == aeSupportedFormats) || (0 == aeSupportedFormats.Length))
		{
			Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
			goto FAIL_EXIT;
		}
		iNumIterate = 0;
		MTP_OBJECTPROPCODE[] ezPropCodes = null;

		// Only the first format's properties are used, and the same format is passed with each
		// property.
		ResponseCode = GetObjectPropsSupported(aeSupportedFormats[0],out ezPropCodes);	
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
			Shell.Log(m_uShellLogLevel,"\nGetObjectPropsSupported Failed: ");
		} else if((null == ezPropCodes) || ( 0 == ezPropCodes.Length ))
		{
			Shell.Log(m_uShellLogLevel,"\nThere are no object properties supported by this device.Test is abandoned.");
		} 
		else
		{
			foreach (MTP_OBJECTPROPCODE ezPropCode in ezPropCodes)
			{
				IMtpObjectPropDesc pObjPropDesc = null;
				RefTime = DateTime.Now;
				ResponseCode = GetObjectPropDesc(ezPropCode, aeSupportedFormats[0], out pObjPropDesc);
				RefTimeResponse = (DateTime.Now-RefTime).TotalMilliseconds;
				if (iNumIterate == 0) 
					min_time_response = max_time_response = RefTimeResponse;
				else if (RefTimeResponse > max_time_response)
					max_time_response = RefTimeResponse;
				else if (RefTimeResponse < min_time_response)
					min_time_response = RefTimeResponse;		
				total_time_response += RefTimeResponse;

				// Counted before the checks, so a failing call's time is in the totals but the
				// test then ends.
				++iNumIterate;
				if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
				{
					Shell.Log(m_uShellLogLevel,"\nGetObjectPropDesc Failed: ");
					goto FAIL_EXIT;
				}

				if(null == pObjPropDesc)
				{
					Shell.Log(m_uShellLogLevel,"\nObject property desc not supported by this device.Test is abandoned.");
					goto FAIL_EXIT;
				}
			}
			double avg_time_response=0;
			if( 0 != iNumIterate)
				avg_time_response = total_time_response / iNumIterate;
			Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetObjectPropDesc Operation");
			Shell.Log(m_uShellLogLevel,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString() + " ms. Total no of Properties: " + iNumIterate.ToString());
			iReturn = PASS;
		}

	FAIL_EXIT:
		return iReturn;
	} // GetObjectPropDescOperPerTest
		
	/// <summary>
	/// Finds the first supported format that has an object property with the GET attribute, the
	/// first store holding an object of that format, and that property's data type. It then times
	/// ten GetObjectPropValue reads on the first such object. No suitable property, or no matching
	/// object, gives PASS. A failed lookup or a zero data type only logs and leaves FAIL.
	/// </summary>
	int GetObjectPropValueOperPerTest()
	{
		int iReturn = FAIL;
		object ezGetPropVal = null;
		uint[] aStoreHandles = null;
		uint[] aHandles=null;
		uint uObj=0;
		DateTime RefTime;
		double RefTimeResponse = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		TimeSpan diff;
		MTP_FORMATCODE[] aeSupportedFormats=null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		MTP_DATATYPE ezDataType = (MTP_DATATYPE)0;
		// 0x3000 serves as the not-found marker: it changes only when a format with a GET property
		// is found, and the check below compares against it.
		MTP_FORMATCODE ezDesiredFormat=(MTP_FORMATCODE)0x3000;
		MTP_OBJECTPROPCODE ezObjPropCode = (MTP_OBJECTPROPCODE)0xD000;
		ResponseCode = GetStorageIDs(out aStoreHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded !=  ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
		else
		{
			ResponseCode = EnumerateObjectFormats(out aeSupportedFormats);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			if((null == aeSupportedFormats) || (0 == aeSupportedFormats.Length))
				Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
			else
			{
				foreach (MTP_FORMATCODE ezFormat in aeSupportedFormats)
						if(GetAObjectPropWithGetAttrib(ezFormat, out ezObjPropCode) )
						{
							ezDesiredFormat = ezFormat;
							Shell.Log(m_uShellLogLevel,"\n" + ezObjPropCode.ToString() + " object property with GET Attribute is used for testing. Verification is not done.");
							break;
						}
				if((MTP_FORMATCODE)0x3000 == ezDesiredFormat)
				{
					Shell.Log(m_uShellLogLevel,"\nNo object property with GET Attribute is supported by this device for the format " + ezDesiredFormat.ToString());
					iReturn = PASS;
				} else
				{
					aHandles = null;
					// Go through the list of stores and find the first store that has an object to service this operation
					// Here we just have to find if there exists an object in the store that is of the "ezDesiredFormat"
					// Other details like protection status and owner/creator of the object are not important
					foreach (uint dwStoreHandle in aStoreHandles)
					{
						// Stops at the first store that returns any handle of the chosen format; a
						// failure on any store aborts the test.
						ResponseCode = EnumObjectsOfSpecficAttrib(dwStoreHandle, ezDesiredFormat, 0, out uObj, out aHandles);
						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						{
							goto FAIL_EXIT;
						}
						if(null != aHandles && 0 < aHandles.Length)
							break;
					} 
					if(null == aHandles || 0 >= aHandles.Length) 
					{
						Shell.Log(m_uShellLogLevel,"\nZero Object Handles supported Test is abandoned");
						iReturn = PASS;
						goto FAIL_EXIT;
					}
					// Get the current data type of the property
					ResponseCode = GetObjectDataType(ezObjPropCode, ezDesiredFormat, out ezDataType);
					// A data type of 0 is treated like a failed lookup.
					if(MTP_RESPONSECODE.OperationResponded != ResponseCode || ezDataType == (MTP_DATATYPE) 0 )
						Shell.Log(m_uShellLogLevel,"\nGetObjectDataType Failed");
					else
					{
						// Get the value for this particular property with this particular data type on this handle
						int j = 0;
						for(; j < 10; j++)
						{
							RefTime = DateTime.Now;
							// Only the first matching object is read, ten times; ezGetPropVal is
							// overwritten and not checked.
							ResponseCode = GetObjectPropValue(ezObjPropCode,aHandles[0],ezDataType,out ezGetPropVal);	
							RefTimeResponse = (DateTime.Now-RefTime).TotalMilliseconds;
							diff = DateTime.Now-RefTime;
							if (j == 0) 
								min_time_response = max_time_response = RefTimeResponse;
							else if (RefTimeResponse > max_time_response)
								max_time_response = RefTimeResponse;
							else if (RefTimeResponse < min_time_response)
								min_time_response = RefTimeResponse;		
							total_time_response += RefTimeResponse;
							if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
							{
							goto FAIL_EXIT;
							}
						}
						double avg_time_response=0;
						// j is 10 here, so the total is divided by ten.
						if( 0 != j)
							avg_time_response = total_time_response / j;
						Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for GetObjectPropValue Operation");
						Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString() + " ms. Total no of Properties: " + j.ToString());
						Shell.Log(m_uShellLogLevel,"\nFor all the supported property values,GET operation succeeded.");
						iReturn = PASS;
					}
				}
			}
		}
		FAIL_EXIT:
		return iReturn;
	} // GetObjectPropValueOperPerTest

	/// <summary>
	/// Chooses a format, property and object the same way as the GET test, but the property must
	/// have the SET attribute. It reads the property's current value on the first matching object
	/// once, then times ten SetObjectPropValue calls that write that same value back, so the value
	/// ends as it started. Any failed call ends the test with FAIL.
	/// </summary>
	int SetObjectPropValueOperPerTest()
	{
		int iReturn = FAIL;
		MTP_DATATYPE eDataType;
		
		uint[] aStoreHandles = null;
		uint[] aHandles=null;
		uint uObj=0;
		DateTime RefTime;
		double RefTimeResponse = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		MTP_FORMATCODE[] aeSupportedFormats= null;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		// 0x3000 is the not-found marker, replaced only when a format with a SET property is
		// found.
		MTP_FORMATCODE ezDesiredFormat=(MTP_FORMATCODE)0x3000;
		MTP_OBJECTPROPCODE ezObjPropCode = (MTP_OBJECTPROPCODE)0xD000;
		ResponseCode = GetStorageIDs(out aStoreHandles);
		//checking whether the number of stores is zero or not
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
		}
		else if((null == aStoreHandles) || (0 == aStoreHandles.Length))
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
		else
		{
			ResponseCode = EnumerateObjectFormats(out aeSupportedFormats);
			if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			if((null == aeSupportedFormats) || (0 == aeSupportedFormats.Length))
				Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
			else
			{
				foreach (MTP_FORMATCODE ezFormat in aeSupportedFormats)
					if(GetAObjectPropWithSetAttrib(ezFormat, out ezObjPropCode))
					{
						ezDesiredFormat = ezFormat;
						break;
					}
				if((MTP_FORMATCODE)0x3000 == ezDesiredFormat)
				{
					Shell.Log(m_uShellLogLevel,"\nNo object property with SET Attribute is supported by this device.");
					iReturn = PASS;
				} else
				{
					aHandles = null;
					// Go through the list of stores and find the first store that has an object to service this operation
					// Here we just have to find if there exists an object in the store that is of the "ezDesiredFormat"
					// Other details like protection status and owner/creator of the object are not important
					foreach (uint dwStoreHandle in aStoreHandles)
					{
						// Stops at the first store holding an object of the chosen format; a
						// failure on any store aborts the test.
						ResponseCode = EnumObjectsOfSpecficAttrib(dwStoreHandle, ezDesiredFormat, 0, out uObj, out aHandles);
						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						{
							goto FAIL_EXIT;
						}
						if(null != aHandles && 0 < aHandles.Length)
							break;
					} 
					if(null == aHandles || 0 >= aHandles.Length) 
					{
						Shell.Log(m_uShellLogLevel,"\nZero object Handles found Test is abandoned");
						iReturn = PASS;
						goto FAIL_EXIT;
					}
					ResponseCode = GetObjectDataType(ezObjPropCode, ezDesiredFormat, out eDataType);
					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					{	
						goto FAIL_EXIT;
					}

					object ezGetPropVal = null;
					// The value read here is the one written back by ref on every pass.
					ResponseCode = GetObjectPropValue(ezObjPropCode,aHandles[0],eDataType,out ezGetPropVal);	
					if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
					{
						goto FAIL_EXIT;
					}

					int j = 0;
					for(; j < 10; j++)
					{
						RefTime = DateTime.Now;
						ResponseCode = SetObjectPropValue(ezObjPropCode,aHandles[0],ref ezGetPropVal);	
					
						RefTimeResponse = (DateTime.Now-RefTime).TotalMilliseconds;
					
						if (j == 0) 
							min_time_response = max_time_response = RefTimeResponse;
						else if (RefTimeResponse > max_time_response)
							max_time_response = RefTimeResponse;
						else if (RefTimeResponse < min_time_response)
							min_time_response = RefTimeResponse;		
						total_time_response += RefTimeResponse;
					
						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
						{
						goto FAIL_EXIT;
						}
					}
					double avg_time_response=0;
					if( 0 != j)
						avg_time_response = total_time_response / j;
					Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for SetObjectPropValue Operation");
					Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString() + " ms. Total no of Properties: " + j.ToString());
					Shell.Log(m_uShellLogLevel,"\nSet Object Prop Value Operation Successful");
					iReturn = PASS;
				}
			}
		}
		FAIL_EXIT:
		return iReturn;
	} // SetObjectPropValueOperPerTest
	
	// getobjectreferences
	int GetObjectReferencesOperPerTest()
	{
		// Finds the first store with association objects and times ten GetObjectReferences calls
		// on its first association. If no store has any, an object named "A" of the first
		// supported format is built with NewObject and sent with SendObjectInfo, and the handle
		// that SendObjectInfo returns is used instead. A failed GetObjectReferences ends the test.
		int iReturn = FAIL;
		uint [] apOutAssocHandleList;
		uint [] aHandleList = null;
		uint [] aStoreHandles = null;
		IMtpObjectInfo pObjInfo = null;
		byte [] apDataBuf = null;
		uint uTemp1 = 0;
		uint uTemp2 = 0;
		DateTime RefTime;
		double RefTimeResponse = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		ResponseCode = GetStorageIDs(out aStoreHandles);
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
			goto FAIL_EXIT;
		if((null == aStoreHandles) || (0 == aStoreHandles.Length))
		{
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
			goto FAIL_EXIT;
		}
		MTP_FORMATCODE[] aeSupportedFormats= null;
		ResponseCode = EnumerateObjectFormats(out aeSupportedFormats);
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
			goto FAIL_EXIT;
		if((null == aeSupportedFormats) || (0 == aeSupportedFormats.Length))
		{
			Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
			goto FAIL_EXIT;
		}

		// Access the root storages, create an association if none present. 
		// Read the object references of the first association.
		foreach (uint ulStorageID in aStoreHandles)
		{
			ResponseCode = EnumerateAssociationObjects(ulStorageID, out aHandleList);
			// A failed enumeration on any store aborts the search and the test.
			if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
			{
				Shell.Log(m_uShellLogLevel,"\nUnable to get assocation handles");
				goto FAIL_EXIT;
			}
			if (aHandleList != null && 0 < aHandleList.Length) break; // no need to search other storages
		}

		// We have no assoc. So create one
		uint uParentObjHandle = 0;
		if (aHandleList == null || 0 == aHandleList.Length)
		{
			// Create a new assoc.

			ResponseCode = NewObject(0, 0, aeSupportedFormats[0], "A", 
				out pObjInfo, out apDataBuf);
			// Store 0 and parent 0 are passed both to build the object and to send its info; only
			// the last output, the new handle, is kept.
			if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			ResponseCode = SendObjectInfo(0, 0, pObjInfo, 
				out uTemp1,out uTemp2, out uParentObjHandle);
			if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;

		}
		else uParentObjHandle = aHandleList[0];
		
		int j = 0;

		for(j = 0; j < 10; j++)
		{
			RefTime = DateTime.Now;
			// Get the References
			ResponseCode = GetObjectReferences(uParentObjHandle, out apOutAssocHandleList);
			// The check comes before the elapsed time is read, so only successful calls are
			// sampled.
			if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
			{
				Shell.Log(m_uShellLogLevel,"\nGet Object Reference Failed");
				goto FAIL_EXIT;
			}
			TimeSpan diff = DateTime.Now-RefTime;
			RefTimeResponse = diff.TotalMilliseconds;
			if (j == 0) 
				min_time_response = max_time_response = RefTimeResponse;
			else if (RefTimeResponse > max_time_response)
				max_time_response = RefTimeResponse;
			else if (RefTimeResponse < min_time_response)
				min_time_response = RefTimeResponse;		
			total_time_response += RefTimeResponse;
		}
		double avg_time_response=0;
		// j is 10 after the loop, so the total is divided by ten.
		if( 0 != j)
			avg_time_response = total_time_response / j;
		Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for SetObjectPropValue Operation");
		Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString() + " ms. Total no of Properties: " + j.ToString());
		Shell.Log(m_uShellLogLevel,"\nSet Object Prop Value Operation Successful");
		iReturn = PASS;

		Shell.Log(m_uShellLogLevel,"\nGet Object Reference Operation Tested Successfully");
		iReturn = PASS;
		FAIL_EXIT:
		return iReturn;
	} // GetObjectReferencesOperPerTest

	// setobjectreferences
	int SetObjectReferencesOperPerTest()
	{
		// Finds the first store with association objects and times ten SetObjectReferences calls.
		// Each call sets the references of the first association to the whole association list,
		// itself included, passing the count and the first element by ref. Example: associations 5
		// and 9 give object 5 a count of 2, with the ref pointing at the slot holding 5. No
		// associations on any store gives FAIL.
		int iReturn = FAIL;
		uint [] aHandleList = null;
		uint [] aStoreHandles = null;
		DateTime RefTime;
		double RefTimeResponse = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		ResponseCode = MTP_RESPONSECODE.Undefined;
		ResponseCode = GetStorageIDs(out aStoreHandles);
		if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
			goto FAIL_EXIT;
		if((null == aStoreHandles) || (0 == aStoreHandles.Length))
		{
			Shell.Log(m_uShellLogLevel,"\nThere are no stores available on this device.Test is abandoned.");
			goto FAIL_EXIT;
		}

		// Find the first storage that has associations
		foreach (uint ulStorageID in aStoreHandles)
		{
			ResponseCode = EnumerateAssociationObjects(ulStorageID, out aHandleList);
			// A failed enumeration on any store aborts the test.
			if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
			{
				Shell.Log(m_uShellLogLevel,"\nUnable to create new assocation handles");
				goto FAIL_EXIT;
			}
			if (aHandleList == null || 0 >= aHandleList.Length)
				Shell.Log(m_uShellLogLevel,"\nUnable to create new Association handles for StorageID: " + ulStorageID.ToString());
			else
				break; // no need to search other storages
		}

		// Every store was searched without finding an association, so the test fails.
		if (aHandleList == null || 0 >= aHandleList.Length)
			goto FAIL_EXIT;
		
		int j = 0;

		for(j = 0; j < 10; j++)
		{
			RefTime = DateTime.Now;
			// Set the References
			ResponseCode = SetObjectReferences(aHandleList[0], (uint) aHandleList.Length, ref aHandleList[0]);
			// The check comes before the time is read, so only successful calls are sampled.
			if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
			{
				Shell.Log(m_uShellLogLevel,"\nUnable SetObjectReferences for associations");
				goto FAIL_EXIT;
			}
			TimeSpan diff = DateTime.Now-RefTime;
			RefTimeResponse = diff.TotalMilliseconds;

			if (j == 0) 
				min_time_response = max_time_response = RefTimeResponse;
			else if (RefTimeResponse > max_time_response)
				max_time_response = RefTimeResponse;
			else if (RefTimeResponse < min_time_response)
				min_time_response = RefTimeResponse;		
			total_time_response += RefTimeResponse;
		}
		double avg_time_response=0;
		if( 0 != j)
			avg_time_response = total_time_response / j;
		Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for SetObjectReferences Operation");
		Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString() + " ms. Total no times test carred out: " + j.ToString());
		Shell.Log(m_uShellLogLevel,"\nSet Object Reference  Successful");
		iReturn = PASS;
		FAIL_EXIT:
		return iReturn;
	} // SetObjectReferencesOperPerTest

	// getobjectproplist
	int GetObjectPropListOperPerTest()
	{
		// Times five GetObjectPropList calls that ask, with handle 0xFFFFFFFF and _OBJECT_ALL, for
		// every property. The list returned is not examined. Any failed call ends the test with
		// FAIL.
		int iReturn = FAIL;
		MTP_PROPLIST_ITEM[] apObjPropList;
		DateTime RefTime;
		double RefTimeResponse = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		uint uNumTestIterations = 5;
		for(int j = 0; j < uNumTestIterations; j++)
		{
			RefTime = DateTime.Now;
			ResponseCode = GetObjectPropList(0xFFFFFFFF, MTP_FORMATCODE.MTP_FORMATCODE_NOTUSED, MTP_OBJECTPROPCODE._OBJECT_ALL,
				MTP_PROPERTYGROUP._GROUP_NOTUSED, 0, out apObjPropList);
			if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
			{
				Shell.Log(m_uShellLogLevel,"\nGet Object Prop List Failed");
				goto FAIL_EXIT;
			}

			// The interval ends after the response check, and only successful calls are sampled.
			TimeSpan diff = DateTime.Now-RefTime;
			RefTimeResponse = diff.TotalMilliseconds;
			
			if (j == 0) 
				min_time_response = max_time_response = RefTimeResponse;
			else if (RefTimeResponse > max_time_response)
				max_time_response = RefTimeResponse;
			else if (RefTimeResponse < min_time_response)
				min_time_response = RefTimeResponse;		
			total_time_response += RefTimeResponse;
		}
		double avg_time_response=0;
		// uNumTestIterations is a constant 5, so the guard always passes.
		if( 0 != uNumTestIterations)
			avg_time_response = total_time_response / uNumTestIterations;
		Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for Get Object Prop List Operation");
		Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString() + " ms. Total no times test carred out: " + uNumTestIterations.ToString());
		Shell.Log(m_uShellLogLevel,"\nGet Object Prop List Operation succeeded.");

		iReturn = PASS;
		FAIL_EXIT:
		return iReturn;
	} // GetObjectPropListOperPerTest

	// setobjectproplist
	int SetObjectPropListOperPerTest()
	{
		// This might not be a foolproof test!

		int iReturn = FAIL;
		// Reads the full object property list once, then times five SetObjectPropList calls that
		// write the same list back, passing its item count and first item. A failed read only logs
		// and returns FAIL, and an empty list returns PASS. A failed write, or any reported error,
		// ends the test.
		MTP_PROPLIST_ITEM[] apObjPropList;
		DateTime RefTime;
		double RefTimeResponse = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		uint uNumTestIterations = 5;
		ResponseCode = GetObjectPropList(0xFFFFFFFF, MTP_FORMATCODE.MTP_FORMATCODE_NOTUSED, MTP_OBJECTPROPCODE._OBJECT_ALL,
			MTP_PROPERTYGROUP._GROUP_NOTUSED, 0, out apObjPropList);
		if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
			Shell.Log(m_uShellLogLevel,"\nGet Object Prop List Failed ");
			Shell.Log(m_uShellLogLevel,"\nSet Object Prop List Performance Test Abandoned");
		}
		else if((null == apObjPropList) || 0 == apObjPropList.Length)
		{
			Shell.Log(m_uShellLogLevel,"\nGet Object Prop List returned zero objects,Test is abandoned");
			iReturn = PASS;
		} else
		{
			for(int j = 0; j < uNumTestIterations; j++)
			{
				RefTime = DateTime.Now;

				// The item count is the length of the list read once, before the loop.
				uint MTP_PROPLIST_ITEMCount = (uint) apObjPropList.Length;
			uint puNumErrors = 0;
	
			// Download the object property set
			ResponseCode = SetObjectPropList(MTP_PROPLIST_ITEMCount, out puNumErrors, apObjPropList[0]);
			if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
			{
				Shell.Log(m_uShellLogLevel,"\nSet Object PropList Failed ");
				goto FAIL_EXIT;
			}

			// An error count above zero counts as failure even when the response is
			// OperationResponded.
			if (0 < puNumErrors)
			{
				Shell.Log(m_uShellLogLevel,"\nSet Object PropList Failed ");
				goto FAIL_EXIT;
			}
				// The interval ends after both checks, so each sample includes them.
				TimeSpan diff = DateTime.Now-RefTime;
				RefTimeResponse = diff.TotalMilliseconds;
			
				if (j == 0) 
					min_time_response = max_time_response = RefTimeResponse;
				else if (RefTimeResponse > max_time_response)
					max_time_response = RefTimeResponse;
				else if (RefTimeResponse < min_time_response)
					min_time_response = RefTimeResponse;		
				total_time_response += RefTimeResponse;
			}
			double avg_time_response = 0;
			if( 0 != uNumTestIterations)
				avg_time_response = total_time_response / uNumTestIterations;
			Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for Set Object Prop List Operation");
			Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString() + " ms. Total no times test carred out: " + uNumTestIterations.ToString());
			Shell.Log(m_uShellLogLevel,"\nSet Object Prop List Operation succeeded.");
			iReturn = PASS;
		}

		FAIL_EXIT:
		return iReturn;
	} // SetObjectPropListOperPerTest

	// sendobjectproplist
	int SendObjectPropListOperPerTest()
	{
		// This might not be a foolproof test!

		int iReturn = FAIL;
		// Times five SendObjectPropList calls built from one property list read up front,
		// announcing each new object with the format and compressed size that GetObjectInfo
		// reports for the list's first object. An empty list gives PASS and a failed read gives
		// FAIL. A failed send, or a nonzero error count, ends the test.
		MTP_PROPLIST_ITEM[] apObjPropList;
		DateTime RefTime;
		double RefTimeResponse = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		uint uNumTestIterations = 5;
		// The list is fetched once and sent on each pass with SendObjectPropList, for a new object
		// of the format and size of the list's first object, in the store the device picks.
		ResponseCode = GetObjectPropList(0xFFFFFFFF, MTP_FORMATCODE.MTP_FORMATCODE_NOTUSED, MTP_OBJECTPROPCODE._OBJECT_ALL,
			MTP_PROPERTYGROUP._GROUP_NOTUSED, 0, out apObjPropList);
		if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
			Shell.Log(m_uShellLogLevel,"\nGet Object Prop List Failed ");
			Shell.Log(m_uShellLogLevel,"\nSend Object Prop List Performance Test Abandoned");
		}
		else if((null == apObjPropList) || 0 == apObjPropList.Length)
		{
			Shell.Log(m_uShellLogLevel,"\nGet Object Prop List returned zero objects,Test is abandoned");
			iReturn = PASS;
		} else
		{
			IMtpObjectInfo pObjectInfo = null;
			// The first item's object handle decides the format and size announced for every new
			// object.
			ResponseCode = GetObjectInfo(apObjPropList[0].ObjectHandle, out pObjectInfo);
			if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
				goto FAIL_EXIT;
			MTP_FORMATCODE FormatCode = pObjectInfo.GetFormatCode();
			ulong ulObjectSize = pObjectInfo.GetCompressedSize();
			for(int j = 0; j < uNumTestIterations; j++)
			{
				RefTime = DateTime.Now;

				uint MTP_PROPLIST_ITEMCount = (uint) apObjPropList.Length;
			uint puNumErrors = 0;
			uint uResultStorageID, uResultParentHandle, uObjectHandle;
	
			// Download the object property set
			ResponseCode = SendObjectPropList(0, 0, FormatCode, ulObjectSize, MTP_PROPLIST_ITEMCount,
				out puNumErrors, ref apObjPropList[0], out uResultStorageID, out uResultParentHandle, out uObjectHandle);
			if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
			{
				Shell.Log(m_uShellLogLevel,"\nSend Object PropList Failed ");
				goto FAIL_EXIT;
			}
			// Errors reported for individual items count as failure even when the response
			// succeeded.
			if (0 < puNumErrors)
			{
				Shell.Log(m_uShellLogLevel,"\nSend Object PropList Failed ");
				goto FAIL_EXIT;
			}
				// The interval ends after the checks and before any deletion, so the delete is not
				// in the sample.
				TimeSpan diff = DateTime.Now-RefTime;
				RefTimeResponse = diff.TotalMilliseconds;
			
				if (j == 0) 
					min_time_response = max_time_response = RefTimeResponse;
				else if (RefTimeResponse > max_time_response)
					max_time_response = RefTimeResponse;
				else if (RefTimeResponse < min_time_response)
					min_time_response = RefTimeResponse;		
				total_time_response += RefTimeResponse;
				// A folder has no data to wait for, so the device made it at once: it is deleted.
				if (MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == FormatCode)
				{
					ResponseCode = DeleteObject(uObjectHandle, (MTP_FORMATCODE)0);
					if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
						goto FAIL_EXIT;
				}
			}
			double avg_time_response=0;
			if( 0 != uNumTestIterations)
				avg_time_response = total_time_response / uNumTestIterations;
			Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for Send Object Prop List Operation");
			Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString() + " ms. Total no times test carred out: " + uNumTestIterations.ToString());
			Shell.Log(m_uShellLogLevel,"\nSend Object Prop List Operation succeeded.");
			iReturn = PASS;
		}

		FAIL_EXIT:
		return iReturn;
	} // SendObjectPropListOperPerTest

	
	/// <summary>
	/// Times ten GetInterdependentPropDesc calls for the first supported object format; the
	/// descriptors and count returned are not used. A failed format enumeration, an empty format
	/// list or any failed call returns FAIL.
	/// </summary>
	int GetInterdependentPropDescOperPerTest()
	{
		int iReturn = FAIL;
		MTP_FORMATCODE [] aFormats = null;
		DateTime RefTime;
		double RefTimeResponse = 0.0;
		double max_time_response = 0.0;
		double min_time_response = 0.0;
		double total_time_response = 0.0;
		uint uNumTestIterations = 10;
	
		ResponseCode = EnumerateObjectFormats(out aFormats);
		if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
		{
			goto FAIL_EXIT;
		} else
		{
			if ((null == aFormats) || 0 == aFormats.Length)
			{

				Shell.Log(m_uShellLogLevel,"\nThere are no object formats supported by this device.Test is abandoned.");
				goto FAIL_EXIT;
			}

			for (int j = 0; j < uNumTestIterations; j++)
			{
				IEnumMtpPropConfig propDescriptors = null;
				uint puNumProps = 0;
				RefTime = DateTime.Now;
				// The same format is queried on every pass.
				ResponseCode = GetInterdependentPropDesc(aFormats[0], out propDescriptors, out puNumProps);
				if (MTP_RESPONSECODE.OperationResponded != ResponseCode)
				{
					Shell.Log(m_uShellLogLevel,"\nGet Interdependent Prop Desc Failed");
					goto FAIL_EXIT;
				}
				TimeSpan diff = DateTime.Now-RefTime;
				RefTimeResponse = diff.TotalMilliseconds;
			
				if (j == 0) 
					min_time_response = max_time_response = RefTimeResponse;
				else if (RefTimeResponse > max_time_response)
					max_time_response = RefTimeResponse;
				else if (RefTimeResponse < min_time_response)
					min_time_response = RefTimeResponse;		
				total_time_response += RefTimeResponse;
		}
		double avg_time_response=0;
			if( 0 != uNumTestIterations)
			avg_time_response = total_time_response / uNumTestIterations;
		Shell.Log(m_uShellLogLevel,"\nMeasurement parameters for Get Interdependent Prop Desc Operation");
		Shell.Log(0,"\nAverageTime: " + avg_time_response.ToString() +" ms. MinimumTime : " + min_time_response.ToString() +" ms. MaximumTime : " + max_time_response.ToString() + " ms. Total no times test carred out: " + uNumTestIterations.ToString());
		Shell.Log(m_uShellLogLevel,"\nGet Interdependent Prop Desc Operation succeeded.");
		iReturn = PASS;
	} 

	FAIL_EXIT:
		return iReturn;
	} // GetInterdependentPropDescOperPerTest



	/// <summary>
	/// Entry point. It records TestOperationCode in OperationCode and dispatches. GetDeviceInfo,
	/// OpenSession and the three capture operations start the device themselves. Every other
	/// operation goes through PreRequisites first, which starts the device and opens a session;
	/// FAIL there skips the timing method, and NOT_SUPPORTED becomes PASS. EndSession and EndMTP
	/// run after every path.
	/// </summary>
	public int RunTestCase(string szDevFileName, bool bHCTEnable, MTP_OPCODE TestOperationCode)
	{
		int iReturn = FAIL;
		// Must be set before dispatch, because PreRequisites, the support checks and the log lines
		// all read it.
		OperationCode = TestOperationCode;

		switch(OperationCode )
		{
			case MTP_OPCODE.GetDeviceInfo:
				iReturn = GetDeviceInfoOperationPerfTest(szDevFileName);
				break;
			case MTP_OPCODE.OpenSession:
				iReturn = OpenSessionOperationPerfTest(szDevFileName);
				break;

			case MTP_OPCODE.InitiateCapture:
				iReturn = InitiateCaptureOperationPerfTest(szDevFileName);
				break;

			case MTP_OPCODE.InitiateOpenCapture:
				iReturn = InitiateOpenCaptureOperationPerfTest(szDevFileName);
				break;

			case MTP_OPCODE.TerminateCapture:
				iReturn = TerminateCaptureOperationPerfTest(szDevFileName);
				break;

			default:
				// Start the device and open a session before the remaining operations
				iReturn = PreRequisites(szDevFileName);
				if(FAIL == iReturn)
				{
				}
				else if(NOT_SUPPORTED == iReturn)
					iReturn = PASS;
				else switch(OperationCode)
				{
					case MTP_OPCODE.CloseSession:
						// Close the session opened by PreRequisites; the test opens its own sessions
						ResponseCode = EndSession();
						// If the close fails, the timing method is not run and the result is FAIL.
						if(MTP_RESPONSECODE.OperationResponded != ResponseCode)
							iReturn = FAIL;
						else
							iReturn = CloseSessionOperationPerfTest();
						break;

					case MTP_OPCODE.CopyObject:	
						iReturn = CopyObjectOperationPerfTest();
						break;

					case MTP_OPCODE.DeleteObject:	
						iReturn = DeleteObjectOperationPerfTest();
						break;

					case MTP_OPCODE.FormatStore:	
						iReturn = FormatStoreOperationPerfTest();
						break;

					case MTP_OPCODE.GetDevicePropDesc:
						iReturn = GetDevPropDescOperationPerfTest();
						break;

					case MTP_OPCODE.GetDevicePropValue:
						iReturn = GetDevPropValueOperationPerfTest();
						break;

					case MTP_OPCODE.GetNumObjects:
						iReturn = GetNumObjectsOperationPerfTest() ;
						break;

					case MTP_OPCODE.GetObjectHandles:			
						iReturn = GetObjectHandlesOperationPerfTest();
						break;

					case MTP_OPCODE.GetObjectInfo:	
						iReturn = GetObjectInfoOperationPerfTest();
						break;

					case MTP_OPCODE.GetObject:
						iReturn = GetObjectOperationPerfTest();		
						break;

					case MTP_OPCODE.GetPartialObject:
						iReturn = GetPartialObjectOperationPerfTest();
						break;

					case MTP_OPCODE.GetStorageIDs:
						iReturn = GetStorageIdsOperationPerfTest();
						break;

					case MTP_OPCODE.GetStorageInfo:
						iReturn = GetStorageInfoOperationPerfTest();
						break;

					case MTP_OPCODE.GetThumb:
						iReturn = GetThumbOperationPerfTest();
						break;

					case MTP_OPCODE.MoveObject:	
						iReturn = MoveObjectOperationPerfTest();
						break;

					case MTP_OPCODE.ResetDevice:
						iReturn = ResetDeviceOperationPerfTest();
						break;

					case MTP_OPCODE.ResetDevPropValue:
						iReturn = ResetDevPropValueOperationPerfTest();
						break;

					case MTP_OPCODE.SelfTest:
						iReturn = SelfTestOperationPerfTest();
						break;

					case MTP_OPCODE.SendObjectInfo:		
						iReturn = SendObjectInfoOperationPerfTest();
						break;
			
					case MTP_OPCODE.SendObject:	
						iReturn = SendObjectOperationPerfTest();
						break;

					case MTP_OPCODE.SetDevPropValue:		
						iReturn = SetDevPropValueOperationPerfTest();
						break;

					case MTP_OPCODE.SetObjectProtection:		
						iReturn = SetObjectProtectionOperationPerfTest();
						break;

					case MTP_OPCODE.GetObjectPropsSupported:
						iReturn = GetObjectPropsSupportedOperPerTest() ;
						break;

					case MTP_OPCODE.GetObjectPropDesc:
						iReturn = GetObjectPropDescOperPerTest();
						break;
				
					case MTP_OPCODE.GetObjectPropValue:
						iReturn = GetObjectPropValueOperPerTest();
						break;
					
					case MTP_OPCODE.SetObjectPropValue:
						iReturn = SetObjectPropValueOperPerTest();
						break;
				
					case MTP_OPCODE.GetObjectPropList:
						iReturn = GetObjectPropListOperPerTest();
						break;
				
					case MTP_OPCODE.SetObjectPropList:
						iReturn = SetObjectPropListOperPerTest() ;
						break;
				
					case MTP_OPCODE.SendObjectPropList:
						iReturn = SendObjectPropListOperPerTest();
						break;
			
					case MTP_OPCODE.GetObjectReferences:
						 iReturn = GetObjectReferencesOperPerTest();
						 break;

					case MTP_OPCODE.SetObjectReferences:
						 iReturn = SetObjectReferencesOperPerTest() ;
						 break;

					case MTP_OPCODE.GetInterdependentPropDesc:
						 iReturn = GetInterdependentPropDescOperPerTest();
						 break;

					// Codes with no timing method fail after PreRequisites has already started the
					// device and opened a session. The cleanup below closes both.
					default:
						iReturn = FAIL;
						Shell.Log(m_uShellLogLevel,"\nThis Peroformace operation is not supported: " + OperationCode.ToString());
						break;
				}
				break;
		}
		// Runs on every path, including tests that already closed the session; its response is not
		// checked.
		EndSession();
		EndMTP();

		return iReturn;
	} // RunTestCase
} // class CMTPTestPerformances

} // namespace MTPTestMod
