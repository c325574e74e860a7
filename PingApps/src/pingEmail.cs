/*
 * Collects a recipient, subject, body and a list of attachment paths, and sends them as one
 * message with SmtpClient. The four SMTP values are read from settings.getSavedValue each time the
 * form is constructed. The settings icon opens the settings dialog and, on OK, replaces those
 * values. Send checks the recipient and server first, then builds the client and the message
 * inside one try. Any failure, from port parsing to delivery, is shown in a custommessagebox and
 * leaves the form open with its input; success closes it with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace PingApps
{
    /// <summary>
    /// Emails a report: To, Subject, the message and the attachments, sent through the SMTP
    /// server of the settings dialog. Values saved there are used until the dialog changes them.
    /// </summary>
    public class pingEmail : System.Windows.Forms.Form
    {
        public System.Windows.Forms.TextBox to_txt;
        public System.Windows.Forms.TextBox subject_txt;
        public System.Windows.Forms.TextBox message_txt;
        public System.Windows.Forms.ListBox attachments_lst;
        public System.Windows.Forms.Button browse_btn;
        public System.Windows.Forms.Button send_btn;
        public System.Windows.Forms.Button cancel_btn;
        public System.Windows.Forms.PictureBox settings_pbbox;
        private System.Windows.Forms.Label to_lbl;
        private System.Windows.Forms.Label subject_lbl;
        private System.Windows.Forms.Label attachments_lbl;

        /// <summary>
        /// These initializers run before the constructor body, so each new form starts from the
        /// saved values and not from any values an earlier form's settings dialog set.
        /// </summary>
        private string smtpServer = settings.getSavedValue("Server");
        private string smtpPort = settings.getSavedValue("Port");
        private string smtpUser = settings.getSavedValue("UserName");
        private string smtpPassword = settings.getSavedValue("Password");

        public pingEmail()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.to_lbl = new System.Windows.Forms.Label();
            this.subject_lbl = new System.Windows.Forms.Label();
            this.attachments_lbl = new System.Windows.Forms.Label();
            this.to_txt = new System.Windows.Forms.TextBox();
            this.subject_txt = new System.Windows.Forms.TextBox();
            this.message_txt = new System.Windows.Forms.TextBox();
            this.attachments_lst = new System.Windows.Forms.ListBox();
            this.browse_btn = new System.Windows.Forms.Button();
            this.send_btn = new System.Windows.Forms.Button();
            this.cancel_btn = new System.Windows.Forms.Button();
            this.settings_pbbox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // labels
            // 
            this.to_lbl.Location = new System.Drawing.Point(12, 15);
            this.to_lbl.Size = new System.Drawing.Size(70, 17);
            this.to_lbl.Text = "To";
            this.subject_lbl.Location = new System.Drawing.Point(12, 43);
            this.subject_lbl.Size = new System.Drawing.Size(70, 17);
            this.subject_lbl.Text = "Subject";
            this.attachments_lbl.Location = new System.Drawing.Point(12, 205);
            this.attachments_lbl.Size = new System.Drawing.Size(70, 17);
            this.attachments_lbl.Text = "Attachments";
            // 
            // to_txt
            // 
            this.to_txt.Location = new System.Drawing.Point(88, 12);
            this.to_txt.Name = "to_txt";
            this.to_txt.Size = new System.Drawing.Size(300, 20);
            // 
            // subject_txt
            // 
            this.subject_txt.Location = new System.Drawing.Point(88, 40);
            this.subject_txt.Name = "subject_txt";
            this.subject_txt.Size = new System.Drawing.Size(300, 20);
            this.subject_txt.Text = "Ping Tool report";
            // 
            // message_txt
            // 
            this.message_txt.Location = new System.Drawing.Point(12, 70);
            this.message_txt.Multiline = true;
            this.message_txt.Name = "message_txt";
            this.message_txt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.message_txt.Size = new System.Drawing.Size(410, 125);
            // 
            // attachments_lst
            // 
            this.attachments_lst.Location = new System.Drawing.Point(88, 205);
            this.attachments_lst.Name = "attachments_lst";
            this.attachments_lst.Size = new System.Drawing.Size(270, 56);
            // 
            // browse_btn
            // 
            this.browse_btn.Image = global::PingApps.Properties.Resources.browse_default_52x21;
            this.browse_btn.Location = new System.Drawing.Point(364, 205);
            this.browse_btn.Name = "browse_btn";
            this.browse_btn.Size = new System.Drawing.Size(58, 23);
            this.browse_btn.Text = "Browse";
            this.browse_btn.Click += new System.EventHandler(this.browse_btn_Click);
            // 
            // send_btn
            // 
            this.send_btn.Image = global::PingApps.Properties.Resources.send_default_52x21;
            this.send_btn.Location = new System.Drawing.Point(282, 272);
            this.send_btn.Name = "send_btn";
            this.send_btn.Size = new System.Drawing.Size(66, 23);
            this.send_btn.Text = "Send";
            this.send_btn.Click += new System.EventHandler(this.send_btn_Click);
            // 
            // cancel_btn
            // 
            this.cancel_btn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel_btn.Image = global::PingApps.Properties.Resources.cancel_default_52x21;
            this.cancel_btn.Location = new System.Drawing.Point(356, 272);
            this.cancel_btn.Name = "cancel_btn";
            this.cancel_btn.Size = new System.Drawing.Size(66, 23);
            this.cancel_btn.Text = "Cancel";
            // 
            // settings_pbbox
            // 
            this.settings_pbbox.Image = global::PingApps.Properties.Resources.setting_icon;
            this.settings_pbbox.Location = new System.Drawing.Point(398, 10);
            this.settings_pbbox.Name = "settings_pbbox";
            this.settings_pbbox.Size = new System.Drawing.Size(23, 22);
            this.settings_pbbox.Click += new System.EventHandler(this.settings_pbbox_Click);
            // 
            // pingEmail
            // 
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cancel_btn;
            this.ClientSize = new System.Drawing.Size(434, 306);
            this.Controls.Add(this.to_lbl);
            this.Controls.Add(this.subject_lbl);
            this.Controls.Add(this.attachments_lbl);
            this.Controls.Add(this.to_txt);
            this.Controls.Add(this.subject_txt);
            this.Controls.Add(this.message_txt);
            this.Controls.Add(this.attachments_lst);
            this.Controls.Add(this.browse_btn);
            this.Controls.Add(this.send_btn);
            this.Controls.Add(this.cancel_btn);
            this.Controls.Add(this.settings_pbbox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "pingEmail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Email Report";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Paths are listed unchecked and duplicates are kept; a path that cannot be read only
        /// fails at send time, inside its try.
        /// </summary>
        public void addAttachments(string path)
        {
            attachments_lst.Items.Add(path);
        }

        private void browse_btn_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Application.StartupPath;
            // The dialog allows one file, so FileName is the whole selection; Cancel adds nothing.
            if (dialog.ShowDialog() == DialogResult.OK)
                addAttachments(dialog.FileName);
        }

        /// <summary>
        /// The settings dialog sets the SMTP server, port, user name and password for this email.
        /// </summary>
        private void settings_pbbox_Click(object sender, EventArgs e)
        {
            settings smtpSettings = new settings();
            // Cancel leaves all four values as they were; OK copies all four, even empty ones, so
            // clearing the server here makes Send refuse with the settings message.
            if (smtpSettings.ShowDialog(this) == DialogResult.OK)
            {
                smtpServer = smtpSettings.sendserver_txtfd.Text;
                smtpPort = smtpSettings.serverport_txt.Text;
                smtpUser = smtpSettings.username_txt.Text;
                smtpPassword = smtpSettings.pw_mtbox.Text;
            }
        }

        private void send_btn_Click(object sender, EventArgs e)
        {
            // A recipient of only spaces counts as empty; the leading "\r" of the message is
            // removed again by custommessagebox's Trim.
            if (to_txt.Text.Trim().Length == 0)
            {
                custommessagebox.ShowBox("\rPlease enter the email address");
                return;
            }
            if (smtpServer.Length == 0)
            {
                custommessagebox.ShowBox("\rPlease set the SMTP server in the settings");
                return;
            }
            try
            {
                // An empty port falls back to 25, and "587" gives 587; text such as "abc" makes
                // Convert.ToInt32 throw a FormatException, which the catch below reports.
                SmtpClient client = new SmtpClient(smtpServer, smtpPort.Length > 0 ? Convert.ToInt32(smtpPort) : 25);
                // With no user name the client sends no credentials, and the password is ignored.
                if (smtpUser.Length > 0)
                    client.Credentials = new NetworkCredential(smtpUser, smtpPassword);
                string from = smtpUser.IndexOf("@") != -1 ? smtpUser : "pingtool@" + smtpServer;
                // Mono's MailMessage.Dispose leaves the attachments' files open; their collection closes them.
                using (MailMessage mail = new MailMessage(from, to_txt.Text.Trim(), subject_txt.Text, message_txt.Text))
                using (mail.Attachments)
                {
                    // Items are cast to string, matching what addAttachments stores; an unreadable
                    // path throws here or in Send and lands in the catch.
                    foreach (string path in attachments_lst.Items)
                        mail.Attachments.Add(new Attachment(path));
                    client.Send(mail);
                }
                // Reached only after Send returns without an exception, so a caller of ShowDialog
                // sees OK only for a sent message.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // The text after "\r\n" is the exception's own message, shown on its own line
                // under the fixed sentence.
                custommessagebox.ShowBox("\rThe email could not be sent\r\n" + ex.Message);
            }
        }
    }
}
