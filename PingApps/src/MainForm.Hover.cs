/*
 * Gives the form's icons and buttons mouse feedback, and hides the settings panel (panel5) once
 * the pointer leaves it. Picture boxes swap between a default and an "over" image from the
 * resources. Pressing shows the default image, releasing shows the "over" image again, and leaving
 * restores the default. The two poll buttons show the same feedback by swapping their gradient
 * colours. The shared settingsPanel flag is set while the pointer rests on panel5 and cleared when
 * the pointer leaves it or is pressed there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Drawing.Printing;
using System.Net.Mail;


namespace PingApps
{
	public partial class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// MouseHover fires only after the pointer has rested briefly, so the flag is not set the
        /// instant the pointer enters.
        /// </summary>
        private void panel5_MouseHover(object sender, EventArgs e)
        {
            settingsPanel = true;
        }

        private void panel5_MouseLeave(object sender, EventArgs e)
        {
            // Moving onto one of the panel's own controls also raises MouseLeave; the pointer
            // has not left the panel then.
            if (panel5.ClientRectangle.Contains(panel5.PointToClient(Cursor.Position)))
                return;
            // The flag is cleared before the panel is hidden. SendToBack stops the hidden panel
            // from sitting above the controls it overlapped.
            settingsPanel = false;
            panel5.Visible = false;
            panel5.SendToBack();

        }

        private void panel5_MouseDown(object sender, MouseEventArgs e)
        {
            // A press clears the flag but leaves the panel visible; only MouseLeave hides it.
            settingsPanel = false;
        }

        private void WebResponsePanel_MouseHover(object sender, EventArgs e)
        {           
            // Hovering over the web response panel, the tree view or the graph label all route to
            // this one shared visibility method.
            settingsPanelVisibilty();
        }

        private void treeView1_MouseHover(object sender, EventArgs e)
        {            
            settingsPanelVisibilty();
        }

        private void viewGraphTextLabel_MouseHover(object sender, EventArgs e)
        {
            settingsPanelVisibilty();
        }

        private void settings_MouseHover(object sender, EventArgs e)
        {
            // The "over" image appears only after the hover delay, and MouseLeave restores the
            // default.
            this.settings.Image = global::PingApps.Properties.Resources.setting_over_23x22;
        }

        private void settings_MouseDown(object sender, MouseEventArgs e)
        {
            // The default image on press, with the "over" image back on release, makes the icon
            // look pushed in.
            this.settings.Image = global::PingApps.Properties.Resources.setting_default_23x22;
        }

        private void settings_MouseUp(object sender, MouseEventArgs e)
        {
            this.settings.Image = global::PingApps.Properties.Resources.setting_over_23x22;            
        }

        private void email_pbbox_MouseHover(object sender, EventArgs e)
        {
            // The email icon follows the same pattern as the settings icon, with mail_icon_23x22
            // as its resting image.
            email_pbbox.Image = global::PingApps.Properties.Resources.mail_over_23x22;      
        }

        private void email_pbbox_MouseLeave(object sender, EventArgs e)
        {
            email_pbbox.Image = global::PingApps.Properties.Resources.mail_icon_23x22;   
        }

        private void email_pbbox_MouseUp(object sender, MouseEventArgs e)
        {
            email_pbbox.Image = global::PingApps.Properties.Resources.mail_over_23x22;   
        }

        private void mainsave_pbbox_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing while still over the icon restores the hover image, not the resting one.
            mainsave_pbbox.Image = global::PingApps.Properties.Resources.report_over_23x22;   
        }

        private void mainsave_pbbox_MouseHover(object sender, EventArgs e)
        {
            mainsave_pbbox.Image = global::PingApps.Properties.Resources.report_over_23x22; 
        }

        private void mainsave_pbbox_MouseLeave(object sender, EventArgs e)
        {
            mainsave_pbbox.Image = global::PingApps.Properties.Resources.report_default_23x22;   
        }

        private void email_pbbox_MouseDown(object sender, MouseEventArgs e)
        {
            email_pbbox.Image = global::PingApps.Properties.Resources.mail_icon_23x22;   
        }

        private void settings_MouseLeave(object sender, EventArgs e)
        {
            this.settings.Image = global::PingApps.Properties.Resources.setting_default_23x22;  
        }

        private void mainsave_pbbox_MouseDown(object sender, MouseEventArgs e)
        {
            mainsave_pbbox.Image = global::PingApps.Properties.Resources.report_default_23x22; 
        }

       

        private void Addbutton_MouseLeave(object sender, EventArgs e)
        {
             // The add button uses 21x21 images, where the other icons use 23x22.
             Addbutton.Image = global::PingApps.Properties.Resources.add_default_21x21;   
        }

        private void Addbutton_MouseHover(object sender, EventArgs e)
        {
            Addbutton.Image = global::PingApps.Properties.Resources.add_over_21x21;   
        }

        private void Addbutton_MouseDown(object sender, MouseEventArgs e)
        {
            Addbutton.Image = global::PingApps.Properties.Resources.add_default_21x21;   
        }

        private void pollButton_MouseHover(object sender, EventArgs e)
        {
            // Hovering reverses the gradient: the darker 210,210,201 goes on top and the light
            // 249,249,249 at the bottom.
            pollButton.TopColor = Color.FromArgb(210, 210, 201);
            pollButton.BottomColor = Color.FromArgb(249, 249, 249);
        }

        private void pollButton_MouseLeave(object sender, EventArgs e)
        {
            // Leaving restores the resting gradient, light on top and darker at the bottom.
            pollButton.TopColor = Color.FromArgb(249, 249, 249);
            pollButton.BottomColor = Color.FromArgb(210, 210, 201);
        }

        private void pollButton_MouseDown(object sender, MouseEventArgs e)
        {
            // A press also shows the resting gradient, so the reversed hover colours vanish while
            // the button is held.
            pollButton.TopColor = Color.FromArgb(249, 249, 249);
            pollButton.BottomColor = Color.FromArgb(210, 210, 201);
        }

        private void pollCancel_MouseHover(object sender, EventArgs e)
        {
            // The cancel button uses the same two colours and the same hover-reversal as the poll
            // button.
            pollCancel.TopColor = Color.FromArgb(210, 210, 201);
            pollCancel.BottomColor = Color.FromArgb(249, 249, 249);    
        }

        private void pollCancel_MouseLeave(object sender, EventArgs e)
        {
            pollCancel.TopColor = Color.FromArgb(249, 249, 249);
            pollCancel.BottomColor = Color.FromArgb(210, 210, 201);     
        }

        private void pollCancel_MouseDown(object sender, MouseEventArgs e)
        {
            pollCancel.TopColor = Color.FromArgb(249, 249, 249);
            pollCancel.BottomColor = Color.FromArgb(210, 210, 201); 
        }

        private void PingPoll_Click(object sender, EventArgs e)
        {

        }
	}
}
