/*
 * Stand-in for MTPUSBUtils.dll, the native helper that reads the USB bus information of a
 * connected MTP device (DllImport "MTPUSBUtils.dll" in CMTPTestTransportSpecific.cs). Built
 * with the machine's cc as libMTPUSBUtils.so, the name under which Mono finds that import.
 * It knows the buses of the simulated devices that stubs/registry lists, by friendly name,
 * and fails for any other device.
 */
#include <string.h>

#define ERROR_DEV_NOT_EXIST 55

typedef struct
{
    const char *szFriendlyName;
    unsigned int uUsbVer;       /* bcdUSB: 0x200 is USB 2.0, 0x110 USB 1.1 */
    unsigned int uDevSpeed;     /* 1 low speed, 2 full speed, 3 high speed */
} SIMUSBDEVICE;

static const SIMUSBDEVICE s_UsbDevices[] =
{
    { "Simulated MTP Camera", 0x200, 3 },
    { "Simulated MTP Media Player", 0x200, 3 },
    { "Simulated MTP Phone", 0x110, 2 },
};

/* Returns 0 and the device's USB version and speed, or an error code for a device that is
 * not connected. */
unsigned int GetUsbVerAndMTPDeviceSpeed(const char *szDeviceFriendlyName, unsigned int *puUSBVer, unsigned int *puDevSpeed)
{
    size_t i;

    if (NULL == szDeviceFriendlyName || NULL == puUSBVer || NULL == puDevSpeed)
        return ERROR_DEV_NOT_EXIST;
    for (i = 0; i < sizeof(s_UsbDevices) / sizeof(s_UsbDevices[0]); i++)
    {
        if (0 == strcmp(szDeviceFriendlyName, s_UsbDevices[i].szFriendlyName))
        {
            *puUSBVer = s_UsbDevices[i].uUsbVer;
            *puDevSpeed = s_UsbDevices[i].uDevSpeed;
            return 0;
        }
    }
    return ERROR_DEV_NOT_EXIST;
}
