using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CSShell;
using Xunit;

namespace MTPTest.Tests
{
    // The shell's jobs, through TestShell as a module's program joins it.
    public class ShellTests
    {
        static TestResult Pass(TestShell shell, TestCaseInfo test) { return TestResult.Passed; }
        static TestResult Fail(TestShell shell, TestCaseInfo test) { return TestResult.Failed; }
        static TestResult Wait(TestShell shell, TestCaseInfo test) { shell.Sleep(1); return TestResult.Passed; }

        // A test that ignores the abort request until its thread is aborted, as a forced abort ends it.
        static TestResult Hang(TestShell shell, TestCaseInfo test)
        {
            shell.AbortInNewThread();
            try { shell.Sleep(10000); }
            catch (TestException) { Thread.CurrentThread.Abort(); }
            return TestResult.Passed;
        }

        static TestShell ShellWith(params TestCaseInfo[] tests)
        {
            TestModule module = new TestModule();
            TestShell shell = new TestShell(module);
            foreach (TestCaseInfo t in tests)
            {
                module.Add(t);
                shell.Tests.Add(t);
            }
            return shell;
        }

        static TestCaseInfo Test(string name, TestCase function)
        {
            return new TestCaseInfo(name, function, "{" + name + "}");
        }

        [Fact]
        public void RunRecordsEachTestCaseResult()
        {
            TestCaseInfo pass = Test("Pass", new TestCase(Pass));
            TestCaseInfo fail = Test("Fail", new TestCase(Fail));
            TestShell shell = ShellWith(pass, fail);
            shell.RunTests();
            Assert.Equal(TestResult.Passed, pass.Result);
            Assert.Equal(TestResult.Failed, fail.Result);
        }

        [Fact]
        public void RunAfterForcedAbortRuns()
        {
            TestCaseInfo hang = Test("Hang", new TestCase(Hang));
            TestShell shell = ShellWith(hang);
            shell.RunTestsInThread();
            while (shell.RunningTests || shell.AbortingTests) Thread.Sleep(10);
            Assert.Equal(TestResult.AbortAll, hang.Result);

            TestCaseInfo wait = Test("Wait", new TestCase(Wait));
            shell.Tests.Clear();
            shell.Tests.Add(wait);
            shell.RunTests();
            Assert.Equal(TestResult.Passed, wait.Result);
        }

        [Fact]
        public void ProfileKeepsSeedStressAndLogDevices()
        {
            TestCaseInfo parent = Test("Parent", new TestCase(Pass));
            parent.Add(Test("Child", new TestCase(Pass)));
            TestShell shell = ShellWith(parent, Test("Gone", new TestCase(Pass)));
            // The shown seed is the one that a new shell's random order uses.
            Assert.Equal(new Random(shell.RandSeed).Next(), shell.Rand.Next());
            string file = Path.GetTempFileName();
            shell.Quiet = true; // a failed load shows no message box
            shell.Stress = true;
            shell.RandSeed = 1234;
            Helper.InstallLogDevice(shell.LogDevices, new EmptyLogTemplate());
            Assert.True(shell.SaveToFile(file));
            // Two empty elements of one name load as a list, as two full ones do.
            // Tests that the module no longer has are left out, at the top and below it.
            File.WriteAllText(file, File.ReadAllText(file).Replace("</CSSHELL>", "<Note /><Note /></CSSHELL>")
                .Replace("{Child}", "{NoChild}").Replace("{Gone}", "{NoGone}"));
            shell.RandSeed = 99;
            // A culture that writes a decimal comma reads the profile's version as written.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try { Assert.True(shell.LoadFromFile(file)); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            File.Delete(file);
            Assert.Equal("{Parent}", ((TestCaseInfo)Assert.Single(shell.Tests)).GUID);
            Assert.Empty(((TestCaseInfo)shell.Tests[0]).Children);
            Assert.Equal(new Random(1234).Next(), shell.Rand.Next());
            Assert.Contains(shell.LogDevices.Cast<object>(), d => d is EmptyLogTemplate);

            // Run Options, opened and accepted, keeps what was loaded, and keeps the seed and
            // the run count when their boxes hold no number.
            RunOpts opts = new RunOpts();
            ((ITestShellAccess)opts).AccessShell = shell;
            opts.Show();
            opts.Controls.Find("Seed", true)[0].Text = "";
            opts.Controls.Find("RunCount", true)[0].Text = "-1";
            ((Button)opts.Controls.Find("OK", true)[0]).PerformClick();
            opts.Close();
            Assert.True(shell.Stress);
            Assert.Equal(1234, shell.RandSeed);
            Assert.Equal(1u, shell.RunIterations);
        }

        [Fact]
        public void TextLogHoldsTheWholeRun()
        {
            TestShell shell = ShellWith(Test("Pass", new TestCase(Pass)));
            string file = Path.GetTempFileName();
            Helper.InstallLogDevice(shell.LogDevices, new TextFileLog(file));
            shell.RunTests();
            string text = File.ReadAllText(file);
            File.Delete(file);
            Assert.StartsWith("Starting Tests:", text);
            Assert.Contains("PASSED: Pass", text);
        }

        [Fact]
        public void FindSelectsTheNextMatchAndResultLines()
        {
            TestShell shell = ShellWith();
            ShellWindow window = (ShellWindow)shell.GetTestsMenu().GetMainMenu().GetForm();
            RichTextBox log = (RichTextBox)window.Controls[0];
            log.Clear();
            shell.Log("PASSED: a\n  FAILED: b\nfoo foo\n");
            log.Select(0, 0);
            typeof(ShellWindow).GetField("m_FindText", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, "foo");
            window.miFindNext_Click(null, null);
            int first = log.SelectionStart;
            Assert.Equal("foo", log.SelectedText);
            window.miFindNext_Click(null, null);
            Assert.Equal("foo", log.SelectedText);
            Assert.True(log.SelectionStart > first);

            log.Select(0, 0);
            window.miFindNextFail_Click(null, null);
            Assert.Equal("  FAILED: b", log.SelectedText);
            window.miFindNextPass_Click(null, null);
            Assert.Equal("PASSED: a", log.SelectedText);
        }

        // A window that makeWindow creates, run by a thread of its own as a program runs it.
        internal static Form RunWindow(Func<Form> makeWindow)
        {
            Form window = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() => { window = makeWindow(); window.Load += (s, e) => shown.Set(); Application.Run(window); });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            shown.WaitOne();
            return window;
        }

        // The window's log, read by the window's thread, with Mono's line breaks as "\n".
        static string LogText(Form window)
        {
            return ((string)window.Invoke(new Func<string>(() => window.Controls[0].Text))).Replace("\r\n", "\n");
        }

        // Texts logged from a test's thread reach the window in the order they were logged, the
        // closing NUL of a device's string left out.
        [Fact]
        public void WindowLogKeepsTheOrderOfATestThreadsTexts()
        {
            Form window = RunWindow(() => new ShellWindow());
            string expected = "";
            for (int i = 0; i < 200; i++)
            {
                ((ILogging)window).Log(0, "\nline " + i + (0 == i % 50 ? "\0" : ""), (LogStyle)(i % 3));
                expected += "\nline " + i;
                Thread.Sleep(1);
            }
            string text = "";
            while (text.Length < expected.Length)
            {
                Thread.Sleep(100);
                text = LogText(window);
            }
            window.Invoke(new Action(window.Close));
            Assert.Equal(expected, text);
        }

        // Trimming a long log removes its first lines and leaves the user's clipboard as it was.
        [Fact]
        public void WindowTrimsItsLogWithoutTouchingTheClipboard()
        {
            Form window = RunWindow(() => new ShellWindow());
            window.Invoke(new Action(() => Clipboard.SetText("kept")));
            for (int i = 0; i < 1200; i++)
                ((ILogging)window).Log(0, "\nline " + i, LogStyle.Normal);
            string text = "";
            while (!text.EndsWith("line 1199"))
            {
                Thread.Sleep(100);
                text = LogText(window);
            }
            string clip = (string)window.Invoke(new Func<string>(Clipboard.GetText));
            window.Invoke(new Action(window.Close));
            Assert.DoesNotContain("\nline 1\n", text);
            Assert.Equal("kept", clip);
        }

        // A test's thread that logs while the window's thread is busy is held back once the queue is
        // full, and the window's thread, let go with a backlog, answers before it has written it all.
        [Fact]
        public void WindowAnswersWhileATestThreadFloodsTheLog()
        {
            Form window = RunWindow(() => new ShellWindow());
            ManualResetEvent busy = new ManualResetEvent(false), release = new ManualResetEvent(false);
            window.BeginInvoke(new MethodInvoker(delegate { busy.Set(); release.WaitOne(); }));
            busy.WaitOne();
            int logged = 0;
            bool stop = false;
            Thread flood = new Thread(() => { for (; !stop && logged < 20000; logged++) ((ILogging)window).Log(0, "\nline " + logged, LogStyle.Normal); });
            flood.Start();
            while (flood.IsAlive && 0 == (flood.ThreadState & ThreadState.WaitSleepJoin))
                Thread.Sleep(1);
            bool held = flood.IsAlive;
            release.Set();
            bool answered = (bool)window.Invoke(new Func<bool>(() => !window.Controls[0].Text.EndsWith("line " + (logged - 1))));
            stop = true;
            flood.Join();
            window.Invoke(new Action(window.Close));
            Assert.True(held, "the logging thread got through its lines");
            Assert.True(answered, "the window answered after writing the whole backlog");
        }

        static string Names(IList tests)
        {
            string s = "";
            foreach (TestCaseInfo t in tests)
                s += t.Name + (t.Children.Count > 0 ? "(" + Names(t.Children) + ")" : "") + " ";
            return s.Trim();
        }

        [Fact]
        public void SuiteEditorPlacesAndMovesTests()
        {
            TestCaseInfo a = Test("A", new TestCase(Pass));
            a.Params["p"] = "1";
            ArrayList bases = new ArrayList { a, Test("B", new TestCase(Pass)), Test("C", new TestCase(Pass)) };
            ArrayList suite = new ArrayList();
            SuiteEditor editor = new SuiteEditor();
            editor.BaseTests = bases;
            editor.SuiteTests = suite;
            editor.Show();
            TreeView avail = (TreeView)editor.Controls.Find("AvailTests", true)[0];
            TreeView sel = (TreeView)editor.Controls.Find("SelTests", true)[0];
            Action<int, string> click = (i, button) =>
            {
                if (i >= 0) avail.SelectedNode = avail.Nodes[i];
                ((Button)editor.Controls.Find(button, true)[0]).PerformClick();
            };

            click(0, "btnAddAfter");      // A
            click(1, "btnAddBefore");     // B A
            click(2, "btnAddAfter");      // B C A
            click(0, "btnAddAsFirst");    // A B C A
            Assert.Equal("A B C A", Names(suite));
            sel.SelectedNode = sel.Nodes[1];
            click(2, "btnInsertAsFirst"); // A B(C) C A
            sel.SelectedNode = sel.Nodes[2];
            click(-1, "btnMoveInPrevious");
            sel.SelectedNode = sel.Nodes[0];
            click(-1, "btnMoveInNext");
            Assert.Equal("B(A C C) A", Names(suite));
            TestCaseInfo b = (TestCaseInfo)suite[0];
            Assert.Same(b, ((TestCaseInfo)b.Children[0]).Parent);

            // A copy's parameters are its own.
            ((TestCaseInfo)suite[1]).Params["p"] = "2";
            Assert.Equal("1", a.Params["p"]);

            // A count that is not a number keeps the node's count when the selection moves on.
            sel.SelectedNode = sel.Nodes[1];
            ((TextBox)editor.Controls.Find("Iterations", true)[0]).Text = "x";
            sel.SelectedNode = sel.Nodes[0];
            Assert.Equal(1, ((TestCaseInfo)suite[1]).Iterations);
            editor.Close();
        }
    }
}
