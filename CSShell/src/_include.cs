using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;				// Debug
using System.Runtime.InteropServices;	// DllImport

namespace CSShell
{
	public class TextFileLog : ILogging, ILogExtensions
	{
		StreamWriter m_Writer = null;

		string m_FileName = @"c:\untitled.log";
		TabPage m_SetupExt = null;
		Label m_lblLogFile = null;
		TextBox m_LogFile = null;
		Button m_Browse = null;

		EventHandler m_TabCtl_Resize = null;
		/// <summary>
		/// This is stored for the runner to read. Log itself writes every level and never filters
		/// on it.
		/// </summary>
		uint m_LogLevel = 9;

		public TextFileLog()
		{}

		public TextFileLog(string logFileName)
		{
			m_FileName = logFileName;
		}

		void Browse_Click( object sender, EventArgs e )
		{
			SaveFileDialog dlgSave = new SaveFileDialog();
			dlgSave.Filter = "Log Files (*.log)|*.log|All Files (*.*)|*.*";
			dlgSave.DefaultExt = "*.log";
			dlgSave.CheckFileExists = false;
			dlgSave.CheckPathExists = true;
			dlgSave.OverwritePrompt = true;
			dlgSave.Title = "Choose log file";
			if ( dlgSave.ShowDialog(m_SetupExt.Parent) == DialogResult.OK )
			{
				// Set file name
				m_LogFile.Text = dlgSave.FileName;
				// The path is stored immediately as well as shown in the box, so it is used even
				// if UpdateData is never called.
				m_FileName = dlgSave.FileName;
			}
		}

		void TabCtl_Resize(object sender, EventArgs e)
		{
			TabControl tabCtl = sender as TabControl;
			// The controls do not exist until Install, and a resize can arrive before that.
			if ( m_LogFile != null )
			{
				// Adjust control widths, left placement
				m_Browse.Left = tabCtl.ClientRectangle.Width - m_Browse.Width - 10;
				// The box fills the gap between the label and the button, keeping a 10-pixel
				// margin. For example, a button left of 300 and a label right of 70 give a width
				// of 220.
				m_LogFile.Width = ( m_Browse.Left - m_lblLogFile.Right ) - 10;
				m_LogFile.Left = m_lblLogFile.Right + 5;

				// Adjust control positions, top placement
				Helper.ArrangeCtlsByTallest(-1, 5, m_Browse, m_LogFile, m_lblLogFile);
			}
		}

		void ILogExtensions.Install(TabControl TabCtl)
		{
			// One-time TabPage Control Initialization
			// must be done after initializing TabControl
			if ( m_SetupExt == null )
			{
				m_SetupExt = new TabPage( "Text Log" );

				m_lblLogFile = new Label();
				m_LogFile = new TextBox();
				m_Browse = new Button();

				// Setup client controls, auto positioning
				m_lblLogFile.AutoSize = true;
				m_lblLogFile.Left = 5; m_lblLogFile.Top = 5;
				m_lblLogFile.Text = "File name: ";

				m_LogFile.Left = m_lblLogFile.Left + m_lblLogFile.Width; m_LogFile.Top = m_lblLogFile.Top;
				m_LogFile.Text = m_FileName;
				m_LogFile.Width = 100;

				m_Browse.Text = "...";
				m_Browse.Left = m_LogFile.Left + m_LogFile.Width; m_Browse.Top = m_LogFile.Top;
				m_Browse.Width = 25;

				m_lblLogFile.Visible = m_LogFile.Visible = m_Browse.Visible = true;
				m_Browse.Click += new EventHandler( Browse_Click );

				// Add controls
				m_SetupExt.Controls.Add( m_lblLogFile );
				m_SetupExt.Controls.Add( m_LogFile );
				m_SetupExt.Controls.Add( m_Browse );

				// Initialize positions
				TabCtl_Resize( TabCtl, null );
			}

			// Add page
			TabCtl.TabPages.Add( m_SetupExt );

			// Assign resize control handler (needs to be unique)
			if ( m_TabCtl_Resize == null )
				m_TabCtl_Resize = new EventHandler( TabCtl_Resize );
			// Install can run more than once. The single cached delegate lets Remove detach
			// exactly the handler that was attached, and the page controls are built only on the
			// first call.
			TabCtl.Resize += m_TabCtl_Resize;
		}

		/// <summary>
		/// This requires that Install has already run, because m_LogFile is created there. Until
		/// the user edits the box, its text is the current m_FileName.
		/// </summary>
		void ILogExtensions.UpdateData(TabControl TabCtl)
		{
			// Save information from control handles to class data
			m_FileName = m_LogFile.Text;
		}

		/// <summary>
		/// The resize handler and page are only detached here. The controls stay alive so a later
		/// Install can reuse them with their current text.
		/// </summary>
		void ILogExtensions.Remove(TabControl TabCtl)
		{
			// Remove resize handler
			if ( m_TabCtl_Resize != null )
				TabCtl.Resize -= m_TabCtl_Resize;

			// Remove page
			TabCtl.TabPages.Remove( m_SetupExt );
		}

		void ILogExtensions.OtherEvent(TabControl TabCtl, LogExtensionEvent Event )
		{
			// Not used
		}

		/// <summary>
		/// The output file path doubles as this logger's display name.
		/// </summary>
		string ILogging.Name
		{
			get {return m_FileName;}
		}

		uint ILogging.MaxLevel
		{
			get { return m_LogLevel; }
			set { m_LogLevel = value; }
		}

		void ILogging.Log(uint Level, string Text, LogStyle Style )
		{
			// Just add text to output stream
			if ( m_Writer != null )
			{
				// Replace \n with \r\n
				string outText = Text.Replace("\r\n", "\n");
				// Collapsing CRLF to LF first means input that already uses CRLF is not doubled:
				// "a\r\nb\n" becomes "a\nb\n", then "a\r\nb\r\n".
				outText = outText.Replace("\n", "\r\n");
				m_Writer.Write( outText );
			}
		}

		void ILogging.BeforeTest( TestCaseInfo Test )
		{
			// Not used
		}

		void ILogging.AfterTest( TestCaseInfo Test )
		{
			// Not used
		}

		void ILogging.AfterChildTests( TestCaseInfo Test )
		{
			// Not used
		}

		void ILogging.BeforeSuite( System.Collections.IList Tests )
		{
			// If the previous suite never reached AfterSuite, its writer is closed here before the
			// new one opens, so the file handle is not left held.
			try
			{
				// Create/Open file
				if (m_Writer != null)
					m_Writer.Close();
				// Passing false truncates any earlier content, so each suite run starts the file
				// fresh. A failure to open leaves m_Writer null, and Log then writes nothing for
				// the whole suite.
				m_Writer = new StreamWriter( m_FileName, false );
			}
			catch ( Exception ex )
			{
				m_Writer = null;
				Trace.WriteLine( "TextFileLog: cannot open log file '" + m_FileName + "': " + ex.Message );
			}
		}

		void ILogging.AfterSuite( System.Collections.IList Tests )
		{
			if ( m_Writer != null )
			{
				m_Writer.Flush();
				m_Writer.Close();
			}
			// Clearing the writer makes any Log calls after the suite ends into no-ops.
			m_Writer = null;
		}
	}

	public interface ILogInstall
	{
		void Install();

		void Uninstall();
	}

	public interface ILogging
	{
		string Name { get; }

		uint MaxLevel { get; set; }

		void Log( uint Level, string Text, LogStyle Style );

		void BeforeTest( TestCaseInfo Test );

		void AfterTest( TestCaseInfo Test );

		void AfterChildTests( TestCaseInfo Test );

		void BeforeSuite( System.Collections.IList Tests );

		void AfterSuite( System.Collections.IList Tests );
	}

	public interface ILogAutoTrim
	{
		bool ByLine { get; set; }

		uint MaxLines { get; set; }

		uint TrimLinesBy { get; set; }

		ulong MaxChars { get; set; }

		ulong TrimCharsBy { get; set; }
	}

	public enum LogLevel
	{
		Bug = 1,
		Error = 2,
		Warning = 3,
		Info = 4,
		Verbose = 5,
		Dump = 6
	}

	public enum LogStyle
	{
		Normal = 0,
		Informational = 1,
		Important = 2,
		Unimportant = 3,
		Good = 4,
		Great = 5,
		Bad = 6,
		Horrible = 7,
	}

	public delegate TestResult TestCase( TestShell shell, TestCaseInfo test );

	public enum TestResult
	{
		/// <summary>
		/// Codes are compared by value elsewhere, so keep the numbers fixed.
		/// </summary>
		Passed = 0,			// All critical tests passed
		Failed = 1,			// One or more critical tests failed
		Ignored = 2,		// All tests to be ignored - they are not applicable
		Abort = 3,			// Stop current operation
		AbortAll = 4,		// Stop all operations
		NotRun = 5,
		Pending  = 6		// All critical tests passed (but child tests pending)
	}

	#region Extensions and Storage
	public interface ILogExtensions
	{
		void Install(TabControl TabCtl);

		void UpdateData(TabControl TabCtl);

		void Remove(TabControl TabCtl);

		void OtherEvent(TabControl TabCtl, LogExtensionEvent Event);
	}

	public enum LogExtensionEvent
	{
		Install,
		UpdateData,
		Remove
	}


	public interface ITextStorage
	{
		// These events must occur in this order
		// App start: Storg->LoadFrom, per module: Log->Install, Log->UpdateData, Log->Remove, App end: Storg->SaveTo
		bool LoadFrom(System.Collections.IDictionary Data);
		bool SaveTo(System.Collections.IDictionary Data);
	}

	public interface ITestShellAccess
	{
		TestShell AccessShell { get; set; }
	}

	public interface ITestModuleAccess
	{
		TestModule AccessModule { get; set; }
	}
	#endregion
}
