using System.Collections;
using CSShell;
using Xunit;

namespace MTPTest.Tests
{
    // The shell's jobs, through TestShell as a module's program joins it.
    public class ShellTests
    {
        static TestResult Pass(TestShell shell, TestCaseInfo test) { return TestResult.Passed; }
        static TestResult Fail(TestShell shell, TestCaseInfo test) { return TestResult.Failed; }

        [Fact]
        public void RunRecordsEachTestCaseResult()
        {
            TestModule module = new TestModule();
            TestCaseInfo pass = new TestCaseInfo("Pass", new TestCase(Pass), "{00000000-0000-0000-0000-000000000001}");
            TestCaseInfo fail = new TestCaseInfo("Fail", new TestCase(Fail), "{00000000-0000-0000-0000-000000000002}");
            module.Add(pass);
            module.Add(fail);
            TestShell shell = new TestShell(module);
            shell.Tests.Add(pass);
            shell.Tests.Add(fail);
            shell.RunTests();
            Assert.Equal(TestResult.Passed, pass.Result);
            Assert.Equal(TestResult.Failed, fail.Result);
        }
    }
}
