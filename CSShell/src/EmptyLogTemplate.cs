namespace CSShell
{
	/// <summary>
	/// Empty implementation of the logging methods.
	/// </summary>
	public class EmptyLogTemplate : ILogging
	{
		public EmptyLogTemplate()
		{}

		/// <summary>
		/// The profile load passes the saved name, which this device does not keep.
		/// </summary>
		public EmptyLogTemplate(string Name)
		{}

		//
		// Summary:
		//     Name of log device.
		//
		string ILogging.Name
		{
			// A fixed name, so every instance shows the same text in the device list.
			get
			{
				return "Instance of EmptyLogTemplate";
			}
		}
		//
		// Summary:
		//     The maximum logging level.
		//
		uint ILogging.MaxLevel
		{
			get
			{
				return m_LogLevel;
			}
			// Only the level is stored; every logging call does nothing.
			set
			{
				m_LogLevel = value;
			}
		}
		//
		// Summary:
		//     Log a message with some style.
		//
		void ILogging.Log(uint Level, string Text, LogStyle Style)
		{
		}
		//
		// Summary:
		//     Called when a test case is about to start.
		//
		void ILogging.BeforeTest(TestCaseInfo Test)
		{
		}
		//
		// Summary:
		//     Called when a test case has just done.
		//
		void ILogging.AfterTest(TestCaseInfo Test)
		{
		}

		/// <summary>
		/// Like the other callbacks, it accepts the call and does nothing.
		/// </summary>
		void ILogging.AfterChildTests(TestCaseInfo Test)
		{
		}

		//
		// Summary:
		//     Called when module initialized but nothing else had start.
		//
		void ILogging.BeforeSuite(System.Collections.IList Tests)
		{
		}
		//
		// Summary:
		//     Called when the whole suite has just done.
		//
		void ILogging.AfterSuite(System.Collections.IList Tests)
		{
		}
		/// <summary>
		/// The maximum level starts at 9 until a caller sets it.
		/// </summary>
		private uint m_LogLevel = 9;
	}
}
