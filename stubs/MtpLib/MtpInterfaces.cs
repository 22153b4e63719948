// Stand-in for MtpLib, the interop library of the MTP driver (not available here): the COM
// interfaces through which the helper library talks to a device. WindowsMtpClass (WindowsMtpClass.cs)
// implements IMtp over a simulated device.
namespace MtpLib
{
    using System;

    public interface IMtp
    {
        void Open(string szPnPID, IMtpEventCallback pCallback, int iFlags);
        void Close();
        void OpenSession(uint uSessionID, ref MTP_RESPONSECODE eResponseCode);
        void CloseSession(ref MTP_RESPONSECODE eResponseCode);
        void GetDeviceInfo(ref IMtpDeviceInfo pDeviceInfo, ref MTP_RESPONSECODE eResponseCode);
        void GetStorageInfo(uint uStorageID, ref IMtpStorageInfo pStorageInfo, ref MTP_RESPONSECODE eResponseCode);
        void GetNumObjects(uint uStorageId, MTP_FORMATCODE FormatCode, uint uParentHandle, ref uint uNumObjects, ref MTP_RESPONSECODE eResponseCode);
        void GetObjectInfo(uint uObjectHandle, ref IMtpObjectInfo pObjectInfo, ref MTP_RESPONSECODE eResponseCode);
        void BeginGetObject(uint uObjectHandle, ref uint uObjectSize);
        void ReadDataChunk(ref byte pBuffer, uint cbBufferLen, ref uint pcbBytesRead);
        void CancelTransfer();
        void EndTransfer(ref MTP_RESPONSECODE eResponseCode);
        void BeginSendObject(uint cbDataSize);
        void WriteDataChunk(ref byte pBuffer, uint cbBufferLen);
        void GetThumb(uint uObjectHandle, ref byte pBuffer, uint uBufferLength, ref uint uBytesRead, ref MTP_RESPONSECODE eResponseCode);
        void DeleteObject(uint uObjectHandle, MTP_FORMATCODE FormatCode, ref MTP_RESPONSECODE eResponseCode);
        void NewObjectInfo(ref IMtpObjectInfo pObjectInfo);
        void SendObjectInfo(uint uDestinationStorageId, uint uDestinationParentHandle, IMtpObjectInfo pObjectInfo, ref uint uResultStorageId, ref uint uResultParentHandle, ref uint uResultHandle, ref MTP_RESPONSECODE eResponseCode);
        void InitiateCapture(uint uStorageId, MTP_FORMATCODE FormatCode, ref MTP_RESPONSECODE eResponseCode);
        void FormatStore(uint uStorageId, MTP_FILESYSTEMTYPE FileSystemType, ref MTP_RESPONSECODE eResponseCode);
        void ResetDevice(ref MTP_RESPONSECODE eResponseCode);
        void SelfTest(ushort uSelfTestType, ref MTP_RESPONSECODE eResponseCode);
        void SetObjectProtection(uint uObjectHandle, MTP_PROTECTIONSTATUS ProtectionStatus, ref MTP_RESPONSECODE eResponseCode);
        void PowerDown(ref MTP_RESPONSECODE eResponseCode);
        void GetDevicePropDesc(MTP_DEVICEPROPCODE PropertyCode, ref IMtpDevicePropDesc pPropDesc, ref MTP_RESPONSECODE eResponseCode);
        void GetDevicePropValue(MTP_DEVICEPROPCODE PropertyCode, MTP_DATATYPE DataType, ref object PropValue, ref MTP_RESPONSECODE eResponseCode);
        void SetDevicePropValue(MTP_DEVICEPROPCODE PropertyCode, ref object pNewPropValue, ref MTP_RESPONSECODE eResponseCode);
        void ResetDevicePropValue(MTP_DEVICEPROPCODE PropertyCode, ref MTP_RESPONSECODE eResponseCode);
        void TerminateCapture(uint uTransactionId, ref MTP_RESPONSECODE eResponseCode);
        void MoveObject(uint uObjectHandle, uint uDestinationStorageId, uint uDestinationFolder, ref MTP_RESPONSECODE eResponseCode);
        void CopyObject(uint uObjectHandle, uint uDestinationStorageId, uint uDestinationFolder, ref uint puNewObjectHandle, ref MTP_RESPONSECODE eResponseCode);
        void GetPartialObject(uint uObjectHandle, uint uOffset, ref byte pbData, uint uBytesToRead, ref uint uBytesReceived, ref MTP_RESPONSECODE eResponseCode);
        void InitiateOpenCapture(uint uStorageId, MTP_FORMATCODE FormatCode, ref MTP_RESPONSECODE eResponseCode);
        void GetObjectPropDesc(MTP_OBJECTPROPCODE PropertyCode, MTP_FORMATCODE FormatCode, ref IMtpObjectPropDesc pPropDesc, ref MTP_RESPONSECODE eResponseCode);
        void GetObjectPropValue(uint uObjectHandle, MTP_OBJECTPROPCODE PropertyCode, MTP_DATATYPE DataType, ref object PropValue, ref MTP_RESPONSECODE eResponseCode);
        void SetObjectPropValue(uint uObjectHandle, MTP_OBJECTPROPCODE PropertyCode, ref object pNewPropValue, ref MTP_RESPONSECODE eResponseCode);
        void ResetObjectPropValue(uint uObjectHandle, MTP_OBJECTPROPCODE PropertyCode, ref MTP_RESPONSECODE eResponseCode);
        void SetObjectReferences(uint uObjectHandle, uint uObjectCount, ref uint pReferences, ref MTP_RESPONSECODE eResponseCode);
        void SetObjectPropList(uint uPropListCount, ref MTP_PROPLIST_ITEM PropValuesList, ref uint uFailedPropIndex, ref MTP_RESPONSECODE eResponseCode);
        void SendObjectPropList(uint uStorageID, uint uParentHandle, MTP_FORMATCODE FormatCode, ulong luObjectSize, uint uCount, ref MTP_PROPLIST_ITEM PropValuesList, ref uint uResultStorageID, ref uint uResultParentHandle, ref uint uObjectHandle, ref uint uFailedPropIndex, ref MTP_RESPONSECODE eResponseCode);
        void GetInterdependentPropDesc(MTP_FORMATCODE FormatCode, ref IEnumMtpPropConfig pPropConfig, ref uint uConfigCount, ref MTP_RESPONSECODE eResponseCode);
        void GetLastTransactionId(ref uint uTransactionId);
        void ClearErrorConditions();
        // Not called by the first commit; used by the helpers GetStorageIDs, GetObjectHandles,
        // GetObjectPropsSupported, GetObjectPropList and GetObjectReferences of CMTPBase.
        void GetStorageIDs(ref uint[] pStorageIDs, ref MTP_RESPONSECODE eResponseCode);
        void GetObjectHandles(uint uStorageId, MTP_FORMATCODE FormatCode, uint uParentHandle, ref uint[] pObjectHandles, ref MTP_RESPONSECODE eResponseCode);
        void GetObjectPropsSupported(MTP_FORMATCODE FormatCode, ref MTP_OBJECTPROPCODE[] pPropCodes, ref MTP_RESPONSECODE eResponseCode);
        void GetObjectPropList(uint uObjectHandle, MTP_FORMATCODE FormatCode, MTP_OBJECTPROPCODE PropertyCode, MTP_PROPERTYGROUP PropGroupCode, uint uDepth, ref MTP_PROPLIST_ITEM[] pPropList, ref MTP_RESPONSECODE eResponseCode);
        void GetObjectReferences(uint uObjectHandle, ref uint[] pReferences, ref MTP_RESPONSECODE eResponseCode);
    }

    public interface IMtpEventCallback
    {
        void EventCallback(IMtpEvent Event);
    }

    public interface IMtpEvent
    {
        MTP_EVENTCODE GetEventCode();
        uint GetParam(int iIndex);
    }

    public interface IMtpDeviceInfo
    {
        ushort GetVersion();
        uint GetVendorExtId();
        ushort GetVendorExtVersion();
        string GetVendorExtDesc();
        string GetManufacturer();
        string GetModel();
        string GetDeviceVersion();
        string GetSerialNumber();
        void GetSupportedOps(ref int iNumCaps, IntPtr pCapsBuffer);
        void GetSupportedEvents(ref int iNumCaps, IntPtr pCapsBuffer);
        void GetSupportedProps(ref int iNumCaps, IntPtr pCapsBuffer);
        void GetSupportedCaptureFmts(ref int iNumCaps, IntPtr pCapsBuffer);
        void GetSupportedObjectFmts(ref int iNumCaps, IntPtr pCapsBuffer);
    }

    public interface IMtpStorageInfo
    {
        uint GetStorageId();
        MTP_STORAGETYPE GetStorageType();
        MTP_FILESYSTEMTYPE GetFileSystemType();
        MTP_STORAGEACCESSCAPABILITY GetAccessCapability();
        ulong GetMaxCapacity();
        ulong GetFreeSpaceInBytes();
        uint GetFreeSpaceInObjects();
        string GetStorageDesc();
        string GetStorageLabel();
    }

    public interface IMtpObjectInfo
    {
        uint GetObjectHandle();
        void SetObjectHandle(uint uObjectHandle);
        uint GetStorageId();
        void SetStorageId(uint uStorageId);
        MTP_FORMATCODE GetFormatCode();
        void SetFormatCode(MTP_FORMATCODE FormatCode);
        MTP_PROTECTIONSTATUS GetProtectionStatus();
        uint GetCompressedSize();
        void SetCompressedSize(uint uSize);
        MTP_FORMATCODE GetThumbFormat();
        uint GetThumbCompressedSize();
        uint GetThumbPixWidth();
        uint GetThumbPixHeight();
        uint GetImagePixWidth();
        void SetImagePixWidth(uint uWidth);
        uint GetImagePixHeight();
        void SetImagePixHeight(uint uHeight);
        uint GetImageBitDepth();
        void SetImageBitDepth(uint uDepth);
        uint GetParentHandle();
        MTP_ASSOCIATIONTYPE GetAssociationType();
        void SetAssociationType(MTP_ASSOCIATIONTYPE AssociationType);
        uint GetAssociationDesc();
        uint GetSequenceNumber();
        string GetFileName();
        void SetFileName(string szFileName);
        string GetCaptureDate();
        string GetModificationDate();
        string GetKeywords();
    }

    public interface IMtpDevicePropDesc
    {
        MTP_DATATYPE GetMtpDataType();
        MTP_PROPGETSET GetAccessRights();
        object GetDefaultValue();
        object GetCurrentValue();
        MTP_FORMFLAGS GetFormFlag();
        void GetRangeInfo(ref object MinVal, ref object MaxVal, ref object StepVal);
        void GetEnumValues(ref int iNumValues, IntPtr pEnums);
    }

    public interface IMtpObjectPropDesc
    {
        MTP_OBJECTPROPCODE GetPropCode();
        MTP_DATATYPE GetMtpDataType();
        MTP_PROPGETSET GetAccessRights();
        object GetDefaultValue();
        MTP_FORMFLAGS GetFormFlag();
        void GetRangeInfo(ref object MinVal, ref object MaxVal, ref object StepVal);
        void GetEnumValues(ref int iNumValues, IntPtr pEnums);
    }

    public interface IEnumMtpPropConfig { }

    // One object property value of a property list (SetObjectPropList, SendObjectPropList, GetObjectPropList).
    public struct MTP_PROPLIST_ITEM
    {
        public uint ObjectHandle;
        public MTP_OBJECTPROPCODE PropertyCode;
        public MTP_DATATYPE DataType;
        public object Value;
    }
}
