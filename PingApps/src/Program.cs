/*
 * Shows a splash window while the main window is built and its tip of the day fetched, then uses a
 * machine-wide named mutex so only one copy runs the main window; a second copy shows a message
 * and exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;
namespace PingApps
{
    static class Program
    {
        [STAThread]
        static void Main()
        {      
           
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The splash window stays up while the main window is built.
            Loading loading = new Loading();
            loading.Show();
            // Refresh paints the splash at once, since no message loop runs before
            // Application.Run.
            loading.Refresh();
            MainForm mainForm = new MainForm();
            //Getting Tip of the Day
            mainForm.getTipoftheday();
            loading.Close();

            using (Mutex processMutex = new Mutex(false, "Global\\" + appGuid))
            {
                // A zero timeout returns immediately; false means another process already holds
                // the mutex.
                if (!processMutex.WaitOne(0, false))
                {
                    System.Windows.Forms.MessageBox.Show("WelreRel Ping Tool instance is already running");// your message to the user
                    return;
                }


                GC.Collect();
                Application.Run(mainForm);
            }
        }
        private static string appGuid = "41c7b9e0-9fe8-4e95-a965-81b410fbadc0";
    }
}
