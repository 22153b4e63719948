using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using CSShell;
using MTPTestMod;
using MTPUtils;
using Xunit;

namespace MTPTest.Tests
{
    // MTPTest's start, through CMTPTest.Main: the devices that the registry lists are enumerated,
    // AddDevice builds a suite for each and hands it to the shell, and the shell window opens.
    public class MTPTestStartTests
    {
        // Counts the test cases, adding each one's GUID to guids (a profile finds them by GUID).
        static int CountTestCases(TestCaseInfo test, Hashtable guids)
        {
            if (0 == test.Children.Count)
            {
                Assert.False(guids.Contains(test.GUID), test.Name + " repeats " + test.GUID);
                guids[test.GUID] = test;
                return 1;
            }
            int n = 0;
            foreach (TestCaseInfo child in test.Children)
                n += CountTestCases(child, guids);
            return n;
        }

        [Fact]
        public void StartGivesTheShellOneSuitePerDevice()
        {
            StubRegistry.Use();
            ArrayList llDevices = new ArrayList();
            short shCameras, shPlayers, nDevices = 0;
            new CDeviceEnum().GetDevice(llDevices, out shCameras, out shPlayers, ref nDevices);

            Thread program = new Thread(() => CMTPTest.Main(new string[0]));
            program.SetApartmentState(ApartmentState.STA);
            program.IsBackground = true;
            program.Start();
            Form window = null;
            while (null == window)
            {
                Thread.Sleep(100);
                foreach (Form f in Application.OpenForms)
                    if (f is ShellWindow && f.Visible)
                        window = f;
            }
            TestShell shell = ((ITestShellAccess)window).AccessShell;
            IList suites = shell.Module.Tests;
            // Closed as a user closes it: Stop's Application.Exit closes the forms of every thread, and
            // beside the other tests' windows the program's loop at times went on under Mono.
            window.Invoke(new Action(window.Close));
            program.Join();

            // The registry lists a camera (2), a media player (3) and a phone (4).
            Assert.Equal(3, llDevices.Count);
            Assert.Equal(llDevices.Count, suites.Count);
            long lTypes = 0;
            Hashtable guids = new Hashtable();
            for (int i = 0; i < llDevices.Count; i++)
            {
                MTPDEVICEDATA device = (MTPDEVICEDATA)llDevices[i];
                TestCaseInfo suite = (TestCaseInfo)suites[i];
                lTypes |= 1L << (int)device.lDeviceType;
                Assert.Equal(device.szFriendlyName, suite.Name);
                Assert.Equal(2, suite.Children.Count);
                Assert.Equal("Functional Tests", ((TestCaseInfo)suite.Children[0]).Name);
                Assert.Equal("Negative Tests", ((TestCaseInfo)suite.Children[1]).Name);
                Assert.Equal(262, CountTestCases(suite, guids));
            }
            Assert.Equal((1L << 2) | (1L << 3) | (1L << 4), lTypes);
        }
    }
}
