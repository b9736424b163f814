using System;
using System.Collections;
using System.Globalization;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

namespace SelectionUpdater
{
    /// <summary>
    /// Reads the update list (updates.xml, oldest update first) from the update server and keeps the
    /// updates newer than the installed data version. The installed version and the date of the
    /// last check are kept under HKEY_CURRENT_USER\Software\SelectionProgram (values
    /// DataVersionMinor, DataVersionRevision, DataLastUpdate as "yyyy-MM-dd"), where the Selection
    /// Program reads them for "You are running Version 5.m.r".
    /// </summary>
    public class UpdateManager
    {
        public static string RegistryPath=@"Software\SelectionProgram";

        public string m_sExePath;
        public string m_sUrlPath;

        private ArrayList m_alstUpdates=new ArrayList();
        private int m_iNext=0;

        public UpdateManager(string sUrlPath,string sExePath)
        {
            m_sUrlPath=sUrlPath.TrimEnd('/');
            m_sExePath=sExePath;
        }

        /// <summary>
        /// Fetches the update list and keeps the updates past the installed version. A server that
        /// can't be reached throws a WebException. When a proxy asks for credentials, ProxyAuthDlg
        /// asks the user, and the proxy given there is used for the downloads as well.
        /// </summary>
        public void CheckForUpdates()
        {
            WebClient client=new WebClient();
            XmlDocument doc=new XmlDocument();
            string strList=null;

            while(strList==null)
            {
                try
                {
                    strList=client.DownloadString(m_sUrlPath+"/updates.xml");
                }
                catch(WebException ex)
                {
                    HttpWebResponse response=ex.Response as HttpWebResponse;
                    if(response==null || response.StatusCode!=HttpStatusCode.ProxyAuthenticationRequired)
                    {
                        throw;
                    }

                    ProxyAuthDlg dlg=new ProxyAuthDlg();
                    dlg.Proxy=WebRequest.DefaultWebProxy.GetProxy(new Uri(m_sUrlPath)).ToString();
                    if(dlg.ShowDialog()!=DialogResult.OK)
                    {
                        throw;
                    }
                    WebProxy proxy=new WebProxy(dlg.Proxy);
                    proxy.Credentials=new NetworkCredential(dlg.Username,dlg.Password);
                    WebRequest.DefaultWebProxy=proxy;
                    client.Proxy=proxy;
                }
            }
            doc.LoadXml(strList);

            int iMinor=0,iRevision=0;
            RegistryKey key=Registry.CurrentUser.OpenSubKey(RegistryPath);
            if(key!=null)
            {
                iMinor=Convert.ToInt32(key.GetValue("DataVersionMinor",0));
                iRevision=Convert.ToInt32(key.GetValue("DataVersionRevision",0));
                key.Close();
            }

            foreach(XmlElement el in doc.SelectNodes("/updates/update"))
            {
                UpdateVersion update=new UpdateVersion();
                update.Version=int.Parse(el.GetAttribute("version"));
                update.Revision=int.Parse(el.GetAttribute("revision"));
                update.Information=el.GetAttribute("info");
                foreach(XmlElement file in el.SelectNodes("file"))
                {
                    update.alstFiles.Add(file.InnerText.Trim());
                }
                if(update.Version>iMinor || (update.Version==iMinor && update.Revision>iRevision))
                {
                    m_alstUpdates.Add(update);
                }
            }
        }

        public int GetUpdateCount()
        {
            return m_alstUpdates.Count;
        }

        /// <summary>
        /// A file that a later pending update brings again is taken from the later update only; an
        /// update left without files is dropped (the later update's version is recorded instead).
        /// </summary>
        public void MergeUpdates()
        {
            for(int i=m_alstUpdates.Count-2;i>=0;i--)
            {
                UpdateVersion update=(UpdateVersion)m_alstUpdates[i];
                for(int j=i+1;j<m_alstUpdates.Count;j++)
                {
                    foreach(string strFile in ((UpdateVersion)m_alstUpdates[j]).alstFiles)
                    {
                        update.alstFiles.Remove(strFile);
                    }
                }
                if(update.alstFiles.Count==0)
                {
                    m_alstUpdates.RemoveAt(i);
                }
            }
        }

        public bool HasMoreUpdates()
        {
            return m_iNext<m_alstUpdates.Count;
        }

        public UpdateVersion GetNextUpdate()
        {
            m_iNext=m_iNext+1;
            return (UpdateVersion)m_alstUpdates[m_iNext-1];
        }

        public bool HasHTMLInformation()
        {
            return GetHTMLInformation()!="";
        }

        /// <summary>
        /// The page (relative to the server address) of the newest pending update that has one.
        /// </summary>
        public string GetHTMLInformation()
        {
            for(int i=m_alstUpdates.Count-1;i>=0;i--)
            {
                if(((UpdateVersion)m_alstUpdates[i]).Information!="")
                {
                    return ((UpdateVersion)m_alstUpdates[i]).Information;
                }
            }
            return "";
        }

        /// <summary>
        /// Records today as the date of the last check; with blnMarkInstalled the newest pending
        /// update is recorded as installed too (the user chose to skip the updates).
        /// </summary>
        public void SetLastUpdated(bool blnMarkInstalled)
        {
            if(blnMarkInstalled && m_alstUpdates.Count>0)
            {
                UpdateVersion newest=(UpdateVersion)m_alstUpdates[m_alstUpdates.Count-1];
                SetLastUpdated(newest.Version,newest.Revision);
                return;
            }
            RegistryKey key=Registry.CurrentUser.CreateSubKey(RegistryPath);
            key.SetValue("DataLastUpdate",DateTime.Today.ToString("yyyy-MM-dd",CultureInfo.InvariantCulture));
            key.Close();
        }

        public void SetLastUpdated(int iVersion,int iRevision)
        {
            RegistryKey key=Registry.CurrentUser.CreateSubKey(RegistryPath);
            key.SetValue("DataVersionMinor",iVersion);
            key.SetValue("DataVersionRevision",iRevision);
            key.SetValue("DataLastUpdate",DateTime.Today.ToString("yyyy-MM-dd",CultureInfo.InvariantCulture));
            key.Close();
        }
    }
}
