/*
 * Builds the simulated devices' test suites outside the program and runs single cases from them
 * against a shell. Device enumerates the registry's devices and returns the first one whose type
 * matches. Camera, and Suite for the other types, construct the device object, initialize it by
 * friendly name and set its file and friendly names before handing back its suite tree. Run walks
 * that tree by child names and calls the chosen case's delegate with the shell. TextLog gathers
 * every logged text into one StringBuilder.
 */
using System;
using System.Collections;
using System.Text;
using CSShell;
using MTPDevices;
using MTPUtils;
using Xunit;

namespace MTPTest.Tests
{
    // A log device that keeps what the shell logs, for the group tests to read back.
    class TextLog : ILogging
    {
        public StringBuilder m_Text = new StringBuilder();
        public string Name { get { return "text"; } }
        /// <summary>
        /// Reports 99 as its highest level and ignores any attempt to set it.
        /// </summary>
        public uint MaxLevel { get { return 99; } set { } }
        /// <summary>
        /// Locked so that appends from different threads do not interleave inside the builder.
        /// </summary>
        public void Log(uint Level, string Text, LogStyle Style) { lock (m_Text) m_Text.Append(Text); }
        public void BeforeTest(TestCaseInfo Test) { }
        public void AfterTest(TestCaseInfo Test) { }
        public void AfterChildTests(TestCaseInfo Test) { }
        public void BeforeSuite(IList Tests) { }
        public void AfterSuite(IList Tests) { }
    }

    // The device suites on the simulated devices, built as CMTPTest.AddDevice builds them, and
    // their cases run through the delegate that the shell calls.
    static class SimSuites
    {
        public static MTPDEVICEDATA Device(long lDeviceType)
        {
            ArrayList llDevices = new ArrayList();
            short shCameras, shPlayers, nDevices = 0;
            new CDeviceEnum().GetDevice(llDevices, out shCameras, out shPlayers, ref nDevices);
            foreach (MTPDEVICEDATA Data in llDevices)
                if (lDeviceType == Data.lDeviceType)
                    return Data;
            // A type that the registry does not list fails here, before any device object is
            // built.
            throw new Exception("no device of type " + lDeviceType);
        }

        public static CCamera Camera(TestShell Shell)
        {
            MTPDEVICEDATA Data = Device(2);
            CCamera Camera = new CCamera(Shell);
            Camera.InitializeCamera(Data.szFriendlyName);
            Camera.szDevFileName = Data.szFileName;
            Camera.m_szDeviceFriendlyName = Data.szFriendlyName;
            return Camera;
        }

        public static TestCaseInfo Suite(TestShell Shell, long lDeviceType)
        {
            // Type 2 goes to Camera, 3 to the media player, and any other type to the phone, after
            // Device has found a listed device of that type.
            if (2 == lDeviceType)
                return Camera(Shell).TCICameraSuite;
            MTPDEVICEDATA Data = Device(lDeviceType);
            if (3 == lDeviceType)
            {
                CMediaPlayer Player = new CMediaPlayer(Shell);
                Player.InitializeMediaPlayer(Data.szFriendlyName);
                Player.szDevFileName = Data.szFileName;
                Player.m_szDeviceFriendlyName = Data.szFriendlyName;
                return Player.TCIMediaPlayerSuite;
            }
            CCellphone Phone = new CCellphone(Shell);
            Phone.InitializeCellphone(Data.szFriendlyName);
            Phone.szDevFileName = Data.szFileName;
            Phone.m_szDeviceFriendlyName = Data.szFriendlyName;
            return Phone.TCICellphoneSuite;
        }

        // Runs the case at the path (group names, then the case name) as the shell does.
        public static TestResult Run(TestShell Shell, long lDeviceType, params string[] szPath)
        {
            TestCaseInfo Test = Suite(Shell, lDeviceType);
            foreach (string szName in szPath)
            {
                TestCaseInfo Child = null;
                // If several children share a name, the last one in the list is taken.
                foreach (TestCaseInfo Candidate in Test.Children)
                    if (szName == Candidate.Name)
                        Child = Candidate;
                // A name missing at any level fails the test rather than running the wrong case.
                Assert.NotNull(Child);
                Test = Child;
            }
            // With an empty path, the suite's own delegate is called.
            return Test.Function(Shell, Test);
        }
    }
}
