// Stand-in for MtpLib (the interop library of the MTP driver): the data sets that IMtp hands out
// (event, device info, storage info, object info, property descriptions), filled by the simulated
// device (SimDevice.cs).
namespace MtpLib
{
    using System;
    using System.Runtime.InteropServices;

    internal class CMtpEvent : IMtpEvent
    {
        private MTP_EVENTCODE m_EventCode;
        private uint[] m_uParams;
        public CMtpEvent(MTP_EVENTCODE EventCode, uint[] uParams) { m_EventCode = EventCode; m_uParams = uParams; }
        public MTP_EVENTCODE GetEventCode() { return m_EventCode; }
        public uint GetParam(int iIndex) { return iIndex < m_uParams.Length ? m_uParams[iIndex] : 0; }
    }

    internal class CMtpDeviceInfo : IMtpDeviceInfo
    {
        public string m_szManufacturer, m_szModel, m_szDeviceVersion, m_szSerialNumber;
        public int[] m_iOps, m_iEvents, m_iProps, m_iCaptureFmts, m_iObjectFmts;
        /// <summary>
        /// Every simulated device reports the same fixed version, vendor extension ID, vendor
        /// extension version and vendor extension description here, whereas an MTP DeviceInfo
        /// dataset carries the values the device itself sends.
        /// </summary>
        public ushort GetVersion() { return 100; }
        public uint GetVendorExtId() { return 6; }
        public ushort GetVendorExtVersion() { return 100; }
        public string GetVendorExtDesc() { return "microsoft.com: 1.0;"; }
        public string GetManufacturer() { return m_szManufacturer; }
        public string GetModel() { return m_szModel; }
        public string GetDeviceVersion() { return m_szDeviceVersion; }
        public string GetSerialNumber() { return m_szSerialNumber; }
        public void GetSupportedOps(ref int iNumCaps, IntPtr pCapsBuffer) { LowMemory.WriteCodes(m_iOps, ref iNumCaps, pCapsBuffer); }
        public void GetSupportedEvents(ref int iNumCaps, IntPtr pCapsBuffer) { LowMemory.WriteCodes(m_iEvents, ref iNumCaps, pCapsBuffer); }
        public void GetSupportedProps(ref int iNumCaps, IntPtr pCapsBuffer) { LowMemory.WriteCodes(m_iProps, ref iNumCaps, pCapsBuffer); }
        public void GetSupportedCaptureFmts(ref int iNumCaps, IntPtr pCapsBuffer) { LowMemory.WriteCodes(m_iCaptureFmts, ref iNumCaps, pCapsBuffer); }
        public void GetSupportedObjectFmts(ref int iNumCaps, IntPtr pCapsBuffer) { LowMemory.WriteCodes(m_iObjectFmts, ref iNumCaps, pCapsBuffer); }
    }

    internal class CMtpStorageInfo : IMtpStorageInfo
    {
        public uint m_uStorageId;
        public MTP_STORAGETYPE m_StorageType;
        public MTP_STORAGEACCESSCAPABILITY m_Access;
        public ulong m_luMaxCapacity, m_luFreeBytes;
        public uint m_uFreeObjects;
        public string m_szDesc, m_szLabel;
        public uint GetStorageId() { return m_uStorageId; }
        public MTP_STORAGETYPE GetStorageType() { return m_StorageType; }
        /// <summary>
        /// Every store reports the generic hierarchical file system in this stub, whereas an MTP
        /// StorageInfo dataset carries each store's own file system type.
        /// </summary>
        public MTP_FILESYSTEMTYPE GetFileSystemType() { return MTP_FILESYSTEMTYPE.MTP_FILESYSTEM_GENERICHIERARCHICAL; }
        public MTP_STORAGEACCESSCAPABILITY GetAccessCapability() { return m_Access; }
        public ulong GetMaxCapacity() { return m_luMaxCapacity; }
        public ulong GetFreeSpaceInBytes() { return m_luFreeBytes; }
        public uint GetFreeSpaceInObjects() { return m_uFreeObjects; }
        public string GetStorageDesc() { return m_szDesc; }
        public string GetStorageLabel() { return m_szLabel; }
    }

    // The ObjectInfo data set: handed out by GetObjectInfo (a copy of the object's state) and by
    // NewObjectInfo (empty, filled by the caller for SendObjectInfo).
    internal class CMtpObjectInfo : IMtpObjectInfo
    {
        public uint m_uHandle, m_uStorageId, m_uParent, m_uCompressedSize, m_uThumbSize;
        public MTP_FORMATCODE m_Format, m_ThumbFormat;
        public MTP_PROTECTIONSTATUS m_Protection;
        public MTP_ASSOCIATIONTYPE m_AssociationType;
        public uint m_uWidth, m_uHeight, m_uBitDepth, m_uThumbWidth, m_uThumbHeight;
        public string m_szFileName = "", m_szCaptureDate = "", m_szModificationDate = "", m_szKeywords = "";
        public uint GetObjectHandle() { return m_uHandle; }
        public void SetObjectHandle(uint uObjectHandle) { m_uHandle = uObjectHandle; }
        public uint GetStorageId() { return m_uStorageId; }
        public void SetStorageId(uint uStorageId) { m_uStorageId = uStorageId; }
        public MTP_FORMATCODE GetFormatCode() { return m_Format; }
        public void SetFormatCode(MTP_FORMATCODE FormatCode) { m_Format = FormatCode; }
        public MTP_PROTECTIONSTATUS GetProtectionStatus() { return m_Protection; }
        public uint GetCompressedSize() { return m_uCompressedSize; }
        public void SetCompressedSize(uint uSize) { m_uCompressedSize = uSize; }
        public MTP_FORMATCODE GetThumbFormat() { return m_ThumbFormat; }
        public uint GetThumbCompressedSize() { return m_uThumbSize; }
        public uint GetThumbPixWidth() { return m_uThumbWidth; }
        public uint GetThumbPixHeight() { return m_uThumbHeight; }
        public uint GetImagePixWidth() { return m_uWidth; }
        public void SetImagePixWidth(uint uWidth) { m_uWidth = uWidth; }
        public uint GetImagePixHeight() { return m_uHeight; }
        public void SetImagePixHeight(uint uHeight) { m_uHeight = uHeight; }
        public uint GetImageBitDepth() { return m_uBitDepth; }
        public void SetImageBitDepth(uint uDepth) { m_uBitDepth = uDepth; }
        public uint GetParentHandle() { return m_uParent; }
        public MTP_ASSOCIATIONTYPE GetAssociationType() { return m_AssociationType; }
        public void SetAssociationType(MTP_ASSOCIATIONTYPE AssociationType) { m_AssociationType = AssociationType; }
        /// <summary>
        /// The association description and the sequence number always read 0 here, whereas in an
        /// MTP ObjectInfo dataset they are fields the device fills.
        /// </summary>
        public uint GetAssociationDesc() { return 0; }
        public uint GetSequenceNumber() { return 0; }
        public string GetFileName() { return m_szFileName; }
        public void SetFileName(string szFileName) { m_szFileName = szFileName; }
        public string GetCaptureDate() { return m_szCaptureDate; }
        public string GetModificationDate() { return m_szModificationDate; }
        public string GetKeywords() { return m_szKeywords; }
    }

    // A device or object property of the simulated device: its description and, for a device
    // property, its current value.
    internal class SimProp
    {
        public int m_iCode;
        public MTP_DATATYPE m_DataType;
        public bool m_bWritable;
        public object m_Default, m_Current;
        public MTP_FORMFLAGS m_Form = MTP_FORMFLAGS.MTP_FORMFLAGS_NONE;
        public object m_Min, m_Max, m_Step;
        public object[] m_Enum;
        public string m_szPattern;   // what a string value must look like, if anything

        public SimProp(int iCode, MTP_DATATYPE DataType, bool bWritable, object Default)
        {
            m_iCode = iCode; m_DataType = DataType; m_bWritable = bWritable;
            m_Default = m_Current = Convert(Default, DataType);
        }
        public SimProp Range(object Min, object Max, object Step)
        {
            m_Form = MTP_FORMFLAGS.MTP_FORMFLAGS_RANGE;
            m_Min = Convert(Min, m_DataType); m_Max = Convert(Max, m_DataType); m_Step = Convert(Step, m_DataType);
            return this;
        }
        public SimProp Enum(params object[] Values)
        {
            m_Form = MTP_FORMFLAGS.MTP_FORMFLAGS_ENUM;
            m_Enum = new object[Values.Length];
            for (int i = 0; i < Values.Length; i++)
                m_Enum[i] = Convert(Values[i], m_DataType);
            return this;
        }

        public SimProp Pattern(string szPattern)
        {
            m_szPattern = szPattern;
            return this;
        }

        // The managed type that carries each MTP data type.
        public static object Convert(object Value, MTP_DATATYPE DataType)
        {
            switch (DataType)
            {
                case MTP_DATATYPE.MTP_DATATYPE_UINT8: return System.Convert.ToByte(Value);
                case MTP_DATATYPE.MTP_DATATYPE_INT16: return System.Convert.ToInt16(Value);
                case MTP_DATATYPE.MTP_DATATYPE_UINT16: return System.Convert.ToUInt16(Value);
                case MTP_DATATYPE.DT_INT32: return System.Convert.ToInt32(Value);
                case MTP_DATATYPE.MTP_DATATYPE_UINT32: return System.Convert.ToUInt32(Value);
                case MTP_DATATYPE.MTP_DATATYPE_UINT64: return System.Convert.ToUInt64(Value);
                case MTP_DATATYPE.MTP_DATATYPE_STR: return (string)Value;
                default: throw new NotSupportedException("data type " + DataType);
            }
        }

        // The value converted to the property's type, or null when the property does not accept it.
        public object Check(object Value)
        {
            object NewValue;
            if (null == Value || ((Value is string) != (MTP_DATATYPE.MTP_DATATYPE_STR == m_DataType)))
                return null;
            if (Value is string && (((string)Value).Length > 254 ||   // an MTP string holds 255 characters with its terminator
                                    (null != m_szPattern && !System.Text.RegularExpressions.Regex.IsMatch((string)Value, m_szPattern))))
                return null;
            try
            {
                NewValue = Convert(Value, m_DataType);
            }
            catch (Exception)
            {
                return null;
            }
            if (MTP_FORMFLAGS.MTP_FORMFLAGS_ENUM == m_Form)
                return Array.IndexOf(m_Enum, NewValue) < 0 ? null : NewValue;
            if (MTP_FORMFLAGS.MTP_FORMFLAGS_RANGE == m_Form)
            {
                decimal dValue = System.Convert.ToDecimal(NewValue), dMin = System.Convert.ToDecimal(m_Min);
                if (dValue < dMin || dValue > System.Convert.ToDecimal(m_Max) || 0 != (dValue - dMin) % System.Convert.ToDecimal(m_Step))
                    return null;
            }
            return NewValue;
        }
    }

    // One class serves both description interfaces: IMtpDevicePropDesc (current value of the
    // device property when it was read) and IMtpObjectPropDesc.
    internal class CMtpPropDesc : IMtpDevicePropDesc, IMtpObjectPropDesc
    {
        private SimProp m_Prop;
        private object m_Current;
        public CMtpPropDesc(SimProp Prop) { m_Prop = Prop; m_Current = Prop.m_Current; }
        public MTP_OBJECTPROPCODE GetPropCode() { return (MTP_OBJECTPROPCODE)m_Prop.m_iCode; }
        public MTP_DATATYPE GetMtpDataType() { return m_Prop.m_DataType; }
        public MTP_PROPGETSET GetAccessRights() { return m_Prop.m_bWritable ? MTP_PROPGETSET.MTP_PROPGETSET_READWRITE : MTP_PROPGETSET.MTP_PROPGETSET_READONLY; }
        public object GetDefaultValue() { return m_Prop.m_Default; }
        public object GetCurrentValue() { return m_Current; }
        public MTP_FORMFLAGS GetFormFlag() { return m_Prop.m_Form; }
        public void GetRangeInfo(ref object MinVal, ref object MaxVal, ref object StepVal)
        {
            if (MTP_FORMFLAGS.MTP_FORMFLAGS_RANGE != m_Prop.m_Form)
                throw new InvalidOperationException("the property has no range form");
            MinVal = m_Prop.m_Min; MaxVal = m_Prop.m_Max; StepVal = m_Prop.m_Step;
        }
        // Writes into pEnums the address of iNumValues native VARIANTs.
        public void GetEnumValues(ref int iNumValues, IntPtr pEnums)
        {
            if (MTP_FORMFLAGS.MTP_FORMFLAGS_ENUM != m_Prop.m_Form)
                throw new InvalidOperationException("the property has no enumeration form");
            int iStride = 8 + 2 * IntPtr.Size;   // sizeof(VARIANT)
            IntPtr pVariants = LowMemory.Alloc(iStride * m_Prop.m_Enum.Length);
            for (int i = 0; i < m_Prop.m_Enum.Length; i++)
                Marshal.GetNativeVariantForObject(m_Prop.m_Enum[i], new IntPtr(pVariants.ToInt64() + i * iStride));
            iNumValues = m_Prop.m_Enum.Length;
            Marshal.WriteIntPtr(pEnums, pVariants);
        }
    }

    internal class CMtpPropConfig : IEnumMtpPropConfig { }

    // Memory whose address the callers read back as 32 bits (Marshal.ReadInt32): a ring of memory
    // mapped below 4 GiB, so that the callers' code runs unchanged on 64-bit Mono. A block stays
    // valid until the ring comes round again, long after the caller has read it.
    internal static class LowMemory
    {
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr mmap(IntPtr pAddr, UIntPtr uLength, int iProt, int iFlags, int iFd, IntPtr iOffset);
        [DllImport("libc")]
        private static extern int munmap(IntPtr pAddr, UIntPtr uLength);

        private const int RING_SIZE = 1 << 20;
        private const int PROT_READ_WRITE = 3, MAP_PRIVATE_ANONYMOUS = 0x22, MAP_32BIT = 0x40;
        private static IntPtr s_pRing = IntPtr.Zero;
        private static int s_iNext = 0;

        public static IntPtr Alloc(int iBytes)
        {
            lock (typeof(LowMemory))
            {
                if (IntPtr.Zero == s_pRing)
                    s_pRing = MapLow();
                iBytes = (iBytes + 15) & ~15;
                if (s_iNext + iBytes > RING_SIZE)
                    s_iNext = 0;
                IntPtr pBlock = new IntPtr(s_pRing.ToInt64() + s_iNext);
                s_iNext += iBytes;
                return pBlock;
            }
        }

        private static IntPtr MapLow()
        {
            if (4 == IntPtr.Size)
                return Marshal.AllocHGlobal(RING_SIZE);
            // MAP_32BIT exists on x86-64 only; elsewhere the address hint alone keeps it low.
            int iFlags = MAP_PRIVATE_ANONYMOUS | (RuntimeInformation.ProcessArchitecture == Architecture.X64 ? MAP_32BIT : 0);
            for (long lHint = 0x10000000; lHint < 0xF0000000; lHint += 0x10000000)
            {
                IntPtr pMap = mmap(new IntPtr(lHint), new UIntPtr(RING_SIZE), PROT_READ_WRITE, iFlags, -1, IntPtr.Zero);
                if (-1 == pMap.ToInt64())
                    continue;
                if (pMap.ToInt64() + RING_SIZE <= 0x80000000L)
                    return pMap;
                munmap(pMap, new UIntPtr(RING_SIZE));
            }
            throw new OutOfMemoryException("no memory below 2 GiB for the device's data sets");
        }

        public static void WriteCodes(int[] iCodes, ref int iNumCaps, IntPtr pCapsBuffer)
        {
            IntPtr pCodes = Alloc(4 * Math.Max(1, iCodes.Length));
            Marshal.Copy(iCodes, 0, pCodes, iCodes.Length);
            iNumCaps = iCodes.Length;
            Marshal.WriteInt32(pCapsBuffer, (int)pCodes.ToInt64());
        }
    }
}
