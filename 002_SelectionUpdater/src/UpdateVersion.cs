using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;

namespace SelectionUpdater
{
    /// <summary>
    /// One update of the update list: the version it brings (Selection Program 5.Version.Revision)
    /// and its files, as paths relative to the install folder. The files are downloaded from
    /// url/Version.Revision/file into a temporary folder, then copied into the install folder.
    /// Both steps run on a worker thread; FilesDone counts the files of the running step.
    /// </summary>
    public class UpdateVersion
    {
        public int Version;
        public int Revision;
        public string Information="";
        public ArrayList alstFiles=new ArrayList();

        private string m_sUrlPath,m_sExePath,m_sDownloadPath;
        private volatile int m_iFilesDone;
        private bool m_blnDownloaded,m_blnInstalled;
        private StringBuilder m_sbErrors=new StringBuilder();

        public void SetPaths(string sUrlPath,string sExePath)
        {
            m_sUrlPath=sUrlPath+"/"+Version+"."+Revision;
            m_sExePath=sExePath;
            m_sDownloadPath=Path.Combine(Path.GetTempPath(),"SelectionUpdater."+Version+"."+Revision);
        }

        public void PerformDownloadThread()
        {
            WebClient client=new WebClient();

            m_iFilesDone=0;
            foreach(string strFile in alstFiles)
            {
                try
                {
                    string strTarget=LocalPath(m_sDownloadPath,strFile);
                    Directory.CreateDirectory(Path.GetDirectoryName(strTarget));
                    client.DownloadFile(m_sUrlPath+"/"+strFile,strTarget);
                }
                catch(Exception ex)
                {
                    m_sbErrors.Append("Could not download "+strFile+": "+ex.Message+"\n");
                }
                m_iFilesDone=m_iFilesDone+1;
            }
            m_blnDownloaded=m_sbErrors.Length==0;
        }

        public void InstallUpdateThread()
        {
            m_iFilesDone=0;
            foreach(string strFile in alstFiles)
            {
                try
                {
                    string strTarget=LocalPath(m_sExePath,strFile);
                    Directory.CreateDirectory(Path.GetDirectoryName(strTarget));
                    File.Copy(LocalPath(m_sDownloadPath,strFile),strTarget,true);
                }
                catch(Exception ex)
                {
                    m_sbErrors.Append("Could not install "+strFile+": "+ex.Message+"\n");
                }
                m_iFilesDone=m_iFilesDone+1;
            }
            m_blnInstalled=m_sbErrors.Length==0;
            if(m_blnInstalled && Directory.Exists(m_sDownloadPath))
            {
                Directory.Delete(m_sDownloadPath,true);
            }
        }

        private static string LocalPath(string strFolder,string strFile)
        {
            return Path.Combine(strFolder,strFile.Replace('/',Path.DirectorySeparatorChar));
        }

        public int FilesDone()
        {
            return m_iFilesDone;
        }

        public bool DownloadSuccessful()
        {
            return m_blnDownloaded;
        }

        public bool InstallSuccessful()
        {
            return m_blnInstalled;
        }

        /// <summary>
        /// One line per failed file, followed by a blank line (the message box text goes on after it).
        /// </summary>
        public string GetErrors()
        {
            return m_sbErrors.ToString()+"\n";
        }
    }
}
