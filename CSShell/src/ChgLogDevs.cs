/*
 * A dialog that loads a module assembly, lists its non-interface types that implement
 * CSShell.ILogging, and adds instances of them to, or removes them from, a device list the caller
 * supplies through Devices. The right-hand list box shows device names at the same indexes as
 * m_Devices, so the two must change together. Show, Browse, the combo box, both double-clicks and
 * the default load all set ModFile.Text and then call LoadSelectedAssembly, which sets m_Asm for
 * Add. Load measures the margins that the resize handler keeps fixed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Reflection;

namespace CSShell
{
	//
	// Summary:
	//     The form to modify log device
	//
	public class ChgLogDevs : System.Windows.Forms.Form
	{
		/// <summary>
		/// Pixel amounts measured once from the layout, so resizing keeps the margins fixed while
		/// the two lists share the rest of the width.
		/// </summary>
		private struct SizingDataStruct
		{
			public int BetweenMargin;
			/// <summary>
			/// Client width not used by the two lists; at the designed size 466 - 216 - 216 = 34.
			/// </summary>
			public int WidthTax;
			public int HeightTax;
			public int FileWidthTax;
		}
		private System.Windows.Forms.Button Browse;
		private System.Windows.Forms.ListBox ModDev;
		private System.Windows.Forms.Label lblModFile;
		private System.Windows.Forms.ListBox LogDev;
		private System.Windows.Forms.Button Add;
		private System.Windows.Forms.Button Remove;
		private System.Windows.Forms.Label lblModDev;
		private System.Windows.Forms.Label lblLogDev;
		private System.Windows.Forms.OpenFileDialog GetModFile;
		private System.Windows.Forms.Button m_Show;
		private System.Windows.Forms.ComboBox ModFile;

		private SizingDataStruct m_SizingData;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Last assembly that loaded without error; Add creates instances from it, and while it is
		/// null the Devices setter loads a default.
		/// </summary>
		private System.Reflection.Assembly m_Asm = null;

		/// <summary>
		/// Each item must implement ILogging, because the Devices setter casts every item in its
		/// foreach.
		/// </summary>
		private System.Collections.IList m_Devices = null;

		//
		// Summary:
		//     Constructor
		//
		public ChgLogDevs()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		 //
		 // Summary:
		 //     clean up any resources being used
		 //
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		//
		// Summary:
		//     Required method for Designer support - do not modify
		//     the contents of this method with the code editor.
		//
		private void InitializeComponent()
		{
			this.Browse = new System.Windows.Forms.Button();
			this.ModDev = new System.Windows.Forms.ListBox();
			this.lblModFile = new System.Windows.Forms.Label();
			this.LogDev = new System.Windows.Forms.ListBox();
			this.Add = new System.Windows.Forms.Button();
			this.Remove = new System.Windows.Forms.Button();
			this.m_Show = new System.Windows.Forms.Button();
			this.lblModDev = new System.Windows.Forms.Label();
			this.lblLogDev = new System.Windows.Forms.Label();
			this.GetModFile = new System.Windows.Forms.OpenFileDialog();
			this.ModFile = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// Browse
			// 
			this.Browse.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.Browse.Location = new System.Drawing.Point(304, 8);
			this.Browse.Name = "Browse";
			this.Browse.Size = new System.Drawing.Size(72, 24);
			this.Browse.TabIndex = 1;
			this.Browse.Text = "&Browse";
			this.Browse.Click += new EventHandler(this.Browse_Click);
			// 
			// ModDev
			// 
			this.ModDev.Location = new System.Drawing.Point(8, 56);
			this.ModDev.Name = "ModDev";
			this.ModDev.Size = new System.Drawing.Size(216, 121);
			this.ModDev.TabIndex = 3;
			// 
			// lblModFile
			// 
			this.lblModFile.Location = new System.Drawing.Point(8, 8);
			this.lblModFile.Name = "lblModFile";
			this.lblModFile.Size = new System.Drawing.Size(96, 16);
			this.lblModFile.TabIndex = 7;
			this.lblModFile.Text = "Module file name:";
			this.lblModFile.DoubleClick += new EventHandler(this.lblModFile_DoubleClick);
			// 
			// LogDev
			// 
			this.LogDev.Location = new System.Drawing.Point(240, 56);
			this.LogDev.Name = "LogDev";
			this.LogDev.Size = new System.Drawing.Size(216, 121);
			this.LogDev.TabIndex = 5;
			this.LogDev.DoubleClick += new System.EventHandler(this.LogDev_DoubleClick);
			// 
			// Add
			// 
			this.Add.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.Add.Location = new System.Drawing.Point(8, 184);
			this.Add.Name = "Add";
			this.Add.Size = new System.Drawing.Size(216, 24);
			this.Add.TabIndex = 4;
			this.Add.Text = "&Add";
			this.Add.Click += new EventHandler(this.Add_Click);
			// 
			// Remove
			// 
			this.Remove.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.Remove.Location = new System.Drawing.Point(240, 184);
			this.Remove.Name = "Remove";
			this.Remove.Size = new System.Drawing.Size(216, 24);
			this.Remove.TabIndex = 6;
			this.Remove.Text = "&Remove";
			this.Remove.Click += new EventHandler(this.Remove_Click);
			// 
			// m_Show
			// 
			this.m_Show.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_Show.Location = new System.Drawing.Point(384, 8);
			this.m_Show.Name = "m_Show";
			this.m_Show.Size = new System.Drawing.Size(72, 24);
			this.m_Show.TabIndex = 2;
			this.m_Show.Text = "&Show";
			this.m_Show.Click += new EventHandler(this.Show_Click);
			// 
			// lblModDev
			// 
			this.lblModDev.Location = new System.Drawing.Point(8, 40);
			this.lblModDev.Name = "lblModDev";
			this.lblModDev.Size = new System.Drawing.Size(208, 16);
			this.lblModDev.TabIndex = 8;
			this.lblModDev.Text = "Log Devices in Module:";
			// 
			// lblLogDev
			// 
			this.lblLogDev.Location = new System.Drawing.Point(240, 40);
			this.lblLogDev.Name = "lblLogDev";
			this.lblLogDev.Size = new System.Drawing.Size(208, 16);
			this.lblLogDev.TabIndex = 9;
			this.lblLogDev.Text = "Log Devices Currently Active:";
			// 
			// GetModFile
			// 
			this.GetModFile.DefaultExt = "dll";
			this.GetModFile.Filter = "Module Files|*.dll|All Files|*.*";
			// 
			// ModFile
			//
			this.ModFile.Location = new System.Drawing.Point(104, 8);
			this.ModFile.Name = "ModFile";
			this.ModFile.Size = new System.Drawing.Size(192, 21);
			this.ModFile.TabIndex = 0;
			this.ModFile.SelectionChangeCommitted += new System.EventHandler(this.ModFile_SelectionChangeCommitted);
			// 
			// ChgLogDevs
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(466, 216);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.ModFile,
																																 this.lblLogDev,
																																 this.lblModDev,
																																 this.m_Show,
																																 this.Remove,
																																 this.Add,
																																 this.LogDev,
																																 this.lblModFile,
																																 this.ModDev,
																																 this.Browse});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 150);
			this.Name = "ChgLogDevs";
			this.Text = "Change Log Devices";
			this.SizeChanged += new EventHandler(this.ChgLogDevs_SizeChanged);
			this.Load += new System.EventHandler(this.ChgLogDevs_Load);
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// Returns false when there are no devices; otherwise it points ModFile at the first
		/// device's assembly file and loads it.
		/// </summary>
		private bool LoadDefaultAssembly()
		{
			if (m_Devices == null || m_Devices.Count < 1)
				return false;
			ILogging LogObj = m_Devices[0] as ILogging;
			if (LogObj != null)
				ModFile.Text = LogObj.GetType().Assembly.Location;
			return LoadSelectedAssembly();
		}

		private bool LoadSelectedAssembly()
		{
			Assembly Asm = null;
			Type [] Types = null;
			try
			{
				// Both the load and GetTypes are in the try, so either failure shows the error,
				// drops the path from the combo history and leaves ModDev and m_Asm unchanged.
				Asm = Assembly.LoadFrom(ModFile.Text);
				Types = Asm.GetTypes();
			}
			catch (Exception ignoreEx)
			{
				MessageBox.Show(this, "Failed to load assembly from \"" + ModFile.Text + "\"!", 
					"Load Failed!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				if (ModFile.Items.Contains(ModFile.Text))
					ModFile.Items.Remove(ModFile.Text);
				return false;
			}
			ModDev.Items.Clear();
			m_Asm = Asm;
			Type IfLogging = null;
			foreach (Type Ty in Types)
			{
				// Matches by the interface's full name.
				IfLogging = Ty.GetInterface("CSShell.ILogging");
				if (!Ty.IsInterface && (IfLogging != null))
					ModDev.Items.Add(Ty);
			}
			if (ModDev.Items.Count > 0)
				ModDev.SelectedIndex = 0;
			Add.Focus();
			// Each successful path is kept once in the combo history.
			if (!ModFile.Items.Contains(ModFile.Text))
				ModFile.Items.Add(ModFile.Text);
			return true;
		}
		private void InitializeSizingData_()
		{
			// At the designed size this gives 466 - 192 = 274, BetweenMargin 240 - 224 = 16 and
			// HeightTax 216 - 121 = 95.
			m_SizingData.FileWidthTax = ClientRectangle.Width - ModFile.Width;
			m_SizingData.WidthTax = ClientRectangle.Width - ModDev.Width - LogDev.Width;
			m_SizingData.BetweenMargin = LogDev.Left - ModDev.Right;
			m_SizingData.HeightTax = ClientRectangle.Height - ModDev.Height;
		}
		private void ChgLogDevs_SizeChanged(System.Object sender, System.EventArgs e)
		{
			// Mono resizes the form before Load has measured the sizing data.
			if (m_SizingData.HeightTax == 0)
				return;
			ModFile.Width = ClientRectangle.Width - m_SizingData.FileWidthTax;
			// For a client width of 566: (566 - 34) / 2 = 266 per list, and LogDev.Left = 8 + 266
			// + 16 = 290.
			ModDev.Width = (ClientRectangle.Width - m_SizingData.WidthTax) / 2;
			Add.Width = ModDev.Width;
			LogDev.Width = ModDev.Width;
			LogDev.Left = ModDev.Right + m_SizingData.BetweenMargin;
			Remove.Left = LogDev.Left;
			Remove.Width = LogDev.Width;
			lblLogDev.Left = LogDev.Left;
			ModDev.Height = ClientRectangle.Height - m_SizingData.HeightTax;
			LogDev.Height = ModDev.Height;
		}



		//
		// Summary:
		//     Logging device list.
		//
		public System.Collections.IList Devices
		{
			get
			{
				return m_Devices;
			}
			set
			{
				m_Devices = value;
				if (m_Devices != null)
				{
					LogDev.Items.Clear();
					foreach (ILogging  Logging in m_Devices )
						LogDev.Items.Add(Logging.Name);
					// Only loads a default assembly if none has been loaded yet.
					if (m_Asm == null)
						LoadDefaultAssembly();
				}
			}
		}

		private void ChgLogDevs_Load(System.Object sender, System.EventArgs e)
		{
			// Measures first so the resize handler stops returning early.
			InitializeSizingData_();
			ModDev.Items.Clear();
			if (m_Devices == null)
				LogDev.Items.Clear();
			LoadDefaultAssembly();
		}

		private void Show_Click(System.Object sender, System.EventArgs e) {
			LoadSelectedAssembly();
		}

		private void Browse_Click(System.Object sender, System.EventArgs e)
		{
			if (GetModFile.ShowDialog(this) == DialogResult.OK)
			{
				ModFile.Text = GetModFile.FileName;
				LoadSelectedAssembly();
			}
		}

		private void Add_Click(System.Object sender, System.EventArgs e)
		{
			Type Ty = (ModDev.SelectedItem as Type);
			if (Ty == null || m_Asm == null)
				return;
			try
			{
				// Creates the type by its full name with its parameterless constructor; a failure,
				// or a result that is not ILogging, ends in the catch.
				ILogging Logging = m_Asm.CreateInstance(Ty.ToString()) as ILogging;
				if (Logging == null)
					throw new SystemException("Object does not support logging");
				// InstallLogDevice appends to m_Devices, so adding the name at the end keeps both
				// lists aligned.
				Helper.InstallLogDevice(m_Devices, Logging);
				LogDev.Items.Add(Logging.Name);
			}
			catch
			{
				MessageBox.Show("Cannot create instance");
			}
		}

		private void lblModFile_DoubleClick(System.Object sender, System.EventArgs e)
		{
			LoadDefaultAssembly();
		}

		private void LogDev_DoubleClick(System.Object sender, System.EventArgs e)
		{
			if (LogDev.SelectedIndex >= 0)
			{
				// The list box index is also the device's index in m_Devices; this loads that
				// device's assembly so its sibling types are listed.
				ILogging  LogDevice = m_Devices[LogDev.SelectedIndex] as ILogging;
				m_Asm = LogDevice.GetType().Assembly;
				ModFile.Text = m_Asm.Location;
				LoadSelectedAssembly();
			}
		}

		// Remove the selected log device
		private void Remove_Click(System.Object sender, System.EventArgs e)
		{
			if (LogDev.SelectedIndex >= 0)
			{
				// The device is removed at the same index from both m_Devices and the list box,
				// which keeps them aligned.
				Helper.RemoveLogDevice(m_Devices, m_Devices[LogDev.SelectedIndex]);
				LogDev.Items.RemoveAt(LogDev.SelectedIndex);
			}
		}

		private void ModFile_SelectionChangeCommitted(System.Object sender, System.EventArgs e)
		{
			// LoadSelectedAssembly reads Text, so the chosen item is copied there first.
			ModFile.Text = ModFile.Items[ModFile.SelectedIndex].ToString();
			LoadSelectedAssembly();
		}
	}
}
