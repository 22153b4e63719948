/*
 * A CMTPOperations subclass with only constructors and a log-level constant; the TestShell
 * constructor stores its shell in Shell.
 */
using MtpLib;
using CSShell;

namespace MTPHelperLibrary
{
    public class CMTPDevProperties : CMTPOperations
    {
        const uint m_uShellLogLevel = 0;
        public CMTPDevProperties(TestShell tShell)
        {
            Shell = tShell;
        }

        public CMTPDevProperties()
        {

        }
    }
}
