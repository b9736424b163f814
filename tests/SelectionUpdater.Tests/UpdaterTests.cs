/*
 * Starts python3's http.server on a free loopback port for each test, serving the update-server
 * folder, and gives UpdateManager that URL and a new temporary install folder.
 * UpdateManager.RegistryPath is static and shared, so parallel runs are turned off for the
 * assembly, and both the constructor and Dispose clear the test key. The tests check three things:
 * confirmed updates land in the install folder with version and date recorded, a recorded version
 * leaves older updates out, and a file missing on the server fails the download and is named.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using SelectionUpdater;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs updates from the stand-in update server (stubs/update-server), served by python3's
/// http.server on a free 127.0.0.1 port, into a scratch install folder. The installed version is
/// recorded under a test registry key instead of the program's.
/// </summary>
public class UpdaterTests : IDisposable
{
    /// <summary>
    /// The folder is resolved five directories above the build output; the expected file contents
    /// are also read from here.
    /// </summary>
    static readonly string ServerFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/update-server"));

    Process m_Server;
    string m_sUrl;
    string m_sInstall = Path.Combine(Path.GetTempPath(), "SelectionUpdater.Tests." + Guid.NewGuid().ToString("N"));

    public UpdaterTests()
    {
        // Binding port 0 lets the system choose a free port, which is read and then released for
        // the server to bind.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        ProcessStartInfo start = new ProcessStartInfo("python3", "-m http.server " + port + " -b 127.0.0.1 -d \"" + ServerFolder + "\"");
        start.UseShellExecute = false;
        // Both streams are redirected and read asynchronously, so the server's request log cannot
        // fill a pipe and block it.
        start.RedirectStandardOutput = true;
        start.RedirectStandardError = true;
        m_Server = Process.Start(start);
        m_Server.BeginOutputReadLine();
        m_Server.BeginErrorReadLine();
        // The loop tries up to 100 connections 100 ms apart, about ten seconds, and stops at the
        // first that succeeds; if none does, the constructor carries on anyway.
        for (int i = 0; i < 100; i++)
        {
            try { new TcpClient("127.0.0.1", port).Close(); break; }
            catch (SocketException) { Thread.Sleep(100); }
        }

        m_sUrl = "http://127.0.0.1:" + port;
        Directory.CreateDirectory(m_sInstall);
        // Pointing the static path at a test key before any manager exists keeps the program's own
        // key untouched; deleting the tree, with no error if it is absent, starts each test with
        // no version installed.
        UpdateManager.RegistryPath = @"Software\SelectionProgram.Tests";
        Registry.CurrentUser.DeleteSubKeyTree(UpdateManager.RegistryPath, false);
    }

    public void Dispose()
    {
        m_Server.Kill();
        Directory.Delete(m_sInstall, true);
        Registry.CurrentUser.DeleteSubKeyTree(UpdateManager.RegistryPath, false);
    }

    static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    /// <summary>
    /// As the updater's Main runs it after finding updates: MainDialog asks with ConfirmInstall
    /// (Install is clicked), downloads and installs each update, and Close ends the run.
    /// </summary>
    [Fact]
    public void ConfirmedUpdatesAreDownloadedInstalledAndRecorded()
    {
        File.WriteAllText(Path.Combine(m_sInstall, "SelectionProgram.exe"), "");
        UpdateManager manager = new UpdateManager(m_sUrl, m_sInstall);
        manager.CheckForUpdates();
        // With nothing recorded, both updates on the server, 3.1 and 3.2, are pending.
        Assert.Equal(2, manager.GetUpdateCount());
        MainDialog dialog = new MainDialog(manager);
        List<string> messages = new List<string>();
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 50;
        // The timer ticks on the UI thread inside Application.Run. It clicks Install on the
        // confirmation, records and closes any message box, and clicks Close once lblDownload
        // reads Update Complete, which ends Run.
        timer.Tick += delegate
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (form is ConfirmInstall && form.Visible)
                {
                    Field<Button>(form, "btnInstall").PerformClick();
                }
                else if (form.GetType().Name.Contains("MessageBox"))
                {
                    messages.Add(form.Text);
                    form.Close();
                }
            }
            if (Field<Label>(dialog, "lblDownload").Text == "Update Complete")
            {
                Field<Button>(dialog, "btnClose").PerformClick();
            }
        };
        timer.Start();
        Application.Run(dialog);
        timer.Dispose();

        Assert.Empty(messages);
        // Each update's own file comes from its own version folder, which shows both were applied.
        Assert.Equal(File.ReadAllText(Path.Combine(ServerFolder, "3.1/Resources/StandInData.txt")), File.ReadAllText(Path.Combine(m_sInstall, "Resources/StandInData.txt")));
        Assert.Equal(File.ReadAllText(Path.Combine(ServerFolder, "3.2/Resources/UpdateNotes.txt")), File.ReadAllText(Path.Combine(m_sInstall, "Resources/UpdateNotes.txt")));
        RegistryKey key = Registry.CurrentUser.OpenSubKey(UpdateManager.RegistryPath);
        // After 3.2 the key holds minor 3, revision 2 and today's date.
        Assert.Equal(3, key.GetValue("DataVersionMinor"));
        Assert.Equal(2, key.GetValue("DataVersionRevision"));
        Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), key.GetValue("DataLastUpdate"));
    }

    [Fact]
    public void InstalledVersionLeavesOlderUpdatesOut()
    {
        // The version is recorded by one manager and checked by another, so it must be read back
        // from the registry; only 3.2 is left.
        new UpdateManager(m_sUrl, m_sInstall).SetLastUpdated(3, 1);
        UpdateManager manager = new UpdateManager(m_sUrl, m_sInstall);
        manager.CheckForUpdates();
        Assert.Equal(1, manager.GetUpdateCount());
        Assert.Equal(2, manager.GetNextUpdate().Revision);
    }

    [Fact]
    public void MissingFileOnServerFailsDownloadAndIsNamed()
    {
        UpdateManager manager = new UpdateManager(m_sUrl, m_sInstall);
        manager.CheckForUpdates();
        UpdateVersion update = manager.GetNextUpdate();
        // A file absent from the server is added to the update's list, the paths are set from the
        // manager, and the download method is called directly on the test thread.
        update.alstFiles.Add("Resources/NotOnServer.txt");
        update.SetPaths(manager.m_sUrlPath, manager.m_sExePath);
        update.PerformDownloadThread();
        Assert.False(update.DownloadSuccessful());
        Assert.Contains("Resources/NotOnServer.txt", update.GetErrors());
    }
}
