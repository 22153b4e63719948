/*
 * Runs MTP test cases against one media player device. Each public method is an entry point with
 * the signature CSShell.TestShell expects, and each makes one call into a runner:
 * MTPTestObjProperties for object property codes, MTPTestDevProperties for device property codes,
 * MTPTestEvents for event codes and MTPTestOperations for an operation code. Every runner gets the
 * device file name from the field szDevFileName, and the manual event tests also read the field
 * m_bHCTEnable. After the runner returns, a fixed title goes to the shell log, and the int result
 * becomes Passed only when it equals S_OK. None of the methods writes a field, so their order
 * matters only as far as the runners or the device keep state of their own.
 */
using System;

using MTPHelperLib;
using MtpLib;
using CSShell;
using MTPTestMod;


namespace MTPDevices
{
    public partial class CMediaPlayer: CSShell.TestModule
    {
        /// <summary>
        /// Each test method has the signature the shell expects, so the shell can call it as a test
        /// case. The test argument is not read here. The device under test is picked only through
        /// szDevFileName.
        /// </summary>
        public CSShell.TestResult AlbumArtistObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // dwRes keeps the runner's result as a plain int. The check below casts S_OK to int
            // rather than converting dwRes, so every returned value, negative ones included, is
            // compared as a signed 32-bit number.
            int dwRes;
            // The data type passed here must match the property code. RunTestCase receives both,
            // so changing one without the other changes what the test asks of the device.
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_AUDIO_ALBUM_ARTIST, MTP_DATATYPE.DT_STR);
            // The log line is written after RunTestCase returns, so it appears after any output
            // the run produced, not before it.
            Shell.Log("\nMediaPlayer AlbumArtist Object Property\n");
            // Only an exact S_OK counts as a pass. Any other value, including other success-style
            // codes, is reported as Fail.
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Object property test for mood. It follows the same three steps as AlbumArtist: one
        /// RunTestCase call with szDevFileName, one fixed log line, and a Passed result only on an
        /// exact S_OK.
        /// </summary>
        public CSShell.TestResult MoodObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            // Mood is run with the string data type, the same as AlbumArtist.
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_AUDIO_MOOD, MTP_DATATYPE.DT_STR);
            // The title is written whatever RunTestCase returned. dwRes is used only for the score
            // on the next line and is not part of the logged text.
            Shell.Log("\nMediaPlayer Mood Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Object property test for DRM status. Like every test in this class it has no try or
        /// catch. An exception thrown by RunTestCase or by Shell.Log therefore leaves the method
        /// without a TestResult and propagates to whatever invoked the test.
        /// </summary>
        public CSShell.TestResult DRMStatusObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            // DRM status is run with a 32-bit unsigned data type.
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_DRM_STATUS, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer DRMStatus Object Property\n");
            // A conditional expression picks the result, so there are exactly two outcomes: Passed
            // for the single value equal to S_OK, and Failed for every other int.
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Object property test for sub-description. Apart from the property code and the data
        /// type, its body is the same as every other object property test. A change to that shared
        /// pattern has to be repeated in each method by hand.
        /// </summary>
        public CSShell.TestResult SubDescriptionObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            // This object property test is the only one in this class run with the 128-bit
            // unsigned data type.
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_SUB_DESCRIPTION, MTP_DATATYPE.DT_UINT128);
            Shell.Log("\nMediaPlayer SubDescription Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }


        /// <summary>
        /// Object property test for total bit rate. The property code and the data type are both
        /// fixed in the call, and nothing from the test case argument changes them.
        /// </summary>
        public CSShell.TestResult TotalBitRateObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            // Total bit rate is run with a 64-bit unsigned data type. BitrateType, the test after
            // it, uses 32-bit.
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_TOTAL_BITRATE, MTP_DATATYPE.DT_UINT64);
            Shell.Log("\nMediaPlayer TotalBitRate Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Object property test for bitrate type, run with the 32-bit unsigned type. DRMStatus,
        /// SampleRate and ScanType are the other object property tests passed that type.
        /// </summary>
        public CSShell.TestResult BitrateTypeObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            // The runner gets no reference to Shell or test, only the device file name, the
            // property code and the data type.
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_BITRATE_TYPE, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer BitrateType Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Object property test for sample rate. Each test hands szDevFileName to the runner
        /// afresh, and no handle or result is kept in this class between tests.
        /// </summary>
        public CSShell.TestResult SampleRateObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_SAMPLE_RATE, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer SampleRate Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Object property test for the number of channels. It is the only object property test
        /// here passed the 16-bit unsigned type.
        /// </summary>
        public CSShell.TestResult NumberOfChannelsObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_NUMBER_OF_CHANNELS, MTP_DATATYPE.DT_UINT16);
            Shell.Log("\nMediaPlayer NumberOfChannels Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Object property test for audio bit depth, run with the 64-bit unsigned type.
        /// </summary>
        public CSShell.TestResult AudioBitDepthObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_AUDIO_BIT_DEPTH, MTP_DATATYPE.DT_UINT64);
            Shell.Log("\nMediaPlayer AudioBitDepth Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Object property test for scan type, run with the 32-bit unsigned type.
        /// </summary>
        public CSShell.TestResult ScanTypeObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_SCANTYPE, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer ScanType Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// The data type passed is 64-bit unsigned. Scoring uses only the value RunTestCase
        /// returns, not the log text.
        /// </summary>
        public CSShell.TestResult AudioWAVECodecObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_AUDIO_WAVE_CODEC, MTP_DATATYPE.DT_UINT64);
            Shell.Log("\nMediaPlayer MTP_DATATYPE_UINT32 Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Object property test for audio bit rate. Every object property test from AudioWAVECodec
        /// through EncodingQuality passes the 64-bit unsigned type. Each one states it separately,
        /// so changing the type in one test leaves the others as they are.
        /// </summary>
        public CSShell.TestResult AudioBitRateObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_AUDIO_BITRATE, MTP_DATATYPE.DT_UINT64);
            Shell.Log("\nMediaPlayer AudioBitRate Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Object property test for the video FourCC codec, passed the 64-bit unsigned type.
        /// </summary>
        public CSShell.TestResult VideoFourCCCodecObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_VIDEO_FOURCC_CODEC, MTP_DATATYPE.DT_UINT64);
            Shell.Log("\nMediaPlayer VideoFourCCCodec Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Object property test for video bit rate. AudioBitRate, its audio counterpart, uses the
        /// same 64-bit unsigned type.
        /// </summary>
        public CSShell.TestResult VideoBitRateObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_VIDEO_BITRATE, MTP_DATATYPE.DT_UINT64);
            Shell.Log("\nMediaPlayer VideoBitRate Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Frames per thousand seconds is run with a 64-bit unsigned data type.
        /// </summary>
        public CSShell.TestResult FramesPerThousandSecondsObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_FRAMES_PER_THOUSAND_SECONDS, MTP_DATATYPE.DT_UINT64);
            Shell.Log("\nMediaPlayer FramesPerThousandSeconds Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Object property test for key frame distance, run with the 64-bit unsigned type.
        /// </summary>
        public CSShell.TestResult KeyFrameDistanceObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_KEYFRAME_DISTANCE, MTP_DATATYPE.DT_UINT64);
            Shell.Log("\nMediaPlayer KeyFrameDistance Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Object property test for buffer size, run with the 64-bit unsigned type.
        /// </summary>
        public CSShell.TestResult BufferSizeObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_BUFFER_SIZE, MTP_DATATYPE.DT_UINT64);
            Shell.Log("\nMediaPlayer BufferSize Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Object property test for encoding quality, the last object property test in the class.
        /// The device property tests that follow use a different runner and a different code enum.
        /// </summary>
        public CSShell.TestResult EncodingQualityObjProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.OPC_MTP_OBJECT_ENCODING_QUALITY, MTP_DATATYPE.DT_UINT64);
            Shell.Log("\nMediaPlayer EncodingQuality Object Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }




        //////   Device Property methods

        public CSShell.TestResult BatteryLevelProperty(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Battery level is the only test in this class passed an 8-bit unsigned data type.
            int dwRes;
            // Device property tests go through MTPTestDevProperties, not MTPTestObjProperties.
            // Device property codes and object property codes are separate enums, so the two
            // runners are not interchangeable.
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_BATTERY_LEVEL, MTP_DATATYPE.MTP_DATATYPE_UINT8);
            Shell.Log("\nMediaPlayer Battery Level Property\n");
            // The device property tests use the same scoring rule as the object property tests:
            // the runner's result must equal S_OK exactly.
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for burst interval, run with a 32-bit unsigned data type.
        /// </summary>
        public CSShell.TestResult BurstIntervalPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Burst interval and burst number, the next test, pass the same data type and differ
            // only in the device property code.
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_BURST_INTERVAL, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer Burst Interval Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for burst number. BurstIntervalPropertyTest is the matching
        /// interval test.
        /// </summary>
        public CSShell.TestResult BurstNumberPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_BURST_NUMBER, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer Burst Number Property\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for capture delay. Its log title ends with "Property Test", and so
        /// does every device property title after it, which helps when searching the log.
        /// </summary>
        public CSShell.TestResult CaptureDelayPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            // Capture delay is run with a 64-bit unsigned data type, unlike the 32-bit burst
            // properties next to it.
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_CAPTURE_DELAY, MTP_DATATYPE.DT_UINT64);
            Shell.Log("\nMediaPlayer Capture Delay Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Device property test for compression setting, run with the 16-bit unsigned type.
        /// Compression setting, contrast, digital zoom, functional mode and sharpness are the only
        /// device properties here passed that type.
        /// </summary>
        public CSShell.TestResult CompressionSettingPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_COMPRESSION_SETTING, MTP_DATATYPE.DT_UINT16);
            Shell.Log("\nMediaPlayer Compression Setting Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Device property test for contrast, one of the 16-bit unsigned group listed at
        /// CompressionSettingPropertyTest.
        /// </summary>
        public CSShell.TestResult ContrastPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_CONTRAST, MTP_DATATYPE.DT_UINT16);
            Shell.Log("\nMediaPlayer Contrast Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// The date-time device property is run with the string data type, not a numeric one.
        /// </summary>
        public CSShell.TestResult DateTimePropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_DATE_TIME, MTP_DATATYPE.DT_STR);
            Shell.Log("\nMediaPlayer DateTime Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for exposure program mode, run with the 32-bit unsigned type.
        /// </summary>
        public CSShell.TestResult ExposureProgramModePropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_EXPOSURE_PROGRAM_MODE, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer ExposureProgramMode Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for digital zoom, run with the 16-bit unsigned type.
        /// </summary>
        public CSShell.TestResult DigitalZoomPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_DIGITAL_ZOOM, MTP_DATATYPE.DT_UINT16);
            Shell.Log("\nMediaPlayer Digital Zoom Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for effect mode, run with the 32-bit unsigned type.
        /// </summary>
        public CSShell.TestResult EffectModePropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_EFFECT_MODE, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer Effect Mode Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Device property test for exposure compensation. When the runner reports any code other
        /// than S_OK, it returns Failed rather than throwing.
        /// </summary>
        public CSShell.TestResult ExposureCompensationPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            // Exposure compensation is the only device property in this class run with a signed
            // data type.
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_EXPOSURE_COMPENSATION, MTP_DATATYPE.DT_INT32);
            Shell.Log("\nMediaPlayer Exposure Compensation Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for exposure index, run with the 32-bit unsigned type.
        /// </summary>
        public CSShell.TestResult ExposureIndexPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_EXPOSURE_INDEX, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer Exposure Index Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for exposure metering mode, run with the 32-bit unsigned type.
        /// </summary>
        public CSShell.TestResult ExposureMeteringModePropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_EXPOSURE_METERING_MODE, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer Exposure Metering Mode Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for exposure time. Capture delay, exposure time, focal length and
        /// time-lapse interval are the only device properties here passed the 64-bit unsigned type.
        /// </summary>
        public CSShell.TestResult ExposureTimePropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_EXPOSURE_TIME, MTP_DATATYPE.DT_UINT64);
            Shell.Log("\nMediaPlayer Exposure Time Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for the time-lapse number, run with the 32-bit unsigned type.
        /// TimelapseIntervalPropertyTest is the matching interval test and uses the 64-bit type
        /// instead.
        /// </summary>
        public CSShell.TestResult TimelapseNumberPropertTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_TIMELAPSE_NUMBER, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer Time lapse Number Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for flash mode, run with the 32-bit unsigned type.
        /// </summary>
        public CSShell.TestResult FlashModePropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_FLASH_MODE, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer Flash Mode Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for the f-number, run with the 32-bit unsigned type.
        /// </summary>
        public CSShell.TestResult FNumberPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_F_NUMBER, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer FNumber Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Image size is run with the string data type.
        /// </summary>
        public CSShell.TestResult ImageSizePropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_IMAGE_SIZE, MTP_DATATYPE.DT_STR);
            Shell.Log("\nMediaPlayer Image Size Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for focus mode, run with the 32-bit unsigned type.
        /// </summary>
        public CSShell.TestResult FocusModePropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_FOCUS_MODE, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer Focus Mode Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for focal length, run with the 64-bit unsigned type.
        /// </summary>
        public CSShell.TestResult FocalLengthPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_FOCAL_LENGTH, MTP_DATATYPE.DT_UINT64);
            Shell.Log("\nMediaPlayer Focal Length Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for focus distance, run with the 32-bit unsigned type.
        /// </summary>
        public CSShell.TestResult FocusDistancePropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_FOCUS_DISTANCE, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer Focus Distance Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for focus metering mode, run with the 32-bit unsigned type.
        /// </summary>
        public CSShell.TestResult FocusMeteringModePropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_FOCUS_METERING_MODE, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer Focus Metering Mode Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for functional mode, run with the 16-bit unsigned type.
        /// </summary>
        public CSShell.TestResult FunctionalModePropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_FUNCTIONAL_MODE, MTP_DATATYPE.DT_UINT16);
            Shell.Log("\nMediaPlayer Functional Mode Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for the time-lapse interval, run with the 64-bit unsigned type,
        /// unlike the 32-bit time-lapse number test.
        /// </summary>
        public CSShell.TestResult TimelapseIntervalPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_TIMELAPSE_INTERVAL, MTP_DATATYPE.DT_UINT64);
            Shell.Log("\nMediaPlayer Time Lapse Interval Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for still capture mode, run with the 32-bit unsigned type.
        /// </summary>
        public CSShell.TestResult StillCaptureModePropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_STILL_CAPTURE_MODE, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer Still Capture Mode Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for sharpness, run with the 16-bit unsigned type.
        /// </summary>
        public CSShell.TestResult SharpnessPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_SHARPNESS, MTP_DATATYPE.DT_UINT16);
            Shell.Log("\nMediaPlayer Sharpness Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// RGB gain is run with the string data type.
        /// </summary>
        public CSShell.TestResult RGBGainPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_RGB_GAIN, MTP_DATATYPE.DT_STR);
            Shell.Log("\nMediaPlayer RGB Gain Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for white balance, run with the 32-bit unsigned type.
        /// </summary>
        public CSShell.TestResult WhiteBalancePropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_WHITE_BALANCE, MTP_DATATYPE.DT_UINT32);
            Shell.Log("\nMediaPlayer White Balance Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Upload URL is run with the string data type. The other string properties below are
        /// tested the same way.
        /// </summary>
        public CSShell.TestResult UploadURLPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_UPLOAD_URL, MTP_DATATYPE.DT_STR);
            Shell.Log("\nMediaPlayer Upload URL Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Device property test for artist. It passes a device property code to
        /// MTPTestDevProperties. AlbumArtistObjProperty, by contrast, passes an object property
        /// code to MTPTestObjProperties.
        /// </summary>
        public CSShell.TestResult ArtistPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_ARTIST, MTP_DATATYPE.DT_STR);
            Shell.Log("\nMediaPlayer Artist Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        public CSShell.TestResult CopyrightInfoPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_COPYRIGHT_INFO, MTP_DATATYPE.DT_STR);
            Shell.Log("\nMediaPlayer Copyright Info Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Synchronization partner is run with the string data type.
        /// </summary>
        public CSShell.TestResult SynchronizationPartnerPropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_SYNCHRONIZATION_PARTNER, MTP_DATATYPE.DT_STR);
            Shell.Log("\nMediaPlayer Synchronization Partner Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Device friendly name is run with the string data type.
        /// </summary>
        public CSShell.TestResult DeviceFriendlyNamePropertyTest(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.DPC_MTP_DEVICE_FRIENDLY_NAME, MTP_DATATYPE.DT_STR);
            Shell.Log("\nMediaPlayer Device Friendly Name Property Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        //////   Events        
        /////  Automated events

        public CSShell.TestResult StoreFullEventAuto(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Store full is tested only in automated form, and no manual test here uses this event
            // code.
            int dwRes;
            // Automated event tests always pass 0 and false. The manual variants below pass 1 and
            // m_bHCTEnable instead, and that pair is the only difference between the two groups
            // for the same event code.
            dwRes = MTPTestEvents.RunTestCase(szDevFileName, 0, false, MTP_EVENTCODE.EC_MTP_STORE_FULL);
            // Automated event titles end with "Automated Test" and manual ones with "Manual Test",
            // which tells two runs of the same event apart in the log.
            Shell.Log("\nMediaPlayer Store Full Event Automated Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Automated test for the capture-complete event. It uses the same 0 and false arguments as
        /// every other automated event test.
        /// </summary>
        public CSShell.TestResult CaptureCompleteEventAuto(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestEvents.RunTestCase(szDevFileName, 0, false, MTP_EVENTCODE.EC_MTP_CAPTURE_COMPLETE);
            // The capture-complete event has no manual test here.
            Shell.Log("\nMediaPlayer Capture Complete Event Automated Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Automated test for the device-info-changed event. DeviceInfoChagedEventManual below uses
        /// the same event code with the manual arguments.
        /// </summary>
        public CSShell.TestResult DeviceInfoChagedEventAuto(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // This automated run is scored on its own result. It neither depends on nor feeds
            // DeviceInfoChagedEventManual.
            int dwRes;
            dwRes = MTPTestEvents.RunTestCase(szDevFileName, 0, false, MTP_EVENTCODE.EC_MTP_DEVICE_INFO_CHANGED);
            Shell.Log("\nMediaPlayer Device Info Chaged Event Automated Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Automated test for the device-prop-changed event. A manual variant with the same code
        /// follows in the manual group.
        /// </summary>
        public CSShell.TestResult DevicePropChangedEventAuto(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            // The only differences from ObjectAddedEventAuto and the other automated event tests
            // are the event code and the log title.
            dwRes = MTPTestEvents.RunTestCase(szDevFileName, 0, false, MTP_EVENTCODE.EC_MTP_DEVICE_PROP_CHANGED);
            Shell.Log("\nMediaPlayer Device Prop Changed Event Automated Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }
        /// <summary>
        /// Automated test for the object-added event. A manual variant with the same code follows
        /// in the manual group.
        /// </summary>
        public CSShell.TestResult ObjectAddedEventAuto(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestEvents.RunTestCase(szDevFileName, 0, false, MTP_EVENTCODE.EC_MTP_OBJECT_ADDED);
            Shell.Log("\nMediaPlayer Object Added Event Automated Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Automated test for the object-info-changed event. A manual variant with the same code
        /// follows in the manual group.
        /// </summary>
        public CSShell.TestResult ObjectInfoChangedEventAuto(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestEvents.RunTestCase(szDevFileName, 0, false, MTP_EVENTCODE.EC_MTP_OBJECT_INFO_CHANGED);
            Shell.Log("\nMediaPlayer Object Info Changed Event Automated Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Automated test for the storage-info-changed event. It has no manual counterpart in this
        /// class.
        /// </summary>
        public CSShell.TestResult StorageInfoChangedEventAuto(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            // Storage-info-changed is the last automated event test. The manual group starts after
            // it.
            dwRes = MTPTestEvents.RunTestCase(szDevFileName, 0, false, MTP_EVENTCODE.EC_MTP_STORAGE_INFO_CHANGED);
            Shell.Log("\nMediaPlayer Storage Info Changed Event Automated Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }


        //////   Events
        /////  Manual events

        public CSShell.TestResult DeviceInfoChagedEventManual(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // m_bHCTEnable is read at the moment of each call, so a change to that field between
            // tests affects every manual event test that runs afterwards.
            int dwRes;
            // Manual event test. It passes 1 and m_bHCTEnable where the automated variant of the
            // same event passes 0 and false, so its behaviour follows the value of m_bHCTEnable at
            // run time.
            dwRes = MTPTestEvents.RunTestCase(szDevFileName, 1, m_bHCTEnable, MTP_EVENTCODE.EC_MTP_DEVICE_INFO_CHANGED);
            Shell.Log("\nMediaPlayer Device Info Chaged Event Manual Test\n");
            // Manual and automated results for the same event are reported as separate test cases,
            // so one can pass while the other fails.
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Manual device-prop-changed event test. DevicePropChangedEventAuto runs the same event
        /// code with 0 and false.
        /// </summary>
        public CSShell.TestResult DevicePropChangedEventManual(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestEvents.RunTestCase(szDevFileName, 1, m_bHCTEnable, MTP_EVENTCODE.EC_MTP_DEVICE_PROP_CHANGED);
            Shell.Log("\nMediaPlayer Device Prop Changed Event Manual Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// Manual object-added event test, the counterpart of ObjectAddedEventAuto.
        /// </summary>
        public CSShell.TestResult ObjectAddedEventManual(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestEvents.RunTestCase(szDevFileName, 1, m_bHCTEnable, MTP_EVENTCODE.EC_MTP_OBJECT_ADDED);
            Shell.Log("\nMediaPlayer Object Added Event Manual Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// Manual object-info-changed event test, the counterpart of ObjectInfoChangedEventAuto.
        /// </summary>
        public CSShell.TestResult ObjectInfoChangedEventManual(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestEvents.RunTestCase(szDevFileName, 1, m_bHCTEnable, MTP_EVENTCODE.EC_MTP_OBJECT_INFO_CHANGED);
            Shell.Log("\nMediaPlayer Object Info Changed Event Manual Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;

        }

        /// <summary>
        /// The object-removed event is only tested in manual form here, with the 1 and m_bHCTEnable
        /// arguments.
        /// </summary>
        public CSShell.TestResult ObjectRemovedEventManual(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            // Like every manual event test, it reads m_bHCTEnable at call time rather than passing
            // a fixed value.
            dwRes = MTPTestEvents.RunTestCase(szDevFileName, 1, m_bHCTEnable, MTP_EVENTCODE.EC_MTP_OBJECT_REMOVED);
            Shell.Log("\nMediaPlayer Object Removed Event Manual Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// The store-added event is only tested in manual form here.
        /// </summary>
        public CSShell.TestResult StoreAddedEventManual(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestEvents.RunTestCase(szDevFileName, 1, m_bHCTEnable, MTP_EVENTCODE.EC_MTP_STORE_ADDED);
            Shell.Log("\nMediaPlayer Store Added Event Manual Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        /// <summary>
        /// The store-removed event is only tested in manual form here.
        /// </summary>
        public CSShell.TestResult StoreRemovedEventManual(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            int dwRes;
            dwRes = MTPTestEvents.RunTestCase(szDevFileName, 1, m_bHCTEnable, MTP_EVENTCODE.EC_MTP_STORE_REMOVED);
            Shell.Log("\nMediaPlayer Store Removed Event Manual Test\n");
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

        //////   Operations

        public CSShell.TestResult CloseSessionOperation(CSShell.TestShell Shell, CSShell.TestCaseInfo test)
        {
            // Close session is the only operation test in this class and the only caller of
            // MTPTestOperations.
            int dwRes;
            // The operation test passes false, 0 and false ahead of the opcode. Any other
            // operation added later should state its own values for these three arguments rather
            // than copy them blindly.
            dwRes = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.OC_MTP_CLOSE_SESSION);
            Shell.Log("\nMediaPlayer Close Session Operation Test\n");
            // The operation test uses the same exact S_OK rule as the property and event tests.
            return (dwRes == (int)hresultCodes.S_OK) ? CSShell.TestResult.Passed : CSShell.TestResult.Failed;
        }

    }
}
