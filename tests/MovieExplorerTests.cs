/*
 * Drives the shared movie window end to end: its message loop runs on its own STA thread, and each
 * test reaches private fields and handlers by reflection, running handlers through Invoke on that
 * thread. Open and Refresh start a scan the way the window's commands do, and Rows polls until the
 * scan or copy ends before reading the list. Each test builds its own temporary folder of files
 * whose text is their own name, so results depend only on movies.tsv beside the test binary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IxteRen.Tests
{
    /// <summary>
    /// Drives the one MovieExplorer window, running on its own UI thread, through its own handlers.
    /// </summary>
    public class MovieExplorerTests
    {
        /// <summary>
        /// Built on first use of the class, so every test shares this one window and whatever its
        /// last scan left in the list.
        /// </summary>
        static readonly MovieExplorer Form = StartForm();

        static MovieExplorer StartForm()
        {
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                MovieExplorer.Instance.Load += (s, e) => shown.Set();
                Application.Run(MovieExplorer.Instance);
            });
            // Windows Forms needs a single-threaded apartment, and a background thread never keeps
            // the test process alive after the run.
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            // Load fires inside Application.Run after the window handle exists, so later Invoke
            // calls have a thread to run on.
            shown.WaitOne();
            return MovieExplorer.Instance;
        }

        /// <summary>
        /// Reads a private instance field by name; a wrong name makes GetField return null and the
        /// call throw.
        /// </summary>
        static T Get<T>(string field)
        {
            return (T)typeof(MovieExplorer).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>
        /// Runs a private handler on the UI thread and blocks until it returns, so the handler may
        /// touch controls.
        /// </summary>
        static void Call(string method, params object[] args)
        {
            Form.Invoke((Action)(() => typeof(MovieExplorer).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args)));
        }

        /// <summary>Sets the folder as Open does once its dialog is done, then scans it.</summary>
        static List<string[]> Open(string folder, string failure = null)
        {
            // Writes the folder field directly, skipping the dialog; null leaves the window as it
            // is before any Open.
            typeof(MovieExplorer).GetField("m_sFolder", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, folder);
            return Refresh(failure);
        }

        /// <summary>Presses F5 for Refresh and waits for "Ready", closing the message titled failure.</summary>
        static List<string[]> Refresh(string failure = null)
        {
            // Sends a key-down message for F5 through ProcessCmdKey, as a key press would, and
            // asserts the window claimed the key.
            Form.Invoke((Action)(() => Assert.True((bool)typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { Message.Create(Form.Handle, 0x100, (IntPtr)Keys.F5, IntPtr.Zero), Keys.F5 }))));
            return Rows(failure);
        }

        /// <summary>Waits for the menu that a scan or copy disabled, or else for the message titled failure,
        /// which it closes; then lists the rows.</summary>
        static List<string[]> Rows(string failure)
        {
            Func<Form> message = () => (Form)Form.Invoke((Func<Form>)(() => Application.OpenForms.Cast<Form>().FirstOrDefault(form => form != Form && form.Text == failure)));
            // Polls every 50 ms at most 200 times, about 10 seconds: for the failure message when
            // one is expected, else for the menu to be enabled again.
            for (int n = 0; n < 200 && (failure != null ? message() == null : !(bool)Form.Invoke((Func<bool>)(() => Get<MenuStrip>("_MenuStrip").Enabled))); n++)
                Thread.Sleep(50);
            if (failure != null)
            {
                // After a timeout this is null and the assertion fails the test.
                Form box = message();
                Assert.NotNull(box);
                Form.Invoke((Action)box.Close);
            }
            // A finished or a failed scan or copy must both leave the status at Ready.
            Assert.Equal("Ready", Get<ToolStripStatusLabel>("_StatusItemLabel").Text);
            // Each row is the four column texts plus the Tag, which holds the file's full path.
            return (List<string[]>)Form.Invoke((Func<List<string[]>>)(() => Get<ListView>("_List").Items.Cast<ListViewItem>()
                .Select(item => new[] { item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text, item.SubItems[3].Text, (string)item.Tag }).ToList()));
        }

        static string Folder(params string[] files)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            foreach (string file in files)
                File.WriteAllText(Path.Combine(folder, file), file);
            return folder;
        }

        [Fact]
        public void RefreshListsEachFoundMovieOnce()
        {
            // Godfather: the popular "The Godfather" over the earlier partial match "The Godfather Part II".
            // Alien: the exact match over the earlier partial "Aliens". Matrix: the partial match.
            string folder = Folder("Godfather.avi", "Alien.AVI", "Matrix.avi", "Nothing.avi", "notes.txt");
            // Pass 0 opens and pass 1 refreshes the same folder; both must give the same three
            // rows, so a refresh replaces rows rather than adding to them, and neither Nothing.avi
            // nor notes.txt ever gets a row.
            for (int pass = 0; pass < 2; pass++)
            {
                List<string[]> rows = (pass == 0 ? Open(folder) : Refresh()).OrderBy(row => row[0]).ToList();
                Assert.Equal(new[] { "Alien", "The Godfather", "The Matrix" }, rows.Select(row => row[0]));
                Assert.Equal(new[] { "8.5", "9.2", "8.7" }, rows.Select(row => row[1]));
                Assert.StartsWith("The crew of a cargo ship", rows[0][2]);
                Assert.Equal(new[] { "Alien.AVI", "Godfather.avi", "Matrix.avi" }, rows.Select(row => row[3]));
                Assert.Equal(Path.Combine(folder, "Alien.AVI"), rows[0][4]);
            }
            Assert.False(Get<ToolStripProgressBar>("_StatusItemProgressBar").Visible);
        }

        [Fact]
        public void FailedLookupEndsTheScanWithNoRow()
        {
            string catalogue = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "movies.tsv");
            // Without the catalogue each lookup raises the Exception event; the finally puts it
            // back for later tests.
            File.Move(catalogue, catalogue + ".away");
            try
            {
                Assert.Empty(Open(Folder("Alien.avi", "Matrix.avi")));
            }
            finally
            {
                File.Move(catalogue + ".away", catalogue);
            }
        }

        [Fact]
        public void RefreshBeforeAnyOpenLeavesTheNextScanSingle()
        {
            // A refresh with no folder must show Scan failed and still return to Ready.
            Assert.Empty(Open(null, "Scan failed")); // no folder, as before any Open
            Assert.Equal(new[] { "Alien.avi", "Matrix.avi" }, Open(Folder("Alien.avi", "Matrix.avi")).Select(row => row[3]).OrderBy(name => name));
        }

        [Fact]
        public void CopyCopiesFilesAndRefreshKeepsTheOpenedFolder()
        {
            string source = Folder("Alien.avi", "Matrix.avi"), target = Folder();
            File.WriteAllText(Path.Combine(target, "Matrix.avi"), "an older file");
            // Sorted by path, files[0] is Alien.avi and files[1] is Matrix.avi.
            List<string> files = Open(source).Select(row => row[4]).OrderBy(path => path).ToList();

            ManualResetEvent done = new ManualResetEvent(false);
            Exception error = null;
            // Run outside the window and awaited for up to 10 seconds; e.Error carries any
            // exception thrown in OnDoWork.
            MovieCopy copy = new MovieCopy(files, target);
            copy.RunWorkerCompleted += (s, e) => { error = e.Error; done.Set(); };
            copy.RunWorkerAsync();
            Assert.True(done.WaitOne(10000));
            Assert.Null(error);
            Assert.Equal("Alien.avi", File.ReadAllText(Path.Combine(target, "Alien.avi")));
            Assert.Equal("Matrix.avi", File.ReadAllText(Path.Combine(target, "Matrix.avi")));

            // Copy's dialog leaves the target folder in SelectedPath; Refresh still scans the source.
            Form.Invoke((Action)(() => Get<FolderBrowserDialog>("_FolderBrowser").SelectedPath = target));
            Assert.Equal(files, Refresh().Select(row => row[4]).OrderBy(path => path));

            // A file gone since the scan fails the copy, and the window says so.
            File.Delete(files[1]);
            // Alien.avi copies, then File.Copy throws on the deleted Matrix.avi, and the window's
            // completion handler must show Copy failed.
            MovieCopy failing = new MovieCopy(files, target);
            failing.RunWorkerCompleted += (s, e) => Call("copy_RunWorkerCompleted", s, e);
            failing.RunWorkerAsync();
            Rows("Copy failed");
        }

        [Fact]
        public void ColumnClickSortsAscendingThenFlips()
        {
            Open(Folder("Godfather.avi", "Alien.avi", "Matrix.avi"));
            // Clicks a column through the form's handler and returns that column's texts in list
            // order.
            Func<int, string[]> click = column =>
            {
                Call("_List_ColumnClick", Get<ListView>("_List"), new ColumnClickEventArgs(column));
                return (string[])Form.Invoke((Func<string[]>)(() => Get<ListView>("_List").Items.Cast<ListViewItem>().Select(item => item.SubItems[column].Text).ToArray()));
            };
            Assert.Equal(new[] { "Alien", "The Godfather", "The Matrix" }, click(0));
            Assert.Equal(new[] { "The Matrix", "The Godfather", "Alien" }, click(0));
            // A new column sorts ascending; the ratings compare as text, which orders these three
            // correctly.
            Assert.Equal(new[] { "8.5", "8.7", "9.2" }, click(1));
        }
    }
}
