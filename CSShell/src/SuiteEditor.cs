/*
 * Lets a user build a suite of tests by copying clones from an "available" tree into a "suite"
 * tree, arranging them, and editing the selected test's name, description, run flags and
 * parameters. The two list properties fill the trees. The editing methods then change the suite
 * tree and the underlying lists together: root tests sit in the suite list, and deeper tests sit
 * in their parent test. Selection events drive a save-then-load cycle, where BeforeSelect writes
 * the form fields into the old test and AfterSelect loads the new one. Spacing is measured once on
 * Load and reapplied on each resize.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace CSShell
{
	public class SuiteEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// These spacing values are taken once from the designed layout, so resizing keeps the same
		/// margins and gaps.
		/// </summary>
		private struct SizeCacheTag
		{
			/// <summary>
			/// Gap from the available tree's right edge to the button panel's left edge; with the
			/// designer layout, 253 - 248 = 5.
			/// </summary>
			public int TreeBtnOffset;
			/// <summary>
			/// Vertical gap from the bottom of the available tree to the top of the property tabs;
			/// 296 - 264 = 32 with the designer layout.
			/// </summary>
			public int TreeTabOffset;
			/// <summary>
			/// Horizontal gap between the two trees, which SuiteEditor_SizeChanged keeps fixed
			/// while both tree widths change.
			/// </summary>
			public int BetTreeWidth;
			/// <summary>
			/// Left margin of the available tree, 16 in the designer. It is also the only field
			/// SuiteEditor_SizeChanged checks to tell whether measuring has happened, since it
			/// stays zero until then.
			/// </summary>
			public int LeftPad;
			public int RightPad;
			/// <summary>
			/// Client width not used by NodeName, 600 - 440 = 160 in the designer, so the name and
			/// description boxes grow one pixel per pixel of form width.
			/// </summary>
			public int VarWidthTax;
			/// <summary>
			/// Client height not used by the trees, 488 - 232 = 256 in the designer; the trees take
			/// all added height.
			/// </summary>
			public int VarHeightTax;
			/// <summary>
			/// Width of the Params tab not used by the parameter list, as measured on Load.
			/// </summary>
			public int NodeArgsWidthTax;
			/// <summary>
			/// Gap from the bottom of the suite tree to the last-result label; 272 - 264 = 8 in the
			/// designer.
			/// </summary>
			public int TreeLblOffset;
		};
		private System.Windows.Forms.TreeView AvailTests;
		private System.Windows.Forms.Label lblAvailTests;
		private System.Windows.Forms.Label lblSelTests;
		private System.Windows.Forms.TreeView SelTests;
		private System.Windows.Forms.Label lblIterations;
		private System.Windows.Forms.TextBox Iterations;
		private System.Windows.Forms.CheckBox RandomOrder;
		private System.Windows.Forms.CheckBox ExitOnFail;
		private System.Windows.Forms.CheckBox ManualTest;
		private System.Windows.Forms.Label lblLastResult;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.TabControl NodeProps;
		private System.Windows.Forms.TabPage tabParams;
		private System.Windows.Forms.TabPage tabGeneral;
		private System.Windows.Forms.TabPage tabProp;
		private System.Windows.Forms.Label lblNodeName;
		private System.Windows.Forms.TextBox NodeName;
		private System.Windows.Forms.Label lblNodeDesc;
		private System.Windows.Forms.TextBox NodeDesc;
		private System.Windows.Forms.ListBox NodeArgs;
		private System.Windows.Forms.Button AddArg;
		private System.Windows.Forms.Button DeleteArg;
		private System.Windows.Forms.CheckBox ReverseResult;
		private System.Windows.Forms.TextBox ArgName;
		private System.Windows.Forms.Button UpdateArg;
		private System.Windows.Forms.TextBox ArgValue;
		private System.Windows.Forms.Label lblArgName;
		private System.Windows.Forms.Label lblArgValue;
		private System.Windows.Forms.Panel EditButtons;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnInsert;
		private System.Windows.Forms.ImageList EditImages;
		private System.Windows.Forms.Button btnInsertAsFirst;
		private System.Windows.Forms.Button btnInsertAsLast;
		private System.Windows.Forms.Button btnAddBefore;
		private System.Windows.Forms.Button btnAddAfter;
		private System.Windows.Forms.Button btnAddAsFirst;
		private System.Windows.Forms.Button btnAddAsLast;
		private System.Windows.Forms.Button btnRemoveSel;
		private System.Windows.Forms.Button btnRemoveChildren;
		private System.Windows.Forms.Button btnMoveUp;
		private System.Windows.Forms.Button btnMoveDown;
		private System.Windows.Forms.Button btnRemoveAll;
		private System.Windows.Forms.Button btnMoveOutBefore;
		private System.Windows.Forms.Button btnMoveOutAfter;
		private System.Windows.Forms.Button btnMoveInNext;
		private System.Windows.Forms.Button btnMoveInPrevious;
		private System.Windows.Forms.ToolTip EditTip;
		private System.Windows.Forms.Button btnCreateBlank;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Source list of the available tree; every element must be a TestCaseInfo for
		/// AddTestsToTree to accept it.
		/// </summary>
		private IList m_BaseTests;
		/// <summary>
		/// The very list object assigned through SuiteTests, so root-level adds, removes and moves
		/// change the caller's list directly.
		/// </summary>
		private IList m_SuiteTests;
		/// <summary>
		/// All fields are zero until InitializeSizingData_ runs on Load.
		/// </summary>
		private SizeCacheTag SizeCache;

		public SuiteEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CSShell.SuiteEditor));
			this.components = new System.ComponentModel.Container();
			this.AvailTests = new System.Windows.Forms.TreeView();
			this.lblAvailTests = new System.Windows.Forms.Label();
			this.lblSelTests = new System.Windows.Forms.Label();
			this.SelTests = new System.Windows.Forms.TreeView();
			this.lblIterations = new System.Windows.Forms.Label();
			this.Iterations = new System.Windows.Forms.TextBox();
			this.RandomOrder = new System.Windows.Forms.CheckBox();
			this.ExitOnFail = new System.Windows.Forms.CheckBox();
			this.ManualTest = new System.Windows.Forms.CheckBox();
			this.lblLastResult = new System.Windows.Forms.Label();
			this.OK = new System.Windows.Forms.Button();
			this.NodeProps = new System.Windows.Forms.TabControl();
			this.tabParams = new System.Windows.Forms.TabPage();
			this.AddArg = new System.Windows.Forms.Button();
			this.DeleteArg = new System.Windows.Forms.Button();
			this.ArgName = new System.Windows.Forms.TextBox();
			this.UpdateArg = new System.Windows.Forms.Button();
			this.ArgValue = new System.Windows.Forms.TextBox();
			this.lblArgName = new System.Windows.Forms.Label();
			this.lblArgValue = new System.Windows.Forms.Label();
			this.NodeArgs = new System.Windows.Forms.ListBox();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.lblNodeName = new System.Windows.Forms.Label();
			this.lblNodeDesc = new System.Windows.Forms.Label();
			this.NodeName = new System.Windows.Forms.TextBox();
			this.NodeDesc = new System.Windows.Forms.TextBox();
			this.tabProp = new System.Windows.Forms.TabPage();
			this.ReverseResult = new System.Windows.Forms.CheckBox();
			this.EditButtons = new System.Windows.Forms.Panel();
			this.btnMoveOutAfter = new System.Windows.Forms.Button();
			this.btnAddAsLast = new System.Windows.Forms.Button();
			this.btnAddAfter = new System.Windows.Forms.Button();
			this.btnRemoveChildren = new System.Windows.Forms.Button();
			this.btnRemoveSel = new System.Windows.Forms.Button();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.btnInsertAsLast = new System.Windows.Forms.Button();
			this.btnInsertAsFirst = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnInsert = new System.Windows.Forms.Button();
			this.btnAddAsFirst = new System.Windows.Forms.Button();
			this.btnAddBefore = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnCreateBlank = new System.Windows.Forms.Button();
			this.btnRemoveAll = new System.Windows.Forms.Button();
			this.btnMoveOutBefore = new System.Windows.Forms.Button();
			this.btnMoveInNext = new System.Windows.Forms.Button();
			this.btnMoveInPrevious = new System.Windows.Forms.Button();
			this.EditTip = new System.Windows.Forms.ToolTip(this.components);
			this.EditImages = new System.Windows.Forms.ImageList(this.components);
			this.NodeProps.SuspendLayout();
			this.tabParams.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			this.tabProp.SuspendLayout();
			this.EditButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// AvailTests
			// 
			this.AvailTests.ImageIndex = -1;
			this.AvailTests.Location = new System.Drawing.Point(16, 32);
			this.AvailTests.Name = "AvailTests";
			this.AvailTests.SelectedImageIndex = -1;
			this.AvailTests.Size = new System.Drawing.Size(232, 232);
			this.AvailTests.TabIndex = 0;
			// 
			// lblAvailTests
			// 
			this.lblAvailTests.Location = new System.Drawing.Point(16, 8);
			this.lblAvailTests.Name = "lblAvailTests";
			this.lblAvailTests.Size = new System.Drawing.Size(232, 16);
			this.lblAvailTests.TabIndex = 3;
			this.lblAvailTests.Text = "Available Tests";
			this.lblAvailTests.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblSelTests
			// 
			this.lblSelTests.Location = new System.Drawing.Point(352, 8);
			this.lblSelTests.Name = "lblSelTests";
			this.lblSelTests.Size = new System.Drawing.Size(232, 16);
			this.lblSelTests.TabIndex = 4;
			this.lblSelTests.Text = "Selected Tests";
			this.lblSelTests.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// SelTests
			// 
			this.SelTests.ImageIndex = -1;
			this.SelTests.LabelEdit = true;
			this.SelTests.Location = new System.Drawing.Point(352, 32);
			this.SelTests.Name = "SelTests";
			this.SelTests.SelectedImageIndex = -1;
			this.SelTests.Size = new System.Drawing.Size(232, 232);
			this.SelTests.TabIndex = 5;
			this.SelTests.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.SelTests_AfterSelect);
			this.SelTests.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.SelTests_BeforeSelect);
			this.SelTests.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.SelTests_AfterLabelEdit);
			// 
			// lblIterations
			// 
			this.lblIterations.Location = new System.Drawing.Point(8, 48);
			this.lblIterations.Name = "lblIterations";
			this.lblIterations.TabIndex = 9;
			this.lblIterations.Text = "Iterations";
			// 
			// Iterations
			// 
			this.Iterations.Location = new System.Drawing.Point(112, 48);
			this.Iterations.Name = "Iterations";
			this.Iterations.Size = new System.Drawing.Size(184, 20);
			this.Iterations.TabIndex = 10;
			this.Iterations.Text = "1";
			// 
			// RandomOrder
			// 
			this.RandomOrder.Location = new System.Drawing.Point(8, 88);
			this.RandomOrder.Name = "RandomOrder";
			this.RandomOrder.TabIndex = 12;
			this.RandomOrder.Text = "Random Order";
			// 
			// ExitOnFail
			// 
			this.ExitOnFail.Location = new System.Drawing.Point(168, 88);
			this.ExitOnFail.Name = "ExitOnFail";
			this.ExitOnFail.Size = new System.Drawing.Size(144, 24);
			this.ExitOnFail.TabIndex = 3;
			this.ExitOnFail.Text = "Exit Parent on Failure";
			// 
			// ManualTest
			// 
			this.ManualTest.Enabled = false;
			this.ManualTest.Location = new System.Drawing.Point(328, 96);
			this.ManualTest.Name = "ManualTest";
			this.ManualTest.TabIndex = 12;
			this.ManualTest.Text = "Manual Test";
			// 
			// lblLastResult
			// 
			this.lblLastResult.AutoSize = true;
			this.lblLastResult.Location = new System.Drawing.Point(352, 272);
			this.lblLastResult.Name = "lblLastResult";
			this.lblLastResult.TabIndex = 13;
			this.lblLastResult.Text = "Last Result: No Result";
			this.lblLastResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			// 
			// OK
			// 
			this.OK.Anchor = (System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Location = new System.Drawing.Point(512, 456);
			this.OK.Name = "OK";
			this.OK.TabIndex = 7;
			this.OK.Text = "OK";
			// 
			// NodeProps
			// 
			this.NodeProps.Controls.Add(this.tabGeneral);
			this.NodeProps.Controls.Add(this.tabParams);
			this.NodeProps.Controls.Add(this.tabProp);
			this.NodeProps.Enabled = false;
			this.NodeProps.Location = new System.Drawing.Point(16, 296);
			this.NodeProps.Name = "NodeProps";
			this.NodeProps.SelectedIndex = 0;
			this.NodeProps.Size = new System.Drawing.Size(568, 152);
			this.NodeProps.TabIndex = 17;
			this.NodeProps.TabIndexChanged += new System.EventHandler(this.NodeProps_TabIndexChanged);
			// 
			// tabParams
			// 
			this.tabParams.Controls.Add(this.AddArg);
			this.tabParams.Controls.Add(this.DeleteArg);
			this.tabParams.Controls.Add(this.ArgName);
			this.tabParams.Controls.Add(this.UpdateArg);
			this.tabParams.Controls.Add(this.ArgValue);
			this.tabParams.Controls.Add(this.lblArgName);
			this.tabParams.Controls.Add(this.lblArgValue);
			this.tabParams.Controls.Add(this.NodeArgs);
			this.tabParams.Location = new System.Drawing.Point(4, 22);
			this.tabParams.Name = "tabParams";
			this.tabParams.Size = new System.Drawing.Size(560, 126);
			this.tabParams.TabIndex = 1;
			this.tabParams.Text = "Params";
			// 
			// AddArg
			// 
			this.AddArg.Location = new System.Drawing.Point(328, 88);
			this.AddArg.Name = "AddArg";
			this.AddArg.TabIndex = 9;
			this.AddArg.Text = "Add";
			this.AddArg.Click += new System.EventHandler(this.AddArg_Click);
			// 
			// DeleteArg
			// 
			this.DeleteArg.Location = new System.Drawing.Point(480, 88);
			this.DeleteArg.Name = "DeleteArg";
			this.DeleteArg.TabIndex = 8;
			this.DeleteArg.Text = "Delete";
			this.DeleteArg.Click += new System.EventHandler(this.DeleteArg_Click);
			// 
			// ArgName
			// 
			this.ArgName.Location = new System.Drawing.Point(176, 24);
			this.ArgName.Name = "ArgName";
			this.ArgName.Size = new System.Drawing.Size(376, 20);
			this.ArgName.TabIndex = 7;
			this.ArgName.Text = "";
			this.ArgName.TextChanged += new System.EventHandler(this.ArgName_TextChanged);
			// 
			// UpdateArg
			// 
			this.UpdateArg.Location = new System.Drawing.Point(408, 88);
			this.UpdateArg.Name = "UpdateArg";
			this.UpdateArg.TabIndex = 6;
			this.UpdateArg.Text = "Update";
			this.UpdateArg.Click += new System.EventHandler(this.UpdateArg_Click);
			// 
			// ArgValue
			// 
			this.ArgValue.Location = new System.Drawing.Point(176, 56);
			this.ArgValue.Name = "ArgValue";
			this.ArgValue.Size = new System.Drawing.Size(376, 20);
			this.ArgValue.TabIndex = 5;
			this.ArgValue.Text = "";
			// 
			// lblArgName
			// 
			this.lblArgName.Location = new System.Drawing.Point(128, 24);
			this.lblArgName.Name = "lblArgName";
			this.lblArgName.Size = new System.Drawing.Size(48, 16);
			this.lblArgName.TabIndex = 3;
			this.lblArgName.Text = "Name";
			// 
			// lblArgValue
			// 
			this.lblArgValue.Location = new System.Drawing.Point(128, 56);
			this.lblArgValue.Name = "lblArgValue";
			this.lblArgValue.Size = new System.Drawing.Size(48, 16);
			this.lblArgValue.TabIndex = 2;
			this.lblArgValue.Text = "Value";
			// 
			// NodeArgs
			// 
			this.NodeArgs.Location = new System.Drawing.Point(8, 24);
			this.NodeArgs.Name = "NodeArgs";
			this.NodeArgs.Size = new System.Drawing.Size(112, 95);
			this.NodeArgs.TabIndex = 1;
			this.NodeArgs.SelectedIndexChanged += new System.EventHandler(this.NodeArgs_SelectedIndexChanged);
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.NodeDesc);
			this.tabGeneral.Controls.Add(this.NodeName);
			this.tabGeneral.Controls.Add(this.lblNodeName);
			this.tabGeneral.Controls.Add(this.lblNodeDesc);
			this.tabGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Size = new System.Drawing.Size(560, 126);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			// 
			// lblNodeName
			// 
			this.lblNodeName.Location = new System.Drawing.Point(8, 16);
			this.lblNodeName.Name = "lblNodeName";
			this.lblNodeName.Size = new System.Drawing.Size(104, 16);
			this.lblNodeName.TabIndex = 0;
			this.lblNodeName.Text = "Node Name";
			// 
			// lblNodeDesc
			// 
			this.lblNodeDesc.Location = new System.Drawing.Point(8, 48);
			this.lblNodeDesc.Name = "lblNodeDesc";
			this.lblNodeDesc.Size = new System.Drawing.Size(104, 16);
			this.lblNodeDesc.TabIndex = 3;
			this.lblNodeDesc.Text = "Node Description";
			// 
			// NodeName
			// 
			this.NodeName.Location = new System.Drawing.Point(112, 16);
			this.NodeName.Name = "NodeName";
			this.NodeName.Size = new System.Drawing.Size(440, 20);
			this.NodeName.TabIndex = 1;
			this.NodeName.Text = "";
			this.NodeName.Leave += new System.EventHandler(this.NodeName_Leave);
			// 
			// NodeDesc
			// 
			this.NodeDesc.Location = new System.Drawing.Point(112, 48);
			this.NodeDesc.Name = "NodeDesc";
			this.NodeDesc.Size = new System.Drawing.Size(440, 20);
			this.NodeDesc.TabIndex = 4;
			this.NodeDesc.Text = "";
			// 
			// tabProp
			// 
			this.tabProp.Controls.Add(this.ExitOnFail);
			this.tabProp.Controls.Add(this.ManualTest);
			this.tabProp.Controls.Add(this.RandomOrder);
			this.tabProp.Controls.Add(this.lblIterations);
			this.tabProp.Controls.Add(this.Iterations);
			this.tabProp.Controls.Add(this.ReverseResult);
			this.tabProp.Location = new System.Drawing.Point(4, 22);
			this.tabProp.Name = "tabProp";
			this.tabProp.Size = new System.Drawing.Size(560, 126);
			this.tabProp.TabIndex = 2;
			this.tabProp.Text = "Properties";
			// 
			// ReverseResult
			// 
			this.ReverseResult.Location = new System.Drawing.Point(328, 72);
			this.ReverseResult.Name = "ReverseResult";
			this.ReverseResult.Size = new System.Drawing.Size(144, 24);
			this.ReverseResult.TabIndex = 17;
			this.ReverseResult.Text = "Reverse Test Result";
			// 
			// EditButtons
			// 
			this.EditButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.EditButtons.Controls.Add(this.btnMoveOutAfter);
			this.EditButtons.Controls.Add(this.btnAddAsLast);
			this.EditButtons.Controls.Add(this.btnAddAfter);
			this.EditButtons.Controls.Add(this.btnRemoveChildren);
			this.EditButtons.Controls.Add(this.btnRemoveSel);
			this.EditButtons.Controls.Add(this.btnMoveUp);
			this.EditButtons.Controls.Add(this.btnMoveDown);
			this.EditButtons.Controls.Add(this.btnInsertAsLast);
			this.EditButtons.Controls.Add(this.btnInsertAsFirst);
			this.EditButtons.Controls.Add(this.btnRemove);
			this.EditButtons.Controls.Add(this.btnInsert);
			this.EditButtons.Controls.Add(this.btnAddAsFirst);
			this.EditButtons.Controls.Add(this.btnAddBefore);
			this.EditButtons.Controls.Add(this.btnAdd);
			this.EditButtons.Controls.Add(this.btnCreateBlank);
			this.EditButtons.Controls.Add(this.btnRemoveAll);
			this.EditButtons.Controls.Add(this.btnMoveOutBefore);
			this.EditButtons.Controls.Add(this.btnMoveInNext);
			this.EditButtons.Controls.Add(this.btnMoveInPrevious);
			this.EditButtons.Location = new System.Drawing.Point(253, 83);
			this.EditButtons.Name = "EditButtons";
			this.EditButtons.Size = new System.Drawing.Size(80, 184);
			this.EditButtons.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.EditButtons.TabIndex = 21;
			// 
			// btnMoveOutAfter
			// 
			this.btnMoveOutAfter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnMoveOutAfter.ForeColor = System.Drawing.Color.Black;
			this.btnMoveOutAfter.Location = new System.Drawing.Point(32, 128);
			this.btnMoveOutAfter.Name = "btnMoveOutAfter";
			this.btnMoveOutAfter.Size = new System.Drawing.Size(20, 20);
			this.btnMoveOutAfter.TabIndex = 39;
			this.btnMoveOutAfter.Text = "";
			this.btnMoveOutAfter.Click += new System.EventHandler(this.btnMoveOutAfter_Click);
			// 
			// btnAddAsLast
			// 
			this.btnAddAsLast.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAddAsLast.ForeColor = System.Drawing.Color.Black;
			this.btnAddAsLast.Location = new System.Drawing.Point(8, 64);
			this.btnAddAsLast.Name = "btnAddAsLast";
			this.btnAddAsLast.Size = new System.Drawing.Size(20, 20);
			this.btnAddAsLast.TabIndex = 38;
			this.btnAddAsLast.Text = "↓";
			this.btnAddAsLast.Click += new System.EventHandler(this.btnAddAsLast_Click);
			// 
			// btnAddAfter
			// 
			this.btnAddAfter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAddAfter.ForeColor = System.Drawing.Color.Black;
			this.btnAddAfter.Location = new System.Drawing.Point(8, 8);
			this.btnAddAfter.Name = "btnAddAfter";
			this.btnAddAfter.Size = new System.Drawing.Size(20, 20);
			this.btnAddAfter.TabIndex = 37;
			this.btnAddAfter.Text = "↓ -";
			this.btnAddAfter.Click += new System.EventHandler(this.btnAddAfter_Click);
			// 
			// btnRemoveChildren
			// 
			this.btnRemoveChildren.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnRemoveChildren.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.btnRemoveChildren.ForeColor = System.Drawing.Color.Black;
			this.btnRemoveChildren.Location = new System.Drawing.Point(32, 96);
			this.btnRemoveChildren.Name = "btnRemoveChildren";
			this.btnRemoveChildren.Size = new System.Drawing.Size(20, 20);
			this.btnRemoveChildren.TabIndex = 36;
			this.btnRemoveChildren.Text = "5";
			this.btnRemoveChildren.Click += new System.EventHandler(this.btnRemoveChildren_Click);
			// 
			// btnRemoveSel
			// 
			this.btnRemoveSel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnRemoveSel.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.btnRemoveSel.ForeColor = System.Drawing.Color.Black;
			this.btnRemoveSel.Location = new System.Drawing.Point(32, 72);
			this.btnRemoveSel.Name = "btnRemoveSel";
			this.btnRemoveSel.Size = new System.Drawing.Size(20, 20);
			this.btnRemoveSel.TabIndex = 35;
			this.btnRemoveSel.Text = "6";
			this.btnRemoveSel.Click += new System.EventHandler(this.btnRemoveSel_Click);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnMoveUp.ForeColor = System.Drawing.Color.Black;
			this.btnMoveUp.Location = new System.Drawing.Point(8, 152);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(20, 20);
			this.btnMoveUp.TabIndex = 33;
			this.btnMoveUp.Text = "↑";
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnMoveDown.ForeColor = System.Drawing.Color.Black;
			this.btnMoveDown.Location = new System.Drawing.Point(8, 128);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(20, 20);
			this.btnMoveDown.TabIndex = 32;
			this.btnMoveDown.Text = "↓";
			this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
			// 
			// btnInsertAsLast
			// 
			this.btnInsertAsLast.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnInsertAsLast.ForeColor = System.Drawing.Color.Black;
			this.btnInsertAsLast.Location = new System.Drawing.Point(32, 40);
			this.btnInsertAsLast.Name = "btnInsertAsLast";
			this.btnInsertAsLast.Size = new System.Drawing.Size(20, 20);
			this.btnInsertAsLast.TabIndex = 30;
			this.btnInsertAsLast.Text = "↘";
			this.btnInsertAsLast.Click += new System.EventHandler(this.btnInsertAsLast_Click);
			// 
			// btnInsertAsFirst
			// 
			this.btnInsertAsFirst.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnInsertAsFirst.ForeColor = System.Drawing.Color.Black;
			this.btnInsertAsFirst.Location = new System.Drawing.Point(32, 16);
			this.btnInsertAsFirst.Name = "btnInsertAsFirst";
			this.btnInsertAsFirst.Size = new System.Drawing.Size(20, 20);
			this.btnInsertAsFirst.TabIndex = 29;
			this.btnInsertAsFirst.Text = "⇗";
			this.btnInsertAsFirst.Click += new System.EventHandler(this.btnInsertAsFirst_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnRemove.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.btnRemove.ForeColor = System.Drawing.Color.Black;
			this.btnRemove.Location = new System.Drawing.Point(8, 96);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(20, 20);
			this.btnRemove.TabIndex = 26;
			this.btnRemove.Text = "6";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnInsert.ForeColor = System.Drawing.Color.Black;
			this.btnInsert.Location = new System.Drawing.Point(56, 32);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(20, 20);
			this.btnInsert.TabIndex = 23;
			this.btnInsert.Text = "↘";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnAddAsFirst
			// 
			this.btnAddAsFirst.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAddAsFirst.ForeColor = System.Drawing.Color.Black;
			this.btnAddAsFirst.Location = new System.Drawing.Point(56, 8);
			this.btnAddAsFirst.Name = "btnAddAsFirst";
			this.btnAddAsFirst.Size = new System.Drawing.Size(20, 20);
			this.btnAddAsFirst.TabIndex = 28;
			this.btnAddAsFirst.Text = "/↓";
			this.btnAddAsFirst.Click += new System.EventHandler(this.btnAddAsFirst_Click);
			// 
			// btnAddBefore
			// 
			this.btnAddBefore.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAddBefore.ForeColor = System.Drawing.Color.Black;
			this.btnAddBefore.Location = new System.Drawing.Point(8, 32);
			this.btnAddBefore.Name = "btnAddBefore";
			this.btnAddBefore.Size = new System.Drawing.Size(20, 20);
			this.btnAddBefore.TabIndex = 31;
			this.btnAddBefore.Text = "↓ =";
			this.btnAddBefore.Click += new System.EventHandler(this.btnAddBefore_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAdd.ForeColor = System.Drawing.Color.Black;
			this.btnAdd.Location = new System.Drawing.Point(56, 56);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(20, 20);
			this.btnAdd.TabIndex = 20;
			this.btnAdd.Text = "↓+";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnCreateBlank
			// 
			this.btnCreateBlank.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCreateBlank.ForeColor = System.Drawing.Color.Black;
			this.btnCreateBlank.Location = new System.Drawing.Point(56, 80);
			this.btnCreateBlank.Name = "btnCreateBlank";
			this.btnCreateBlank.Size = new System.Drawing.Size(20, 20);
			this.btnCreateBlank.TabIndex = 40;
			this.btnCreateBlank.Text = "↓¿";
			this.btnCreateBlank.Click += new System.EventHandler(this.btnCreateBlank_Click);
			// 
			// btnRemoveAll
			// 
			this.btnRemoveAll.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.btnRemoveAll.ForeColor = System.Drawing.Color.Black;
			this.btnRemoveAll.Location = new System.Drawing.Point(32, 152);
			this.btnRemoveAll.Name = "btnRemoveAll";
			this.btnRemoveAll.Size = new System.Drawing.Size(20, 20);
			this.btnRemoveAll.TabIndex = 41;
			this.btnRemoveAll.Text = "6";
			this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click_1);
			// 
			// btnMoveOutBefore
			// 
			this.btnMoveOutBefore.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnMoveOutBefore.ForeColor = System.Drawing.Color.Black;
			this.btnMoveOutBefore.Location = new System.Drawing.Point(56, 104);
			this.btnMoveOutBefore.Name = "btnMoveOutBefore";
			this.btnMoveOutBefore.Size = new System.Drawing.Size(20, 20);
			this.btnMoveOutBefore.TabIndex = 42;
			this.btnMoveOutBefore.Text = "";
			this.btnMoveOutBefore.Click += new System.EventHandler(this.btnMoveOutBefore_Click);
			// 
			// btnMoveInNext
			// 
			this.btnMoveInNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnMoveInNext.ForeColor = System.Drawing.Color.Black;
			this.btnMoveInNext.Location = new System.Drawing.Point(56, 152);
			this.btnMoveInNext.Name = "btnMoveInNext";
			this.btnMoveInNext.Size = new System.Drawing.Size(20, 20);
			this.btnMoveInNext.TabIndex = 43;
			this.btnMoveInNext.Text = "";
			this.btnMoveInNext.Click += new System.EventHandler(this.btnMoveInNext_Click);
			// 
			// btnMoveInPrevious
			// 
			this.btnMoveInPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnMoveInPrevious.ForeColor = System.Drawing.Color.Black;
			this.btnMoveInPrevious.Location = new System.Drawing.Point(56, 128);
			this.btnMoveInPrevious.Name = "btnMoveInPrevious";
			this.btnMoveInPrevious.Size = new System.Drawing.Size(20, 20);
			this.btnMoveInPrevious.TabIndex = 44;
			this.btnMoveInPrevious.Text = "";
			this.btnMoveInPrevious.Click += new System.EventHandler(this.btnMoveInPrevious_Click);
			// 
			// EditImages
			// 
			this.EditImages.ImageSize = new System.Drawing.Size(12, 12);
			this.EditImages.Images.Add(((System.Drawing.Bitmap) (resources.GetObject("MultimediaFolder.Images"))));
			this.EditImages.Images.Add(((System.Drawing.Bitmap) (resources.GetObject("MultimediaFolder.Images1"))));
			this.EditImages.Images.Add(((System.Drawing.Bitmap) (resources.GetObject("MultimediaFolder.Images2"))));
			this.EditImages.Images.Add(((System.Drawing.Bitmap) (resources.GetObject("MultimediaFolder.Images3"))));
			this.EditImages.Images.Add(((System.Drawing.Bitmap) (resources.GetObject("MultimediaFolder.Images4"))));
			this.EditImages.Images.Add(((System.Drawing.Bitmap) (resources.GetObject("MultimediaFolder.Images5"))));
			this.EditImages.Images.Add(((System.Drawing.Bitmap) (resources.GetObject("MultimediaFolder.Images6"))));
			this.EditImages.Images.Add(((System.Drawing.Bitmap) (resources.GetObject("MultimediaFolder.Images7"))));
			// 
			// SuiteEditor
			// 
			this.AcceptButton = this.OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(600, 488);
			this.Controls.Add(this.EditButtons);
			this.Controls.Add(this.NodeProps);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.lblSelTests);
			this.Controls.Add(this.lblLastResult);
			this.Controls.Add(this.SelTests);
			this.Controls.Add(this.lblAvailTests);
			this.Controls.Add(this.AvailTests);
			this.MaximumSize = new System.Drawing.Size(616, 850);
			this.MinimumSize = new System.Drawing.Size(375, 420);
			this.Name = "SuiteEditor";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Test Suite Editor";
			this.Load += new System.EventHandler(this.SuiteEditor_Load);
			this.SizeChanged += new System.EventHandler(this.SuiteEditor_SizeChanged);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SuiteEditor_Closing);
			this.NodeProps.ResumeLayout(false);
			this.tabParams.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			this.tabProp.ResumeLayout(false);
			this.EditButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public IList BaseTests
		{
			set
			{
				// Setting this property replaces the stored list and rebuilds the available tree
				// from it. BeginUpdate/EndUpdate suppress repainting while the nodes are added.
				m_BaseTests = value;
				AvailTests.BeginUpdate();
				{
					AvailTests.Nodes.Clear();
					AddTestsToTree(m_BaseTests, AvailTests.Nodes);
				}
				AvailTests.EndUpdate();
			}
			get { return m_BaseTests; }
		}

		public IList SuiteTests
		{
			set
			{
				// This rebuilds the suite tree from the new list. Tree edits later write back to
				// this same list for root-level tests.
				m_SuiteTests = value;
				SelTests.BeginUpdate();
				{
					SelTests.Nodes.Clear();
					AddTestsToTree(m_SuiteTests, SelTests.Nodes);
				}
				SelTests.EndUpdate();
			}
			get { return m_SuiteTests; }
		}

		private void SuiteEditor_Load(object sender, System.EventArgs e)
		{
			InitializeSizingData_();
			// Mono brings back the selection of nodes cleared since the last showing.
			AvailTests.SelectedNode = null;
			SelTests.SelectedNode = null;
			// Nothing is selected yet, so the property tabs start cleared and disabled.
			ReflectBlankSettings_();

			// Set up tooltips
			EditTip.SetToolTip(btnAddAfter, "Adds test after selection on same level.");
			EditTip.SetToolTip(btnAddBefore, "Adds test before selection on same level.");
			EditTip.SetToolTip(btnAddAsFirst, "Adds test as first on level of selection.");
			EditTip.SetToolTip(btnAddAsLast, "Adds test as last on level of selection.");
			EditTip.SetToolTip(btnInsertAsFirst, "Inserts test as first child of selection.");
			EditTip.SetToolTip(btnInsertAsLast, "Inserts test as last child of selection.");
			EditTip.SetToolTip(btnCreateBlank, "Creates blank test node after selection on same level.");
			EditTip.SetToolTip(btnRemoveSel, "Removes selection.");
			EditTip.SetToolTip(btnRemoveAll, "Removes all tests in selected tests (suite) tree.");
			EditTip.SetToolTip(btnRemoveChildren, "Removes all child tests of selection.");
			EditTip.SetToolTip(btnMoveUp, "Moves selection up on same level.");
			EditTip.SetToolTip(btnMoveDown, "Moves selection down on same level.");
			EditTip.SetToolTip(btnMoveOutBefore, "Moves selection up one level to before parent node.");
			EditTip.SetToolTip(btnMoveOutAfter, "Moves selection up one level to after parent node.");
			EditTip.SetToolTip(btnMoveInPrevious, "Moves selection into previous test as child.");
			EditTip.SetToolTip(btnMoveInNext, "Moves selection into following test as child.");
		}

		/// <summary>
		/// This commits the selected node's pending edits, which are otherwise saved only when the
		/// selection changes.
		/// </summary>
		private void SuiteEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (SelTests.SelectedNode != null)
				UpdateSelectedTest_();
		}

		/// <summary>
		/// Edits in the property tabs are written back to the node that is still selected, before
		/// the selection moves. AfterSelect then loads the newly selected node.
		/// </summary>
		private void SelTests_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if (SelTests.SelectedNode != null)
				UpdateSelectedTest_();
		}

		private void SelTests_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			ReflectSelectedTest_();
		}

		private void SelTests_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// Label is null when the edit was cancelled. Copying the new label into NodeName
			// matters because UpdateSelectedTest_ writes NodeName.Text into Test.Name and the node
			// text; without this, the next selection change would put the old name back.
			if (e.Label != null && e.Node == SelTests.SelectedNode)
				NodeName.Text = e.Label;
		}

		private void NodeProps_TabIndexChanged(object sender, System.EventArgs e)
		{
			ReflectSelectedTest_();
		}

		/// <summary>
		/// Returns the last node added, or null when Tests is empty. Every element must be a
		/// TestCaseInfo, or the foreach cast throws.
		/// </summary>
		private TreeNode AddTestsToTree(IList Tests, TreeNodeCollection Nodes)
		{
			TreeNode Last = null;
			foreach (TestCaseInfo t in Tests)
				Last = AddTestToTree(t, Nodes);
			return Last;
		}

		private TreeNode AddTestToTree(TestCaseInfo Test, TreeNodeCollection Nodes)
		{
			// Every suite node carries its test in Tag, and all later edits read the test back
			// from there.
			TreeNode N = new TreeNode(Test.Name);
			N.Tag = Test;
			Nodes.Add(N);

			// Children are added recursively, so the tree mirrors the whole test hierarchy.
			if (Test.Children.Count > 0)
				AddTestsToTree(Test.Children, N.Nodes);
			return N;
		}

		/// <summary>
		/// Adds a new empty test with no children, not a clone, and selects it.
		/// </summary>
		private void CreateNewBlank()
		{
			TreeNode Node = new TreeNode("New Node");
			TestCaseInfo blank = new TestCaseInfo("New Node", new TestCaseInfo[0]);
			Node.Tag = blank;
			// The blank node goes at the end of the selected node's level, or at root when nothing
			// is selected or a root node is selected.
			if (SelTests.SelectedNode == null || SelTests.SelectedNode.Parent == null)
			{
				SelTests.Nodes.Add(Node);
				SuiteTests.Add(blank);
			}
			else
			{
				SelTests.SelectedNode.Parent.Nodes.Add(Node);
				((TestCaseInfo)SelTests.SelectedNode.Parent.Tag).Add(blank);
			}

			Node.EnsureVisible();
			SelTests.SelectedNode = Node;
		}

		/// <summary>
		/// With no suite selection the parent passed is null, so AddCopy_ puts the clone first at
		/// root.
		/// </summary>
		private void InsertAsFirstChild()
		{
			AddCopy_(SelTests.SelectedNode, 0);
		}

		private void InsertAsLastChild()
		{
			// Nothing is copied when the available tree has no selection or the selected node
			// carries no test.
			if (AvailTests.SelectedNode == null || AvailTests.SelectedNode.Tag == null)
				return;

			SelTests.BeginUpdate();
			{
				// The suite gets the Clone result, not the object tagged in the available tree, so
				// edits in the suite apply to that instance.
				TestCaseInfo Test = ((TestCaseInfo)AvailTests.SelectedNode.Tag).Clone() as TestCaseInfo;
				TreeNode Node = null;
				// With no selection the test becomes a root entry. Otherwise it becomes the last
				// child of the selected test, in both the tree and the model.
				if (SelTests.SelectedNode == null)		// Nothing is selected; Insert at root
				{
					Node = AddTestToTree(Test, SelTests.Nodes);
					m_SuiteTests.Add(Test);
				}
				else
				{
					Node = AddTestToTree(Test, SelTests.SelectedNode.Nodes);
					Test.Parent = (TestCaseInfo)SelTests.SelectedNode.Tag;
					Test.Parent.Add(Test);
				}

				Node.EnsureVisible();
				SelTests.SelectedNode = Node;
			}
			SelTests.EndUpdate();
		}

		/// <summary>
		/// Inserting at the selection's own index pushes the selection one place down. A selection
		/// at index 2 gets the new test at 2 and moves to 3; a root selection has a null Parent, so
		/// the insert happens at root.
		/// </summary>
		private void AddBefore()
		{
			if (SelTests.SelectedNode == null)
				AddAsFirst();
			else
				AddCopy_(SelTests.SelectedNode.Parent, SelTests.SelectedNode.Index);
		}

		/// <summary>
		/// For the last node on a level, Index + 1 equals the level's count, which Insert accepts
		/// as an append.
		/// </summary>
		private void AddAfter()
		{
			if (SelTests.SelectedNode == null)
				AddAsLast();
			else
				AddCopy_(SelTests.SelectedNode.Parent, SelTests.SelectedNode.Index + 1);
		}

		/// <summary>
		/// With no selection the clone goes first at root; otherwise it goes first on the
		/// selection's level.
		/// </summary>
		private void AddAsFirst()
		{
			AddCopy_(SelTests.SelectedNode == null ? null : SelTests.SelectedNode.Parent, 0);
		}

		/// <summary>
		/// Puts a clone of the available selection at Index among the children of Parent, or at
		/// root when Parent is null.
		/// </summary>
		private void AddCopy_(TreeNode Parent, int Index)
		{
			if (AvailTests.SelectedNode == null || AvailTests.SelectedNode.Tag == null)
				return;

			// The node is built aside, then placed.
			TestCaseInfo Test = ((TestCaseInfo)AvailTests.SelectedNode.Tag).Clone() as TestCaseInfo;
			// AddTestToTree needs a collection to add into, so a throwaway node's Nodes receives
			// the new node and builds its child nodes recursively.
			TreeNode Node = AddTestToTree(Test, new TreeNode().Nodes);
			// The node is detached so it can be inserted into the suite tree, since a node still
			// in one collection cannot be added to another.
			Node.Remove();
			SelTests.BeginUpdate();
			{
				PlaceTest_(Node, Parent, Index);
			}
			SelTests.EndUpdate();
		}

		/// <summary>
		/// Inserts Node at Index among the children of Parent, or at root when Parent is null, and
		/// its test at the same index of the list that mirrors that level; then selects it.
		/// </summary>
		private void PlaceTest_(TreeNode Node, TreeNode Parent, int Index)
		{
			TestCaseInfo Test = (TestCaseInfo)Node.Tag;
			if (Parent == null)
			{
				// Using the same Index in the tree and the list keeps them aligned only because
				// both already hold the root tests in the same order.
				SelTests.Nodes.Insert(Index, Node);
				m_SuiteTests.Insert(Index, Test);
				Test.Parent = null;
			}
			else
			{
				Parent.Nodes.Insert(Index, Node);
				Test.Parent = (TestCaseInfo)Parent.Tag;
				// Index into Children matches Index into Parent.Nodes because AddTestToTree built
				// those nodes from Children in order.
				Test.Parent.Children.Insert(Index, Test);
			}

			Node.EnsureVisible();
			SelTests.SelectedNode = Node;
		}

		/// <summary>
		/// Differs from InsertAsLastChild in that the clone joins the selection's own level instead
		/// of becoming its child.
		/// </summary>
		private void AddAsLast()
		{
			if (AvailTests.SelectedNode == null || AvailTests.SelectedNode.Tag == null)
				return;

			SelTests.BeginUpdate();
			{
				TestCaseInfo Test = AvailTests.SelectedNode.Tag as TestCaseInfo;
				Test = Test.Clone() as TestCaseInfo;
				TreeNode Node;
				// With no selection, or a root selection, the test is appended at root. Otherwise
				// it is appended as the last child of the selection's parent, which puts it at the
				// end of the selection's own level.
				if (SelTests.SelectedNode == null || SelTests.SelectedNode.Parent == null)		// Nothing is selected; Insert at root
				{
					Node = AddTestToTree(Test, SelTests.Nodes);
					m_SuiteTests.Add(Test);
					Test.Parent = null;
				}
				else
				{
					Node = AddTestToTree(Test, SelTests.SelectedNode.Parent.Nodes);
					Test.Parent = (TestCaseInfo)SelTests.SelectedNode.Parent.Tag;
					Test.Parent.Add(Test);
				}

				Node.EnsureVisible();
				SelTests.SelectedNode = Node;
			}
			SelTests.EndUpdate();
		}

		private void RemoveSelected()
		{
			if (SelTests.SelectedNode == null)
				return;

			TestCaseInfo Test = SelTests.SelectedNode.Tag as TestCaseInfo;
			if (Test == null)
				return;

			// Root tests live in m_SuiteTests, and deeper ones live in their parent test. The
			// entry must be removed from whichever list holds it, as well as from the tree.
			if (SelTests.SelectedNode.Parent == null)
				m_SuiteTests.Remove(Test);
			else
			{
				TestCaseInfo Parent = SelTests.SelectedNode.Parent.Tag as TestCaseInfo;
				Parent.Remove(Test);
			}

			SelTests.SelectedNode.Remove();
			// This refreshes the property tabs for whatever node is selected after the removal, or
			// blanks them when none is.
			ReflectSelectedTest_();
		}

		private void RemoveChildren()
		{
			if (SelTests.SelectedNode == null)
				return;

			// Both the tree nodes and the model children are cleared, so the two stay matched.
			SelTests.SelectedNode.Nodes.Clear();
			TestCaseInfo Test = SelTests.SelectedNode.Tag as TestCaseInfo;
			Test.RemoveAll();
		}

		private void RemoveAll()
		{
			// Mono keeps a cleared tree's selection, so it is dropped first.
			SelTests.SelectedNode = null;
			// This clears the caller's list itself, not a copy.
			m_SuiteTests.Clear();
			SelTests.Nodes.Clear();
			ReflectSelectedTest_();
		}

		private void MoveUp()
		{
			if (SelTests.SelectedNode == null)
				return;

			TreeNode Node = SelTests.SelectedNode;
			// Picks the collection that holds the node: the tree's roots or the parent's children.
			TreeNodeCollection Nodes = Node.Parent == null ? SelTests.Nodes : Node.Parent.Nodes;

			int Index = Node.Index;
			// The first node on a level cannot move up, so nothing changes for Index 0.
			if (Index > 0)
			{
				SelTests.BeginUpdate();
				{
					// The node is removed before it is reinserted one place earlier in the same
					// collection.
					Nodes.RemoveAt(Index);
					Index--;
					Nodes.Insert(Index, Node);
					Node.EnsureVisible();
					// Selecting the moved node again keeps it as the selection after its removal
					// and reinsertion.
					SelTests.SelectedNode = Node;
				}
				SelTests.EndUpdate();

				TestCaseInfo Test = Node.Tag as TestCaseInfo;
				if (Test == null)
					return;

				// A test with no parent is treated as a root test held in m_SuiteTests.
				if (Test.Parent == null)
				{
					// The tree node has already moved, so Index is its new position and Index + 1
					// is the old one. A root test moving from 3 to 2 is removed at 3 and inserted
					// at 2, which keeps m_SuiteTests in step with the root nodes.
					m_SuiteTests.RemoveAt(Index + 1);
					m_SuiteTests.Insert(Index, Test);
				}
				else if (!Test.MoveUpPeerList())
					MessageBox.Show("MoveUpPeerList failed -- Something is horribly wrong");
			}
		}

		private void MoveDown()
		{
			if (SelTests.SelectedNode == null)
				return;

			TreeNode Node = SelTests.SelectedNode;
			TreeNodeCollection Nodes = Node.Parent == null ? SelTests.Nodes : Node.Parent.Nodes;

			int Index = Node.Index;
			// The last node on a level cannot move down; with 4 nodes, Index 3 stays put.
			if (Index < Nodes.Count - 1)
			{
				SelTests.BeginUpdate();
				{
					Nodes.RemoveAt(Index);
					Index++;
					Nodes.Insert(Index, Node);
					Node.EnsureVisible();
					SelTests.SelectedNode = Node;
				}
				SelTests.EndUpdate();

				TestCaseInfo Test = Node.Tag as TestCaseInfo;
				if (Test == null)
					return;

				if (Test.Parent == null)
				{
					// This mirrors MoveUp. Index is the new position and Index - 1 is the old one.
					SuiteTests.RemoveAt(Index - 1);
					SuiteTests.Insert(Index, Test);
				}
				else if (!Test.MoveDownPeerList())
					MessageBox.Show("MoveDownPeerList failed -- Something is horribly wrong");
			}
		}

		private void MoveOutBefore()
		{
			if (SelTests.SelectedNode == null)
				return;

			TreeNode Node = SelTests.SelectedNode;
			TreeNode Parent = Node.Parent;
			TestCaseInfo Test = Node.Tag as TestCaseInfo;

			// A root selection has no parent to move out of, so it stays where it is.
			if (Test == null || Node.Parent == null)
				return;

			// Move node
			Parent.Nodes.Remove(Node);
			// Node was a child of Parent, not a sibling, so removing it leaves Parent.Index
			// unchanged. Inserting at that index places Node directly before its old parent.
			if (Parent.Parent == null)
				SelTests.Nodes.Insert(Parent.Index, Node);
			else
				Parent.Parent.Nodes.Insert(Parent.Index, Node);

			// Move test
			TestCaseInfo ParTest = Test.Parent;
			// The test leaves its old parent's children before it is placed among the old parent's
			// peers.
			ParTest.Remove(Test);
			// At root level the test is placed in m_SuiteTests by the old parent's position, so
			// that list stays in the same order as SelTests.Nodes.
			if (ParTest.Parent == null)
				m_SuiteTests.Insert(m_SuiteTests.IndexOf(ParTest), Test);
			else
				ParTest.AddPeerBeforeMe(Test);

			Node.EnsureVisible();
			SelTests.SelectedNode = Node;
		}

		private void MoveOutAfter()
		{
			if (SelTests.SelectedNode == null)
				return;

			TreeNode Node = SelTests.SelectedNode;
			TreeNode Parent = Node.Parent;
			TestCaseInfo Test = Node.Tag as TestCaseInfo;

			if (Test == null || Node.Parent == null)
				return;

			// Move node
			Parent.Nodes.Remove(Node);
			// Parent.Index + 1 places the node directly after its old parent on the parent's own
			// level.
			if (Parent.Parent == null)
				SelTests.Nodes.Insert(Parent.Index + 1, Node);
			else
				Parent.Parent.Nodes.Insert(Parent.Index + 1, Node);

			// Move test
			TestCaseInfo ParTest = Test.Parent;
			ParTest.Remove(Test);
			// This is the same as in MoveOutBefore, but one place further so the test lands after
			// the old parent.
			if (ParTest.Parent == null)
				m_SuiteTests.Insert(m_SuiteTests.IndexOf(ParTest) + 1, Test);
			else
				ParTest.AddPeerAfterMe(Test);

			Node.EnsureVisible();
			SelTests.SelectedNode = Node;
		}

		private void MoveIntoPrevious()
		{
			if (SelTests.SelectedNode == null)
				return;
			// PrevNode is null for the first node on a level, and MoveInto_ then changes nothing.
			MoveInto_(SelTests.SelectedNode.PrevNode, true);
		}

		private void MoveIntoNext()
		{
			if (SelTests.SelectedNode == null)
				return;
			// NextNode is null for the last node on a level, which again leaves the tree
			// unchanged.
			MoveInto_(SelTests.SelectedNode.NextNode, false);
		}

		/// <summary>
		/// Moves the selection into Into, as its last child or as its first, so the order of the
		/// tests shown does not change.
		/// </summary>
		private void MoveInto_(TreeNode Into, bool AsLast)
		{
			TreeNode Node = SelTests.SelectedNode;
			TestCaseInfo Test = Node.Tag as TestCaseInfo;

			if (Test == null || Into == null)
				return;

			// Move test out of the list that holds it, as RemoveSelected does
			if (Node.Parent == null)
				m_SuiteTests.Remove(Test);
			else
				((TestCaseInfo)Node.Parent.Tag).Remove(Test);
			// PlaceTest_ then inserts the node into Into and sets the test's parent. A previous
			// sibling with 3 children receives it at index 3.
			Node.Remove();

			PlaceTest_(Node, Into, AsLast ? Into.Nodes.Count : 0);
		}

		/// <summary>
		/// Needs a selected node; both callers check for one first. Parameters are not written here
		/// because the parameter buttons change Test.Params at once, and ManualTest is only ever
		/// shown.
		/// </summary>
		private void UpdateSelectedTest_()
		{
			TestCaseInfo Test = (TestCaseInfo)SelTests.SelectedNode.Tag;
			Test.Name = NodeName.Text;
			// The label is assigned only when it differs, to avoid a needless relabel.
			if (SelTests.SelectedNode.Text != Test.Name)
				SelTests.SelectedNode.Text = Test.Name;
			Test.Desc = NodeDesc.Text;

			// Empty text or text that is not a number keeps the previous value.
			int iIterations;
			if (Int32.TryParse(Iterations.Text, out iIterations))
				Test.Iterations = iIterations;
			Test.RandomOrder = RandomOrder.Checked;
			Test.ReverseResult = ReverseResult.Checked;
			Test.ExitParOnFail = ExitOnFail.Checked;
		}

		private void ReflectBlankSettings_()
		{
			// Only the controls on the tab currently shown are cleared. The whole property area is
			// then disabled either way.
			if (NodeProps.SelectedTab == tabGeneral)
			{
				NodeName.Text = String.Empty;
				NodeDesc.Text = String.Empty;
				Iterations.Text = String.Empty;
				RandomOrder.Checked = false;
				ExitOnFail.Checked = false;
				ReverseResult.Checked = false;
			}
			else if (NodeProps.SelectedTab == tabProp)
			{
				// ManualTest stays disabled for the user. It is enabled only for the moment its
				// Checked value is set.
				ManualTest.Enabled = true;
				ManualTest.Checked = false;
				ManualTest.Enabled = false;
			}
			else if (NodeProps.SelectedTab == tabParams)
			{
				NodeArgs.Items.Clear();
				ArgName.Text = String.Empty;
				ArgValue.Text = String.Empty;
			}
			NodeProps.Enabled = false;
			lblLastResult.Text = String.Empty;
		}

		private void ReflectSelectedTest_()
		{
			if (SelTests.SelectedNode == null)
				ReflectBlankSettings_();
			else
			{
				TestCaseInfo Test = SelTests.SelectedNode.Tag as TestCaseInfo;

				if (Test == null)
					ReflectBlankSettings_();
				else
				{
					NodeProps.Enabled = true;

					NodeName.Text = Test.Name;
					NodeDesc.Text = Test.Desc;
					Iterations.Text = Test.Iterations.ToString();
					ExitOnFail.Checked = Test.ExitParOnFail;
					RandomOrder.Checked = Test.RandomOrder;
					ReverseResult.Checked = Test.ReverseResult;
					// The same pattern applies here: the box shows the value but stays read-only.
					ManualTest.Enabled = true;
					ManualTest.Checked = Test.ManualTest;
					ManualTest.Enabled = false;
					ArgName.Text = String.Empty;
					ArgValue.Text = String.Empty;

					NodeArgs.Items.Clear();
					// Each list line is built as "key = value". UpdateLastNodeArg,
					// SelectNewNodeArg and DeleteArg_Click parse this exact spacing back out, so
					// all of them must change together.
					foreach (object k in Test.Params.Keys)
						NodeArgs.Items.Add(k + " = " + Test.Params[k].ToString());

					// Shows the stored result of the last run.
					lblLastResult.Text = "Last Result: " + Test.Result.ToString();
					// Passed shows green, Failed and either abort show maroon, and anything else
					// shows black.
					switch (Test.Result)
					{
						case TestResult.Passed:
							lblLastResult.ForeColor = Color.ForestGreen;
							break;
						case TestResult.Failed:
						case TestResult.Abort:
						case TestResult.AbortAll:
							lblLastResult.ForeColor = Color.Maroon;
							break;
						case TestResult.Ignored:
						case TestResult.NotRun:
						default:
							lblLastResult.ForeColor = Color.Black;
							break;
					}
				}
			}
		}

		private void NodeName_Leave(object sender, System.EventArgs e)
		{
			if (SelTests.SelectedNode == null)
				return;

			// Only the tree label changes here. Test.Name is written in UpdateSelectedTest_.
			SelTests.SelectedNode.Text = NodeName.Text;
		}

		/// <summary>
		/// Writes the Name and Value boxes into the parameter whose line is selected, taking the
		/// old name from that line.
		/// </summary>
		private void UpdateLastNodeArg()
		{
			if (NodeArgs.SelectedItem == null)
				return;

			string ArgLine = NodeArgs.SelectedItem.ToString();
			TestCaseInfo Test = (TestCaseInfo)SelTests.SelectedNode.Tag;
			if (Test == null)
				return;

			// Parameter lines have the form "name = value". IndexOf("=") - 1 drops the space
			// before the sign, and + 2 skips the sign and the space after it. For "count = 5", "="
			// is at 6, so the name is Substring(0, 5) = "count" and the value is Substring(8) =
			// "5".
			string sLastName = ArgLine.Substring(0, ArgLine.IndexOf("=") - 1);
			string sLastValue = ArgLine.Substring(ArgLine.IndexOf("=") + 2);

			// A changed name is handled as add-then-remove. An unchanged name with a changed value
			// only overwrites the value. If neither changed, nothing happens.
			if (sLastName != ArgName.Text)
			{
				try
				{
					// The new key is added before the old one is removed. If Add throws, as for a
					// name already present, the old entry and its list line stay as they were.
					Test.Params.Add(ArgName.Text, ArgValue.Text);
					Test.Params.Remove(sLastName);
					NodeArgs.Items[NodeArgs.SelectedIndex] = ArgName.Text + " = " + ArgValue.Text;
				}
				catch
				{
					MessageBox.Show("Could not add parameter when it already exists!");
				}
			}
			else if (sLastValue != ArgValue.Text)
			{
				// Overwrites the value under the same key and rewrites the list line to match.
				Test.Params[ArgName.Text] = ArgValue.Text;
				NodeArgs.Items[NodeArgs.SelectedIndex] = ArgName.Text + " = " + ArgValue.Text;
			}
		}

		/// <summary>
		/// Fills the edit boxes from the selected line, or clears them when no line is selected, as
		/// after the last parameter is deleted.
		/// </summary>
		private void SelectNewNodeArg()
		{
			if (NodeArgs.SelectedItem == null)
			{
				ArgName.Text = String.Empty;
				ArgValue.Text = String.Empty;
			}
			else
			{
				string ArgLine = NodeArgs.SelectedItem.ToString();
				int index = ArgLine.IndexOf("=");
				ArgName.Text = ArgLine.Substring(0, index - 1);
				ArgValue.Text = ArgLine.Substring(index + 2);
			}
		}

		private void NodeArgs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			NodeArgs.BeginUpdate();
			{
				SelectNewNodeArg();
			}
			NodeArgs.EndUpdate();
		}

		private void ArgName_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void AddArg_Click(object sender, System.EventArgs e)
		{
			TestCaseInfo Test = (TestCaseInfo)SelTests.SelectedNode.Tag;
			if (Test == null)
				return;

			try
			{
				// An "=" inside a name is replaced with "EQ" so the displayed "name = value" line
				// still splits at the first "=". For example, "a=b" becomes "aEQb".
				ArgName.Text = ArgName.Text.Replace("=", "EQ");
				Test.Params.Add(ArgName.Text, ArgValue.Text);
				NodeArgs.Items.Add(ArgName.Text + " = " + ArgValue.Text);
				// Selecting the new line raises SelectedIndexChanged, which reloads the boxes from
				// that line.
				NodeArgs.SelectedIndex = NodeArgs.Items.Count - 1;
			}
			catch
			{
				MessageBox.Show("Could not add parameter when it already exists!");
			}
		}

		private void UpdateArg_Click(object sender, System.EventArgs e)
		{
			UpdateLastNodeArg();
		}

		private void DeleteArg_Click(object sender, System.EventArgs e)
		{
			if (NodeArgs.SelectedItem == null)
				return;

			string ArgLine = NodeArgs.SelectedItem.ToString();
			TestCaseInfo Test = (TestCaseInfo)SelTests.SelectedNode.Tag;
			if (Test == null)
				return;

			string sLastName = ArgLine.Substring(0, ArgLine.IndexOf("=") - 1);
			string sLastValue = ArgLine.Substring(ArgLine.IndexOf("=") + 2);
			// The name parsed from the displayed line is the dictionary key, because every line is
			// built as "key = value".
			Test.Params.Remove(sLastName);

			int index = NodeArgs.SelectedIndex;
			NodeArgs.Items.RemoveAt(index);
			// After a removal, the selection moves to the next item, or to the last item when the
			// end was removed. When the list becomes empty the index becomes -1, which clears the
			// selection.
			if (index >= NodeArgs.Items.Count)
				index = NodeArgs.Items.Count - 1;
			NodeArgs.SelectedIndex = index;

			// This call refreshes the boxes whether or not the index assignment raised
			// SelectedIndexChanged.
			SelectNewNodeArg();
		}

		/// <summary>
		/// The values are measured from the designer layout. This must run on Load, before any
		/// resize, because SuiteEditor_SizeChanged subtracts these fixed amounts from the current
		/// client size.
		/// </summary>
		private void InitializeSizingData_()
		{
			SizeCache.BetTreeWidth = SelTests.Left - AvailTests.Right;
			SizeCache.VarWidthTax = ClientSize.Width - NodeName.Width;
			SizeCache.VarHeightTax = ClientSize.Height - AvailTests.Height;
			SizeCache.RightPad = ClientSize.Width - SelTests.Right;
			SizeCache.LeftPad = AvailTests.Left;
			SizeCache.TreeBtnOffset = EditButtons.Left - AvailTests.Right;
			SizeCache.TreeTabOffset = NodeProps.Top - AvailTests.Bottom;
			SizeCache.TreeLblOffset = lblLastResult.Top - SelTests.Bottom;
			SizeCache.NodeArgsWidthTax = tabParams.ClientRectangle.Width - NodeArgs.Width;
		}

		private void SuiteEditor_SizeChanged(object sender, System.EventArgs e)
		{
			// Mono resizes the form before Load has measured the sizing data.
			if (SizeCache.LeftPad == 0)
				return;
			// With the designer layout, 488 - 256 gives the designed height of 232.
			AvailTests.Height = ClientSize.Height - SizeCache.VarHeightTax;
			// Both trees share the width left after the gap and the side pads. With the designer
			// layout (600 client width, gap 352 - 248 = 104, pads 16 and 16), (600 - 104 - 16 -
			// 16) / 2 = 232, which matches the designed width.
			AvailTests.Width = (ClientSize.Width - SizeCache.BetTreeWidth - SizeCache.RightPad - SizeCache.LeftPad) / 2;
			
			SelTests.Height = AvailTests.Height;
			SelTests.Width = AvailTests.Width;
			// The suite tree follows the available tree at the fixed gap, so 248 + 104 = 352 at
			// the designed size.
			SelTests.Left = AvailTests.Right + SizeCache.BetTreeWidth;
			lblSelTests.Left = SelTests.Left;

			EditButtons.Left = AvailTests.Right + SizeCache.TreeBtnOffset;
			lblLastResult.Top = SelTests.Bottom + SizeCache.TreeLblOffset;

			// The tab area spans the client width between the side pads; 600 - 16 - 16 = 568 at
			// the designed size.
			NodeProps.Width = ClientSize.Width - SizeCache.LeftPad - SizeCache.RightPad;
			NodeProps.Top = AvailTests.Bottom + SizeCache.TreeTabOffset;
			
			NodeName.Width = ClientSize.Width - SizeCache.VarWidthTax;
			NodeDesc.Width = NodeName.Width;
			// The parameter list keeps a fixed remainder of the Params tab's width for the edit
			// boxes and buttons beside it.
			NodeArgs.Width = tabParams.ClientRectangle.Width - SizeCache.NodeArgsWidthTax;
		}

		/// <summary>
		/// btnAdd and btnAddAsLast both run AddAsLast.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			AddAsLast();
		}

		/// <summary>
		/// btnInsert and btnInsertAsLast both run InsertAsLastChild.
		/// </summary>
		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			InsertAsLastChild();
		}

		/// <summary>
		/// btnRemove and btnRemoveSel both run RemoveSelected.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			RemoveSelected();
		}

		private void btnInsertAsFirst_Click(object sender, System.EventArgs e)
		{
			InsertAsFirstChild();
		}

		private void btnInsertAsLast_Click(object sender, System.EventArgs e)
		{
			InsertAsLastChild();
		}

		private void btnAddBefore_Click(object sender, System.EventArgs e)
		{
			AddBefore();
		}

		private void btnAddAfter_Click(object sender, System.EventArgs e)
		{
			AddAfter();
		}

		private void btnAddAsFirst_Click(object sender, System.EventArgs e)
		{
			AddAsFirst();
		}

		private void btnAddAsLast_Click(object sender, System.EventArgs e)
		{
			AddAsLast();
		}

		private void btnRemoveSel_Click(object sender, System.EventArgs e)
		{
			RemoveSelected();
		}

		private void btnRemoveChildren_Click(object sender, System.EventArgs e)
		{
			RemoveChildren();
		}

		private void btnMoveUp_Click(object sender, System.EventArgs e)
		{
			MoveUp();
		}

		private void btnMoveDown_Click(object sender, System.EventArgs e)
		{
			MoveDown();
		}

		private void btnCreateBlank_Click(object sender, System.EventArgs e)
		{
			CreateNewBlank();
		}

		/// <summary>
		/// Clears the whole suite, including the caller's list.
		/// </summary>
		private void btnRemoveAll_Click_1(object sender, System.EventArgs e)
		{
			RemoveAll();
		}

		private void btnMoveOutBefore_Click(object sender, System.EventArgs e)
		{
			MoveOutBefore();
		}

		private void btnMoveOutAfter_Click(object sender, System.EventArgs e)
		{
			MoveOutAfter();
		}

		private void btnMoveInNext_Click(object sender, System.EventArgs e)
		{
			MoveIntoNext();
		}

		private void btnMoveInPrevious_Click(object sender, System.EventArgs e)
		{
			MoveIntoPrevious();
		}
	}
}
