/*
 * Runs the update after the user confirms it. Load shows the confirmation, checks that the program
 * folder is writable and shows the form. Shown stops running copies of the program, waits until
 * its executable can be opened, then downloads and installs each pending update on worker threads
 * while the UI thread polls their progress. The blnCancelled flag, set when the user closes the
 * window, is shared with those polling loops and stops them. The Close button appears only after
 * every update has installed, and relaunches the program if a copy was stopped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

namespace SelectionUpdater
{
    public class MainDialog : Form
    {
        private Label lblDownload;
        private ProgressBar pgbrUpdate;
        private Label lblUpdateCount;
        private TextBox txtDetail;
        private Button btnClose;
        private WebBrowser webDetail;
        private Container components = null;

        /// <summary>
        /// Gives the update list, the install folder, the server base URL and the record of the
        /// last update.
        /// </summary>
        private UpdateManager m_Manager;
        /// <summary>
        /// Holds the current download or install worker so that FormClosing can abort it.
        /// </summary>
        private Thread updateThread;
        /// <summary>
        /// Set when a running copy of the program was stopped, so btnClose_Click knows to start it
        /// again.
        /// </summary>
        private bool blnKilledApp;
        /// <summary>
        /// Checked by the polling loops in MainDialog_Shown after each DoEvents, because the close
        /// handler runs inside those calls.
        /// </summary>
        private bool blnCancelled;

        public MainDialog(UpdateManager theManager)
        {
            InitializeComponent();
            m_Manager = theManager;
            blnKilledApp=false;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components!=null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainDialog));
            this.lblDownload = new Label();
            this.pgbrUpdate = new ProgressBar();
            this.lblUpdateCount = new Label();
            this.txtDetail = new TextBox();
            this.btnClose = new Button();
            this.webDetail = new WebBrowser();
            this.SuspendLayout();
            // 
            // lblDownload
            // 
            this.lblDownload.AutoSize = true;
            this.lblDownload.Location = new Point(12, 9);
            this.lblDownload.Name = "lblDownload";
            this.lblDownload.Size = new Size(121, 13);
            this.lblDownload.TabIndex = 0;
            this.lblDownload.Text = "Downloading Updates...";
            // 
            // pgbrUpdate
            // 
            this.pgbrUpdate.Location = new Point(15, 37);
            this.pgbrUpdate.Name = "pgbrUpdate";
            this.pgbrUpdate.Size = new Size(329, 23);
            this.pgbrUpdate.TabIndex = 1;
            // 
            // lblUpdateCount
            // 
            this.lblUpdateCount.AutoSize = true;
            this.lblUpdateCount.Location = new Point(313, 9);
            this.lblUpdateCount.Name = "lblUpdateCount";
            this.lblUpdateCount.Size = new Size(12, 13);
            this.lblUpdateCount.TabIndex = 2;
            this.lblUpdateCount.Text = "/";
            // 
            // txtDetail
            // 
            this.txtDetail.Location = new Point(15, 73);
            this.txtDetail.Multiline = true;
            this.txtDetail.Name = "txtDetail";
            this.txtDetail.ReadOnly = true;
            this.txtDetail.ScrollBars = ScrollBars.Vertical;
            this.txtDetail.Size = new Size(328, 239);
            this.txtDetail.TabIndex = 3;
            this.txtDetail.Text = resources.GetString("txtDetail.Text");
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(249, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(94, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // webDetail
            // 
            this.webDetail.AllowWebBrowserDrop = false;
            this.webDetail.IsWebBrowserContextMenuEnabled = false;
            this.webDetail.Location = new Point(15, 73);
            this.webDetail.MinimumSize = new Size(20, 20);
            this.webDetail.Name = "webDetail";
            this.webDetail.Size = new Size(329, 239);
            this.webDetail.TabIndex = 5;
            this.webDetail.Url = new Uri("", UriKind.Relative);
            // 
            // MainDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(356, 324);
            this.Controls.Add(this.webDetail);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtDetail);
            this.Controls.Add(this.lblUpdateCount);
            this.Controls.Add(this.pgbrUpdate);
            this.Controls.Add(this.lblDownload);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainDialog";
            this.Text = "Updating";
            this.Load += new EventHandler(this.MainDialog_Load);
            this.Shown += new EventHandler(this.MainDialog_Shown);
            this.FormClosing += new FormClosingEventHandler(this.MainDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void MainDialog_Load(object sender, EventArgs e)
        {

            // Writes a test file to the install folder and deletes it, so missing write permission
            // ends the updater before anything is downloaded.
            string strTestFile=null;
            BinaryWriter writer=null;

            ConfirmInstall confirm = new ConfirmInstall();

            confirm.UpdateCount=m_Manager.GetUpdateCount();
            DialogResult res=confirm.ShowDialog();
            if(res==DialogResult.OK)
            {
                try
                {
                    strTestFile=m_Manager.m_sExePath+@"\Test.dat";
                    writer=new BinaryWriter(new FileStream(strTestFile,FileMode.OpenOrCreate));
                    writer.Write(true);
                    writer.Close();
                    File.Delete(strTestFile);
                }
                catch(System.Security.SecurityException)
                {
                    MessageBox.Show("You don't have the right directory permissions to update the Selection Program. Please contact your administrator.","Updater",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    Application.Exit();
                    return;
                }
                catch(UnauthorizedAccessException)
                {
                    MessageBox.Show("You don't have the right directory permissions to update the Selection Program. Please contact your administrator.","Updater",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    Application.Exit();
                    return;
                }
                catch(Exception ex)
                {
                    MessageBox.Show("Cannot update the Selection Program - you may not have the right permissions."+ex.Message+
                                      "Please contact your administrator or support.","Updater",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    Application.Exit();
                    return;
                }

                // Shows the form only after the confirmation and the write test, e.g. "1 / 3" when
                // three updates are pending.
                lblUpdateCount.Text="1 / "+m_Manager.GetUpdateCount();
                Show();
            }
            else if(res==DialogResult.Ignore)
            {
                //just say we've updated, even if we haven't
                m_Manager.SetLastUpdated(true);
                Application.Exit();
            }
            else
            {
                Application.Exit();
            }
        }

        private void MainDialog_Shown(object sender, EventArgs e)
        {
            UpdateVersion update=null;

            // Mono still raises Shown after Application.Exit in Load (Ignore, Cancel, failed write
            // test); the form is disposed by then and nothing may be installed.
            if(IsDisposed)
            {
                return;
            }

            this.Cursor=Cursors.WaitCursor;
            m_Manager.MergeUpdates();

            // Stops only processes whose executable is the one in this install folder, so copies
            // installed elsewhere keep running. Processes whose module can't be read or that have
            // already exited throw and are skipped.
            Process[] procs=Process.GetProcessesByName("SelectionProgram");
            for(int i=0;i<procs.Length;i++)
            {
                try
                {
                    if(procs[i].MainModule.FileName.Equals(m_Manager.m_sExePath+"\\SelectionProgram.exe",StringComparison.CurrentCultureIgnoreCase))
                    {
                        procs[i].Kill();
                        blnKilledApp=true;
                    }
                }
                catch(Win32Exception) {}
                catch(InvalidOperationException) {}
            }

            //wait a couple seconds for the app to actually quit
            Thread.Sleep(2000);
            Application.DoEvents();

            // Fails if the executable is still locked and the user chooses Cancel.
            if(!CheckProgramStatus())
            {
                Application.Exit();
                return;
            }

            int i1=1;

            if(m_Manager.HasHTMLInformation())
            {
                webDetail.Url=new Uri(m_Manager.m_sUrlPath+"/"+m_Manager.GetHTMLInformation());

            } else
            {
                // With no HTML page, the form shrinks by the detail area's height and a further
                // 12, e.g. a height of 360 with the 239-high box gives 121 - 12 = 109.
                int diff=Height - txtDetail.Height;
                Height = diff - 12;
            }

            while(m_Manager.HasMoreUpdates())
            {
                update=m_Manager.GetNextUpdate();
                lblUpdateCount.Text=i1.ToString()+" / "+m_Manager.GetUpdateCount();
                // The bar counts files, so each update resets it to run from 0 to its own file
                // count.
                pgbrUpdate.Maximum=update.alstFiles.Count;
                pgbrUpdate.Value=0;

                update.SetPaths(m_Manager.m_sUrlPath,m_Manager.m_sExePath);

                updateThread=new Thread(new ThreadStart(update.PerformDownloadThread));
                updateThread.Start();
                lblDownload.Text="Downloading Updates...";
                // Polls FilesDone on the UI thread while the worker runs, and DoEvents keeps the
                // window responsive and lets the close handler run.
                while(updateThread.IsAlive && !blnCancelled)
                {
                    pgbrUpdate.Value=update.FilesDone();
                    Refresh();
                    Application.DoEvents();
                }
                if(blnCancelled)
                    return;
                    
                if(!update.DownloadSuccessful())
                {
                    MessageBox.Show("Your program was not fully updated.\n\n"+update.GetErrors()+"Contact your local office or system administrator for assistance.",
                                   "Product Selection Program",MessageBoxButtons.OK,MessageBoxIcon.Stop);
                    Application.Exit();
                    return;
                }

                // Checks again that the executable is free to write, because the program may have
                // been started again during the download.
                if(!CheckProgramStatus())
                {
                    Application.Exit();
                    return;
                }

                lblDownload.Text="Installing Update...";
                Application.DoEvents();
                updateThread=new Thread(new ThreadStart(update.InstallUpdateThread));
                updateThread.Start();
                while(updateThread.IsAlive && !blnCancelled)
                {
                    pgbrUpdate.Value=update.FilesDone();
                    Refresh();
                    Application.DoEvents();
                }
                if(blnCancelled)
                    return;

                // The last-updated record moves forward only after a successful install, so a
                // failed run leaves it at the last completed update.
                if(update.InstallSuccessful())
                {
                    //update lastmodified date here
                    m_Manager.SetLastUpdated(update.Version,update.Revision);
                    pgbrUpdate.Value=pgbrUpdate.Maximum;
                } 
                else
                {
                    MessageBox.Show("Your program was not fully updated.\n\n"+update.GetErrors()+"Contact your local office or system administrator for assistance.",
                                   "Product Selection Program",MessageBoxButtons.OK,MessageBoxIcon.Stop);
                    Application.Exit();
                    return;
                }

                i1=i1+1;
            }

            this.Cursor=Cursors.Default;

            System.Media.SystemSounds.Asterisk.Play();
            lblDownload.Text="Update Complete";
            btnClose.Visible=true;
        }


        /// <summary>
        /// Tries to open the program's executable for exclusive read/write, after clearing its
        /// attributes, until this succeeds. After the first failure it waits 3 seconds and retries
        /// quietly. After the next failure it asks the user to Retry or Cancel. Retry starts the
        /// quiet-wait cycle again, and Cancel returns false.
        /// </summary>
        private bool CheckProgramStatus()
        {

            string strApp=null;
            bool blnDone=false,blnFirst=true;


            Exception exc = null;
            BinaryWriter writer = null;


            while(blnDone==false)
            {
                try
                {
                    strApp=m_Manager.m_sExePath+@"\SelectionProgram.exe";
                    File.SetAttributes(strApp,FileAttributes.Normal);
                    writer=new BinaryWriter(new FileStream(strApp,FileMode.Open,FileAccess.ReadWrite,FileShare.None));
                    writer.Close();
                    blnDone=true;
                }
                catch(Exception ex)
                {
                    exc=ex;
                    if(blnFirst)
                    {
                        Thread.Sleep(3000);
                        Application.DoEvents();
                        blnFirst=false;
                    } else
                    {
                        if(MessageBox.Show("Please close the Product Selection Program before attempting to update.\nIf this is a network install, please ask all other users to quit.\n("+exc.Message+")",
                                      "Updater",MessageBoxButtons.RetryCancel,MessageBoxIcon.Warning)==DialogResult.Retry)
                        {
                            blnDone=false;
                        } else
                        {
                            blnDone=false;
                            return false;
                        }

                        blnFirst=true;
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Only a close by the user asks for confirmation. The Application.Exit calls in this form
        /// close it with a different CloseReason, so they pass without a prompt.
        /// </summary>
        private void MainDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(e.CloseReason==CloseReason.UserClosing)
            {
                if(MessageBox.Show("Are you sure you wish to cancel the update? Your program may be unstable.","Product Selection Program",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Asterisk)==DialogResult.Yes)
                {

                    // Setting the flag first makes the polling loop in MainDialog_Shown return
                    // instead of going on to the next step.
                    blnCancelled=true;
                    if(updateThread!=null)
                    {updateThread.Abort();}

                    Application.Exit();
                } else
                { e.Cancel=true;}
            }
                
        }

        private void btnClose_Click(object sender, EventArgs e)
        {

            // Restarts the program only if MainDialog_Shown stopped a running copy of it.
            if(blnKilledApp)
            {
                System.Diagnostics.Process.Start(m_Manager.m_sExePath+"\\SelectionProgram.exe");
            }

            Application.Exit();

        }
    }
}
