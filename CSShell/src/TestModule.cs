using System;
using System.Collections;
using System.Windows.Forms;

namespace CSShell
{
	/// <summary>
	/// Base class for a module that supplies test cases to the shell.
	/// </summary>
	public class TestModule : ITestModuleAccess
	{
        protected ArrayList m_Tests = new ArrayList();
		protected string m_Name = "";

		/// <summary>
		/// Default constructor
		/// </summary>
		public TestModule()
		{
		}

        /// <summary>
        /// Default delegate for TestCaseInfo; it reports Ignored without running anything.
        /// </summary>
        public static TestResult EmptyTestCase(TestShell shell, TestCaseInfo test) 
		{ return TestResult.Ignored; }

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
        static void Main()
        {
            // Runs the shell with a base module that supplies no tests.
            TestModule handler = new TestModule();
            TestShell shell = new TestShell(handler);
            shell.Start();
        }

        /// <summary>
		/// Simplistic add- will die if you pass null or lots of other things.
		/// </summary>
		/// <returns>True for success.</returns>
		public bool Add(TestCaseInfo TestCase)
		{
			// The test is not parented or checked for null or for a repeated GUID.
			m_Tests.Add(TestCase);
			return true;
		}

		public TestCaseInfo FindTest(string GUID)
		{
			// Searches every tree in this module's list, depth first, returning the first GUID
			// match or null.
			return TestCaseInfo.FindTest(GUID, m_Tests);
		}

        /// <summary>
		/// Event called for module to setup test cases profile when profile screen is shown.
		/// Engine passes in required parameter to module.  Module should not be
		/// interacting with shell objects and APIs untill node and profile are used.
		/// </summary>
		/// <param name="Shell">Access to shell object.</param>
		public virtual void LoadingProfile(TestShell Shell) {}

		/// <summary>
		/// Event called for module to fix test cases profile when file dialog is used.
		/// Engine passes in required parameter to module.  Module should not be
		/// interacting with shell objects and APIs untill node and profile are used.
		/// </summary>
		/// <param name="Shell">Access to shell object.</param>
		public virtual void SavingProfile(TestShell Shell) {}

		/// <summary>
		/// Event called just before suite is started.
		/// </summary>
		/// <param name="Shell">Access to shell object.</param>
		/// <param name="Tests">The suite.</param>
		public virtual void BeforeSuite(TestShell Shell, IList Tests) {}

		/// <summary>
		/// Event called after last test of suite is completed.
		/// </summary>
		/// <param name="Shell">Access to shell object.</param>
		/// <param name="Tests">The suite.</param>
		public virtual void AfterSuite(TestShell Shell, IList Tests) {}

		/// <summary>
		/// Event called if test case is executed.
		/// </summary>
		/// <param name="Shell">Access to shell object.</param>
		/// <param name="Test">Module Test</param>
		public virtual void BeforeTest(TestShell Shell, TestCaseInfo Test) {}

        /// <summary>
		/// Event called if test case is executed.
		/// </summary>
		/// <param name="Shell">Access to shell object.</param>
		/// <param name="Test">Module Test</param>
		public virtual void AfterTest(TestShell Shell, TestCaseInfo Test) {}

        /// <summary>
		/// Event called if after it's children tests are executed.
		/// </summary>
		/// <param name="Shell">Access to shell object.</param>
		/// <param name="Test">Module Test</param>
        public virtual void AfterChildTests(TestShell Shell, TestCaseInfo Test) { }

		/// <summary>
		/// Base class provides this property to store the tests that are going to be
		/// loaded by the engine and handed-off.  References should not be returned to
		/// shell if this property is readonly.
		/// </summary>
        public ArrayList Tests
        {
            // Returns the live list, so changes made by callers change the module's tests.
            get { return m_Tests; }
        }

		/// <summary>
		/// Base class provides this property to store the name of the module 
		/// loaded by the engine.  Module shouldn't set this unless it absolutely needs
		/// to whack onto a system global directory (in which case it could get sketchy).
		/// </summary>
        public string Name
        {
            get { return m_Name; }
        }

        TestModule ITestModuleAccess.AccessModule
        {
            get { return this; }
            // Setting is ignored; the getter always returns this module.
            set { }
        }
    }
}
