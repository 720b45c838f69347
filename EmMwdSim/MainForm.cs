/*
 * Provides the main window of a Windows Forms simulator front end. It lists project data files
 * (*.dat) from an EmMwdSim folder under the user's documents and edits one of them at a time
 * through text boxes and grids. The selected file is loaded into the shared SimulatorParam p.
 * populateDataToScreen copies p into the controls in the chosen unit system, and
 * populateScreenToData parses the controls back into p in metres and SI units. validateData checks
 * p before saveDataFile writes it. A BackgroundWorker runs the Simulator engine on p, and toolbar
 * buttons open the output text, chart and field files that sit beside the data file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EmMwdSim.Properties;
using Microsoft.Win32;
using SimEngine;
using SimUtil.Licensing;
using SimUtil.Localization;
using ClientAdmin;
using SimUtil.LAS;
using SimUtil.Charting;
using SimUtil.Viewers;

namespace EmMwdSim
{
	public class MainForm : Form
	{
		// Unit conversion factors
		private const double FT_TO_M = 0.3048;
		/// <summary>
		/// Inches to metres, derived from the foot factor: 0.3048 / 12 = 0.0254.
		/// </summary>
		private const double IN_TO_M = FT_TO_M / 12;
		/// <summary>
		/// Reciprocal of FT_TO_M (1 / 0.3048), used when showing metre values in feet.
		/// </summary>
		private const double M_TO_FT = 3.280839895013123;
		/// <summary>
		/// Reciprocal of IN_TO_M (1 / 0.0254), used when showing metre values in inches.
		/// </summary>
		private const double M_TO_IN = 39.37007874015748;

		/// <summary>
		/// Static and shared: the same instance is given to the login form and the About box, and
		/// its isAdmin flag decides whether the Administration menu is enabled.
		/// </summary>
		static UserInfo userInfo = new UserInfo();

		/// <summary>
		/// Name, without folder, of the data file now being edited. While it is null, saveDataFile
		/// does nothing and the run, output and chart actions refuse to start.
		/// </summary>
		private string filename = null;
		/// <summary>
		/// Engine instance of the latest run. It is created on the worker thread in DoWork and used
		/// by Cancel and FormClosing to kill a running calculation.
		/// </summary>
		private Simulator sim = null;
		/// <summary>
		/// Parameters of the current project. It is replaced on each successful load, filled from
		/// the screen by populateScreenToData, and is the object that is saved and simulated.
		/// </summary>
		private SimulatorParam p = new SimulatorParam(null);

		/// <summary>
		/// Built once and reused by loginUser and the daily auth timer, so its Visible state shows
		/// whether a login prompt is already open.
		/// </summary>
		private LoginForm loginForm = new LoginForm(AboutBox.AssemblyProduct, userInfo);  

		private IContainer components = null;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private StatusStrip statusStrip;
		private ToolStripMenuItem settingsToolStripMenuItem;
		private ToolStripMenuItem metricUnitsToolStripMenuItem;
		private ToolStripMenuItem englishUnitsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem propertiesToolStripMenuItem;
		private ToolStripStatusLabel toolStripStatusLabel;
		private ToolStripProgressBar toolStripProgressBar;
		private BackgroundWorker backgroundWorker1;
		private OpenFileDialog openFileDialog;
		private ToolStripMenuItem logoutToolStripMenuItem;
		private ToolStripMenuItem administrationToolStripMenuItem;
		private Timer authTimer;
		private ToolStripMenuItem helpfulInformationToolStripMenuItem;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel4;
		private TextBox tbBotElectrodeLen;
		private TextBox tbWellIntD;
		private TextBox tbGapWidth;
		private TextBox tbModelDesc;
		private TextBox tbWellDepth;
		private TextBox tbJointRes;
		private TableLayoutPanel tableLayoutPanel3;
		private TextBox tbMudPermeability;
		private TextBox tbMudResistivity;
		private TextBox tbMetalPermeability;
		private TextBox tbMetalResistivity;
		private TextBox tbSigStrength;
		private TextBox tbSigFreq;
		private EmMwdSim.Controls.SineFormControl sineFormControl1;
		private TableLayoutPanel tableLayoutPanel6;
		private DataGridView dgvDrillstrings;
		private DataGridView dgvCasings;
		private TableLayoutPanel tableLayoutPanel7;
		private DataGridView dgvReceivers;
		private DataGridView dgvFormations;
		private TableLayoutPanel tableLayoutPanel2;
		private Button btnFormations;
		private ListBox listBoxModels;
		private SplitContainer splitContainer1;
		private ToolStrip toolStrip1;
		private ToolStripButton toolStripButtonNew;
		private ToolStripButton toolStripButtonRename;
		private ToolStripButton toolStripButtonDelete;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton toolStripButtonRun;
		private ToolStripButton toolStripButtonCancel;
		private ToolStripButton toolStripButtonOutput;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton toolStripButtonSignalChart;
		private Label wellDepthLabel;
		private Label wellIntDLabel;
		private Label gapWidthLabel;
		private Label botElectrodeLenLabel;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton toolStripButtonAdvice;
		private ToolStripButton toolStripButtonCurrDistChart;
		private ToolStripButton toolStripButtonEMField;

		#region Initialize

		public MainForm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Label formationIDLabel;
			Label label4;
			Label label3;
			Label label2;
			Label sigFormFacLabel;
			Label sigFreqLabel;
			Label sigStrengthLabel;
			Label metalResistivityLabel;
			Label metalPermeabilityLabel;
			Label mudResistivityLabel;
			Label mudPermeabilityLabel;
			Label label5;
			Label modelDescLabel;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.wellDepthLabel = new Label();
			this.wellIntDLabel = new Label();
			this.gapWidthLabel = new Label();
			this.botElectrodeLenLabel = new Label();
			this.menuStrip1 = new MenuStrip();
			this.fileToolStripMenuItem = new ToolStripMenuItem();
			this.logoutToolStripMenuItem = new ToolStripMenuItem();
			this.administrationToolStripMenuItem = new ToolStripMenuItem();
			this.exitToolStripMenuItem = new ToolStripMenuItem();
			this.settingsToolStripMenuItem = new ToolStripMenuItem();
			this.metricUnitsToolStripMenuItem = new ToolStripMenuItem();
			this.englishUnitsToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.propertiesToolStripMenuItem = new ToolStripMenuItem();
			this.helpToolStripMenuItem = new ToolStripMenuItem();
			this.aboutToolStripMenuItem = new ToolStripMenuItem();
			this.helpfulInformationToolStripMenuItem = new ToolStripMenuItem();
			this.statusStrip = new StatusStrip();
			this.toolStripStatusLabel = new ToolStripStatusLabel();
			this.toolStripProgressBar = new ToolStripProgressBar();
			this.backgroundWorker1 = new BackgroundWorker();
			this.openFileDialog = new OpenFileDialog();
			this.authTimer = new Timer(this.components);
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tableLayoutPanel4 = new TableLayoutPanel();
			this.tbBotElectrodeLen = new TextBox();
			this.tbWellIntD = new TextBox();
			this.tbGapWidth = new TextBox();
			this.tbModelDesc = new TextBox();
			this.tbWellDepth = new TextBox();
			this.tbJointRes = new TextBox();
			this.tableLayoutPanel3 = new TableLayoutPanel();
			this.tbMudPermeability = new TextBox();
			this.tbMudResistivity = new TextBox();
			this.tbMetalPermeability = new TextBox();
			this.tbMetalResistivity = new TextBox();
			this.tbSigStrength = new TextBox();
			this.tbSigFreq = new TextBox();
			this.sineFormControl1 = new EmMwdSim.Controls.SineFormControl();
			this.tableLayoutPanel6 = new TableLayoutPanel();
			this.dgvDrillstrings = new DataGridView();
			this.dgvCasings = new DataGridView();
			this.tableLayoutPanel7 = new TableLayoutPanel();
			this.dgvReceivers = new DataGridView();
			this.dgvFormations = new DataGridView();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.btnFormations = new Button();
			this.listBoxModels = new ListBox();
			this.splitContainer1 = new SplitContainer();
			this.toolStrip1 = new ToolStrip();
			this.toolStripButtonNew = new ToolStripButton();
			this.toolStripButtonRename = new ToolStripButton();
			this.toolStripButtonDelete = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.toolStripButtonRun = new ToolStripButton();
			this.toolStripButtonCancel = new ToolStripButton();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.toolStripButtonOutput = new ToolStripButton();
			this.toolStripButtonCurrDistChart = new ToolStripButton();
			this.toolStripButtonSignalChart = new ToolStripButton();
			this.toolStripButtonEMField = new ToolStripButton();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this.toolStripButtonAdvice = new ToolStripButton();
			formationIDLabel = new Label();
			label4 = new Label();
			label3 = new Label();
			label2 = new Label();
			sigFormFacLabel = new Label();
			sigFreqLabel = new Label();
			sigStrengthLabel = new Label();
			metalResistivityLabel = new Label();
			metalPermeabilityLabel = new Label();
			mudResistivityLabel = new Label();
			mudPermeabilityLabel = new Label();
			label5 = new Label();
			modelDescLabel = new Label();
			this.menuStrip1.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvDrillstrings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvCasings)).BeginInit();
			this.tableLayoutPanel7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvReceivers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvFormations)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// formationIDLabel
			// 
			formationIDLabel.Anchor = AnchorStyles.Left;
			formationIDLabel.AutoSize = true;
			formationIDLabel.Location = new Point(3, 6);
			formationIDLabel.Name = "formationIDLabel";
			formationIDLabel.Size = new Size(87, 13);
			formationIDLabel.TabIndex = 12;
			formationIDLabel.Text = "Formation Layers";
			formationIDLabel.TextAlign = ContentAlignment.MiddleLeft;
			formationIDLabel.Click += new EventHandler(this.formationIDLabel_Click);
			// 
			// label4
			// 
			label4.Anchor = AnchorStyles.Left;
			label4.AutoSize = true;
			label4.Location = new Point(3, 3);
			label4.Name = "label4";
			label4.Size = new Size(96, 13);
			label4.TabIndex = 11;
			label4.Text = "Receivers (3 Max):";
			label4.TextAlign = ContentAlignment.MiddleLeft;
			label4.Click += new EventHandler(this.label4_Click);
			// 
			// label3
			// 
			label3.Anchor = AnchorStyles.Left;
			label3.AutoSize = true;
			label3.Location = new Point(3, 113);
			label3.Name = "label3";
			label3.Size = new Size(134, 13);
			label3.TabIndex = 11;
			label3.Text = "Drillstring Sections (1 Max):";
			label3.TextAlign = ContentAlignment.MiddleLeft;
			label3.Click += new EventHandler(this.label3_Click);
			// 
			// label2
			// 
			label2.Anchor = AnchorStyles.Left;
			label2.AutoSize = true;
			label2.Location = new Point(3, 3);
			label2.Name = "label2";
			label2.Size = new Size(85, 13);
			label2.TabIndex = 11;
			label2.Text = "Casings (3 Max):";
			label2.TextAlign = ContentAlignment.MiddleLeft;
			label2.Click += new EventHandler(this.label2_Click);
			// 
			// sigFormFacLabel
			// 
			sigFormFacLabel.Anchor = AnchorStyles.Right;
			sigFormFacLabel.AutoSize = true;
			sigFormFacLabel.Location = new Point(95, 84);
			sigFormFacLabel.Name = "sigFormFacLabel";
			sigFormFacLabel.Size = new Size(98, 13);
			sigFormFacLabel.TabIndex = 23;
			sigFormFacLabel.Text = "Signal Form Factor:";
			sigFormFacLabel.Click += new EventHandler(this.sigFormFacLabel_Click);
			// 
			// sigFreqLabel
			// 
			sigFreqLabel.Anchor = AnchorStyles.Right;
			sigFreqLabel.AutoSize = true;
			sigFreqLabel.Location = new Point(79, 40);
			sigFreqLabel.Name = "sigFreqLabel";
			sigFreqLabel.Size = new Size(114, 13);
			sigFreqLabel.TabIndex = 22;
			sigFreqLabel.Text = "Signal Frequency [Hz]:";
			sigFreqLabel.Click += new EventHandler(this.sigFreqLabel_Click);
			// 
			// sigStrengthLabel
			// 
			sigStrengthLabel.Anchor = AnchorStyles.Right;
			sigStrengthLabel.AutoSize = true;
			sigStrengthLabel.Location = new Point(81, 9);
			sigStrengthLabel.Name = "sigStrengthLabel";
			sigStrengthLabel.Size = new Size(112, 13);
			sigStrengthLabel.TabIndex = 21;
			sigStrengthLabel.Text = "Signal Strength [Amp]:";
			sigStrengthLabel.Click += new EventHandler(this.sigStrengthLabel_Click);
			// 
			// metalResistivityLabel
			// 
			metalResistivityLabel.Anchor = AnchorStyles.Right;
			metalResistivityLabel.AutoSize = true;
			metalResistivityLabel.Location = new Point(35, 129);
			metalResistivityLabel.Name = "metalResistivityLabel";
			metalResistivityLabel.Size = new Size(158, 13);
			metalResistivityLabel.TabIndex = 34;
			metalResistivityLabel.Text = "Metal Resistivity *1E-6 [Ohm*m]:";
			metalResistivityLabel.Click += new EventHandler(this.metalResistivityLabel_Click);
			// 
			// metalPermeabilityLabel
			// 
			metalPermeabilityLabel.Anchor = AnchorStyles.Right;
			metalPermeabilityLabel.AutoSize = true;
			metalPermeabilityLabel.Location = new Point(27, 160);
			metalPermeabilityLabel.Name = "metalPermeabilityLabel";
			metalPermeabilityLabel.Size = new Size(166, 13);
			metalPermeabilityLabel.TabIndex = 32;
			metalPermeabilityLabel.Text = "Metal Permeability *Pi 4E-7 [H/m]:";
			metalPermeabilityLabel.Click += new EventHandler(this.metalPermeabilityLabel_Click);
			// 
			// mudResistivityLabel
			// 
			mudResistivityLabel.Anchor = AnchorStyles.Right;
			mudResistivityLabel.AutoSize = true;
			mudResistivityLabel.Location = new Point(69, 191);
			mudResistivityLabel.Name = "mudResistivityLabel";
			mudResistivityLabel.Size = new Size(124, 13);
			mudResistivityLabel.TabIndex = 30;
			mudResistivityLabel.Text = "Mud Resistivity [Ohm*m]:";
			mudResistivityLabel.Click += new EventHandler(this.mudResistivityLabel_Click);
			// 
			// mudPermeabilityLabel
			// 
			mudPermeabilityLabel.Anchor = AnchorStyles.Right;
			mudPermeabilityLabel.AutoSize = true;
			mudPermeabilityLabel.Location = new Point(32, 223);
			mudPermeabilityLabel.Name = "mudPermeabilityLabel";
			mudPermeabilityLabel.Size = new Size(161, 13);
			mudPermeabilityLabel.TabIndex = 28;
			mudPermeabilityLabel.Text = "Mud Permeability *Pi 4E-7 [H/m]:";
			mudPermeabilityLabel.Click += new EventHandler(this.mudPermeabilityLabel_Click);
			// 
			// label5
			// 
			label5.Anchor = AnchorStyles.Right;
			label5.AutoSize = true;
			label5.Location = new Point(40, 221);
			label5.Name = "label5";
			label5.Size = new Size(138, 13);
			label5.TabIndex = 2;
			label5.Text = "Drill String Joint Res. [Ohm]:";
			label5.Click += new EventHandler(this.label5_Click);
			// 
			// modelDescLabel
			// 
			modelDescLabel.Anchor = AnchorStyles.Right;
			modelDescLabel.AutoSize = true;
			modelDescLabel.Location = new Point(79, 28);
			modelDescLabel.Name = "modelDescLabel";
			modelDescLabel.Size = new Size(99, 13);
			modelDescLabel.TabIndex = 2;
			modelDescLabel.Text = "Project Description:";
			modelDescLabel.Click += new EventHandler(this.modelDescLabel_Click);
			// 
			// wellDepthLabel
			// 
			this.wellDepthLabel.Anchor = AnchorStyles.Right;
			this.wellDepthLabel.AutoSize = true;
			this.wellDepthLabel.Location = new Point(98, 81);
			this.wellDepthLabel.Name = "wellDepthLabel";
			this.wellDepthLabel.Size = new Size(80, 13);
			this.wellDepthLabel.TabIndex = 19;
			this.wellDepthLabel.Text = "Well Depth [m]:";
			this.wellDepthLabel.Click += new EventHandler(this.wellDepthLabel_Click);
			// 
			// wellIntDLabel
			// 
			this.wellIntDLabel.Anchor = AnchorStyles.Right;
			this.wellIntDLabel.AutoSize = true;
			this.wellIntDLabel.Location = new Point(47, 116);
			this.wellIntDLabel.Name = "wellIntDLabel";
			this.wellIntDLabel.Size = new Size(131, 13);
			this.wellIntDLabel.TabIndex = 20;
			this.wellIntDLabel.Text = "Well Internal Diameter [m]:";
			this.wellIntDLabel.Click += new EventHandler(this.wellIntDLabel_Click);
			// 
			// gapWidthLabel
			// 
			this.gapWidthLabel.Anchor = AnchorStyles.Right;
			this.gapWidthLabel.AutoSize = true;
			this.gapWidthLabel.Location = new Point(100, 151);
			this.gapWidthLabel.Name = "gapWidthLabel";
			this.gapWidthLabel.Size = new Size(78, 13);
			this.gapWidthLabel.TabIndex = 25;
			this.gapWidthLabel.Text = "Gap Width [m]:";
			this.gapWidthLabel.Click += new EventHandler(this.gapWidthLabel_Click);
			// 
			// botElectrodeLenLabel
			// 
			this.botElectrodeLenLabel.Anchor = AnchorStyles.Right;
			this.botElectrodeLenLabel.AutoSize = true;
			this.botElectrodeLenLabel.Location = new Point(34, 186);
			this.botElectrodeLenLabel.Name = "botElectrodeLenLabel";
			this.botElectrodeLenLabel.Size = new Size(144, 13);
			this.botElectrodeLenLabel.TabIndex = 26;
			this.botElectrodeLenLabel.Text = "Bottom Electrode Length [m]:";
			this.botElectrodeLenLabel.Click += new EventHandler(this.botElectrodeLenLabel_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new ToolStripItem[] {
				this.fileToolStripMenuItem,
				this.settingsToolStripMenuItem,
				this.helpToolStripMenuItem});
			this.menuStrip1.Location = new Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new Size(884, 24);
			this.menuStrip1.TabIndex = 20;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.logoutToolStripMenuItem,
				this.administrationToolStripMenuItem,
				this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new Size(37, 20);
			this.fileToolStripMenuItem.Text = "&File";
			this.fileToolStripMenuItem.Click += new EventHandler(this.fileToolStripMenuItem_Click);
			// 
			// logoutToolStripMenuItem
			// 
			this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
			this.logoutToolStripMenuItem.Size = new Size(153, 22);
			this.logoutToolStripMenuItem.Text = "&Logout";
			this.logoutToolStripMenuItem.Click += new EventHandler(this.loginToolStripMenuItem_Click);
			// 
			// administrationToolStripMenuItem
			// 
			this.administrationToolStripMenuItem.Enabled = false;
			this.administrationToolStripMenuItem.Name = "administrationToolStripMenuItem";
			this.administrationToolStripMenuItem.Size = new Size(153, 22);
			this.administrationToolStripMenuItem.Text = "&Administration";
			this.administrationToolStripMenuItem.Click += new EventHandler(this.administrationToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new Size(153, 22);
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// settingsToolStripMenuItem
			// 
			this.settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.metricUnitsToolStripMenuItem,
				this.englishUnitsToolStripMenuItem,
				this.toolStripSeparator1,
				this.propertiesToolStripMenuItem});
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsToolStripMenuItem.Size = new Size(61, 20);
			this.settingsToolStripMenuItem.Text = "&Settings";
			this.settingsToolStripMenuItem.DropDownOpening += new EventHandler(this.settingsToolStripMenuItem_DropDownOpening);
			this.settingsToolStripMenuItem.Click += new EventHandler(this.settingsToolStripMenuItem_Click);
			// 
			// metricUnitsToolStripMenuItem
			// 
			this.metricUnitsToolStripMenuItem.Checked = true;
			this.metricUnitsToolStripMenuItem.CheckState = CheckState.Checked;
			this.metricUnitsToolStripMenuItem.Name = "metricUnitsToolStripMenuItem";
			this.metricUnitsToolStripMenuItem.Size = new Size(142, 22);
			this.metricUnitsToolStripMenuItem.Text = "&Metric Units";
			this.metricUnitsToolStripMenuItem.Click += new EventHandler(this.metricUnitsToolStripMenuItem_Click);
			// 
			// englishUnitsToolStripMenuItem
			// 
			this.englishUnitsToolStripMenuItem.Name = "englishUnitsToolStripMenuItem";
			this.englishUnitsToolStripMenuItem.Size = new Size(142, 22);
			this.englishUnitsToolStripMenuItem.Text = "&English Units";
			this.englishUnitsToolStripMenuItem.Click += new EventHandler(this.englishUnitsToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(139, 6);
			this.toolStripSeparator1.Click += new EventHandler(this.toolStripSeparator1_Click);
			// 
			// propertiesToolStripMenuItem
			// 
			this.propertiesToolStripMenuItem.Enabled = false;
			this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
			this.propertiesToolStripMenuItem.Size = new Size(142, 22);
			this.propertiesToolStripMenuItem.Text = "&Properties";
			this.propertiesToolStripMenuItem.Click += new EventHandler(this.propertiesToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.aboutToolStripMenuItem,
				this.helpfulInformationToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new Size(44, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			this.helpToolStripMenuItem.Click += new EventHandler(this.helpToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new Size(179, 22);
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// helpfulInformationToolStripMenuItem
			// 
			this.helpfulInformationToolStripMenuItem.Name = "helpfulInformationToolStripMenuItem";
			this.helpfulInformationToolStripMenuItem.Size = new Size(179, 22);
			this.helpfulInformationToolStripMenuItem.Text = "&Helpful Information";
			this.helpfulInformationToolStripMenuItem.Click += new EventHandler(this.helpfulInformationToolStripMenuItem_Click);
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new ToolStripItem[] {
				this.toolStripStatusLabel,
				this.toolStripProgressBar});
			this.statusStrip.Location = new Point(0, 551);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new Size(884, 22);
			this.statusStrip.TabIndex = 21;
			this.statusStrip.Text = "statusStrip1";
			this.statusStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.statusStrip_ItemClicked);
			// 
			// toolStripStatusLabel
			// 
			this.toolStripStatusLabel.Name = "toolStripStatusLabel";
			this.toolStripStatusLabel.Size = new Size(39, 17);
			this.toolStripStatusLabel.Text = "Ready";
			this.toolStripStatusLabel.Click += new EventHandler(this.toolStripStatusLabel_Click);
			// 
			// toolStripProgressBar
			// 
			this.toolStripProgressBar.Name = "toolStripProgressBar";
			this.toolStripProgressBar.Size = new Size(75, 16);
			this.toolStripProgressBar.Visible = false;
			this.toolStripProgressBar.Click += new EventHandler(this.toolStripProgressBar_Click);
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.WorkerReportsProgress = true;
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
			this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "openFileDialog1";
			this.openFileDialog.FileOk += new CancelEventHandler(this.openFileDialog_FileOk);
			// 
			// authTimer
			// 
			this.authTimer.Tick += new EventHandler(this.authTimer_Tick);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoScroll = true;
			this.tableLayoutPanel1.BackColor = SystemColors.Control;
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel7, 3, 3);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 252F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
			this.tableLayoutPanel1.Size = new Size(707, 502);
			this.tableLayoutPanel1.TabIndex = 22;
			this.tableLayoutPanel1.Paint += new PaintEventHandler(this.tableLayoutPanel1_Paint);
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoScroll = true;
			this.tableLayoutPanel4.ColumnCount = 2;
			this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55.10204F));
			this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 44.89796F));
			this.tableLayoutPanel4.Controls.Add(this.tbBotElectrodeLen, 1, 4);
			this.tableLayoutPanel4.Controls.Add(this.botElectrodeLenLabel, 0, 4);
			this.tableLayoutPanel4.Controls.Add(this.tbWellIntD, 1, 2);
			this.tableLayoutPanel4.Controls.Add(this.tbGapWidth, 1, 3);
			this.tableLayoutPanel4.Controls.Add(modelDescLabel, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.gapWidthLabel, 0, 3);
			this.tableLayoutPanel4.Controls.Add(this.wellIntDLabel, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this.tbModelDesc, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.tbWellDepth, 1, 1);
			this.tableLayoutPanel4.Controls.Add(this.wellDepthLabel, 0, 1);
			this.tableLayoutPanel4.Controls.Add(label5, 0, 5);
			this.tableLayoutPanel4.Controls.Add(this.tbJointRes, 1, 5);
			this.tableLayoutPanel4.Dock = DockStyle.Fill;
			this.tableLayoutPanel4.Location = new Point(13, 11);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 6;
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 28.57143F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28572F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28572F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28572F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28572F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28572F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
			this.tableLayoutPanel4.Size = new Size(330, 246);
			this.tableLayoutPanel4.TabIndex = 38;
			this.tableLayoutPanel4.Paint += new PaintEventHandler(this.tableLayoutPanel4_Paint);
			// 
			// tbBotElectrodeLen
			// 
			this.tbBotElectrodeLen.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.tbBotElectrodeLen.Location = new Point(184, 182);
			this.tbBotElectrodeLen.Name = "tbBotElectrodeLen";
			this.tbBotElectrodeLen.Size = new Size(143, 20);
			this.tbBotElectrodeLen.TabIndex = 4;
			this.tbBotElectrodeLen.TextChanged += new EventHandler(this.tbBotElectrodeLen_TextChanged);
			// 
			// tbWellIntD
			// 
			this.tbWellIntD.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.tbWellIntD.Location = new Point(184, 112);
			this.tbWellIntD.Name = "tbWellIntD";
			this.tbWellIntD.Size = new Size(143, 20);
			this.tbWellIntD.TabIndex = 2;
			this.tbWellIntD.TextChanged += new EventHandler(this.tbWellIntD_TextChanged);
			// 
			// tbGapWidth
			// 
			this.tbGapWidth.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.tbGapWidth.Location = new Point(184, 147);
			this.tbGapWidth.Name = "tbGapWidth";
			this.tbGapWidth.Size = new Size(143, 20);
			this.tbGapWidth.TabIndex = 3;
			this.tbGapWidth.TextChanged += new EventHandler(this.tbGapWidth_TextChanged);
			// 
			// tbModelDesc
			// 
			this.tbModelDesc.Dock = DockStyle.Fill;
			this.tbModelDesc.Location = new Point(184, 3);
			this.tbModelDesc.Multiline = true;
			this.tbModelDesc.Name = "tbModelDesc";
			this.tbModelDesc.Size = new Size(143, 64);
			this.tbModelDesc.TabIndex = 0;
			this.tbModelDesc.TextChanged += new EventHandler(this.tbModelDesc_TextChanged);
			// 
			// tbWellDepth
			// 
			this.tbWellDepth.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.tbWellDepth.Location = new Point(184, 77);
			this.tbWellDepth.Name = "tbWellDepth";
			this.tbWellDepth.Size = new Size(143, 20);
			this.tbWellDepth.TabIndex = 1;
			this.tbWellDepth.TextChanged += new EventHandler(this.tbWellDepth_TextChanged);
			// 
			// tbJointRes
			// 
			this.tbJointRes.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.tbJointRes.Location = new Point(184, 218);
			this.tbJointRes.Name = "tbJointRes";
			this.tbJointRes.Size = new Size(143, 20);
			this.tbJointRes.TabIndex = 5;
			this.tbJointRes.TextChanged += new EventHandler(this.tbJointRes_TextChanged);
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 59.43877F));
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40.56123F));
			this.tableLayoutPanel3.Controls.Add(this.tbMudPermeability, 1, 6);
			this.tableLayoutPanel3.Controls.Add(this.tbMudResistivity, 1, 5);
			this.tableLayoutPanel3.Controls.Add(this.tbMetalPermeability, 1, 4);
			this.tableLayoutPanel3.Controls.Add(this.tbMetalResistivity, 1, 3);
			this.tableLayoutPanel3.Controls.Add(mudPermeabilityLabel, 0, 6);
			this.tableLayoutPanel3.Controls.Add(mudResistivityLabel, 0, 5);
			this.tableLayoutPanel3.Controls.Add(metalPermeabilityLabel, 0, 4);
			this.tableLayoutPanel3.Controls.Add(metalResistivityLabel, 0, 3);
			this.tableLayoutPanel3.Controls.Add(sigStrengthLabel, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.tbSigStrength, 1, 0);
			this.tableLayoutPanel3.Controls.Add(sigFreqLabel, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.tbSigFreq, 1, 1);
			this.tableLayoutPanel3.Controls.Add(sigFormFacLabel, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.sineFormControl1, 1, 2);
			this.tableLayoutPanel3.Dock = DockStyle.Fill;
			this.tableLayoutPanel3.Location = new Point(359, 11);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 7;
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 12.69841F));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 12.69841F));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 23.80952F));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 12.69841F));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 12.69841F));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 12.69841F));
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 12.69841F));
			this.tableLayoutPanel3.Size = new Size(330, 246);
			this.tableLayoutPanel3.TabIndex = 37;
			this.tableLayoutPanel3.Paint += new PaintEventHandler(this.tableLayoutPanel3_Paint);
			// 
			// tbMudPermeability
			// 
			this.tbMudPermeability.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.tbMudPermeability.Location = new Point(199, 219);
			this.tbMudPermeability.Name = "tbMudPermeability";
			this.tbMudPermeability.Size = new Size(128, 20);
			this.tbMudPermeability.TabIndex = 6;
			this.tbMudPermeability.TextChanged += new EventHandler(this.tbMudPermeability_TextChanged);
			// 
			// tbMudResistivity
			// 
			this.tbMudResistivity.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.tbMudResistivity.Location = new Point(199, 187);
			this.tbMudResistivity.Name = "tbMudResistivity";
			this.tbMudResistivity.Size = new Size(128, 20);
			this.tbMudResistivity.TabIndex = 5;
			this.tbMudResistivity.TextChanged += new EventHandler(this.tbMudResistivity_TextChanged);
			// 
			// tbMetalPermeability
			// 
			this.tbMetalPermeability.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.tbMetalPermeability.Location = new Point(199, 156);
			this.tbMetalPermeability.Name = "tbMetalPermeability";
			this.tbMetalPermeability.Size = new Size(128, 20);
			this.tbMetalPermeability.TabIndex = 4;
			this.tbMetalPermeability.TextChanged += new EventHandler(this.tbMetalPermeability_TextChanged);
			// 
			// tbMetalResistivity
			// 
			this.tbMetalResistivity.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.tbMetalResistivity.Location = new Point(199, 125);
			this.tbMetalResistivity.Name = "tbMetalResistivity";
			this.tbMetalResistivity.Size = new Size(128, 20);
			this.tbMetalResistivity.TabIndex = 3;
			this.tbMetalResistivity.TextChanged += new EventHandler(this.tbMetalResistivity_TextChanged);
			// 
			// tbSigStrength
			// 
			this.tbSigStrength.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.tbSigStrength.Location = new Point(199, 5);
			this.tbSigStrength.Name = "tbSigStrength";
			this.tbSigStrength.Size = new Size(128, 20);
			this.tbSigStrength.TabIndex = 0;
			this.tbSigStrength.TextChanged += new EventHandler(this.tbSigStrength_TextChanged);
			// 
			// tbSigFreq
			// 
			this.tbSigFreq.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.tbSigFreq.Location = new Point(199, 36);
			this.tbSigFreq.Name = "tbSigFreq";
			this.tbSigFreq.Size = new Size(128, 20);
			this.tbSigFreq.TabIndex = 1;
			this.tbSigFreq.TextChanged += new EventHandler(this.tbSigFreq_TextChanged);
			// 
			// sineFormControl1
			// 
			this.sineFormControl1.Dock = DockStyle.Fill;
			this.sineFormControl1.Location = new Point(200, 66);
			this.sineFormControl1.Margin = new Padding(4);
			this.sineFormControl1.Name = "sineFormControl1";
			this.sineFormControl1.Size = new Size(126, 50);
			this.sineFormControl1.TabIndex = 2;
			this.sineFormControl1.Value = 1D;
			this.sineFormControl1.Load += new EventHandler(this.sineFormControl1_Load);
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.ColumnCount = 1;
			this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel6.Controls.Add(label2, 0, 0);
			this.tableLayoutPanel6.Controls.Add(label3, 0, 2);
			this.tableLayoutPanel6.Controls.Add(this.dgvDrillstrings, 0, 3);
			this.tableLayoutPanel6.Controls.Add(this.dgvCasings, 0, 1);
			this.tableLayoutPanel6.Dock = DockStyle.Fill;
			this.tableLayoutPanel6.Location = new Point(13, 271);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 4;
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel6.Size = new Size(330, 220);
			this.tableLayoutPanel6.TabIndex = 40;
			this.tableLayoutPanel6.Paint += new PaintEventHandler(this.tableLayoutPanel6_Paint);
			// 
			// dgvDrillstrings
			// 
			this.dgvDrillstrings.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDrillstrings.Dock = DockStyle.Fill;
			this.dgvDrillstrings.Location = new Point(3, 137);
			this.dgvDrillstrings.Name = "dgvDrillstrings";
			this.dgvDrillstrings.RowTemplate.Height = 20;
			this.dgvDrillstrings.Size = new Size(324, 80);
			this.dgvDrillstrings.TabIndex = 1;
			this.dgvDrillstrings.CellContentClick += new DataGridViewCellEventHandler(this.dgvDrillstrings_CellContentClick);
			// 
			// dgvCasings
			// 
			this.dgvCasings.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvCasings.Dock = DockStyle.Fill;
			this.dgvCasings.Location = new Point(3, 23);
			this.dgvCasings.Name = "dgvCasings";
			this.dgvCasings.RowTemplate.Height = 20;
			this.dgvCasings.Size = new Size(324, 79);
			this.dgvCasings.TabIndex = 0;
			this.dgvCasings.CellContentClick += new DataGridViewCellEventHandler(this.dgvCasings_CellContentClick);
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanel7.ColumnCount = 1;
			this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel7.Controls.Add(label4, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.dgvReceivers, 0, 1);
			this.tableLayoutPanel7.Controls.Add(this.dgvFormations, 0, 3);
			this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel2, 0, 2);
			this.tableLayoutPanel7.Dock = DockStyle.Fill;
			this.tableLayoutPanel7.Location = new Point(359, 271);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.RowCount = 4;
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel7.Size = new Size(330, 220);
			this.tableLayoutPanel7.TabIndex = 41;
			this.tableLayoutPanel7.Paint += new PaintEventHandler(this.tableLayoutPanel7_Paint);
			// 
			// dgvReceivers
			// 
			this.dgvReceivers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvReceivers.Dock = DockStyle.Fill;
			this.dgvReceivers.Location = new Point(3, 23);
			this.dgvReceivers.Name = "dgvReceivers";
			this.dgvReceivers.RowTemplate.Height = 20;
			this.dgvReceivers.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this.dgvReceivers.ShowEditingIcon = false;
			this.dgvReceivers.Size = new Size(324, 79);
			this.dgvReceivers.TabIndex = 0;
			this.dgvReceivers.CellContentClick += new DataGridViewCellEventHandler(this.dgvReceivers_CellContentClick);
			// 
			// dgvFormations
			// 
			this.dgvFormations.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvFormations.Dock = DockStyle.Fill;
			this.dgvFormations.Location = new Point(3, 137);
			this.dgvFormations.Name = "dgvFormations";
			this.dgvFormations.RowTemplate.Height = 20;
			this.dgvFormations.Size = new Size(324, 80);
			this.dgvFormations.TabIndex = 1;
			this.dgvFormations.CellContentClick += new DataGridViewCellEventHandler(this.dgvFormations_CellContentClick);
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 119F));
			this.tableLayoutPanel2.Controls.Add(formationIDLabel, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnFormations, 1, 0);
			this.tableLayoutPanel2.Dock = DockStyle.Fill;
			this.tableLayoutPanel2.Location = new Point(2, 107);
			this.tableLayoutPanel2.Margin = new Padding(2);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel2.Size = new Size(326, 25);
			this.tableLayoutPanel2.TabIndex = 14;
			this.tableLayoutPanel2.Paint += new PaintEventHandler(this.tableLayoutPanel2_Paint);
			// 
			// btnFormations
			// 
			this.btnFormations.Dock = DockStyle.Right;
			this.btnFormations.Location = new Point(226, 2);
			this.btnFormations.Margin = new Padding(2);
			this.btnFormations.Name = "btnFormations";
			this.btnFormations.Size = new Size(98, 21);
			this.btnFormations.TabIndex = 13;
			this.btnFormations.Text = "LAS Import >>";
			this.btnFormations.UseVisualStyleBackColor = true;
			this.btnFormations.Click += new EventHandler(this.btnFormations_Click);
			// 
			// listBoxModels
			// 
			this.listBoxModels.BackColor = SystemColors.Control;
			this.listBoxModels.DisplayMember = "ModelID";
			this.listBoxModels.Dock = DockStyle.Fill;
			this.listBoxModels.FormattingEnabled = true;
			this.listBoxModels.Location = new Point(0, 0);
			this.listBoxModels.Margin = new Padding(2);
			this.listBoxModels.Name = "listBoxModels";
			this.listBoxModels.Size = new Size(174, 502);
			this.listBoxModels.TabIndex = 24;
			this.listBoxModels.ValueMember = "ModelID";
			this.listBoxModels.SelectedIndexChanged += new EventHandler(this.listBoxModels_SelectedIndexChanged);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.Location = new Point(0, 49);
			this.splitContainer1.Margin = new Padding(2);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.listBoxModels);
			this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
			this.splitContainer1.Size = new Size(884, 502);
			this.splitContainer1.SplitterDistance = 174;
			this.splitContainer1.SplitterWidth = 3;
			this.splitContainer1.TabIndex = 23;
			this.splitContainer1.SplitterMoved += new SplitterEventHandler(this.splitContainer1_SplitterMoved);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
				this.toolStripButtonNew,
				this.toolStripButtonRename,
				this.toolStripButtonDelete,
				this.toolStripSeparator2,
				this.toolStripButtonRun,
				this.toolStripButtonCancel,
				this.toolStripSeparator3,
				this.toolStripButtonOutput,
				this.toolStripButtonCurrDistChart,
				this.toolStripButtonSignalChart,
				this.toolStripButtonEMField,
				this.toolStripSeparator4,
				this.toolStripButtonAdvice});
			this.toolStrip1.Location = new Point(0, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(884, 25);
			this.toolStrip1.TabIndex = 25;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButtonNew
			// 
			this.toolStripButtonNew.Image = Resources._new;
			this.toolStripButtonNew.ImageTransparentColor = Color.Magenta;
			this.toolStripButtonNew.Name = "toolStripButtonNew";
			this.toolStripButtonNew.Size = new Size(91, 22);
			this.toolStripButtonNew.Text = "New Project";
			this.toolStripButtonNew.Click += new EventHandler(this.toolStripButtonNew_Click);
			// 
			// toolStripButtonRename
			// 
			this.toolStripButtonRename.Image = Resources.rename;
			this.toolStripButtonRename.ImageTransparentColor = Color.Magenta;
			this.toolStripButtonRename.Name = "toolStripButtonRename";
			this.toolStripButtonRename.Size = new Size(70, 22);
			this.toolStripButtonRename.Text = "Rename";
			this.toolStripButtonRename.Click += new EventHandler(this.toolStripButtonRename_Click);
			// 
			// toolStripButtonDelete
			// 
			this.toolStripButtonDelete.Image = Resources.delete;
			this.toolStripButtonDelete.ImageTransparentColor = Color.Magenta;
			this.toolStripButtonDelete.Name = "toolStripButtonDelete";
			this.toolStripButtonDelete.Size = new Size(60, 22);
			this.toolStripButtonDelete.Text = "Delete";
			this.toolStripButtonDelete.Click += new EventHandler(this.toolStripButtonDelete_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 25);
			// 
			// toolStripButtonRun
			// 
			this.toolStripButtonRun.Image = Resources.run;
			this.toolStripButtonRun.ImageTransparentColor = Color.Magenta;
			this.toolStripButtonRun.Name = "toolStripButtonRun";
			this.toolStripButtonRun.Size = new Size(108, 22);
			this.toolStripButtonRun.Text = "Run Simulation";
			this.toolStripButtonRun.Click += new EventHandler(this.toolStripButtonRun_Click);
			// 
			// toolStripButtonCancel
			// 
			this.toolStripButtonCancel.Image = Resources.cancel;
			this.toolStripButtonCancel.ImageTransparentColor = Color.Magenta;
			this.toolStripButtonCancel.Name = "toolStripButtonCancel";
			this.toolStripButtonCancel.Size = new Size(63, 22);
			this.toolStripButtonCancel.Text = "Cancel";
			this.toolStripButtonCancel.Click += new EventHandler(this.toolStripButtonCancel_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new Size(6, 25);
			// 
			// toolStripButtonOutput
			// 
			this.toolStripButtonOutput.Image = Resources.text;
			this.toolStripButtonOutput.ImageTransparentColor = Color.Magenta;
			this.toolStripButtonOutput.Name = "toolStripButtonOutput";
			this.toolStripButtonOutput.Size = new Size(65, 22);
			this.toolStripButtonOutput.Text = "Output";
			this.toolStripButtonOutput.Click += new EventHandler(this.toolStripButtonOutput_Click);
			// 
			// toolStripButtonCurrDistChart
			// 
			this.toolStripButtonCurrDistChart.Image = ((Image)(resources.GetObject("toolStripButtonCurrDistChart.Image")));
			this.toolStripButtonCurrDistChart.ImageTransparentColor = Color.Magenta;
			this.toolStripButtonCurrDistChart.Name = "toolStripButtonCurrDistChart";
			this.toolStripButtonCurrDistChart.Size = new Size(122, 22);
			this.toolStripButtonCurrDistChart.Text = "Current Dist Chart";
			this.toolStripButtonCurrDistChart.Click += new EventHandler(this.toolStripButtonCurrDistChart_Click);
			// 
			// toolStripButtonSignalChart
			// 
			this.toolStripButtonSignalChart.Image = ((Image)(resources.GetObject("toolStripButtonSignalChart.Image")));
			this.toolStripButtonSignalChart.ImageTransparentColor = Color.Magenta;
			this.toolStripButtonSignalChart.Name = "toolStripButtonSignalChart";
			this.toolStripButtonSignalChart.Size = new Size(91, 22);
			this.toolStripButtonSignalChart.Text = "Signal Chart";
			this.toolStripButtonSignalChart.Click += new EventHandler(this.toolStripButtonSignalChart_Click);
			// 
			// toolStripButtonEMField
			// 
			this.toolStripButtonEMField.Image = ((Image)(resources.GetObject("toolStripButtonEMField.Image")));
			this.toolStripButtonEMField.ImageTransparentColor = Color.Magenta;
			this.toolStripButtonEMField.Name = "toolStripButtonEMField";
			this.toolStripButtonEMField.Size = new Size(72, 22);
			this.toolStripButtonEMField.Text = "EM Field";
			this.toolStripButtonEMField.Click += new EventHandler(this.toolStripButtonEMField_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new Size(6, 25);
			// 
			// toolStripButtonAdvice
			// 
			this.toolStripButtonAdvice.Image = Resources.help;
			this.toolStripButtonAdvice.ImageTransparentColor = Color.Magenta;
			this.toolStripButtonAdvice.Name = "toolStripButtonAdvice";
			this.toolStripButtonAdvice.Size = new Size(90, 22);
			this.toolStripButtonAdvice.Text = "Helpful Info";
			this.toolStripButtonAdvice.Click += new EventHandler(this.toolStripButtonAdvice_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.LightSteelBlue;
			this.ClientSize = new Size(884, 573);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new Size(801, 598);
			this.Name = "MainForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "MainForm";
			this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new EventHandler(this.MainForm_Load);
			this.Shown += new EventHandler(this.MainForm_Shown);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvDrillstrings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvCasings)).EndInit();
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvReceivers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvFormations)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Copies the screen into p, then saves only if validation passes or the user chooses to
		/// continue anyway.
		/// </summary>
		private void modelsBindingNavigatorSaveItem_Click(object sender, EventArgs e)
		{
			populateScreenToData();
			if (validateData())
			{
				saveDataFile();
			}
		}

		// Called when the main form is loaded
		private void MainForm_Load(object sender, EventArgs e)
		{
			this.Text = AboutBox.AssemblyProduct + " - " + AboutBox.AssemblyCompany;
			loginUser();
			// Filling the list selects the first file, which loads it into p through the selection
			// handler before the screen is populated.
			loadDataFiles();
			populateDataToScreen();
			// Must run after populateDataToScreen, because it writes header texts into grid
			// columns that populateDataToScreen creates.
			updateUnitsOnLabels();
		}

		#endregion

		#region Login

		private void loginUser()
		{
			// Reads the licence fields from the current user's registry key for this application.
			// A missing value yields the empty-string default.
			string licenseData = (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\SOLVOFEN\\EM MWD Simulator", "LicenseKey", "");
			string companyName = (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\SOLVOFEN\\EM MWD Simulator", "CompanyName", "");
			string personName = (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\SOLVOFEN\\EM MWD Simulator", "PersonName", "");
			string appName = (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\SOLVOFEN\\EM MWD Simulator", "AppName", "");

			DateTime expiryDate = SimUtil.Licensing.LicenseKeyUtil.computeExpirationDate(licenseData, companyName, personName, appName);

			// The login dialog is shown only when the computed licence expiry has passed.
			// Cancelling that dialog ends the application.
			if (expiryDate < DateTime.Now && loginForm.ShowDialog() != DialogResult.OK)
				Application.Exit();

			authTimer.Interval = 86400000; // 24 hours
			// Starts the timer whose Tick handler asks for login again once per interval.
			authTimer.Enabled = true;

			// Uses the flag that the login step left in the shared userInfo.
			administrationToolStripMenuItem.Enabled = userInfo.isAdmin;

		}

		#endregion

		#region Form Handlers

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			new AboutBox(userInfo).ShowDialog();
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
            // A still-running simulation is stopped before the form goes away, so the worker
            // thread does not outlive the window.
            if (!e.Cancel && sim != null && backgroundWorker1.IsBusy)
			{
				backgroundWorker1.CancelAsync();
				sim.Kill();
			}
			// Saves p as it stands. Screen edits reach p only through populateScreenToData, which
			// this handler does not call.
			saveDataFile();
		}

		// Process the engine
		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			if (e.Cancel)
			{
				if (sim != null) sim.Kill();
			}
			else
			{
				backgroundWorker1.ReportProgress(0, "Working...");
				// Runs on the worker thread. The engine reports progress through the worker's
				// ReportProgress, so updates are marshalled to ProgressChanged on the UI thread.
				sim = new Simulator(p, new Simulator.ReportProgress(backgroundWorker1.ReportProgress));
				sim.Calculate();
				backgroundWorker1.ReportProgress(100, "Complete!");
				
			}
		}


		// Update progress bar
		private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Runs on the UI thread. UserState carries the status text passed with each report,
			// such as "Working..." or "Complete!".
			toolStripProgressBar.Value = e.ProgressPercentage;
			toolStripStatusLabel.Text = e.UserState as String;
		}

		// Enable the GUI again
		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// An exception thrown by Calculate on the worker thread arrives here as e.Error and is
			// shown, then the buttons disabled by Run are enabled again.
			if (e.Error != null) MessageBox.Show(e.Error.Message);
			toolStripProgressBar.Visible = false;
			toolStripButtonRun.Enabled = true;
			toolStripButtonOutput.Enabled = true;
			toolStripButtonSignalChart.Enabled = true;
			toolStripButtonCurrDistChart.Enabled = true;
			toolStripButtonEMField.Enabled = true;
		}

		// Run
		private void toolStripButtonRun_Click(object sender, EventArgs e)
		{
			try
			{
				// The exception is caught below and shown as a "Could not start simulator"
				// message.
				if (filename == null) throw new Exception("Please first select a project and then click Run");
				// Parsing must succeed and validation must pass, or the user must accept the
				// invalid data, before anything is started.
				if (populateScreenToData() && validateData())
				{
					// Saving first keeps the file on disk matching the parameters that are about
					// to be simulated.
					saveDataFile();
					toolStripButtonRun.Enabled = false;
					toolStripButtonOutput.Enabled = false;
					toolStripButtonSignalChart.Enabled = false;
					toolStripButtonCurrDistChart.Enabled = false;
					toolStripButtonEMField.Enabled = false;
					toolStripProgressBar.Visible = true;
					// Result buttons stay disabled until RunWorkerCompleted, so outputs are not
					// opened while the run is rewriting them.
					backgroundWorker1.RunWorkerAsync();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Could not start simulator:\n " + ex.Message, "Simulator Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// Show the output file
		private void toolStripButtonOutput_Click(object sender, EventArgs e)
		{
			if (filename == null)
			{
				MessageBox.Show("Please select file first");
				return;
			}
			// The output sits beside the data file with the .out extension, for example
			// "well1.dat" becomes "well1.out" in the data folder.
			string fullpath = getOutputFilePath(filename);
			if (!File.Exists(fullpath))
			{
				MessageBox.Show("File not found: " + fullpath, "File Open Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			toolStripButtonOutput.Enabled = false;
			TextViewerForm.ShowFile(filename, fullpath);
			toolStripButtonOutput.Enabled = true;
		}

		private void loginToolStripMenuItem_Click(object sender, EventArgs e)
		{
			loginUser();
		}

		private void administrationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			new UserAdminForm().Show();
		}

		private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			new SetupForm().ShowDialog();
		}

		private void metricUnitsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Order matters here. The screen is read with the old unit setting into metric p, then
			// the setting is switched, and p is shown again in the new units.
			populateScreenToData();
			Settings.Default.UseEnglishUnits = false;
			metricUnitsToolStripMenuItem.Checked = true;
			englishUnitsToolStripMenuItem.Checked = false;
			populateDataToScreen();
			updateUnitsOnLabels();
		}

		private void englishUnitsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			populateScreenToData();
			Settings.Default.UseEnglishUnits = true;
			metricUnitsToolStripMenuItem.Checked = false;
			englishUnitsToolStripMenuItem.Checked = true;
			populateDataToScreen();
			updateUnitsOnLabels();
		}

		private void settingsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			// Syncs the check marks with the stored setting each time the menu opens.
			metricUnitsToolStripMenuItem.Checked = !Settings.Default.UseEnglishUnits;
			englishUnitsToolStripMenuItem.Checked = Settings.Default.UseEnglishUnits;
		}

		private void MainForm_Shown(object sender, EventArgs e)
		{

		}
		
		// Authentication timer event handler
		private void authTimer_Tick(object sender, EventArgs e)
		{
			// Skips the prompt if a login dialog is already open. Declining the prompt closes the
			// main form.
			if (!loginForm.Visible)
				if (loginForm.ShowDialog() != DialogResult.OK)
					Close();
		}

		// User Help
		private void helpfulInformationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		private static void ShowHelp()
		{
			HtmlViewerForm.ShowFile("EM MWD Simulator - Helpful Information", "Documentation/advice.html");
		}

		private void toolStripButtonCancel_Click(object sender, EventArgs e)
		{
			if (sim != null)
			{
				// Kill only stops the engine. RunWorkerCompleted then re-enables the GUI.
				if (MessageBox.Show("Do you want to stop the simulator?", "Cancel Simulation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    if (sim != null)
                        sim.Kill();
			}
		}

        private void listBoxModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Save current file
            if (filename != null)
            {
                // The outgoing project is captured from the screen and saved before the newly
                // selected one replaces p.
                populateScreenToData();
                saveDataFile();
            }

            if (listBoxModels.SelectedItem != null)
            {
                // Load new file
                loadDataFile((string)listBoxModels.SelectedItem);
                // If loading failed, p and filename still hold the previous project, and this
                // simply redisplays it.
                populateDataToScreen();
                updateUnitsOnLabels();
            }
        }



		private void btnFormations_Click(object sender, EventArgs e)
		{
            LASForm lasForm = new LASForm();
            lasForm.DataDir = getDataFilePath();
            // Nothing changes when the import is cancelled or returns no depths. Otherwise the
            // formation grid is rebuilt entirely from the import.
            if (lasForm.ShowDialog() == DialogResult.OK && lasForm.Import.Depth.Count > 0)
            {
                dgvFormations.Rows.Clear();
                dgvFormations.Columns.Clear();
                dgvFormations.Columns.Add("HL", "Depth");
                dgvFormations.Columns.Add("RO", "Resistivity");
                for (int i = 0; i < lasForm.Import.Depth.Count; i++)
                {
                    double dd = lasForm.Import.Resistivity[i];
                    // Rounds resistivity to two decimals, for example 12.3456 becomes 1234.56,
                    // rounds to 1235, then divides back to 12.35.
                    dd = Math.Round(dd * 100) / 100;
                    dgvFormations.Rows.Add(lasForm.Import.Depth[i], dd);
                }
            }
		}

		private void statusStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{

		}

		private void modelNameLabel_Click(object sender, EventArgs e)
		{

		}

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void wellDepthLabel_Click(object sender, EventArgs e)
        {

        }

        private void wellIntDLabel_Click(object sender, EventArgs e)
        {

        }

        private void sigStrengthLabel_Click(object sender, EventArgs e)
        {

        }

        private void sigFreqLabel_Click(object sender, EventArgs e)
        {

        }

        private void sigFormFacLabel_Click(object sender, EventArgs e)
        {

        }

        private void gapWidthLabel_Click(object sender, EventArgs e)
        {

        }

        private void botElectrodeLenLabel_Click(object sender, EventArgs e)
        {

        }

        private void mudPermeabilityLabel_Click(object sender, EventArgs e)
        {

        }

        private void mudResistivityLabel_Click(object sender, EventArgs e)
        {

        }

        private void metalPermeabilityLabel_Click(object sender, EventArgs e)
        {

        }

        private void metalResistivityLabel_Click(object sender, EventArgs e)
        {

        }

        private void modelDescLabel_Click(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void formationIDLabel_Click(object sender, EventArgs e)
        {

        }

        private void bindingNavigatorCountItem_Click(object sender, EventArgs e)
        {

        }

        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {

        }

        private void bindingNavigatorSeparator1_Click(object sender, EventArgs e)
        {

        }

        private void bindingNavigatorSeparator2_Click(object sender, EventArgs e)
        {

        }

        private void tbModelName_TextChanged(object sender, EventArgs e)
        {

        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void fileToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void toolStripSeparator1_Click(object sender, EventArgs e)
        {

        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void toolStripStatusLabel_Click(object sender, EventArgs e)
        {

        }

        private void toolStripProgressBar_Click(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tableLayoutPanel4_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tbBotElectrodeLen_TextChanged(object sender, EventArgs e)
        {

        }

        private void gridIdComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void gridsBindingSource_CurrentChanged(object sender, EventArgs e)
        {

        }

        private void tbWellIntD_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbGapWidth_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbModelDesc_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbWellDepth_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbJointRes_TextChanged(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel3_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tbMudPermeability_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbMudResistivity_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbMetalPermeability_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbMetalResistivity_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbSigStrength_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbSigFreq_TextChanged(object sender, EventArgs e)
        {

        }

        private void sineFormControl1_Load(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel6_Paint(object sender, PaintEventArgs e)
        {

        }

        private void dgvDrillstrings_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvCasings_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void fKModelCasingsModelsBindingSource_CurrentChanged(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel7_Paint(object sender, PaintEventArgs e)
        {

        }

        private void dgvReceivers_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvFormations_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void fKModelLayersModelsBindingSource_CurrentChanged(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        private void openFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void fKModelReceiversModelsBindingSource_CurrentChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region Data Files

        // Get the path where we will store application's data files:
        //  personal documents folder + "\EmMwdSim"
		private string getDataFilePath()
		{
			// Creates the folder on first use, so callers can always list or write files in it.
			string personaldir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			string datadir = Path.Combine(personaldir, "EmMwdSim");
			if (!Directory.Exists(datadir))
				Directory.CreateDirectory(datadir);
			return datadir;
		}

        // Compute the full file path of the current data file
        private string getDataFilePath(string filename)
		{
			string datadir = getDataFilePath();
			return Path.Combine(datadir, filename);
		}

        // Compute the full file path of the current output file
		private string getOutputFilePath(string filename)
		{
			string datadir = getDataFilePath();
			// Keeps the data file's base name and swaps the extension, so the output path follows
			// the project name.
			return Path.Combine(datadir, Path.ChangeExtension(filename, ".out"));
		}

        // Populate the files list box with all data files from the data directory
        private void loadDataFiles()
        {
            string datadir = getDataFilePath();
            this.listBoxModels.Items.Clear();
           
            // Only the file names are shown, and they are also the keys later passed to
            // loadDataFile and getDataFilePath.
            string[] files = Directory.GetFiles(datadir, "*.dat");
            if (files.Length > 0)
            {
                foreach (string f in files)
                {
                    string modelname = Path.GetFileName(f);
                    this.listBoxModels.Items.Add(modelname);
                }
                // Selecting index 0 raises SelectedIndexChanged, which loads that file. With no
                // files the list stays empty and p keeps its default.
                listBoxModels.SelectedIndex = 0;
            }
        }

        // Load a new data file
        private void loadDataFile(string filename)
        {
            try
            {
                // filename is assigned only after a successful load, so a failed load leaves both
                // p and filename on the previous project.
                p = SimulatorParam.Load(getDataFilePath(filename));
                this.filename = filename;
            }
            catch (Exception e)
            {
                MessageBox.Show("Problem loading data file '" + filename + "'.\n" + e.Message,
                    "File Error");
            }
        }
        
        // Save the current data file
        private void saveDataFile()
		{
			try
			{
                // Without a current file there is nowhere to save. Save errors are reported in a
                // message box and never thrown to the caller.
                if (filename != null)
                {
                    p.Save(getDataFilePath(filename));
                }
			}
			catch (Exception e)
			{
				MessageBox.Show("Problem saving data file '" + filename + "'.\n" + e.Message, 
					"File Error");
			}
		}

        // Delete the current data file
        private void deleteDataFile(string filename)
        {
            File.Delete(getDataFilePath(filename));
            // Clearing filename before removing the list item means the selection handler, if it
            // fires, does not write p back to the deleted file.
            this.filename = null;
            listBoxModels.Items.Remove(filename);
        }

        // Rename the current data file
        private void renameDataFile(string oldName, string newName)
        {
            File.Move(getDataFilePath(oldName), getDataFilePath(newName));
            // filename is set before the list changes, so the save that the selection handler
            // performs writes to the renamed file.
            filename = newName;
            listBoxModels.Items.Remove(oldName);
            listBoxModels.Items.Add(newName);
            listBoxModels.SelectedItem = newName;
        }

		#endregion

		#region Data Entry

		// Update units labels on the data entry form
        private void updateUnitsOnLabels()
        {
            // Lengths use feet in English mode and diameters use inches. In metric mode both use
            // metres.
            string lu = Settings.Default.UseEnglishUnits ? "[ft]" : "[m]";
            string du = Settings.Default.UseEnglishUnits ? "[in]" : "[m]";

            wellDepthLabel.Text = "Well depth " + lu + ":"; 
            wellIntDLabel.Text = "Well Internal Diameter " + du + ":";
            gapWidthLabel.Text = "Gap width " + lu + ":";
            botElectrodeLenLabel.Text = "Bottom electrode length" + lu + ":";

            // Expects the grids to already have columns, which populateDataToScreen creates.
            dgvCasings.Columns[0].HeaderText = "Depth " + lu;
            dgvCasings.Columns[1].HeaderText = "Diameter " + du;
            dgvFormations.Columns[0].HeaderText = "Depth " + lu;
            dgvReceivers.Columns[0].HeaderText = "Receiver Pos " + lu;
            dgvDrillstrings.Columns[0].HeaderText = "Depth " + lu;
            dgvDrillstrings.Columns[1].HeaderText = "ID " + du;
            dgvDrillstrings.Columns[2].HeaderText = "OD " + du; 
           
        }

        // Copy data from parameters object to screen
        private void populateDataToScreen()
        {
            tbModelDesc.Text = p.desc;
            // Values in p are always metres. Text boxes show them in the selected units, lengths
            // with one decimal ("0.#") and diameters with three ("0.###").
            tbWellDepth.Text = Units.Convert(p.hw, M_TO_FT, Settings.Default.UseEnglishUnits).ToString("0.#");
            // p holds the well radius while the screen shows the diameter, hence the doubling here
            // and the halving in populateScreenToData.
            tbWellIntD.Text = Units.Convert(p.rw4 * 2, M_TO_IN, Settings.Default.UseEnglishUnits).ToString("0.###");
            tbGapWidth.Text = Units.Convert(p.hgap, M_TO_FT, Settings.Default.UseEnglishUnits).ToString("0.#");
            // The bottom electrode length is not stored directly. It is the drillstring depth
            // minus hw1, which populateScreenToData rebuilds as hstr minus this length.
            tbBotElectrodeLen.Text = Units.Convert(p.hstr - p.hw1, M_TO_FT, Settings.Default.UseEnglishUnits).ToString("0.#");
            tbJointRes.Text = p.roJoint.ToString();
            tbSigStrength.Text = p.srcCur.ToString();
            tbSigFreq.Text = p.fi.ToString();
            // Shown scaled by 1e6 to match the label's "*1E-6" unit. For example, a stored 7.2e-7
            // is shown as 0.72.
            tbMetalResistivity.Text = (p.rom * 1e6).ToString();
            // Shown as a multiple of 4π×1e-7 rounded to two decimals. For example, a stored
            // 4π×1e-7 displays as 1.
            tbMetalPermeability.Text = String.Format("{0:0.##}", Math.Round(100 * p.mum / Math.PI / 4 * 1e7) / 100);
            tbMudResistivity.Text = p.rl.ToString();
            tbMudPermeability.Text = String.Format("{0:0.##}", Math.Round(100 * p.mul / Math.PI / 4 * 1e7) / 100);
            sineFormControl1.Value = p.ki;

            // Casings
            dgvCasings.Rows.Clear();
            dgvCasings.Columns.Clear();
            dgvCasings.Columns.Add("HC", "Depth [m]");
            dgvCasings.Columns.Add("RC", "Diameter [m]");
            // The two columns split the grid width left after reserving 65 pixels.
            dgvCasings.Columns[0].Width = dgvCasings.Columns[1].Width = (dgvCasings.Width - 65) / 2;
            // Parameter arrays are 1-based, and index 0 is never shown.
            for (int i = 1; i <= p.nCasings; i++)
            {
                double depth = Units.Convert(p.hc[i], M_TO_FT, Settings.Default.UseEnglishUnits);
                double diameter = Units.Convert(p.rc[i] * 2, M_TO_IN, Settings.Default.UseEnglishUnits);
                dgvCasings.Rows.Add(depth.ToString("0.#"), diameter.ToString("0.###"));
            }

            // Formations
            dgvFormations.Rows.Clear();
            dgvFormations.Columns.Clear();
            dgvFormations.Columns.Add("HL", "Depth [m]");
            dgvFormations.Columns.Add("RO", "Resistivity [Ohm*m]");
            dgvFormations.Columns[0].Width = (int)((dgvFormations.Width - 65) * 0.4);
            dgvFormations.Columns[1].Width = (int)((dgvFormations.Width - 65) * 0.6);
            for (int i = 1; i <= p.nLayers; i++)
            {
                double depth = Units.Convert(p.hl[i], M_TO_FT, Settings.Default.UseEnglishUnits);
                dgvFormations.Rows.Add(depth.ToString("0.#"), p.ro[i]);
            }

            // Receivers
            dgvReceivers.Rows.Clear();
            dgvReceivers.Columns.Clear();
            dgvReceivers.Columns.Add("R", "Receiver Pos [m]");
            // The grid always gets exactly three rows, matching the three receiver fields x1, x2
            // and x3 that populateScreenToData reads back.
            dgvReceivers.Columns[0].Width = dgvReceivers.Width - 65;
            dgvReceivers.Rows.Add(Units.Convert(p.x1, M_TO_FT, Settings.Default.UseEnglishUnits).ToString("0.#"));
            dgvReceivers.Rows.Add(Units.Convert(p.x2, M_TO_FT, Settings.Default.UseEnglishUnits).ToString("0.#"));
            dgvReceivers.Rows.Add(Units.Convert(p.x3, M_TO_FT, Settings.Default.UseEnglishUnits).ToString("0.#"));

            // Drillstrings
            dgvDrillstrings.Rows.Clear();
            dgvDrillstrings.Columns.Clear();
            dgvDrillstrings.Columns.Add("HSTR", "Depth [m]");
            dgvDrillstrings.Columns.Add("ID", "ID [m]");
            dgvDrillstrings.Columns.Add("OD", "OD [m]");
            // One row only, because p holds a single drillstring depth and a single pair of radii.
            dgvDrillstrings.Columns[0].Width = dgvDrillstrings.Columns[1].Width = dgvDrillstrings.Columns[2].Width = (dgvDrillstrings.Width - 50) / 3;
            double hstr = Units.Convert(p.hstr, M_TO_FT, Settings.Default.UseEnglishUnits);
            double innerDia = Units.Convert(p.rw2 * 2, M_TO_IN, Settings.Default.UseEnglishUnits);
            double outerDia = Units.Convert(p.rw3 * 2, M_TO_IN, Settings.Default.UseEnglishUnits);
            dgvDrillstrings.Rows.Add(hstr.ToString("0.#"), innerDia.ToString("0.###"), outerDia.ToString("0.###"));
        }

		private bool populateScreenToData()
		{
			try
			{
				p.desc = tbModelDesc.Text;
				// The well depth is written to both hw and rr.
				p.hw = p.rr = Units.Convert(Double.Parse(tbWellDepth.Text), FT_TO_M, Settings.Default.UseEnglishUnits);
				// The diameter entered is halved to the radius that p stores.
				p.rw4 = Units.Convert(Double.Parse(tbWellIntD.Text)/2, IN_TO_M, Settings.Default.UseEnglishUnits);
				p.hgap = Units.Convert(Double.Parse(tbGapWidth.Text), FT_TO_M, Settings.Default.UseEnglishUnits);
				p.roJoint = Double.Parse(tbJointRes.Text);
				p.srcCur = Double.Parse(tbSigStrength.Text);
				p.fi = Double.Parse(tbSigFreq.Text);
                // Reverses the display scaling. For example, an entry of 0.72 stores 7.2e-7.
                p.rom = 1e-6 * Double.Parse(tbMetalResistivity.Text);
                // Entries are multiples of 4π×1e-7 H/m. An entry of 1 stores about 1.2566e-6.
                p.mum = 4 * Math.PI * 1e-7 * Double.Parse(tbMetalPermeability.Text);
				p.rl = Double.Parse(tbMudResistivity.Text);
				p.mul = 4 * Math.PI * 1e-7 * Double.Parse(tbMudPermeability.Text);
				p.ki = sineFormControl1.Value;

				// Casings
                p.hc = new double[dgvCasings.Rows.Count + 1];
                // Sized one larger than the row count because slots start at index 1. Slots for
                // rows that fail to parse stay zero past nCasings.
                p.rc = new double[dgvCasings.Rows.Count + 1];
				p.nCasings = 0;
                for(int i = 0; i < dgvCasings.Rows.Count; i++)
				{
					DataGridViewRow row = dgvCasings.Rows[i];
					try
                    {
                        // A row with an empty cell (such as the grid's blank new-entry row) makes
                        // Value.ToString or Parse throw, and that row is skipped without counting.
                        p.hc[p.nCasings + 1] = Units.Convert(Double.Parse(row.Cells[0].Value.ToString()), FT_TO_M, Settings.Default.UseEnglishUnits);
                        p.rc[p.nCasings + 1] = Units.Convert(Double.Parse(row.Cells[1].Value.ToString()) / 2, IN_TO_M, Settings.Default.UseEnglishUnits);
						// Incremented only after both values parse, so nCasings counts valid rows
						// packed from index 1 upward.
						p.nCasings++;
					}
					catch (Exception ) {}
				}

				// Formations
				p.hl = new double[dgvFormations.Rows.Count + 1];
				p.ro = new double[dgvFormations.Rows.Count + 1];
				p.mu = new double[dgvFormations.Rows.Count + 1];
				p.nLayers = 0;
				for(int i = 0; i < dgvFormations.Rows.Count; i++)
				{
					DataGridViewRow row = dgvFormations.Rows[i];
					try
					{
						p.hl[p.nLayers + 1] = Units.Convert(Double.Parse(row.Cells[0].Value.ToString()), FT_TO_M, Settings.Default.UseEnglishUnits);
						p.ro[p.nLayers + 1] = Double.Parse(row.Cells[1].Value.ToString());
						// The same value as 4π×1e-7 to seven digits, the unit that the metal and
						// mud permeability entries are scaled by.
						p.mu[p.nLayers + 1] = 1.256637E-6;
						p.nLayers++;
					}
					catch (Exception ) {}
				}

				// Receivers
                for (int i = 0; i < 3; i++)
				{
					// Three receiver rows are read. A value that fails to parse leaves the
					// previous x1, x2 or x3 in p.
					DataGridViewRow row = dgvReceivers.Rows[i];
					try
					{
						switch(i)
						{
							case 0:
								p.x1 = Units.Convert(Double.Parse(row.Cells[0].Value.ToString()), FT_TO_M, Settings.Default.UseEnglishUnits);
								break;
							case 1:
								p.x2 = Units.Convert(Double.Parse(row.Cells[0].Value.ToString()), FT_TO_M, Settings.Default.UseEnglishUnits);
								break;
							case 2:
								p.x3 = Units.Convert(Double.Parse(row.Cells[0].Value.ToString()), FT_TO_M, Settings.Default.UseEnglishUnits);
								break;
						}
					}
					catch (Exception ) {}
				}
				
				// Drillstrings
				for(int i = 0; i < 1; i++)  // NOTE: you can only save one drillstring line!
				{
					// Must come before the hw1 line below, which subtracts the electrode length
					// from the hstr read here.
					DataGridViewRow row = dgvDrillstrings.Rows[i];
					try
					{
						switch(i)
						{
							case 0:
								p.hstr = Units.Convert(Double.Parse(row.Cells[0].Value.ToString()), FT_TO_M, Settings.Default.UseEnglishUnits);
								p.rw2 = Units.Convert(Double.Parse(row.Cells[1].Value.ToString()) / 2, IN_TO_M, Settings.Default.UseEnglishUnits);
								p.rw3 = Units.Convert(Double.Parse(row.Cells[2].Value.ToString()) / 2, IN_TO_M, Settings.Default.UseEnglishUnits);
								break;
						}
					}
					catch (Exception ) {}
				}
				// For example, a drillstring depth of 1000 m with a bottom electrode length of 30
				// m gives hw1 = 970 m. A bad entry here ends the whole method with false.
				p.hw1 = p.hstr - Units.Convert(Double.Parse(tbBotElectrodeLen.Text), FT_TO_M, Settings.Default.UseEnglishUnits);
				return true;
			}
			catch (Exception e)
			{
				// Any error outside the per-row catches is shown, and false tells callers such as
				// Run not to continue. Fields assigned before the error remain changed in p.
				MessageBox.Show(e.Message, "Error");
				return false;
			}
		}

		/*Simple validation
		 * 
		 * 1. hstr < hw (drillstring must be not be longer than the well)
		 * 2. rw2 < rw3 (inner dia of drillstring must be smaller than outer dia)
		 * 3. rw3 < rw4 (outer dia of drillstring must not be greater than the well dia
		 * 4. hl[i] > hl[i-1] (depths of formation layers must increase downwards
		 */
		private bool validateData()
		{
			// Starts true and becomes false only when problems were found and the user declines to
			// continue.
			bool ok = true;
			StringBuilder sb = new StringBuilder();
			try
			{
				// --- Drillstring ---
				if (p.hw < p.hstr)
					sb.Append("Drillstring length is greater than well depth.\n");
				if (p.rw3 > p.rw4)
					sb.Append("Drillstring outside diameter is greater than well diameter.\n");
				if (p.rw2 > p.rw3)
					sb.Append("Drillstring inside diameter is greater than outside diameter.\n");

				// --- Casings ---
				if (p.nCasings > 0 && p.hc[1] > 0)
				{
					// Casing checks run only while the previous casing exists with a positive
					// first depth, and they stop after the third casing.
					if (p.hw < p.hc[1])
						sb.Append("Casing 1 depth is greater than well depth.\n");
					if (p.rw4 > p.rc[1])
						sb.Append("Casing 1 diameter is less than internal diameter of the well.\n");
					if (p.nCasings > 1 && p.hc[2] > 0)
					{
						if (p.hw < p.hc[2])
							sb.Append("Casing 2 depth is greater than well depth.\n");
						if (p.hc[2] < p.hc[1])
							sb.Append("Casing 1 depth is greater than casing 2 depth.\n");
						if (p.rc[1] < p.rc[2])
							sb.Append("Casing 2 diameter is greater than casing 1 diameter.\n");
						if (p.rw4 > p.rc[2])
							sb.Append("Casing 2 diameter is less than internal diameter of the well.\n");
						if (p.nCasings > 2 && p.hc[3] > 0)
						{
							if (p.hw < p.hc[3])
								sb.Append("Casing 3 depth is greater than well depth.\n");
							if (p.hc[3] < p.hc[2])
								sb.Append("Casing 2 depth is greater than casing 3 depth.\n");
							if (p.rc[2] < p.rc[3])
								sb.Append("Casing 3 diameter is greater than casing 2 diameter.\n");
							if (p.rw4 > p.rc[3])
								sb.Append("Casing 3 diameter is less than internal diameter of the well.\n");
						}
					}
				}

				// --- Formations ---
				if (p.nLayers == 0)
				{
					sb.Append("No formation layers were entered.\n");
				}
				else
				{
					// For example, depths 0, 100 and 80 fail only at layer 3. Equal neighbouring
					// depths pass because the check uses <.
					if (p.hl[1] != 0)
						sb.Append("First formation layer should always have zero depth.\n");
					for(int i = 2; i <= p.nLayers; i++)
					{
						if (p.hl[i] < p.hl[i-1])
							sb.Append("Formation layer ").Append(i).Append(" should be deeper than layer ").Append(i-1).Append(".\n");
					}
				}
			}
			catch (Exception e) {
				MessageBox.Show(e.Message, "Validation Error");
			}
			string msg = sb.ToString();
			// An exception during checks is shown but still falls through here. The outcome
			// depends only on the messages collected before it.
			if (msg.Length > 0)
			{
				string str = "Your data is not valid:\n\n" + msg + "\nDo you still want to continue?";
				if (MessageBox.Show(str, "Validation Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
					ok = true;
				else
					ok = false;
			}
			return ok;
		}

		#endregion

		#region Tool Strip
		private void toolStripButtonNew_Click(object sender, EventArgs e)
		{
			// The new name must not match any name already in the list.
			NameDialog dialog = new NameDialog();
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				if(listBoxModels.Items.Contains(dialog.Filename))
				{
					MessageBox.Show("File name already exists!", "Error");
				}
				else
				{
					// Save current file
					populateScreenToData();
					// The current project is captured and saved under its old name first.
					saveDataFile();

					// Save new file with new name
					filename = dialog.Filename;
					// Writes the current p under the new name, so a new project starts as a copy
					// of the one that was open.
					saveDataFile();

					// Add to list and view new file
					listBoxModels.Items.Add(dialog.Filename);
					// Selecting it raises the selection handler, which saves once more and then
					// loads the new file into the screen.
					listBoxModels.SelectedItem = dialog.Filename;
				}
			}
		}
		private void toolStripButtonRename_Click(object sender, EventArgs e)
		{
			if (filename != null && listBoxModels.SelectedItem != null)
			{
				// Rename needs both a current file and a list selection. The new name is rejected
				// if it already exists in the list.
				string oldName = filename;
				NameDialog dialog = new NameDialog(filename);
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					if(listBoxModels.Items.Contains(dialog.Filename))
					{
						MessageBox.Show("File name already exists!", "Error");
					}
					else
					{
						string newName = dialog.Filename;
						renameDataFile(oldName, newName);
					}
				}
			}

		}

		private void toolStripButtonDelete_Click(object sender, EventArgs e)
		{
			if (filename != null && MessageBox.Show("Delete data file " + filename + ". Are you sure?",
				"Confirmation", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// Deletes the file on disk and removes it from the list. The grids keep
					// showing the old values until another project is selected.
					deleteDataFile(filename);
				}
		}

		private void toolStripButtonSignalChart_Click(object sender, EventArgs e)
		{
			if (filename == null)
			{
				MessageBox.Show("Please select a data file first", "Chart Error");
				return;
			}
			// The chart file name is derived from the full data file path for the requested chart
			// type.
			ChartForm.ShowSignalChart(ChartFileName.FromDataFileName(getDataFilePath(filename), ChartFileName.ChartType.SIGNAL_CHART));
		}

		// Help
		private void toolStripButtonAdvice_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		private void toolStripButtonCurrDistChart_Click(object sender, EventArgs e)
		{
			if (filename == null)
			{
				MessageBox.Show("Please select a data file first", "Chart Error");
				return;
			}
			ChartForm.ShowCurrentDistributionChart(ChartFileName.FromDataFileName(getDataFilePath(filename), ChartFileName.ChartType.CURRENT_DISTRIBUTION_CHART));
		}

		private void toolStripButtonEMField_Click(object sender, EventArgs e)
		{
			if (filename == null)
			{
				MessageBox.Show("Please select a data file first", "Chart Error");
				return;
			}
			// The field file is expected beside the data file with the .fld extension, for example
			// "well1.dat" becomes "well1.fld".
			EMFieldForm form = new EMFieldForm(Path.ChangeExtension(getDataFilePath(filename), ".fld"));
			form.ShowDialog();
		}


		#endregion
	}
}
