/*
 * A CMTPOperations subclass with only constructors; the TestShell one stores the shell in Shell.
 */
using MtpLib;
using CSShell;

namespace MTPHelperLibrary
{
    public class CMTPObjProperties : CMTPOperations
    {
        public CMTPObjProperties(TestShell tShell)
        {
            Shell = tShell;
        }

        public CMTPObjProperties()
        {

        }
    } 
}
