using System.Runtime.InteropServices;
using MtpLib;

// The helper library's own small types that its files and the test helpers name: result and
// log codes, constants, and the thumbnail description that VerifyThumb fills.
namespace MTPHelperLibrary
{
    /// <summary>
    /// Header fields of a thumbnail, filled by the native VerifyThumb (MTPUtils) and checked by
    /// ValidateThumb. A field the parser did not find stays -1. It is a class, so it goes to the
    /// native side by reference as a THUMBDATA** and comes back filled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class THUMBDATA
    {
        public short sEncodingType;         // JPEG: 0 Huffman (DCT) coding, 1 arithmetic coding
        public short sCompressionScheme;    // JPEG: 0 sequential, 1 progressive; TIFF: Compression tag
        public short sBitsPerPixelR;        // sample precision of the first component
        public short sACTableCount;         // Huffman AC tables defined
        public short sDCTableCount;         // Huffman DC tables defined
        public short sNumColorComponents;
        public short sColorFormatHorz;      // largest horizontal sampling factor
        public short sColorFormatVert;      // largest vertical sampling factor
        public short sDensityUnits;         // JFIF density units (0: the densities give the pixel shape)
        public short sColorScheme;          // TIFF PhotometricInterpretation
        public int iWidth;
        public int iHeight;
        public float fPar;                  // width over height as shown, scaled by the pixel densities
    }

    public enum HRESULT
    {
        S_OK = 0
    }

    /// <summary>
    /// The codes the operation tests compare with MTP_RESPONSECODE values.
    /// </summary>
    public static class CMTPConstCodes
    {
        public const MTP_RESPONSECODE MTP_RESPONSE_OK = MTP_RESPONSECODE.MTP_RESPONSE_OK;
        public const MTP_RESPONSECODE MTP_RESPONSE_PARAMETER_NOT_SUPPORTED = MTP_RESPONSECODE.MTP_RESPONSE_PARAMETER_NOT_SUPPORTED;
        public const MTP_RESPONSECODE MTP_RESPONSE_OPERATION_NOT_SUPPORTED = MTP_RESPONSECODE.MTP_RESPONSE_OPERATION_NOT_SUPPORTED;
    }

    public static class CMTPConstants
    {
        public const MTP_OPCODE MTP_OPCODE_GETOBJPROPSSUPPORTED = MTP_OPCODE.GetObjectPropsSupported;
    }

    /// <summary>
    /// Log levels of the negative tests, passed to Shell.Log.
    /// </summary>
    public static class LogCategory
    {
        public const uint AutoNegTest = 0;
    }

    /// <summary>
    /// Negative test modes, the nMode values of RunTestCase.
    /// </summary>
    public enum Mode
    {
        Auto = 0,
        Manual = 1,
        StoreFull = 2
    }

    // Targets of the type aliases in CCamera.cs.
    public class MTPWPDEvents { }
    public class MTPWPDOperations { }
    public class MTPWPDScenarios { }
    public class MTPWPDDevProps { }
    public class MTPWPDObjProps { }
    public class MTPWPDTestEvents { }
    public class MTPWPDTestOperations { }
    public class MTPWPDPerformances { }
    public class MTPWPDTestScenarios { }
    public class MTPWPDTestTransportSpecific { }
    public class MTPWPDTestMiscellaneous { }
}

namespace MTPHelperLib
{
    public enum hresultCodes
    {
        S_OK = 0
    }
}
