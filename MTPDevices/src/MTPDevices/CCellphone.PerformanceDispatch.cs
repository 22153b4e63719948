/*
 * Maps a performance test name to one check method of this class, runs that check with the
 * caller's shell and test info, and turns its outcome into an integer. The method first stores the
 * HCT flag in the instance field m_bHCTEnable, then upper-cases the name and switches on it. Apart
 * from their two arguments, that field is the only state handed to the checks. A check whose
 * result equals TestResult.Passed leads to 1, and any other result jumps to a shared label that
 * returns 0. A name with no matching label is logged and also returns 1. Exceptions thrown by a
 * check are not caught, so they leave the method without either value.
 */
using System;
using MTPDevices;
using MTPUtils;
using MTPHelperLibrary;
using CSShell;

namespace MTPDevices
{
    public partial class CCellphone : TestModule
    {
        /// <summary>
        /// Runs one performance test case chosen by name and returns 1 or 0. It returns 1 when the
        /// named check passes. It also returns 1 when the name matches no case, so an unknown name
        /// is logged but never reported as a failure. It returns 0 only when a known check runs and
        /// its result is anything other than TestResult.Passed.
        /// </summary>
        public int RunPerformenceTestCase(string szTestCase,TestShell Shell,TestCaseInfo test,bool bHCTEnable)
        {
            // The HCT flag is stored on the instance before dispatch so the chosen check can read
            // it from the field. Because it stays set after this method returns, later calls on
            // the same instance see the most recent value until some caller overwrites it.
            m_bHCTEnable = bHCTEnable;
            // The name is upper-cased before matching, so the lookup ignores case. For example,
            // "openSessionPerfOperation" reaches the OPENSESSIONPERFOPERATION case. Every case
            // label must therefore be written in upper case or it can never match. A null
            // szTestCase throws here, before the default branch can log it.
            switch (szTestCase.ToUpper())
            {
                // Every case below follows the same rule. A Pass result leaves the empty branch
                // and breaks to return 1. Any other result jumps to TESTCASE_FAILED and returns
                // 0: a known test ran and did not pass.
                case "CLOSESESSIONPERFOPERATION":
                    {
                        #region "CloseSessionPerfOperation"
                        // The constant is on the left of the comparison, so only an exact
                        // TestResult.Passed counts as success. Every other TestResult value is
                        // reported as a failure.
                        if (TestResult.Passed == CloseSessionPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            // The goto skips the break and the shared "return 1", which makes 0
                            // the failure return for this switch. Any new case must jump here on
                            // failure, or a failing check would be reported as passing.
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        // The break is required because C# does not let one case fall through into
                        // the next. Without it the file would not compile; it would not go on to
                        // run the copy-object check as well.
                        break;
                    }
                // Case labels must be unique within the switch, so a second label with the same
                // upper-case text is a compile error. The order of the labels has no effect on
                // which one matches.
                case "COPYOBJECTPERFOPERATION":
                    {
                        #region "CopyObjectPerfOperation"
                        // The check gets the same Shell and test objects the caller passed in. The
                        // HCT flag is not among its arguments and reaches the check only through
                        // the field set before the switch.
                        if (TestResult.Passed == CopyObjectPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            // No cleanup or logging is done here before the method returns 0.
                            // Anything the copy-object check did stays as it was, and m_bHCTEnable
                            // keeps the value stored at the start.
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        // Each case body sits in its own braces, which gives it a separate scope.
                        // A local declared in one case can reuse a name from another case without
                        // a conflict.
                        break;
                    }
                // Matching compares the whole string, not a prefix. "DeleteObjectPerfOperationX"
                // upper-cases to a label that does not exist, so it reaches the default branch and
                // returns 1 without running this check.
                case "DELETEOBJECTPERFOPERATION":
                    {
                        #region "DeleteObjectPerfOperation"
                        // The check is called exactly once per dispatch and there is no retry. A
                        // single result other than Passed is enough to make the method return 0.
                        if (TestResult.Passed == DeleteObjectPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            // Every failing case jumps to the same label, so the caller gets the
                            // same 0 whichever check failed. The return value cannot show which
                            // check it was or why it failed.
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "FORMATSTOREPERFOPERATION":
                    {
                        #region "FormatStorePerfOperation"
                        // The name is not trimmed before matching. " FormatStorePerfOperation"
                        // with a leading space upper-cases to " FORMATSTOREPERFOPERATION", matches
                        // no label, is logged as unsupported and returns 1.
                        if (TestResult.Passed == FormatStorePerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "GETDEVICEINFOPERFOPERATION":
                    {
                        #region "GetDeviceInfoPerfOperation"
                        // The success branch is empty because a pass needs no action here. Control
                        // drops out of the if to the break below and then to the shared return of
                        // 1.
                        if (TestResult.Passed == GetDeviceInfoPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // "GETDEVPROPDESCPERFOPERATION" and "GETDEVPROPVALUEPERFOPERATION" differ only in
                // their middle word. Exact matching sends each name to its own case and never to
                // both.
                case "GETDEVPROPDESCPERFOPERATION":
                    {
                        #region "GetDevPropDescPerfOperation"
                        if (TestResult.Passed == GetDevPropDescPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "GETDEVPROPVALUEPERFOPERATION":
                    {
                        #region "GetDevPropValuePerfOperation"
                        // The result is compared as soon as the check returns and is not kept. A
                        // later call on this instance starts fresh, apart from the HCT field.
                        if (TestResult.Passed == GetDevPropValuePerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "GETNUMOBJECTSPERFOPERATION":
                    {
                        #region "GetNumObjectsPerfOperation"
                        // Like every other case, this one calls a single check. A passing count
                        // check does not lead on to the handle or object checks below it.
                        if (TestResult.Passed == GetNumObjectsPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // Only one case runs per call. Asking for object handles never also runs the
                // object-info or object cases that follow, even though their names start the same
                // way.
                case "GETOBJECTHANDLESPERFOPERATION":
                    {
                        #region "GetObjectHandlesPerfOperation"
                        if (TestResult.Passed == GetObjectHandlesPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "GETOBJECTINFOPERFOPERATION":
                    {
                        #region "GetObjectInfoPerfOperation"
                        // "GetObjectInfoPerfOperation" upper-cases to "GETOBJECTINFOPERFOPERATION"
                        // and matches here. It does not match "GETOBJECTPERFOPERATION" below,
                        // because the comparison is exact rather than by substring.
                        if (TestResult.Passed == GetObjectInfoPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "GETOBJECTPERFOPERATION":
                    {
                        #region "GetObjectPerfOperation"
                        // This label, "GETPARTIALOBJECTPERFOPERATION" and the "GETOBJECTPROP..."
                        // labels further down all share a start. Each still reaches only its own
                        // check.
                        if (TestResult.Passed == GetObjectPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "GETPARTIALOBJECTPERFOPERATION":
                    {
                        #region "GetPartialObjectPerfOperation"
                        if (TestResult.Passed == GetPartialObjectPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "GETSTORAGEIDSPERFOPERATION":
                    {
                        #region "GetStorageIDsPerfOperation"
                        // "GETSTORAGEIDSPERFOPERATION" and "GETSTORAGEINFOPERFOPERATION" differ
                        // only after "STORAGE". A name with a typo in either word falls to the
                        // default branch and returns 1 rather than 0.
                        if (TestResult.Passed == GetStorageIDsPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "GETSTORAGEINFOPERFOPERATION":
                    {
                        #region "GetStorageInfoPerfOperation"
                        if (TestResult.Passed == GetStorageInfoPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "GETTHUMBPERFOPERATION":
                    {
                        #region "GetThumbPerfOperation"
                        // The thumb check runs with the same Shell and test as every other case.
                        // Nothing in this switch prepares or selects an object for it first.
                        if (TestResult.Passed == GetThumbPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "INITIATECAPTUREPERFOPERATION":
                    {
                        #region "InitiateCapturePerfOperation"
                        // "InitiateCapturePerfOperation" upper-cases to
                        // "INITIATECAPTUREPERFOPERATION" and matches here. A name containing
                        // "Open" after "Initiate" goes only to the next case.
                        if (TestResult.Passed == InitiateCapturePerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "INITIATEOPENCAPTUREPERFOPERATION":
                    {
                        #region "InitiateOpenCapturePerfOperation"
                        // Each call runs a single case. The open-capture start and the terminate
                        // case further down are dispatched by separate calls, and this method
                        // never runs both in one call.
                        if (TestResult.Passed == InitiateOpenCapturePerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "MOVEOBJECTPERFOPERATION":
                    {
                        #region "MoveObjectPerfOperation"
                        // On a pass, control goes to break and then to the return of 1 after the
                        // switch. Code placed after the switch would run for passes and unknown
                        // names but never for failures.
                        if (TestResult.Passed == MoveObjectPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "OPENSESSIONPERFOPERATION":
                    {
                        #region "OpenSessionPerfOperation"
                        // "openSessionPerfOperation" upper-cases to "OPENSESSIONPERFOPERATION" and
                        // matches here. A Passed result returns 1, and any other result returns 0
                        // through the label.
                        if (TestResult.Passed == OpenSessionPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "RESETDEVICEPERFOPERATION":
                    {
                        #region "ResetDevicePerfOperation"
                        // "RESETDEVICEPERFOPERATION" and "RESETDEVPROPVALUEPERFOPERATION" both
                        // begin with "RESETDEV". Exact matching keeps them apart, so each name
                        // runs only its own check.
                        if (TestResult.Passed == ResetDevicePerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "RESETDEVPROPVALUEPERFOPERATION":
                    {
                        #region "ResetDevPropValuePerfOperation"
                        if (TestResult.Passed == ResetDevPropValuePerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "SELFTESTPERFOPERATION":
                    {
                        #region "SelfTestPerfOperation"
                        // The test info object goes to the check as-is. This method does not read
                        // or change it, so whatever the check needs must already be set by the
                        // caller.
                        if (TestResult.Passed == SelfTestPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "SENDOBJECTINFOPERFOPERATION":
                    {
                        #region "SendObjectInfoPerfOperation"
                        // "SENDOBJECTINFOPERFOPERATION", "SENDOBJECTPERFOPERATION" and
                        // "SENDOBJECTPROPLISTPERFOPERATION" are three separate labels. Only the
                        // exact upper-case name chooses among them.
                        if (TestResult.Passed == SendObjectInfoPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "SENDOBJECTPERFOPERATION":
                    {
                        #region "SendObjectPerfOperation"
                        if (TestResult.Passed == SendObjectPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "SETDEVPROPVALUEPERFOPERATION":
                    {
                        #region "SetDevPropValuePerfOperation"
                        // This setter's label differs from the getter's only in its first word,
                        // "SET" against "GET". Upper-casing makes "setDevPropValuePerfOperation"
                        // and "SetDevPropValuePerfOperation" both land here.
                        if (TestResult.Passed == SetDevPropValuePerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "SETOBJECTPROTECTIONPERFOPERATION":
                    {
                        #region "SetObjectProtectionPerfOperation"
                        // A failure here returns 0 the same way as every other case. No case
                        // treats any result other than Passed differently from the rest.
                        if (TestResult.Passed == SetObjectProtectionPerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "TERMINATEOPENCAPTUREPERFOPERATION":
                    {
                        #region "TerminateOpenCapturePerfOperation"
                        // This is the last case of the first group. Its label is matched only as a
                        // whole string and is independent of the initiate cases above.
                        if (TestResult.Passed == TerminateOpenCapturePerfOperation(Shell, test))
                        {
                            
                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                // The property-related performance cases from here on use the same Pass, else goto
                // TESTCASE_FAILED pattern as the cases above. Adding a case only needs the
                // upper-case label and a call to the matching check.
                case "GETOBJECTPROPSSUPPPERFOPERATION":
                    {
                        #region "GetObjectPropsSuppPerfOperation"
                        // The property group adds no new rule to the dispatch. It relies on the
                        // same upper-case matching, the same Passed comparison and the same shared
                        // failure label.
                        if (TestResult.Passed == GetObjectPropsSuppPerfOperation(Shell, test))
                        {

                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "GETOBJECTPROPDESCPERFOPERATION":
                    {
                        #region "GetObjectPropDescPerfOperation"
                        if (TestResult.Passed == GetObjectPropDescPerfOperation(Shell, test))
                        {

                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "GETOBJECTPROPVALUEPERFOPERATION":
                    {
                        #region "GetObjectPropValuePerfOperation"
                        // "GETOBJECTPROPVALUEPERFOPERATION" and "GETOBJECTPROPLISTPERFOPERATION"
                        // differ only in their last word before "PERF". Exact matching keeps each
                        // name on its own check.
                        if (TestResult.Passed == GetObjectPropValuePerfOperation(Shell, test))
                        {

                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "SETOBJECTPROPVALUEPERFOPERATION":
                    {
                        #region "SetObjectPropValuePerfOperation"
                        // On failure this setter check returns 0 like the getters. The dispatcher
                        // does not restore any property value before returning.
                        if (TestResult.Passed == SetObjectPropValuePerfOperation(Shell, test))
                        {

                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "GETOBJECTPROPLISTPERFOPERATION":
                    {
                        #region "GetObjectPropListPerfOperation"
                        if (TestResult.Passed == GetObjectPropListPerfOperation(Shell, test))
                        {

                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "SETOBJECTPROPLISTPERFOPERATION":
                    {
                        #region "SetObjectPropListPerfOperation"
                        // The list setter and the list getter above are separate entries.
                        // Requesting one never runs the other within the same call.
                        if (TestResult.Passed == SetObjectPropListPerfOperation(Shell, test))
                        {

                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "SENDOBJECTPROPLISTPERFOPERATION":
                    {
                        #region "SendObjectPropListPerfOperation"
                        // This is the third label that begins with "SENDOBJECT". It matches only
                        // the full prop-list name and never the plain send or send-info names.
                        if (TestResult.Passed == SendObjectPropListPerfOperation(Shell, test))
                        {

                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "GETOBJECTREFERENCESPERFOPERATION":
                    {
                        #region "GetObjectReferencesPerfOperation"
                        // The get and set reference checks are separate cases. Each one is chosen
                        // only by its own full upper-case name.
                        if (TestResult.Passed == GetObjectReferencesPerfOperation(Shell, test))
                        {

                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "SETOBJECTREFERENCESPERFOPERATION":
                    {
                        #region "SetObjectReferencesPerfOperation"
                        if (TestResult.Passed == SetObjectReferencesPerfOperation(Shell, test))
                        {

                        }
                        else
                        {
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        break;
                    }
                case "GETINTERDEPENDENTPROPDESCPERFOPERATION":
                    {
                        #region "GetInterdependentPropDescPerfOperation"
                        // This is the last named case. A new case can go anywhere before the
                        // default, because label order does not affect matching.
                        if (TestResult.Passed == GetInterdependentPropDescPerfOperation(Shell, test))
                        {

                        }
                        else
                        {
                            // This is the last jump to the shared failure label. Any case added
                            // later needs the same jump, or a failing check will be reported as
                            // passing.
                            goto TESTCASE_FAILED;
                        }
                        #endregion
                        // This break ends the last named case, so a pass here reaches the same
                        // shared return of 1 as every other passing case.
                        break;
                    }
              
                // Names with no case are logged with the caller's original spelling, not the
                // upper-cased form. The method then breaks to return 1, so unsupported names are
                // reported like passes rather than failures.
                default:
                    {
                        // The message is written at log level 0 and wrapped in newlines so it
                        // stands on its own line in the shell output.
                        Shell.Log(0, "\n" + szTestCase +
                            " is not supported by Cellphone\n");
                        // After the log line, no check runs and nothing else changes. m_bHCTEnable
                        // still keeps the value stored at the start of this call.
                        break;
                    }
            }
            // Both a passing check and an unknown name reach this return. Callers cannot tell them
            // apart from the return value; only the log line tells them apart.
            return 1;

        // This label is reached only through a goto from a case whose check did not pass. Normal
        // flow never falls into it, because the return just above always exits first.
        TESTCASE_FAILED:
            return 0;
        }

    }

}
