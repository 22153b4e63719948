using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CSShell;
using MTPDevices;
using MTPUtils;
using MtpLib;
using Xunit;

namespace MTPTest.Tests
{
    // The device property, object property, event and scenario groups on the simulated devices,
    // each case run through the delegate that the shell calls, on a suite built as
    // CMTPTest.AddDevice builds it. The log of the case is read back from the shell.
    public class PropertyEventScenarioTests
    {
        const uint WRITABLE_STORE = 0x00010001;
        const MTP_RESPONSECODE OK = MTP_RESPONSECODE.MTP_RESPONSECODE_OK;

        TestShell m_Shell = new TestShell(new TestModule());
        TextLog m_Log = new TextLog();

        public PropertyEventScenarioTests()
        {
            StubRegistry.Use();
            m_Shell.LogDevices.Add(m_Log);
        }

        // A second connection to the device, as its own controls would reach it: the session is
        // the one the test opened, or one of its own.
        static void OnDevice(long lDeviceType, bool bOwnSession, Action<IMtp> Act)
        {
            IMtp Device = new WindowsMtpClass();
            Device.Open(SimSuites.Device(lDeviceType).szFileName, null, 0);
            MTP_RESPONSECODE Response = 0;
            if (bOwnSession)
                Device.OpenSession(1, ref Response);
            try
            {
                Act(Device);
            }
            finally
            {
                if (bOwnSession)
                    Device.CloseSession(ref Response);
                Device.Close();
            }
        }

        static uint[] Images(IMtp Device)
        {
            uint[] uHandles = null;
            MTP_RESPONSECODE Response = 0;
            Device.GetObjectHandles(WRITABLE_STORE, MTP_FORMATCODE.MTP_FORMATCODE_EXIF_JPEG, 0, ref uHandles, ref Response);
            Assert.Equal(OK, Response);
            return uHandles;
        }

        [Fact]
        public void DevicePropertyIsSetCheckedAndReset()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 2, "Functional Tests", "Device Property Tests", "WhiteBalancePropertyTest"));
            string szLog = m_Log.m_Text.ToString();
            Assert.Contains("Testing and validation for InValid values succeeded", szLog);
            Assert.Contains("Testing and validation for Reset Operation succeeded", szLog);
        }

        // The test-case file's DATETIMEPROPERTYTEST runs the date-time test.
        [Fact]
        public void DateTimeNameRunsTheDateTimeTest()
        {
            SimSuites.Camera(m_Shell).RunDevicePropertyTestCase("DATETIMEPROPERTYTEST", m_Shell, null, false);
            string szLog = m_Log.m_Text.ToString();
            Assert.Contains("DevProperty: DPC_MTP_DATE_TIME Automated Test succeeded", szLog);
            Assert.DoesNotContain("CONTRAST", szLog.ToUpper());
        }

        // A read-only object property rejects every value, and its value is that of the object info.
        [Fact]
        public void ReadOnlyObjectPropertyRejectsSetsAndMatchesObjectInfo()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 2, "Functional Tests", "Object Property Tests", "StorageIDObjectPropertyTest"));
            string szLog = m_Log.m_Text.ToString();
            Assert.Contains("matched with current object value", szLog);
            Assert.Contains("which does not support SET operation", szLog);
        }

        // The player's suite checks its properties at the data types that MTP gives them.
        [Fact]
        public void PlayerBatteryLevelIsTestedAtItsType()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 3, "Functional Tests", "Device Property Tests", "BatteryLevelPropertyTest"));
            Assert.Contains("Testing and validation for Set Operation succeeded for DevProperty", m_Log.m_Text.ToString());
        }

        // STOREFULL runs the store-full test: the camera's store is filled by captures and the event
        // names it. The images taken are deleted afterwards.
        [Fact]
        public void StoreFullEventComesWhenCapturesFillTheStore()
        {
            List<uint> uBefore = null;
            OnDevice(2, true, Device => uBefore = new List<uint>(Images(Device)));
            try
            {
                Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 2, "Functional Tests", "Event Tests", "Automated", "StoreFullEventAutomatedTest"));
                Assert.Contains("Event MTP_EVENT_StoreFull has arrived", m_Log.m_Text.ToString());
            }
            finally
            {
                OnDevice(2, true, Device =>
                {
                    MTP_RESPONSECODE Response = 0;
                    foreach (uint uHandle in Images(Device))
                        if (!uBefore.Contains(uHandle))
                            Device.DeleteObject(uHandle, 0, ref Response);
                });
            }
        }

        // STORAGEINFOCHANGED is raised by a larger image size, which fits fewer images in the store.
        [Fact]
        public void StorageInfoChangedEventComesWhenTheImageSizeChanges()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 2, "Functional Tests", "Event Tests", "Automated", "StorageInfoChangedEventAutomatedTest"));
            Assert.Contains("Test and Verification of the StorageInfoChanged event succeeded", m_Log.m_Text.ToString());
        }

        // The manual ObjectInfoChanged test asks the tester; the tester protects an image on the
        // device and answers OK, and the device's event passes the test.
        [Fact]
        public void ObjectInfoChangedManualTestAsksAndSeesTheChange()
        {
            uint uImage = 0;
            bool bAsked = false;
            System.Threading.Timer Tester = new System.Threading.Timer(delegate
            {
                foreach (Form Box in new ArrayList(Application.OpenForms))
                    if (Box.GetType().Name.Contains("MessageBox") && !bAsked)
                    {
                        bAsked = true;
                        OnDevice(2, false, Device =>
                        {
                            MTP_RESPONSECODE Response = 0;
                            uImage = Images(Device)[0];
                            Device.SetObjectProtection(uImage, MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_READ_ONLY, ref Response);
                        });
                        Box.BeginInvoke(new MethodInvoker(delegate { Box.DialogResult = DialogResult.OK; Box.Close(); }));
                    }
            }, null, 500, 500);
            try
            {
                Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 2, "Functional Tests", "Event Tests", "Manual", "ObjectInfoChangedEventManualTest"));
                Assert.True(bAsked);
                Assert.Contains("Test and Verification of ObjectInfoChanged event succeeded", m_Log.m_Text.ToString());
            }
            finally
            {
                Tester.Dispose();
                OnDevice(2, true, Device =>
                {
                    MTP_RESPONSECODE Response = 0;
                    Device.SetObjectProtection(uImage, MTP_PROTECTIONSTATUS.MTP_PROTECTIONSTATUS_NONE, ref Response);
                });
            }
        }

        // The camera's images are listed across its stores (MtpLib's all-images filter) and pulled.
        [Fact]
        public void PullScenarioListsAndPullsTheImages()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 2, "Functional Tests", "Scenarios Tests", "Pull Scenarios Test", "PullScenario1Test"));
            Assert.Contains("GetObjectData read", m_Log.m_Text.ToString());
        }

        // The phone holds media and a playlist beside its images: every object is pulled.
        [Fact]
        public void PhonePullScenarioPullsEveryObject()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 4, "Functional Tests", "Scenarios Tests", "Pull Scenarios Test", "PullScenario2Test"));
            Assert.DoesNotContain("Invalid object handle", m_Log.m_Text.ToString());
        }
    }
}
