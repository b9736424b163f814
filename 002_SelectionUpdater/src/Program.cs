using System;
using System.Configuration;
using System.Net;
using System.Windows.Forms;

namespace SelectionUpdater
{
    /// <summary>
    /// Started from the Selection Program's folder (Preferences, "Check for updates"), without
    /// arguments. The update server's address is the UpdateServer setting of the config file.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();

            UpdateManager manager=new UpdateManager(ConfigurationManager.AppSettings["UpdateServer"],Application.StartupPath);
            try
            {
                manager.CheckForUpdates();
            }
            catch(WebException ex)
            {
                MessageBox.Show("Could not check for updates.\n\n"+ex.Message+"\n\nContact your local office or system administrator for assistance.",
                                "Updater",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }

            if(manager.GetUpdateCount()==0)
            {
                manager.SetLastUpdated(false);
                MessageBox.Show("The Product Selection Program is up to date.","Updater",MessageBoxButtons.OK,MessageBoxIcon.Information);
                return;
            }

            Application.Run(new MainDialog(manager));
        }
    }
}
