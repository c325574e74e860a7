using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ChartDirector;
using WebResponse;

namespace PingApps
{
    public partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        // Poll intervals in seconds, set from the settings panel spinners.
        private int PingPollValue;
        private int httpPoll;
        private Metrics WebsiteMetrics;
        private Thread webResponseThread;
        private DnsLookup dnsLookup;
        private Thread DnslookupThread;
        private tracedetails traceDetails;
        private Thread traceThread;
        private System.Timers.Timer graphTimer;
        private DateTime[] date;
        private double[] response_values;
        private double[] tcpConnection_values;
        private double[] redirection_values;
        // Per host of the ping tree: the x values ("labels") and round-trip times ("hostdata") charted.
        private System.Collections.Hashtable pingGraphLabels = new System.Collections.Hashtable();
        private System.Collections.Hashtable pingGraphData = new System.Collections.Hashtable();
        private bool canCollapse = false;
        private bool canExpand = true;
        private bool graphPlotted = false;
        private bool isMouseDown = false;
        private bool settingsPanel = false;
        private int count;
        private int index = -1;
        private int pingCount;
        private int hostgraphCount;
        private int location_height;
        private int original_height;
        private int size_height;
        private int sampleSize;
        private int tabSelectionIndex;
        private Point curPos;
        private DateTime start_time;
        private SolidBrush selectedNodeBrush = new SolidBrush(Color.FromArgb(222, 235, 244));
        private SolidBrush nodeBackgroundBrush = new SolidBrush(Color.White);
        private string traceHostName;

        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HTCAPTION = 0x2;

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        public MainForm()
        {
            InitializeComponent();
            readValuesFromFile();
            PingPollValue = Decimal.ToInt32(numericUpDown2.Value);
            httpPoll = Decimal.ToInt32(numericUpDown3.Value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TopHeadingPanel = new System.Windows.Forms.Panel();
            this.headingLabel = new System.Windows.Forms.Label();
            this.mainsave_pbbox = new System.Windows.Forms.PictureBox();
            this.email_pbbox = new System.Windows.Forms.PictureBox();
            this.settings = new System.Windows.Forms.PictureBox();
            this.help = new System.Windows.Forms.PictureBox();
            this.minimize = new System.Windows.Forms.PictureBox();
            this.closebox = new System.Windows.Forms.PictureBox();
            this.EventTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pingHeadingLabel = new System.Windows.Forms.Label();
            this.traceDetailsLabel = new System.Windows.Forms.Label();
            this.dnsLabelImage = new System.Windows.Forms.Label();
            this.webResponseLabelImage = new System.Windows.Forms.Label();
            this.ClearAll = new System.Windows.Forms.Label();
            this.pingPanel = new System.Windows.Forms.Panel();
            this.pingHeadingTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.AddTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.AddHostTextBox = new PingApps.BorderedTextField();
            this.Addbutton = new System.Windows.Forms.PictureBox();
            this.startbtn = new PingApps.GradientLabel();
            this.viewGraphTextLabel = new System.Windows.Forms.LinkLabel();
            this.roundedBorderPanel4 = new PingApps.RoundedBorderPanel();
            this.PingTreeView = new System.Windows.Forms.TreeView();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.GraphPanel = new System.Windows.Forms.Panel();
            this.backLabel = new System.Windows.Forms.Label();
            this.saveGraph_pbbox = new System.Windows.Forms.PictureBox();
            this.graphWinchartViewer = new ChartDirector.WinChartViewer();
            this.commonTableLayoutPanel = new PingApps.CustomTableLayoutPanel();
            this.treeviewPanel = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.WebResponsePanel = new System.Windows.Forms.Panel();
            this.DnsPanel = new System.Windows.Forms.Panel();
            this.dnslookupheadingpanel = new System.Windows.Forms.Panel();
            this.DnsLabel = new System.Windows.Forms.Label();
            this.DnsHostTextBox = new PingApps.BorderedTextField();
            this.DnsRecordButton = new PingApps.GradientLabel();
            this.WebResponseHeadingPanel = new System.Windows.Forms.Panel();
            this.WebResponseHostLabel = new System.Windows.Forms.Label();
            this.TabSelectionLabel = new System.Windows.Forms.Label();
            this.dnsDetailsPanel = new System.Windows.Forms.Panel();
            this.IpAddressTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.HeadingRecordLabel = new System.Windows.Forms.Label();
            this.WebsiteMainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ResponseGraphWinChartViewer = new ChartDirector.WinChartViewer();
            this.LoadingIconPanel = new System.Windows.Forms.Panel();
            this.loadingLabel = new System.Windows.Forms.Label();
            this.TraceTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.TraceHeadingTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.traceHostLabel = new System.Windows.Forms.Label();
            this.trace_cmb = new System.Windows.Forms.ComboBox();
            this.Trace_btn = new PingApps.GradientLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tipLabel = new System.Windows.Forms.Label();
            this.feedbackLabel = new System.Windows.Forms.Label();
            this.communityLabel = new System.Windows.Forms.Label();
            this.supportLabel = new System.Windows.Forms.LinkLabel();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.logo = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pingPollLabel = new System.Windows.Forms.Label();
            this.httpPollLabel = new System.Windows.Forms.Label();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.pollButton = new PingApps.GradientLabel();
            this.pollCancel = new PingApps.GradientLabel();
            this.pollClose = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.chartupdatetimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            this.SuspendLayout();
            // 
            // TopHeadingPanel
            // 
            this.TopHeadingPanel.BackColor = System.Drawing.Color.FromArgb(27, 79, 116);
            this.TopHeadingPanel.Controls.Add(this.headingLabel);
            this.TopHeadingPanel.Controls.Add(this.mainsave_pbbox);
            this.TopHeadingPanel.Controls.Add(this.email_pbbox);
            this.TopHeadingPanel.Controls.Add(this.settings);
            this.TopHeadingPanel.Controls.Add(this.help);
            this.TopHeadingPanel.Controls.Add(this.minimize);
            this.TopHeadingPanel.Controls.Add(this.closebox);
            this.TopHeadingPanel.Location = new System.Drawing.Point(1, 1);
            this.TopHeadingPanel.Name = "TopHeadingPanel";
            this.TopHeadingPanel.Size = new System.Drawing.Size(714, 39);
            this.TopHeadingPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TopHeadingPanel_MouseDown);
            this.TopHeadingPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TopHeadingPanel_MouseMove);
            this.TopHeadingPanel.Resize += new System.EventHandler(this.TopHeadingPanel_Resize);
            // 
            // headingLabel
            // 
            this.headingLabel.AutoSize = true;
            this.headingLabel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this.headingLabel.ForeColor = System.Drawing.Color.White;
            this.headingLabel.Location = new System.Drawing.Point(10, 9);
            this.headingLabel.Name = "headingLabel";
            this.headingLabel.Text = "Ping Tool";
            this.headingLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.headingLabel_MouseDown);
            this.headingLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.headingLabel_MouseMove);
            this.headingLabel.Resize += new System.EventHandler(this.headingLabel_Resize);
            // 
            // mainsave_pbbox
            // 
            this.mainsave_pbbox.Image = global::PingApps.Properties.Resources.report_default_23x22;
            this.mainsave_pbbox.Location = new System.Drawing.Point(520, 9);
            this.mainsave_pbbox.Name = "mainsave_pbbox";
            this.mainsave_pbbox.Size = new System.Drawing.Size(23, 22);
            this.mainsave_pbbox.Click += new System.EventHandler(this.mainsave_pbbox_Click);
            this.mainsave_pbbox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainsave_pbbox_MouseDown);
            this.mainsave_pbbox.MouseHover += new System.EventHandler(this.mainsave_pbbox_MouseHover);
            this.mainsave_pbbox.MouseLeave += new System.EventHandler(this.mainsave_pbbox_MouseLeave);
            this.mainsave_pbbox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mainsave_pbbox_MouseUp);
            // 
            // email_pbbox
            // 
            this.email_pbbox.Image = global::PingApps.Properties.Resources.mail_icon_23x22;
            this.email_pbbox.Location = new System.Drawing.Point(550, 9);
            this.email_pbbox.Name = "email_pbbox";
            this.email_pbbox.Size = new System.Drawing.Size(23, 22);
            this.email_pbbox.Click += new System.EventHandler(this.email_pbclick);
            this.email_pbbox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.email_pbbox_MouseDown);
            this.email_pbbox.MouseHover += new System.EventHandler(this.email_pbbox_MouseHover);
            this.email_pbbox.MouseLeave += new System.EventHandler(this.email_pbbox_MouseLeave);
            this.email_pbbox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.email_pbbox_MouseUp);
            // 
            // settings
            // 
            this.settings.Image = global::PingApps.Properties.Resources.setting_default_23x22;
            this.settings.Location = new System.Drawing.Point(580, 9);
            this.settings.Name = "settings";
            this.settings.Size = new System.Drawing.Size(23, 22);
            this.settings.Click += new System.EventHandler(this.settings_Click);
            this.settings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.settings_MouseDown);
            this.settings.MouseHover += new System.EventHandler(this.settings_MouseHover);
            this.settings.MouseLeave += new System.EventHandler(this.settings_MouseLeave);
            this.settings.MouseUp += new System.Windows.Forms.MouseEventHandler(this.settings_MouseUp);
            // 
            // help
            // 
            this.help.Image = global::PingApps.Properties.Resources.help_default_29x29;
            this.help.Location = new System.Drawing.Point(610, 5);
            this.help.Name = "help";
            this.help.Size = new System.Drawing.Size(29, 29);
            this.help.MouseClick += new System.Windows.Forms.MouseEventHandler(this.help_mouseclick);
            this.help.MouseHover += new System.EventHandler(this.help_mouseHover);
            this.help.MouseLeave += new System.EventHandler(this.help_mouse);
            // 
            // minimize
            // 
            this.minimize.Image = global::PingApps.Properties.Resources.minimize_default_27x29;
            this.minimize.Location = new System.Drawing.Point(645, 5);
            this.minimize.Name = "minimize";
            this.minimize.Size = new System.Drawing.Size(27, 29);
            this.minimize.Click += new System.EventHandler(this.minimize_Click);
            this.minimize.MouseClick += new System.Windows.Forms.MouseEventHandler(this.minimize_MouseClick);
            this.minimize.MouseHover += new System.EventHandler(this.minimize_MouseHover);
            this.minimize.MouseLeave += new System.EventHandler(this.minimize_MouseLeave);
            // 
            // closebox
            // 
            this.closebox.Image = global::PingApps.Properties.Resources.close_default_24x22;
            this.closebox.Location = new System.Drawing.Point(680, 8);
            this.closebox.Name = "closebox";
            this.closebox.Size = new System.Drawing.Size(24, 22);
            this.closebox.Click += new System.EventHandler(this.closebox_Click);
            this.closebox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.closebox_MouseClick);
            this.closebox.MouseHover += new System.EventHandler(this.closebox_MouseHOver);
            // 
            // EventTableLayoutPanel
            // 
            this.EventTableLayoutPanel.BackColor = System.Drawing.Color.FromArgb(240, 240, 235);
            this.EventTableLayoutPanel.ColumnCount = 5;
            this.EventTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.EventTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.EventTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.EventTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.EventTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.EventTableLayoutPanel.Controls.Add(this.pingHeadingLabel, 0, 0);
            this.EventTableLayoutPanel.Controls.Add(this.traceDetailsLabel, 1, 0);
            this.EventTableLayoutPanel.Controls.Add(this.dnsLabelImage, 2, 0);
            this.EventTableLayoutPanel.Controls.Add(this.webResponseLabelImage, 3, 0);
            this.EventTableLayoutPanel.Controls.Add(this.ClearAll, 4, 0);
            this.EventTableLayoutPanel.Location = new System.Drawing.Point(1, 40);
            this.EventTableLayoutPanel.Name = "EventTableLayoutPanel";
            this.EventTableLayoutPanel.RowCount = 1;
            this.EventTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.EventTableLayoutPanel.Size = new System.Drawing.Size(714, 40);
            this.EventTableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.EventTableLayoutPanel_Paint_1);
            // 
            // pingHeadingLabel
            // 
            this.pingHeadingLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pingHeadingLabel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold);
            this.pingHeadingLabel.Image = global::PingApps.Properties.Resources.ping_tool_select_20x20;
            this.pingHeadingLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pingHeadingLabel.Name = "pingHeadingLabel";
            this.pingHeadingLabel.Text = "Ping";
            this.pingHeadingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pingHeadingLabel.Click += new System.EventHandler(this.Ping_Tool_Click);
            // 
            // traceDetailsLabel
            // 
            this.traceDetailsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.traceDetailsLabel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold);
            this.traceDetailsLabel.Image = global::PingApps.Properties.Resources.response_time_20x20;
            this.traceDetailsLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.traceDetailsLabel.Name = "traceDetailsLabel";
            this.traceDetailsLabel.Text = "Trace Route";
            this.traceDetailsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.traceDetailsLabel.Click += new System.EventHandler(this.Trace_Route_Click);
            // 
            // dnsLabelImage
            // 
            this.dnsLabelImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dnsLabelImage.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold);
            this.dnsLabelImage.Image = global::PingApps.Properties.Resources.dns_20x20;
            this.dnsLabelImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dnsLabelImage.Name = "dnsLabelImage";
            this.dnsLabelImage.Text = "DNS Lookup";
            this.dnsLabelImage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dnsLabelImage.Click += new System.EventHandler(this.Dns_Lookup_Click);
            // 
            // webResponseLabelImage
            // 
            this.webResponseLabelImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webResponseLabelImage.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold);
            this.webResponseLabelImage.Image = global::PingApps.Properties.Resources.trace_route_20x20;
            this.webResponseLabelImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.webResponseLabelImage.Name = "webResponseLabelImage";
            this.webResponseLabelImage.Text = "Web Response";
            this.webResponseLabelImage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.webResponseLabelImage.Click += new System.EventHandler(this.Web_Response_Click);
            // 
            // ClearAll
            // 
            this.ClearAll.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ClearAll.AutoSize = true;
            this.ClearAll.ForeColor = System.Drawing.Color.FromArgb(27, 79, 116);
            this.ClearAll.Name = "ClearAll";
            this.ClearAll.Text = "Clear All";
            this.ClearAll.Click += new System.EventHandler(this.ClearAll_Click);
            // 
            // pingPanel
            // 
            this.pingPanel.BackColor = System.Drawing.Color.White;
            this.pingPanel.Controls.Add(this.roundedBorderPanel4);
            this.pingPanel.Controls.Add(this.pingHeadingTableLayoutPanel);
            this.pingPanel.Location = new System.Drawing.Point(1, 80);
            this.pingPanel.Name = "pingPanel";
            this.pingPanel.Size = new System.Drawing.Size(714, 376);
            // 
            // pingHeadingTableLayoutPanel
            // 
            this.pingHeadingTableLayoutPanel.ColumnCount = 4;
            this.pingHeadingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.pingHeadingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.pingHeadingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pingHeadingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.pingHeadingTableLayoutPanel.Controls.Add(this.AddTableLayoutPanel, 0, 0);
            this.pingHeadingTableLayoutPanel.Controls.Add(this.startbtn, 1, 0);
            this.pingHeadingTableLayoutPanel.Controls.Add(this.viewGraphTextLabel, 3, 0);
            this.pingHeadingTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.pingHeadingTableLayoutPanel.Name = "pingHeadingTableLayoutPanel";
            this.pingHeadingTableLayoutPanel.RowCount = 1;
            this.pingHeadingTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pingHeadingTableLayoutPanel.Size = new System.Drawing.Size(714, 38);
            this.pingHeadingTableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.pingHeadingTableLayoutPanel_Paint);
            // 
            // AddTableLayoutPanel
            // 
            this.AddTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.AddTableLayoutPanel.ColumnCount = 2;
            this.AddTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.AddTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.AddTableLayoutPanel.Controls.Add(this.AddHostTextBox, 0, 0);
            this.AddTableLayoutPanel.Controls.Add(this.Addbutton, 1, 0);
            this.AddTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AddTableLayoutPanel.Name = "AddTableLayoutPanel";
            this.AddTableLayoutPanel.RowCount = 1;
            this.AddTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.AddTableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.AddTableLayoutPanel_Paint);
            // 
            // AddHostTextBox
            // 
            this.AddHostTextBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.AddHostTextBox.Name = "AddHostTextBox";
            // 
            // Addbutton
            // 
            this.Addbutton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Addbutton.Image = global::PingApps.Properties.Resources.add_default_21x21;
            this.Addbutton.Name = "Addbutton";
            this.Addbutton.Size = new System.Drawing.Size(21, 21);
            this.Addbutton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.AddButton_MouseClick);
            this.Addbutton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Addbutton_MouseDown);
            this.Addbutton.MouseHover += new System.EventHandler(this.Addbutton_MouseHover);
            this.Addbutton.MouseLeave += new System.EventHandler(this.Addbutton_MouseLeave);
            this.Addbutton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Addbtn_mouseup);
            // 
            // startbtn
            // 
            this.startbtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.startbtn.BottomColor = System.Drawing.Color.FromArgb(210, 210, 201);
            this.startbtn.Name = "startbtn";
            this.startbtn.Size = new System.Drawing.Size(70, 24);
            this.startbtn.Text = "Start";
            this.startbtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.startbtn.TopColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.startbtn.Click += new System.EventHandler(this.startbtn_Click);
            this.startbtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.startbtn_mouseup);
            // 
            // viewGraphTextLabel
            // 
            this.viewGraphTextLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.viewGraphTextLabel.AutoSize = true;
            this.viewGraphTextLabel.Name = "viewGraphTextLabel";
            this.viewGraphTextLabel.Text = "View Graph";
            this.viewGraphTextLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.viewGraphLabel_LinkClicked_1);
            this.viewGraphTextLabel.MouseHover += new System.EventHandler(this.viewGraphTextLabel_MouseHover);
            // 
            // roundedBorderPanel4
            // 
            this.roundedBorderPanel4.BackColor = System.Drawing.Color.White;
            this.roundedBorderPanel4.Controls.Add(this.PingTreeView);
            this.roundedBorderPanel4.Controls.Add(this.dataGridView1);
            this.roundedBorderPanel4.GradientModeEnabled = false;
            this.roundedBorderPanel4.Location = new System.Drawing.Point(0, 38);
            this.roundedBorderPanel4.Name = "roundedBorderPanel4";
            this.roundedBorderPanel4.Size = new System.Drawing.Size(714, 338);
            this.roundedBorderPanel4.Paint += new System.Windows.Forms.PaintEventHandler(this.roundpanel4_border);
            // 
            // PingTreeView
            // 
            this.PingTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PingTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.PingTreeView.ItemHeight = 25;
            this.PingTreeView.Location = new System.Drawing.Point(3, 1);
            this.PingTreeView.Name = "PingTreeView";
            this.PingTreeView.Nodes.Add(new System.Windows.Forms.TreeNode("HostName") { Tag = "root" });
            this.PingTreeView.ShowLines = false;
            this.PingTreeView.ShowNodeToolTips = true;
            this.PingTreeView.ShowPlusMinus = false;
            this.PingTreeView.ShowRootLines = false;
            this.PingTreeView.Size = new System.Drawing.Size(157, 318);
            this.PingTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.PingTreeView_BeforeCollapse);
            this.PingTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.PingTreeView_BeforeExpand);
            this.PingTreeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.PingTreeView_DrawNode);
            this.PingTreeView.DoubleClick += new System.EventHandler(this.PingTreeView_DoubleClick);
            this.PingTreeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PingTreeView_MouseClick);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeight = 25;
            this.dataGridView1.Columns.Add("hostName", "HostName");
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewImageColumn() { Name = "status", HeaderText = "Status", Width = 50 });
            this.dataGridView1.Columns.Add("ipAddress", "IP Address");
            this.dataGridView1.Columns.Add("roundTripTime", "Round Trip (ms)");
            this.dataGridView1.Columns.Add("ttl", "TTL");
            this.dataGridView1.Columns.Add("successCount", "Success");
            this.dataGridView1.Columns.Add("failureCount", "Failure");
            this.dataGridView1.Columns.Add("bufferSize", "Buffer Size");
            this.dataGridView1.Columns.Add("ttlAverage", "TTL Avg");
            this.dataGridView1.Columns.Add("dnsName", "DNS Name");
            this.dataGridView1.Columns[0].Width = 157;
            this.dataGridView1.Columns[9].Width = 150;
            this.dataGridView1.Location = new System.Drawing.Point(3, 1);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 25;
            this.dataGridView1.Size = new System.Drawing.Size(708, 334);
            this.dataGridView1.Click += new System.EventHandler(this.dgv1_click);
            // 
            // GraphPanel
            // 
            this.GraphPanel.BackColor = System.Drawing.Color.White;
            this.GraphPanel.Controls.Add(this.backLabel);
            this.GraphPanel.Controls.Add(this.saveGraph_pbbox);
            this.GraphPanel.Controls.Add(this.graphWinchartViewer);
            this.GraphPanel.Location = new System.Drawing.Point(1, 80);
            this.GraphPanel.Name = "GraphPanel";
            this.GraphPanel.Size = new System.Drawing.Size(714, 376);
            // 
            // backLabel
            // 
            this.backLabel.Image = global::PingApps.Properties.Resources.back_btn_20x18;
            this.backLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.backLabel.Location = new System.Drawing.Point(8, 6);
            this.backLabel.Name = "backLabel";
            this.backLabel.Size = new System.Drawing.Size(70, 22);
            this.backLabel.Text = "Back";
            this.backLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.backLabel.Click += new System.EventHandler(this.backLabel_Click);
            // 
            // saveGraph_pbbox
            // 
            this.saveGraph_pbbox.Image = global::PingApps.Properties.Resources.save_icon_23x22;
            this.saveGraph_pbbox.Location = new System.Drawing.Point(680, 6);
            this.saveGraph_pbbox.Name = "saveGraph_pbbox";
            this.saveGraph_pbbox.Size = new System.Drawing.Size(23, 22);
            this.saveGraph_pbbox.Click += new System.EventHandler(this.saveGraph_pbbox_Click);
            // 
            // graphWinchartViewer
            // 
            this.graphWinchartViewer.Location = new System.Drawing.Point(7, 32);
            this.graphWinchartViewer.Name = "graphWinchartViewer";
            this.graphWinchartViewer.Size = new System.Drawing.Size(700, 340);
            // 
            // commonTableLayoutPanel
            // 
            this.commonTableLayoutPanel.BackColor = System.Drawing.Color.White;
            this.commonTableLayoutPanel.ColumnCount = 2;
            this.commonTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.commonTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.commonTableLayoutPanel.Controls.Add(this.treeviewPanel, 0, 0);
            this.commonTableLayoutPanel.Controls.Add(this.WebResponsePanel, 1, 0);
            this.commonTableLayoutPanel.Location = new System.Drawing.Point(1, 80);
            this.commonTableLayoutPanel.Name = "commonTableLayoutPanel";
            this.commonTableLayoutPanel.RowCount = 1;
            this.commonTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.commonTableLayoutPanel.Size = new System.Drawing.Size(714, 376);
            this.commonTableLayoutPanel.TopColor = System.Drawing.Color.White;
            this.commonTableLayoutPanel.BottomColor = System.Drawing.Color.FromArgb(240, 240, 235);
            // 
            // treeviewPanel
            // 
            this.treeviewPanel.BackColor = System.Drawing.Color.White;
            this.treeviewPanel.Controls.Add(this.treeView1);
            this.treeviewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeviewPanel.Margin = new System.Windows.Forms.Padding(0);
            this.treeviewPanel.Name = "treeviewPanel";
            this.treeviewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.treeviewPanel_Paint);
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.treeView1.HideSelection = false;
            this.treeView1.ItemHeight = 26;
            this.treeView1.Name = "treeView1";
            this.treeView1.Nodes.Add(new System.Windows.Forms.TreeNode("HostName") { Tag = "root" });
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView1_DrawNode);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            this.treeView1.MouseHover += new System.EventHandler(this.treeView1_MouseHover);
            // 
            // WebResponsePanel
            // 
            this.WebResponsePanel.Controls.Add(this.DnsPanel);
            this.WebResponsePanel.Controls.Add(this.LoadingIconPanel);
            this.WebResponsePanel.Controls.Add(this.TraceTableLayoutPanel);
            this.WebResponsePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebResponsePanel.Margin = new System.Windows.Forms.Padding(0);
            this.WebResponsePanel.Name = "WebResponsePanel";
            this.WebResponsePanel.MouseHover += new System.EventHandler(this.WebResponsePanel_MouseHover);
            // 
            // DnsPanel
            // 
            this.DnsPanel.BackColor = System.Drawing.Color.White;
            this.DnsPanel.Controls.Add(this.dnslookupheadingpanel);
            this.DnsPanel.Controls.Add(this.WebResponseHeadingPanel);
            this.DnsPanel.Controls.Add(this.dnsDetailsPanel);
            this.DnsPanel.Controls.Add(this.WebsiteMainTableLayoutPanel);
            this.DnsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DnsPanel.Name = "DnsPanel";
            this.DnsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DnsPanel_Paint);
            // 
            // dnslookupheadingpanel
            // 
            this.dnslookupheadingpanel.Controls.Add(this.DnsLabel);
            this.dnslookupheadingpanel.Controls.Add(this.DnsHostTextBox);
            this.dnslookupheadingpanel.Controls.Add(this.DnsRecordButton);
            this.dnslookupheadingpanel.Location = new System.Drawing.Point(0, 0);
            this.dnslookupheadingpanel.Name = "dnslookupheadingpanel";
            this.dnslookupheadingpanel.Size = new System.Drawing.Size(552, 37);
            this.dnslookupheadingpanel.Paint += new System.Windows.Forms.PaintEventHandler(this.dnslookupheadingmainpanel_Paint);
            // 
            // DnsLabel
            // 
            this.DnsLabel.AutoSize = true;
            this.DnsLabel.Location = new System.Drawing.Point(8, 11);
            this.DnsLabel.Name = "DnsLabel";
            this.DnsLabel.Text = "Host Name :";
            // 
            // DnsHostTextBox
            // 
            this.DnsHostTextBox.Location = new System.Drawing.Point(90, 8);
            this.DnsHostTextBox.Name = "DnsHostTextBox";
            this.DnsHostTextBox.Size = new System.Drawing.Size(330, 20);
            // 
            // DnsRecordButton
            // 
            this.DnsRecordButton.BottomColor = System.Drawing.Color.FromArgb(210, 210, 201);
            this.DnsRecordButton.Location = new System.Drawing.Point(435, 7);
            this.DnsRecordButton.Name = "DnsRecordButton";
            this.DnsRecordButton.Size = new System.Drawing.Size(70, 22);
            this.DnsRecordButton.Text = "Get";
            this.DnsRecordButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.DnsRecordButton.TopColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.DnsRecordButton.Click += new System.EventHandler(this.DnsRecordButton_Click);
            this.DnsRecordButton.MouseHover += new System.EventHandler(this.DnsRecordButton_MouseHover);
            this.DnsRecordButton.MouseLeave += new System.EventHandler(this.DnsRecordButton_MouseLeave);
            this.DnsRecordButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DnsRecordButton_MouseUp);
            // 
            // WebResponseHeadingPanel
            // 
            this.WebResponseHeadingPanel.Controls.Add(this.WebResponseHostLabel);
            this.WebResponseHeadingPanel.Controls.Add(this.TabSelectionLabel);
            this.WebResponseHeadingPanel.Location = new System.Drawing.Point(0, 37);
            this.WebResponseHeadingPanel.Name = "WebResponseHeadingPanel";
            this.WebResponseHeadingPanel.Size = new System.Drawing.Size(552, 28);
            this.WebResponseHeadingPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.WebResponseHeadingPanel_Paint);
            // 
            // WebResponseHostLabel
            // 
            this.WebResponseHostLabel.AutoSize = true;
            this.WebResponseHostLabel.BackColor = System.Drawing.Color.Transparent;
            this.WebResponseHostLabel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold);
            this.WebResponseHostLabel.Location = new System.Drawing.Point(8, 6);
            this.WebResponseHostLabel.Name = "WebResponseHostLabel";
            // 
            // TabSelectionLabel
            // 
            this.TabSelectionLabel.AutoSize = true;
            this.TabSelectionLabel.BackColor = System.Drawing.Color.Transparent;
            this.TabSelectionLabel.Location = new System.Drawing.Point(200, 7);
            this.TabSelectionLabel.Name = "TabSelectionLabel";
            // 
            // dnsDetailsPanel
            // 
            this.dnsDetailsPanel.AutoScroll = true;
            this.dnsDetailsPanel.Controls.Add(this.IpAddressTableLayoutPanel);
            this.dnsDetailsPanel.Controls.Add(this.HeadingRecordLabel);
            this.dnsDetailsPanel.Location = new System.Drawing.Point(0, 65);
            this.dnsDetailsPanel.Name = "dnsDetailsPanel";
            this.dnsDetailsPanel.Size = new System.Drawing.Size(552, 311);
            // 
            // IpAddressTableLayoutPanel
            // 
            this.IpAddressTableLayoutPanel.AutoSize = true;
            this.IpAddressTableLayoutPanel.ColumnCount = 2;
            this.IpAddressTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.IpAddressTableLayoutPanel.Name = "IpAddressTableLayoutPanel";
            this.IpAddressTableLayoutPanel.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.IpAddressTableLayoutPanel_CellPaint);
            // 
            // HeadingRecordLabel
            // 
            this.HeadingRecordLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeadingRecordLabel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold);
            this.HeadingRecordLabel.Name = "HeadingRecordLabel";
            this.HeadingRecordLabel.Size = new System.Drawing.Size(552, 25);
            this.HeadingRecordLabel.Text = "Address Record";
            this.HeadingRecordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HeadingRecordLabel.Visible = false;
            // 
            // WebsiteMainTableLayoutPanel
            // 
            this.WebsiteMainTableLayoutPanel.BackColor = System.Drawing.Color.White;
            this.WebsiteMainTableLayoutPanel.ColumnCount = 1;
            this.WebsiteMainTableLayoutPanel.Controls.Add(this.ResponseGraphWinChartViewer, 0, 0);
            this.WebsiteMainTableLayoutPanel.Location = new System.Drawing.Point(0, 65);
            this.WebsiteMainTableLayoutPanel.Name = "WebsiteMainTableLayoutPanel";
            this.WebsiteMainTableLayoutPanel.RowCount = 1;
            this.WebsiteMainTableLayoutPanel.Size = new System.Drawing.Size(552, 311);
            // 
            // ResponseGraphWinChartViewer
            // 
            this.ResponseGraphWinChartViewer.Name = "ResponseGraphWinChartViewer";
            this.ResponseGraphWinChartViewer.Size = new System.Drawing.Size(550, 300);
            this.ResponseGraphWinChartViewer.Visible = false;
            // 
            // LoadingIconPanel
            // 
            this.LoadingIconPanel.BackColor = System.Drawing.Color.White;
            this.LoadingIconPanel.Controls.Add(this.loadingLabel);
            this.LoadingIconPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LoadingIconPanel.Name = "LoadingIconPanel";
            // 
            // loadingLabel
            // 
            this.loadingLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadingLabel.Image = global::PingApps.Properties.Resources.loading_indicator_58x9;
            this.loadingLabel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.loadingLabel.Name = "loadingLabel";
            this.loadingLabel.Text = "Loading...";
            this.loadingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TraceTableLayoutPanel
            // 
            this.TraceTableLayoutPanel.BackColor = System.Drawing.Color.White;
            this.TraceTableLayoutPanel.ColumnCount = 1;
            this.TraceTableLayoutPanel.Controls.Add(this.TraceHeadingTableLayoutPanel, 0, 0);
            this.TraceTableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.TraceTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TraceTableLayoutPanel.Name = "TraceTableLayoutPanel";
            this.TraceTableLayoutPanel.RowCount = 2;
            this.TraceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.TraceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TraceTableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.TraceTableLayoutPanel_Paint);
            // 
            // TraceHeadingTableLayoutPanel
            // 
            this.TraceHeadingTableLayoutPanel.ColumnCount = 3;
            this.TraceHeadingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.TraceHeadingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TraceHeadingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.TraceHeadingTableLayoutPanel.Controls.Add(this.traceHostLabel, 0, 0);
            this.TraceHeadingTableLayoutPanel.Controls.Add(this.trace_cmb, 1, 0);
            this.TraceHeadingTableLayoutPanel.Controls.Add(this.Trace_btn, 2, 0);
            this.TraceHeadingTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TraceHeadingTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.TraceHeadingTableLayoutPanel.Name = "TraceHeadingTableLayoutPanel";
            this.TraceHeadingTableLayoutPanel.RowCount = 1;
            this.TraceHeadingTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TraceHeadingTableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.TraceHeadingTableLayoutPanel_Paint);
            // 
            // traceHostLabel
            // 
            this.traceHostLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.traceHostLabel.AutoSize = true;
            this.traceHostLabel.Name = "traceHostLabel";
            this.traceHostLabel.Text = "Host Name :";
            // 
            // trace_cmb
            // 
            this.trace_cmb.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.trace_cmb.Name = "trace_cmb";
            this.trace_cmb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.trace_MouseClick);
            // 
            // Trace_btn
            // 
            this.Trace_btn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Trace_btn.BottomColor = System.Drawing.Color.FromArgb(210, 210, 201);
            this.Trace_btn.Name = "Trace_btn";
            this.Trace_btn.Size = new System.Drawing.Size(70, 22);
            this.Trace_btn.Text = "Trace";
            this.Trace_btn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Trace_btn.TopColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.Trace_btn.Click += new System.EventHandler(this.Trace_btn_Click);
            this.Trace_btn.MouseHover += new System.EventHandler(this.traceBtn_MouseHover);
            this.Trace_btn.MouseLeave += new System.EventHandler(this.traceBtn_leave);
            this.Trace_btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.traceBtn_MouseUp);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(240, 240, 235);
            this.panel2.Controls.Add(this.tipLabel);
            this.panel2.Controls.Add(this.feedbackLabel);
            this.panel2.Controls.Add(this.communityLabel);
            this.panel2.Controls.Add(this.supportLabel);
            this.panel2.Controls.Add(this.linkLabel3);
            this.panel2.Controls.Add(this.logo);
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Location = new System.Drawing.Point(1, 456);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(714, 43);
            // 
            // tipLabel
            // 
            this.tipLabel.Location = new System.Drawing.Point(8, 3);
            this.tipLabel.Name = "tipLabel";
            this.tipLabel.Size = new System.Drawing.Size(600, 17);
            // 
            // feedbackLabel
            // 
            this.feedbackLabel.AutoSize = true;
            this.feedbackLabel.ForeColor = System.Drawing.Color.FromArgb(27, 79, 116);
            this.feedbackLabel.Location = new System.Drawing.Point(8, 23);
            this.feedbackLabel.Name = "feedbackLabel";
            this.feedbackLabel.Text = "Feedback";
            this.feedbackLabel.Click += new System.EventHandler(this.feedbackLabel_Click);
            // 
            // communityLabel
            // 
            this.communityLabel.AutoSize = true;
            this.communityLabel.ForeColor = System.Drawing.Color.FromArgb(27, 79, 116);
            this.communityLabel.Location = new System.Drawing.Point(80, 23);
            this.communityLabel.Name = "communityLabel";
            this.communityLabel.Text = "Community";
            this.communityLabel.Click += new System.EventHandler(this.communityLabel_Click);
            // 
            // supportLabel
            // 
            this.supportLabel.AutoSize = true;
            this.supportLabel.Location = new System.Drawing.Point(160, 23);
            this.supportLabel.Name = "supportLabel";
            this.supportLabel.Text = "Support";
            this.supportLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.supportLabel_LinkClicked);
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(225, 23);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Text = "Suggest a feature";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // logo
            // 
            this.logo.Image = global::PingApps.Properties.Resources.freetoolslogo;
            this.logo.Location = new System.Drawing.Point(620, 3);
            this.logo.Name = "logo";
            this.logo.Size = new System.Drawing.Size(88, 37);
            this.logo.Click += new System.EventHandler(this.logo_click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::PingApps.Properties.Resources.download_icon;
            this.pictureBox2.Location = new System.Drawing.Point(530, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(85, 37);
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.Controls.Add(this.pingPollLabel);
            this.panel5.Controls.Add(this.httpPollLabel);
            this.panel5.Controls.Add(this.numericUpDown2);
            this.panel5.Controls.Add(this.numericUpDown3);
            this.panel5.Controls.Add(this.pollButton);
            this.panel5.Controls.Add(this.pollCancel);
            this.panel5.Controls.Add(this.pollClose);
            this.panel5.Location = new System.Drawing.Point(440, 40);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(260, 130);
            this.panel5.Visible = false;
            this.panel5.Paint += new System.Windows.Forms.PaintEventHandler(this.panel5_Paint);
            this.panel5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel5_MouseDown);
            this.panel5.MouseHover += new System.EventHandler(this.panel5_MouseHover);
            this.panel5.MouseLeave += new System.EventHandler(this.panel5_MouseLeave);
            // 
            // pingPollLabel
            // 
            this.pingPollLabel.AutoSize = true;
            this.pingPollLabel.Location = new System.Drawing.Point(12, 28);
            this.pingPollLabel.Name = "pingPollLabel";
            this.pingPollLabel.Text = "Ping poll (seconds)";
            // 
            // httpPollLabel
            // 
            this.httpPollLabel.AutoSize = true;
            this.httpPollLabel.Location = new System.Drawing.Point(12, 63);
            this.httpPollLabel.Name = "httpPollLabel";
            this.httpPollLabel.Text = "Web response poll (seconds)";
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Location = new System.Drawing.Point(190, 25);
            this.numericUpDown2.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numericUpDown2.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(55, 20);
            this.numericUpDown2.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDown2.Leave += new System.EventHandler(this.numericUpDown2_Leave);
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.Location = new System.Drawing.Point(190, 60);
            this.numericUpDown3.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numericUpDown3.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(55, 20);
            this.numericUpDown3.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDown3.Leave += new System.EventHandler(this.numericUpDown3_Leave);
            // 
            // pollButton
            // 
            this.pollButton.BottomColor = System.Drawing.Color.FromArgb(210, 210, 201);
            this.pollButton.Location = new System.Drawing.Point(100, 102);
            this.pollButton.Name = "pollButton";
            this.pollButton.Size = new System.Drawing.Size(70, 22);
            this.pollButton.Text = "Set";
            this.pollButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pollButton.TopColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.pollButton.Click += new System.EventHandler(this.pollButton_Click);
            this.pollButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pollButton_MouseDown);
            this.pollButton.MouseHover += new System.EventHandler(this.pollButton_MouseHover);
            this.pollButton.MouseLeave += new System.EventHandler(this.pollButton_MouseLeave);
            // 
            // pollCancel
            // 
            this.pollCancel.BottomColor = System.Drawing.Color.FromArgb(210, 210, 201);
            this.pollCancel.Location = new System.Drawing.Point(178, 102);
            this.pollCancel.Name = "pollCancel";
            this.pollCancel.Size = new System.Drawing.Size(70, 22);
            this.pollCancel.Text = "Cancel";
            this.pollCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pollCancel.TopColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.pollCancel.Click += new System.EventHandler(this.pollCancel_Click);
            this.pollCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pollCancel_MouseDown);
            this.pollCancel.MouseHover += new System.EventHandler(this.pollCancel_MouseHover);
            this.pollCancel.MouseLeave += new System.EventHandler(this.pollCancel_MouseLeave);
            // 
            // pollClose
            // 
            this.pollClose.Image = global::PingApps.Properties.Resources.inner_close_icon;
            this.pollClose.Location = new System.Drawing.Point(242, 6);
            this.pollClose.Name = "pollClose";
            this.pollClose.Size = new System.Drawing.Size(9, 10);
            this.pollClose.Click += new System.EventHandler(this.pollClose_Click);
            // 
            // timers
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            this.chartupdatetimer.Interval = 1000;
            this.chartupdatetimer.Tick += new System.EventHandler(this.chartupdatetimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(716, 500);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.pingPanel);
            this.Controls.Add(this.commonTableLayoutPanel);
            this.Controls.Add(this.GraphPanel);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.EventTableLayoutPanel);
            this.Controls.Add(this.TopHeadingPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ping Tool";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel TopHeadingPanel;
        private System.Windows.Forms.Label headingLabel;
        private System.Windows.Forms.PictureBox mainsave_pbbox;
        private System.Windows.Forms.PictureBox email_pbbox;
        private System.Windows.Forms.PictureBox settings;
        private System.Windows.Forms.PictureBox help;
        private System.Windows.Forms.PictureBox minimize;
        private System.Windows.Forms.PictureBox closebox;
        private System.Windows.Forms.TableLayoutPanel EventTableLayoutPanel;
        private System.Windows.Forms.Label pingHeadingLabel;
        private System.Windows.Forms.Label traceDetailsLabel;
        private System.Windows.Forms.Label dnsLabelImage;
        private System.Windows.Forms.Label webResponseLabelImage;
        private System.Windows.Forms.Label ClearAll;
        private System.Windows.Forms.Panel pingPanel;
        private System.Windows.Forms.TableLayoutPanel pingHeadingTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel AddTableLayoutPanel;
        private PingApps.BorderedTextField AddHostTextBox;
        private System.Windows.Forms.PictureBox Addbutton;
        private PingApps.GradientLabel startbtn;
        private System.Windows.Forms.LinkLabel viewGraphTextLabel;
        private PingApps.RoundedBorderPanel roundedBorderPanel4;
        private System.Windows.Forms.TreeView PingTreeView;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel GraphPanel;
        private System.Windows.Forms.Label backLabel;
        private System.Windows.Forms.PictureBox saveGraph_pbbox;
        private ChartDirector.WinChartViewer graphWinchartViewer;
        private PingApps.CustomTableLayoutPanel commonTableLayoutPanel;
        private System.Windows.Forms.Panel treeviewPanel;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Panel WebResponsePanel;
        private System.Windows.Forms.Panel DnsPanel;
        private System.Windows.Forms.Panel dnslookupheadingpanel;
        private System.Windows.Forms.Label DnsLabel;
        private PingApps.BorderedTextField DnsHostTextBox;
        private PingApps.GradientLabel DnsRecordButton;
        private System.Windows.Forms.Panel WebResponseHeadingPanel;
        private System.Windows.Forms.Label WebResponseHostLabel;
        private System.Windows.Forms.Label TabSelectionLabel;
        private System.Windows.Forms.Panel dnsDetailsPanel;
        private System.Windows.Forms.TableLayoutPanel IpAddressTableLayoutPanel;
        private System.Windows.Forms.Label HeadingRecordLabel;
        private System.Windows.Forms.TableLayoutPanel WebsiteMainTableLayoutPanel;
        private ChartDirector.WinChartViewer ResponseGraphWinChartViewer;
        private System.Windows.Forms.Panel LoadingIconPanel;
        private System.Windows.Forms.Label loadingLabel;
        private System.Windows.Forms.TableLayoutPanel TraceTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel TraceHeadingTableLayoutPanel;
        private System.Windows.Forms.Label traceHostLabel;
        private System.Windows.Forms.ComboBox trace_cmb;
        private PingApps.GradientLabel Trace_btn;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label tipLabel;
        private System.Windows.Forms.Label feedbackLabel;
        private System.Windows.Forms.Label communityLabel;
        private System.Windows.Forms.LinkLabel supportLabel;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.PictureBox logo;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label pingPollLabel;
        private System.Windows.Forms.Label httpPollLabel;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.NumericUpDown numericUpDown3;
        private PingApps.GradientLabel pollButton;
        private PingApps.GradientLabel pollCancel;
        private System.Windows.Forms.PictureBox pollClose;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer chartupdatetimer;
    }
}
