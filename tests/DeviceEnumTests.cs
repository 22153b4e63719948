using System;
using System.Collections;
using System.IO;
using MTPUtils;
using Xunit;

namespace MTPTest.Tests
{
    // Points Mono's registry at stubs/registry, which lists the simulated devices, unless
    // MONO_REGISTRY_PATH is set already. Mono reads the variable at the first registry access of
    // the process, so every test that looks for a device calls this before it.
    public static class StubRegistry
    {
        public static void Use()
        {
            if (null != Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"))
                return;
            string szDir = AppDomain.CurrentDomain.BaseDirectory;
            while (null != szDir && !Directory.Exists(Path.Combine(szDir, "stubs", "registry")))
                szDir = Path.GetDirectoryName(szDir.TrimEnd(Path.DirectorySeparatorChar));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(szDir, "stubs", "registry"));
        }
    }

    // Device enumeration, as CMTPTest finds the connected devices.
    public class DeviceEnumTests
    {
        public DeviceEnumTests()
        {
            StubRegistry.Use();
        }

        [Fact]
        public void GetDeviceFindsEachDeviceWithItsTypeFileAndFriendlyName()
        {
            ArrayList llDevices = new ArrayList();
            short shCameras, shPlayers, nDevices = 0;
            new CDeviceEnum().GetDevice(llDevices, out shCameras, out shPlayers, ref nDevices);

            Assert.Equal(3, nDevices);
            Assert.Equal(1, shCameras);
            Assert.Equal(1, shPlayers);
            string[] szFound = new string[llDevices.Count];
            for (int i = 0; i < llDevices.Count; i++)
            {
                MTPDEVICEDATA Device = (MTPDEVICEDATA)llDevices[i];
                szFound[i] = Device.lDeviceType + " " + Device.szFriendlyName + " " + Device.szFileName;
            }
            Array.Sort(szFound);
            Assert.Equal(new string[] {
                "2 Simulated MTP Camera \\\\?\\usb#vid_0000&pid_0002#sim-camera#{6ac27878-a6fa-4155-ba85-f98f491d4f33}",
                "3 Simulated MTP Media Player \\\\?\\usb#vid_0000&pid_0003#sim-mediaplayer#{6ac27878-a6fa-4155-ba85-f98f491d4f33}",
                "4 Simulated MTP Phone \\\\?\\usb#vid_0000&pid_0004#sim-phone#{6ac27878-a6fa-4155-ba85-f98f491d4f33}" }, szFound);
        }
    }
}
