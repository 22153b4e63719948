// Stand-in for an MTP device as MtpLib's driver reaches it: a simulated camera (DeviceType 2),
// media player (3) or phone (4), one per device that stubs/registry lists. It answers every
// operation from its own state (storages, objects, property values, session), with MTP's response
// codes for bad input and state, and raises MTP's events on a thread of its own. Its state lives
// for the process, so successive connections see the same device.
namespace MtpLib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Microsoft.Win32;

    internal class SimStorage
    {
        public uint m_uId;
        public bool m_bReadOnly;
        public ulong m_luCapacity;
        public string m_szDesc;
    }

    internal class SimObject
    {
        public uint m_uHandle, m_uStorageId, m_uParent;   // parent 0: the root of the storage
        public MTP_FORMATCODE m_Format;
        public MTP_PROTECTIONSTATUS m_Protection;
        public MTP_ASSOCIATIONTYPE m_AssociationType;
        public string m_szFileName, m_szDateCreated, m_szDateModified, m_szKeywords = "";
        public byte[] m_Data = new byte[0];
        public byte[] m_Thumb;                              // a 160x120 JPEG, images only
        public uint m_uWidth, m_uHeight, m_uBitDepth;
        public List<uint> m_References = new List<uint>();
        public Dictionary<int, object> m_Props = new Dictionary<int, object>();   // the other object properties
    }

    internal class SimDevice
    {
        public const int CAMERA = 2, MEDIAPLAYER = 3, PHONE = 4;
        public const MTP_FORMATCODE FORMAT_PLAYLIST = (MTP_FORMATCODE)0xBA05;        // Abstract Audio Video Playlist
        private const MTP_RESPONSECODE INCOMPLETE_TRANSFER = (MTP_RESPONSECODE)0x2007;
        private const uint WRITABLE_STORE = 0x00010001, READONLY_STORE = 0x00020001, ALL = 0xFFFFFFFF;
        // A store is allotted in clusters, as a memory card's file system does: an object takes
        // whole clusters, so a small file uses as much room as an image at the default size.
        private const ulong CLUSTER = 32 * 1024, WRITABLE_CAPACITY = 64 * CLUSTER, READONLY_CAPACITY = 64 * CLUSTER;
        private const int THUMB_WIDTH = 160, THUMB_HEIGHT = 120, FRAME_TIME = 200;   // ms an image takes at least
        private const string CLASS_KEY = "SYSTEM\\CurrentControlSet\\Control\\Class\\{EEC5AD98-8080-425f-922A-DABF3DE3F69A}";

        private static Dictionary<string, SimDevice> s_Devices = new Dictionary<string, SimDevice>(StringComparer.OrdinalIgnoreCase);
        private static Dictionary<MTP_FORMATCODE, List<SimProp>> s_ObjectProps = new Dictionary<MTP_FORMATCODE, List<SimProp>>();
        private static Dictionary<string, byte[]> s_Images = new Dictionary<string, byte[]>();

        private static readonly MTP_OPCODE[] s_CommonOps = {
            MTP_OPCODE.MTP_OPCODE_GETDEVICEINFO, MTP_OPCODE.MTP_OPCODE_OPENSESSION, MTP_OPCODE.MTP_OPCODE_CLOSESESSION,
            MTP_OPCODE.MTP_OPCODE_GETSTORAGEIDS, MTP_OPCODE.MTP_OPCODE_GETSTORAGEINFO, MTP_OPCODE.MTP_OPCODE_GETNUMOBJECTS,
            MTP_OPCODE.MTP_OPCODE_GETOBJECTHANDLES, MTP_OPCODE.MTP_OPCODE_GETOBJECTINFO, MTP_OPCODE.MTP_OPCODE_GETOBJECT,
            MTP_OPCODE.MTP_OPCODE_GETTHUMB, MTP_OPCODE.MTP_OPCODE_DELETEOBJECT, MTP_OPCODE.MTP_OPCODE_SENDOBJECTINFO,
            MTP_OPCODE.MTP_OPCODE_SENDOBJECT, MTP_OPCODE.MTP_OPCODE_FORMATSTORE, MTP_OPCODE.MTP_OC_ResetDevice,
            MTP_OPCODE.MTP_OPCODE_SELFTEST, MTP_OPCODE.MTP_OPCODE_SETOBJECTPROTECTION, MTP_OPCODE.MTP_OC_PowerDown,
            MTP_OPCODE.MTP_OPCODE_GETDEVICEPROPDESC, MTP_OPCODE.MTP_OPCODE_GETDEVICEPROPVALUE, MTP_OPCODE.MTP_OPCODE_SETDEVICEPROPVALUE,
            MTP_OPCODE.MTP_OPCODE_RESETDEVICEPROPVALUE, MTP_OPCODE.MTP_OPCODE_MOVEOBJECT, MTP_OPCODE.MTP_OPCODE_COPYOBJECT,
            MTP_OPCODE.MTP_OPCODE_GETPARTIALOBJECT, MTP_OPCODE.MTP_OPCODE_GetObjectPropsSupported, MTP_OPCODE.MTP_OPCODE_GETOBJECTPROPDESC,
            MTP_OPCODE.MTP_OPCODE_GETOBJECTPROPVALUE, MTP_OPCODE.MTP_OPCODE_SETOBJECTPROPVALUE, MTP_OPCODE.MTP_OPCODE_GETOBJECTPROPLIST,
            MTP_OPCODE.MTP_OPCODE_SETOBJECTPROPLIST, MTP_OPCODE.MTP_OPCODE_GETINTERDEPENDENTPROPDESC, MTP_OPCODE.MTP_OPCODE_SENDOBJECTPROPLIST,
            MTP_OPCODE.MTP_OPCODE_GETOBJECTREFERENCES, MTP_OPCODE.MTP_OPCODE_SETOBJECTREFERENCES };
        private static readonly MTP_OPCODE[] s_CaptureOps = {
            MTP_OPCODE.MTP_OPCODE_INITIATECAPTURE, MTP_OPCODE.MTP_OPCODE_INITIATEOPENCAPTURE, MTP_OPCODE.MTP_OPCODE_TERMINATEOPENCAPTURE };
        private static readonly MTP_EVENTCODE[] s_CommonEvents = {
            MTP_EVENTCODE.OBJECTREMOVED, MTP_EVENTCODE.DEVICEPROPCHANGED, MTP_EVENTCODE.OBJECTINFOCHANGED,
            MTP_EVENTCODE.DEVICEINFOCHANGED, MTP_EVENTCODE.STORAGEINFOCHANGED };
        // ObjectAdded and StoreFull tell of what the device adds by itself (its captures): a device
        // that does not capture neither lists nor sends them.
        private static readonly MTP_EVENTCODE[] s_CaptureEvents = {
            MTP_EVENTCODE.OBJECTADDED, MTP_EVENTCODE.STOREFULL, MTP_EVENTCODE.CAPTURECOMPLETE };

        public readonly int m_iDeviceType;
        public readonly string m_szFriendlyName, m_szSerialNumber;
        private List<SimStorage> m_Storages = new List<SimStorage>();
        private SortedDictionary<uint, SimObject> m_Objects = new SortedDictionary<uint, SimObject>();
        private SortedDictionary<int, SimProp> m_DevProps = new SortedDictionary<int, SimProp>();
        private uint m_uNextHandle = 1;
        private SimObject m_PendingObject = null;   // described by SendObjectInfo, waiting for SendObject
        private uint m_uSessionId = 0, m_uTransactionId = 0, m_uOpenCaptureTransaction = 0;
        private object m_SessionOwner = null;
        private bool m_bOpenCapture = false;
        private List<IMtpEventCallback> m_Callbacks = new List<IMtpEventCallback>();
        private Queue<ThreadStart> m_Work = new Queue<ThreadStart>();   // events and captures, in order
        private Thread m_EventThread = null;

        /**********************************************************************************
         * The devices: one per CreateFileName (less its last character, as CDeviceEnum reads it)
         * under the WPD class key of the registry.
         *********************************************************************************/
        public static SimDevice Find(string szFileName)
        {
            lock (s_Devices)
            {
                SimDevice Device = null;
                if (null != szFileName && !s_Devices.TryGetValue(szFileName, out Device))
                {
                    using (RegistryKey ClassKey = Registry.LocalMachine.OpenSubKey(CLASS_KEY))
                    {
                        foreach (string szSubKey in (null == ClassKey ? new string[0] : ClassKey.GetSubKeyNames()))
                            using (RegistryKey Key = ClassKey.OpenSubKey(szSubKey))
                            {
                                string szCreateFileName = Convert.ToString(Key.GetValue("CreateFileName"));
                                if (szCreateFileName.Length > 0 && string.Equals(szFileName, szCreateFileName.Remove(szCreateFileName.Length - 1), StringComparison.OrdinalIgnoreCase))
                                    Device = new SimDevice(Convert.ToInt32(Key.GetValue("DeviceType", CAMERA)),
                                                           Convert.ToString(Key.GetValue("FriendlyName")), szSubKey);
                            }
                    }
                    if (null != Device)
                        s_Devices[szFileName] = Device;
                }
                if (null == Device)
                    throw new COMException("No MTP device is connected as " + szFileName, unchecked((int)0x80070002));
                return Device;
            }
        }

        private SimDevice(int iDeviceType, string szFriendlyName, string szKey)
        {
            m_iDeviceType = iDeviceType;
            m_szFriendlyName = szFriendlyName;
            m_szSerialNumber = "SIM" + iDeviceType + "-" + szKey;

            m_Storages.Add(new SimStorage { m_uId = WRITABLE_STORE, m_luCapacity = WRITABLE_CAPACITY, m_szDesc = "Internal memory" });
            m_Storages.Add(new SimStorage { m_uId = READONLY_STORE, m_luCapacity = READONLY_CAPACITY, m_szDesc = "Read-only memory", m_bReadOnly = true });

            AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BatteryLevel, MTP_DATATYPE.MTP_DATATYPE_UINT8, false, 80).Range(0, 100, 10));
            AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.FUNCTIONALMODE, MTP_DATATYPE.MTP_DATATYPE_UINT16, true, 0).Enum(0, 1));
            AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_DATETIME, MTP_DATATYPE.MTP_DATATYPE_STR, true, "20260101T000000").Pattern("^[0-9]{8}T[0-9]{6}(\\.[0-9])?(Z|[+-][0-9]{4})?$"));
            // Free text (partner, name, artist, copyright) is set on the device itself: read-only here.
            AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_SYNCHRONIZATIONPARTNER, MTP_DATATYPE.MTP_DATATYPE_STR, false, ""));
            AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_DeviceFriendlyName, MTP_DATATYPE.MTP_DATATYPE_STR, false, szFriendlyName ?? ""));
            if (Captures)
            {
                AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.IMAGESIZE, MTP_DATATYPE.MTP_DATATYPE_STR, true, "320x240").Enum("640x480", "320x240", "160x120"));
                AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CompressionSetting, MTP_DATATYPE.MTP_DATATYPE_UINT8, true, 2).Range(1, 3, 1));
                AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_WhiteBalance, MTP_DATATYPE.MTP_DATATYPE_UINT16, true, 2).Enum(1, 2, 3, 4, 5, 6, 7));
                AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_FNumber, MTP_DATATYPE.MTP_DATATYPE_UINT16, false, 280).Enum(280, 400, 560));
                AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_FlashMode, MTP_DATATYPE.MTP_DATATYPE_UINT16, true, 1).Enum(1, 2, 3, 4));
                AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CAPTUREDELAY, MTP_DATATYPE.MTP_DATATYPE_UINT32, true, 0).Range(0, 10000, 1000));
                AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.STILLCAPTUREMODE, MTP_DATATYPE.MTP_DATATYPE_UINT16, true, 1).Enum(1, 2));   // 1 normal, 2 burst
                AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BURSTNUMBER, MTP_DATATYPE.MTP_DATATYPE_UINT16, true, 1).Range(1, 5, 1));
                AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BURSTINTERVAL, MTP_DATATYPE.MTP_DATATYPE_UINT16, true, 0).Range(0, 1000, 100));
                AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_Artist, MTP_DATATYPE.MTP_DATATYPE_STR, false, ""));
                AddDevProp(new SimProp((int)MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CopyrightInfo, MTP_DATATYPE.MTP_DATATYPE_STR, false, ""));
            }

            // What the device holds when it is first opened.
            if (Captures)
            {
                uint uDcim = AddInitialObject(WRITABLE_STORE, 0, MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION, "DCIM", null);
                AddInitialObject(WRITABLE_STORE, uDcim, MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG, "IMG_0001.JPG", Jpeg(320, 240, 75, 1));
                AddInitialObject(WRITABLE_STORE, uDcim, MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG, "IMG_0002.JPG", Jpeg(320, 240, 75, 2));
            }
            if (PlaysMedia)
            {
                uint uMusic = AddInitialObject(WRITABLE_STORE, 0, MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION, "Music", null);
                uint uTrack1 = AddInitialObject(WRITABLE_STORE, uMusic, MTP_FORMATCODE.MTP_FORMATCODE_MP3, "Track01.mp3", Mp3(1));
                uint uTrack2 = AddInitialObject(WRITABLE_STORE, uMusic, MTP_FORMATCODE.MTP_FORMATCODE_MP3, "Track02.mp3", Mp3(2));
                AddInitialObject(WRITABLE_STORE, uMusic, MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG, "Cover.jpg", Jpeg(160, 160, 75, 3));
                // The playlist's file lists its tracks, as its references do.
                uint uPlaylist = AddInitialObject(WRITABLE_STORE, uMusic, FORMAT_PLAYLIST, "Favourites.pla", System.Text.Encoding.UTF8.GetBytes("Track01.mp3\r\nTrack02.mp3\r\n"));
                m_Objects[uPlaylist].m_References.AddRange(new uint[] { uTrack1, uTrack2 });
            }
            uint uSamples = AddInitialObject(READONLY_STORE, 0, MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION, "Samples", null);
            AddInitialObject(READONLY_STORE, uSamples, MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG, "Sample.jpg", Jpeg(320, 240, 75, 4));
            if (PlaysMedia)
                AddInitialObject(READONLY_STORE, uSamples, MTP_FORMATCODE.MTP_FORMATCODE_MP3, "Sample.mp3", Mp3(3));
        }

        private void AddDevProp(SimProp Prop) { m_DevProps[Prop.m_iCode] = Prop; }

        private uint AddInitialObject(uint uStorageId, uint uParent, MTP_FORMATCODE Format, string szFileName, byte[] Data)
        {
            SimObject Object = NewObject(uStorageId, uParent, Format, szFileName);
            SetData(Object, Data ?? new byte[0]);
            if (MTP_FORMATCODE.MTP_FORMATCODE_MP3 == Format)
            {
                Object.m_Props[(int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ARTIST] = "Simulated Artist";
                Object.m_Props[(int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ALBUMNAME] = "Simulated Album";
                Object.m_Props[(int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_TRACK] = (ushort)(m_uNextHandle % 100);
                Object.m_Props[(int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DURATION] = 1000u;
            }
            m_Objects[Object.m_uHandle] = Object;
            return Object.m_uHandle;
        }

        /**********************************************************************************
         * What the device of each type supports
         *********************************************************************************/
        public bool Captures { get { return CAMERA == m_iDeviceType || PHONE == m_iDeviceType; } }
        public bool PlaysMedia { get { return MEDIAPLAYER == m_iDeviceType || PHONE == m_iDeviceType; } }
        // In the sleep functional mode (1) the device cannot capture.
        private bool Sleeping { get { return 0 != Convert.ToInt32(m_DevProps[(int)MTP_DEVICEPROPCODE.FUNCTIONALMODE].m_Current); } }

        public List<MTP_EVENTCODE> SupportedEvents()
        {
            List<MTP_EVENTCODE> Events = new List<MTP_EVENTCODE>(s_CommonEvents);
            if (Captures)
                Events.AddRange(s_CaptureEvents);
            return Events;
        }

        public List<MTP_OPCODE> SupportedOps()
        {
            List<MTP_OPCODE> Ops = new List<MTP_OPCODE>(s_CommonOps);
            if (Captures && !Sleeping)
                Ops.AddRange(s_CaptureOps);
            return Ops;
        }

        public MTP_FORMATCODE[] ObjectFormats()
        {
            switch (m_iDeviceType)
            {
                case MEDIAPLAYER: return new MTP_FORMATCODE[] { MTP_FORMATCODE.MTP_FORMATCODE_MP3, MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG, MTP_FORMATCODE.MTP_TIFF, MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION, FORMAT_PLAYLIST };
                case PHONE: return new MTP_FORMATCODE[] { MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG, MTP_FORMATCODE.MTP_FORMATCODE_MP3, MTP_FORMATCODE.MTP_TIFF, MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION, FORMAT_PLAYLIST };
                default: return new MTP_FORMATCODE[] { MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG, MTP_FORMATCODE.MTP_TIFF, MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION };
            }
        }

        public MTP_FORMATCODE[] CaptureFormats()
        {
            return Captures ? new MTP_FORMATCODE[] { MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG } : new MTP_FORMATCODE[0];
        }

        private bool IsFormatSupported(MTP_FORMATCODE Format) { return Array.IndexOf(ObjectFormats(), Format) >= 0; }

        // The object properties of each format, with their descriptions.
        public static List<SimProp> ObjectProps(MTP_FORMATCODE Format)
        {
            lock (s_ObjectProps)
            {
                List<SimProp> Props;
                if (s_ObjectProps.TryGetValue(Format, out Props))
                    return Props;
                Props = new List<SimProp>();
                Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_STORAGEID, MTP_DATATYPE.MTP_DATATYPE_UINT32, false, 0));
                Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OBJECTFORMAT, MTP_DATATYPE.MTP_DATATYPE_UINT16, false, 0));
                Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PROTECTIONSTATUS, MTP_DATATYPE.MTP_DATATYPE_UINT16, false, 0).Enum(0, 1));
                Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OBJECTSIZE, MTP_DATATYPE.MTP_DATATYPE_UINT64, false, 0));
                // A file's name keeps an extension, which tells its format; a folder's needs none.
                Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OBJECTFILENAME, MTP_DATATYPE.MTP_DATATYPE_STR, true, "")
                              .Pattern(MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == Format ? "^[^/\\\\:*?\"<>|]+$" : "^[^/\\\\:*?\"<>|]+\\.[^./\\\\:*?\"<>|]+$"));
                Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DATECREATED, MTP_DATATYPE.MTP_DATATYPE_STR, false, ""));
                Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DATEMODIFIED, MTP_DATATYPE.MTP_DATATYPE_STR, false, ""));
                Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PARENT, MTP_DATATYPE.MTP_DATATYPE_UINT32, false, 0));
                Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_NAME, MTP_DATATYPE.MTP_DATATYPE_STR, true, ""));
                Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_NONCONSUMABLE, MTP_DATATYPE.MTP_DATATYPE_UINT8, true, 0).Enum(0, 1));
                if (MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == Format)
                {
                    Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ASSOCIATIONTYPE, MTP_DATATYPE.MTP_DATATYPE_UINT16, false, 1));
                    Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ASSOCIATIONDESC, MTP_DATATYPE.MTP_DATATYPE_UINT32, false, 0));
                }
                if (MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG == Format)
                {
                    Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_WIDTH, MTP_DATATYPE.MTP_DATATYPE_UINT32, false, 0));
                    Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_HEIGHT, MTP_DATATYPE.MTP_DATATYPE_UINT32, false, 0));
                    Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_KEYWORDS, MTP_DATATYPE.MTP_DATATYPE_STR, true, ""));
                }
                if (MTP_FORMATCODE.MTP_FORMATCODE_MP3 == Format)
                {
                    Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ARTIST, MTP_DATATYPE.MTP_DATATYPE_STR, true, ""));
                    Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ALBUMNAME, MTP_DATATYPE.MTP_DATATYPE_STR, true, ""));
                    Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_GENRE, MTP_DATATYPE.MTP_DATATYPE_STR, true, ""));
                    Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_TRACK, MTP_DATATYPE.MTP_DATATYPE_UINT16, true, 0).Range(0, 999, 1));
                    Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DURATION, MTP_DATATYPE.MTP_DATATYPE_UINT32, true, 0));
                    Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Rating, MTP_DATATYPE.MTP_DATATYPE_UINT16, true, 0).Range(0, 100, 1));
                    Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_USECOUNT, MTP_DATATYPE.MTP_DATATYPE_UINT32, true, 0));
                    Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_SampleRate, MTP_DATATYPE.MTP_DATATYPE_UINT32, true, 44100).Enum(22050, 44100, 48000));
                    Props.Add(new SimProp((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_NumberOfChannels, MTP_DATATYPE.MTP_DATATYPE_UINT16, true, 2).Enum(1, 2));
                }
                s_ObjectProps[Format] = Props;
                return Props;
            }
        }

        private static SimProp FindObjectProp(MTP_FORMATCODE Format, int iCode)
        {
            foreach (SimProp Prop in ObjectProps(Format))
                if (Prop.m_iCode == iCode)
                    return Prop;
            return null;
        }

        /**********************************************************************************
         * Connections, sessions and events
         *********************************************************************************/
        public void Connect(IMtpEventCallback Callback)
        {
            if (null != Callback)
                lock (m_Callbacks)
                    m_Callbacks.Add(Callback);
        }

        public void Disconnect(IMtpEventCallback Callback, object Owner)
        {
            lock (m_Callbacks)
                m_Callbacks.Remove(Callback);
            if (m_SessionOwner == Owner)
                EndSession();
        }

        // Every operation but GetDeviceInfo and OpenSession starts here: the operation must be
        // supported and a session open; it then gets the next transaction ID.
        private MTP_RESPONSECODE Start(MTP_OPCODE OpCode)
        {
            if (!SupportedOps().Contains(OpCode))
                return MTP_RESPONSECODE.MTP_RESPONSECODE_OPERATION_NOT_SUPPORTED;
            if (0 == m_uSessionId)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_SESSIONNOTOPEN;
            m_uTransactionId++;
            return MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
        }

        public MTP_RESPONSECODE OpenSession(uint uSessionId, object Owner)
        {
            if (0 == uSessionId)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDPARAMETER;
            if (0 != m_uSessionId)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_SESSIONALREADYOPEN;
            m_uSessionId = uSessionId;
            m_SessionOwner = Owner;
            m_uTransactionId = 0;
            return MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
        }

        public MTP_RESPONSECODE CloseSession()
        {
            if (0 == m_uSessionId)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_SESSIONNOTOPEN;
            EndSession();
            return MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
        }

        // Closing a session drops what belonged to it: an object info waiting for its data, an
        // open capture and the sleep mode that the host set (the device wakes up).
        private void EndSession()
        {
            m_uSessionId = 0;
            m_SessionOwner = null;
            m_PendingObject = null;
            m_bOpenCapture = false;
            m_DevProps[(int)MTP_DEVICEPROPCODE.FUNCTIONALMODE].m_Current = m_DevProps[(int)MTP_DEVICEPROPCODE.FUNCTIONALMODE].m_Default;
        }

        public uint LastTransactionId { get { return m_uTransactionId; } }

        // Waits until the events raised so far have gone out: a connection closes after them.
        public void Flush()
        {
            ManualResetEvent Done = new ManualResetEvent(false);
            Post(delegate { Done.Set(); });
            Done.WaitOne(10000);
        }

        // Work for the event thread: events go out in the order they are raised, after the
        // operation that raised them has let go of the device.
        private void Post(ThreadStart Work)
        {
            lock (m_Work)
            {
                m_Work.Enqueue(Work);
                if (null == m_EventThread)
                {
                    m_EventThread = new Thread(RunWork);
                    m_EventThread.IsBackground = true;
                    m_EventThread.Start();
                }
                Monitor.Pulse(m_Work);
            }
        }

        private void RunWork()
        {
            while (true)
            {
                ThreadStart Work;
                lock (m_Work)
                {
                    while (0 == m_Work.Count)
                        Monitor.Wait(m_Work);
                    Work = m_Work.Dequeue();
                }
                try
                {
                    Work();
                }
                catch (Exception)
                {
                    // A callback that throws does not stop the device's event thread.
                }
            }
        }

        private void RaiseEvent(MTP_EVENTCODE EventCode, params uint[] uParams)
        {
            if (!SupportedEvents().Contains(EventCode))
                return;
            Post(delegate
            {
                IMtpEventCallback[] Callbacks;
                lock (this) { }   // waits for the operation that raised the event to end
                lock (m_Callbacks)
                    Callbacks = m_Callbacks.ToArray();
                foreach (IMtpEventCallback Callback in Callbacks)
                    Callback.EventCallback(new CMtpEvent(EventCode, uParams));
            });
        }

        /**********************************************************************************
         * Device information and storages
         *********************************************************************************/
        public CMtpDeviceInfo GetDeviceInfo()
        {
            CMtpDeviceInfo Info = new CMtpDeviceInfo();
            // The manufacturer and device version are fixed strings, and the model is the friendly
            // name read from the registry; a real MTP device reports its own manufacturer, model
            // and firmware version in DeviceInfo.
            Info.m_szManufacturer = "MTP stand-in";
            Info.m_szModel = m_szFriendlyName;
            Info.m_szDeviceVersion = "1.0";
            Info.m_szSerialNumber = m_szSerialNumber;
            Info.m_iOps = SupportedOps().ConvertAll(x => (int)x).ToArray();
            Info.m_iEvents = SupportedEvents().ConvertAll(x => (int)x).ToArray();
            // The functional mode comes last: a host that changes the first property it may set
            // changes a setting, not the mode of the device.
            List<int> Props = new List<int>(m_DevProps.Keys);
            Props.Remove((int)MTP_DEVICEPROPCODE.FUNCTIONALMODE);
            Props.Add((int)MTP_DEVICEPROPCODE.FUNCTIONALMODE);
            Info.m_iProps = Props.ToArray();
            Info.m_iCaptureFmts = Array.ConvertAll(CaptureFormats(), x => (int)x);
            Info.m_iObjectFmts = Array.ConvertAll(ObjectFormats(), x => (int)x);
            return Info;
        }

        public MTP_RESPONSECODE GetStorageIDs(out uint[] uStorageIds)
        {
            uStorageIds = null;
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_GETSTORAGEIDS);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == Response)
                uStorageIds = m_Storages.ConvertAll(x => x.m_uId).ToArray();
            return Response;
        }

        private SimStorage FindStorage(uint uStorageId)
        {
            return m_Storages.Find(x => x.m_uId == uStorageId);
        }

        private ulong FreeBytes(SimStorage Storage)
        {
            ulong luUsed = 0;
            foreach (SimObject Object in m_Objects.Values)
                if (Object.m_uStorageId == Storage.m_uId)
                    luUsed += Clusters(Object.m_Data.Length);
            if (null != m_PendingObject && m_PendingObject.m_uStorageId == Storage.m_uId)
                luUsed += Clusters(m_PendingObject.m_Data.Length);
            return Storage.m_luCapacity - Math.Min(luUsed, Storage.m_luCapacity);
        }

        // Free space in objects: the images a capture device can still take at its current image
        // settings; unknown (0xFFFFFFFF) on a media player.
        private uint FreeObjects(SimStorage Storage)
        {
            if (Storage.m_bReadOnly)
                return 0;
            if (!Captures)
                return ALL;
            return (uint)(FreeBytes(Storage) / Clusters(CaptureImage().Length));
        }

        // The room that iLength bytes take on a store.
        private static ulong Clusters(int iLength)
        {
            return ((ulong)iLength + CLUSTER - 1) / CLUSTER * CLUSTER;
        }

        public MTP_RESPONSECODE GetStorageInfo(uint uStorageId, out CMtpStorageInfo Info)
        {
            Info = null;
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_GETSTORAGEINFO);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            SimStorage Storage = FindStorage(uStorageId);
            if (null == Storage)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_STORAGE_ID;
            Info = new CMtpStorageInfo();
            Info.m_uStorageId = Storage.m_uId;
            Info.m_StorageType = Storage.m_bReadOnly ? MTP_STORAGETYPE.MTP_STORAGETYPE_FIXEDROM : (MTP_STORAGETYPE)4;   // 4: removable RAM
            Info.m_Access = Storage.m_bReadOnly ? MTP_STORAGEACCESSCAPABILITY.MTP_STORAGEACCESSCAPABILITY_READONLY_WITHOUT_OBJECTDELETION
                                                : MTP_STORAGEACCESSCAPABILITY.MTP_STORAGEACCESSCAPABILITY_READWRITE;
            Info.m_luMaxCapacity = Storage.m_luCapacity;
            Info.m_luFreeBytes = FreeBytes(Storage);
            Info.m_uFreeObjects = FreeObjects(Storage);
            Info.m_szDesc = Storage.m_szDesc;
            Info.m_szLabel = m_szFriendlyName + " " + Storage.m_szDesc;
            return Response;
        }

        public MTP_RESPONSECODE FormatStore(uint uStorageId, MTP_FILESYSTEMTYPE FileSystem)
        {
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_FORMATSTORE);
            SimStorage Storage = FindStorage(uStorageId);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (null == Storage)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_STORAGE_ID;
            if (Storage.m_bReadOnly)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_READ_ONLY;
            if (MTP_FILESYSTEMTYPE.MTP_FILESYSTEMTYPE_UNDEFINED != FileSystem && MTP_FILESYSTEMTYPE.MTP_FILESYSTEM_GENERICHIERARCHICAL != FileSystem)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED;   // a file system it does not make
            foreach (SimObject Object in new List<SimObject>(m_Objects.Values))
                if (Object.m_uStorageId == uStorageId)
                    m_Objects.Remove(Object.m_uHandle);
            DropReferences();
            RaiseEvent(MTP_EVENTCODE.STORAGEINFOCHANGED, uStorageId);
            return Response;
        }

        /**********************************************************************************
         * Objects
         *********************************************************************************/
        private SimObject NewObject(uint uStorageId, uint uParent, MTP_FORMATCODE Format, string szFileName)
        {
            SimObject Object = new SimObject();
            Object.m_uHandle = m_uNextHandle++;
            Object.m_uStorageId = uStorageId;
            Object.m_uParent = uParent;
            Object.m_Format = Format;
            Object.m_AssociationType = MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == Format ? MTP_ASSOCIATIONTYPE.MTP_ASSOCIATIONTYPE_GENERICFOLDER : MTP_ASSOCIATIONTYPE.MTP_ASSOCIATION_UNDEFINED;
            Object.m_szFileName = string.IsNullOrEmpty(szFileName) ? "Object" + Object.m_uHandle : szFileName;
            Object.m_szDateCreated = Object.m_szDateModified = DateTime.Now.ToString("yyyyMMdd'T'HHmmss");
            return Object;
        }

        // An object's data; an image also gets its dimensions and thumbnail from it.
        private static void SetData(SimObject Object, byte[] Data)
        {
            Object.m_Data = Data;
            if ((MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG != Object.m_Format && MTP_FORMATCODE.MTP_TIFF != Object.m_Format) || 0 == Data.Length)
                return;
            try
            {
                using (Bitmap Image = new Bitmap(new MemoryStream(Data)))
                {
                    Object.m_uWidth = (uint)Image.Width;
                    Object.m_uHeight = (uint)Image.Height;
                    Object.m_uBitDepth = (uint)System.Drawing.Image.GetPixelFormatSize(Image.PixelFormat);
                    using (Bitmap Thumb = new Bitmap(Image, THUMB_WIDTH, THUMB_HEIGHT))
                        Object.m_Thumb = SaveJpeg(Thumb, 75);
                }
            }
            catch (ArgumentException)
            {
                Object.m_Thumb = null;   // data that is no image has no thumbnail
            }
        }

        private SimObject FindObject(uint uHandle)
        {
            SimObject Object;
            return m_Objects.TryGetValue(uHandle, out Object) ? Object : null;
        }

        private bool IsInside(SimObject Object, uint uAncestor)
        {
            for (SimObject Parent = FindObject(Object.m_uParent); null != Parent; Parent = FindObject(Parent.m_uParent))
                if (Parent.m_uHandle == uAncestor)
                    return true;
            return false;
        }

        // How many levels an object lies below another (handle 0: the root); 0 when not below it.
        private uint LevelBelow(SimObject Object, uint uAncestor)
        {
            uint uLevel = 1;
            for (SimObject Up = Object; null != Up; Up = FindObject(Up.m_uParent), uLevel++)
                if (Up.m_uParent == uAncestor)
                    return uLevel;
            return 0;
        }

        // The object and everything below it.
        private List<SimObject> Subtree(SimObject Object)
        {
            List<SimObject> Objects = new List<SimObject>();
            Objects.Add(Object);
            foreach (SimObject Other in m_Objects.Values)
                if (IsInside(Other, Object.m_uHandle))
                    Objects.Add(Other);
            return Objects;
        }

        // A parent handle as the initiator gives it: 0 and 0xFFFFFFFF stand for the root.
        private MTP_RESPONSECODE CheckParent(uint uStorageId, ref uint uParent)
        {
            if (0 == uParent || ALL == uParent)
            {
                uParent = 0;
                return MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
            }
            SimObject Parent = FindObject(uParent);
            if (null == Parent || Parent.m_uStorageId != uStorageId || MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION != Parent.m_Format)
                return MTP_RESPONSECODE._RESPONSE_INVALID_PARENT_OBJECT;
            return MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
        }

        private void DropReferences()
        {
            foreach (SimObject Object in m_Objects.Values)
                Object.m_References.RemoveAll(x => !m_Objects.ContainsKey(x));
        }

        // The objects GetNumObjects and GetObjectHandles name: storage 0xFFFFFFFF is every
        // storage; format 0 (or 0xFFFFFFFF) every format, AllImages every image format (0x38xx);
        // MTP_OBJECTONLY every object but folders; parent 0 every object of the storage, 0xFFFFFFFF
        // the objects at its root.
        private MTP_RESPONSECODE SelectObjects(uint uStorageId, MTP_FORMATCODE Format, uint uParent, List<SimObject> Objects)
        {
            if (ALL != uStorageId && null == FindStorage(uStorageId))
                return MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_STORAGE_ID;
            if (0 != Format && MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS != Format && MTP_FORMATCODE.MTP_FORMATCODE_AllImages != Format && MTP_FORMATCODE.MTP_OBJECTONLY != Format && !IsFormatSupported(Format))
                return MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_FORMAT_CODE;
            if (0 != uParent && ALL != uParent)
            {
                SimObject Parent = FindObject(uParent);
                if (null == Parent)
                    return MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_HANDLE;
                if (MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION != Parent.m_Format)
                    return MTP_RESPONSECODE._RESPONSE_INVALID_PARENT_OBJECT;
            }
            foreach (SimObject Object in m_Objects.Values)
                if ((ALL == uStorageId || Object.m_uStorageId == uStorageId) &&
                    (0 == Format || MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS == Format || Object.m_Format == Format ||
                     (MTP_FORMATCODE.MTP_FORMATCODE_AllImages == Format && 0x3800 == ((int)Object.m_Format & 0xFF00)) ||
                     (MTP_FORMATCODE.MTP_OBJECTONLY == Format && MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION != Object.m_Format)) &&
                    (0 == uParent || Object.m_uParent == (ALL == uParent ? 0 : uParent)))
                    Objects.Add(Object);
            // Files are listed before folders, each in the order they were made.
            Objects.Sort((x, y) => MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == x.m_Format ^ MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == y.m_Format ? (MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == x.m_Format ? 1 : -1) : x.m_uHandle.CompareTo(y.m_uHandle));
            return MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
        }

        public MTP_RESPONSECODE GetNumObjects(uint uStorageId, MTP_FORMATCODE Format, uint uParent, out uint uNumObjects)
        {
            List<SimObject> Objects = new List<SimObject>();
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_GETNUMOBJECTS);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == Response)
                Response = SelectObjects(uStorageId, Format, uParent, Objects);
            uNumObjects = (uint)Objects.Count;
            return Response;
        }

        public MTP_RESPONSECODE GetObjectHandles(uint uStorageId, MTP_FORMATCODE Format, uint uParent, out uint[] uHandles)
        {
            List<SimObject> Objects = new List<SimObject>();
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_GETOBJECTHANDLES);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == Response)
                Response = SelectObjects(uStorageId, Format, uParent, Objects);
            uHandles = MTP_RESPONSECODE.MTP_RESPONSECODE_OK == Response ? Objects.ConvertAll(x => x.m_uHandle).ToArray() : null;
            return Response;
        }

        // The first check of every operation on one object: supported, in a session, a valid handle.
        private MTP_RESPONSECODE StartOnObject(MTP_OPCODE OpCode, uint uHandle, out SimObject Object)
        {
            Object = null;
            MTP_RESPONSECODE Response = Start(OpCode);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            Object = FindObject(uHandle);
            return null == Object ? MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_HANDLE : Response;
        }

        // What may change an object: a writable storage and no write protection.
        private MTP_RESPONSECODE CheckWritable(SimObject Object)
        {
            if (FindStorage(Object.m_uStorageId).m_bReadOnly)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_READ_ONLY;
            if (MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_NONE != Object.m_Protection)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_OBJECT_WRITE_PROTECTED;
            return MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
        }

        public MTP_RESPONSECODE GetObjectInfo(uint uHandle, out CMtpObjectInfo Info)
        {
            SimObject Object;
            Info = null;
            MTP_RESPONSECODE Response = StartOnObject(MTP_OPCODE.MTP_OPCODE_GETOBJECTINFO, uHandle, out Object);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            Info = new CMtpObjectInfo();
            Info.m_uHandle = Object.m_uHandle;
            Info.m_uStorageId = Object.m_uStorageId;
            Info.m_uParent = Object.m_uParent;
            Info.m_Format = Object.m_Format;
            Info.m_Protection = Object.m_Protection;
            Info.m_uCompressedSize = (uint)Object.m_Data.Length;
            Info.m_AssociationType = Object.m_AssociationType;
            Info.m_uWidth = Object.m_uWidth;
            Info.m_uHeight = Object.m_uHeight;
            Info.m_uBitDepth = Object.m_uBitDepth;
            if (null != Object.m_Thumb)
            {
                Info.m_ThumbFormat = MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG;
                Info.m_uThumbSize = (uint)Object.m_Thumb.Length;
                Info.m_uThumbWidth = THUMB_WIDTH;
                Info.m_uThumbHeight = THUMB_HEIGHT;
            }
            Info.m_szFileName = Object.m_szFileName;
            Info.m_szCaptureDate = Object.m_szDateCreated;
            Info.m_szModificationDate = Object.m_szDateModified;
            Info.m_szKeywords = Object.m_szKeywords;
            return Response;
        }

        public MTP_RESPONSECODE GetObject(uint uHandle, out byte[] Data)
        {
            SimObject Object;
            MTP_RESPONSECODE Response = StartOnObject(MTP_OPCODE.MTP_OPCODE_GETOBJECT, uHandle, out Object);
            Data = null == Object ? new byte[0] : Object.m_Data;
            return Response;
        }

        public MTP_RESPONSECODE GetPartialObject(uint uHandle, uint uOffset, uint uMaxBytes, out byte[] Data)
        {
            SimObject Object;
            Data = new byte[0];
            MTP_RESPONSECODE Response = StartOnObject(MTP_OPCODE.MTP_OPCODE_GETPARTIALOBJECT, uHandle, out Object);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (uOffset > Object.m_Data.Length)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDPARAMETER;
            Data = new byte[Math.Min(uMaxBytes, (uint)Object.m_Data.Length - uOffset)];
            Array.Copy(Object.m_Data, uOffset, Data, 0, Data.Length);
            return Response;
        }

        public MTP_RESPONSECODE GetThumb(uint uHandle, out byte[] Thumb)
        {
            SimObject Object;
            Thumb = new byte[0];
            MTP_RESPONSECODE Response = StartOnObject(MTP_OPCODE.MTP_OPCODE_GETTHUMB, uHandle, out Object);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (null == Object.m_Thumb)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_NO_THUMBNAIL_PRESENT;
            Thumb = Object.m_Thumb;
            return Response;
        }

        // Handle 0xFFFFFFFF deletes every object (of the format, if one is given) of the storages
        // that can be written. Objects that are protected stay, and the answer is then a partial
        // deletion.
        public MTP_RESPONSECODE DeleteObject(uint uHandle, MTP_FORMATCODE Format)
        {
            List<SimObject> Objects = new List<SimObject>();
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_DELETEOBJECT);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (ALL == uHandle)
            {
                if (0 != Format && MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS != Format && !IsFormatSupported(Format))
                    return MTP_RESPONSECODE.MTP_RESPONSECODE_SPECIFICATION_BY_FORMAT_UNSUPPORTED;
                foreach (SimObject Object in m_Objects.Values)
                    if ((0 == Format || MTP_FORMATCODE.MTP_FORMATCODE_ALLOBJECTS == Format || Object.m_Format == Format) &&
                        !FindStorage(Object.m_uStorageId).m_bReadOnly)
                        Objects.Add(Object);
            }
            else
            {
                SimObject Object = FindObject(uHandle);
                if (null == Object)
                    return MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_HANDLE;
                Response = CheckWritable(Object);
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                    return Response;
                Objects = Subtree(Object);
            }
            List<uint> uStorages = new List<uint>();
            foreach (SimObject Object in Objects)
            {
                if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != CheckWritable(Object) ||
                    (MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == Object.m_Format && Subtree(Object).Exists(x => MTP_RESPONSECODE.MTP_RESPONSECODE_OK != CheckWritable(x))))
                {
                    Response = MTP_RESPONSECODE.MTP_RESPONSECODE_PARTIAL_DELETION;
                    continue;
                }
                m_Objects.Remove(Object.m_uHandle);
                RaiseEvent(MTP_EVENTCODE.OBJECTREMOVED, Object.m_uHandle);
                if (!uStorages.Contains(Object.m_uStorageId))
                    uStorages.Add(Object.m_uStorageId);
            }
            DropReferences();
            foreach (uint uStorageId in uStorages)
                RaiseEvent(MTP_EVENTCODE.STORAGEINFOCHANGED, uStorageId);
            return Response;
        }

        // The destination of a new, moved or copied object: storage 0 is the device's choice (its
        // writable storage).
        private MTP_RESPONSECODE CheckDestination(ref uint uStorageId, ref uint uParent, ulong luSize)
        {
            if (0 == uStorageId)
                uStorageId = WRITABLE_STORE;
            SimStorage Storage = FindStorage(uStorageId);
            if (null == Storage)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_STORAGE_ID;
            if (Storage.m_bReadOnly)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_READ_ONLY;
            // A full store refuses before it looks at where the object would go. It told of being
            // full when it became so (AddObject): a refusal sends no StoreFull.
            if (luSize > FreeBytes(Storage))
            {
                return MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_FULL;
            }
            return CheckParent(uStorageId, ref uParent);
        }

        // A new object is announced (ObjectAdded, StorageInfoChanged; StoreFull when no further
        // image fits).
        private void AddObject(SimObject Object)
        {
            m_Objects[Object.m_uHandle] = Object;
            Object.m_References.RemoveAll(x => !m_Objects.ContainsKey(x));
            RaiseEvent(MTP_EVENTCODE.OBJECTADDED, Object.m_uHandle);
            RaiseEvent(MTP_EVENTCODE.STORAGEINFOCHANGED, Object.m_uStorageId);
            SimStorage Storage = FindStorage(Object.m_uStorageId);
            if (0 == FreeObjects(Storage) || 0 == FreeBytes(Storage))
                RaiseEvent(MTP_EVENTCODE.STOREFULL, Object.m_uStorageId);
        }

        // SendObjectInfo and SendObjectPropList: the object waits for its data (SendObject); a
        // folder, or an object of no data, is made at once.
        private MTP_RESPONSECODE Announce(ref uint uStorageId, ref uint uParent, MTP_FORMATCODE Format, ulong luSize, string szFileName, out SimObject Object)
        {
            Object = null;
            m_PendingObject = null;
            if (!IsFormatSupported(Format))
                return MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_FORMAT_CODE;
            // With no storage given the device picks one, and checks its room when the data comes.
            MTP_RESPONSECODE Response = CheckDestination(ref uStorageId, ref uParent, 0 == uStorageId ? 0 : luSize);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            Object = NewObject(uStorageId, uParent, Format, szFileName);
            Object.m_Data = new byte[luSize];   // reserves the space until the data arrives
            if (MTP_FORMATCODE.MTP_FORMATCODE_ASSOCIATION == Format || 0 == luSize)
            {
                Object.m_Data = new byte[0];
                AddObject(Object);
            }
            else
                m_PendingObject = Object;
            return Response;
        }

        public MTP_RESPONSECODE SendObjectInfo(uint uStorageId, uint uParent, IMtpObjectInfo Info, out uint uResultStorageId, out uint uResultParent, out uint uResultHandle)
        {
            SimObject Object = null;
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_SENDOBJECTINFO);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == Response && null == Info)
                Response = MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDPARAMETER;
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == Response)
                Response = Announce(ref uStorageId, ref uParent, Info.GetFormatCode(), Info.GetCompressedSize(), Info.GetFileName(), out Object);
            if (null != Object)
            {
                Object.m_Protection = Info.GetProtectionStatus();
                Object.m_szKeywords = Info.GetKeywords() ?? "";
            }
            uResultStorageId = null == Object ? 0 : uStorageId;
            uResultParent = null == Object ? 0 : uParent;
            uResultHandle = null == Object ? 0 : Object.m_uHandle;
            return Response;
        }

        public MTP_RESPONSECODE SendObject(byte[] Data)
        {
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_SENDOBJECT);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            SimObject Object = m_PendingObject;
            m_PendingObject = null;
            if (null == Object)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_NO_VALID_OBJECTINFO;
            if (Data.Length != Object.m_Data.Length)
                return INCOMPLETE_TRANSFER;
            if ((ulong)Data.Length > FreeBytes(FindStorage(Object.m_uStorageId)))
            {
                return MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_FULL;
            }
            SetData(Object, Data);
            AddObject(Object);
            return Response;
        }

        // A transfer of data to the device that is cancelled leaves no object behind.
        public void CancelSend()
        {
            m_PendingObject = null;
        }

        public MTP_RESPONSECODE SetObjectProtection(uint uHandle, MTP_PROTECTIONSTATUS Protection)
        {
            SimObject Object;
            MTP_RESPONSECODE Response = StartOnObject(MTP_OPCODE.MTP_OPCODE_SETOBJECTPROTECTION, uHandle, out Object);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_NONE != Protection && MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_READ_ONLY != Protection)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDPARAMETER;
            // A read-only store keeps its objects as they are: only asking for no change succeeds.
            if (Object.m_Protection != Protection && FindStorage(Object.m_uStorageId).m_bReadOnly)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_READ_ONLY;
            if (Object.m_Protection != Protection)
            {
                Object.m_Protection = Protection;
                RaiseEvent(MTP_EVENTCODE.OBJECTINFOCHANGED, uHandle);
            }
            return Response;
        }

        public MTP_RESPONSECODE MoveObject(uint uHandle, uint uStorageId, uint uParent)
        {
            SimObject Object;
            MTP_RESPONSECODE Response = StartOnObject(MTP_OPCODE.MTP_OPCODE_MOVEOBJECT, uHandle, out Object);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            Response = CheckWritable(Object);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            List<SimObject> Objects = Subtree(Object);
            ulong luSize = 0;
            foreach (SimObject Moved in Objects)
                luSize += (ulong)Moved.m_Data.Length;
            Response = CheckDestination(ref uStorageId, ref uParent, uStorageId == Object.m_uStorageId ? 0 : luSize);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (uParent == uHandle || (0 != uParent && IsInside(FindObject(uParent), uHandle)))
                return MTP_RESPONSECODE._RESPONSE_INVALID_PARENT_OBJECT;
            uint uOldStorageId = Object.m_uStorageId;
            Object.m_uParent = uParent;
            foreach (SimObject Moved in Objects)
                Moved.m_uStorageId = uStorageId;
            RaiseEvent(MTP_EVENTCODE.OBJECTINFOCHANGED, uHandle);
            if (uOldStorageId != uStorageId)
            {
                RaiseEvent(MTP_EVENTCODE.STORAGEINFOCHANGED, uOldStorageId);
                RaiseEvent(MTP_EVENTCODE.STORAGEINFOCHANGED, uStorageId);
            }
            return Response;
        }

        public MTP_RESPONSECODE CopyObject(uint uHandle, uint uStorageId, uint uParent, out uint uNewHandle)
        {
            SimObject Object;
            uNewHandle = 0;
            MTP_RESPONSECODE Response = StartOnObject(MTP_OPCODE.MTP_OPCODE_COPYOBJECT, uHandle, out Object);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            List<SimObject> Objects = Subtree(Object);
            ulong luSize = 0;
            foreach (SimObject Copied in Objects)
                luSize += (ulong)Copied.m_Data.Length;
            Response = CheckDestination(ref uStorageId, ref uParent, luSize);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (uParent == uHandle || (0 != uParent && IsInside(FindObject(uParent), uHandle)))
                return MTP_RESPONSECODE._RESPONSE_INVALID_PARENT_OBJECT;
            // Copies are made parents first (Subtree lists the object before what lies below it,
            // in handle order), so each copy finds its parent's copy.
            Dictionary<uint, uint> NewHandles = new Dictionary<uint, uint>();
            foreach (SimObject Original in Objects)
            {
                uint uNewParent = Original == Object ? uParent : NewHandles[Original.m_uParent];
                SimObject Copy = NewObject(uStorageId, uNewParent, Original.m_Format, Original.m_szFileName);
                Copy.m_AssociationType = Original.m_AssociationType;
                Copy.m_szKeywords = Original.m_szKeywords;
                Copy.m_szDateCreated = Original.m_szDateCreated;   // the same picture or song, taken when it was
                Copy.m_Data = Original.m_Data;
                Copy.m_Thumb = Original.m_Thumb;
                Copy.m_uWidth = Original.m_uWidth; Copy.m_uHeight = Original.m_uHeight; Copy.m_uBitDepth = Original.m_uBitDepth;
                Copy.m_References.AddRange(Original.m_References);
                Copy.m_Props = new Dictionary<int, object>(Original.m_Props);
                NewHandles[Original.m_uHandle] = Copy.m_uHandle;
                AddObject(Copy);
            }
            uNewHandle = NewHandles[uHandle];
            return Response;
        }

        public MTP_RESPONSECODE GetObjectReferences(uint uHandle, out uint[] uReferences)
        {
            SimObject Object;
            uReferences = null;
            MTP_RESPONSECODE Response = StartOnObject(MTP_OPCODE.MTP_OPCODE_GETOBJECTREFERENCES, uHandle, out Object);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == Response)
                uReferences = Object.m_References.ToArray();
            return Response;
        }

        public MTP_RESPONSECODE SetObjectReferences(uint uHandle, uint[] uReferences)
        {
            SimObject Object;
            MTP_RESPONSECODE Response = StartOnObject(MTP_OPCODE.MTP_OPCODE_SETOBJECTREFERENCES, uHandle, out Object);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            Response = CheckWritable(Object);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            // The references are kept on the object's store: a full one takes no new list.
            if (0 == FreeBytes(FindStorage(Object.m_uStorageId)))
                return MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_FULL;
            foreach (uint uReference in uReferences)
                if (null == FindObject(uReference))
                    return MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_HANDLE;
            Object.m_References = new List<uint>(uReferences);
            return Response;
        }

        /**********************************************************************************
         * Object properties
         *********************************************************************************/
        public MTP_RESPONSECODE GetObjectPropsSupported(MTP_FORMATCODE Format, out MTP_OBJECTPROPCODE[] PropCodes)
        {
            PropCodes = null;
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_GetObjectPropsSupported);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (!IsFormatSupported(Format))
                return MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_FORMAT_CODE;
            PropCodes = ObjectProps(Format).ConvertAll(x => (MTP_OBJECTPROPCODE)x.m_iCode).ToArray();
            return Response;
        }

        public MTP_RESPONSECODE GetObjectPropDesc(MTP_OBJECTPROPCODE PropCode, MTP_FORMATCODE Format, out SimProp Prop)
        {
            Prop = null;
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_GETOBJECTPROPDESC);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            Response = CheckObjectPropCode((int)PropCode);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (!IsFormatSupported(Format))
                return MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_FORMAT_CODE;
            Prop = FindObjectProp(Format, (int)PropCode);
            return null == Prop ? MTP_RESPONSECODE.MTP_RESPONSECODE_Object_Prop_Not_Supported : Response;
        }

        // A code that names no object property: the undefined code is a parameter the device does
        // not take, a code below the object property range (0xDC00) an invalid object property code.
        private static MTP_RESPONSECODE CheckObjectPropCode(int iPropCode)
        {
            if ((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_UNDEFINED == iPropCode)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED;
            if ((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_UNDEFINED > iPropCode)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_OBJECT_PROP_CODE;
            return MTP_RESPONSECODE.MTP_RESPONSECODE_OK;
        }

        private static object ObjectPropValue(SimObject Object, SimProp Prop)
        {
            object Value;
            switch ((MTP_OBJECTPROPCODE)Prop.m_iCode)
            {
                case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_STORAGEID: return Object.m_uStorageId;
                case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OBJECTFORMAT: return (ushort)Object.m_Format;
                case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PROTECTIONSTATUS: return (ushort)Object.m_Protection;
                case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OBJECTSIZE: return (ulong)Object.m_Data.Length;
                case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ASSOCIATIONTYPE: return (ushort)Object.m_AssociationType;
                case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ASSOCIATIONDESC: return 0u;
                case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OBJECTFILENAME: return Object.m_szFileName;
                case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DATECREATED: return Object.m_szDateCreated;
                case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DATEMODIFIED: return Object.m_szDateModified;
                case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_PARENT: return Object.m_uParent;
                case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_WIDTH: return Object.m_uWidth;
                case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_HEIGHT: return Object.m_uHeight;
                case MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_KEYWORDS: return Object.m_szKeywords;
                default: return Object.m_Props.TryGetValue(Prop.m_iCode, out Value) ? Value : Prop.m_Default;
            }
        }

        private static void SetObjectPropValue(SimObject Object, SimProp Prop, object Value)
        {
            if ((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_OBJECTFILENAME == Prop.m_iCode)
                Object.m_szFileName = (string)Value;
            else if ((int)MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_KEYWORDS == Prop.m_iCode)
                Object.m_szKeywords = (string)Value;
            else
                Object.m_Props[Prop.m_iCode] = Value;
            Object.m_szDateModified = DateTime.Now.ToString("yyyyMMdd'T'HHmmss");
        }

        public MTP_RESPONSECODE GetObjectPropValue(uint uHandle, MTP_OBJECTPROPCODE PropCode, out object Value)
        {
            SimObject Object;
            Value = null;
            MTP_RESPONSECODE Response = StartOnObject(MTP_OPCODE.MTP_OPCODE_GETOBJECTPROPVALUE, uHandle, out Object);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == Response)
                Response = CheckObjectPropCode((int)PropCode);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            SimProp Prop = FindObjectProp(Object.m_Format, (int)PropCode);
            if (null == Prop)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_Object_Prop_Not_Supported;
            Value = ObjectPropValue(Object, Prop);
            return Response;
        }

        // Sets (bReset: resets to its default) one property of an object: SetObjectPropValue,
        // ResetObjectPropValue and each item of SetObjectPropList.
        private MTP_RESPONSECODE ChangeObjectProp(MTP_OPCODE OpCode, uint uHandle, int iPropCode, object Value, bool bReset)
        {
            SimObject Object;
            MTP_RESPONSECODE Response = StartOnObject(OpCode, uHandle, out Object);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == Response)
                Response = CheckObjectPropCode(iPropCode);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            // A property that the object's format does not have is an invalid code for it.
            SimProp Prop = FindObjectProp(Object.m_Format, iPropCode);
            if (null == Prop)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_OBJECT_PROP_CODE;
            // A list written back as it was read changes nothing, read-only properties included.
            if (MTP_OPCODE.MTP_OPCODE_SETOBJECTPROPLIST == OpCode && Equals(ObjectPropValue(Object, Prop), Value))
                return Response;
            if (!Prop.m_bWritable)
                return MTP_RESPONSECODE.MTP_RESPONSE_ACCESS_DENIED;
            Response = CheckWritable(Object);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            object NewValue = bReset ? Prop.m_Default : Prop.Check(Value);
            if (null == NewValue)
                return MTP_RESPONSECODE._RESPONSE_INVALID_PROPERTY_VALUE;
            SetObjectPropValue(Object, Prop, NewValue);
            RaiseEvent(MTP_EVENTCODE.OBJECTINFOCHANGED, uHandle);
            return Response;
        }

        public MTP_RESPONSECODE SetObjectPropValue(uint uHandle, MTP_OBJECTPROPCODE PropCode, object Value)
        {
            return ChangeObjectProp(MTP_OPCODE.MTP_OPCODE_SETOBJECTPROPVALUE, uHandle, (int)PropCode, Value, false);
        }

        public MTP_RESPONSECODE ResetObjectPropValue(uint uHandle, MTP_OBJECTPROPCODE PropCode)
        {
            return ChangeObjectProp(MTP_OPCODE.MTP_OPCODE_SETOBJECTPROPVALUE, uHandle, (int)PropCode, null, true);
        }

        // The interface hands over the first item of a property list only (a ref to it), so that
        // is the item set.
        public MTP_RESPONSECODE SetObjectPropList(uint uCount, MTP_PROPLIST_ITEM Item, out uint uFailedIndex)
        {
            // uFailedIndex stays 0 whatever the result, and any items after the first are never
            // applied. Under MTP, a SetObjectPropList that fails gives the index of the failing
            // item as its response parameter.
            uFailedIndex = 0;
            if (0 == uCount)
                return Start(MTP_OPCODE.MTP_OPCODE_SETOBJECTPROPLIST);
            return ChangeObjectProp(MTP_OPCODE.MTP_OPCODE_SETOBJECTPROPLIST, Item.ObjectHandle, (int)Item.PropertyCode, Item.Value, false);
        }

        public MTP_RESPONSECODE SendObjectPropList(uint uStorageId, uint uParent, MTP_FORMATCODE Format, ulong luSize, uint uCount, MTP_PROPLIST_ITEM Item,
                                                  out uint uResultStorageId, out uint uResultParent, out uint uResultHandle, out uint uFailedIndex)
        {
            SimObject Object = null;
            SimProp Prop = null;
            object Value = null;
            uResultStorageId = uResultParent = uResultHandle = uFailedIndex = 0;
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_SENDOBJECTPROPLIST);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            // An item with no property code (0) carries nothing to set.
            if (0 < uCount && 0 != Item.PropertyCode)
            {
                Prop = FindObjectProp(Format, (int)Item.PropertyCode);
                if (null == Prop)
                    return IsFormatSupported(Format) ? MTP_RESPONSECODE.MTP_RESPONSECODE_Object_Prop_Not_Supported : MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_FORMAT_CODE;
                Value = Prop.Check(Item.Value);
                if (null == Value)
                    return MTP_RESPONSECODE._RESPONSE_INVALID_PROPERTY_VALUE;
            }
            Response = Announce(ref uStorageId, ref uParent, Format, luSize, null, out Object);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (null != Prop && Prop.m_bWritable)
                SetObjectPropValue(Object, Prop, Value);
            uResultStorageId = uStorageId;
            uResultParent = uParent;
            uResultHandle = Object.m_uHandle;
            return Response;
        }

        // Handle 0xFFFFFFFF is every object; otherwise the object and, to uDepth levels
        // (0xFFFFFFFF: all), what lies below it; handle 0 with a depth is the root's objects.
        // Property 0xFFFFFFFF is every property; property 0 asks for a property group.
        public MTP_RESPONSECODE GetObjectPropList(uint uHandle, MTP_FORMATCODE Format, MTP_OBJECTPROPCODE PropCode, uint uDepth, out MTP_PROPLIST_ITEM[] Items)
        {
            List<MTP_PROPLIST_ITEM> List = new List<MTP_PROPLIST_ITEM>();
            List<SimObject> Objects = new List<SimObject>();
            Items = null;
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_GETOBJECTPROPLIST);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (0 == PropCode)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED;   // no property groups
            if (0 != Format && !IsFormatSupported(Format))
                return MTP_RESPONSECODE.MTP_RESPONSECODE_SPECIFICATION_BY_FORMAT_UNSUPPORTED;
            if (ALL == uHandle)
                Objects.AddRange(m_Objects.Values);
            else
            {
                SimObject Object = FindObject(uHandle);
                if (0 != uHandle && null == Object)
                    return MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_HANDLE;
                if (null != Object)
                    Objects.Add(Object);
                foreach (SimObject Other in m_Objects.Values)
                {
                    uint uLevel = LevelBelow(Other, uHandle);
                    if (0 < uLevel && uLevel <= uDepth)
                        Objects.Add(Other);
                }
            }
            // Only the objects of the format count: none of them is no error.
            Objects.RemoveAll(x => 0 != Format && x.m_Format != Format);
            foreach (SimObject Object in Objects)
                foreach (SimProp Prop in ObjectProps(Object.m_Format))
                    if (MTP_OBJECTPROPCODE._OBJECT_ALL == PropCode || Prop.m_iCode == (int)PropCode)
                        List.Add(new MTP_PROPLIST_ITEM { ObjectHandle = Object.m_uHandle, PropertyCode = (MTP_OBJECTPROPCODE)Prop.m_iCode, DataType = Prop.m_DataType, Value = ObjectPropValue(Object, Prop) });
            if (MTP_OBJECTPROPCODE._OBJECT_ALL != PropCode && 0 == List.Count && 0 < Objects.Count)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_Object_Prop_Not_Supported;
            Items = List.ToArray();
            return Response;
        }

        /// <summary>
        /// Only a response code comes back, and no description data is returned for a supported
        /// format. The MTP GetInterdependentPropDesc operation also sends a dataset that describes
        /// the format's interdependent properties.
        /// </summary>
        public MTP_RESPONSECODE GetInterdependentPropDesc(MTP_FORMATCODE Format)
        {
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_GETINTERDEPENDENTPROPDESC);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == Response && !IsFormatSupported(Format))
                Response = MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_FORMAT_CODE;
            return Response;
        }

        /**********************************************************************************
         * Device properties
         *********************************************************************************/
        private MTP_RESPONSECODE StartOnDevProp(MTP_OPCODE OpCode, MTP_DEVICEPROPCODE PropCode, out SimProp Prop)
        {
            Prop = null;
            MTP_RESPONSECODE Response = Start(OpCode);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            return m_DevProps.TryGetValue((int)PropCode, out Prop) ? Response : MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_DEVICE_PROP_CODE;
        }

        public MTP_RESPONSECODE GetDevicePropDesc(MTP_DEVICEPROPCODE PropCode, out SimProp Prop)
        {
            return StartOnDevProp(MTP_OPCODE.MTP_OPCODE_GETDEVICEPROPDESC, PropCode, out Prop);
        }

        public MTP_RESPONSECODE GetDevicePropValue(MTP_DEVICEPROPCODE PropCode, out object Value)
        {
            SimProp Prop;
            MTP_RESPONSECODE Response = StartOnDevProp(MTP_OPCODE.MTP_OPCODE_GETDEVICEPROPVALUE, PropCode, out Prop);
            Value = null == Prop ? null : Prop.m_Current;
            return Response;
        }

        public MTP_RESPONSECODE SetDevicePropValue(MTP_DEVICEPROPCODE PropCode, object Value)
        {
            SimProp Prop;
            MTP_RESPONSECODE Response = StartOnDevProp(MTP_OPCODE.MTP_OPCODE_SETDEVICEPROPVALUE, PropCode, out Prop);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (!Prop.m_bWritable)
                return MTP_RESPONSECODE.MTP_RESPONSE_ACCESS_DENIED;
            object NewValue = Prop.Check(Value);
            if (null == NewValue)
                return MTP_RESPONSECODE._RESPONSE_INVALID_PROPERTY_VALUE;
            ChangeDevProp(Prop, NewValue);
            return Response;
        }

        // Property 0xFFFFFFFF resets every property.
        public MTP_RESPONSECODE ResetDevicePropValue(MTP_DEVICEPROPCODE PropCode)
        {
            SimProp Prop = null;
            MTP_RESPONSECODE Response = MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_ALL == PropCode ? Start(MTP_OPCODE.MTP_OPCODE_RESETDEVICEPROPVALUE)
                                      : StartOnDevProp(MTP_OPCODE.MTP_OPCODE_RESETDEVICEPROPVALUE, PropCode, out Prop);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (null != Prop && !Prop.m_bWritable)
                return MTP_RESPONSECODE.MTP_RESPONSE_ACCESS_DENIED;
            foreach (SimProp Each in new List<SimProp>(m_DevProps.Values))
                if ((null == Prop && Each.m_bWritable) || Each == Prop)
                    ChangeDevProp(Each, Each.m_Default);
            return Response;
        }

        // A changed value is announced (DevicePropChanged), with what follows from it: the
        // functional mode changes the device info, the image settings the images a storage holds.
        private void ChangeDevProp(SimProp Prop, object NewValue)
        {
            if (Equals(Prop.m_Current, NewValue))
                return;
            List<uint> uFreeBefore = m_Storages.ConvertAll(x => FreeObjects(x));
            Prop.m_Current = NewValue;
            RaiseEvent(MTP_EVENTCODE.DEVICEPROPCHANGED, (uint)Prop.m_iCode);
            if ((int)MTP_DEVICEPROPCODE.FUNCTIONALMODE == Prop.m_iCode)
                RaiseEvent(MTP_EVENTCODE.DEVICEINFOCHANGED, (uint)Prop.m_iCode);   // names the property that changed it
            for (int i = 0; i < m_Storages.Count; i++)
                if (uFreeBefore[i] != FreeObjects(m_Storages[i]))
                    RaiseEvent(MTP_EVENTCODE.STORAGEINFOCHANGED, m_Storages[i].m_uId);
        }

        private int DevPropInt(MTP_DEVICEPROPCODE PropCode)
        {
            return Convert.ToInt32(m_DevProps[(int)PropCode].m_Current);
        }

        /**********************************************************************************
         * Capture (camera and phone)
         *********************************************************************************/
        // The image a capture takes at the current image size and compression setting.
        private byte[] CaptureImage()
        {
            string[] szSize = ((string)m_DevProps[(int)MTP_DEVICEPROPCODE.IMAGESIZE].m_Current).Split('x');
            int[] iQuality = { 90, 75, 50 };
            return Jpeg(int.Parse(szSize[0]), int.Parse(szSize[1]), iQuality[DevPropInt(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CompressionSetting) - 1], 0);
        }

        // InitiateCapture takes one image (a burst in burst mode) and ends with CaptureComplete;
        // InitiateOpenCapture takes a burst and ends when TerminateOpenCapture stops it. The
        // images come after the capture delay, BurstInterval apart, on the event thread.
        public MTP_RESPONSECODE InitiateCapture(uint uStorageId, MTP_FORMATCODE Format, bool bOpen)
        {
            MTP_RESPONSECODE Response = Start(bOpen ? MTP_OPCODE.MTP_OPCODE_INITIATEOPENCAPTURE : MTP_OPCODE.MTP_OPCODE_INITIATECAPTURE);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (m_bOpenCapture)
                return MTP_RESPONSECODE.DeviceBusy;
            // The image, its dimensions and thumbnail are made here, not on the event thread, so
            // that System.Drawing is used by one thread at a time.
            SimObject Image = new SimObject { m_Format = MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG };
            SetData(Image, CaptureImage());
            uint uParent = 0;
            Response = CheckDestination(ref uStorageId, ref uParent, (ulong)Image.m_Data.Length);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            // A full store refuses before the format is looked at.
            if (0 != Format && Array.IndexOf(CaptureFormats(), Format) < 0)
                return MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_FORMAT_CODE;
            int iCount = (bOpen || 2 == DevPropInt(MTP_DEVICEPROPCODE.STILLCAPTUREMODE)) ? DevPropInt(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BURSTNUMBER) : 1;
            int iInterval = DevPropInt(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BURSTINTERVAL);
            int iDelay = DevPropInt(MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CAPTUREDELAY);
            uint uTransactionId = m_uTransactionId, uStorage = uStorageId;
            if (bOpen)
            {
                m_bOpenCapture = true;
                m_uOpenCaptureTransaction = uTransactionId;
            }
            // Each image is taken by a work item of its own, queued after the events of the one
            // before, and takes FRAME_TIME at least: the host hears of an image before the next
            // is taken, and can stop an open capture in between.
            int iTaken = 0;
            ThreadStart TakeImage = null;
            TakeImage = delegate
            {
                Thread.Sleep(0 == iTaken ? iDelay : Math.Max(iInterval, FRAME_TIME));
                lock (this)
                {
                    if (bOpen && (!m_bOpenCapture || uTransactionId != m_uOpenCaptureTransaction))
                        return;
                    if ((ulong)Image.m_Data.Length > FreeBytes(FindStorage(uStorage)))
                        iTaken = iCount;
                    else
                    {
                        SimObject Object = NewObject(uStorage, 0, MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG, null);
                        Object.m_szFileName = string.Format("IMG_{0:D4}.JPG", Object.m_uHandle);
                        Object.m_Data = Image.m_Data;
                        Object.m_Thumb = Image.m_Thumb;
                        Object.m_uWidth = Image.m_uWidth; Object.m_uHeight = Image.m_uHeight; Object.m_uBitDepth = Image.m_uBitDepth;
                        AddObject(Object);
                        iTaken++;
                    }
                }
                if (iTaken < iCount)
                    Post(TakeImage);
                else if (!bOpen)
                    RaiseEvent(MTP_EVENTCODE.CAPTURECOMPLETE, uTransactionId);
            };
            if (0 == iDelay)
                TakeImage();   // with no delay the first image is taken at once
            else
                Post(TakeImage);
            return Response;
        }

        public MTP_RESPONSECODE TerminateOpenCapture(uint uTransactionId)
        {
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_TERMINATEOPENCAPTURE);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (!m_bOpenCapture)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_CAPTURE_ALREADY_TERMINATED;
            if (uTransactionId != m_uOpenCaptureTransaction)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_INVALID_TRANSACTION_ID;
            m_bOpenCapture = false;   // CaptureComplete ends an InitiateCapture only
            return Response;
        }

        /**********************************************************************************
         * Device control
         *********************************************************************************/
        // ResetDevice and PowerDown end the session.
        public MTP_RESPONSECODE ResetDevice()
        {
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OC_ResetDevice);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == Response)
                EndSession();
            return Response;
        }

        public MTP_RESPONSECODE PowerDown()
        {
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OC_PowerDown);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK == Response)
                EndSession();
            return Response;
        }

        // Self test type 0 is the default test, the only one the device has: it fails only for a
        // storage that has no capacity and so no free bytes, which no simulated device has.
        public MTP_RESPONSECODE SelfTest(ushort uType)
        {
            MTP_RESPONSECODE Response = Start(MTP_OPCODE.MTP_OPCODE_SELFTEST);
            if (MTP_RESPONSECODE.MTP_RESPONSECODE_OK != Response)
                return Response;
            if (0 != uType)
                return MTP_RESPONSECODE.MTP_RESPONSECODE_PARAMETER_NOT_SUPPORTED;
            foreach (SimStorage Storage in m_Storages)
                if (0 == FreeBytes(Storage) && 0 == Storage.m_luCapacity)
                    return MTP_RESPONSECODE.MTP_RESPONSECODE_SELFTEST_FAIL;
            return Response;
        }

        /**********************************************************************************
         * Content
         *********************************************************************************/
        // A JPEG image of the size and quality; the same arguments give the same bytes.
        private static byte[] Jpeg(int iWidth, int iHeight, int iQuality, int iSeed)
        {
            string szKey = iWidth + "x" + iHeight + "q" + iQuality + "s" + iSeed;
            lock (s_Images)
            {
                byte[] Data;
                if (s_Images.TryGetValue(szKey, out Data))
                    return Data;
                using (Bitmap Image = new Bitmap(iWidth, iHeight, PixelFormat.Format24bppRgb))
                {
                    using (Graphics Canvas = Graphics.FromImage(Image))
                    using (LinearGradientBrush Brush = new LinearGradientBrush(new Rectangle(0, 0, iWidth, iHeight),
                               Color.FromArgb(40 * iSeed % 256, 90, 160), Color.FromArgb(240, 60 * iSeed % 256, 40), 45f))
                    {
                        Canvas.FillRectangle(Brush, 0, 0, iWidth, iHeight);
                        Canvas.FillEllipse(Brushes.White, iWidth / 4, iHeight / 4, iWidth / 2, iHeight / 2);
                        for (int x = 0; x < iWidth; x += 16)
                            Canvas.DrawLine(Pens.Black, x, 0, iWidth - x, iHeight);
                    }
                    Data = SaveJpeg(Image, iQuality);
                }
                s_Images[szKey] = Data;
                return Data;
            }
        }

        private static byte[] SaveJpeg(Image Image, long lQuality)
        {
            ImageCodecInfo Codec = Array.Find(ImageCodecInfo.GetImageEncoders(), x => x.FormatID == ImageFormat.Jpeg.Guid);
            using (EncoderParameters Parameters = new EncoderParameters(1))
            using (MemoryStream Stream = new MemoryStream())
            {
                Parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, lQuality);
                Image.Save(Stream, Codec, Parameters);
                return Stream.ToArray();
            }
        }

        // A short MP3 file: an ID3v2 header, then silent MPEG-1 layer III frames (128 kbit/s,
        // 44.1 kHz, 417 bytes each).
        private static byte[] Mp3(int iSeed)
        {
            byte[] Data = new byte[10 + 8 * 417];
            byte[] Header = { (byte)'I', (byte)'D', (byte)'3', 3, 0, 0, 0, 0, 0, 0 };
            Array.Copy(Header, Data, Header.Length);
            for (int iFrame = 10; iFrame < Data.Length; iFrame += 417)
            {
                Data[iFrame] = 0xFF; Data[iFrame + 1] = 0xFB; Data[iFrame + 2] = 0x90; Data[iFrame + 3] = (byte)(0x40 | iSeed);
            }
            return Data;
        }
    }
}
