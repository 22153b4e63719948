using System;
using System.Collections;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CSShell;
using MTPDevices;
using MTPHelperLibrary;
using MTPUtils;
using MtpLib;
using Xunit;

namespace MTPTest.Tests
{
    // The operation, performance, transport and miscellaneous groups on the simulated devices,
    // each case run through the delegate that the shell calls, on a suite built as
    // CMTPTest.AddDevice builds it. The log of the case is read back from the shell.
    public class OperationGroupTests : CMTPOperations
    {
        TestShell m_Shell = new TestShell(new TestModule());
        TextLog m_Log = new TextLog();

        static int Occurrences(string szText, string szPart)
        {
            return szText.Split(new[] { szPart }, StringSplitOptions.None).Length - 1;
        }

        public OperationGroupTests()
        {
            StubRegistry.Use();
            Shell = m_Shell;
            m_Shell.LogDevices.Add(m_Log);
        }

        [Fact]
        public void FunctionalOperationReadsPartOfAnObject()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 2, "Functional Tests", "Operations Tests", "GetPartialObjectOperationTest"));
            Assert.Contains("GetPartialObject operation with  size tobe read parameter as the complete object compressed size, succeeded", m_Log.m_Text.ToString());
        }

        // The test sets the new object's references before it reads them back.
        [Fact]
        public void FunctionalObjectReferencesReadBackThoseSet()
        {
            Assert.Equal(TestResult.Passed, RunKeepingStore(3, "Functional Tests", "Operations Tests", "GetObjectReferencesOperationTest"));
            Assert.Contains("Get Object Reference Operation Tested Successfully", m_Log.m_Text.ToString());
        }

        // PowerDown asks the tester to power the device up again, by a box that the shell window's
        // thread shows (a box run by the test thread hangs under Mono); OK lets the test pass.
        [Fact]
        public void FunctionalPowerDownAsksFromTheWindowsThread()
        {
            TestShell Shell = null;
            Thread Ui = null;
            Form Window = ShellTests.RunWindow(() =>
            {
                Ui = Thread.CurrentThread;
                Shell = new TestShell(new TestModule());
                return Shell.GetTestsMenu().GetMainMenu().GetForm();
            });
            Thread BoxThread = null;
            System.Threading.Timer Tester = new System.Threading.Timer(delegate
            {
                foreach (Form Box in new ArrayList(Application.OpenForms))
                    if (Box.GetType().Name.Contains("MessageBox") && null == BoxThread)
                        Box.Invoke(new MethodInvoker(delegate { BoxThread = Thread.CurrentThread; Box.Close(); }));
            }, null, 500, 500);
            TestResult Result = SimSuites.Run(Shell, 2, "Functional Tests", "Operations Tests", "PowerDownOperationTest");
            Tester.Dispose();
            Window.Invoke(new MethodInvoker(Application.ExitThread));
            Assert.Equal(TestResult.Passed, Result);
            Assert.Same(Ui, BoxThread);
        }

        [Fact]
        public void PerformanceTestLogsTheTimeOfItsOperation()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 2, "Functional Tests", "Performances Tests", "GetObjectInfoPerfOperationTest"));
            Assert.Contains("AverageTime: ", m_Log.m_Text.ToString());

            // The camera's first object is a folder: each of the 5 property lists sent makes one,
            // which the test deletes.
            m_Log.m_Text.Clear();
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 2, "Functional Tests", "Performances Tests", "SendObjectPropListPerfOperationTest"));
            Assert.Equal(5, Occurrences(m_Log.m_Text.ToString(), "DeleteObject succeeded."));
        }

        // The test name reaches the transport helper as it is matched: the data rate is measured
        // and the USB bus of the device is read from the native helper.
        [Fact]
        public void TransportDataRateTimesTransfersAndReadsTheBus()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 2, "Functional Tests", "Transport Specific Tests", "USBDataTransferRateTest"));
            string szLog = m_Log.m_Text.ToString();
            Assert.Contains("Average Data Transfer Rate for SendObject", szLog);
            Assert.Contains("Underlying USB Specification Version is USB 2.0", szLog);
        }

        [Fact]
        public void MiscellaneousThumbVerificationChecksTheCameraThumbnails()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 2, "Functional Tests", "Miscellaneous Tests", "MTPThumbVerificationTest"));
            // The case passes also when no thumbnail was checked: one must have been read and verified.
            string szLog = m_Log.m_Text.ToString();
            Assert.Contains("Checking the thumbnail generation convention for the image format", szLog);
            Assert.Contains("GetThumb succeeded for Object: ", szLog);
            Assert.DoesNotContain("Thumbnail convention verification can not be done", szLog);
        }

        // The objects of a device's writable store, or (with a list) those not in it deleted.
        uint[] StoreObjects(long lDeviceType, uint[] uKeep)
        {
            Assert.True(StartMTPDevice(SimSuites.Device(lDeviceType).szFileName));
            BeginSession(DEFSESSIONID);
            uint[] uStorageIDs, uHandles;
            uint uCount;
            GetStorageIDs(out uStorageIDs);
            GetObjectHandles(uStorageIDs[0], 0, 0, out uCount, out uHandles, false);
            if (null != uKeep)
                foreach (uint uHandle in uHandles)
                    if (Array.IndexOf(uKeep, uHandle) < 0)
                        DeleteObject(uHandle, 0);
            EndSession();
            EndMTP();
            return uHandles;
        }

        // Runs a test case of the device's suite, and deletes afterwards the objects it added to the
        // writable store, for the tests that follow.
        TestResult RunKeepingStore(long lDeviceType, params string[] szPath)
        {
            uint[] uBefore = StoreObjects(lDeviceType, null);
            try
            {
                return SimSuites.Run(m_Shell, lDeviceType, szPath);
            }
            finally
            {
                StoreObjects(lDeviceType, uBefore);
            }
        }

        // The camera's writable store is filled with as many small files as it has room for
        // images, and a capture (of the pseudo format the test passes) then answers STORE_FULL.
        [Fact]
        public void StoreFullInitiateCaptureAnswersStoreFull()
        {
            Assert.Equal(TestResult.Passed, RunKeepingStore(2, "Negative Tests", "Operations Tests", "StoreFull", "InitiateCaptureNegStoreFullOperationTest"));
            Assert.Contains("Test for STOREFULL succeeded.", m_Log.m_Text.ToString());
        }

        // The copy performance test copies within the writable store and takes the read-only store
        // (no object deletion) for no destination.
        [Fact]
        public void PerformanceCopySkipsTheReadOnlyStore()
        {
            Assert.Equal(TestResult.Passed, RunKeepingStore(3, "Functional Tests", "Performances Tests", "CopyObjectPerfOperationTest"));
            Assert.Contains("Store does not have Delete permission", m_Log.m_Text.ToString());
        }

        [Fact]
        public void NegativeFormatStoreAnswersEachBadRequest()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 3, "Negative Tests", "Operations Tests", "Automated", "FormatStoreNegAutoOperationTest"));
            Assert.Contains("Test for MTP_RESPONSE_PARAMETER_NOT_SUPPORTED succeeded.", m_Log.m_Text.ToString());
        }

        // The undefined object property code is a parameter not supported, a code below the
        // object property range an invalid object property code.
        [Fact]
        public void NegativeObjectPropDescTellsTheUndefinedFromAnInvalidCode()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 4, "Negative Tests", "Operations Tests", "Automated", "GetObjectPropDescNegAutoOperationTest"));
            string szLog = m_Log.m_Text.ToString();
            Assert.Contains("Test for MTP_RESPONSE_PARAMETER_NOT_SUPPORTED succeeded.", szLog);
            Assert.Contains("Test for MTP_RESPONSECODE_INVALID_OBJECT_PROP_CODE succeeded.", szLog);
        }

        // A file name without an extension is no valid value, and a property that the object's
        // format lacks is an invalid object property code.
        [Fact]
        public void NegativeObjectPropValueRejectsBadValuesAndProperties()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 3, "Negative Tests", "Operations Tests", "Automated", "SetObjectPropValueNegAutoOperationTest"));
            string szLog = m_Log.m_Text.ToString();
            Assert.Contains("Test for _RESPONSE_INVALID_PROPERTY_VALUE succeeded.", szLog);
            // Both the code outside the object property range and the property unsupported for
            // the object are invalid object property codes.
            Assert.Equal(2, Occurrences(szLog, "Test for MTP_RESPONSECODE_INVALID_OBJECT_PROP_CODE succeeded."));
        }

        // The invalid transaction probe ends the open capture it started, so the next probe can
        // start its own.
        [Fact]
        public void NegativeTerminateOpenCaptureEndsEachCaptureItStarts()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 2, "Negative Tests", "Operations Tests", "Automated", "TerminateOpenCaptureNegAutoOperationTest"));
            Assert.Contains("Test for MTP_RESPONSECODE_CAPTURE_ALREADY_TERMINATED succeeded.", m_Log.m_Text.ToString());
        }

        // A device that refuses a second session keeps the one that is open.
        [Fact]
        public void NegativeOpenSessionKeepsTheOpenSession()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 2, "Negative Tests", "Operations Tests", "Automated", "OpenSessionNegAutoOperationTest"));
            Assert.Contains("Device does not support multiple sessions.", m_Log.m_Text.ToString());
        }

        // The write-protected check deletes an object that the device protects; an object whose
        // protection the device refuses (on the read-only store) is no such object.
        [Fact]
        public void NegativeDeleteObjectNeedsAProtectedObject()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 2, "Negative Tests", "Operations Tests", "Automated", "DeleteObjectNegAutoOperationTest"));
            Assert.Contains("Test for " + MTP_RESPONSECODE.MTP_RESPONSECODE_OBJECT_WRITE_PROTECTED + " succeeded.", m_Log.m_Text.ToString());
            Assert.True(StartMTPDevice(SimSuites.Device(2).szFileName));
            BeginSession(DEFSESSIONID);
            uint[] uStorageIDs;
            uint uObjectHandle;
            GetStorageIDs(out uStorageIDs);
            MTP_RESPONSECODE Response = GetWriteProtectedObjectHandle(uStorageIDs[1], MTP_FORMATCODE.MTP_FORMATCODE_UNKNOWN, out uObjectHandle);
            EndSession();
            EndMTP();
            Assert.Equal(MTP_RESPONSECODE.MTP_RESPONSECODE_STORE_READ_ONLY, Response);
        }

        [Fact]
        public void NegativeDevicePropDescNeedsASession()
        {
            Assert.Equal(TestResult.Passed, SimSuites.Run(m_Shell, 3, "Negative Tests", "Operations Tests", "Automated", "GetDevPropDescNegAutoOperationTest"));
            Assert.Contains("Test for MTP_RESPONSECODE_SESSIONNOTOPEN succeeded.", m_Log.m_Text.ToString());
        }
    }
}
