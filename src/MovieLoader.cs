/*
 * Scans one folder for .AVI files on a worker thread and adds a list row for each title that the
 * shared Imdb service finds. OnDoWork starts a search for each file and then waits on m_lock.
 * SearchResultsDownloaded either starts a detail download for the first popular, exact or partial
 * match, or pulses at once. MovieInfoDownloadedEventHandler or imdb_Exception then pulses, so the
 * loop can take the next file. The file fields carry the current file from the search to the
 * handlers that receive the reply.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using ImdbServices;

namespace IxteRen
{
    class MovieLoader : BackgroundWorker
    {
        #region members
        /// <summary>
        /// Static, so every loader shares one Imdb instance. Each constructor adds its own
        /// handlers, which OnDoWork removes however the scan ends.
        /// </summary>
        static Imdb imdb = new Imdb();
        /// <summary>
        /// Handoff lock: the worker waits on it, and the Imdb handlers pulse it to release the
        /// worker.
        /// </summary>
        static object m_lock = new object();
        /// <summary>
        /// Holds the folder at construction. During the scan it is overwritten with the current
        /// file's full path, which becomes the row's Tag.
        /// </summary>
        string m_sPath;
        string m_sFilename;
        #endregion

        public MovieLoader(string sPath)
        {
            m_sPath = sPath;

            imdb.SearchResultsDownloaded += new Imdb.SearchResultsDownloadedEventHandler(SearchResultsDownloaded);
            imdb.MovieInfoDownloaded     += new Imdb.MovieInfoDownloadedEventHandler(MovieInfoDownloadedEventHandler);
            imdb.Exception               += new Imdb.ExceptionEventHandler(imdb_Exception);
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int i = 0;

            try
            {
                string[] files = Directory.GetFiles(m_sPath);
            
                foreach(string file in files)
                {
                    FileInfo info = new FileInfo(file);

                    if (info.Extension.ToUpperInvariant() == ".AVI")
                    {
                        // Strips the extension to get the search text; for example, Alien.avi
                        // becomes Alien. A dot is always present because the extension matched.
                        string sName = info.Name.Substring(0, info.Name.LastIndexOf('.'));

                        // The lock is taken before the search starts. A handler cannot pulse until
                        // Wait below releases the lock, so the reply is not lost.
                        Monitor.Enter(m_lock);
                        {
                            MovieExplorer.Instance.SetStatusLabel("Processing " + sName + "...");
                            MovieExplorer.Instance.SetStatusProgress(++i, files.Count());
                        
                            m_sFilename = info.Name;
                            m_sPath     = file;
                            imdb.SearchMovieAsync(sName, false, false);

                            // Wait releases m_lock and blocks until a handler pulses. Files are
                            // therefore searched one at a time, and the file fields stay on the
                            // file being answered.
                            Monitor.Wait(m_lock);
                        }
                        Monitor.Exit(m_lock);
                    }
                }
            }
            finally
            {
                // The handlers are removed from the static imdb so that later loaders' searches do
                // not also run this loader's handlers.
                imdb.SearchResultsDownloaded -= new Imdb.SearchResultsDownloadedEventHandler(SearchResultsDownloaded);
                imdb.MovieInfoDownloaded     -= new Imdb.MovieInfoDownloadedEventHandler(MovieInfoDownloadedEventHandler);
                imdb.Exception               -= new Imdb.ExceptionEventHandler(imdb_Exception);
            }

            base.OnDoWork(e);
        }

        private void SearchResultsDownloaded(MoviesResultset M)
        {
            if (M != null)
            {
                //Try getting movie by most popular...

                if (M.PopularTitles.Count > 0)
                {
                    // The loop body returns on its first pass, so only the first title is fetched.
                    // Its reply reaches MovieInfoDownloadedEventHandler, which does the pulse.
                    foreach (Movie movie in M.PopularTitles)
                    {
                        imdb.GetMovieInfoAsync(movie.ImdbID, false);
                        return; //we only want first one to start asynch op
                    }
                }

                //Try getting movie by matching the title exactly...

                if (M.ExactMatches.Count > 0)
                {
                    foreach (Movie movie in M.ExactMatches)
                    {
                        imdb.GetMovieInfoAsync(movie.ImdbID, false);
                        return; //we only want first one to start asynch op
                    }
                }

                //Try getting movie by matching part of the title...

                if (M.PartialMatches.Count > 0)
                {
                    foreach (Movie movie in M.PartialMatches)
                    {
                        imdb.GetMovieInfoAsync(movie.ImdbID, false);
                        return; //we only want first one to start asynch op
                    }
                }
            }

            //no result
            Monitor.Enter(m_lock);
            {
                // No title was found, or M was null: the pulse happens now, so the file is skipped
                // with no row.
                Monitor.Pulse(m_lock);
            }
            Monitor.Exit(m_lock);
        }

        private void MovieInfoDownloadedEventHandler(ImdbServices.Movie Movie)
        {
            // Values follow the list's column order: Movie, Rating, Description, Filename.
            ListViewItem item = new ListViewItem(new string[] { Movie.Title, Movie.Rating.ToString(), Movie.Description, m_sFilename });
            item.Tag = m_sPath;

            Monitor.Enter(m_lock);
            {
                // AddList is called while the lock is held, and Invoke blocks until the UI thread
                // adds the row. The worker therefore resumes only after the row is in the list.
                MovieExplorer.Instance.AddList(item);
                Monitor.Pulse(m_lock);
            }
            Monitor.Exit(m_lock);
        }

        private void imdb_Exception(Exception ex)
        {
            Monitor.Enter(m_lock);
            {
                // An Imdb error still pulses, so the scan moves on to the next file with no row
                // for this one.
                Monitor.Pulse(m_lock);
            }
            Monitor.Exit(m_lock);
        }
    }
}
