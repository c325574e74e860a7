/*
 * A fixed-size modal dialog that shows one message above an OK button; ShowBox builds it, blocks
 * until the user closes it, then disposes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PingApps
{
    /// <summary>
    /// The program's plain message dialog: the message and an OK button.
    /// </summary>
    public class custommessagebox : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label message_lbl;
        private System.Windows.Forms.Button ok_btn;

        public custommessagebox(string message)
        {
            InitializeComponent();
            // Trim strips the leading "\r" that pingEmail puts before each message, while line
            // breaks inside the text stay.
            message_lbl.Text = message.Trim();
        }

        private void InitializeComponent()
        {
            this.message_lbl = new System.Windows.Forms.Label();
            this.ok_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // message_lbl
            // 
            this.message_lbl.Location = new System.Drawing.Point(12, 12);
            this.message_lbl.Name = "message_lbl";
            this.message_lbl.Size = new System.Drawing.Size(316, 58);
            this.message_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ok_btn
            // 
            this.ok_btn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok_btn.Location = new System.Drawing.Point(133, 78);
            this.ok_btn.Name = "ok_btn";
            this.ok_btn.Size = new System.Drawing.Size(75, 23);
            this.ok_btn.Text = "OK";
            // 
            // custommessagebox
            // 
            this.AcceptButton = this.ok_btn;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(340, 112);
            this.Controls.Add(this.message_lbl);
            this.Controls.Add(this.ok_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "custommessagebox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ping Tool";
            this.ResumeLayout(false);
        }

        public static void ShowBox(string message)
        {
            using (custommessagebox box = new custommessagebox(message))
            {
                box.ShowDialog();
            }
        }
    }
}
