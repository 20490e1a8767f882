/*
 * Main window that lists movies found in a chosen folder and copies the checked ones to another
 * folder. Open stores the folder, and OnLoad starts a MovieLoader. The loader reaches this form
 * through Instance and calls AddList, SetStatusLabel and SetStatusProgress from its worker thread;
 * those methods pass the work to the UI thread with Invoke. Copy gathers the Tag paths of the
 * checked rows and starts a MovieCopy. While either worker runs the menu is disabled, and each
 * completion handler calls OnFormReady to restore the form and then shows any error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace IxteRen
{
    public partial class MovieExplorer : Form
    {
        /// <summary>
        /// Single form, created on the first read of Instance. The private constructor leaves
        /// Instance as the only way to get a form, so the loader's calls land on the same form that
        /// Instance first returned.
        /// </summary>
        private static MovieExplorer m_Form;
        /// <summary>
        /// Comparer shared by every column click. Load installs it as the list's sorter, and
        /// _List_ColumnClick changes its column and order before each Sort.
        /// </summary>
        private LVSort m_lvSort = new LVSort();
        /// <summary>
        /// Folder chosen by the last Open; Refresh scans it again.
        /// </summary>
        private string m_sFolder;

        private MovieExplorer()
        {
            InitializeComponent();
        }

        public static MovieExplorer Instance
        {
            get
            {
                if (m_Form == null)
                {
                    m_Form = new MovieExplorer();
                }

                return m_Form;
            }
        }

        private void MovieExplorer_Load(object sender, EventArgs e)
        {
            this.Text = String.Format("Movie Explorer v{0}", Assembly.GetExecutingAssembly().GetName().Version);
            _List.ListViewItemSorter = m_lvSort;

            // Mono answers a menu shortcut only when it was set on an item already laid out, which
            // InitializeComponent does not do, so F5 is set again here for Refresh.
            _MenuItemRefresh.ShortcutKeys = Keys.None;
            _MenuItemRefresh.ShortcutKeys = Keys.F5;
        }

        private void OnLoad()
        {
            // Old rows are cleared before the scan, so a rescan replaces the list rather than
            // adding to it.
            _List.Items.Clear();
            MovieLoader loader = new MovieLoader(m_sFolder);
            loader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(loader_RunWorkerCompleted);
            loader.RunWorkerAsync();
            // The menu stays disabled until loader_RunWorkerCompleted calls OnFormReady, so Open,
            // Refresh and Copy cannot start a second worker while this one runs.
            _MenuStrip.Enabled = false;
            Cursor = Cursors.WaitCursor;
        }

        private delegate void AddListItem(ListViewItem item);

        public void AddList(ListViewItem item)
        {
            // A call from the loader's worker thread is sent to the UI thread with Invoke, which
            // blocks the caller until the row is added; on the UI thread the else branch runs
            // directly.
            if (_List.InvokeRequired)
            {
                AddListItem d = AddList;
                this.Invoke(d, new object[] { item });
            }
            else
            {
                _List.Items.Add(item);
                _List.Refresh();
            }
        }

        private delegate void SetStatusProgressFunc(int nCurrent, int nFiles);
        
        public void SetStatusProgress(int nCurrent, int nFiles)
        {
            if (_List.InvokeRequired)
            {
                SetStatusProgressFunc d = SetStatusProgress;
                this.Invoke(d, new object[] { nCurrent, nFiles });
            }
            else
            { 
                _StatusItemProgressBar.Step = 1;
                _StatusItemProgressBar.Maximum = nFiles;
                // Value is clamped to Maximum because the progress bar rejects a value above it;
                // OnFormReady passes 2 and 1, which gives Value 1.
                _StatusItemProgressBar.Value = Math.Min(nCurrent, nFiles);
                // The bar and its text show only while nCurrent is at most nFiles. For example,
                // (3, 10) shows the bar at 3 with the text "3 of 10", while (2, 1) from
                // OnFormReady hides both.
                _StatusItemProgressBar.Visible = nCurrent <= nFiles; 
                _StatusItemProgressText.Text = String.Format("{0} of {1}", nCurrent, nFiles);
                _StatusItemProgressText.Visible = nCurrent <= nFiles;
                _StatusStrip.Refresh();
            }
        }

        private delegate void SetStatusLabelFunc(string sStatus);

        public void SetStatusLabel(string sStatus)
        {
            if (_List.InvokeRequired)
            {
                SetStatusLabelFunc d = SetStatusLabel;
                this.Invoke(d, new object[] { sStatus });
            }
            else
            { 
                _StatusItemLabel.Text = sStatus;
                _StatusStrip.Refresh();
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_FolderBrowser.ShowDialog() == DialogResult.OK)
            {
                m_sFolder = _FolderBrowser.SelectedPath;
                OnLoad();
            }
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            // Rescans the folder last opened. Before any Open there is none, and the scan fails at
            // once.
            OnLoad();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> selectedFiles = new List<string>();

            foreach (ListViewItem item in _List.Items)
            {
                if (item.Checked)
                {
                    // Tag holds the file's full path, which MovieLoader set when it built the row.
                    selectedFiles.Add(item.Tag.ToString());
                }
            }

            if (selectedFiles.Count == 0)
            {
                MessageBox.Show("No movies selected!");
                return;
            }

            // The same dialog is reused for the target folder; Refresh still scans the folder last
            // opened.
            if (_FolderBrowser.ShowDialog() == DialogResult.OK)
            {
                MovieCopy copy = new MovieCopy(selectedFiles, _FolderBrowser.SelectedPath);
                copy.RunWorkerCompleted += new RunWorkerCompletedEventHandler(copy_RunWorkerCompleted);
                copy.RunWorkerAsync();
                // As with a scan, the menu stays disabled until copy_RunWorkerCompleted calls
                // OnFormReady.
                _MenuStrip.Enabled = false;
                Cursor = Cursors.WaitCursor;
            }
        }

        private void copy_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnFormReady();
            // BackgroundWorker puts an exception thrown during the work here instead of raising
            // it. OnFormReady has already run by this point, so the menu is usable again even when
            // the copy failed.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, "Copy failed");
        }

        private void loader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnFormReady();
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, "Scan failed");
        }

        private void OnFormReady()
        {
            _MenuStrip.Enabled = true;
            Cursor = Cursors.Default;
            SetStatusLabel("Ready");
            // A current count above the total hides the progress bar and its text (see
            // SetStatusProgress).
            SetStatusProgress(2, 1);
        }

        private void _List_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == m_lvSort.ColumnToSort)
            {
                //User has clicked the column previously clicked. Reverse sort order:
                if (m_lvSort.OrderOfSort == SortOrder.Ascending)
                    m_lvSort.OrderOfSort = SortOrder.Descending;
                else
                    m_lvSort.OrderOfSort = SortOrder.Ascending;
            }
            else
            {
                //User has clicked new column to sort by:
                m_lvSort.ColumnToSort = e.Column;
                m_lvSort.OrderOfSort = SortOrder.Ascending;
            }
            // Sort reorders the rows through m_lvSort, using the column and order just set.
            _List.Sort();
        }
    }
}
