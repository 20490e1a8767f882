// Stand-in for the IMDb lookup library and its service, which can't be had here. It answers
// from movies.tsv, a small catalogue copied beside the program: one film a line, with its id,
// title, rating, "popular" or "-", and description, separated by tabs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace ImdbServices
{
    public class Movie
    {
        public string ImdbID { get; set; }
        public string Title { get; set; }
        public double Rating { get; set; }
        public string Description { get; set; }
        internal bool Popular { get; set; }
    }

    public class MoviesResultset
    {
        public List<Movie> PopularTitles = new List<Movie>();
        public List<Movie> ExactMatches = new List<Movie>();
        public List<Movie> PartialMatches = new List<Movie>();
    }

    /// <summary>
    /// Both calls return at once and end, on another thread, in exactly one of their events:
    /// their result, or Exception when the lookup fails. The flags change nothing here.
    /// </summary>
    public class Imdb
    {
        public delegate void SearchResultsDownloadedEventHandler(MoviesResultset M);
        public delegate void MovieInfoDownloadedEventHandler(Movie M);
        public delegate void ExceptionEventHandler(Exception ex);

        public event SearchResultsDownloadedEventHandler SearchResultsDownloaded;
        public event MovieInfoDownloadedEventHandler MovieInfoDownloaded;
        public event ExceptionEventHandler Exception;

        public void SearchMovieAsync(string title, bool flag, bool otherFlag)
        {
            Run(delegate
            {
                MoviesResultset result = new MoviesResultset();
                foreach (Movie movie in ReadCatalogue())
                {
                    if (String.Equals(movie.Title, title, StringComparison.OrdinalIgnoreCase))
                        result.ExactMatches.Add(movie);
                    else if (movie.Title.IndexOf(title, StringComparison.OrdinalIgnoreCase) >= 0)
                        result.PartialMatches.Add(movie);
                    else
                        continue;
                    if (movie.Popular)
                        result.PopularTitles.Add(movie);
                }
                return () => SearchResultsDownloaded?.Invoke(result);
            });
        }

        public void GetMovieInfoAsync(string imdbId, bool flag)
        {
            Run(delegate
            {
                Movie movie = ReadCatalogue().First(m => m.ImdbID == imdbId);
                return () => MovieInfoDownloaded?.Invoke(movie);
            });
        }

        private void Run(Func<Action> lookup)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                Action raise;
                try
                {
                    raise = lookup();
                }
                catch (Exception ex)
                {
                    Exception?.Invoke(ex);
                    return;
                }
                raise();
            });
        }

        private static List<Movie> ReadCatalogue()
        {
            return File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "movies.tsv"))
                .Select(line => line.Split('\t'))
                .Select(f => new Movie { ImdbID = f[0], Title = f[1], Rating = Double.Parse(f[2], CultureInfo.InvariantCulture), Popular = f[3] == "popular", Description = f[4] })
                .ToList();
        }
    }
}
