/*
 * A dialog that lets the user pick one logging device from a list and edit its maximum level and
 * its automatic trimming settings. Assigning Devices fills the device combo, selects the first
 * entry and copies that device's settings into the controls through QuerySetupInfo. Level edits go
 * to the device as soon as they are typed. The other edits are written back by UpdateSetupInfo
 * when the user switches device, clicks OK or Change Devices, or closes the form with an OK
 * result. A device that implements ILogExtensions installs its own controls into the tab control,
 * and they are removed before another device is queried.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace CSShell
{
  /// <summary>
  /// Logging options.
  /// </summary>
  public class LogOpts : System.Windows.Forms.Form
  {
    private System.Windows.Forms.ComboBox Dest;
    private System.Windows.Forms.Label lblDest;
    /// <summary>
    /// The level box keeps the default editable style, so typed text is accepted as well as the 1
    /// to 20 entries, and UpdateLevel parses whatever text it holds.
    /// </summary>
    private System.Windows.Forms.ComboBox Level;
    private System.Windows.Forms.Label lblLevel;
    private System.Windows.Forms.Button OK;
    private System.Windows.Forms.TabControl LogSetup;
    private System.Windows.Forms.TabPage General;
    private System.Windows.Forms.GroupBox gbTrim;
    private System.Windows.Forms.TextBox TrimCharsBy;
    private System.Windows.Forms.TextBox MaxChars;
    private System.Windows.Forms.Label lblTrimCharsBy;
    private System.Windows.Forms.Label lblMaxChars;
    private System.Windows.Forms.TextBox TrimLinesBy;
    private System.Windows.Forms.TextBox MaxLines;
    private System.Windows.Forms.Label lblTrimLinesBy;
    private System.Windows.Forms.Label lblMaxLines;
    private System.Windows.Forms.RadioButton TrimByChar;
    private System.Windows.Forms.RadioButton TrimByLine;
    private System.Windows.Forms.Button ChgDevices;
    private System.Windows.Forms.ToolTip LogTip;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Constructor
    /// </summary>
    public LogOpts()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Dispose
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
        components.Dispose();
      base.Dispose( disposing );
    }

    /// <summary>
    /// Initialize
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.Dest = new System.Windows.Forms.ComboBox();
      this.lblDest = new System.Windows.Forms.Label();
      this.Level = new System.Windows.Forms.ComboBox();
      this.lblLevel = new System.Windows.Forms.Label();
      this.OK = new System.Windows.Forms.Button();
      this.LogSetup = new System.Windows.Forms.TabControl();
      this.General = new System.Windows.Forms.TabPage();
      this.gbTrim = new System.Windows.Forms.GroupBox();
      this.TrimCharsBy = new System.Windows.Forms.TextBox();
      this.MaxChars = new System.Windows.Forms.TextBox();
      this.lblTrimCharsBy = new System.Windows.Forms.Label();
      this.lblMaxChars = new System.Windows.Forms.Label();
      this.TrimLinesBy = new System.Windows.Forms.TextBox();
      this.MaxLines = new System.Windows.Forms.TextBox();
      this.lblTrimLinesBy = new System.Windows.Forms.Label();
      this.lblMaxLines = new System.Windows.Forms.Label();
      this.TrimByChar = new System.Windows.Forms.RadioButton();
      this.TrimByLine = new System.Windows.Forms.RadioButton();
      this.ChgDevices = new System.Windows.Forms.Button();
      this.LogTip = new System.Windows.Forms.ToolTip( this.components );
      this.LogSetup.SuspendLayout();
      this.General.SuspendLayout();
      this.gbTrim.SuspendLayout();
      this.SuspendLayout();
      this.Dest.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom |
        System.Windows.Forms.AnchorStyles.Right );
      this.Dest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.Dest.Location = new System.Drawing.Point( 240, 264 );
      this.Dest.Name = "Dest";
      this.Dest.Size = new System.Drawing.Size( 208, 21 );
      this.Dest.TabIndex = 8;
      this.Dest.SelectionChangeCommitted += new
        System.EventHandler( this.Dest_SelectionChangeCommitted );
      this.lblDest.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom |
        System.Windows.Forms.AnchorStyles.Right );
      this.lblDest.Location = new System.Drawing.Point( 152, 272 );
      this.lblDest.Name = "lblDest";
      this.lblDest.Size = new System.Drawing.Size( 88, 16 );
      this.lblDest.TabIndex = 1;
      this.lblDest.Text = "Setup Device:";
      this.Level.Items.AddRange( new object[] {
        "1","2","3","4","5","6","7","8","9","10","11","12","13","14","15","16",
        "17","18","19","20"} );
      this.Level.Location = new System.Drawing.Point( 136, 16 );
      this.Level.Name = "Level";
      this.Level.Size = new System.Drawing.Size( 136, 21 );
      this.Level.TabIndex = 0;
      this.Level.Text = "1";
      this.Level.TextChanged += new System.EventHandler( this.Level_TextChanged );
      this.Level.SelectedIndexChanged += new
        System.EventHandler( this.Level_SelectedIndexChanged );
      this.lblLevel.Location = new System.Drawing.Point( 8, 16 );
      this.lblLevel.Name = "lblLevel";
      this.lblLevel.Size = new System.Drawing.Size( 120, 16 );
      this.lblLevel.TabIndex = 3;
      this.lblLevel.Text = "Level:";
      this.OK.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom |
        System.Windows.Forms.AnchorStyles.Right );
      this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.OK.Location = new System.Drawing.Point( 456, 264 );
      this.OK.Name = "OK";
      this.OK.Size = new System.Drawing.Size( 64, 24 );
      this.OK.TabIndex = 9;
      this.OK.Text = "OK";
      this.OK.Click += new System.EventHandler( this.OK_Click );
      this.LogSetup.Controls.AddRange( new System.Windows.Forms.Control[] {
        this.General} );
      this.LogSetup.Location = new System.Drawing.Point( 8, 8 );
      this.LogSetup.Name = "LogSetup";
      this.LogSetup.SelectedIndex = 0;
      this.LogSetup.Size = new System.Drawing.Size( 512, 248 );
      this.LogSetup.TabIndex = 5;
      this.General.Controls.AddRange( new System.Windows.Forms.Control[] {
        this.gbTrim,
        this.Level,
        this.lblLevel} );
      this.General.Location = new System.Drawing.Point( 4, 22 );
      this.General.Name = "General";
      this.General.Size = new System.Drawing.Size( 504, 222 );
      this.General.TabIndex = 0;
      this.General.Text = "General";
      this.gbTrim.Controls.AddRange( new System.Windows.Forms.Control[] {
        this.TrimCharsBy,
        this.MaxChars,
        this.lblTrimCharsBy,
        this.lblMaxChars,
        this.TrimLinesBy,
        this.MaxLines,
        this.lblTrimLinesBy,
        this.lblMaxLines,
        this.TrimByChar,
        this.TrimByLine} );
      this.gbTrim.Location = new System.Drawing.Point( 8, 48 );
      this.gbTrim.Name = "gbTrim";
      this.gbTrim.Size = new System.Drawing.Size( 264, 152 );
      this.gbTrim.TabIndex = 4;
      this.gbTrim.TabStop = false;
      this.gbTrim.Text = "Trimming";
      this.TrimCharsBy.Enabled = false;
      this.TrimCharsBy.Location = new System.Drawing.Point( 184, 128 );
      this.TrimCharsBy.Name = "TrimCharsBy";
      this.TrimCharsBy.Size = new System.Drawing.Size( 64, 20 );
      this.TrimCharsBy.TabIndex = 6;
      this.TrimCharsBy.Text = "262144";
      this.MaxChars.Enabled = false;
      this.MaxChars.Location = new System.Drawing.Point( 184, 104 );
      this.MaxChars.Name = "MaxChars";
      this.MaxChars.Size = new System.Drawing.Size( 64, 20 );
      this.MaxChars.TabIndex = 5;
      this.MaxChars.Text = "1048576";
      this.lblTrimCharsBy.Enabled = false;
      this.lblTrimCharsBy.Location = new System.Drawing.Point( 40, 128 );
      this.lblTrimCharsBy.Name = "lblTrimCharsBy";
      this.lblTrimCharsBy.Size = new System.Drawing.Size( 144, 16 );
      this.lblTrimCharsBy.TabIndex = 7;
      this.lblTrimCharsBy.Text = "Trim By Number of Chars:";
      this.lblMaxChars.Enabled = false;
      this.lblMaxChars.Location = new System.Drawing.Point( 40, 104 );
      this.lblMaxChars.Name = "lblMaxChars";
      this.lblMaxChars.Size = new System.Drawing.Size( 144, 16 );
      this.lblMaxChars.TabIndex = 6;
      this.lblMaxChars.Text = "Max Number of Characters:";
      this.TrimLinesBy.Location = new System.Drawing.Point( 184, 64 );
      this.TrimLinesBy.Name = "TrimLinesBy";
      this.TrimLinesBy.Size = new System.Drawing.Size( 64, 20 );
      this.TrimLinesBy.TabIndex = 3;
      this.TrimLinesBy.Text = "250";
      this.MaxLines.Location = new System.Drawing.Point( 184, 40 );
      this.MaxLines.Name = "MaxLines";
      this.MaxLines.Size = new System.Drawing.Size( 64, 20 );
      this.MaxLines.TabIndex = 2;
      this.MaxLines.Text = "1000";
      this.lblTrimLinesBy.Location = new System.Drawing.Point( 40, 64 );
      this.lblTrimLinesBy.Name = "lblTrimLinesBy";
      this.lblTrimLinesBy.Size = new System.Drawing.Size( 144, 16 );
      this.lblTrimLinesBy.TabIndex = 3;
      this.lblTrimLinesBy.Text = "Trim By Number of Lines:";
      this.lblMaxLines.Location = new System.Drawing.Point( 40, 40 );
      this.lblMaxLines.Name = "lblMaxLines";
      this.lblMaxLines.Size = new System.Drawing.Size( 144, 16 );
      this.lblMaxLines.TabIndex = 2;
      this.lblMaxLines.Text = "Maximum Number of Lines:";
      this.TrimByChar.Location = new System.Drawing.Point( 8, 88 );
      this.TrimByChar.Name = "TrimByChar";
      this.TrimByChar.Size = new System.Drawing.Size( 176, 16 );
      this.TrimByChar.TabIndex = 4;
      this.TrimByChar.Text = "Fast by &Character";
      this.TrimByChar.CheckedChanged += new
        System.EventHandler( this.TrimByChar_CheckedChanged );
      this.TrimByLine.Checked = true;
      this.TrimByLine.Location = new System.Drawing.Point( 8, 24 );
      this.TrimByLine.Name = "TrimByLine";
      this.TrimByLine.Size = new System.Drawing.Size( 176, 16 );
      this.TrimByLine.TabIndex = 1;
      this.TrimByLine.TabStop = true;
      this.TrimByLine.Text = "Accurate by &Line";
      this.TrimByLine.CheckedChanged += new
        System.EventHandler( this.TrimByLine_CheckedChanged );
      this.ChgDevices.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom |
        System.Windows.Forms.AnchorStyles.Left);
      this.ChgDevices.Location = new System.Drawing.Point( 8, 264 );
      this.ChgDevices.Name = "ChgDevices";
      this.ChgDevices.Size = new System.Drawing.Size( 136, 24 );
      this.ChgDevices.TabIndex = 7;
      this.ChgDevices.Text = "&Change Devices";
      this.ChgDevices.Click += new System.EventHandler( this.ChgDevices_Click );
      this.AcceptButton = this.OK;
      this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
      this.ClientSize = new System.Drawing.Size( 528, 296 );
      this.Controls.AddRange( new System.Windows.Forms.Control[] {
        this.ChgDevices,
        this.LogSetup,
        this.OK,
        this.lblDest,
        this.Dest} );
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LogOpts";
      this.Text = "Logging Options";
      this.Resize += new System.EventHandler( this.LogOpts_Resize );
      this.Closing += new
        System.ComponentModel.CancelEventHandler( this.LogOpts_Closing );
      this.Load += new System.EventHandler( this.LogOpts_Load );
      this.LogSetup.ResumeLayout( false );
      this.General.ResumeLayout( false );
      this.gbTrim.ResumeLayout( false );
      this.ResumeLayout( false );

    }

    /// <summary>
    /// The device list, in the same order as the names in Dest, so a combo index picks the matching
    /// device.
    /// </summary>
    IList m_Devices;
    ILogging m_Device;
    /// <summary>
    /// Not null only while the current device's extension controls are installed in LogSetup.
    /// </summary>
    ILogExtensions m_GUIExts;
    ILogAutoTrim m_LogTrim;
    /// <summary>
    /// The space left around LogSetup inside the client area, measured on Load and kept on every
    /// resize.
    /// </summary>
    Point m_Padding;

    /// <summary>
    /// Devices
    /// </summary>
    public IList Devices
    {
      get
      {
        return m_Devices;
      }

      set
      {
        m_Devices = value;

        // A null list only clears the reference; the combo and m_Device keep their old contents.
        if( m_Devices != null )
        {
          Dest.Items.Clear();
          foreach( ILogging l in m_Devices )
            Dest.Items.Add( l.Name );

          Dest.SelectedIndex = 0;
          // The names were added in list order, so index 0 in the combo is the first device in the
          // list.
          m_Device = m_Devices[Dest.SelectedIndex] as ILogging;
          QuerySetupInfo();
        }
      }
    }

    /// <summary>
    /// Query current setup information from logging object
    /// </summary>
    private void QuerySetupInfo()
    {
      if( m_Device == null )
        return;

      // Setting the text raises TextChanged, which runs UpdateLevel and writes the same value back
      // to the device.
      Level.Text = m_Device.MaxLevel.ToString();

      // trimming support
      m_LogTrim = m_Device as ILogAutoTrim;
      if( m_LogTrim != null )
      {
        gbTrim.Enabled = true;

        // Setting Checked raises CheckedChanged, so TrimByChanged enables the fields of the stored
        // mode.
        TrimByLine.Checked = m_LogTrim.ByLine;
        TrimByChar.Checked = !m_LogTrim.ByLine;
        TrimLinesBy.Text = m_LogTrim.TrimLinesBy.ToString();
        MaxLines.Text = m_LogTrim.MaxLines.ToString();
        TrimCharsBy.Text = m_LogTrim.TrimCharsBy.ToString();
        MaxChars.Text = m_LogTrim.MaxChars.ToString();
      }
      else
      {
        // Disabling the group box disables every trimming control, so the N/A text cannot be
        // edited.
        gbTrim.Enabled = false;
        TrimLinesBy.Text = "N/A";
        MaxLines.Text = "N/A";
        TrimCharsBy.Text = "N/A";
        MaxChars.Text = "N/A";
      }

      // supplemental GUI elements for logging options?
      m_GUIExts = m_Device as ILogExtensions;
      // These controls stay in LogSetup until Remove is called, which every path that changes
      // device or closes the dialog does.
      if( m_GUIExts != null )
        m_GUIExts.Install( LogSetup );
    }
    private void UpdateLevel()
    {
      if( m_Device == null )
        return;

      uint level;
      // Text that is not an unsigned number, such as "abc" or "-1", is ignored and the device
      // level stays unchanged.
      if( !uint.TryParse( Level.Text, out level ) )
        return;

      m_Device.MaxLevel = level;
      // The level is read back from the device, so the box shows the value the device stored.
      Level.Text = m_Device.MaxLevel.ToString();
    }
    /// <summary>
    /// Update logging device with current setup information
    /// </summary>
    private void UpdateSetupInfo()
    {
      if( m_Device == null )
        return;

      UpdateLevel();

      // m_LogTrim belongs to the same device as m_Device, because QuerySetupInfo sets both.
      if( m_LogTrim != null )
      {
        m_LogTrim.ByLine = TrimByLine.Checked;
        // Non-numeric, negative or oversized text is ignored, so the device keeps its previous
        // value for that field.
        uint u;
        ulong ul;
        if( uint.TryParse( TrimLinesBy.Text, out u ) ) m_LogTrim.TrimLinesBy = u;
        if( uint.TryParse( MaxLines.Text, out u ) ) m_LogTrim.MaxLines = u;
        if( ulong.TryParse( TrimCharsBy.Text, out ul ) ) m_LogTrim.TrimCharsBy = ul;
        if( ulong.TryParse( MaxChars.Text, out ul ) ) m_LogTrim.MaxChars = ul;
      }

      if( m_GUIExts != null )
        m_GUIExts.UpdateData( LogSetup );
    }

    /// <summary>
    /// On load, store padding between control and client rect so when we
    /// resize control fills form appropriately.
    /// </summary>
    private void LogOpts_Load(object sender, System.EventArgs e)
    {
      // With the design sizes, LogSetup spans 8 to 520 in a 528 wide client, so X = 8 + 8 = 16,
      // and it spans 8 to 256 in a 296 high client, so Y = 8 + 40 = 48.
      m_Padding.X = LogSetup.Left +
        (ClientRectangle.Width - LogSetup.Right);
      m_Padding.Y = LogSetup.Top +
        (ClientRectangle.Height - LogSetup.Bottom);

      LogTip.SetToolTip( gbTrim, "These options change the automatic trimming" +
        " properties of the specified logging device.  Automatic trimming" +
        " occurs after a logging device has acquired a certain amount of log" +
        " data and must trim it back.  If these options are disabled, the" +
        " logging device does not support automatic trimming." );

      LogTip.SetToolTip( TrimByChar, "Trimming by character requires" +
        " minimal calculations and is extremely fast.  The drawback is" +
        " accuracy: the oldest-stored line in the log may only be partially" +
        " present and additional formatting may be messed up." );

      LogTip.SetToolTip( TrimByLine, "Trimming by line is accurate and keeps" +
        " formatting on all non-trimmed lines.  The drawback is speed: the" +
        " number of lines, their position, and their formatting must all be" +
        " calculated.  You may notice a delay each time the log is trimmed" +
        " with this option." );
    }

    /// <summary>
    /// Setup device selection changed
    /// </summary>
    private void Dest_SelectionChangeCommitted(object sender, System.EventArgs e)
    {
      // m_Device still refers to the previously selected device at this point, so the pending
      // edits are saved to it before it is replaced.
      UpdateSetupInfo();
      if( m_GUIExts != null )
      {
        // The old device's controls must go first; otherwise QuerySetupInfo would add the new
        // device's controls beside them.
        m_GUIExts.Remove( LogSetup );
        m_GUIExts = null;
      }

      if( Dest.SelectedIndex < 0 )
        m_Device = null;
      else
        m_Device = m_Devices[Dest.SelectedIndex] as ILogging;
      QuerySetupInfo();
    }
    private void Level_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Level has changed!
      UpdateLevel();
    }
    private void Level_TextChanged(object sender, System.EventArgs e)
    {
      UpdateLevel();
    }

    /// <summary>
    /// Only the fields for the checked mode are enabled. With line mode checked, the line fields
    /// are enabled and the character fields are disabled, which matches the designer defaults.
    /// </summary>
    private void TrimByChanged()
    {
      lblTrimLinesBy.Enabled = TrimByLine.Checked;
      lblMaxLines.Enabled = TrimByLine.Checked;
      lblTrimCharsBy.Enabled = TrimByChar.Checked;
      lblMaxChars.Enabled = TrimByChar.Checked;

      TrimLinesBy.Enabled = TrimByLine.Checked;
      MaxLines.Enabled = TrimByLine.Checked;
      TrimCharsBy.Enabled = TrimByChar.Checked;
      MaxChars.Enabled = TrimByChar.Checked;
    }

    private void TrimByLine_CheckedChanged(object sender, System.EventArgs e)
    {
      TrimByChanged();
    }

    private void TrimByChar_CheckedChanged(object sender, System.EventArgs e)
    {
      TrimByChanged();
    }

    private void OK_Click(object sender, System.EventArgs e)
    {
      // Level could have changed
      UpdateSetupInfo();

      // Clearing m_GUIExts here means the Closing handler neither saves nor removes anything a
      // second time.
      if( m_GUIExts != null )
      {
        m_GUIExts.Remove( LogSetup );
        m_GUIExts = null;
      }
    }

    /// <summary>
    /// Change the Logging Device List
    /// </summary>
    private void ChgDevices_Click(object sender, System.EventArgs e)
    {
      // Level could have changed
      UpdateSetupInfo();

      if( m_GUIExts != null )
      {
        m_GUIExts.Remove( LogSetup );
        m_GUIExts = null;
      }

      // prev holds the list so it can be restored through the Devices setter, which rebuilds the
      // combo and queries the first device again.
      IList prev = m_Devices;

      ChgLogDevs chg = new ChgLogDevs();
      chg.Devices = m_Devices;
      Devices = null;

      chg.ShowDialog( this );

      Devices = prev;
      // The setter does nothing for null, so the current device is queried directly to reinstall
      // its extension controls.
      if( prev == null )
        QuerySetupInfo();
    }

    private void LogOpts_Resize( object sender, System.EventArgs e )
    {
      // Mono resizes the form before Load has measured the padding.
      if( m_Padding.X == 0 )
        return;
      // Example: a client width of 600 with X = 16 makes LogSetup 584 wide.
      LogSetup.Width = ClientRectangle.Width - m_Padding.X;
      LogSetup.Height = ClientRectangle.Height - m_Padding.Y;
    }

    private void LogOpts_Closing( object sender, System.ComponentModel.CancelEventArgs e )
    {
      // After OK_Click this block does nothing. For any other close it removes the extension
      // controls, and the trimming edits are left unsaved.
      if( m_GUIExts != null )
      {
        // Mono closes the form as OK is clicked, before OK_Click, so the settings are written here.
        if( DialogResult == DialogResult.OK )
          UpdateSetupInfo();
        m_GUIExts.Remove( LogSetup );
        m_GUIExts = null;
      }
    }
  }
}
