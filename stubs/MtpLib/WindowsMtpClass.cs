// Stand-in for MtpLib's WindowsMtpClass, the COM object through which the MTP driver reaches a
// device: one connection to a simulated device (SimDevice.cs). Open(name) connects to the device
// that stubs/registry lists under that file name; every call is answered by the device, and its
// events reach the callback given to Open on the device's event thread.
namespace MtpLib
{
    using System;
    using System.IO;

    public class WindowsMtpClass : IMtp
    {
        private SimDevice m_Device = null;
        private IMtpEventCallback m_Callback = null;

        // The data transfer in progress: GetObject (m_Data read from the device) or SendObject
        // (m_SendData written to it); its response comes with EndTransfer.
        private bool m_bTransfer = false, m_bSending = false, m_bCancelled = false;
        private byte[] m_Data;
        private int m_iReadPos;
        private MemoryStream m_SendData;
        private MTP_RESPONSECODE m_TransferResponse;

        public WindowsMtpClass() { }

        private SimDevice Device
        {
            get
            {
                if (null == m_Device)
                    throw new InvalidOperationException("The device is not open.");
                return m_Device;
            }
        }

        public void Open(string szPnPID, IMtpEventCallback pCallback, int iFlags)
        {
            if (null != m_Device)
                throw new InvalidOperationException("The device is already open.");
            m_Device = SimDevice.Find(szPnPID);
            m_Callback = pCallback;
            m_Device.Connect(pCallback);
        }

        public void Close()
        {
            Device.Flush();
            lock (Device)
                m_Device.Disconnect(m_Callback, this);
            m_Device = null;
            m_Callback = null;
            m_bTransfer = false;
        }

        public void OpenSession(uint uSessionID, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.OpenSession(uSessionID, this);
        }

        public void CloseSession(ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.CloseSession();
        }

        public void GetDeviceInfo(ref IMtpDeviceInfo pDeviceInfo, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) pDeviceInfo = m_Device.GetDeviceInfo();
            eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
        }

        public void GetStorageIDs(ref uint[] pStorageIDs, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.GetStorageIDs(out pStorageIDs);
        }

        public void GetStorageInfo(uint uStorageID, ref IMtpStorageInfo pStorageInfo, ref MTP_RESPONSECODE eResponseCode)
        {
            CMtpStorageInfo Info;
            lock (Device) eResponseCode = m_Device.GetStorageInfo(uStorageID, out Info);
            pStorageInfo = Info;
            NoDataset(Info);
        }

        public void FormatStore(uint uStorageId, MTP_FILESYSTEMTYPE FileSystemType, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.FormatStore(uStorageId, FileSystemType);
        }

        public void GetNumObjects(uint uStorageId, MTP_FORMATCODE FormatCode, uint uParentHandle, ref uint uNumObjects, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.GetNumObjects(uStorageId, FormatCode, uParentHandle, out uNumObjects);
        }

        public void GetObjectHandles(uint uStorageId, MTP_FORMATCODE FormatCode, uint uParentHandle, ref uint[] pObjectHandles, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.GetObjectHandles(uStorageId, FormatCode, uParentHandle, out pObjectHandles);
        }

        public void GetObjectInfo(uint uObjectHandle, ref IMtpObjectInfo pObjectInfo, ref MTP_RESPONSECODE eResponseCode)
        {
            CMtpObjectInfo Info;
            lock (Device) eResponseCode = m_Device.GetObjectInfo(uObjectHandle, out Info);
            pObjectInfo = Info;
            NoDataset(Info);
        }

        // A dataset the device does not send (it answers with an error) fails the call, as the
        // driver's does, after the device's response code is given back.
        private static void NoDataset(object Dataset)
        {
            if (null == Dataset)
                throw new System.Runtime.InteropServices.COMException("The device sent no dataset.", unchecked((int)0x8007001F));
        }

        public void NewObjectInfo(ref IMtpObjectInfo pObjectInfo)
        {
            pObjectInfo = new CMtpObjectInfo();
        }

        public void SendObjectInfo(uint uDestinationStorageId, uint uDestinationParentHandle, IMtpObjectInfo pObjectInfo, ref uint uResultStorageId, ref uint uResultParentHandle, ref uint uResultHandle, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.SendObjectInfo(uDestinationStorageId, uDestinationParentHandle, pObjectInfo, out uResultStorageId, out uResultParentHandle, out uResultHandle);
        }

        public void DeleteObject(uint uObjectHandle, MTP_FORMATCODE FormatCode, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.DeleteObject(uObjectHandle, FormatCode);
        }

        public void SetObjectProtection(uint uObjectHandle, MTP_PROTECTIONSTATUS ProtectionStatus, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.SetObjectProtection(uObjectHandle, ProtectionStatus);
        }

        public void MoveObject(uint uObjectHandle, uint uDestinationStorageId, uint uDestinationFolder, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.MoveObject(uObjectHandle, uDestinationStorageId, uDestinationFolder);
        }

        public void CopyObject(uint uObjectHandle, uint uDestinationStorageId, uint uDestinationFolder, ref uint puNewObjectHandle, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.CopyObject(uObjectHandle, uDestinationStorageId, uDestinationFolder, out puNewObjectHandle);
        }

        public void GetObjectReferences(uint uObjectHandle, ref uint[] pReferences, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.GetObjectReferences(uObjectHandle, out pReferences);
        }

        // pReferences is the first of uObjectCount handles.
        public unsafe void SetObjectReferences(uint uObjectHandle, uint uObjectCount, ref uint pReferences, ref MTP_RESPONSECODE eResponseCode)
        {
            uint[] uReferences = new uint[uObjectCount];
            fixed (uint* pFirst = &pReferences)
                for (int i = 0; i < uObjectCount; i++)
                    uReferences[i] = pFirst[i];
            lock (Device) eResponseCode = m_Device.SetObjectReferences(uObjectHandle, uReferences);
        }

        /******************************************************************************
         * Data: transfers, thumbnails, partial objects. The byte buffers are the first
         * element of the caller's array.
         *****************************************************************************/
        private static unsafe void CopyOut(byte[] Data, int iOffset, ref byte pBuffer, int iCount)
        {
            fixed (byte* pFirst = &pBuffer)
                for (int i = 0; i < iCount; i++)
                    pFirst[i] = Data[iOffset + i];
        }

        public void BeginGetObject(uint uObjectHandle, ref uint uObjectSize)
        {
            lock (Device) m_TransferResponse = m_Device.GetObject(uObjectHandle, out m_Data);
            m_bTransfer = true;
            m_bSending = m_bCancelled = false;
            m_iReadPos = 0;
            uObjectSize = (uint)m_Data.Length;
        }

        public void ReadDataChunk(ref byte pBuffer, uint cbBufferLen, ref uint pcbBytesRead)
        {
            if (!m_bTransfer || m_bSending)
                throw new InvalidOperationException("No GetObject transfer is in progress.");
            int iCount = (int)Math.Min(cbBufferLen, (uint)(m_Data.Length - m_iReadPos));
            CopyOut(m_Data, m_iReadPos, ref pBuffer, iCount);
            m_iReadPos += iCount;
            pcbBytesRead = (uint)iCount;
        }

        public void BeginSendObject(uint cbDataSize)
        {
            if (null == m_Device)
                throw new InvalidOperationException("The device is not open.");
            m_bTransfer = m_bSending = true;
            m_bCancelled = false;
            m_SendData = new MemoryStream();
        }

        public unsafe void WriteDataChunk(ref byte pBuffer, uint cbBufferLen)
        {
            if (!m_bTransfer || !m_bSending)
                throw new InvalidOperationException("No SendObject transfer is in progress.");
            byte[] Chunk = new byte[cbBufferLen];
            fixed (byte* pFirst = &pBuffer)
                for (int i = 0; i < cbBufferLen; i++)
                    Chunk[i] = pFirst[i];
            m_SendData.Write(Chunk, 0, Chunk.Length);
        }

        public void EndTransfer(ref MTP_RESPONSECODE eResponseCode)
        {
            if (m_bCancelled)
                eResponseCode = (MTP_RESPONSECODE)0x201F;   // Transaction_Cancelled
            else if (!m_bTransfer)
                throw new InvalidOperationException("No transfer is in progress.");
            else if (m_bSending)
                lock (Device) eResponseCode = m_Device.SendObject(m_SendData.ToArray());
            else
                eResponseCode = m_TransferResponse;
            m_bTransfer = m_bCancelled = false;
        }

        public void CancelTransfer()
        {
            if (m_bTransfer && m_bSending)
                lock (Device) m_Device.CancelSend();
            m_bCancelled = m_bTransfer;
            m_bTransfer = false;
        }

        public void ClearErrorConditions()
        {
            m_bTransfer = m_bCancelled = false;
        }

        public void GetThumb(uint uObjectHandle, ref byte pBuffer, uint uBufferLength, ref uint uBytesRead, ref MTP_RESPONSECODE eResponseCode)
        {
            byte[] Thumb;
            lock (Device) eResponseCode = m_Device.GetThumb(uObjectHandle, out Thumb);
            uBytesRead = Math.Min(uBufferLength, (uint)Thumb.Length);
            CopyOut(Thumb, 0, ref pBuffer, (int)uBytesRead);
        }

        public void GetPartialObject(uint uObjectHandle, uint uOffset, ref byte pbData, uint uBytesToRead, ref uint uBytesReceived, ref MTP_RESPONSECODE eResponseCode)
        {
            byte[] Data;
            lock (Device) eResponseCode = m_Device.GetPartialObject(uObjectHandle, uOffset, uBytesToRead, out Data);
            uBytesReceived = (uint)Data.Length;
            CopyOut(Data, 0, ref pbData, Data.Length);
        }

        /******************************************************************************
         * Capture and device control
         *****************************************************************************/
        public void InitiateCapture(uint uStorageId, MTP_FORMATCODE FormatCode, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.InitiateCapture(uStorageId, FormatCode, false);
        }

        public void InitiateOpenCapture(uint uStorageId, MTP_FORMATCODE FormatCode, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.InitiateCapture(uStorageId, FormatCode, true);
        }

        public void TerminateCapture(uint uTransactionId, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.TerminateOpenCapture(uTransactionId);
        }

        public void GetLastTransactionId(ref uint uTransactionId)
        {
            lock (Device) uTransactionId = m_Device.LastTransactionId;
        }

        public void ResetDevice(ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.ResetDevice();
        }

        public void SelfTest(ushort uSelfTestType, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.SelfTest(uSelfTestType);
        }

        public void PowerDown(ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.PowerDown();
        }

        /******************************************************************************
         * Device properties
         *****************************************************************************/
        public void GetDevicePropDesc(MTP_DEVICEPROPCODE PropertyCode, ref IMtpDevicePropDesc pPropDesc, ref MTP_RESPONSECODE eResponseCode)
        {
            SimProp Prop;
            lock (Device)
            {
                eResponseCode = m_Device.GetDevicePropDesc(PropertyCode, out Prop);
                pPropDesc = null == Prop ? null : new CMtpPropDesc(Prop);
            }
        }

        public void GetDevicePropValue(MTP_DEVICEPROPCODE PropertyCode, MTP_DATATYPE DataType, ref object PropValue, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.GetDevicePropValue(PropertyCode, out PropValue);
        }

        public void SetDevicePropValue(MTP_DEVICEPROPCODE PropertyCode, ref object pNewPropValue, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.SetDevicePropValue(PropertyCode, pNewPropValue);
        }

        public void ResetDevicePropValue(MTP_DEVICEPROPCODE PropertyCode, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.ResetDevicePropValue(PropertyCode);
        }

        /******************************************************************************
         * Object properties
         *****************************************************************************/
        public void GetObjectPropsSupported(MTP_FORMATCODE FormatCode, ref MTP_OBJECTPROPCODE[] pPropCodes, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.GetObjectPropsSupported(FormatCode, out pPropCodes);
        }

        public void GetObjectPropDesc(MTP_OBJECTPROPCODE PropertyCode, MTP_FORMATCODE FormatCode, ref IMtpObjectPropDesc pPropDesc, ref MTP_RESPONSECODE eResponseCode)
        {
            SimProp Prop;
            lock (Device) eResponseCode = m_Device.GetObjectPropDesc(PropertyCode, FormatCode, out Prop);
            pPropDesc = null == Prop ? null : new CMtpPropDesc(Prop);
            NoDataset(Prop);
        }

        public void GetObjectPropValue(uint uObjectHandle, MTP_OBJECTPROPCODE PropertyCode, MTP_DATATYPE DataType, ref object PropValue, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.GetObjectPropValue(uObjectHandle, PropertyCode, out PropValue);
            // A text value comes as the driver gives it, with its terminating NUL (the object info's
            // texts come without); a value set may carry it.
            if (PropValue is string)
                PropValue = (string)PropValue + '\0';
        }

        public void SetObjectPropValue(uint uObjectHandle, MTP_OBJECTPROPCODE PropertyCode, ref object pNewPropValue, ref MTP_RESPONSECODE eResponseCode)
        {
            object Value = pNewPropValue is string ? ((string)pNewPropValue).TrimEnd('\0') : pNewPropValue;
            lock (Device) eResponseCode = m_Device.SetObjectPropValue(uObjectHandle, PropertyCode, Value);
        }

        public void ResetObjectPropValue(uint uObjectHandle, MTP_OBJECTPROPCODE PropertyCode, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.ResetObjectPropValue(uObjectHandle, PropertyCode);
        }

        /// <summary>
        /// PropGroupCode is dropped and never reaches the device, so a request by property group is
        /// not narrowed to that group here, while MTP's GetObjectPropList narrows it by group when
        /// the property code is 0.
        /// </summary>
        public void GetObjectPropList(uint uObjectHandle, MTP_FORMATCODE FormatCode, MTP_OBJECTPROPCODE PropertyCode, MTP_PROPERTYGROUP PropGroupCode, uint uDepth, ref MTP_PROPLIST_ITEM[] pPropList, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.GetObjectPropList(uObjectHandle, FormatCode, PropertyCode, uDepth, out pPropList);
        }

        public void SetObjectPropList(uint uPropListCount, ref MTP_PROPLIST_ITEM PropValuesList, ref uint uFailedPropIndex, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.SetObjectPropList(uPropListCount, PropValuesList, out uFailedPropIndex);
        }

        public void SendObjectPropList(uint uStorageID, uint uParentHandle, MTP_FORMATCODE FormatCode, ulong luObjectSize, uint uCount, ref MTP_PROPLIST_ITEM PropValuesList, ref uint uResultStorageID, ref uint uResultParentHandle, ref uint uObjectHandle, ref uint uFailedPropIndex, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.SendObjectPropList(uStorageID, uParentHandle, FormatCode, luObjectSize, uCount, PropValuesList,
                                                                    out uResultStorageID, out uResultParentHandle, out uObjectHandle, out uFailedPropIndex);
        }

        // The device's formats have no interdependent properties: an empty configuration.
        public void GetInterdependentPropDesc(MTP_FORMATCODE FormatCode, ref IEnumMtpPropConfig pPropConfig, ref uint uConfigCount, ref MTP_RESPONSECODE eResponseCode)
        {
            lock (Device) eResponseCode = m_Device.GetInterdependentPropDesc(FormatCode);
            pPropConfig = MTP_RESPONSECODE.MTP_RESPONSECODE_OK == eResponseCode ? new CMtpPropConfig() : null;
            uConfigCount = 0;
        }
    }
}
