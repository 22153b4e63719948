using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;

namespace CSShell
{
	/// <summary>
	/// transparent Shell Window
	/// </summary>
	public class ShellWindow : System.Windows.Forms.Form, ITestShellAccess, ILogging, ILogAutoTrim, ILogExtensions, ITextStorage
	{
		#region Fields
		private System.Windows.Forms.MainMenu MainMenu;
		private System.Windows.Forms.ImageList ToolbarImgs;
		private System.Windows.Forms.RichTextBox ScreenLog;
		private System.Windows.Forms.StatusBar Status;
		private System.Windows.Forms.MenuItem FileMenu;
		private System.Windows.Forms.MenuItem miNewSettings;
		private System.Windows.Forms.MenuItem miReloadSettings;
		private System.Windows.Forms.MenuItem miLoadSettings;
		private System.Windows.Forms.MenuItem miSaveSettings;
		private System.Windows.Forms.MenuItem miSaveSettingsAs;
		private System.Windows.Forms.MenuItem miSaveAsDefaults;
		private System.Windows.Forms.MenuItem miSeperator0;
		private System.Windows.Forms.MenuItem miExit;
		private System.Windows.Forms.MenuItem EditMenu;
		private System.Windows.Forms.MenuItem miCopy;
		private System.Windows.Forms.MenuItem miClearScreen;
		private System.Windows.Forms.MenuItem miSeperator1;
		private System.Windows.Forms.MenuItem miFind;
		private System.Windows.Forms.MenuItem miFindNext;
		private System.Windows.Forms.MenuItem miFindNextRes;
		private System.Windows.Forms.MenuItem miFindNextFail;
		private System.Windows.Forms.MenuItem miFindNextPass;
		private System.Windows.Forms.MenuItem TestsMenu;
		private System.Windows.Forms.MenuItem miSelectTests;
		private System.Windows.Forms.MenuItem miRunTests;
		private System.Windows.Forms.MenuItem miAbortTests;
		private System.Windows.Forms.MenuItem OptionsMenu;
		private System.Windows.Forms.MenuItem miChangeLogDevs;
		private System.Windows.Forms.MenuItem miSetLogging;
		private System.Windows.Forms.MenuItem miRunOptions;
		private System.Windows.Forms.MenuItem miResultStats;
		private System.Windows.Forms.MenuItem miTopLevelStats;
		private System.Windows.Forms.MenuItem miTotalAllStats;
		private System.Windows.Forms.MenuItem miSeperator2;
		private System.Windows.Forms.MenuItem miFont;
		private System.Windows.Forms.MenuItem miToolbar;
		private System.Windows.Forms.MenuItem miStatusBar;
		private System.Windows.Forms.MenuItem HelpMenu;
		private System.Windows.Forms.MenuItem miAbout;
		private System.Windows.Forms.SaveFileDialog SaveFileDlg;
		private System.Windows.Forms.OpenFileDialog LoadFileDlg;
		private SuiteEditor SuiteEditorDlg;
		private ChgLogDevs ChgLogDevsDlg;
		private LogOpts LogOptsDlg;
		private RunOpts RunOptsDlg;

		#region Required Fields
		private System.ComponentModel.IContainer components;
		#endregion
		#endregion

		#region Variables
		/// <summary>
		/// Main Shell
		/// </summary>
		public TestShell m_Shell = null;

		// ILogging Storage
		private uint m_MaxLogLevel = 5;

		// ILogAutoTrim Storage
		private bool m_TrimByLines = true;
		private uint m_TrimLinesBy = 250;
		private uint m_TrimMaxLines = 1000;
		private ulong m_TrimCharsBy = 16384;
		private ulong m_TrimMaxChars = 65536;

		// ILogExtensions Storage
		private TabPage m_LogOptions = new TabPage("Window Log");

		// The text that Find asked for and Find Next looks for
		private string m_FindText = "";
		#endregion

		#region Constructor and Dispose
		/// <summary>
		/// ShellWindow Constructor
		/// </summary>
		public ShellWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Timer LogTimer = new Timer(components);
			LogTimer.Interval = 20;
			LogTimer.Tick += new EventHandler(LogQueued);
			LogTimer.Start();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ToolbarImgs = new System.Windows.Forms.ImageList(this.components);
			this.Status = new System.Windows.Forms.StatusBar();
			this.MainMenu = new System.Windows.Forms.MainMenu();
			this.FileMenu = new System.Windows.Forms.MenuItem();
			this.miNewSettings = new System.Windows.Forms.MenuItem();
			this.miReloadSettings = new System.Windows.Forms.MenuItem();
			this.miLoadSettings = new System.Windows.Forms.MenuItem();
			this.miSaveSettings = new System.Windows.Forms.MenuItem();
			this.miSaveSettingsAs = new System.Windows.Forms.MenuItem();
			this.miSaveAsDefaults = new System.Windows.Forms.MenuItem();
			this.miSeperator0 = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.EditMenu = new System.Windows.Forms.MenuItem();
			this.miCopy = new System.Windows.Forms.MenuItem();
			this.miClearScreen = new System.Windows.Forms.MenuItem();
			this.miSeperator1 = new System.Windows.Forms.MenuItem();
			this.miFind = new System.Windows.Forms.MenuItem();
			this.miFindNext = new System.Windows.Forms.MenuItem();
			this.miFindNextRes = new System.Windows.Forms.MenuItem();
			this.miFindNextFail = new System.Windows.Forms.MenuItem();
			this.miFindNextPass = new System.Windows.Forms.MenuItem();
			this.TestsMenu = new System.Windows.Forms.MenuItem();
			this.miSelectTests = new System.Windows.Forms.MenuItem();
			this.miRunTests = new System.Windows.Forms.MenuItem();
			this.miAbortTests = new System.Windows.Forms.MenuItem();
			this.OptionsMenu = new System.Windows.Forms.MenuItem();
			this.miChangeLogDevs = new System.Windows.Forms.MenuItem();
			this.miSetLogging = new System.Windows.Forms.MenuItem();
			this.miRunOptions = new System.Windows.Forms.MenuItem();
			this.miResultStats = new System.Windows.Forms.MenuItem();
			this.miTopLevelStats = new System.Windows.Forms.MenuItem();
			this.miTotalAllStats = new System.Windows.Forms.MenuItem();
			this.miSeperator2 = new System.Windows.Forms.MenuItem();
			this.miFont = new System.Windows.Forms.MenuItem();
			this.miToolbar = new System.Windows.Forms.MenuItem();
			this.miStatusBar = new System.Windows.Forms.MenuItem();
			this.HelpMenu = new System.Windows.Forms.MenuItem();
			this.miAbout = new System.Windows.Forms.MenuItem();
			this.ScreenLog = new System.Windows.Forms.RichTextBox();
			this.SaveFileDlg = new System.Windows.Forms.SaveFileDialog();
			this.LoadFileDlg = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// ToolbarImgs
			// 
			this.ToolbarImgs.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ToolbarImgs.ImageSize = new System.Drawing.Size(16, 26);
			this.ToolbarImgs.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// Status
			// 
			this.Status.Location = new System.Drawing.Point(0, 185);
			this.Status.Name = "Status";
			this.Status.Size = new System.Drawing.Size(368, 16);
			this.Status.TabIndex = 1;
			this.Status.Text = "Status";
			// 
			// MainMenu
			// 
			this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.FileMenu,
																					 this.EditMenu,
																					 this.TestsMenu,
																					 this.OptionsMenu,
																					 this.HelpMenu});
			// 
			// FileMenu
			// 
			this.FileMenu.Index = 0;
			this.FileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.miNewSettings,
																					 this.miReloadSettings,
																					 this.miLoadSettings,
																					 this.miSaveSettings,
																					 this.miSaveSettingsAs,
																					 this.miSaveAsDefaults,
																					 this.miSeperator0,
																					 this.miExit});
			this.FileMenu.Text = "&File";
			this.FileMenu.Popup += new System.EventHandler(this.FileMenu_Popup);
			// 
			// miNewSettings
			// 
			this.miNewSettings.Index = 0;
			this.miNewSettings.Text = "&New Settings";
			this.miNewSettings.Click += new System.EventHandler(this.miNewSettings_Click);
			// 
			// miReloadSettings
			// 
			this.miReloadSettings.Index = 1;
			this.miReloadSettings.Text = "&Reload Settings";
			this.miReloadSettings.Click += new System.EventHandler(this.miReloadSettings_Click);
			// 
			// miLoadSettings
			// 
			this.miLoadSettings.Index = 2;
			this.miLoadSettings.Text = "&Load Settings ...";
			this.miLoadSettings.Click += new System.EventHandler(this.miLoadSettings_Click);
			// 
			// miSaveSettings
			// 
			this.miSaveSettings.Index = 3;
			this.miSaveSettings.Text = "&Save Settings";
			this.miSaveSettings.Click += new System.EventHandler(this.miSaveSettings_Click);
			// 
			// miSaveSettingsAs
			// 
			this.miSaveSettingsAs.Index = 4;
			this.miSaveSettingsAs.Text = "Save Settings &As ...";
			this.miSaveSettingsAs.Click += new System.EventHandler(this.miSaveSettingsAs_Click);
			// 
			// miSaveAsDefaults
			// 
			this.miSaveAsDefaults.Index = 5;
			this.miSaveAsDefaults.Text = "Save Settings as &Defaults";
			this.miSaveAsDefaults.Click += new System.EventHandler(this.miSaveAsDefaults_Click);
			// 
			// miSeperator0
			// 
			this.miSeperator0.Index = 6;
			this.miSeperator0.Text = "-";
			// 
			// miExit
			// 
			this.miExit.Index = 7;
			this.miExit.Text = "E&xit";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// EditMenu
			// 
			this.EditMenu.Index = 1;
			this.EditMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.miCopy,
																					 this.miClearScreen,
																					 this.miSeperator1,
																					 this.miFind,
																					 this.miFindNext,
																					 this.miFindNextRes,
																					 this.miFindNextFail,
																					 this.miFindNextPass});
			this.EditMenu.Text = "&Edit";
			// 
			// miCopy
			// 
			this.miCopy.Index = 0;
			this.miCopy.Text = "&Copy";
			this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
			// 
			// miClearScreen
			// 
			this.miClearScreen.Index = 1;
			this.miClearScreen.Text = "C&lear Screen";
			this.miClearScreen.Click += new System.EventHandler(this.miClearScreen_Click);
			// 
			// miSeperator1
			// 
			this.miSeperator1.Index = 2;
			this.miSeperator1.Text = "-";
			// 
			// miFind
			// 
			this.miFind.Index = 3;
			this.miFind.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.miFind.Text = "&Find";
			this.miFind.Click += new System.EventHandler(this.miFind_Click);
			// 
			// miFindNext
			// 
			this.miFindNext.Index = 4;
			this.miFindNext.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.miFindNext.Text = "Find &Next";
			this.miFindNext.Click += new System.EventHandler(this.miFindNext_Click);
			// 
			// miFindNextRes
			// 
			this.miFindNextRes.Index = 5;
			this.miFindNextRes.Shortcut = System.Windows.Forms.Shortcut.F4;
			this.miFindNextRes.Text = "Find Next &Result";
			this.miFindNextRes.Click += new System.EventHandler(this.miFindNextRes_Click);
			// 
			// miFindNextFail
			// 
			this.miFindNextFail.Index = 6;
			this.miFindNextFail.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.miFindNextFail.Text = "Find Next F&ail";
			this.miFindNextFail.Click += new System.EventHandler(this.miFindNextFail_Click);
			// 
			// miFindNextPass
			// 
			this.miFindNextPass.Index = 7;
			this.miFindNextPass.Shortcut = System.Windows.Forms.Shortcut.F6;
			this.miFindNextPass.Text = "Find Next &Pass";
			this.miFindNextPass.Click += new System.EventHandler(this.miFindNextPass_Click);
			// 
			// TestsMenu
			// 
			this.TestsMenu.Index = 2;
			this.TestsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.miSelectTests,
																					  this.miRunTests,
																					  this.miAbortTests});
			this.TestsMenu.Text = "&Tests";
			this.TestsMenu.Popup += new System.EventHandler(this.TestsMenu_Popup);
			// 
			// miSelectTests
			// 
			this.miSelectTests.Index = 0;
			this.miSelectTests.Text = "&Select tests ...";
			this.miSelectTests.Click += new System.EventHandler(this.miSelectTests_Click);
			// 
			// miRunTests
			// 
			this.miRunTests.Index = 1;
			this.miRunTests.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
			this.miRunTests.Text = "&Run tests";
			this.miRunTests.Click += new System.EventHandler(this.miRunTests_Click);
			// 
			// miAbortTests
			// 
			this.miAbortTests.Index = 2;
			this.miAbortTests.Text = "&Abort tests";
			this.miAbortTests.Click += new System.EventHandler(this.miAbortTests_Click);
			// 
			// OptionsMenu
			// 
			this.OptionsMenu.Index = 3;
			this.OptionsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.miChangeLogDevs,
																						this.miSetLogging,
																						this.miRunOptions,
																						this.miResultStats,
																						this.miSeperator2,
																						this.miFont,
																						this.miToolbar,
																						this.miStatusBar});
			this.OptionsMenu.Text = "&Options";
			this.OptionsMenu.Popup += new System.EventHandler(this.OptionsMenu_Popup);
			// 
			// miChangeLogDevs
			// 
			this.miChangeLogDevs.Index = 0;
			this.miChangeLogDevs.Text = "Change Log Devices";
			this.miChangeLogDevs.Click += new System.EventHandler(this.miChangeLogDevs_Click);
			// 
			// miSetLogging
			// 
			this.miSetLogging.Index = 1;
			this.miSetLogging.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
			this.miSetLogging.Text = "Set Logging...";
			this.miSetLogging.Click += new System.EventHandler(this.miSetLogging_Click);
			// 
			// miRunOptions
			// 
			this.miRunOptions.Index = 2;
			this.miRunOptions.Text = "Run Options...";
			this.miRunOptions.Click += new System.EventHandler(this.miRunOptions_Click);
			// 
			// miResultStats
			// 
			this.miResultStats.Index = 3;
			this.miResultStats.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.miTopLevelStats,
																						  this.miTotalAllStats});
			this.miResultStats.Text = "Result Statistics";
			this.miResultStats.Popup += new System.EventHandler(this.miResultStats_Popup);
			// 
			// miTopLevelStats
			// 
			this.miTopLevelStats.Checked = true;
			this.miTopLevelStats.Index = 0;
			this.miTopLevelStats.Text = "Top-Level";
			this.miTopLevelStats.Click += new System.EventHandler(this.miTopLevelStats_Click);
			// 
			// miTotalAllStats
			// 
			this.miTotalAllStats.Checked = true;
			this.miTotalAllStats.Index = 1;
			this.miTotalAllStats.Text = "Total All";
			this.miTotalAllStats.Click += new System.EventHandler(this.miTotalStats_Click);
			// 
			// miSeperator2
			// 
			this.miSeperator2.Index = 4;
			this.miSeperator2.Text = "-";
			// 
			// miFont
			// 
			this.miFont.Enabled = false;
			this.miFont.Index = 5;
			this.miFont.Text = "Font";
			// 
			// miToolbar
			// 
			this.miToolbar.Index = 6;
			this.miToolbar.Text = "Toolbar";
			// 
			// miStatusBar
			// 
			this.miStatusBar.Index = 7;
			this.miStatusBar.Text = "Status Bar";
			this.miStatusBar.Click += new System.EventHandler(this.miStatusBar_Click);
			// 
			// HelpMenu
			// 
			this.HelpMenu.Index = 4;
			this.HelpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.miAbout});
			this.HelpMenu.Text = "&Help";
			// 
			// miAbout
			// 
			this.miAbout.Index = 0;
			this.miAbout.Text = "About...";
			this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
			// 
			// ScreenLog
			// 
			this.ScreenLog.HideSelection = false;
			this.ScreenLog.Name = "ScreenLog";
			this.ScreenLog.ReadOnly = true;
			this.ScreenLog.Size = new System.Drawing.Size(368, 184);
			this.ScreenLog.TabIndex = 2;
			this.ScreenLog.Text = "";
			// 
			// SaveFileDlg
			// 
			this.SaveFileDlg.DefaultExt = "xml";
			this.SaveFileDlg.Filter = "XML Profiles|*.xml|All files|*.*";
			// 
			// LoadFileDlg
			// 
			this.LoadFileDlg.Filter = "XML Profiles|*.xml|All files|*.*";
			// 
			// ShellWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(368, 201);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ScreenLog,
																		  this.Status});
			this.Menu = this.MainMenu;
			this.Name = "ShellWindow";
			this.Text = "C# Shell";
			this.SizeChanged += new System.EventHandler(this.ShellWindow_SizeChanged);
			this.ResumeLayout(false);
		}
		#endregion

		#region Window Forms Events
		// Public Methods for Support
		/// <summary>
		/// Checks that a test shell is associated with this window, telling the user if not.
		/// </summary>
		public bool ValidateShell()
		{
			if (m_Shell == null)
			{
				MessageBox.Show(this, "The specified action cannot be completed, " + 
										"because there is no test shell associated with this window!",
										"No Test Shell!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Selects from the current selected text to the end of the screen line.
		/// </summary>
		public void HighlightToEOL()
		{
			// Expands the selection to cover the whole screen line that contains the selection
			// start.
			int iFrom = ScreenLog.SelectionStart;
			int iRow;

			// Returns when the caret is at the end of the text, because there is no line there to
			// highlight.
			if (iFrom >= ScreenLog.Text.Length) return;
			// Walks back until the character belongs to an earlier line. iFrom then rests one
			// position before the start of the line.
			for (iRow = ScreenLog.GetLineFromCharIndex(iFrom); iFrom >= 0; iFrom--)
			{
				if (iRow != ScreenLog.GetLineFromCharIndex(iFrom)) break;
			}

			iFrom ++;
			// Uses the length of the line held in Lines, so the trailing line break is not
			// selected.
			ScreenLog.Select(iFrom, ScreenLog.Lines[iRow].Length);

		}
		
		/// <summary>
		/// Lays out the controls by hand. The log fills the client area, minus the status bar
		/// height when the bar is visible.
		/// </summary>
		private void ShellWindow_SizeChanged(object sender, EventArgs e)
		{
			ScreenLog.Left = 0;
			ScreenLog.Top = 0;
			ScreenLog.Width = ClientSize.Width;
			ScreenLog.Height = ClientSize.Height;
			if (Status.Visible) ScreenLog.Height -= Status.Height;
		}

		/// <summary>
		/// File Menu Opened
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void FileMenu_Popup(object sender, EventArgs e)
		{
			if (m_Shell == null) return;

            // Profile changes are blocked while tests are running.
            bool bEnable = m_Shell.RunningTests == false;
			miNewSettings.Enabled = bEnable;
			miReloadSettings.Enabled = bEnable;
			miLoadSettings.Enabled = bEnable;
			miSaveSettings.Enabled = bEnable;
			miSaveSettingsAs.Enabled = bEnable;
			miSaveAsDefaults.Enabled = bEnable;
		}

		/// <summary>
		/// New shell settings in the Shell
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miNewSettings_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;
            m_Shell.LoadDefaultProfile();
		}


		/// <summary>
		/// Reload recently loaded settings
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miReloadSettings_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;
            // When the last file no longer exists, the user is asked to pick another one.
            if (File.Exists(m_Shell.FileName)) m_Shell.LoadFromFile();
			else miLoadSettings_Click(sender, e);
		}

		/// <summary>
		/// Load the shell settings from a specific XML file
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miLoadSettings_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;
			if (LoadFileDlg.ShowDialog(this) == DialogResult.OK) m_Shell.LoadFromFile(LoadFileDlg.FileName);
		}

		/// <summary>
		/// Save the shell settings
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miSaveSettings_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;
			// The default profile and an unnamed profile are never overwritten in place. Both go
			// through Save As instead.
			if ((m_Shell.IsUsingDefaultProfile) || 
			    (m_Shell.FileName == "")) miSaveSettingsAs_Click(sender, e);
			else m_Shell.SaveToFile();
		}

		/// <summary>
		/// Save the shell settings to an XML file specified by user
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miSaveSettingsAs_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;
			if (SaveFileDlg.ShowDialog(this) == DialogResult.OK) m_Shell.SaveToFile(SaveFileDlg.FileName);
		}

		/// <summary>
		/// Save the shell settings as the defaults
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miSaveAsDefaults_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;
			m_Shell.SaveDefaultProfile();
		}

		/// <summary>
		/// Quit the shell, closing all child windows
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		private void miExit_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;
			m_Shell.Stop();
		}

		private void miCopy_Click(object sender, EventArgs e)
		{
			// The log stores line breaks as LF, and the clipboard copy gets CRLF. Passing true
			// keeps the data on the clipboard after the application exits.
			string s = ScreenLog.Text.Replace("\n", "\r\n");
			Clipboard.SetDataObject(s, true);
		}

		private void miClearScreen_Click(object sender, EventArgs e)
		{
			ScreenLog.Clear();
		}

		/// <summary>
		/// Asks for a text, then searches the window for it
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miFind_Click(object sender, EventArgs e)
		{
			Form dlgFind = new Form();
			TextBox tbText = new TextBox();
			Button btnOK = new Button();
			tbText.Text = m_FindText;
			tbText.SetBounds(8, 8, 208, 20);
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(224, 6, 64, 24);
			dlgFind.Text = "Find";
			dlgFind.ClientSize = new System.Drawing.Size(296, 36);
			dlgFind.FormBorderStyle = FormBorderStyle.FixedDialog;
			dlgFind.Controls.AddRange(new Control[] { tbText, btnOK });
			dlgFind.AcceptButton = btnOK;
			if (dlgFind.ShowDialog(this) != DialogResult.OK || tbText.Text == "") return;
			m_FindText = tbText.Text;
			miFindNext_Click(sender, e);
		}

		/// <summary>
		/// Searches the window for the next match
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miFindNext_Click(object sender, EventArgs e)
		{
			if (m_FindText == "") { miFind_Click(sender, e); return; }
			// Searches from the end of the selection, and wraps around to the start once.
			int j = ScreenLog.Text.IndexOf(m_FindText, ScreenLog.SelectionStart + ScreenLog.SelectionLength);
			if (j < 0)
			{
				Status.Text = "Search passed end of document.";
				j = ScreenLog.Text.IndexOf(m_FindText);
				if (j < 0) Status.Text = "\"" + m_FindText + "\" could not be found in the window log.";
			}
			if (j >= 0) ScreenLog.Select(j, m_FindText.Length);
		}

		/// <summary>
		/// Searches the window for the next match and highlights it
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miFindNextRes_Click(object sender, EventArgs e)
		{
			// Looks for the next result marker such as "PASSED:" by visiting every colon and
			// reading the word that ends at it. The word must match a marker exactly, so text like
			// "XPASSED:" is not a hit.
			int i = 0, j, k;
			string s;
			bool bFound = false;
			ArrayList al = new ArrayList();
			al.Add(TestResult.Passed.ToString().ToUpper() + ":");
			al.Add(TestResult.Failed.ToString().ToUpper() + ":");
            al.Add(TestResult.Ignored.ToString().ToUpper() + ":");
			al.Add(TestResult.Abort.ToString().ToUpper() + ":");
			al.Add(TestResult.AbortAll.ToString().ToUpper() + ":");

			// Pass 0 searches from the end of the current selection. Pass 1 wraps around and
			// searches from the start of the log.
			for (int t = 0; (!bFound) && (t < 2); t ++)
			{
				// The else pairs with the inner if. When the caret is at or near the end, the
				// search goes straight to the wrap-around pass.
				if (t == 0) if (ScreenLog.SelectionStart >= (ScreenLog.Text.Length - 1)) t = 1;
				else
				{
					i = ScreenLog.SelectionStart + ScreenLog.SelectedText.Length;
					if (i >= ScreenLog.Text.Length) 
					{
						t = 1;
						i = 0;
					}
				}

				if (t == 1) i = 0;

				do
				{
					j = ScreenLog.Text.IndexOf(":", i);
					// i moves past the colon, so the next IndexOf cannot find the same colon
					// again.
					i = j + 1;
					if (j < 0) break;
					// Walks back from the colon to the previous space or to the start of its line,
					// whichever comes first.
					for (k = ScreenLog.GetLineFromCharIndex(j); (j >= 0); j--)
					{
						if (ScreenLog.Text[j] == ' ') break;
						if (k != ScreenLog.GetLineFromCharIndex(j)) break;
					}
					// Steps forward off the space, or off the last character of the previous line,
					// onto the first character of the word.
					j ++;

					// s runs from the start of the word up to and including the colon.
					s = ScreenLog.Text.Substring(j, i - j);
					foreach (string resultS in al) if (s == resultS)
					{
						bFound = true;
						ScreenLog.Select(j, resultS.Length);
						break;
					}
				} while ((!bFound) && (i < ScreenLog.Text.Length));

				// j < 0 means IndexOf ran out of colons during this pass.
				if (j < 0)
				{
					if (t == 0) Status.Text = "Search passed end of document.";
					else Status.Text = "No results found.";
				}
				else HighlightToEOL();
			}
		}

		/// <summary>
		/// Searches the window for the next failure and highlights it
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miFindNextFail_Click(object sender, EventArgs e)
		{
			int i;
			string sFail = TestResult.Failed.ToString().ToUpper() + ":";

			// A caret at or next to the end of the text restarts the search from the top.
			if (ScreenLog.SelectionStart >= (ScreenLog.Text.Length - 1)) i = 0;
			else
			{
				i = ScreenLog.SelectionStart + ScreenLog.SelectedText.Length;
				if (i >= ScreenLog.Text.Length) i = 0;
			}

			// When Find succeeds the match is selected, and HighlightToEOL then widens that
			// selection to the full line.
			int j = ScreenLog.Find(sFail, i, RichTextBoxFinds.MatchCase);
			if (j < 0) 
			{
				Status.Text = "Search passed end of document.";
				// Wraps around to the start once. The status text reports the wrap, or reports
				// that there is no match at all.
				j = ScreenLog.Find(sFail, 0, RichTextBoxFinds.MatchCase);
				if (j < 0) Status.Text = "No failures could be found in the window log.";
			}
			if (j >= 0) ScreenLog.Select(j, sFail.Length);
			HighlightToEOL();
		}

		/// <summary>
		/// Searches the window for the next pass and highlights it
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miFindNextPass_Click(object sender, EventArgs e)
		{
			int i;
			string sFail = TestResult.Passed.ToString().ToUpper() + ":";

			// A caret at or next to the end of the text restarts the search from the top.
			if (ScreenLog.SelectionStart >= (ScreenLog.Text.Length - 1)) i = 0;
			else
			{
				i = ScreenLog.SelectionStart + ScreenLog.SelectedText.Length;
				if (i >= ScreenLog.Text.Length) i = 0;
			}

			// When Find succeeds the match is selected, which HighlightToEOL then extends to the
			// whole line.
			int j = ScreenLog.Find(sFail, i, RichTextBoxFinds.MatchCase);
			if (j < 0) 
			{
				Status.Text = "Search passed end of document.";
				j = ScreenLog.Find(sFail, 0, RichTextBoxFinds.MatchCase);
				if (j < 0) Status.Text = "No passes could be found in the window log.";
			}
			if (j >= 0) ScreenLog.Select(j, sFail.Length);
			HighlightToEOL();
		}

		/// <summary>
		/// Prepare menu before showing it
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void TestsMenu_Popup(object sender, EventArgs e) 
		{
			if (m_Shell == null) return;
			miRunTests.Enabled = (!m_Shell.RunningTests);
			miSelectTests.Enabled = (!m_Shell.RunningTests);
			// Abort is offered only while tests run and no abort is already under way.
			if ((m_Shell.RunningTests) && (!m_Shell.AbortingTests))
				miAbortTests.Enabled = true;
			else miAbortTests.Enabled = false;
		}

		/// <summary>
		/// Open and use Suite Editor
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		private void miSelectTests_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;

            if (m_Shell.RunningTests) 
                MessageBox.Show("Tests are running, please finish or abort them to use the Suite Editor");
			else
			{
				((ILogging)this).Log(0, "Loading Suite Editor\n", LogStyle.Unimportant);
                // The dialog is created once and reused, and it is refreshed from the shell each
                // time it is opened.
                if (SuiteEditorDlg == null) SuiteEditorDlg = new SuiteEditor();
                SuiteEditorDlg.BaseTests = m_Shell.Module.Tests;
                SuiteEditorDlg.SuiteTests = m_Shell.Tests;
                SuiteEditorDlg.ShowDialog(this);
			}
		}

		/// <summary>
		/// Run the Shell's tests in the background of the application
		/// provided that no other tests are running
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		private void miRunTests_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;
			m_Shell.RunTestsInThread();
		}

		/// <summary>
		/// Causes the shell to attempt to abort any running tests
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		private void miAbortTests_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;
			m_Shell.AbortInNewThread();
		}

		/// <summary>
		/// Prepare the menu before it is shown
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void OptionsMenu_Popup(object sender, EventArgs e) 
		{
			if (m_Shell == null) return;
			miStatusBar.Checked = Status.Visible;
			miToolbar.Enabled = false;
			
			// Logging and statistics options are locked while tests are running.
			bool bEnable = (m_Shell.RunningTests == false);
			miChangeLogDevs.Enabled = bEnable;
			miSetLogging.Enabled = bEnable;
			miRunOptions.Enabled = bEnable;
			miResultStats.Enabled = bEnable;
		}

		/// <summary>
		/// Change which logging devices are active in the shell
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		private void miChangeLogDevs_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;
            // The dialog is created once and reused, and its Devices are reassigned from the shell
            // on every open.
            if (ChgLogDevsDlg == null) ChgLogDevsDlg = new ChgLogDevs();
			ChgLogDevsDlg.Devices = m_Shell.LogDevices; 
			ChgLogDevsDlg.ShowDialog(this);
		}

		/// <summary>
		/// Add or remove different forms of test suite extensions
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miSetLogging_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;
            // The dialog is created once and reused, and its Devices are reassigned from the shell
            // on every open.
            if (LogOptsDlg == null) LogOptsDlg = new LogOpts();
			LogOptsDlg.Devices = m_Shell.LogDevices; 
			LogOptsDlg.ShowDialog(this);
		}

		/// <summary>
		/// Change general testing settings
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miRunOptions_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;
			// The dialog is created once and reused, and its shell link is reassigned on every
			// open.
			if (RunOptsDlg == null) RunOptsDlg = new RunOpts();
			((ITestShellAccess)RunOptsDlg).AccessShell = m_Shell; 
			RunOptsDlg.ShowDialog(this);
		}

		/// <summary>
		/// Called each time the Result Statistics menu option is shown. Checks the results
		/// determining which sub-menus are selected.
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miResultStats_Popup(object sender, EventArgs e) 
		{
			// Syncs the check marks with the shell each time the submenu opens, because the shell
			// can change these values elsewhere.
			if (!ValidateShell()) return;
			miTopLevelStats.Checked = m_Shell.TopLevelStats; 
			miTotalAllStats.Checked = m_Shell.TotalStats; 
		}

		/// <summary>
		/// Turn top-level stats on or off
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miTopLevelStats_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;
			m_Shell.TopLevelStats = !m_Shell.TopLevelStats; 
		}

		/// <summary>
		/// Turn total stats on or off
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miTotalStats_Click(object sender, EventArgs e)
		{
			if (!ValidateShell()) return;
			m_Shell.TotalStats = !m_Shell.TotalStats; 
		}

		// Simple Window Changes
		/// <summary>
		/// Show or hide the status bar
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miStatusBar_Click(object sender, EventArgs e)
		{
			// Checked was set from Status.Visible when the menu opened, so inverting it toggles
			// the bar. The layout is then redone so the log grows or shrinks to match.
			Status.Visible = !miStatusBar.Checked;
			ShellWindow_SizeChanged(this, null);
		}

		/// <summary>
		/// Show version information
		/// </summary>
		/// <param name="sender">Invoker</param>
		/// <param name="e">Arguments</param>
		public void miAbout_Click(object sender, EventArgs e)
		{
			MessageBox.Show("C# Shell by Sample Developer\n" + 
			                "Copyright (c) 2002, Sample Company. All right reserved.\n" +
			                "Special Thanks to Sample Tester, Other Tester, and all of Sample Users DL", 
			                "About C# Shell");
		}
		#endregion

		// Implementable Classes
		#region Interface Implementations
		#region ITestShellAccess Implementation
		TestShell ITestShellAccess.AccessShell
		{
			get { return m_Shell; }
			set { m_Shell = value; }
		}
		#endregion

		#region ILogging Implementation
		string ILogging.Name
		{
			get { return "Window"; }
		}

		uint ILogging.MaxLevel
		{
			get { return m_MaxLogLevel; }
			set { m_MaxLogLevel = value; }
		}

		private Queue m_LogQueue = new Queue();

		// Writes the texts that other threads handed over, in the order they came, for a tenth of
		// a second at most a tick. The timer ticks only when the window's thread is idle, so that
		// it takes input and paints between the ticks.
		private void LogQueued(object sender, EventArgs e)
		{
			object[] Entry;
			DateTime End = DateTime.Now.AddMilliseconds(100);
			while (DateTime.Now < End)
			{
				lock (m_LogQueue)
				{
					System.Threading.Monitor.PulseAll(m_LogQueue);
					if (0 == m_LogQueue.Count)
						return;
					Entry = (object[])m_LogQueue.Dequeue();
				}
				((ILogging)this).Log((uint)Entry[0], (string)Entry[1], (LogStyle)Entry[2]);
			}
		}

		/// <summary>
		/// Trims the log first, then appends Text in the colour and font chosen by Style. Trimming
		/// happens before the append, so the log can briefly hold one entry more than the limit.
		/// </summary>
		void ILogging.Log(uint Level, string Text, LogStyle Style)
		{
			int i, j;

			// The test thread hands the text to the window's thread without waiting for it to be
			// written, as Abort joins the test thread from the window's thread: the texts wait in a
			// queue that the window's timer empties in order. A full queue holds the test thread back
			// until the window's thread has written some, a second at most, so that it stays bounded.
			if (InvokeRequired)
			{
				lock (m_LogQueue)
				{
					if (m_LogQueue.Count >= 250)
						System.Threading.Monitor.Wait(m_LogQueue, 1000);
					m_LogQueue.Enqueue(new object[] { Level, Text, Style });
				}
				return;
			}

			// Auto-trim functionality
			if (m_TrimByLines)
			{
				// In line mode the trim starts only once the line count passes TrimMaxLines. It
				// then removes the first TrimLinesBy lines in one cut. For example, with 1001
				// lines of 40 characters, the first 250 lines are cut, which is 250 * 41 = 10250
				// characters.
				if (ScreenLog.Lines.Length > m_TrimMaxLines)
				{
					i = 0;
					for (j = 0; j < m_TrimLinesBy; j ++)
					{
						i += ScreenLog.Lines[j].Length;
						// Lines drops the line breaks, so one is added back for each line to keep
						// the character count aligned with Text.
						i ++;
					}

					ScreenLog.Select(0, i);
					// ReadOnly is lifted only around the removal, because a read-only box does not
					// remove the selected text. The clipboard is left untouched.
					ScreenLog.ReadOnly = false;
					ScreenLog.SelectedText = "";
					ScreenLog.ReadOnly = true;
				}
			}
			else
			{
				// In character mode the check and the cut work on raw character counts. For
				// example, at 65537 characters with the default values, the first 16384 characters
				// are removed.
				if (ScreenLog.Text.Length > (int)m_TrimMaxChars)
				{
					ScreenLog.Select(0, (int)m_TrimCharsBy);
					ScreenLog.ReadOnly = false;
					ScreenLog.SelectedText = "";
					ScreenLog.ReadOnly = true;
				}
			}

			// Add the Text to the text box
			ScreenLog.Select(ScreenLog.Text.Length, 0);
			// The leading spaces are appended before the style is set, so indentation is never
			// underlined or bolded. The for loop has an empty body, and the AppendText below it
			// runs once, after the loop ends.
			int k = 0;
			for (k = 0; (k < Text.Length) && (Text[k] == ' '); k ++);
				ScreenLog.AppendText(Text.Substring(0, k));
			Text = Text.Substring(k);
			// The text goes in first and is then selected for the style, because Mono styles no
			// empty selection after the leading spaces. Line breaks are first reduced to LF and then
			// expanded to CRLF, so existing CRLF pairs are not doubled. For example, "a\r\nb" becomes
			// "a\nb" and then "a\r\nb" again. A NUL (the end of a device's string) is left out: the
			// box would count it in Text but not place it, and later text would land out of order.
			i = ScreenLog.Text.Length;
			ScreenLog.SelectedText = Text.Replace("\0", "").Replace("\r\n", "\n").Replace("\n", "\r\n");
			ScreenLog.Select(i, ScreenLog.Text.Length - i);
			// Any style not listed here keeps whatever font and colour the selection already had.
			switch (Style)
			{
				case LogStyle.Normal: // Normal
					ScreenLog.SelectionFont = new System.Drawing.Font(ScreenLog.Font.FontFamily, ScreenLog.Font.Size,
						System.Drawing.FontStyle.Regular);
					ScreenLog.SelectionColor = System.Drawing.Color.Black;
					break;

				case LogStyle.Informational: // Informational
					ScreenLog.SelectionFont = new System.Drawing.Font(ScreenLog.Font.FontFamily, ScreenLog.Font.Size, 
						System.Drawing.FontStyle.Regular);
					ScreenLog.SelectionColor = System.Drawing.Color.Blue;
					break;

				case LogStyle.Important: // Important
					ScreenLog.SelectionFont = new System.Drawing.Font(ScreenLog.Font.FontFamily, ScreenLog.Font.Size,
						System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
					ScreenLog.SelectionColor = System.Drawing.Color.Blue;
					break;

				case LogStyle.Unimportant: // Unimportant
					ScreenLog.SelectionFont = new System.Drawing.Font(ScreenLog.Font.FontFamily, ScreenLog.Font.Size,
						System.Drawing.FontStyle.Regular);
					ScreenLog.SelectionColor = System.Drawing.Color.Gray;
					break;

				case LogStyle.Good: // Good
					ScreenLog.SelectionFont = new System.Drawing.Font(ScreenLog.Font.FontFamily, ScreenLog.Font.Size,
						System.Drawing.FontStyle.Regular);
					ScreenLog.SelectionColor = System.Drawing.Color.Green;
					break;

				case LogStyle.Great: // Great
					ScreenLog.SelectionFont = new System.Drawing.Font(ScreenLog.Font.FontFamily, ScreenLog.Font.Size,
						System.Drawing.FontStyle.Bold);
					ScreenLog.SelectionColor = System.Drawing.Color.Green;
					break;

				case LogStyle.Bad: // Bad
					ScreenLog.SelectionFont = new System.Drawing.Font(ScreenLog.Font.FontFamily, ScreenLog.Font.Size,
						System.Drawing.FontStyle.Regular);
					ScreenLog.SelectionColor = System.Drawing.Color.Red;
					break;

				case LogStyle.Horrible: // Horrible
					ScreenLog.SelectionFont = new System.Drawing.Font(ScreenLog.Font.FontFamily, ScreenLog.Font.Size,
						System.Drawing.FontStyle.Bold);
					ScreenLog.SelectionColor = System.Drawing.Color.Red;
					break;
			}
			
			// Put the most important events in the main window
			switch (Style)
			{
				// Only these styles copy their text to the status bar. Normal and Unimportant text
				// appears in the log only.
				case LogStyle.Informational: // Informational
				case LogStyle.Important: // Important
				case LogStyle.Good: // Good
				case LogStyle.Great: // Great
				case LogStyle.Bad: // Bad
				case LogStyle.Horrible: // Horrible
					Status.Text = Text.Trim();
					break;
			}

			ScreenLog.Select(ScreenLog.Text.Length, 0);
		}

		void ILogging.BeforeTest(TestCaseInfo Test)
		{
		}

		void ILogging.AfterTest(TestCaseInfo Test)
		{
		}

		void ILogging.AfterChildTests(TestCaseInfo Test)
		{
		}

		void ILogging.BeforeSuite(IList Tests)
		{
		}

		void ILogging.AfterSuite(IList Tests)
		{
		}
		#endregion

		#region ILogAutoTrim Implementation
		bool ILogAutoTrim.ByLine
		{
			get { return m_TrimByLines; }
			set { m_TrimByLines = value; }
		}

		uint ILogAutoTrim.MaxLines
		{
			get { return m_TrimMaxLines; }
			set { m_TrimMaxLines = value; }
		}
		
		uint ILogAutoTrim.TrimLinesBy
		{
			get { return m_TrimLinesBy; }
			set { m_TrimLinesBy = value; }
		}
		
		ulong ILogAutoTrim.MaxChars
		{
			get { return m_TrimMaxChars; }
			set { m_TrimMaxChars = value; }
		}
		
		ulong ILogAutoTrim.TrimCharsBy
		{
			get { return m_TrimCharsBy; }
			set { m_TrimCharsBy = value; }
		}
		#endregion

		#region ILogExtensions Implementation
		void ILogExtensions.Install(TabControl TabCtl)
		{
			// The same TabPage instance is added here and removed in Remove, so it must not be
			// installed in two tab controls at once.
			TabCtl.TabPages.Add(m_LogOptions);
		}
		
		void ILogExtensions.UpdateData(TabControl TabCtl)
		{
		}
		
		void ILogExtensions.Remove(TabControl TabCtl)
		{
			TabCtl.TabPages.Remove(m_LogOptions);
		}
		
		void ILogExtensions.OtherEvent(TabControl TabCtl, LogExtensionEvent Event)
		{
		}
		#endregion

		#region ITextStorage Implementation
		bool ITextStorage.LoadFrom(IDictionary Data)
		{
			// All five keys must be present, because a missing key throws here on ToString of
			// null. A value that does not parse as bool, uint or ulong throws as well.
			m_TrimByLines = bool.Parse(Data["TrimByLine"].ToString());
			m_TrimLinesBy = uint.Parse(Data["TrimLinesBy"].ToString());
			m_TrimMaxLines = uint.Parse(Data["TrimMaxLines"].ToString());
			m_TrimCharsBy = ulong.Parse(Data["TrimCharsBy"].ToString());
			m_TrimMaxChars = ulong.Parse(Data["TrimMaxChars"].ToString());

			return true;
		}

		bool ITextStorage.SaveTo(IDictionary Data)
		{
			// Uses the same key names that LoadFrom reads, so saved data can be loaded back.
			Data.Add("TrimByLine", m_TrimByLines.ToString());
			Data.Add("TrimLinesBy", m_TrimLinesBy.ToString());
			Data.Add("TrimMaxLines", m_TrimMaxLines.ToString());
			Data.Add("TrimCharsBy", m_TrimCharsBy.ToString());
			Data.Add("TrimMaxChars", m_TrimMaxChars.ToString());
			return true;
		}
		#endregion
		#endregion

		#region Properties
		/// <summary>
		/// Getting the Tests Menu
		/// </summary>
		public System.Windows.Forms.MenuItem TheTestsMenu
		{
			get { return TestsMenu; }
		}
		#endregion
	}
}
