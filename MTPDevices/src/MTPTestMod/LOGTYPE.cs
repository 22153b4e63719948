// LOGTYPE: the log levels that CMTPTestOperations.AutoNegCaptureAndSendTests.cs hands to Shell.Log(uint, string),
// given as the shell's own LogLevel numbers.
namespace MTPTest
{
    public static class LOGTYPE
    {
        public const uint LOG_WARNING = (uint)CSShell.LogLevel.Warning;
        public const uint LOG_COMMENT = (uint)CSShell.LogLevel.Info;
    }
}
