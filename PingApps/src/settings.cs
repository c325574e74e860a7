/*
 * Edits the ping threshold and refresh interval (each 1–30) and the SMTP server, port, user name
 * and password in a borderless dialog. The constructor fills the SMTP boxes through getSavedValue
 * from the current user's registry key and ticks Save when a server name was stored; Set_btn_Click
 * writes all four back only while Save is ticked. The three mouse handlers share isMouseDown and
 * curPos to drag the window. FormClicked shows the system menu by hand through the user32 imports,
 * and OnPaint clips the window to a rounded Region and paints a frame.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Mail;
using Microsoft.Win32;

namespace PingApps
{
    /// <summary>
    /// Borderless settings dialog. Set_btn carries DialogResult.OK, so clicking it ends a modal
    /// ShowDialog with OK. Callers read the values straight from the public controls.
    /// </summary>
    public class settings : System.Windows.Forms.Form
    {
       
        /// <summary>
        /// Fills the whole form and carries the drag handlers, so pressing on its margins or on the
        /// title image moves the window.
        /// </summary>
        private PingApps.RoundedBorderPanel roundedBorderPanel1;
        /// <summary>
        /// Holds every input control and has no mouse handlers of its own, so pressing inside it
        /// never starts a drag.
        /// </summary>
        private System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.Label threshold_lbl;
        public System.Windows.Forms.Button Cancel_btn;
        public System.Windows.Forms.Button Set_btn;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.NumericUpDown refresh_numericUpDown2;
        public System.Windows.Forms.NumericUpDown threshold_numericUpDown1;
        public System.Windows.Forms.TextBox serverport_txt;
        public System.Windows.Forms.TextBox sendserver_txtfd;
        /// <summary>
        /// PasswordChar only hides the text on screen; Text still returns the typed characters, and
        /// those are what Set_btn_Click stores.
        /// </summary>
        public System.Windows.Forms.MaskedTextBox pw_mtbox;
        public System.Windows.Forms.TextBox username_txt;
        private System.Windows.Forms.Label username_lbl;
        private System.Windows.Forms.Label smtp_port_lbl;
        private System.Windows.Forms.Label smtp_server_name_lbl;
        public System.Windows.Forms.Label refreshinterval_lbl;
        private System.Windows.Forms.Label label2;
        private RoundedBorderPanel roundedBorderPanel3;
        /// <summary>
        /// Labelled "Save"; it decides whether Set_btn_Click writes to the registry, and the
        /// constructor presets it from the stored server name.
        /// </summary>
        public System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
       

        /// <summary>
        /// These start null. The text boxes do not copy into them in this file.
        /// </summary>
        public string serverName = null;
        public string serverPort = null;
        public string userName = null;
        public string passWord = null;
        /// <summary>
        /// True only between a left-button press and the next mouse-up; FormMouseMove moves the
        /// window only while it is set.
        /// </summary>
        bool isMouseDown = false;


        //Internet connection status.
        [DllImport("wininet.dll", SetLastError = true)]
        private extern static bool InternetCheckConnection(string lpszUrl,int dwFlags, int dwReserved);
        /// <summary>
        /// With bRevert false this returns the window's own system menu, which FormClicked reads
        /// and changes.
        /// </summary>
        [DllImport("User32.DLL")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        [DllImport("user32.dll")]
        private static extern bool DrawMenuBar(IntPtr hWnd);
        /// <summary>
        /// FormClicked passes a flag that makes the return value the chosen command rather than a
        /// success code.
        /// </summary>
        [DllImport("User32.DLL")]
        public static extern int TrackPopupMenu(IntPtr hMenu, uint uFlags, int x, int y, int nReserved, IntPtr hWnd, IntPtr prcRect);
        [DllImport("User32.DLL")]
        private static extern uint EnableMenuItem(IntPtr hMenu, uint itemId, uint uEnable);
        [DllImport("user32.dll")]
        private static extern IntPtr GetSubMenu(IntPtr hMenu, int nPos);
        [DllImport("User32.DLL")]
        private static extern uint GetMenuItemID(IntPtr hMenu, int pos);


        /// <summary>
        /// PostMessage is a method which sends a message to the param window.
        /// It is limited to user32 methods.
        /// </summary>
        /// <param name="hWnd">hWnd: window handle to whom we send the message</param>
        /// <param name="Msg">Msg: type of message to be posted</param>
        /// <param name="wParam">wParam: first argument of the message</param>
        /// <param name="lParam">lParam: second arguement of the message</param>
        /// <returns></returns>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// SendMessage is a method which sends a message to a window.
        /// It is limited to user32 methods.
        /// </summary>
        /// <param name="hWnd">hWnd: window handle to whom we send the message</param>
        /// <param name="Msg">Msg: type of message to be posted</param>
        /// <param name="wParam">wParam: first argument of the message</param>
        /// <param name="lParam">lParam: second arguement of the message</param>
        /// <returns></returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);


        /// <summary>
        /// components is set only to null in this class, so in practice only base.Dispose runs and
        /// releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both NumericUpDowns allow 1–30 and default to 5. Value is set after Minimum and Maximum
        /// because a value outside the current range throws.
        /// </summary>
        private void InitializeComponent()
        {
            roundedBorderPanel1 = new PingApps.RoundedBorderPanel();
            panel2 = new System.Windows.Forms.Panel();
            roundedBorderPanel3 = new PingApps.RoundedBorderPanel();
            checkBox1 = new System.Windows.Forms.CheckBox();
            label2 = new System.Windows.Forms.Label();
            threshold_lbl = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            refresh_numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            threshold_numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            serverport_txt = new System.Windows.Forms.TextBox();
            sendserver_txtfd = new System.Windows.Forms.TextBox();
            pw_mtbox = new System.Windows.Forms.MaskedTextBox();
            username_txt = new System.Windows.Forms.TextBox();
            username_lbl = new System.Windows.Forms.Label();
            smtp_port_lbl = new System.Windows.Forms.Label();
            smtp_server_name_lbl = new System.Windows.Forms.Label();
            refreshinterval_lbl = new System.Windows.Forms.Label();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            Cancel_btn = new System.Windows.Forms.Button();
            Set_btn = new System.Windows.Forms.Button();
            roundedBorderPanel1.SuspendLayout();
            panel2.SuspendLayout();
            roundedBorderPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(refresh_numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(threshold_numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // roundedBorderPanel1
            // 
            roundedBorderPanel1.BottomColor = System.Drawing.SystemColors.Control;
            roundedBorderPanel1.BottomLeftCircleRadius = 10;
            roundedBorderPanel1.BottomLeftRound = true;
            roundedBorderPanel1.BottomRightCircleRadius = 10;
            roundedBorderPanel1.BottomRightRound = true;
            roundedBorderPanel1.Controls.Add(pictureBox2);
            roundedBorderPanel1.Controls.Add(pictureBox1);
            roundedBorderPanel1.Controls.Add(panel2);
            roundedBorderPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            roundedBorderPanel1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            roundedBorderPanel1.GradientModeEnabled = true;
            roundedBorderPanel1.Location = new System.Drawing.Point(0, 0);
            roundedBorderPanel1.Name = "roundedBorderPanel1";
            roundedBorderPanel1.Size = new System.Drawing.Size(360, 258);
            roundedBorderPanel1.TabIndex = 34;
            roundedBorderPanel1.TopColor = System.Drawing.SystemColors.Control;
            roundedBorderPanel1.TopLeftCircleRadius = 10;
            roundedBorderPanel1.TopLeftRound = true;
            roundedBorderPanel1.TopRightCircleRadius = 10;
            roundedBorderPanel1.TopRightRound = true;
            roundedBorderPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(FormMouseDown);
            roundedBorderPanel1.MouseMove += new System.Windows.Forms.MouseEventHandler(FormMouseMove);
            roundedBorderPanel1.MouseUp += new System.Windows.Forms.MouseEventHandler(FormMouseUp);
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.White;
            panel2.Controls.Add(roundedBorderPanel3);
            panel2.Controls.Add(label2);
            panel2.Controls.Add(threshold_lbl);
            panel2.Controls.Add(Cancel_btn);
            panel2.Controls.Add(Set_btn);
            panel2.Controls.Add(label1);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(refresh_numericUpDown2);
            panel2.Controls.Add(threshold_numericUpDown1);
            panel2.Controls.Add(serverport_txt);
            panel2.Controls.Add(sendserver_txtfd);
            panel2.Controls.Add(pw_mtbox);
            panel2.Controls.Add(username_txt);
            panel2.Controls.Add(username_lbl);
            panel2.Controls.Add(smtp_port_lbl);
            panel2.Controls.Add(smtp_server_name_lbl);
            panel2.Controls.Add(refreshinterval_lbl);
            panel2.Location = new System.Drawing.Point(3, 23);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(353, 232);
            panel2.TabIndex = 37;
            // 
            // roundedBorderPanel3
            // 
            roundedBorderPanel3.BottomColor = System.Drawing.Color.Transparent;
            roundedBorderPanel3.BottomLeftCircleRadius = 10;
            roundedBorderPanel3.BottomLeftRound = true;
            roundedBorderPanel3.BottomRightCircleRadius = 10;
            roundedBorderPanel3.BottomRightRound = true;
            roundedBorderPanel3.Controls.Add(checkBox1);
            roundedBorderPanel3.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            roundedBorderPanel3.GradientModeEnabled = true;
            roundedBorderPanel3.Location = new System.Drawing.Point(17, 201);
            roundedBorderPanel3.Margin = new System.Windows.Forms.Padding(0);
            roundedBorderPanel3.Name = "roundedBorderPanel3";
            roundedBorderPanel3.Size = new System.Drawing.Size(63, 23);
            roundedBorderPanel3.TabIndex = 45;
            roundedBorderPanel3.TopColor = System.Drawing.Color.Transparent;
            roundedBorderPanel3.TopLeftCircleRadius = 10;
            roundedBorderPanel3.TopLeftRound = true;
            roundedBorderPanel3.TopRightCircleRadius = 10;
            roundedBorderPanel3.TopRightRound = true;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new System.Drawing.Point(5, 4);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(51, 17);
            checkBox1.TabIndex = 0;
            checkBox1.Text = "Save";
            checkBox1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.ForeColor = System.Drawing.Color.FromArgb(27, 79, 116);
            label2.Location = new System.Drawing.Point(13, 169);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(61, 13);
            label2.TabIndex = 44;
            label2.Text = "Password";
            // 
            // threshold_lbl
            // 
            threshold_lbl.AutoSize = true;
            threshold_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            threshold_lbl.ForeColor = System.Drawing.Color.FromArgb(27, 79, 116);
            threshold_lbl.Location = new System.Drawing.Point(10, 20);
            threshold_lbl.Name = "threshold_lbl";
            threshold_lbl.Size = new System.Drawing.Size(63, 13);
            threshold_lbl.TabIndex = 43;
            threshold_lbl.Text = "Threshold";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.ForeColor = System.Drawing.Color.FromArgb(27, 79, 116);
            label1.Location = new System.Drawing.Point(191, 47);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(24, 13);
            label1.TabIndex = 40;
            label1.Text = "Min";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label3.ForeColor = System.Drawing.Color.FromArgb(27, 79, 116);
            label3.Location = new System.Drawing.Point(188, 16);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(24, 13);
            label3.TabIndex = 39;
            label3.Text = "Min";
            // 
            // refresh_numericUpDown2
            // 
            refresh_numericUpDown2.BackColor = System.Drawing.Color.White;
            refresh_numericUpDown2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            refresh_numericUpDown2.Location = new System.Drawing.Point(144, 43);
            refresh_numericUpDown2.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            refresh_numericUpDown2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            refresh_numericUpDown2.Name = "refresh_numericUpDown2";
            refresh_numericUpDown2.Size = new System.Drawing.Size(39, 20);
            refresh_numericUpDown2.TabIndex = 38;
            refresh_numericUpDown2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            refresh_numericUpDown2.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // threshold_numericUpDown1
            // 
            threshold_numericUpDown1.BackColor = System.Drawing.Color.White;
            threshold_numericUpDown1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            threshold_numericUpDown1.Location = new System.Drawing.Point(144, 13);
            threshold_numericUpDown1.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            threshold_numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            threshold_numericUpDown1.Name = "threshold_numericUpDown1";
            threshold_numericUpDown1.Size = new System.Drawing.Size(39, 20);
            threshold_numericUpDown1.TabIndex = 37;
            threshold_numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            threshold_numericUpDown1.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // serverport_txt
            // 
            serverport_txt.Location = new System.Drawing.Point(141, 102);
            serverport_txt.Name = "serverport_txt";
            serverport_txt.Size = new System.Drawing.Size(193, 20);
            serverport_txt.TabIndex = 34;
            // 
            // sendserver_txtfd
            // 
            sendserver_txtfd.Location = new System.Drawing.Point(141, 72);
            sendserver_txtfd.Name = "sendserver_txtfd";
            sendserver_txtfd.Size = new System.Drawing.Size(192, 20);
            sendserver_txtfd.TabIndex = 33;
            // 
            // pw_mtbox
            // 
            pw_mtbox.Location = new System.Drawing.Point(141, 165);
            pw_mtbox.Name = "pw_mtbox";
            pw_mtbox.PasswordChar = '*';
            pw_mtbox.Size = new System.Drawing.Size(192, 20);
            pw_mtbox.TabIndex = 36;
            // 
            // username_txt
            // 
            username_txt.Location = new System.Drawing.Point(140, 134);
            username_txt.Name = "username_txt";
            username_txt.Size = new System.Drawing.Size(194, 20);
            username_txt.TabIndex = 35;
            // 
            // username_lbl
            // 
            username_lbl.AutoSize = true;
            username_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            username_lbl.ForeColor = System.Drawing.Color.FromArgb(27, 79, 116);
            username_lbl.Location = new System.Drawing.Point(13, 133);
            username_lbl.Name = "username_lbl";
            username_lbl.Size = new System.Drawing.Size(65, 13);
            username_lbl.TabIndex = 10;
            username_lbl.Text = "UserName";
            // 
            // smtp_port_lbl
            // 
            smtp_port_lbl.AutoSize = true;
            smtp_port_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            smtp_port_lbl.ForeColor = System.Drawing.Color.FromArgb(27, 79, 116);
            smtp_port_lbl.Location = new System.Drawing.Point(13, 102);
            smtp_port_lbl.Name = "smtp_port_lbl";
            smtp_port_lbl.Size = new System.Drawing.Size(68, 13);
            smtp_port_lbl.TabIndex = 9;
            smtp_port_lbl.Text = "SMTP Port";
            // 
            // smtp_server_name_lbl
            // 
            smtp_server_name_lbl.AutoSize = true;
            smtp_server_name_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            smtp_server_name_lbl.ForeColor = System.Drawing.Color.FromArgb(27, 79, 116);
            smtp_server_name_lbl.Location = new System.Drawing.Point(13, 75);
            smtp_server_name_lbl.Name = "smtp_server_name_lbl";
            smtp_server_name_lbl.Size = new System.Drawing.Size(122, 13);
            smtp_server_name_lbl.TabIndex = 8;
            smtp_server_name_lbl.Text = "SMPT Server  Name";
            // 
            // refreshinterval_lbl
            // 
            refreshinterval_lbl.AutoSize = true;
            refreshinterval_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            refreshinterval_lbl.ForeColor = System.Drawing.Color.FromArgb(27, 79, 116);
            refreshinterval_lbl.Location = new System.Drawing.Point(12, 44);
            refreshinterval_lbl.Name = "refreshinterval_lbl";
            refreshinterval_lbl.Size = new System.Drawing.Size(98, 13);
            refreshinterval_lbl.TabIndex = 7;
            refreshinterval_lbl.Text = "Refresh Interval";
            // 
            // pictureBox2
            // 
            pictureBox2.BackColor = System.Drawing.Color.FromArgb(168, 200, 223);
            pictureBox2.Image = Properties.Resources.inner_close_icon;
            pictureBox2.Location = new System.Drawing.Point(342, 6);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(9, 10);
            pictureBox2.TabIndex = 39;
            pictureBox2.TabStop = false;
            pictureBox2.Click += new System.EventHandler(closebox_Click);
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.setting_title;
            pictureBox1.Location = new System.Drawing.Point(2, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(355, 22);
            pictureBox1.TabIndex = 38;
            pictureBox1.TabStop = false;
            pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(FormMouseDown);
            pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(FormMouseMove);
            pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(FormMouseUp);
            // 
            // Cancel_btn
            // 
            Cancel_btn.BackColor = System.Drawing.Color.FromArgb(222, 235, 244);
            Cancel_btn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Cancel_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Cancel_btn.ForeColor = System.Drawing.Color.FromArgb(27, 79, 116);
            Cancel_btn.Image = Properties.Resources.cancel_btn;
            Cancel_btn.Location = new System.Drawing.Point(244, 202);
            Cancel_btn.Name = "Cancel_btn";
            Cancel_btn.Size = new System.Drawing.Size(58, 23);
            Cancel_btn.TabIndex = 42;
            Cancel_btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Cancel_btn.UseVisualStyleBackColor = false;
            Cancel_btn.Click += new System.EventHandler(Cancel_btn_Click);
            // 
            // Set_btn
            // 
            Set_btn.BackColor = System.Drawing.Color.FromArgb(222, 235, 244);
            Set_btn.DialogResult = System.Windows.Forms.DialogResult.OK;
            Set_btn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Set_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Set_btn.ForeColor = System.Drawing.Color.FromArgb(27, 79, 116);
            Set_btn.Image = Properties.Resources.set_btn;
            Set_btn.Location = new System.Drawing.Point(173, 202);
            Set_btn.Name = "Set_btn";
            Set_btn.Size = new System.Drawing.Size(67, 23);
            Set_btn.TabIndex = 41;
            Set_btn.UseVisualStyleBackColor = false;
            Set_btn.Click += new System.EventHandler(Set_btn_Click);
            // 
            // settings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(230, 244, 255);
            ClientSize = new System.Drawing.Size(360, 258);
            Controls.Add(roundedBorderPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            Name = "settings";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Ping Settings";
            MouseUp += new System.Windows.Forms.MouseEventHandler(FormMouseUp);
            MouseClick += new System.Windows.Forms.MouseEventHandler(FormClicked);
            Click += new System.EventHandler(settings_Click);
            MouseDown += new System.Windows.Forms.MouseEventHandler(FormMouseDown);
            MouseMove += new System.Windows.Forms.MouseEventHandler(FormMouseMove);
            roundedBorderPanel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            roundedBorderPanel3.ResumeLayout(false);
            roundedBorderPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(refresh_numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(threshold_numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);

        }
	

        private System.ComponentModel.IContainer components = null;

        public settings()
        {
            // Must come first, because the text boxes and the check box below do not exist until
            // it has run.
            InitializeComponent();
            sendserver_txtfd.Text = getSavedValue("Server");
            serverport_txt.Text = getSavedValue("Port");
            username_txt.Text = getSavedValue("UserName");
            pw_mtbox.Text = getSavedValue("Password");
            // With nothing stored, every box gets "" and Save starts unticked, so pressing Set
            // writes nothing until the user ticks it.
            checkBox1.Checked = sendserver_txtfd.Text.Length > 0;
        }

        // With "Save" ticked, the SMTP values are kept under the current user's registry key.
        private const string smtpKey = "Software\\PingApps\\SMTP";

        /// <summary>
        /// Public and static so other code can read a stored value without opening the dialog.
        /// </summary>
        public static string getSavedValue(string name)
        {
            // OpenSubKey opens the key read-only and gives null when it does not exist yet. The
            // null check covers a missing key, and the "" default covers a missing value.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(smtpKey))
            {
                return key == null ? "" : (string)key.GetValue(name, "");
            }
        }

        /// <summary>
        /// Runs on the click, before the DialogResult.OK that Set_btn carries closes the dialog, so
        /// the values are saved by the time ShowDialog returns.
        /// </summary>
        private void Set_btn_Click(object sender, EventArgs e)
        {
            // Unticking Save leaves earlier stored values in place; they still load the next time
            // the dialog opens.
            if (checkBox1.Checked)
            {
                // CreateSubKey opens the key when it exists and creates it otherwise, so the first
                // save needs no separate setup.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(smtpKey))
                {
                    key.SetValue("Server", sendserver_txtfd.Text);
                    key.SetValue("Port", serverport_txt.Text);
                    key.SetValue("UserName", username_txt.Text);
                    key.SetValue("Password", pw_mtbox.Text);
                }
            }
        }

        // Logic to move the custom form on mouse drag
        Point curPos = default(Point);
        public void FormMouseDown(object sender,MouseEventArgs me)
        {
           
            // Only the left button starts a drag, so a right-click opens the menu without moving
            // the window.
            if (me.Button == MouseButtons.Left)
            {
                // Stored in the raising control's own coordinates. FormMouseMove uses only
                // differences within that same control, so the control's offset inside the form
                // cancels out.
                curPos.X = me.X;
                curPos.Y = me.Y;
                isMouseDown = true;
            }
        }

        /// <summary>
        /// Shifts the window by the cursor's offset from the grab point. Because the window follows
        /// the cursor, curPos needs no update. Grab at (40,10) and move to (45,8): Left goes up 5
        /// and Top down 2.
        /// </summary>
        public void FormMouseMove(object sender,MouseEventArgs me)
        {

            if (isMouseDown == true)
            {
                // Both branches add the signed difference me.X - curPos.X. When the coordinates
                // are equal, the else branch runs and subtracts 0.
                if (me.X > curPos.X)
                {
                    this.Left += me.X - curPos.X;
                }
                else
                {
                    this.Left -= curPos.X - me.X;
                }
                if (me.Y > curPos.Y)
                {
                    this.Top += me.Y - curPos.Y;
                }
                else
                {
                    this.Top -= curPos.Y - me.Y;
                }
            }

        }

        public void FormMouseUp(object sender,MouseEventArgs me)
        {

            // Any mouse-up on the form, the outer panel or the title image ends the drag.
            isMouseDown = false;
        }

        // To show minimum,maximum & restore and close option
        public void FormClicked(object sender, MouseEventArgs me)
        {

            if (me.Button == MouseButtons.Right)
            {
                // Handle is this form's window, so the menu changes apply to its own system menu.
                IntPtr systemMenu = GetSystemMenu(Handle, false);
                // Items are looked up by position. In the standard system menu, position 1 is Move
                // and position 3 is Minimize.
                uint moveItemId = GetMenuItemID(systemMenu, 1);
                uint minimizeItemId = GetMenuItemID(systemMenu, 3);
                // Flag 1 greys the item out, and flag 0 enables it.
                EnableMenuItem(systemMenu, moveItemId, 1u);
                EnableMenuItem(systemMenu, minimizeItemId, 0u);
                // 0x100 makes TrackPopupMenu return the chosen command ID instead of posting it. A
                // dismissed menu gives 0.
                uint trackPopupFlags = 0x100;
                // A borderless form's client origin is its window origin, so Left/Top plus the
                // click point is the screen position.
                int selectedOption = TrackPopupMenu(systemMenu, trackPopupFlags, Left + me.X, Top + me.Y, 0, Handle, IntPtr.Zero);
                // Keep only the low word, which holds the command ID.
                selectedOption = selectedOption & 0xFFFF;
                // 0x0112 is WM_SYSCOMMAND, which carries the chosen command in wParam.
                PostMessage(Handle, 0x0112, (IntPtr)selectedOption, IntPtr.Zero);
                // Cancelling the menu gives 0, which matches no case. Move was greyed out above,
                // so its command cannot be chosen.
                switch (selectedOption)
                {
                    // These are the standard close, maximize, minimize and restore commands.
                    // Maximize is turned into Normal.
                    case 0xF060:
                        this.Close();
                        break;
                    case 0xF030:
                        WindowState = FormWindowState.Normal;
                        break;
                    case 0xF020:
                        WindowState = FormWindowState.Minimized;
                        break;
                    case 0xF120:
                        WindowState = FormWindowState.Normal;
                        break;

                }
            }
        }

      

        private void closebox_Click(object sender, EventArgs e)
        {
            // Same effect as Cancel_btn_Click: a modal caller gets DialogResult.Cancel.
            this.Close();
        }
        /// <summary>
        /// Rebuilds the window Region on every paint as a rectangle with 30-pixel-wide corner arcs.
        /// Pixels outside it are neither drawn nor clickable. For a height of 258, the left edge
        /// runs from y=30 to y=228.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base call raises the Paint event first, so the frame strips below are drawn over
            // anything a Paint handler draws.
            base.OnPaint(e);
            Graphics g = e.Graphics;

            // For a borderless form the window size equals the client size, 360x258 as set in
            // InitializeComponent.
            int h = this.Height;
            int w = this.Width;

            GraphicsPath gp = new GraphicsPath();
            // Each corner arc sits in a 30x30 box, so its radius is 15, while the edge lines start
            // and stop 30 from the corners; GraphicsPath joins each arc's end to the next line
            // with a straight segment. The top-left arc runs from (15,0) to (0,15).
            gp.AddArc(new System.Drawing.Rectangle(0, 0, 30, 30), -90, -90);
            gp.AddLine(new Point(0, 30), new Point(0, h - 30));
            gp.AddArc(new Rectangle(0, h - 30, 30, 30), 180, -90);
            gp.AddLine(new Point(30, h), new Point(w - 30, h));
            gp.AddArc(new Rectangle(w - 30, h - 30, 30, 30), -270, -90);
            gp.AddLine(new Point(w, h - 30), new Point(w, 30));
            gp.AddArc(w - 30, 0, 30, 30, 0, -90);
            gp.AddLine(new Point(30, 0), new Point(w - 30, 0));
            // Joins the end of the top edge back to the start of the first arc, so the Region
            // encloses a single closed shape.
            gp.CloseFigure();
            // Each paint builds a new Region, so the one it replaces is disposed here to release
            // it.
            Region oldRegion = this.Region;
            this.Region = new Region(gp);
            if (oldRegion != null)
                oldRegion.Dispose();
            gp.Dispose();

            // The fixed 250 and 350 match the 360x258 size set in InitializeComponent, so they
            // must change with it.
            using (SolidBrush frameBrush = new SolidBrush(Color.FromArgb(102, 110, 133)))
            {
                // The bottom strip covers y=250 to 265; on a 258-pixel window only its top 8 rows
                // are visible. The left strip is 20 pixels wide, and the right strip covers x=350
                // to 360.
                g.FillRectangle(frameBrush, new Rectangle(0, 250, w, 15));
                g.FillRectangle(frameBrush, new Rectangle(0, 1, 20, h));
                g.FillRectangle(frameBrush, new Rectangle(350, 0, 10, h));
            }
            
        }

        private void settings_Click(object sender, EventArgs e)
        {
        }

       

        /// <summary>
        /// Closing a modal dialog this way returns DialogResult.Cancel.
        /// </summary>
        private void Cancel_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns the field as is: null until something assigns it.
        /// </summary>
        public string ServerName
        {
            get
            {
                return serverName;
            }
        }
      
    }

}
