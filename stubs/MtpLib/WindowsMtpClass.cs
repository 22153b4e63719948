// Stand-in for MtpLib's WindowsMtpClass, the COM object of the MTP driver: a simulated device.
namespace MtpLib
{
    using System;

    public class WindowsMtpClass : IMtp
    {
        public void Open(string szPnPID, IMtpEventCallback pCallback, int iFlags) {}
        public void Close() {}
        public void OpenSession(uint uSessionID, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void CloseSession(ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetDeviceInfo(ref IMtpDeviceInfo pDeviceInfo, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetStorageInfo(uint uStorageID, ref IMtpStorageInfo pStorageInfo, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetNumObjects(uint uStorageId, MTP_FORMATCODE FormatCode, uint uParentHandle, ref uint uNumObjects, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetObjectInfo(uint uObjectHandle, ref IMtpObjectInfo pObjectInfo, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void BeginGetObject(uint uObjectHandle, ref uint uObjectSize) {}
        public void ReadDataChunk(ref byte pBuffer, uint cbBufferLen, ref uint pcbBytesRead) {}
        public void CancelTransfer() {}
        public void EndTransfer(ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void BeginSendObject(uint cbDataSize) {}
        public void WriteDataChunk(ref byte pBuffer, uint cbBufferLen) {}
        public void GetThumb(uint uObjectHandle, ref byte pBuffer, uint uBufferLength, ref uint uBytesRead, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void DeleteObject(uint uObjectHandle, MTP_FORMATCODE FormatCode, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void NewObjectInfo(ref IMtpObjectInfo pObjectInfo) {}
        public void SendObjectInfo(uint uDestinationStorageId, uint uDestinationParentHandle, IMtpObjectInfo pObjectInfo, ref uint uResultStorageId, ref uint uResultParentHandle, ref uint uResultHandle, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void InitiateCapture(uint uStorageId, MTP_FORMATCODE FormatCode, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void FormatStore(uint uStorageId, MTP_FILESYSTEMTYPE FileSystemType, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void ResetDevice(ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void SelfTest(ushort uSelfTestType, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void SetObjectProtection(uint uObjectHandle, MTP_PROTECTIONSTATUS ProtectionStatus, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void PowerDown(ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetDevicePropDesc(MTP_DEVICEPROPCODE PropertyCode, ref IMtpDevicePropDesc pPropDesc, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetDevicePropValue(MTP_DEVICEPROPCODE PropertyCode, MTP_DATATYPE DataType, ref object PropValue, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void SetDevicePropValue(MTP_DEVICEPROPCODE PropertyCode, ref object pNewPropValue, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void ResetDevicePropValue(MTP_DEVICEPROPCODE PropertyCode, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void TerminateCapture(uint uTransactionId, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void MoveObject(uint uObjectHandle, uint uDestinationStorageId, uint uDestinationFolder, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void CopyObject(uint uObjectHandle, uint uDestinationStorageId, uint uDestinationFolder, ref uint puNewObjectHandle, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetPartialObject(uint uObjectHandle, uint uOffset, ref byte pbData, uint uBytesToRead, ref uint uBytesReceived, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void InitiateOpenCapture(uint uStorageId, MTP_FORMATCODE FormatCode, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetObjectPropDesc(MTP_OBJECTPROPCODE PropertyCode, MTP_FORMATCODE FormatCode, ref IMtpObjectPropDesc pPropDesc, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetObjectPropValue(uint uObjectHandle, MTP_OBJECTPROPCODE PropertyCode, MTP_DATATYPE DataType, ref object PropValue, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void SetObjectPropValue(uint uObjectHandle, MTP_OBJECTPROPCODE PropertyCode, ref object pNewPropValue, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void ResetObjectPropValue(uint uObjectHandle, MTP_OBJECTPROPCODE PropertyCode, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void SetObjectReferences(uint uObjectHandle, uint uObjectCount, ref uint pReferences, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void SetObjectPropList(uint uPropListCount, ref MTP_PROPLIST_ITEM PropValuesList, ref uint uFailedPropIndex, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void SendObjectPropList(uint uStorageID, uint uParentHandle, MTP_FORMATCODE FormatCode, ulong luObjectSize, uint uCount, ref MTP_PROPLIST_ITEM PropValuesList, ref uint uResultStorageID, ref uint uResultParentHandle, ref uint uObjectHandle, ref uint uFailedPropIndex, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetInterdependentPropDesc(MTP_FORMATCODE FormatCode, ref IEnumMtpPropConfig pPropConfig, ref uint uConfigCount, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetLastTransactionId(ref uint uTransactionId) {}
        public void ClearErrorConditions() {}
        public void GetStorageIDs(ref uint[] pStorageIDs, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetObjectHandles(uint uStorageId, MTP_FORMATCODE FormatCode, uint uParentHandle, ref uint[] pObjectHandles, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetObjectPropsSupported(MTP_FORMATCODE FormatCode, ref MTP_OBJECTPROPCODE[] pPropCodes, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetObjectPropList(uint uObjectHandle, MTP_FORMATCODE FormatCode, MTP_OBJECTPROPCODE PropertyCode, MTP_PROPERTYGROUP PropGroupCode, uint uDepth, ref MTP_PROPLIST_ITEM[] pPropList, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
        public void GetObjectReferences(uint uObjectHandle, ref uint[] pReferences, ref MTP_RESPONSECODE eResponseCode) { eResponseCode = MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED; }
    }
}
