/*
 * Exercises the helper library's MTP operations against the simulated camera. The class derives
 * from CMTPOperations, so each test calls the helper methods on itself. The constructor points the
 * registry at the stubs and gives the base a TestShell. Each device test starts with OpenCamera,
 * which finds the type-2 device, starts it and begins a session; Dispose ends the session and then
 * MTP after every test. WritableStorage supplies the first read-write storage to tests that create
 * objects. The VerifyThumb tests open no device and read sample files from the resources folder.
 */
using System;
using System.Collections;
using System.IO;
using CSShell;
using MTPHelperLibrary;
using MTPUtils;
using MtpLib;
using Xunit;

namespace MTPTest.Tests
{
    // The helper library's jobs on the simulated camera, through CMTPOperations as the test
    // helpers (CMTPTest*) derive from it. Each test opens the device and a session, and closes them.
    public class HelperLibraryTests : CMTPOperations, IDisposable
    {
        const MTP_RESPONSECODE OK = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;

        public HelperLibraryTests()
        {
            StubRegistry.Use();
            // Shell is the base class's field, and the helper methods log through it, so it is set
            // before any of them run.
            Shell = new TestShell(new TestModule());
        }

        public void Dispose()
        {
            // The session is ended before the device, the reverse of the order OpenCamera opens
            // them.
            EndSession();
            EndMTP();
        }

        // Opens the camera that the registry lists, as CMTPTest finds it.
        void OpenCamera()
        {
            ArrayList llDevices = new ArrayList();
            short shCameras, shPlayers, nDevices = 0;
            new CDeviceEnum().GetDevice(llDevices, out shCameras, out shPlayers, ref nDevices);
            string szFileName = null;
            // If more than one camera is listed, the last one's file name is used.
            foreach (MTPDEVICEDATA Device in llDevices)
                if (2 == Device.lDeviceType)
                    szFileName = Device.szFileName;
            Assert.NotNull(szFileName);
            // The device must start before a session can begin. DEFSESSIONID comes from the base
            // class.
            Assert.True(StartMTPDevice(szFileName));
            Assert.Equal(OK, BeginSession(DEFSESSIONID));
        }

        uint WritableStorage()
        {
            uint[] uStorageIDs;
            Assert.Equal(OK, GetStorageIDs(out uStorageIDs));
            foreach (uint uStorageID in uStorageIDs)
            {
                IMtpStorageInfo Info;
                Assert.Equal(OK, GetStorageInfo(uStorageID, out Info));
                // Returns the first read-write storage in the order the device lists them;
                // read-only storages are passed over.
                if (MTP_STORAGEACCESSCAPABILITY.MTP_STORAGE_READWRITE == Info.GetAccessCapability())
                    return uStorageID;
            }
            throw new Exception("no writable storage");
        }

        [Fact]
        public void EnumeratesStoragesFormatsAndOperations()
        {
            OpenCamera();
            uint[] uStorageIDs;
            Assert.Equal(OK, GetStorageIDs(out uStorageIDs));
            // The simulated camera reports two storages.
            Assert.Equal(2, uStorageIDs.Length);

            MTP_FORMATCODE[] Formats, CaptureFormats;
            Assert.Equal(OK, EnumerateObjectFormats(out Formats));
            Assert.Contains(MTP_FORMATCODE.MTP_FORMATCODE_EXIF, Formats);
            Assert.Equal(OK, GetSupportedCaptureFmts(out CaptureFormats));
            Assert.NotEmpty(CaptureFormats);

            Assert.Equal(OK, IsOperationSupported(MTP_OPCODE.MTP_OPCODE_GETSTORAGEIDS));
            // An op code outside the device's list gives INVALIDPARAMETER rather than OK.
            Assert.Equal(MTP_RESPONSECODE.MTP_RESPONSECODE_INVALIDPARAMETER, IsOperationSupported((MTP_OPCODE)0x1FFF));
        }

        [Fact]
        public void SentObjectReadsBackUnchanged()
        {
            OpenCamera();
            uint uStorageID = WritableStorage();
            IMtpObjectInfo NewInfo;
            byte[] pbSent;
            // NewObject builds both the object info and the bytes to send, under parent 0. The
            // width check shows the info describes a 160-pixel-wide image.
            Assert.Equal(OK, NewObject(uStorageID, 0, MTP_FORMATCODE.MTP_FORMATCODE_EXIF, null, out NewInfo, out pbSent));
            Assert.Equal(160u, NewInfo.GetImagePixWidth());

            uint uResultStorage, uResultParent, uHandle;
            // SendObjectInfo reserves the handle and SendObject then sends the bytes for it, so
            // the two calls keep this order.
            Assert.Equal(OK, SendObjectInfo(uStorageID, 0, NewInfo, out uResultStorage, out uResultParent, out uHandle));
            Assert.Equal(OK, SendObject(pbSent, (uint)pbSent.Length));

            uint uNumObjects;
            uint[] uHandles;
            // The new handle must be among the storage's objects before it is read back.
            Assert.Equal(OK, GetObjectHandles(uStorageID, 0, 0, out uNumObjects, out uHandles, true));
            Assert.Contains(uHandle, uHandles);

            // The buffer is sized to what was sent, so comparing whole arrays shows the object
            // came back byte for byte.
            byte[] pbRead = new byte[pbSent.Length];
            uint uBytesRead;
            Assert.Equal(OK, GetObject(uHandle, ref pbRead, (uint)pbRead.Length, out uBytesRead));
            Assert.Equal(pbSent, pbRead);
        }

        [Fact]
        public void BadHandleGivesDevicesError()
        {
            OpenCamera();
            uint uBadHandle;
            // The helper returns a handle that no object on the writable storage uses. Both object
            // queries must then answer with the invalid-handle response rather than OK.
            Assert.Equal(OK, GetInvalidObjectHandle(WritableStorage(), 0, out uBadHandle));
            IMtpObjectInfo Info;
            Assert.Equal(MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_HANDLE, GetObjectInfo(uBadHandle, out Info));
            uint[] uReferences;
            Assert.Equal(MTP_RESPONSECODE._RESPONSE_INVALID_OBJECT_HANDLE, GetObjectReferences(uBadHandle, out uReferences));
        }

        [Fact]
        public void DevicePropertySetAndReset()
        {
            OpenCamera();
            MTP_DEVICEPROPCODE PropCode;
            // Finds a device property that the device lets the host set.
            Assert.True(GetAPropertyWithSetAttrib(out PropCode));
            object DefValue, CurValue, NewValue = null;
            object[] PropValues;
            Assert.Equal(OK, GetDefaultValue(PropCode, out DefValue));
            Assert.Equal(OK, GetDeviceSupportedPropValues(PropCode, out PropValues));
            // The last supported value that differs from the default is kept, so the set can be
            // seen. NewValue stays null when only the default is supported.
            foreach (object Value in PropValues)
                if (!Value.Equals(DefValue))
                    NewValue = Value;
            Assert.NotNull(NewValue);

            object SetValue = NewValue;
            Assert.Equal(OK, SetDevicePropValue(PropCode, ref SetValue));
            Assert.Equal(OK, GetCurrentValue(PropCode, out CurValue));
            Assert.Equal(NewValue, CurValue);
            // After the reset, the current value must equal the default read earlier.
            Assert.Equal(OK, ResetDevicePropValue(PropCode));
            Assert.Equal(OK, GetCurrentValue(PropCode, out CurValue));
            Assert.Equal(DefValue, CurValue);
        }

        [Fact]
        public void VerifyThumbReadsJpegHeaders()
        {
            byte[] pbJpeg = File.ReadAllBytes("resources/TestFile.jpg");
            THUMBDATA Thumb = new THUMBDATA();
            // A return of 0 means the headers were accepted. The fields are then compared as one
            // array, so a mismatch shows all of them at once.
            Assert.Equal(0, VerifyThumb(pbJpeg, (uint)pbJpeg.Length, 1, ref Thumb));
            Assert.Equal(new short[] { 0, 8, 0, 2, 2, 3, 2, 2, 0 },
                new short[] { Thumb.sEncodingType, Thumb.sBitsPerPixelR, Thumb.sCompressionScheme, Thumb.sACTableCount,
                    Thumb.sDCTableCount, Thumb.sNumColorComponents, Thumb.sColorFormatHorz, Thumb.sColorFormatVert, Thumb.sDensityUnits });
            Assert.Equal(160, Thumb.iWidth);
            Assert.Equal(120, Thumb.iHeight);
            // The pixel aspect ratio follows from the size: 160 / 120 = 4 / 3.
            Assert.Equal(4.0f / 3.0f, Thumb.fPar);
        }

        [Fact]
        public void VerifyThumbReadsUncompressedTiffAndRejectsOtherBytes()
        {
            byte[] pbTiff = File.ReadAllBytes("resources/TestFile.tif");
            THUMBDATA Thumb = new THUMBDATA();
            Assert.Equal(0, VerifyThumb(pbTiff, (uint)pbTiff.Length, 2, ref Thumb));
            Assert.Equal(1, Thumb.sCompressionScheme);
            Assert.Equal(16, Thumb.iWidth);
            Assert.Equal(3, Thumb.sNumColorComponents);

            byte[] pbText = File.ReadAllBytes("resources/TestFile.txt");
            // The text file is rejected under both format arguments used above.
            Assert.NotEqual(0, VerifyThumb(pbText, (uint)pbText.Length, 1, ref Thumb));
            Assert.NotEqual(0, VerifyThumb(pbText, (uint)pbText.Length, 2, ref Thumb));
        }
    }
}
