/*
 * Runs the cellphone module's MTP conformance cases, one public method per case. Each method hands
 * a code to a shared runner along with the device file name held in szDevFileName. Object property
 * cases go to MTPTestObjProperties, device property cases to MTPTestDevProperties, event cases to
 * MTPTestEvents and operation cases to MTPTestOperations. Each method then writes a title to the
 * shell log and turns the runner's integer result into TestResult.Passed or TestResult.Failed. The
 * methods never call one another. Apart from szDevFileName, the only class state they read is
 * m_bHCTEnable, which is used by the manual event cases.
 */
using CSShell;
using System;
using MtpLib;
using MTPTestMod;

namespace MTPDevices
{
    /// <summary>
    /// Test module for Cellphone.
    /// </summary>
    public partial class CCellphone : TestModule
    {
        //==========================
        //---Object Properties------
        //==========================

        public TestResult MoodObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // The expected data type travels with the property code. If the type is changed here,
            // the same property is checked against a different type, so the code and the type must
            // be edited together.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_Mood,
                                                          MTP_DATATYPE.MTP_DATATYPE_Str);
            // The log line is written after RunTestCase returns, whatever the result. The title
            // therefore appears below anything the runner logged during the run, and it appears
            // for failing cases too.
            Shell.Log("\nCellphone Mood Object Property\n");
            // Only a return value of exactly 0 counts as a pass. Any other value, negative or
            // positive, maps to Fail, and the reason for the failure is not passed on to the test
            // runner.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the DRMStatus object property of the device named by szDevFileName against
        /// UINT16.
        /// </summary>
        public TestResult DRMStatusObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // DRMStatus is checked as UINT16, like BitrateType, NumberOfChannels and ScanType.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_DRMStatus,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title begins and ends with a newline, so it stands on its own line apart from
            // any runner output before or after it.
            Shell.Log("\nCellphone DRMStatus Object Property\n");
            // For example, a runner result of -1 and a result of 2 both fall to the else branch.
            // Both are reported as Failed, and the log cannot tell them apart.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks SubDescription against an array of 16-bit values. Any case that copies this one
        /// must keep the A prefix on the data type, or the array check becomes a scalar check.
        /// </summary>
        public TestResult SubDescriptionObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // SubDescription is the only object property checked as an array type (AUINT16) rather
            // than a scalar or a string.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_SubDescription,
                                                          MTP_DATATYPE.MTP_DATATYPE_AUINT16);
            // All object property titles follow the pattern Cellphone, then the property name,
            // then Object Property.
            Shell.Log("\nCellphone SubDescription Object Property\n");
            // The same zero test as every other case in the class, so a change to the pass rule
            // has to be made in each method one by one.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks TotalBitRate, one of the object properties paired with a 32-bit unsigned type.
        /// </summary>
        public TestResult TotalBitRateObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // TotalBitRate is checked as UINT32, the same type used for the audio and video bit
            // rates.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_TotalBitRate,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // The title repeats the property name in the same form as the enum member.
            Shell.Log("\nCellphone TotalBitRate Object Property\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks BitrateType. It is a 16-bit value, even though TotalBitRate, just above, is
        /// checked as 32-bit.
        /// </summary>
        public TestResult BitrateTypeObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // The runner gets the same szDevFileName as every other case, so all cases in the
            // class target the same device.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_BitrateType,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // This title is logged after the runner returns, so it shows up for failed runs as
            // well as passed ones.
            Shell.Log("\nCellphone BitrateType Object Property\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the SampleRate object property as UINT32.
        /// </summary>
        public TestResult SampleRateObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // A sample rate can go past the 16-bit range, and it is paired with UINT32 here,
            // unlike NumberOfChannels.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_SampleRate,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // The title names the property in one word, matching the enum spelling.
            Shell.Log("\nCellphone SampleRate Object Property\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks NumberOfChannels as a 16-bit unsigned value.
        /// </summary>
        public TestResult NumberOfChannelsObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // UINT16 here, so a device that reports this property with any other type gets a
            // nonzero result from the runner.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_NumberOfChannels,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The wording matches the other object property titles.
            Shell.Log("\nCellphone NumberOfChannels Object Property\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the AudioBitDepth object property.
        /// </summary>
        public TestResult AudioBitDepthObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // AudioBitDepth is checked as UINT32, unlike NumberOfChannels, which is checked as
            // UINT16.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_AudioBitDepth,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // The title uses the enum's AudioBitDepth spelling unchanged.
            Shell.Log("\nCellphone AudioBitDepth Object Property\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Checks ScanType, one of the 16-bit object properties.
        /// </summary>
        public TestResult ScanTypeObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // The UINT16 pairing puts ScanType with BitrateType and NumberOfChannels, not with the
            // video properties around it, which are UINT32.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_ScanType,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title follows the Object Property pattern.
            Shell.Log("\nCellphone ScanType Object Property\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Checks AudioWAVECodec as a 32-bit unsigned value.
        /// </summary>
        public TestResult AudioWAVECodecObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // The codec identifier is paired with UINT32, the same as VideoFourCCCodec below.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_AudioWAVECodec,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // The title keeps the WAVE capitals from the enum name.
            Shell.Log("\nCellphone AudioWAVECodec Object Property\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Checks AudioBitRate. Together with VideoBitRate and TotalBitRate, it makes the three
        /// bit-rate properties, and all are checked as UINT32.
        /// </summary>
        public TestResult AudioBitRateObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // The data type matches TotalBitRate, so the audio and total rates are checked against
            // the same width.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_AudioBitRate,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // The title names the audio bit rate property.
            Shell.Log("\nCellphone AudioBitRate Object Property\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Checks the VideoFourCCCodec object property.
        /// </summary>
        public TestResult VideoFourCCCodecObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // UINT32 is paired with the four-character codec code. A four-character code fills
            // exactly four bytes, which is one 32-bit value.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_VideoFourCCCodec,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // The title keeps the FourCC capitals from the enum.
            Shell.Log("\nCellphone VideoFourCCCodec Object Property\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Checks VideoBitRate as UINT32, the same as the audio and total bit rates.
        /// </summary>
        public TestResult VideoBitRateObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // Pass the same type as AudioBitRate. Changing only one of the two would make the rate
            // checks disagree with each other.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_VideoBitRate,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // The title names the video bit rate property.
            Shell.Log("\nCellphone VideoBitRate Object Property\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Checks FramesPerThousandSeconds. A rate of 29.97 frames per second is stored as 29970,
        /// an integer that fits in the UINT32 used here.
        /// </summary>
        public TestResult FramesPerThousandSecondsObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // The value is frames per thousand seconds, checked as UINT32.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_FramesPerThousandSeconds,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // The title spells out the full property name.
            Shell.Log("\nCellphone FramesPerThousandSeconds Object Property\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Checks KeyFrameDistance as a 32-bit unsigned value.
        /// </summary>
        public TestResult KeyFrameDistanceObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // The same UINT32 type as the other video properties in this group.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_KeyFrameDistance,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // The title names the key frame distance property.
            Shell.Log("\nCellphone KeyFrameDistance Object Property\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the BufferSize object property.
        /// </summary>
        public TestResult BufferSizeObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // UINT32 is used here as well. Only Mood, DRMStatus, SubDescription and the 16-bit
            // audio and scan fields use a different type among the object properties.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_BufferSize,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // The title names the buffer size property.
            Shell.Log("\nCellphone BufferSize Object Property\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Checks EncodingQuality, the last object property case before the device property group.
        /// </summary>
        public TestResult EncodingQualityObjProperty(TestShell Shell, TestCaseInfo test)
        {
            // UINT32 again, which ends the run of 32-bit object property checks.
            int iRetVal = MTPTestObjProperties.RunTestCase(szDevFileName, MTP_OBJECTPROPCODE.MTP_OBJECTPROPCODE_EncodingQuality,
                                                          MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // The title names the encoding quality property.
            Shell.Log("\nCellphone EncodingQuality Object Property\n");
            // After this method, cases switch from object properties to device properties and use
            // a different runner.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        //===============================
        //---Device Properties------
        //===============================        
        public TestResult BatteryLevelProperty(TestShell Shell, TestCaseInfo test)
        {
            // Device property cases go through MTPTestDevProperties, not MTPTestObjProperties.
            // They take a device property code in place of an object property code, and the pass
            // rule is the same: a return of 0.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BatteryLevel,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT8);
            // This title, like the two burst titles after it, has no trailing Test word. Later
            // device property titles end in Property Test, so a log search has to allow for both
            // forms.
            Shell.Log("\nCellphone Battery Level Property\n");
            // The result is mapped the same way as for the object property cases.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the BurstInterval device property.
        /// </summary>
        public TestResult BurstIntervalPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // BurstInterval and BurstNumber are both checked as UINT16.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BurstInterval,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title ends in Property, with no Test, as with BatteryLevel.
            Shell.Log("\nCellphone Burst Interval Property\n");
            // A zero from the device property runner gives Passed. Any other value gives Failed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the BurstNumber device property.
        /// </summary>
        public TestResult BurstNumberPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // The same UINT16 pairing as BurstInterval, so both burst settings are checked at the
            // same width.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_BurstNumber,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // This is the last device property title without the Test suffix.
            Shell.Log("\nCellphone Burst Number Property\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks CaptureDelay, one of the four device properties paired with UINT32.
        /// </summary>
        public TestResult CaptureDelayPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // The other UINT32 device properties are ExposureTime, FocalLength and
            // TimelapseInterval.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CaptureDelay,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // From here on, device property titles end in Property Test.
            Shell.Log("\nCellphone Capture Delay Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the CompressionSetting device property.
        /// </summary>
        public TestResult CompressionSettingPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // CompressionSetting is checked as UINT8, like BatteryLevel, Contrast, DigitalZoom and
            // Sharpness.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CompressionSetting,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT8);
            // The title names the compression setting property.
            Shell.Log("\nCellphone Compression Setting Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the Contrast device property as a single unsigned byte.
        /// </summary>
        public TestResult ContrastPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // UINT8 limits the expected value to 0 through 255.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_Contrast,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT8);
            // The title names the contrast property.
            Shell.Log("\nCellphone Contrast Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the DateTime device property.
        /// </summary>
        public TestResult DateTimePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // DateTime is checked as a string, not as a numeric type.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_DateTime,
                                                                    MTP_DATATYPE.MTP_DATATYPE_Str);
            // The title names the date and time property.
            Shell.Log("\nCellphone DateTime Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks ExposureProgramMode as a 16-bit unsigned value.
        /// </summary>
        public TestResult ExposureProgramModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // The UINT16 pairing is shared by the exposure mode, index and metering properties.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_ExposureProgramMode,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // This title keeps the property name in one word, while most nearby titles split it
            // into separate words.
            Shell.Log("\nCellphone ExposureProgramMode Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks DigitalZoom as a single unsigned byte.
        /// </summary>
        public TestResult DigitalZoomPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // This is one of the five device properties paired with UINT8.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_DigitalZoom,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT8);
            // The title names the digital zoom property.
            Shell.Log("\nCellphone Digital Zoom Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the EffectMode device property.
        /// </summary>
        public TestResult EffectModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // EffectMode is a 16-bit unsigned value, the type shared by most of the mode
            // properties in this group.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_EffectMode,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title names the effect mode property.
            Shell.Log("\nCellphone Effect Mode Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks exposure bias compensation as a signed 16-bit value, so the expected data can
        /// hold negative steps.
        /// </summary>
        public TestResult ExposureCompensationPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // This is the only property in the file checked as a signed type (INT16). The code is
            // ExposureBiasCompensation even though the method and log title say Exposure
            // Compensation.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_ExposureBiasCompensation,
                                                                    MTP_DATATYPE.MTP_DATATYPE_INT16);
            // The title reads Exposure Compensation, so a log search for the enum name
            // ExposureBiasCompensation will not find it.
            Shell.Log("\nCellphone Exposure Compensation Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the ExposureIndex device property.
        /// </summary>
        public TestResult ExposureIndexPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // UINT16, like the other exposure properties except ExposureTime and the signed bias
            // compensation.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_ExposureIndex,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title names the exposure index property.
            Shell.Log("\nCellphone Exposure Index Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the ExposureMeteringMode device property.
        /// </summary>
        public TestResult ExposureMeteringModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // A 16-bit unsigned pairing.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_ExposureMeteringMode,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title names the exposure metering mode property.
            Shell.Log("\nCellphone Exposure Metering Mode Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the ExposureTime device property.
        /// </summary>
        public TestResult ExposureTimePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // ExposureTime is checked as UINT32, wider than the other exposure properties, which
            // are UINT16.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_ExposureTime,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // The title names the exposure time property.
            Shell.Log("\nCellphone Exposure Time Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// The method name is spelled PropertTest. The runner may find test cases by method name,
        /// so renaming it could break that lookup.
        /// </summary>
        public TestResult TimelapseNumberPropertTest(TestShell Shell, TestCaseInfo test)
        {
            // Checks TimelapseNumber as a 16-bit unsigned count.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_TimelapseNumber,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title spells it Time lapse, with a lowercase l, while the TimelapseInterval
            // title uses Time Lapse.
            Shell.Log("\nCellphone Time lapse Number Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the FlashMode device property.
        /// </summary>
        public TestResult FlashModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // A 16-bit unsigned pairing.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_FlashMode,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title names the flash mode property.
            Shell.Log("\nCellphone Flash Mode Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the FNumber device property as UINT16.
        /// </summary>
        public TestResult FNumberPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // The f-number is checked as an unsigned integer, not as a fraction, so the device
            // must report it in that form.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_FNumber,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title names the FNumber property.
            Shell.Log("\nCellphone FNumber Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the ImageSize device property.
        /// </summary>
        public TestResult ImageSizePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // ImageSize is checked as a string, not as a pair of numbers.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_ImageSize,
                                                                    MTP_DATATYPE.MTP_DATATYPE_Str);
            // The title names the image size property.
            Shell.Log("\nCellphone Image Size Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the FocusMode device property.
        /// </summary>
        public TestResult FocusModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // UINT16, the same as FocusDistance and FocusMeteringMode.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_FocusMode,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title names the focus mode property.
            Shell.Log("\nCellphone Focus Mode Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the FocalLength device property.
        /// </summary>
        public TestResult FocalLengthPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // FocalLength is checked as UINT32, while FocusDistance is checked as UINT16.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_FocalLength,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // The title names the focal length property.
            Shell.Log("\nCellphone Focal Length Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the FocusDistance device property.
        /// </summary>
        public TestResult FocusDistancePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // The 16-bit width here and the 32-bit width of FocalLength are set on their own, so
            // changing one does not change the other.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_FocusDistance,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title names the focus distance property.
            Shell.Log("\nCellphone Focus Distance Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the FocusMeteringMode device property.
        /// </summary>
        public TestResult FocusMeteringModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // A 16-bit unsigned pairing, the same as ExposureMeteringMode.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_FocusMeteringMode,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title names the focus metering mode property.
            Shell.Log("\nCellphone Focus Metering Mode Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the FunctionalMode device property.
        /// </summary>
        public TestResult FunctionalModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // FunctionalMode is checked as UINT16.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_FunctionalMode,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title names the functional mode property.
            Shell.Log("\nCellphone Functional Mode Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the TimelapseInterval device property.
        /// </summary>
        public TestResult TimelapseIntervalPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // TimelapseInterval is checked as UINT32, while TimelapseNumber is checked as UINT16.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_TimelapseInterval,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT32);
            // Here Lapse is capitalised, unlike the TimelapseNumber title.
            Shell.Log("\nCellphone Time Lapse Interval Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the StillCaptureMode device property.
        /// </summary>
        public TestResult StillCaptureModePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // A 16-bit unsigned pairing.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_StillCaptureMode,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title names the still capture mode property.
            Shell.Log("\nCellphone Still Capture Mode Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks Sharpness, the last of the UINT8 device properties in this group.
        /// </summary>
        public TestResult SharpnessPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // Like Contrast, the expected value fits in one byte.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_Sharpness,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT8);
            // The title names the sharpness property.
            Shell.Log("\nCellphone Sharpness Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the RGBGain device property.
        /// </summary>
        public TestResult RGBGainPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // RGBGain is checked as a string, not as a numeric type.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_RGBGain,
                                                                    MTP_DATATYPE.MTP_DATATYPE_Str);
            // The title splits the name into RGB Gain.
            Shell.Log("\nCellphone RGB Gain Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the WhiteBalance device property.
        /// </summary>
        public TestResult WhiteBalancePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // A 16-bit unsigned pairing.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_WhiteBalance,
                                                                    MTP_DATATYPE.MTP_DATATYPE_UINT16);
            // The title names the white balance property.
            Shell.Log("\nCellphone White Balance Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Checks the UploadURL device property, the first of a run of string device properties
        /// that ends with DeviceFriendlyName.
        /// </summary>
        public TestResult UploadURLPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // UploadURL is checked as a string, like the other text device properties below it.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_UploadURL,
                                                                    MTP_DATATYPE.MTP_DATATYPE_Str);
            // The title names the upload URL property.
            Shell.Log("\nCellphone Upload URL Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        /// <summary>
        /// Checks the Artist device property as a string.
        /// </summary>
        public TestResult ArtistPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // Same runner and type as UploadURL. Only the property code differs.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_Artist,
                                                                    MTP_DATATYPE.MTP_DATATYPE_Str);
            // The title names the artist property.
            Shell.Log("\nCellphone Artist Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        public TestResult CopyrightInfoPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // A string pairing, the same as Artist.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_CopyrightInfo,
                                                                    MTP_DATATYPE.MTP_DATATYPE_Str);
            Shell.Log("\nCellphone Copyright Info Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the SynchronizationPartner device property as a string.
        /// </summary>
        public TestResult SynchronizationPartnerPropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // A string pairing.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_SynchronizationPartner,
                                                                    MTP_DATATYPE.MTP_DATATYPE_Str);
            // The title names the synchronization partner property.
            Shell.Log("\nCellphone Synchronization Partner Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Checks the DeviceFriendlyName device property, the last device property case before the
        /// event group.
        /// </summary>
        public TestResult DeviceFriendlyNamePropertyTest(TestShell Shell, TestCaseInfo test)
        {
            // DeviceFriendlyName is checked as a string.
            int iRetVal = MTPTestDevProperties.RunTestCase(szDevFileName, MTP_DEVICEPROPCODE.MTP_DEVICEPROPCODE_DeviceFriendlyName,
                                                                    MTP_DATATYPE.MTP_DATATYPE_Str);
            // The title names the device friendly name property.
            Shell.Log("\nCellphone Device Friendly Name Property Test\n");
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        //=========================
        //--- AUTOMATED EVENTS ---
        //=========================
        public TestResult StoreFullEventAuto(TestShell Shell, TestCaseInfo test)
        {
            // Automated event cases always pass 0 and false in the second and third arguments.
            // Only the event code changes from case to case, so a new automated event needs
            // nothing more than a new code here.
            int iRetVal = MTPTestEvents.RunTestCase(szDevFileName, 0,
                                                 false, MTP_EVENTCODE.MTP_EVENTCODE_StoreFull);
            // StoreFull appears only as an automated case. It has no manual counterpart in this
            // file.
            Shell.Log("\nCellphone Store Full Event Automated Test\n");
            // As with the property cases, a nonzero event runner result gives Failed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Runs the automated CaptureComplete event case.
        /// </summary>
        public TestResult CaptureCompleteEventAuto(TestShell Shell, TestCaseInfo test)
        {
            // CaptureComplete appears only as an automated case.
            int iRetVal = MTPTestEvents.RunTestCase(szDevFileName, 0,
                                                 false, MTP_EVENTCODE.MTP_EVENTCODE_CaptureComplete);
            // Automated event titles end in Event Automated Test, which sets them apart from the
            // Manual titles for the same event.
            Shell.Log("\nCellphone Capture Complete Event Automated Test\n");
            // A zero result means the runner reported success for this event.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// The method name and log title are spelled Chaged, but the event code is
        /// DeviceInfoChanged. The runner may find test cases by method name, so renaming it could
        /// break that lookup.
        /// </summary>
        public TestResult DeviceInfoChagedEventAuto(TestShell Shell, TestCaseInfo test)
        {
            // Runs the automated DeviceInfoChanged event case.
            int iRetVal = MTPTestEvents.RunTestCase(szDevFileName, 0,
                                                 false, MTP_EVENTCODE.MTP_EVENTCODE_DeviceInfoChanged);
            // The title ends in Automated Test, while the manual twin's title ends in Manual Test.
            Shell.Log("\nCellphone Device Info Chaged Event Automated Test\n");
            // A zero result gives Passed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Runs the automated DevicePropChanged event case. It has a manual twin further down.
        /// </summary>
        public TestResult DevicePropChangedEventAuto(TestShell Shell, TestCaseInfo test)
        {
            // The same 0 and false arguments as the other automated event cases.
            int iRetVal = MTPTestEvents.RunTestCase(szDevFileName, 0,
                                                 false, MTP_EVENTCODE.MTP_EVENTCODE_DevicePropChanged);
            // The title shortens Property to Prop, matching the enum name.
            Shell.Log("\nCellphone Device Prop Changed Event Automated Test\n");
            // Any nonzero result gives Failed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Runs the automated ObjectAdded event case. It has a manual twin further down.
        /// </summary>
        public TestResult ObjectAddedEventAuto(TestShell Shell, TestCaseInfo test)
        {
            // The same fixed arguments. Only the event code changes.
            int iRetVal = MTPTestEvents.RunTestCase(szDevFileName, 0,
                                                 false, MTP_EVENTCODE.MTP_EVENTCODE_ObjectAdded);
            // The title names the object added event.
            Shell.Log("\nCellphone Object Added Event Automated Test\n");
            // A zero result gives Passed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Runs the automated ObjectInfoChanged event case. It has a manual twin further down.
        /// </summary>
        public TestResult ObjectInfoChangedEventAuto(TestShell Shell, TestCaseInfo test)
        {
            // The same fixed arguments. Only the event code changes.
            int iRetVal = MTPTestEvents.RunTestCase(szDevFileName, 0,
                                                 false, MTP_EVENTCODE.MTP_EVENTCODE_ObjectInfoChanged);
            // The title names the object info changed event.
            Shell.Log("\nCellphone Object Info Changed Event Automated Test\n");
            // Any nonzero result gives Failed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Runs the automated StorageInfoChanged event case, the last automated event.
        /// </summary>
        public TestResult StorageInfoChangedEventAuto(TestShell Shell, TestCaseInfo test)
        {
            // StorageInfoChanged appears only as an automated case.
            int iRetVal = MTPTestEvents.RunTestCase(szDevFileName, 0,
                                                 false, MTP_EVENTCODE.MTP_EVENTCODE_StorageInfoChanged);
            // The title names the storage info changed event.
            Shell.Log("\nCellphone Storage Info Changed Event Automated Test\n");
            // The result is mapped the same way as for the other event cases.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        //========================
        //--- MANUAL EVENTS ---
        //========================

        public TestResult DeviceInfoChagedEventManual(TestShell Shell, TestCaseInfo test)
        {
            // Manual event cases pass 1 and m_bHCTEnable where the automated cases pass 0 and
            // false. These two arguments are the only difference between a manual case and its
            // automated twin, so keep them in step across every manual case.
            int iRetVal = MTPTestEvents.RunTestCase(szDevFileName, 1,
                                                 m_bHCTEnable, MTP_EVENTCODE.MTP_EVENTCODE_DeviceInfoChanged);
            // The log title keeps the Chaged spelling, so searches of the logs must use that
            // spelling.
            Shell.Log("\nCellphone Device Info Chaged Event Manual Test\n");
            // A zero result from the manual run gives Passed. Any other value gives Failed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Runs the manual DevicePropChanged event case.
        /// </summary>
        public TestResult DevicePropChangedEventManual(TestShell Shell, TestCaseInfo test)
        {
            // The same 1 and m_bHCTEnable arguments as the other manual cases, with
            // DevicePropChanged as the code.
            int iRetVal = MTPTestEvents.RunTestCase(szDevFileName, 1,
                                                 m_bHCTEnable, MTP_EVENTCODE.MTP_EVENTCODE_DevicePropChanged);
            // The title ends in Manual Test.
            Shell.Log("\nCellphone Device Prop Changed Event Manual Test\n");
            // A zero result gives Passed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Runs the manual ObjectAdded event case.
        /// </summary>
        public TestResult ObjectAddedEventManual(TestShell Shell, TestCaseInfo test)
        {
            // It reads m_bHCTEnable at call time, so the flag's value when the case runs decides
            // what is passed.
            int iRetVal = MTPTestEvents.RunTestCase(szDevFileName, 1,
                                                 m_bHCTEnable, MTP_EVENTCODE.MTP_EVENTCODE_ObjectAdded);
            // The title names the object added manual case.
            Shell.Log("\nCellphone Object Added Event Manual Test\n");
            // Any nonzero result gives Failed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Runs the manual ObjectInfoChanged event case.
        /// </summary>
        public TestResult ObjectInfoChangedEventManual(TestShell Shell, TestCaseInfo test)
        {
            // The same manual arguments, with the ObjectInfoChanged code.
            int iRetVal = MTPTestEvents.RunTestCase(szDevFileName, 1,
                                                 m_bHCTEnable, MTP_EVENTCODE.MTP_EVENTCODE_ObjectInfoChanged);
            // The title names the object info changed manual case.
            Shell.Log("\nCellphone Object Info Changed Event Manual Test\n");
            // A zero result gives Passed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Runs the manual ObjectRemoved event case.
        /// </summary>
        public TestResult ObjectRemovedEventManual(TestShell Shell, TestCaseInfo test)
        {
            // ObjectRemoved appears only as a manual case. It has no automated counterpart in this
            // file.
            int iRetVal = MTPTestEvents.RunTestCase(szDevFileName, 1,
                                                 m_bHCTEnable, MTP_EVENTCODE.MTP_EVENTCODE_ObjectRemoved);
            // The title names the object removed manual case.
            Shell.Log("\nCellphone Object Removed Event Manual Test\n");
            // Any nonzero result gives Failed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Runs the manual StoreAdded event case.
        /// </summary>
        public TestResult StoreAddedEventManual(TestShell Shell, TestCaseInfo test)
        {
            // StoreAdded and StoreRemoved appear only as manual cases.
            int iRetVal = MTPTestEvents.RunTestCase(szDevFileName, 1,
                                                 m_bHCTEnable, MTP_EVENTCODE.MTP_EVENTCODE_StoreAdded);
            // The title names the store added manual case.
            Shell.Log("\nCellphone Store Added Event Manual Test\n");
            // A zero result gives Passed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Runs the manual StoreRemoved event case, the last event case in the class.
        /// </summary>
        public TestResult StoreRemovedEventManual(TestShell Shell, TestCaseInfo test)
        {
            // The same manual arguments as StoreAdded, with the StoreRemoved code.
            int iRetVal = MTPTestEvents.RunTestCase(szDevFileName, 1,
                                                 m_bHCTEnable, MTP_EVENTCODE.MTP_EVENTCODE_StoreRemoved);
            // The title names the store removed manual case.
            Shell.Log("\nCellphone Store Removed Event Manual Test\n");
            // Any nonzero result gives Failed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }

        //=========================
        //---- TEST OPERATION -----
        //=========================

        public TestResult CloseSessionOperation(TestShell Shell, TestCaseInfo test)
        {
            // All three operation cases pass the same false, 0, false arguments. Only the
            // operation code differs, so a new operation case copies these arguments and changes
            // the code alone.
            int iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OPCODE_CloseSession);
            // Operation titles end in Operation Test.
            Shell.Log("\nCellphone Close Session Operation Test\n");
            // A zero result from the operations runner gives Passed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Runs the CopyObject operation case through the operations runner.
        /// </summary>
        public TestResult CopyObjectOperation(TestShell Shell, TestCaseInfo test)
        {
            // This case uses the same arguments as CloseSession, with only the operation code
            // changed.
            int iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OPCODE_CopyObject);
            // The title names the copy object operation.
            Shell.Log("\nCellphone Copy Object Operation Test\n");
            // Any nonzero result gives Failed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }


        /// <summary>
        /// Runs the DeleteObject operation case, the last case in the class.
        /// </summary>
        public TestResult DeleteObjectOperation(TestShell Shell, TestCaseInfo test)
        {
            // This case uses the same arguments as CloseSession, with only the operation code
            // changed.
            int iRetVal = MTPTestOperations.RunTestCase(szDevFileName, false, 0, false, MTP_OPCODE.MTP_OPCODE_DeleteObject);
            // The title names the delete object operation.
            Shell.Log("\nCellphone Delete Object Operation Test\n");
            // A zero result gives Passed. Any other value gives Failed.
            if (iRetVal == 0)
                return TestResult.Passed;
            else
                return TestResult.Failed;
        }
    }
}
