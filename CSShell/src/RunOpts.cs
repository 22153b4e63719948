/*
 * A fixed-size dialog that edits a test shell's run settings: seed, test filter, random order,
 * stress, close after run, run count and quiet. Setting AccessShell copies the shell's values into
 * the controls, and clicking OK copies them back through OK_Click. Cancel has no handler, so it
 * closes the dialog and changes nothing. The dialog can be reused: assign AccessShell before each
 * ShowDialog so the controls show the shell's current values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Resources;

namespace CSShell
{
  /// <summary>
  /// Summary description for RunOpts.
  /// </summary>
  public class RunOpts : System.Windows.Forms.Form, ITestShellAccess
  {
    private System.Windows.Forms.GroupBox gbRunModes;
    private System.Windows.Forms.CheckBox Random;
    private System.Windows.Forms.CheckBox CloseAfterExec;
    private System.Windows.Forms.CheckBox Stress;
    private System.Windows.Forms.Label lblRunCount;
    private System.Windows.Forms.TextBox RunCount;
    private System.Windows.Forms.CheckBox DisableScreenSaver;
    private System.Windows.Forms.CheckBox RunDragDrop;
    private System.Windows.Forms.CheckBox Quiet;
    private System.Windows.Forms.GroupBox tbTestFilter;
    private System.Windows.Forms.RadioButton Automated;
    private System.Windows.Forms.RadioButton Manual;
    private System.Windows.Forms.RadioButton Both;
    private System.Windows.Forms.GroupBox gbRandNumber;
    private System.Windows.Forms.Label lblSeed;
    private System.Windows.Forms.TextBox Seed;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button OK;
    private System.Windows.Forms.Button Cancel;
    private System.Windows.Forms.Button TimeStamp;
    private System.Windows.Forms.TextBox SourcePath;
    private System.Windows.Forms.TextBox DestPath;
    private System.Windows.Forms.Label lblSourcePath;
    private System.Windows.Forms.Label lblDestPath;
    private System.Windows.Forms.Button SourcePathBws;
    private System.Windows.Forms.Button DestPathBws;

    /// <summary>
    /// Public, so assigning it directly skips the control setup that the AccessShell setter does.
    /// </summary>
    public TestShell m_Shell = null;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public RunOpts()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// RunDragDrop, DisableScreenSaver and the path group start disabled. TimeStamp and OK are the
    /// only buttons with Click handlers.
    /// </summary>
    private void InitializeComponent()
    {
      this.gbRunModes = new System.Windows.Forms.GroupBox();
      this.Quiet = new System.Windows.Forms.CheckBox();
      this.RunDragDrop = new System.Windows.Forms.CheckBox();
      this.DisableScreenSaver = new System.Windows.Forms.CheckBox();
      this.RunCount = new System.Windows.Forms.TextBox();
      this.lblRunCount = new System.Windows.Forms.Label();
      this.Stress = new System.Windows.Forms.CheckBox();
      this.CloseAfterExec = new System.Windows.Forms.CheckBox();
      this.Random = new System.Windows.Forms.CheckBox();
      this.tbTestFilter = new System.Windows.Forms.GroupBox();
      this.Both = new System.Windows.Forms.RadioButton();
      this.Manual = new System.Windows.Forms.RadioButton();
      this.Automated = new System.Windows.Forms.RadioButton();
      this.gbRandNumber = new System.Windows.Forms.GroupBox();
      this.TimeStamp = new System.Windows.Forms.Button();
      this.Seed = new System.Windows.Forms.TextBox();
      this.lblSeed = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.DestPathBws = new System.Windows.Forms.Button();
      this.SourcePathBws = new System.Windows.Forms.Button();
      this.lblDestPath = new System.Windows.Forms.Label();
      this.lblSourcePath = new System.Windows.Forms.Label();
      this.DestPath = new System.Windows.Forms.TextBox();
      this.SourcePath = new System.Windows.Forms.TextBox();
      this.OK = new System.Windows.Forms.Button();
      this.Cancel = new System.Windows.Forms.Button();
      this.gbRunModes.SuspendLayout();
      this.tbTestFilter.SuspendLayout();
      this.gbRandNumber.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      //
      // gbRunModes
      //
      this.gbRunModes.Controls.AddRange(new System.Windows.Forms.Control[] {
        this.Quiet,
        this.RunDragDrop,
        this.DisableScreenSaver,
        this.RunCount,
        this.lblRunCount,
        this.Stress,
        this.CloseAfterExec,
        this.Random});
      this.gbRunModes.Location = new System.Drawing.Point(8, 8);
      this.gbRunModes.Name = "gbRunModes";
      this.gbRunModes.Size = new System.Drawing.Size(160, 184);
      this.gbRunModes.TabIndex = 0;
      this.gbRunModes.TabStop = false;
      this.gbRunModes.Text = "Run Modes";
      //
      // Quiet
      //
      this.Quiet.Location = new System.Drawing.Point(8, 144);
      this.Quiet.Name = "Quiet";
      this.Quiet.Size = new System.Drawing.Size(144, 16);
      this.Quiet.TabIndex = 6;
      this.Quiet.Text = "&Quiet";
      //
      // RunDragDrop
      //
      this.RunDragDrop.Enabled = false;
      this.RunDragDrop.Location = new System.Drawing.Point(8, 120);
      this.RunDragDrop.Name = "RunDragDrop";
      this.RunDragDrop.Size = new System.Drawing.Size(144, 24);
      this.RunDragDrop.TabIndex = 5;
      this.RunDragDrop.Text = "Ru&n on Drag and Drop";
      //
      // DisableScreenSaver
      //
      this.DisableScreenSaver.Enabled = false;
      this.DisableScreenSaver.Location = new System.Drawing.Point(8, 104);
      this.DisableScreenSaver.Name = "DisableScreenSaver";
      this.DisableScreenSaver.Size = new System.Drawing.Size(136, 16);
      this.DisableScreenSaver.TabIndex = 4;
      this.DisableScreenSaver.Text = "D&isable Screen Saver";
      //
      // RunCount
      //
      this.RunCount.Location = new System.Drawing.Point(88, 80);
      this.RunCount.Name = "RunCount";
      this.RunCount.Size = new System.Drawing.Size(40, 20);
      this.RunCount.TabIndex = 3;
      this.RunCount.Text = "1";
      //
      // lblRunCount
      //
      this.lblRunCount.Location = new System.Drawing.Point(24, 80);
      this.lblRunCount.Name = "lblRunCount";
      this.lblRunCount.Size = new System.Drawing.Size(64, 16);
      this.lblRunCount.TabIndex = 4;
      this.lblRunCount.Text = "R&un Count:";
      //
      // Stress
      //
      this.Stress.Location = new System.Drawing.Point(8, 56);
      this.Stress.Name = "Stress";
      this.Stress.Size = new System.Drawing.Size(144, 24);
      this.Stress.TabIndex = 2;
      this.Stress.Text = "S&tress";
      //
      // CloseAfterExec
      //
      this.CloseAfterExec.Location = new System.Drawing.Point(8, 32);
      this.CloseAfterExec.Name = "CloseAfterExec";
      this.CloseAfterExec.Size = new System.Drawing.Size(144, 24);
      this.CloseAfterExec.TabIndex = 1;
      this.CloseAfterExec.Text = "C&lose after execution";
      //
      // Random
      //
      this.Random.Location = new System.Drawing.Point(8, 16);
      this.Random.Name = "Random";
      this.Random.Size = new System.Drawing.Size(80, 16);
      this.Random.TabIndex = 0;
      this.Random.Text = "&Random";
      //
      // tbTestFilter
      //
      this.tbTestFilter.Controls.AddRange(new System.Windows.Forms.Control[] {
        this.Both,
        this.Manual,
        this.Automated});
      this.tbTestFilter.Location = new System.Drawing.Point(176, 8);
      this.tbTestFilter.Name = "tbTestFilter";
      this.tbTestFilter.Size = new System.Drawing.Size(112, 88);
      this.tbTestFilter.TabIndex = 1;
      this.tbTestFilter.TabStop = false;
      this.tbTestFilter.Text = "Test Filter";
      //
      // Both
      //
      this.Both.Location = new System.Drawing.Point(8, 64);
      this.Both.Name = "Both";
      this.Both.Size = new System.Drawing.Size(80, 16);
      this.Both.TabIndex = 9;
      this.Both.Text = "&Both";
      //
      // Manual
      //
      this.Manual.Location = new System.Drawing.Point(8, 40);
      this.Manual.Name = "Manual";
      this.Manual.Size = new System.Drawing.Size(80, 16);
      this.Manual.TabIndex = 8;
      this.Manual.Text = "&Manual";
      //
      // Automated
      //
      this.Automated.Location = new System.Drawing.Point(8, 16);
      this.Automated.Name = "Automated";
      this.Automated.Size = new System.Drawing.Size(80, 16);
      this.Automated.TabIndex = 7;
      this.Automated.Text = "&Automated";
      //
      // gbRandNumber
      //
      this.gbRandNumber.Controls.AddRange(new System.Windows.Forms.Control[] {
        this.TimeStamp,
        this.Seed,
        this.lblSeed});
      this.gbRandNumber.Location = new System.Drawing.Point(176, 104);
      this.gbRandNumber.Name = "gbRandNumber";
      this.gbRandNumber.Size = new System.Drawing.Size(184, 88);
      this.gbRandNumber.TabIndex = 2;
      this.gbRandNumber.TabStop = false;
      this.gbRandNumber.Text = "Random Number";
      //
      // TimeStamp
      //
      this.TimeStamp.Location = new System.Drawing.Point(96, 40);
      this.TimeStamp.Name = "TimeStamp";
      this.TimeStamp.Size = new System.Drawing.Size(80, 24);
      this.TimeStamp.TabIndex = 11;
      this.TimeStamp.Text = "Time Stamp";
      this.TimeStamp.Click += new System.EventHandler(this.TimeStamp_Click);
      //
      // Seed
      //
      this.Seed.Location = new System.Drawing.Point(16, 40);
      this.Seed.Name = "Seed";
      this.Seed.Size = new System.Drawing.Size(72, 20);
      this.Seed.TabIndex = 10;
      this.Seed.Text = "0";
      //
      // lblSeed
      //
      this.lblSeed.Location = new System.Drawing.Point(16, 24);
      this.lblSeed.Name = "lblSeed";
      this.lblSeed.Size = new System.Drawing.Size(40, 16);
      this.lblSeed.TabIndex = 0;
      this.lblSeed.Text = "Seed:";
      //
      // groupBox1
      //
      this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
        this.DestPathBws,
        this.SourcePathBws,
        this.lblDestPath,
        this.lblSourcePath,
        this.DestPath,
        this.SourcePath});
      this.groupBox1.Enabled = false;
      this.groupBox1.Location = new System.Drawing.Point(8, 200);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(352, 64);
      this.groupBox1.TabIndex = 3;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Source/Destination Paths";
      //
      // DestPathBws
      //
      this.DestPathBws.Location = new System.Drawing.Point(320, 40);
      this.DestPathBws.Name = "DestPathBws";
      this.DestPathBws.Size = new System.Drawing.Size(24, 16);
      this.DestPathBws.TabIndex = 15;
      this.DestPathBws.Text = "..";
      //
      // SourcePathBws
      //
      this.SourcePathBws.Location = new System.Drawing.Point(320, 16);
      this.SourcePathBws.Name = "SourcePathBws";
      this.SourcePathBws.Size = new System.Drawing.Size(24, 16);
      this.SourcePathBws.TabIndex = 13;
      this.SourcePathBws.Text = "..";
      //
      // lblDestPath
      //
      this.lblDestPath.Location = new System.Drawing.Point(8, 40);
      this.lblDestPath.Name = "lblDestPath";
      this.lblDestPath.Size = new System.Drawing.Size(96, 16);
      this.lblDestPath.TabIndex = 3;
      this.lblDestPath.Text = "&Destination Path:";
      this.lblDestPath.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      //
      // lblSourcePath
      //
      this.lblSourcePath.Location = new System.Drawing.Point(8, 16);
      this.lblSourcePath.Name = "lblSourcePath";
      this.lblSourcePath.Size = new System.Drawing.Size(96, 16);
      this.lblSourcePath.TabIndex = 2;
      this.lblSourcePath.Text = "&Source Path:";
      this.lblSourcePath.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      //
      // DestPath
      //
      this.DestPath.Location = new System.Drawing.Point(104, 40);
      this.DestPath.Name = "DestPath";
      this.DestPath.Size = new System.Drawing.Size(216, 20);
      this.DestPath.TabIndex = 14;
      this.DestPath.Text = "";
      //
      // SourcePath
      //
      this.SourcePath.Location = new System.Drawing.Point(104, 16);
      this.SourcePath.Name = "SourcePath";
      this.SourcePath.Size = new System.Drawing.Size(216, 20);
      this.SourcePath.TabIndex = 12;
      this.SourcePath.Text = "";
      //
      // OK
      //
      this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.OK.Location = new System.Drawing.Point(296, 16);
      this.OK.Name = "OK";
      this.OK.Size = new System.Drawing.Size(64, 32);
      this.OK.TabIndex = 16;
      this.OK.Text = "&OK";
      this.OK.Click += new System.EventHandler(this.OK_Click);
      //
      // Cancel
      //
      this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Cancel.Location = new System.Drawing.Point(296, 64);
      this.Cancel.Name = "Cancel";
      this.Cancel.Size = new System.Drawing.Size(64, 32);
      this.Cancel.TabIndex = 17;
      this.Cancel.Text = "&Cancel";
      //
      // RunOpts
      //
      this.AcceptButton = this.OK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.Cancel;
      this.ClientSize = new System.Drawing.Size(368, 270);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
        this.Cancel,
        this.OK,
        this.groupBox1,
        this.gbRandNumber,
        this.tbTestFilter,
        this.gbRunModes});
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "RunOpts";
      this.Text = "Run Options";
      this.gbRunModes.ResumeLayout(false);
      this.tbTestFilter.ResumeLayout(false);
      this.gbRandNumber.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private void OK_Click(object sender, System.EventArgs e)
    {
      // Without a shell, OK closes the dialog and applies nothing.
      if (m_Shell != null)
      {
        // Empty or non-numeric text leaves the seed or the run count as it was.
        int iSeed;
        if (Int32.TryParse(Seed.Text, out iSeed)) m_Shell.RandSeed = iSeed;

        // The three radio buttons share tbTestFilter, so at most one is checked. Both maps to
        // automated and manual, Manual to manual only, and anything else to automated only.
        if (Both.Checked)
        {
          m_Shell.RunAutomated = true;
          m_Shell.RunManual = true;
        }
        else
        {
          if (Manual.Checked)
          {
            m_Shell.RunAutomated = false;
            m_Shell.RunManual = true;
          }
          else
          {
            // This branch also covers the case where no radio button is checked, so the default is
            // automated only.
            m_Shell.RunAutomated = true;
            m_Shell.RunManual = false;
          }
        }

        // Unlike the seed and the run count, these flags are written every time, straight from
        // their check boxes.
        m_Shell.RunRandom = Random.Checked;
        m_Shell.Stress = Stress.Checked;
        m_Shell.ExitAfterRun = CloseAfterExec.Checked;
        // UInt32.TryParse also rejects negative counts, such as "-1".
        uint uIterations;
        if (UInt32.TryParse(RunCount.Text, out uIterations)) m_Shell.RunIterations = uIterations;
        m_Shell.Quiet = Quiet.Checked;
      }
    }

    private void TimeStamp_Click(object sender, System.EventArgs e)
    {
      // The cast keeps only the low 32 bits of the tick count, so the seed can be negative; it
      // still parses back as an Int32 on OK.
      Seed.Text = ((int)DateTime.Now.Ticks).ToString();
    }

    /// <summary>
    /// Explicit implementation, so callers reach it through an ITestShellAccess cast, as the shell
    /// window does.
    /// </summary>
    TestShell ITestShellAccess.AccessShell
    {
      get { return m_Shell; }
      set
      {
        // Assigning null only clears the shell. The controls keep whatever they last showed.
        if ((m_Shell = value) != null)
        {
          // The seed and the count are shown as text, and OK parses them back with TryParse, so
          // text edited into a non-number keeps the shell's old value.
          Seed.Text = m_Shell.RandSeed.ToString();

          // Set up test filters
          if (m_Shell.RunAutomated && m_Shell.RunManual)
            Both.Checked = true;
          else
          {
            // When neither flag is set, Manual is checked. Pressing OK will then store
            // manual-only, not the original neither-state.
            if (m_Shell.RunAutomated)
              Automated.Checked = true;
            else
              Manual.Checked = true;
          }

          // Each check box mirrors one shell flag, the same pairs that OK_Click writes back.
          Random.Checked = m_Shell.RunRandom;
          Stress.Checked = m_Shell.Stress;
          CloseAfterExec.Checked = m_Shell.ExitAfterRun;
          RunCount.Text = m_Shell.RunIterations.ToString();
          Quiet.Checked = m_Shell.Quiet;
        }
      }
    }
  }
}
