using System.Collections;
using System.Text;
using CSShell;

namespace MTPTest.Tests
{
    // A log device that keeps what the shell logs, for the group tests to read back.
    class TextLog : ILogging
    {
        public StringBuilder m_Text = new StringBuilder();
        public string Name { get { return "text"; } }
        public uint MaxLevel { get { return 99; } set { } }
        public void Log(uint Level, string Text, LogStyle Style) { lock (m_Text) m_Text.Append(Text); }
        public void BeforeTest(TestCaseInfo Test) { }
        public void AfterTest(TestCaseInfo Test) { }
        public void AfterChildTests(TestCaseInfo Test) { }
        public void BeforeSuite(IList Tests) { }
        public void AfterSuite(IList Tests) { }
    }
}
