/*
 * Runs one MTP check per public method against the device named by the shared szDevFileName field,
 * and hands each check to one of three runners: MTPTestObjProperties for object-property codes,
 * MTPTestDevProperties for device-property codes, and MTPTestEvents for event codes. Property
 * checks pass a code and a data type. Event checks pass an integer mode, a flag and an event code.
 * Every method then writes a label to the shell log and maps the runner's integer result to a
 * TestResult, where zero alone means Passed. The label is written only after the runner returns,
 * so a runner that throws leaves no label and no result for that case. The methods read
 * szDevFileName and m_bHCTEnable but never assign them.
 */
using System;
using CSShell;

namespace MTPDevices
{
    public partial class CCamera:TestModule
    {
        /// <summary>
        /// Object-property check for AlbumName that passes MTP_DATATYPE_STR as the data type
        /// argument; the same run, log and map sequence repeats in every method below, with only
        /// the runner, code and type changing.
        /// </summary>
        public TestResult AlbumNameObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // The run comes first and its integer result is kept in ret; szDevFileName is passed
            // exactly as it stands, so it has to name the device before any test method is
            // invoked.
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_AlbumName, MtpLib.MTP_DATATYPE.MTP_DATATYPE_STR);
            // The label is logged after the run rather than before, so if RunTestCase throws, the
            // exception leaves this method before anything is written for the case.
            Shell.Log("\nDeviceUnderTest: AlbumName Object Property\n");
            // Zero is the only passing value: a ret of 1, -1 or any other non-zero number all fall
            // through to Failed, so the runner's specific error code is not kept in the
            // TestResult.
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// AlbumArtist also passes MTP_DATATYPE_STR, the same type as AlbumName; only the
        /// object-property code differs between the two methods.
        /// </summary>
        public TestResult AlbumArtistObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_AlbumArtist, MtpLib.MTP_DATATYPE.MTP_DATATYPE_STR);
            Shell.Log("\nDeviceUnderTest: AlbumArtist Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Mood is checked as a string (MTP_DATATYPE_STR), following the same pattern as the album
        /// checks above it.
        /// </summary>
        public TestResult MoodObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_Mood, MtpLib.MTP_DATATYPE.MTP_DATATYPE_STR);
            Shell.Log("\nDeviceUnderTest: Mood Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// DRMStatus passes MTP_DATATYPE_UINT16, the first object property in this file that is
        /// checked as something other than a string.
        /// </summary>
        public TestResult DRMStatusObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_DRMStatus, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: DRMStatus Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// SubDescription is the only check in this file that passes an array type,
        /// MTP_DATATYPE_AUINT16, instead of a scalar or string type.
        /// </summary>
        public TestResult SubDescriptionObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_SubDescription, MtpLib.MTP_DATATYPE.MTP_DATATYPE_AUINT16);
            Shell.Log("\nDeviceUnderTest: SubDescription Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// TotalBitRate passes MTP_DATATYPE_UINT32; pass or fail still depends only on whether the
        /// runner returns zero.
        /// </summary>
        public TestResult TotalBitRateObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_TotalBitRate, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: TotalBitRate Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// BitrateType passes MTP_DATATYPE_UINT16, a narrower type than the UINT32 that
        /// TotalBitRate passes just above, so these neighbouring checks cannot share a type
        /// argument.
        /// </summary>
        public TestResult BitrateTypeObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_BitrateType, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: BitrateType Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// SampleRate passes MTP_DATATYPE_UINT32 together with the SampleRate object-property code.
        /// </summary>
        public TestResult SampleRateObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_SampleRate, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: SampleRate Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// NumberOfChannels passes MTP_DATATYPE_UINT16, unlike the UINT32 used for SampleRate and
        /// AudioBitDepth on either side of it.
        /// </summary>
        public TestResult NumberOfChannelsObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_NumberOfChannels, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: NumberOfChannels Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// AudioBitDepth passes MTP_DATATYPE_UINT32 as its data type argument.
        /// </summary>
        public TestResult AudioBitDepthObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_AudioBitDepth, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: AudioBitDepth Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// ScanType passes MTP_DATATYPE_UINT16 together with its object-property code.
        /// </summary>
        public TestResult ScanTypeObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_ScanType, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: ScanType Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// AudioWAVECodec passes MTP_DATATYPE_UINT32 as its data type argument.
        /// </summary>
        public TestResult AudioWAVECodecObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_AudioWAVECodec, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: MTP_DATATYPE_UINT32 Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// AudioBitRate passes MTP_DATATYPE_UINT32, the same type as TotalBitRate and VideoBitRate.
        /// </summary>
        public TestResult AudioBitRateObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_AudioBitRate, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: AudioBitRate Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// VideoFourCCCodec passes MTP_DATATYPE_UINT32, and so do all the other video
        /// object-property checks that follow.
        /// </summary>
        public TestResult VideoFourCCCodecObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_VideoFourCCCodec, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: VideoFourCCCodec Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// VideoBitRate passes MTP_DATATYPE_UINT32 with its object-property code.
        /// </summary>
        public TestResult VideoBitRateObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_VideoBitRate, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: VideoBitRate Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// FramesPerThousandSeconds passes MTP_DATATYPE_UINT32 as its data type argument.
        /// </summary>
        public TestResult FramesPerThousandSecondsObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_FramesPerThousandSeconds, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: FramesPerThousandSeconds Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// KeyFrameDistance passes MTP_DATATYPE_UINT32 as its data type argument.
        /// </summary>
        public TestResult KeyFrameDistanceObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_KeyFrameDistance, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: KeyFrameDistance Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// BufferSize passes MTP_DATATYPE_UINT32 as its data type argument.
        /// </summary>
        public TestResult BufferSizeObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_BufferSize, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: BufferSize Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// EncodingQuality passes MTP_DATATYPE_UINT32 and is the last object-property check; the
        /// methods after it use MTPTestDevProperties and MTP_DEVICEPROPCODE members.
        /// </summary>
        public TestResult EncodingQualityObjProperty(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestObjProperties.RunTestCase(szDevFileName, MtpLib.MTP_OBJECTPROPCODE.MTP_OBJECTPROP_EncodingQuality, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: EncodingQuality Object Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// First device-property check. The argument shape stays the same (device file name, code,
        /// data type), but the code comes from MTP_DEVICEPROPCODE and the runner is
        /// MTPTestDevProperties; this one passes MTP_DATATYPE_UINT8.
        /// </summary>
        public TestResult BatteryLevelProperty(TestShell Shell, TestCaseInfo test)
        {
            // Switching the runner alone would not be enough to move a check between groups: the
            // code argument also comes from a different enum (MTP_DEVICEPROPCODE rather than
            // MTP_OBJECTPROPCODE).
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_TheBatteryLevelMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT8);
            Shell.Log("\nDeviceUnderTest: Battery Level Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// BurstInterval passes MTP_DATATYPE_UINT16 with its device-property code.
        /// </summary>
        public TestResult BurstIntervalPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_BurstIntervalMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: Burst Interval Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// BurstNumber passes MTP_DATATYPE_UINT16, the same type as BurstInterval.
        /// </summary>
        public TestResult BurstNumberPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_BurstNumberMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: Burst Number Property\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// CaptureDelay passes MTP_DATATYPE_UINT32 as its data type argument.
        /// </summary>
        public TestResult CaptureDelayPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_CaptureDelayMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: Capture Delay Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// CompressionSetting passes MTP_DATATYPE_UINT8, one of the few single-byte types in this
        /// file.
        /// </summary>
        public TestResult CompressionSettingPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_CompressionSettingMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT8);
            Shell.Log("\nDeviceUnderTest: Compression Setting Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Contrast passes MTP_DATATYPE_UINT8, the same type as CompressionSetting and Sharpness.
        /// </summary>
        public TestResult ContrastPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_ContrastMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT8);
            Shell.Log("\nDeviceUnderTest: Contrast Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// DateTime is checked as a string (MTP_DATATYPE_STR) rather than as a numeric type.
        /// </summary>
        public TestResult DateTimePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_DateTimeMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_STR);
            Shell.Log("\nDeviceUnderTest: DateTime Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// ExposureProgramMode passes MTP_DATATYPE_UINT16 with its device-property code.
        /// </summary>
        public TestResult ExposureProgramModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_ExposureProgramModeMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: ExposureProgramMode Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// DigitalZoom passes MTP_DATATYPE_UINT8 as its data type argument.
        /// </summary>
        public TestResult DigitalZoomPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_DigitalZoomMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT8);
            Shell.Log("\nDeviceUnderTest: Digital Zoom Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// EffectMode passes MTP_DATATYPE_UINT16 as its data type argument.
        /// </summary>
        public TestResult EffectModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_EffectModeMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: Effect Mode Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// ExposureCompensation passes MTP_DATATYPE_INT16, the only signed type used anywhere in
        /// this file.
        /// </summary>
        public TestResult ExposureCompensationPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_ExposureCompensationMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_INT16);
            Shell.Log("\nDeviceUnderTest: Exposure Compensation Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// ExposureIndex passes MTP_DATATYPE_UINT16 as its data type argument.
        /// </summary>
        public TestResult ExposureIndexPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_ExposureIndexMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: Exposure Index Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// ExposureMeteringMode passes MTP_DATATYPE_UINT16 as its data type argument.
        /// </summary>
        public TestResult ExposureMeteringModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_ExposureMeteringModeMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: Exposure Metering Mode Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// ExposureTime passes MTP_DATATYPE_UINT32 as its data type argument.
        /// </summary>
        public TestResult ExposureTimePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_ExposureTimeMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: Exposure Time Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        
        /// <summary>
        /// TimelapseNumber passes MTP_DATATYPE_UINT16, while the related TimelapseInterval check
        /// further down passes UINT32.
        /// </summary>
        public TestResult TimelapseNumberPropertTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_TimelapseNumberMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: Time lapse Number Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// FlashMode passes MTP_DATATYPE_UINT16 as its data type argument.
        /// </summary>
        public TestResult FlashModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_FlashModeMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: Flash Mode Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// FNumber passes MTP_DATATYPE_UINT16 as its data type argument.
        /// </summary>
        public TestResult FNumberPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_FNumberMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: FNumber Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// ImageSize is checked as a string (MTP_DATATYPE_STR) rather than as a pair of numbers.
        /// </summary>
        public TestResult ImageSizePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_ImageSizeMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_STR);
            Shell.Log("\nDeviceUnderTest: Image Size Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// FocusMode passes MTP_DATATYPE_UINT16 as its data type argument.
        /// </summary>
        public TestResult FocusModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_FocusModeMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: Focus Mode Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// FocalLength passes MTP_DATATYPE_UINT32, wider than the UINT16 that FocusDistance passes
        /// just below.
        /// </summary>
        public TestResult FocalLengthPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_FocalLengthMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: Focal Length Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
        /// <summary>
        /// FocusDistance passes MTP_DATATYPE_UINT16 as its data type argument.
        /// </summary>
        public TestResult FocusDistancePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_FocusDistanceMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: Focus Distance Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// FocusMeteringMode passes MTP_DATATYPE_UINT16 as its data type argument.
        /// </summary>
        public TestResult FocusMeteringModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_FocusMeteringModeMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: Focus Metering Mode Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// FunctionalMode passes MTP_DATATYPE_UINT16 as its data type argument.
        /// </summary>
        public TestResult FunctionalModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_FunctionalModeMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: Functional Mode Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// TimelapseInterval passes MTP_DATATYPE_UINT32 with its device-property code.
        /// </summary>
        public TestResult TimelapseIntervalPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_TimelapseIntervalMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT32);
            Shell.Log("\nDeviceUnderTest: Time Lapse Interval Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// StillCaptureMode passes MTP_DATATYPE_UINT16 as its data type argument.
        /// </summary>
        public TestResult StillCaptureModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_StillCaptureModeMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: Still Capture Mode Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Sharpness passes MTP_DATATYPE_UINT8 as its data type argument.
        /// </summary>
        public TestResult SharpnessPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_SharpnessMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT8);
            Shell.Log("\nDeviceUnderTest: Sharpness Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// RGBGain is checked as a string (MTP_DATATYPE_STR), not as a numeric or array type.
        /// </summary>
        public TestResult RGBGainPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_RGBGainMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_STR);
            Shell.Log("\nDeviceUnderTest: RGB Gain Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// WhiteBalance passes MTP_DATATYPE_UINT16 as its data type argument.
        /// </summary>
        public TestResult WhiteBalancePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_WhiteBalanceMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_UINT16);
            Shell.Log("\nDeviceUnderTest: White Balance Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Upload URL check that passes the UploadUrlMSFT code with MTP_DATATYPE_STR.
        /// </summary>
        public TestResult UploadURLPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_UploadUrlMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_STR);
            Shell.Log("\nDeviceUnderTest: Upload URL Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Artist device property passes MTP_DATATYPE_STR; it uses a device-property code, separate
        /// from the AlbumArtist object-property check above.
        /// </summary>
        public TestResult ArtistPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_ArtistMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_STR);
            Shell.Log("\nDeviceUnderTest: Artist Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        public TestResult CopyrightInfoPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_CopyrightInfoMSFT, MtpLib.MTP_DATATYPE.MTP_DATATYPE_STR);
            Shell.Log("\nDeviceUnderTest: Copyright Info Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// SynchronizationPartner passes MTP_DATATYPE_STR; its code is the WMDRAPI-suffixed member,
        /// unlike the MSFT-suffixed codes above.
        /// </summary>
        public TestResult SynchronizationPartnerPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_SynchronizationPartnerWMDRAPI, MtpLib.MTP_DATATYPE.MTP_DATATYPE_STR);
            Shell.Log("\nDeviceUnderTest: Synchronization Partner Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// DeviceFriendlyName passes MTP_DATATYPE_STR with the WMDRAPI-suffixed code and is the
        /// last device-property check.
        /// </summary>
        public TestResult DeviceFriendlyNamePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestDevProperties.RunTestCase(szDevFileName, MtpLib.MTP_DEVICEPROPCODE.MTP_DEVICEPROP_DeviceFriendlyNameWMDRAPI, MtpLib.MTP_DATATYPE.MTP_DATATYPE_STR);
            Shell.Log("\nDeviceUnderTest: Device Friendly Name Property Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
     
        /// <summary>
        /// First event check. MTPTestEvents takes no data type; instead it receives an integer and
        /// a boolean before the event code. All the Auto methods pass 0 and false.
        /// </summary>
        public TestResult StoreFullEventAuto(TestShell Shell, TestCaseInfo test)
        {
            //Store Full Event Automated Test
            int ret = MTPTestEvents.RunTestCase(szDevFileName, 0, false,MtpLib.MTP_EVENTCODE.MTP_EVENT_StoreFull);
            // As in the property checks, the label is written only after the event run has
            // returned.
            Shell.Log("\nDeviceUnderTest: Store Full Event Automated Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// CaptureComplete is checked only in the automated form here (0, false); it has no Manual
        /// counterpart in this file.
        /// </summary>
        public TestResult CaptureCompleteEventAuto(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestEvents.RunTestCase(szDevFileName, 0,false, MtpLib.MTP_EVENTCODE.MTP_EVENT_CaptureComplete);
            Shell.Log("\nDeviceUnderTest: Capture Complete Event Automated Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Automated DeviceInfoChanged check, passing 0 and false; a Manual version with the same
        /// event code appears further down.
        /// </summary>
        public TestResult DeviceInfoChagedEventAuto(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestEvents.RunTestCase(szDevFileName, 0,false, MtpLib.MTP_EVENTCODE.MTP_EVENT_DeviceInfoChanged);
            Shell.Log("\nDeviceUnderTest: Device Info Chaged Event Automated Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Automated DevicePropChanged check, passing 0 and false; it is paired with
        /// DevicePropChangedEventManual below.
        /// </summary>
        public TestResult DevicePropChangedEventAuto(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestEvents.RunTestCase(szDevFileName, 0,false, MtpLib.MTP_EVENTCODE.MTP_EVENT_DevicePropChanged);
            Shell.Log("\nDeviceUnderTest: Device Prop Changed Event Automated Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Automated ObjectAdded check, passing 0 and false; it is paired with
        /// ObjectAddedEventManual below.
        /// </summary>
        public TestResult ObjectAddedEventAuto(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestEvents.RunTestCase(szDevFileName, 0,false, MtpLib.MTP_EVENTCODE.MTP_EVENT_ObjectAdded);
            Shell.Log("\nDeviceUnderTest: Object Added Event Automated Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Automated ObjectInfoChanged check, passing 0 and false; it is paired with
        /// ObjectInfoChangedEventManual below.
        /// </summary>
        public TestResult ObjectInfoChangedEventAuto(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestEvents.RunTestCase(szDevFileName, 0,false, MtpLib.MTP_EVENTCODE.MTP_EVENT_ObjectInfoChanged);
            Shell.Log("\nDeviceUnderTest: Object Info Changed Event Automated Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// StorageInfoChanged is the last automated event and has no Manual counterpart; StoreFull
        /// is the other automated event without one.
        /// </summary>
        public TestResult StorageInfoChangedEventAuto(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestEvents.RunTestCase(szDevFileName, 0,false, MtpLib.MTP_EVENTCODE.MTP_EVENT_StorageInfoChanged);
            Shell.Log("\nDeviceUnderTest: Storage Info Changed Event Automated Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// First Manual event check. It passes 1 instead of 0, and the m_bHCTEnable field instead
        /// of a literal false, so the flag's value when the method runs decides what the runner
        /// receives.
        /// </summary>
        public TestResult DeviceInfoChagedEventManual(TestShell Shell, TestCaseInfo test)
        {
            // Every Manual method shares this same argument pair (1, m_bHCTEnable); only the event
            // code changes between them.
            int ret = MTPTestEvents.RunTestCase(szDevFileName, 1, m_bHCTEnable, MtpLib.MTP_EVENTCODE.MTP_EVENT_DeviceInfoChanged);
            Shell.Log("\nDeviceUnderTest: Device Info Chaged Event Manual Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Manual DevicePropChanged check, passing 1 and m_bHCTEnable with the same event code as
        /// its Auto counterpart.
        /// </summary>
        public TestResult DevicePropChangedEventManual(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestEvents.RunTestCase(szDevFileName, 1, m_bHCTEnable, MtpLib.MTP_EVENTCODE.MTP_EVENT_DevicePropChanged);
            Shell.Log("\nDeviceUnderTest: Device Prop Changed Event Manual Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Manual ObjectAdded check, passing 1 and m_bHCTEnable with the same event code as its
        /// Auto counterpart.
        /// </summary>
        public TestResult ObjectAddedEventManual(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestEvents.RunTestCase(szDevFileName, 1, m_bHCTEnable, MtpLib.MTP_EVENTCODE.MTP_EVENT_ObjectAdded);
            Shell.Log("\nDeviceUnderTest: Object Added Event Manual Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Manual ObjectInfoChanged check, passing 1 and m_bHCTEnable with the same event code as
        /// its Auto counterpart.
        /// </summary>
        public TestResult ObjectInfoChangedEventManual(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestEvents.RunTestCase(szDevFileName, 1, m_bHCTEnable, MtpLib.MTP_EVENTCODE.MTP_EVENT_ObjectInfoChanged);
            Shell.Log("\nDeviceUnderTest: Object Info Changed Event Manual Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// ObjectRemoved is checked only in the Manual form; no Auto method passes
        /// MTP_EVENT_ObjectRemoved.
        /// </summary>
        public TestResult ObjectRemovedEventManual(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestEvents.RunTestCase(szDevFileName, 1, m_bHCTEnable, MtpLib.MTP_EVENTCODE.MTP_EVENT_ObjectRemoved);
            Shell.Log("\nDeviceUnderTest: Object Removed Event Manual Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// StoreAdded is also checked only in the Manual form. Like every method here, it returns
        /// Passed only when the runner returns exactly zero.
        /// </summary>
        public TestResult StoreAddedEventManual(TestShell Shell, TestCaseInfo test)
        {
            int ret = MTPTestEvents.RunTestCase(szDevFileName, 1, m_bHCTEnable, MtpLib.MTP_EVENTCODE.MTP_EVENT_StoreAdded);
            Shell.Log("\nDeviceUnderTest: Store Added Event Manual Test\n");
            if (ret == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

}
}
