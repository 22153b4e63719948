/*
 * Drives the program's entry point with command-line switches and checks the text it writes to the
 * shell window's log. Each test starts Main through RunMain, which runs it on its own STA
 * background thread. RunMain polls the open forms every 100 ms for a visible ShellWindow and reads
 * that window's ScreenLog text on the window's own thread. It stops once the expected marker
 * appears, then closes the window and joins the thread. Tests that pass /F first write their XML
 * file to the working directory.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CSShell;
using MTPTestMod;
using Xunit;

namespace MTPTest.Tests
{
    // MTPTest.exe's command line (/E, [/D n] /F file, /? and bad switches), run through
    // CMTPTest.Main as the program starts, with the log read from the shell's window.
    public class CommandLineTests
    {
        public CommandLineTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test. It must
            // run before Main first touches the registry, so that the simulated devices are the
            // ones found.
            StubRegistry.Use();
        }

        // Runs Main on a thread of its own, waits until the shell's log holds szUntil,
        // then closes the window and returns the log.
        static string RunMain(string szUntil, params string[] szArgs)
        {
            Thread mainThread = new Thread(() => CMTPTest.Main(szArgs));
            // Windows Forms needs a single-threaded apartment on the thread that runs the shell
            // window.
            mainThread.SetApartmentState(ApartmentState.STA);
            // As a background thread it does not keep the test process alive on its own.
            mainThread.IsBackground = true;
            mainThread.Start();
            Form shellWindow = null;
            string szLog = "";
            while (!szLog.Contains(szUntil))
            {
                // The window appears some time after Main starts, so the open forms are polled
                // rather than read once.
                Thread.Sleep(100);
                foreach (Form form in Application.OpenForms)
                    if (form is ShellWindow && form.Visible)
                        shellWindow = form;
                // Controls belong to the window's thread, so the text is read through Invoke,
                // which needs the handle to exist first. CRLF becomes LF so the expected strings
                // can use \n.
                if (null != shellWindow && shellWindow.IsHandleCreated)
                    szLog = ((string)shellWindow.Invoke(new Func<string>(() => shellWindow.Controls.Find("ScreenLog", true)[0].Text))).Replace("\r\n", "\n");
            }
            if (null != shellWindow)
                shellWindow.Invoke(new Action(shellWindow.Close));
            mainThread.Join();
            return szLog;
        }

        [Fact]
        public void EListsTheEnumeratedDevices()
        {
            // Waits until the phone's file name has reached the log, then checks each simulated
            // device's entry.
            string szLog = RunMain("sim-phone#", "/E");
            Assert.Contains(" Device\t\t : 0\n Description\t : MTP Device\n FriendlyName\t : Simulated MTP Camera\n Device ID\t : USB\\VID_0000&PID_0002\\SIM-CAMERA\n FileName\t\t : \\\\?\\usb#vid_0000&pid_0002#sim-camera#", szLog);
            Assert.Contains("FriendlyName\t : Simulated MTP Media Player", szLog);
            Assert.Contains("FriendlyName\t : Simulated MTP Phone", szLog);
        }

        [Fact]
        public void FRunsTheFileSectionBySectionOnTheCamera()
        {
            File.WriteAllText("CmdLineTwoSections.xml", "<TESTS><DeviceProperties><NUMBEROFTESTS>1</NUMBEROFTESTS>" +
                "<T>BatteryLevelProperty</T></DeviceProperties><OPERATIONS><NUMBEROFTESTS>2</NUMBEROFTESTS>" +
                "<T>GetDeviceInfoOperation</T><T>GetStorageInfoOperation</T></OPERATIONS></TESTS>");
            // Waits for the last test's result line. The IndexOf check shows the DeviceProperties
            // section ran before OPERATIONS, in file order.
            string szLog = RunMain("GetStorageInfoOperation: ", "/F", "CmdLineTwoSections.xml");

            // No /D is given, so the program reports that it falls back to its default device.
            Assert.Contains("Device is not selected; going with default device", szLog);
            Assert.Contains("DeviceUnderTest: Battery Level Property\n\nBatteryLevelProperty: PASSED", szLog);
            Assert.Contains("GetDeviceInfoOperation: PASSED", szLog);
            Assert.Contains("GetStorageInfoOperation: PASSED", szLog);
            Assert.True(szLog.IndexOf("BatteryLevelProperty: ") < szLog.IndexOf("GetDeviceInfoOperation: "));
        }

        // A section without NUMBEROFTESTS first, or with a count of zero, runs none of its tests,
        // and the sections after it still run.
        [Fact]
        public void FSkipsASectionWithoutOrWithZeroTests()
        {
            File.WriteAllText("CmdLineBadSections.xml", "<TESTS><OPERATIONS><T>GetDeviceInfoOperation</T></OPERATIONS>" +
                "<EVENTS><NUMBEROFTESTS>0</NUMBEROFTESTS><T>ObjectAddedEventAuto</T></EVENTS>" +
                "<DEVICEPROPERTIES><NUMBEROFTESTS>1</NUMBEROFTESTS><T>BatteryLevelProperty</T></DEVICEPROPERTIES></TESTS>");
            // /D 0 picks device number 0 before the file is named. The wait marker is the only
            // test in the one well-formed section.
            string szLog = RunMain("BatteryLevelProperty: ", "/D", "0", "/F", "CmdLineBadSections.xml");

            Assert.Contains("InCorrect format of Property test cases \n\tTag indicating NumberOfTests is not found", szLog);
            Assert.Contains("Number of Property test cases are zero", szLog);
            Assert.DoesNotContain("GetDeviceInfoOperation: ", szLog);
            Assert.DoesNotContain("ObjectAddedEventAuto: ", szLog);
            Assert.Contains("BatteryLevelProperty: PASSED", szLog);
        }

        [Theory]
        [InlineData("/?", "Usage")]
        [InlineData("/X", "Unrecognised switch X")]
        public void HelpOrABadSwitchShowsTheUsage(string szSwitch, string szFirst)
        {
            // /? and an unknown switch both end with the same usage text, whose last example line
            // serves as the wait marker.
            string szLog = RunMain("MTPTestCases.xml \n", szSwitch);
            Assert.Contains(szFirst, szLog);
            Assert.Contains("MTPTest.exe \t[/E]\t[/D] <DeviceNo>\t[/F] <XMLFile>\t[/P]\t[/HCT]", szLog);
            Assert.Contains("    MTPTest.exe   /D 0 /F MTPTestCases.xml /HCT\n", szLog);
        }
    }
}
