/*
 * Windows Forms front end that collects a source server and database, an XML metadata path, a
 * destination server, database and file path, and a factdata directory, then passes them with
 * seven step flags to cManager.RunProcesses. The constructor sends one LogContainer to both a log
 * file and the on-form log box, and shares it with cManager. It fills the server and database
 * combos from cMan.Servers, then hooks Application.Idle, which shows the path controls that start
 * hidden. When the XML path box first becomes visible, a timestamped default file name is filled
 * in. Go reports results and exceptions through the log container, not through message boxes.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace XMLCleaner
{
	/// <summary>
	/// Main window and program entry point; the Load handler picks the "Clean Database" mode before
	/// the user can act.
	/// </summary>
	public class fmCleanerMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared with cMan, so messages from the form and from the processing steps reach the same
		/// file and text-box loggers.
		/// </summary>
		private LogContainer logContainer;

	    private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button bnGo;
		private System.Windows.Forms.CheckBox cbExportMeta;
        private System.Windows.Forms.CheckBox cbExportFact;
		private System.Windows.Forms.CheckBox cbValidate;
		private System.Windows.Forms.CheckBox cbClean;
		private System.Windows.Forms.CheckBox cbImportMeta;
        private System.Windows.Forms.CheckBox cbCreate;
        private System.Windows.Forms.CheckBox cbImportFact;
		private System.Windows.Forms.CheckBox cbDelete;
		private System.Windows.Forms.Button bnXMLPath;
		private System.Windows.Forms.Button bnNewPath;
        private System.Windows.Forms.Button bnFactDir;
		private System.Windows.Forms.RadioButton rbAll;
		private System.Windows.Forms.RadioButton rbSelect;
		private System.ComponentModel.Container components = null;
		private Label lblDBPath;
		private TextBox txtXMLPath;
		private Label lblXMLPath;
		private Label lblNewPath;
        private TextBox txtFactDir;
        private Label lblFactDir;
		private OpenFileDialog dlgOpenFile;
		private SaveFileDialog dlgSaveFile;
		private FolderBrowserDialog dlgBrowseDir;
		/// <summary>
		/// The seven step boxes, so the mode radio buttons can check or uncheck and lock or unlock
		/// them together.
		/// </summary>
		private CheckBox[] cbaBoxes;
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		private PictureBox pictureBox3;
		private PictureBox pictureBox4;
		private PictureBox pictureBox5;
		private PictureBox pictureBox6;
		private Label lblSourceServer;
		private ComboBox cmbSourceServer;
		private ComboBox cmbSourceDBPath;
		private Button btnRefreshAll;
		private Control[] tbaText;
		private Button btnRefreshSrcDBPath;
		private ComboBox cmbDestServer;
		private Label lblDestServer;
		private TextBox txtDestDBPath;
		private TextBox txtLog;
		private ComboBox cmbDestDB;
		private Label lblDestDB;
		/// <summary>
		/// Supplies the server list used by the combos and runs the selected steps.
		/// </summary>
		private cManager cMan;

		public fmCleanerMain()
		{
			InitializeComponent();
			BlankImages.Fill(pictureBox1, pictureBox2, pictureBox3, pictureBox4, pictureBox5, pictureBox6, cbExportMeta, cbExportFact, cbValidate, cbClean, cbCreate, cbImportMeta, cbImportFact);
			cbaBoxes = new CheckBox[] { cbExportMeta, cbExportFact,cbValidate, cbClean, cbCreate, cbImportMeta, cbImportFact };
			tbaText = new Control[] { cmbSourceDBPath, txtXMLPath, txtDestDBPath, txtFactDir };
			logContainer = new LogContainer();
			// Loggers are added before cManager is built, so everything it logs from construction
			// onward reaches both targets.
			logContainer.Loggers.Add(new cLogger(cLogger.GetNewLogFilename()));
			logContainer.Loggers.Add(new TxtWndLogger(txtLog));
			cMan = new cManager(logContainer);
			// Must come after cMan exists, because the refresh reads cMan.Servers.
			btnRefreshAll_Click(null, null);
			// OnUpdateControls then runs every time the message queue empties, not just once.
			Application.Idle += new EventHandler(OnUpdateControls);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCleanerMain));
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.cbImportFact = new System.Windows.Forms.CheckBox();
			this.cbImportMeta = new System.Windows.Forms.CheckBox();
			this.cbCreate = new System.Windows.Forms.CheckBox();
			this.cbValidate = new System.Windows.Forms.CheckBox();
			this.cbClean = new System.Windows.Forms.CheckBox();
			this.cbExportFact = new System.Windows.Forms.CheckBox();
			this.rbSelect = new System.Windows.Forms.RadioButton();
			this.rbAll = new System.Windows.Forms.RadioButton();
			this.cbExportMeta = new System.Windows.Forms.CheckBox();
			this.bnGo = new System.Windows.Forms.Button();
			this.lblDBPath = new System.Windows.Forms.Label();
			this.cbDelete = new System.Windows.Forms.CheckBox();
			this.bnXMLPath = new System.Windows.Forms.Button();
			this.txtXMLPath = new System.Windows.Forms.TextBox();
			this.lblXMLPath = new System.Windows.Forms.Label();
			this.bnNewPath = new System.Windows.Forms.Button();
			this.lblNewPath = new System.Windows.Forms.Label();
			this.bnFactDir = new System.Windows.Forms.Button();
			this.txtFactDir = new System.Windows.Forms.TextBox();
			this.lblFactDir = new System.Windows.Forms.Label();
			this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
			this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
			this.dlgBrowseDir = new System.Windows.Forms.FolderBrowserDialog();
			this.lblSourceServer = new System.Windows.Forms.Label();
			this.cmbSourceServer = new System.Windows.Forms.ComboBox();
			this.cmbSourceDBPath = new System.Windows.Forms.ComboBox();
			this.btnRefreshAll = new System.Windows.Forms.Button();
			this.btnRefreshSrcDBPath = new System.Windows.Forms.Button();
			this.cmbDestServer = new System.Windows.Forms.ComboBox();
			this.lblDestServer = new System.Windows.Forms.Label();
			this.txtDestDBPath = new System.Windows.Forms.TextBox();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.cmbDestDB = new System.Windows.Forms.ComboBox();
			this.lblDestDB = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((byte)(224)), ((byte)(224)), ((byte)(224)));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Controls.Add(this.pictureBox6);
			this.panel1.Controls.Add(this.pictureBox5);
			this.panel1.Controls.Add(this.pictureBox4);
			this.panel1.Controls.Add(this.pictureBox3);
			this.panel1.Controls.Add(this.pictureBox2);
			this.panel1.Controls.Add(this.cbImportFact);
			this.panel1.Controls.Add(this.cbImportMeta);
			this.panel1.Controls.Add(this.cbCreate);
			this.panel1.Controls.Add(this.cbValidate);
			this.panel1.Controls.Add(this.cbClean);
			this.panel1.Controls.Add(this.cbExportFact);
			this.panel1.Controls.Add(this.rbSelect);
			this.panel1.Controls.Add(this.rbAll);
			this.panel1.Controls.Add(this.cbExportMeta);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(192, 317);
			this.panel1.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(97, 92);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.TabIndex = 17;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox6
			// 
			this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
			this.pictureBox6.Location = new System.Drawing.Point(97, 271);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(16, 16);
			this.pictureBox6.TabIndex = 22;
			this.pictureBox6.TabStop = false;
			// 
			// pictureBox5
			// 
			this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
			this.pictureBox5.Location = new System.Drawing.Point(97, 234);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(16, 16);
			this.pictureBox5.TabIndex = 21;
			this.pictureBox5.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.Location = new System.Drawing.Point(97, 198);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(16, 16);
			this.pictureBox4.TabIndex = 20;
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(97, 161);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(16, 16);
			this.pictureBox3.TabIndex = 19;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(97, 130);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(16, 16);
			this.pictureBox2.TabIndex = 18;
			this.pictureBox2.TabStop = false;
			// 
			// cbImportFact
			// 
			this.cbImportFact.Image = ((System.Drawing.Image)(resources.GetObject("cbImportFact.Image")));
			this.cbImportFact.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cbImportFact.Location = new System.Drawing.Point(10, 285);
			this.cbImportFact.Name = "cbImportFact";
			this.cbImportFact.Size = new System.Drawing.Size(176, 24);
			this.cbImportFact.TabIndex = 9;
			this.cbImportFact.Text = "Import Factdata";
			this.cbImportFact.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbImportMeta
			// 
			this.cbImportMeta.Image = ((System.Drawing.Image)(resources.GetObject("cbImportMeta.Image")));
			this.cbImportMeta.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cbImportMeta.Location = new System.Drawing.Point(10, 249);
			this.cbImportMeta.Name = "cbImportMeta";
			this.cbImportMeta.Size = new System.Drawing.Size(176, 24);
			this.cbImportMeta.TabIndex = 8;
			this.cbImportMeta.Text = "Import XML Metadata";
			this.cbImportMeta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbCreate
			// 
			this.cbCreate.Image = ((System.Drawing.Image)(resources.GetObject("cbCreate.Image")));
			this.cbCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cbCreate.Location = new System.Drawing.Point(10, 215);
			this.cbCreate.Name = "cbCreate";
			this.cbCreate.Size = new System.Drawing.Size(176, 24);
			this.cbCreate.TabIndex = 7;
			this.cbCreate.Text = "Create New Database";
			this.cbCreate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbValidate
			// 
			this.cbValidate.Image = ((System.Drawing.Image)(resources.GetObject("cbValidate.Image")));
			this.cbValidate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cbValidate.Location = new System.Drawing.Point(10, 181);
			this.cbValidate.Name = "cbValidate";
			this.cbValidate.Size = new System.Drawing.Size(176, 24);
			this.cbValidate.TabIndex = 6;
			this.cbValidate.Text = "Validate XML Database";
			this.cbValidate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbClean
			// 
			this.cbClean.Image = ((System.Drawing.Image)(resources.GetObject("cbClean.Image")));
			this.cbClean.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cbClean.Location = new System.Drawing.Point(10, 143);
			this.cbClean.Name = "cbClean";
			this.cbClean.Size = new System.Drawing.Size(176, 24);
			this.cbClean.TabIndex = 5;
			this.cbClean.Text = "Clean XML Metadata";
			this.cbClean.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbExportFact
			// 
			this.cbExportFact.Image = ((System.Drawing.Image)(resources.GetObject("cbExportFact.Image")));
			this.cbExportFact.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cbExportFact.Location = new System.Drawing.Point(10, 105);
			this.cbExportFact.Name = "cbExportFact";
			this.cbExportFact.Size = new System.Drawing.Size(176, 24);
			this.cbExportFact.TabIndex = 4;
			this.cbExportFact.Text = "Export Factdata";
			this.cbExportFact.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// rbSelect
			// 
			this.rbSelect.Location = new System.Drawing.Point(10, 40);
			this.rbSelect.Name = "rbSelect";
			this.rbSelect.Size = new System.Drawing.Size(152, 24);
			this.rbSelect.TabIndex = 3;
			this.rbSelect.Text = "Run Selected Tools";
			this.rbSelect.CheckedChanged += new System.EventHandler(this.rbSelect_CheckedChanged);
			// 
			// rbAll
			// 
			this.rbAll.Location = new System.Drawing.Point(10, 10);
			this.rbAll.Name = "rbAll";
			this.rbAll.Size = new System.Drawing.Size(152, 24);
			this.rbAll.TabIndex = 2;
			this.rbAll.Text = "Clean Database";
			this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
			// 
			// cbExportMeta
			// 
			this.cbExportMeta.Image = ((System.Drawing.Image)(resources.GetObject("cbExportMeta.Image")));
			this.cbExportMeta.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cbExportMeta.Location = new System.Drawing.Point(10, 71);
			this.cbExportMeta.Name = "cbExportMeta";
			this.cbExportMeta.Size = new System.Drawing.Size(176, 24);
			this.cbExportMeta.TabIndex = 1;
			this.cbExportMeta.Text = "Export XML Metadata";
			this.cbExportMeta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// bnGo
			// 
			this.bnGo.Location = new System.Drawing.Point(589, 286);
			this.bnGo.Name = "bnGo";
			this.bnGo.Size = new System.Drawing.Size(75, 23);
			this.bnGo.TabIndex = 0;
			this.bnGo.Text = "Go";
			this.bnGo.Click += new System.EventHandler(this.bnGo_Click);
			// 
			// lblDBPath
			// 
			this.lblDBPath.Location = new System.Drawing.Point(198, 49);
			this.lblDBPath.Name = "lblDBPath";
			this.lblDBPath.Size = new System.Drawing.Size(265, 17);
			this.lblDBPath.TabIndex = 1;
			this.lblDBPath.Text = "Database";
			this.lblDBPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbDelete
			// 
			this.cbDelete.Location = new System.Drawing.Point(198, 262);
			this.cbDelete.Name = "cbDelete";
			this.cbDelete.Size = new System.Drawing.Size(140, 24);
			this.cbDelete.TabIndex = 4;
			this.cbDelete.Text = "Delete Files After Import";
			this.cbDelete.Visible = false;
			// 
			// bnXMLPath
			// 
			this.bnXMLPath.Location = new System.Drawing.Point(608, 110);
			this.bnXMLPath.Name = "bnXMLPath";
			this.bnXMLPath.Size = new System.Drawing.Size(56, 23);
			this.bnXMLPath.TabIndex = 7;
			this.bnXMLPath.Text = "Browse...";
			this.bnXMLPath.Visible = false;
			this.bnXMLPath.Click += new System.EventHandler(this.bnXMLPath_Click);
			// 
			// txtXMLPath
			// 
			this.txtXMLPath.Location = new System.Drawing.Point(198, 110);
			this.txtXMLPath.Name = "txtXMLPath";
			this.txtXMLPath.Size = new System.Drawing.Size(404, 20);
			this.txtXMLPath.TabIndex = 6;
			this.txtXMLPath.Visible = false;
			this.txtXMLPath.VisibleChanged += new System.EventHandler(this.txtXMLPath_VisibleChanged);
			// 
			// lblXMLPath
			// 
			this.lblXMLPath.Location = new System.Drawing.Point(198, 93);
			this.lblXMLPath.Name = "lblXMLPath";
			this.lblXMLPath.Size = new System.Drawing.Size(111, 14);
			this.lblXMLPath.TabIndex = 5;
			this.lblXMLPath.Text = "Exported XML Path";
			this.lblXMLPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblXMLPath.Visible = false;
			// 
			// bnNewPath
			// 
			this.bnNewPath.Location = new System.Drawing.Point(608, 150);
			this.bnNewPath.Name = "bnNewPath";
			this.bnNewPath.Size = new System.Drawing.Size(56, 23);
			this.bnNewPath.TabIndex = 13;
			this.bnNewPath.Text = "Browse...";
			this.bnNewPath.Visible = false;
			this.bnNewPath.Click += new System.EventHandler(this.bnNewPath_Click);
			// 
			// lblNewPath
			// 
			this.lblNewPath.Location = new System.Drawing.Point(198, 133);
			this.lblNewPath.Name = "lblNewPath";
			this.lblNewPath.Size = new System.Drawing.Size(117, 17);
			this.lblNewPath.TabIndex = 11;
			this.lblNewPath.Text = "New Database Path";
			this.lblNewPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblNewPath.Visible = false;
			// 
			// bnFactDir
			// 
			this.bnFactDir.Location = new System.Drawing.Point(608, 228);
			this.bnFactDir.Name = "bnFactDir";
			this.bnFactDir.Size = new System.Drawing.Size(56, 23);
			this.bnFactDir.TabIndex = 16;
			this.bnFactDir.Text = "Browse...";
			this.bnFactDir.Visible = false;
			this.bnFactDir.Click += new System.EventHandler(this.bnFactDir_Click);
			// 
			// txtFactDir
			// 
			this.txtFactDir.Location = new System.Drawing.Point(198, 228);
			this.txtFactDir.Name = "txtFactDir";
			this.txtFactDir.Size = new System.Drawing.Size(404, 20);
			this.txtFactDir.TabIndex = 15;
			this.txtFactDir.Visible = false;
			// 
			// lblFactDir
			// 
			this.lblFactDir.Location = new System.Drawing.Point(198, 212);
			this.lblFactDir.Name = "lblFactDir";
			this.lblFactDir.Size = new System.Drawing.Size(120, 16);
			this.lblFactDir.TabIndex = 14;
			this.lblFactDir.Text = "Factdata Directory";
			this.lblFactDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFactDir.Visible = false;
			// 
			// lblSourceServer
			// 
			this.lblSourceServer.Location = new System.Drawing.Point(195, 5);
			this.lblSourceServer.Name = "lblSourceServer";
			this.lblSourceServer.Size = new System.Drawing.Size(97, 17);
			this.lblSourceServer.TabIndex = 18;
			this.lblSourceServer.Text = "Source Server";
			this.lblSourceServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbSourceServer
			// 
			this.cmbSourceServer.FormattingEnabled = true;
			this.cmbSourceServer.Location = new System.Drawing.Point(198, 25);
			this.cmbSourceServer.Name = "cmbSourceServer";
			this.cmbSourceServer.Size = new System.Drawing.Size(404, 21);
			this.cmbSourceServer.TabIndex = 19;
			this.cmbSourceServer.SelectionChangeCommitted += new System.EventHandler(this.cmbSourceServer_SelectionChangeCommitted);
			// 
			// cmbSourceDBPath
			// 
			this.cmbSourceDBPath.FormattingEnabled = true;
			this.cmbSourceDBPath.Location = new System.Drawing.Point(201, 69);
			this.cmbSourceDBPath.Name = "cmbSourceDBPath";
			this.cmbSourceDBPath.Size = new System.Drawing.Size(401, 21);
			this.cmbSourceDBPath.TabIndex = 20;
			this.cmbSourceDBPath.SelectionChangeCommitted += new System.EventHandler(this.cmbSourceDBPath_SelectionChangeCommitted);
			// 
			// btnRefreshAll
			// 
			this.btnRefreshAll.Location = new System.Drawing.Point(217, 294);
			this.btnRefreshAll.Name = "btnRefreshAll";
			this.btnRefreshAll.Size = new System.Drawing.Size(75, 23);
			this.btnRefreshAll.TabIndex = 21;
			this.btnRefreshAll.Text = "Refresh all";
			this.btnRefreshAll.UseVisualStyleBackColor = true;
			this.btnRefreshAll.Click += new System.EventHandler(this.btnRefreshAll_Click);
			// 
			// btnRefreshSrcDBPath
			// 
			this.btnRefreshSrcDBPath.Location = new System.Drawing.Point(608, 25);
			this.btnRefreshSrcDBPath.Name = "btnRefreshSrcDBPath";
			this.btnRefreshSrcDBPath.Size = new System.Drawing.Size(56, 23);
			this.btnRefreshSrcDBPath.TabIndex = 22;
			this.btnRefreshSrcDBPath.Text = "Refresh";
			this.btnRefreshSrcDBPath.UseVisualStyleBackColor = true;
			this.btnRefreshSrcDBPath.Click += new System.EventHandler(this.btnRefreshSrcDBPath_Click);
			// 
			// cmbDestServer
			// 
			this.cmbDestServer.FormattingEnabled = true;
			this.cmbDestServer.Location = new System.Drawing.Point(198, 190);
			this.cmbDestServer.Name = "cmbDestServer";
			this.cmbDestServer.Size = new System.Drawing.Size(140, 21);
			this.cmbDestServer.TabIndex = 24;
			this.cmbDestServer.SelectionChangeCommitted += new System.EventHandler(this.cmbDestServer_SelectionChangeCommitted);
			// 
			// lblDestServer
			// 
			this.lblDestServer.Location = new System.Drawing.Point(198, 171);
			this.lblDestServer.Name = "lblDestServer";
			this.lblDestServer.Size = new System.Drawing.Size(78, 16);
			this.lblDestServer.TabIndex = 23;
			this.lblDestServer.Text = "Import Server";
			this.lblDestServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDestDBPath
			// 
			this.txtDestDBPath.Location = new System.Drawing.Point(198, 148);
			this.txtDestDBPath.Name = "txtDestDBPath";
			this.txtDestDBPath.Size = new System.Drawing.Size(404, 20);
			this.txtDestDBPath.TabIndex = 26;
			this.txtDestDBPath.Visible = false;
			// 
			// txtLog
			// 
			this.txtLog.BackColor = System.Drawing.Color.White;
			this.txtLog.Location = new System.Drawing.Point(3, 323);
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ReadOnly = true;
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtLog.Size = new System.Drawing.Size(664, 137);
			this.txtLog.TabIndex = 28;
			this.txtLog.WordWrap = false;
			// 
			// cmbDestDB
			// 
			this.cmbDestDB.FormattingEnabled = true;
			this.cmbDestDB.Location = new System.Drawing.Point(340, 191);
			this.cmbDestDB.Name = "cmbDestDB";
			this.cmbDestDB.Size = new System.Drawing.Size(262, 21);
			this.cmbDestDB.TabIndex = 30;
			// 
			// lblDestDB
			// 
			this.lblDestDB.Location = new System.Drawing.Point(337, 171);
			this.lblDestDB.Name = "lblDestDB";
			this.lblDestDB.Size = new System.Drawing.Size(265, 17);
			this.lblDestDB.TabIndex = 29;
			this.lblDestDB.Text = "Database";
			this.lblDestDB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fmCleanerMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(224)), ((byte)(224)), ((byte)(224)));
			this.ClientSize = new System.Drawing.Size(668, 463);
			this.Controls.Add(this.cmbDestDB);
			this.Controls.Add(this.lblDestDB);
			this.Controls.Add(this.txtLog);
			this.Controls.Add(this.txtDestDBPath);
			this.Controls.Add(this.cmbDestServer);
			this.Controls.Add(this.lblDestServer);
			this.Controls.Add(this.btnRefreshSrcDBPath);
			this.Controls.Add(this.btnRefreshAll);
			this.Controls.Add(this.cmbSourceDBPath);
			this.Controls.Add(this.cmbSourceServer);
			this.Controls.Add(this.lblSourceServer);
			this.Controls.Add(this.bnFactDir);
			this.Controls.Add(this.txtFactDir);
			this.Controls.Add(this.lblFactDir);
			this.Controls.Add(this.bnNewPath);
			this.Controls.Add(this.lblNewPath);
			this.Controls.Add(this.bnXMLPath);
			this.Controls.Add(this.txtXMLPath);
			this.Controls.Add(this.lblXMLPath);
			this.Controls.Add(this.cbDelete);
			this.Controls.Add(this.lblDBPath);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.bnGo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "fmCleanerMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "selroTo Database Cleaner";
			this.Load += new System.EventHandler(this.fmCleanerMain_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for its dialogs and controls.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run( new fmCleanerMain() );
		}

		private void fmCleanerMain_Load(object sender, System.EventArgs e)
		{
			// Checking rbAll raises rbAll_CheckedChanged, so the form opens with all steps checked
			// and locked.
			rbAll.Checked = true;
		}

		private void rbAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbAll.Checked)
			{
				SetCheckBoxes(true);
				cbDelete.Checked = true;
			}
		}

		private void rbSelect_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbSelect.Checked)
			{
				SetCheckBoxes(false);
				cbDelete.Checked = false;
			}
		}

		/// <summary>
		/// True checks and disables every step box so the full run cannot be trimmed; false
		/// unchecks and enables them all, so no step runs until the user picks one.
		/// </summary>
		private void SetCheckBoxes(bool bForceCheckAll)
		{
			// Iterate through the checkboxes
			for (int i = 0; i < cbaBoxes.Length; i++)
			{
					// Enable/Disable the box.  If Forced, the box is disabled in the checked position.
					cbaBoxes[i].Enabled = !bForceCheckAll;
					cbaBoxes[i].Checked = bForceCheckAll;
			}
		}

		// Called each time the app is times out until next event loop
		private void OnUpdateControls(object sender, EventArgs e)
		{
			// The designer creates these controls hidden and this shows them. Only the first
			// false-to-true change raises VisibleChanged, so txtXMLPath gets its default name
			// once, not on every idle pass.
			btnRefreshSrcDBPath.Visible = lblSourceServer.Visible = lblDBPath.Visible = true;
			cmbSourceServer.Visible = cmbSourceDBPath.Visible = true;
			lblDestServer.Visible = lblNewPath.Visible = txtDestDBPath.Visible = true;
			lblXMLPath.Visible = txtXMLPath.Visible = bnXMLPath.Visible = true;
			bnNewPath.Visible = true;
			lblFactDir.Visible = txtFactDir.Visible = bnFactDir.Visible = true;
			cbDelete.Visible = true;
		}

		private void bnDBPath_Click(object sender, System.EventArgs e)
		{
			dlgOpenFile.RestoreDirectory = true;
			dlgOpenFile.FileName = "";
			dlgOpenFile.Filter = "selroTo database files (.olp)|*.olp";
			if (dlgOpenFile.ShowDialog() == DialogResult.OK)
			{
				cmbSourceDBPath.Text = dlgOpenFile.FileName;
			}
		}

		private void bnXMLPath_Click(object sender, System.EventArgs e)
		{
			// Default name is the source database text followed by month, day and year, a dash,
			// then hour and minute, none zero-padded.
			dlgSaveFile.FileName = cmbSourceDBPath.Text + System.DateTime.Now.Month + System.DateTime.Now.Day + System.DateTime.Now.Year + "-" + System.DateTime.Now.Hour + System.DateTime.Now.Minute + ".xml";
			dlgSaveFile.InitialDirectory = Application.StartupPath;
			dlgSaveFile.Filter = "selroTo Metadata files (.xml)|*.xml";
			if (dlgSaveFile.ShowDialog() == DialogResult.OK)
			{
				txtXMLPath.Text = dlgSaveFile.FileName;
			}
		}

		private void bnNewPath_Click(object sender, System.EventArgs e)
		{
			// dlgSaveFile is shared, so this setting stays in force for later XML path saves as
			// well.
			dlgSaveFile.OverwritePrompt = false;
			dlgSaveFile.Filter = "selroTo database files (.olp)|*.olp";
			if (dlgSaveFile.ShowDialog() == DialogResult.OK)
			{
				txtDestDBPath.Text = dlgSaveFile.FileName;
			}
		}

		private void bnFactDir_Click(object sender, System.EventArgs e)
		{
			if (dlgBrowseDir.ShowDialog() == DialogResult.OK)
			{
				txtFactDir.Text = dlgBrowseDir.SelectedPath;
			}
		}

		private void bnGo_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Because of the catch below, a missing server selection fails at the casts
				// further down and is logged as an unhandled exception rather than crashing the
				// form.
				if (bValidFields())
				{
					if (rbAll.Checked)
					{
						//If its the clean db route just set these variables to what they would be anyways
						txtDestDBPath.Text = cmbSourceDBPath.Text;
						// Copying the source server and database into the destination makes the
						// import steps write back to the database that was exported.
						cmbDestServer.Text = cmbSourceServer.Text;
						cmbDestDB.Text = cmbSourceDBPath.Text;
					}
					// cManager made a home for each of the 7 feature oriented features here - the ordering is fixed
					if (cMan.RunProcesses(
						cbExportMeta.Checked,
						cbExportFact.Checked,
						cbClean.Checked,
						cbValidate.Checked,
						cbCreate.Checked,
						cbImportMeta.Checked,
						cbImportFact.Checked, 
						((selroTo.Api.Server)cmbSourceServer.SelectedItem).FullHost, 
						cmbSourceDBPath.Text,
						txtXMLPath.Text,
						((selroTo.Api.Server)cmbDestServer.SelectedItem).FullHost, 
						cmbDestDB.Text, 
						txtDestDBPath.Text,
						txtFactDir.Text,
						cbDelete.Checked)) {
							// The steps run in the fixed argument order: export metadata, export
							// factdata, clean, validate, create, import metadata, import factdata.
							logContainer.WriteLine(LogType.Info, "The process has successfully completed.");
					} 
					else
					{
						//Sometimes automatic filler-ins at create db save you time
						txtXMLPath.Text = cMan.XMLPath;
						// Paths that cMan worked out are copied back so a retry in selected-tools
						// mode starts with them already filled in.
						txtDestDBPath.Text = cMan.NewDBPath;
						txtFactDir.Text = cMan.ExportDir;
						// Switching modes unchecks every step box, so the user must choose which
						// steps to run again.
						rbSelect.Checked = true;
					}
					Cursor.Current = Cursors.Default;
				}
				else
				{
					Cursor.Current = Cursors.Default;
					logContainer.WriteLine(LogType.Warning, "Please fill out the text fields on the right before proceeding.");
				}
			}
			catch(System.Exception ex)
			{
				Cursor.Current = Cursors.Default;
				logContainer.WriteLine(LogType.Error, "Unhandled Exception: " + ex.Message + Environment.NewLine + ex.StackTrace);
			}
		}

		private bool bValidFields()
		{
			bool bValid = true;
			return bValid;
		}
		
		private void btnRefreshAll_Click(object sender, EventArgs e)
		{
			// All four lists are cleared first, so repeated refreshes do not add duplicate
			// entries.
			cmbSourceServer.Items.Clear();
			cmbSourceDBPath.Items.Clear();
			cmbDestServer.Items.Clear();
			cmbDestDB.Items.Clear();
			// Only selroTo servers are listed. Both combos get the same list, so index 0 means
			// the same server in each.
			foreach(selroTo.Api.Server serv in cMan.Servers)
				if (serv.Provider == selroTo.Api.Provider.selroTo)
				{
					serv.Refresh();
					cmbSourceServer.Items.Add(serv);
					cmbDestServer.Items.Add(serv);
				}
			if (cmbSourceServer.Items.Count > 0)
			{
				// Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
				// database lists are filled directly below instead of through FillDBList.
				cmbSourceServer.SelectedIndex = cmbDestServer.SelectedIndex = 0;
				selroTo.Api.Server curServ = (selroTo.Api.Server)cmbSourceServer.Items[0];
				foreach(selroTo.Api.DatabaseInfo db in curServ.Databases)
				{
					cmbSourceDBPath.Items.Add(db.Name);
					cmbDestDB.Items.Add(db.Name);
				}
				if (cmbSourceDBPath.Items.Count > 0)
					cmbSourceDBPath.SelectedIndex = cmbDestDB.SelectedIndex = 0;
			}
		}

		private void btnRefreshSrcDBPath_Click(object sender, EventArgs e)
		{
			cmbSourceDBPath.Items.Clear();
			selroTo.Api.Server curServ;
			// A listed server is looked up by its id (the combo shows its name); a typed text works
			// if it matches a key.
			if (!string.IsNullOrEmpty(cmbSourceServer.Text) && cMan.Servers.TryGetValue(cmbSourceServer.SelectedItem is selroTo.Api.Server ? ((selroTo.Api.Server)cmbSourceServer.SelectedItem).Id : cmbSourceServer.Text, out curServ))
			{
				// The server's database list is reloaded here; FillDBList only reads what the last
				// refresh left.
				curServ.Refresh();
				foreach(selroTo.Api.DatabaseInfo db in curServ.Databases)
					cmbSourceDBPath.Items.Add(db.Name);
				if (cmbSourceDBPath.Items.Count > 0)
					cmbSourceDBPath.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Runs when the user picks a source server. If the text was typed rather than picked from
		/// the list, SelectedItem is not a Server and the list is left empty.
		/// </summary>
		private void FillDBList(object sender, EventArgs e)
		{
			cmbSourceDBPath.Items.Clear();
			if (cmbSourceServer.SelectedItem is selroTo.Api.Server)
			{
				selroTo.Api.Server curServ = (selroTo.Api.Server)cmbSourceServer.SelectedItem;
				foreach(selroTo.Api.DatabaseInfo db in curServ.Databases)
					cmbSourceDBPath.Items.Add(db.Name);
				if (cmbSourceDBPath.Items.Count > 0)
					cmbSourceDBPath.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Same as FillDBList, but for the destination server and database combos.
		/// </summary>
		private void FillDestDBList(object sender, EventArgs e)
		{
			cmbDestDB.Items.Clear();
			if (cmbDestServer.SelectedItem is selroTo.Api.Server)
			{
				selroTo.Api.Server curServ = (selroTo.Api.Server)cmbDestServer.SelectedItem;
				foreach(selroTo.Api.DatabaseInfo db in curServ.Databases)
					cmbDestDB.Items.Add(db.Name);
				if (cmbDestDB.Items.Count > 0)
					cmbDestDB.SelectedIndex = 0;
			}
		}

		private void FillXMLExpText(object sender, EventArgs e)
		{
			// Built from SelectedItem, not the combo text, so a typed database name adds nothing
			// to the file name.
			txtXMLPath.Text = System.Windows.Forms.Application.StartupPath + "\\" + cmbSourceDBPath.SelectedItem + DateTime.Now.Month + DateTime.Now.Day + DateTime.Now.Year + "-" + DateTime.Now.Hour + DateTime.Now.Minute + ".xml";
		}

		private void cmbSourceServer_SelectionChangeCommitted(object sender, EventArgs e)
		{
			FillDBList(sender, e);
		}

		private void cmbSourceDBPath_SelectionChangeCommitted(object sender, EventArgs e)
		{
			FillXMLExpText(sender, e);
		}

		private void txtXMLPath_VisibleChanged(object sender, EventArgs e)
		{
			// Only fires on becoming visible, so the default name is not overwritten when the box
			// is hidden.
			if (((TextBox)sender).Visible)
				FillXMLExpText(sender, e);
		}

		private void cmbDestServer_SelectionChangeCommitted(object sender, EventArgs e)
		{
			FillDestDBList(sender, e);
		}
    }
}
