/*
 * Maps a test-case name to one of the event tests of the partial CCellphone class and turns that
 * test's TestResult into an integer status. RunEventTestCase stores the HCT flag on the instance,
 * upper-cases the name and switches on it, and each recognized name calls one test method with the
 * shell and test info. A result of exactly TestResult.Passed breaks to the return of 1, while any
 * other result jumps to the TESTCASE_FAILED label, which returns 0. A name with no matching label
 * is logged through the shell and also leaves through the return of 1.
 */
using System;
using CSShell;
using MTPDevices;
using MTPUtils;
using MTPHelperLibrary;

namespace MTPDevices
{
    public partial class CCellphone : TestModule
    {
        /// <summary>
        /// Callers get only 1 or 0, not the TestResult itself. Shell and test are passed unchanged
        /// to the chosen test method, but bHCTEnable is not passed on; it is kept in a field
        /// instead.
        /// </summary>
        public int RunEventTestCase(string szTestCase,TestShell Shell,TestCaseInfo test,bool bHCTEnable)
        {
            // This is set before the switch, so the field changes even for an unsupported name,
            // and it already holds the new value when the chosen test method runs.
            m_bHCTEnable = bHCTEnable;
            // Upper-casing makes the match case-insensitive, so "storefulleventauto" and
            // "StoreFullEventAuto" pick the same case. ToUpper uses the current culture, and a
            // null name throws NullReferenceException before any test is dispatched.
            switch (szTestCase.ToUpper())
            {
                case "STOREFULLEVENTAUTO":
                    {
                        #region "StoreFullEventAuto"
                        // Only an exact TestResult.Passed keeps the 1 return. Any other outcome goes
                        // to the shared 0 return.
                        if (TestResult.Passed == StoreFullEventAuto(Shell, test))
                        {
                            
                        }
                        else
                        {
                            // The goto leaves the switch directly, so every failing case shares
                            // one exit instead of returning 0 itself.
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        // This is reached only on a pass, and the break goes on to the return of 1
                        // below.
                        break;
                    }
                // Each label is compared with the upper-cased name, so a label only ever matches
                // if it is written entirely in upper case and agrees letter for letter with the
                // name.
                case "CAPTURECOMPLETEEVENTAUTO":
                    {
                        #region "CaptureCompleteEventAuto"
                        if (TestResult.Passed == CaptureCompleteEventAuto(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The match is on this exact spelling, so a caller must pass the name spelled the
                // same way for DeviceInfoChagedEventAuto to run.
                case "DEVICEINFOCHAGEDEVENTAUTO":
                    {
                        #region "DeviceInfoChagedEventAuto"
                        if (TestResult.Passed == DeviceInfoChagedEventAuto(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "DEVICEPROPCHANGEDEVENTAUTO":
                    {
                        #region "DevicePropChangedEventAuto"
                        if (TestResult.Passed == DevicePropChangedEventAuto(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "OBJECTADDEDEVENTAUTO":
                    {
                        #region "ObjectAddedEventAuto"
                        if (TestResult.Passed == ObjectAddedEventAuto(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "OBJECTINFOCHANGEDEVENTAUTO":
                    {
                        #region "ObjectInfoChangedEventAuto"
                        if (TestResult.Passed == ObjectInfoChangedEventAuto(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "STORAGEINFOCHANGEDEVENTAUTO":
                    {
                        #region "StorageInfoChangedEventAuto"
                        if (TestResult.Passed == StorageInfoChangedEventAuto(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The manual cases are dispatched exactly like the auto ones, with the same Passed
                // check and the same failure jump, and the switch does no extra setup between the
                // two groups.
                case "DEVICEINFOCHAGEDEVENTMANUAL":
                    {
                        #region "DeviceInfoChagedEventManual"
                        if (TestResult.Passed == DeviceInfoChagedEventManual(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "DEVICEPROPCHANGEDEVENTMANUAL":
                    {
                        #region "DevicePropChangedEventManual"
                        if (TestResult.Passed == DevicePropChangedEventManual(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "OBJECTADDEDEVENTMANUAL":
                    {
                        #region "ObjectAddedEventManual"
                        if (TestResult.Passed == ObjectAddedEventManual(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "OBJECTINFOCHANGEDEVENTMANUAL":
                    {
                        #region "ObjectInfoChangedEventManual"
                        if (TestResult.Passed == ObjectInfoChangedEventManual(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "OBJECTREMOVEDEVENTMANUAL":
                    {
                        #region "ObjectRemovedEventManual"
                        if (TestResult.Passed == ObjectRemovedEventManual(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "STOREADDEDEVENTMANUAL":
                    {
                        #region "StoreAddedEventManual"
                        if (TestResult.Passed == StoreAddedEventManual(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "STOREREMOVEDEVENTMANUAL":
                    {
                        #region "StoreRemovedEventManual"
                        if (TestResult.Passed == StoreRemovedEventManual(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
               
                // No test runs for an unmatched name, and no test method is called.
                default:
                    {
                        // The message is logged at level 0 with a newline before and after it and
                        // names the unsupported test case as it was given, not upper-cased.
                        Shell.Log(0, "\n" + szTestCase +
                            " is not supported by Cellphone\n");
                        // This break leads to the return of 1, so an unsupported name yields the
                        // same value as a passing test.
                        break;
                    }
            }
            // Control reaches this line either after a passing test or after the default case has
            // logged an unsupported name.
            return 1;

        // Only the goto statements reach this label, because the return just above it always exits
        // first, so every failed test ends here.
        TESTCASE_FAILED:
            return 0;
        }

    }

}
