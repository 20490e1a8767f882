using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;

namespace IxteRen
{
    /// <summary>
    /// Runs on a worker thread and copies each file into the target folder under its own name,
    /// replacing a file of that name already there.
    /// </summary>
    class MovieCopy : BackgroundWorker
    {
        #region members
        List<string> m_Files;
        string m_sTarget;
        #endregion

        public MovieCopy(List<string> files, string sTarget)
        {
            m_Files   = files;
            m_sTarget = sTarget;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int i = 0;

            foreach (string file in m_Files)
            {
                string sName = Path.GetFileName(file);

                MovieExplorer.Instance.SetStatusLabel("Copying " + sName + "...");
                MovieExplorer.Instance.SetStatusProgress(++i, m_Files.Count);
                File.Copy(file, Path.Combine(m_sTarget, sName), true);
            }

            base.OnDoWork(e);
        }
    }
}
