/*
 * Keeps a music library as named DataTable groups whose rows describe audio files, usually keyed
 * by file path, plus one current table that the playlist methods edit. Groups live in three
 * parallel lists (tables, their views and their recorded sort strings) that share an index, and
 * most methods find a group by a linear scan over table names. Index 0 doubles as the result table
 * of a background search that scans every later group, narrows the hits by extra terms and reports
 * the elapsed seconds through an event. A PL column carries per-file markers ('!' played, '&' in
 * the playlist) that are set across all groups. Each group is saved as its own XML file, and
 * loading runs a line-based repair pass when a file fails to read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.ComponentModel;
namespace DigiJay
{
    public class MP3List
    {
        /// <summary>
        /// Handler for the played notification; receives the file path that setPlayed has just
        /// marked.
        /// </summary>
        public delegate void DelSetPlayed(string filename);
        /// <summary>
        /// Handler for the end of a search; e receives the elapsed search time in seconds,
        /// formatted with two decimals.
        /// </summary>
        public delegate void SearchFinished(object sender, string e);
        public event SearchFinished OnSearchFinished = null;
        public event DelSetPlayed OnSetPlayed = null;

        /// <summary>
        /// Group tables. search and searcher_DoWork treat index 0 as the search result table and
        /// scan only indices 1 and up; tableview and viewsort entries share these indices.
        /// </summary>
        private List<DataTable> tablelist;
        /// <summary>
        /// Each group's DefaultView, stored at the same index as its table.
        /// </summary>
        private List<DataView> tableview;
        /// <summary>
        /// Sort string recorded per group at the same index; getFileDataView copies it into
        /// sortstring.
        /// </summary>
        private List<string> viewsort;
        /// <summary>
        /// Sort string of the view most recently sorted with SortFileView or fetched with
        /// getFileDataView.
        /// </summary>
        private string sortstring = "Interpret, Titel";

        /// <summary>
        /// Current table for addtoPlayList, pos_playlist, deletefromPlayList, ClearPlaylist and
        /// savePlayList; every addGroup and loadList call replaces it, and loadPlayList creates it
        /// only while it is still null.
        /// </summary>
        DataTable table;
        string filename;

        bool schondrin = false;

        /// <summary>
        /// Keyed on File, so InitSearchTable keeps only the first row for each path.
        /// </summary>
        DataTable Searchtable;
        /// <summary>
        /// Per-group match arrays collected by the background search before they are merged into
        /// the result group.
        /// </summary>
        List<DataRow[]> res_rows;
        /// <summary>
        /// Runs searcher_DoWork off the calling thread; the search parameters travel in the suche
        /// and searchcolumn fields rather than in the worker's argument.
        /// </summary>
        private BackgroundWorker searcher;
        private string suche, searchcolumn;
        
        private ProgSettings settings;

        public MP3List( ProgSettings _settings )
        {
            // Supplies DefaultSortString for addGroup and SortAll.
            settings = _settings;
            Searchtable = new DataTable();
            TableInit(Searchtable,true);

            tablelist = new List<DataTable>();
            tableview = new List<DataView>();
            viewsort  = new List<string>();
            searcher = new BackgroundWorker();
            // Cancellation is polled by the search loops between groups and between rows.
            searcher.WorkerSupportsCancellation = true;
            searcher.WorkerReportsProgress = true;
            searcher.DoWork += new DoWorkEventHandler(searcher_DoWork);
            searcher.RunWorkerCompleted += new RunWorkerCompletedEventHandler(searcher_RunWorkerCompleted);
        }

        private void searcher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // DoWork stores the elapsed seconds as a float; 1.234 is reported as 1.23, with the
            // decimal separator of the current culture.
            float Zeit = (float)e.Result;
            if( OnSearchFinished != null ) OnSearchFinished( this, Zeit.ToString("#0.00"));
        }

        public void search(string _suche, string _column)
        {
            // A call made while a search is still running is ignored; it is neither queued nor
            // does it cancel the running search.
            if (!searcher.IsBusy)
            {
                // Leading and trailing asterisks are dropped and inner ones become commas, which
                // DoWork reads as separate terms: *rock*live* becomes rock,live.
                suche = _suche.TrimStart(new Char[] { '*' }).TrimEnd(new Char[] { '*' });
                if( suche.Contains("*"))
                {
                    suche = suche.Replace('*', ',');
                }

                searchcolumn = _column;
                // The result group is emptied here on the calling thread before the worker starts
                // filling it.
                tablelist[0].Rows.Clear();

                searcher.RunWorkerAsync();
            }
        }


        void searcher_DoWork(object sender, DoWorkEventArgs e)
        {
            DataTable Res = tablelist[0];
            Stopwatch timer = new Stopwatch();
            timer.Start();

            // The single empty entry means no refinement pass. Only text columns are split on
            // commas, because BPM and Jahr use '-' for ranges.
            string[] suche_arr = new string[] { "" };
            if (searchcolumn != "BPM" && searchcolumn != "Jahr")
            {
                if (suche.Contains(","))
                {
                    suche_arr = suche.Split(new Char[] { ',' });
                    // The first term drives the scan over all groups; the remaining terms narrow
                    // that result afterwards.
                    suche = suche_arr[0];
                }
            }

            res_rows = new List<DataRow[]>();

            suche = suche.ToUpper();
            // Doubling single quotes keeps the term inside the quoted LIKE literal; after
            // upper-casing, O'Neil becomes O''NEIL.
            suche = suche.Replace("'", "''");

            // Starts at 1 so the result group is not searched itself; once cancellation is pending
            // the remaining groups are skipped.
            for (int i = 1; i < tablelist.Count; i++)
            {
                if (!searcher.CancellationPending)
                {
                    try
                    {
                        DataTable table = tablelist[i];
                        
                        DataRow[] rows = null;

                        if (searchcolumn == "BPM")
                        {
                            // Range form from-to: 120-130 selects BPM from 120 to 130 inclusive.
                            // Only the first two parts are read, and a part that is not an int
                            // leaves rows null.
                            if (suche.Contains("-"))
                            {
                                string[] split_text = suche.Split(new Char[] { '-' });
                                int von;
                                int bis;
                                if (int.TryParse(split_text[0], out von) && int.TryParse(split_text[1], out bis))
                                {
                                    rows = table.Select(searchcolumn + " >= " + von.ToString() + " AND " + searchcolumn + " <= " + bis.ToString() + "");
                                }
                            }
                            else
                            {
                                int bpm = 0;
                                if (int.TryParse(suche, out bpm))
                                {
                                    // A single value searches a window of plus or minus 3: 120
                                    // selects 117 through 123.
                                    int minus = bpm - 3;
                                    int plus = bpm + 3;
                                    rows = table.Select(searchcolumn + " >= " + minus.ToString() + " AND " + searchcolumn + " <= " + plus.ToString() + "");
                                }
                            }
                        }
                        else if (searchcolumn == "Jahr")
                        {
                            // Same from-to range form as BPM, applied to the int Jahr column.
                            if (suche.Contains("-"))
                            {
                                string[] split_text = suche.Split(new Char[] { '-' });
                                int von;
                                int bis;
                                if (int.TryParse(split_text[0], out von) && int.TryParse(split_text[1], out bis))
                                {
                                    rows = table.Select(searchcolumn + " >= " + von.ToString() + " AND " + searchcolumn + " <= " + bis.ToString() + "");
                                }
                            }
                            else
                            {
                                int jahr = 0;

                                if (int.TryParse(suche, out jahr))
                                {
                                    // A single year must match exactly, for example 1999 gives the
                                    // filter Jahr = 1999.
                                    rows = table.Select(searchcolumn + " = " + jahr);
                                }
                            }
                        }
                        else rows = table.Select(searchcolumn + " like '%" + suche + "%'");


                        // When a numeric term did not parse, rows is still null here, and the
                        // resulting exception lands in the empty catch, so that group adds
                        // nothing. Every other column gets a substring LIKE match on the first
                        // term.
                        if (rows.Length > 0) res_rows.Add(rows);
                    }
                    catch
                    {
                    }
                }
            }

            // Rows from different groups that share a File path are imported once, and the group
            // earliest in the list wins.
            foreach (DataRow[] rows in res_rows)
            {
                if (!searcher.CancellationPending)
                {
                    foreach (DataRow row in rows)
                    {
                        if (!searcher.CancellationPending)
                        {
                            // Rows.Contains looks up the primary key, so this relies on the result
                            // group having File as its key.
                            bool schondrin = Res.Rows.Contains(row["File"]);

                            if (!schondrin)
                            {
                                try
                                {
                                    // ImportRow copies the row's values and state into Res; a
                                    // failure on one row is dropped and the merge continues.
                                    Res.ImportRow(row);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }

            // Each extra term filters the current result. A copy is searched so that Res can be
            // cleared and refilled from the matches. With rock,live, Res first holds the rows
            // containing ROCK, then only those that also contain LIVE.
            if (suche_arr.Length > 1)
            {
                for (int i = 1; i < suche_arr.Length; i++)
                {
                    NextSearch(Res.Copy(), suche_arr[i].ToUpper().Trim());
                    Res.Clear();
                    foreach (DataRow row in sndrows)
                    {
                        if (!searcher.CancellationPending) Res.ImportRow(row);
                    }
                }
            }

            timer.Stop();
            // Elapsed seconds as a float, read back in searcher_RunWorkerCompleted.
            e.Result = (timer.ElapsedMilliseconds / 1000.0f);
        }

        /// <summary>
        /// Output of NextSearch, read right after each call in the refinement loop.
        /// </summary>
        DataRow[] sndrows;
        private void NextSearch(DataTable _table, string _suche)
        {
            // Same quote doubling as the main term; the term arrives already upper-cased and
            // trimmed.
            _suche = _suche.Replace("'", "''");
            sndrows = _table.Select(searchcolumn + " like '%" + _suche + "%'");
        }

        public void addGroup(string _gruppenname, bool uniceFile)
        {
            // The new group also becomes the current playlist table.
            table = new DataTable(_gruppenname);
            // With uniceFile set, File becomes the primary key, so later adds can reject duplicate
            // paths.
            TableInit(table, uniceFile);

            tablelist.Add(table);
            DataView dv = new DataView();

            // The new DataView is replaced by the table's DefaultView, which is what gets stored
            // and sorted.
            dv = table.DefaultView;
            tableview.Add(dv);

            System.DateTime d = System.DateTime.Now;
            // Groups named PLAY in any case, or named after today's date as day_month_year without
            // leading zeros, stay unsorted and keep insertion order. All other groups take the
            // default sort. An empty string is still recorded so that viewsort stays
            // index-aligned.
            if (_gruppenname.ToUpper() != "PLAY" && _gruppenname != d.Day + "_" + d.Month + "_" + d.Year)
            {
                viewsort.Add(settings.DefaultSortString);
                dv.Sort = settings.DefaultSortString;
            }
            else viewsort.Add("");
        }

        public List<DataTable> getList()
        {
            // Returns the live list, not a copy; index 0 is the search result group.
            return tablelist;
        }

        public string searchGroupname(string _gruppenname)
        {
            // Dots and percent signs compare as equal, so a.b matches a group named a%b and the
            // reverse.
            _gruppenname = _gruppenname.Replace('.','%');
            
            DataTable table = null;
            for (int i = 0; i < tablelist.Count; i++)
            {
                table = tablelist[i];
                if (table.TableName.Replace('.', '%') == _gruppenname)
                {
                    break;
                }

            }
            // Without a match the loop leaves table at the last group, so that group's name is
            // returned; with no groups, table is still null here.
            return table.TableName;
        }

        

        public void addtoFileList(MP3TAG _Tag, string _gruppenname)
        {
            DataRow row;

            DataTable Table = null;

            // Exact name match; without one, Table is left at the last group and the tag is added
            // there.
            for (int i = 0; i < tablelist.Count; i++)
            {
                Table = tablelist[i];
                if (Table.TableName == _gruppenname)
                {
                    break;
                }
            }

            // Rows.Contains needs a primary key, so the group must have been created with
            // uniceFile true; a path that is already present is skipped without notice.
            if (Table.Rows.Contains(_Tag.Filename)) return;

            row = Table.NewRow();
            row["Interpret"] = _Tag.Interpret;
            row["Titel"] = _Tag.Titel;
            row["Album"] = _Tag.Album;
            row["Jahr"] = _Tag.Jahr;
            row["Genre"] = _Tag.Genre;
            row["BPM"] = _Tag.BPM;
            row["Kommentar"] = _Tag.Comment;
            row["Subtitle"] = _Tag.Subtitle;
            row["Track"] = _Tag.Track;
            row["Rating"] = _Tag.Rating;
            // Nr. is set to an empty string on each add and update.
            row["Nr."] = "";
            row["Zeit"] = _Tag.Time;
            row["File"] = _Tag.Filename;
            row["Lenght"] = _Tag.Lenght;
            row["Rating"] = _Tag.Rating;
            row["Kbps"] = _Tag.Kbps;
            row["Key"] = _Tag.Key;
            row["Cover"] = _Tag.Cover;
            Table.Rows.Add(row);
            // AcceptChanges marks the new row Unchanged so it does not count as a pending edit.
            Table.AcceptChanges();
        }

        //insert filename into playlist
        public void addtoPlayList(MP3TAG _Tag, int position)
        {
            DataRow row;

            // A position past the end appends. Otherwise the row is inserted at that Rows index
            // and later rows move down, so position 0 puts it first. No duplicate check is made
            // here, unlike addtoFileList.
            if (position > table.Rows.Count)
            {
                row = table.NewRow();
                row["Interpret"] = _Tag.Interpret;
                row["Titel"] = _Tag.Titel;
                row["Album"] = _Tag.Album;
                row["Jahr"] = _Tag.Jahr;
                row["Genre"] = _Tag.Genre;
                row["BPM"] = _Tag.BPM;
                row["Kommentar"] = _Tag.Comment;
                row["Subtitle"] = _Tag.Subtitle;
                row["Track"] = _Tag.Track;
                row["Nr."] = "";
                row["Rating"] = _Tag.Rating;
                row["Zeit"] = _Tag.Time;
                row["File"] = _Tag.Filename;
                row["Lenght"] = _Tag.Lenght;
                row["Rating"] = _Tag.Rating;
                row["Kbps"] = _Tag.Kbps;
                row["Key"] = _Tag.Key;
                row["Cover"] = _Tag.Cover;
                table.Rows.Add(row);
                table.AcceptChanges();
            }
            else
            {
                row = table.NewRow();
                row["Interpret"] = _Tag.Interpret;
                row["Titel"] = _Tag.Titel;
                row["Album"] = _Tag.Album;
                row["Jahr"] = _Tag.Jahr;
                row["Genre"] = _Tag.Genre;
                row["BPM"] = _Tag.BPM;
                row["Kommentar"] = _Tag.Comment;
                row["Subtitle"] = _Tag.Subtitle;
                row["Track"] = _Tag.Track;
                row["Nr."] = "";
                row["Rating"] = _Tag.Rating;
                row["Zeit"] = _Tag.Time;
                row["File"] = _Tag.Filename;
                row["Lenght"] = _Tag.Lenght;
                row["Rating"] = _Tag.Rating;
                row["Kbps"] = _Tag.Kbps;
                row["Key"] = _Tag.Key;
                row["Cover"] = _Tag.Cover;
                table.Rows.InsertAt(row,position);
                table.AcceptChanges();
            }

        }

        /// <summary>
        /// Maps a missing value to DBNull.Value, the form a DataRow column takes for null.
        /// </summary>
        private object GetDBValue(int? value)
        {            
            if (value.HasValue)
                return value.Value;
            
            return DBNull.Value;
        }

        public int pos_playlist(string _filename)
        {
            // The index refers to table.Rows in insertion order, not the order a sorted view
            // shows; it is -1 when the path is absent.
            int pos = -1;
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow r = table.Rows[i];
                if (_filename == r["File"].ToString())
                {
                    pos = i;
                    break;
                }
                else pos = -1;
            }
            return pos;
        }

        public void deletefromPlayList(int position)
        {
            // position is a Rows index such as pos_playlist returns; an index outside the range
            // throws.
            table.Rows.RemoveAt(position);
        }

        public void deletefromFilelist(string _gruppenname, string [] _filenames)
        {
            DataTable table = null;
            // Group lookup falls back to the last group when the name is absent.
            for (int i = 0; i < tablelist.Count; i++)
            {
                table = tablelist[i];
                if (table.TableName == _gruppenname)
                {
                    break;
                }
            }

            foreach (string filename in _filenames)
            {
                try
                {
                    // Quotes are doubled so the path stays one literal in the filter: O'Brien.mp3
                    // becomes O''Brien.mp3.
                    string escaped = filename.Replace("'", "''");

                    DataRow[] rows = table.Select("File = '" + escaped + "'");
                    foreach (DataRow row in rows)
                    {
                        table.Rows.Remove(row);
                    }
                }
                catch (Exception)
                {}
            }
            // Commits the removals so the deleted rows are no longer held as pending deletions.
            table.AcceptChanges();
        }

        public void addDataRows_Playlist(DataRow row)
        {
            // Only paths that still exist on disk are taken. ItemArray copies the values into a
            // new row, because a DataRow that belongs to another table cannot be added directly;
            // the values must follow this table's column order.
            if (File.Exists(row["File"].ToString()))
                table.Rows.Add(row.ItemArray);
        }

        public void deleteGroup(string groupname)
        {
            for (int i = 0; i < tablelist.Count; i++)
            {
                DataTable Table = tablelist[i];
                if (Table.TableName == groupname)
                {
                    // All three lists are trimmed at the same index to keep them aligned.
                    tablelist.Remove(tablelist[i]);
                    tableview.Remove(tableview[i]);
                    viewsort.RemoveAt(i);
                }
            }
        }

        public DataTable getFileTable(string _gruppenname)
        {
            // With no groups this returns a fresh unnamed table; otherwise it returns the match
            // or, failing that, the last group.
            DataTable t = new DataTable();
            for (int i = 0; i < tablelist.Count; i++)
            {
                t = tablelist[i];
                if (t.TableName == _gruppenname)
                {
                    break;
                }
            }
            return t;
        }

        public void SortFileView(string _gruppenname, string _sortstring)
        {
            int i = 0;
            DataView view = null;
            // i is kept after the loop so viewsort can be updated at the matching index.
            for (i = 0; i < tablelist.Count; i++)
            {
                if (tablelist[i].TableName == _gruppenname)
                {
                    view = tableview[i];
                    break;
                }
            }

            // An unknown name changes nothing, not even sortstring.
            if (view != null)
            {
                sortstring = _sortstring;
                view.Sort = _sortstring;
                viewsort[i] = _sortstring;
            }
            else
            {
            }
        }

        /// <summary>
        /// Sort string last set by SortFileView or getFileDataView; SortAll does not change it.
        /// </summary>
        public string Sortstring
        {
            get 
            {
                return sortstring;
            }
        }

        public void SortAll()
        {
            // Every view, including PLAY and date-named groups, is reset to the default sort;
            // viewsort and sortstring keep their earlier values.
            foreach (DataView view in tableview)
                view.Sort = settings.DefaultSortString;
        }

        public void ExportM3U(string _gruppenname, string _filename)
        {
            DataTable table = null;

            // Lookup falls back to the last group when the name is absent.
            for (int i = 0; i < tablelist.Count; i++)
            {
                table = tablelist[i];
                if (table.TableName == _gruppenname)
                {
                    break;
                }
            }

            // table is null only when there are no groups.
            if(table != null)
            {
                // Creates or overwrites the file; StreamWriter writes UTF-8 by default.
                using (System.IO.StreamWriter m3u = new System.IO.StreamWriter(_filename))
                {
                    // Extended M3U: a header, then for each row an EXTINF line with whole seconds
                    // and Interpret - Titel, followed by the file path line. Rows are written in
                    // table order, not view order.
                    m3u.WriteLine("#EXTM3U");
                    System.IFormatProvider culture = System.Globalization.CultureInfo.CurrentCulture;
                    foreach (DataRow row in table.Rows)
                    {
                        // Lenght is turned into a string and parsed back with the current culture,
                        // then truncated: 215.7 gives #EXTINF:215,Artist - Title.
                        double len = Convert.ToDouble(row["Lenght"].ToString(), culture);
                        int time = (int)len;
                        m3u.WriteLine("#EXTINF:" + time + "," + row["Interpret"] + " - " + row["Titel"]);
                        m3u.WriteLine(row["File"]);
                    }
                }
            }
        }

        public DataView getFileDataView(string _gruppenname)
        {
            int i = 0;
            // A null name selects index 1, the first group after the search results.
            if (_gruppenname != null)
            {
                for (i = 0; i < tablelist.Count; i++)
                {
                    if (tablelist[i].TableName == _gruppenname)
                    {
                        break;
                    }

                }
            }
            else
                i = 1;

            // An unknown name also falls back to index 1, so at least two groups must exist here.
            if (i >= tablelist.Count)
            {
                sortstring = viewsort[1];
                return tableview[1];
            }
            else
            {
                // Side effect: the group's recorded sort string becomes the current Sortstring.
                sortstring = viewsort[i];
                return tableview[i];
            }
        }

        public void setPlayed(string _filename)
        {
            // Every group that holds the path gets the played marker, replacing whatever marker
            // was there.
            for (int i = 0; i < tablelist.Count; i++)
            {
                DataTable table = tablelist[i];
                for (int j = 0; j < table.Rows.Count; j++)
                {
                    if (table.Rows[j]["File"].ToString() == _filename)
                    {
                        table.Rows[j]["PL"] = "!";
                    }
                }
            }
            // Handlers run on the caller's thread after all rows are marked.
            if (OnSetPlayed != null)
                OnSetPlayed(_filename);
        }

        public void setIsinPlaylist(string _filename)
        {
            for (int i = 0; i < tablelist.Count; i++)
            {
                DataTable table = tablelist[i];
                for (int j = 0; j < table.Rows.Count; j++)
                {
                    // '&' also overwrites '!', so the played mark is gone until setPlayed runs
                    // again.
                    if (table.Rows[j]["File"].ToString() == _filename)
                    {
                        table.Rows[j]["PL"] = "&";
                    }
                }
            }
        }

        public void UpdateTag(MP3TAG _Tag)
        {
            Debug.Print("Start Update List");
            // Every group that holds the path is updated; File is rewritten with the same value it
            // was selected by.
            foreach (DataTable curTable in tablelist)
            {
              
                DataRow[] rows = curTable.Select("File = '" + _Tag.Filename.Replace("'", "''") + "'");
                if (rows != null && rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        r["Interpret"] = _Tag.Interpret;
                        r["Titel"] = _Tag.Titel;
                        r["Album"] = _Tag.Album;
                        r["Jahr"] = _Tag.Jahr;
                        r["Genre"] = _Tag.Genre;
                        r["BPM"] = _Tag.BPM;
                        r["Kommentar"] = _Tag.Comment;
                        r["Subtitle"] = _Tag.Subtitle;
                        r["Track"] = _Tag.Track;
                        r["Nr."] = "";
                        r["Rating"] = _Tag.Rating;
                        r["Zeit"] = _Tag.Time;
                        r["File"] = _Tag.Filename;
                        r["Lenght"] = _Tag.Lenght;
                        r["Rating"] = _Tag.Rating;
                        r["Kbps"] = _Tag.Kbps;
                        r["Key"] = _Tag.Key;
                        r["Cover"] = _Tag.Cover;

                        // Per-row AcceptChanges commits the edit so it is not reported as a
                        // pending change.
                        r.AcceptChanges();
                        Debug.Print("AcceptChanges done");
                    }
                }
            }
        }

        public void setOutofPlaylist(string _filename)
        {
            Debug.Print("set out of Playlist: " + _filename);
            for (int i = 0; i < tablelist.Count; i++)
            {
                DataTable table = tablelist[i];
                for (int j = 0; j < table.Rows.Count; j++)
                {
                    if (table.Rows[j]["File"].ToString() == _filename)
                    {
                        // A played file keeps '!'; any other marker, including '&', is cleared.
                        if (table.Rows[j]["PL"].ToString() == "!") table.Rows[j]["PL"] = "!";
                        else table.Rows[j]["PL"] = "";
                    }
                }
            }
        }

        public void clearPlayed()
        {
            for (int i = 0; i < tablelist.Count; i++)
            {
                DataTable table = tablelist[i];
                for (int j = 0; j < table.Rows.Count; j++)
                {
                    // Only played markers are removed; '&' stays.
                    if (table.Rows[j]["PL"].ToString() == "!")
                    {
                        table.Rows[j]["PL"] = "";
                    }
                }
            }
        }

        public DataTable getPlayTable()
        {
            return table;
        }

        public void saveList(string _pfad, bool clearplayed)
        {
            Debug.Print("start save Playlist");
            // Clearing both marker kinds first makes the saved files carry empty PL values.
            if (clearplayed)
            {
                clearPlayed();
                SetAllOutOfPlaylist();
            }

            for (int i = 0; i < tablelist.Count; i++)
            {
                string _dateiname = "";

                DataTable table = tablelist[i];
                
                lock (table)
                {
                    // _pfad is joined as plain text, so it must end with a directory separator;
                    // lib/ and group Rock give lib/Rock.xml.
                    _dateiname = _pfad + table.TableName + ".xml";

                    try
                    {
                        // false means no hierarchy, so related tables are not written; this
                        // overload writes no inline schema and replaces an existing file.
                        table.WriteXml(_dateiname, false);
                        
                    }
                    catch (PathTooLongException)
                    {
                        // Saving stops at the first failing group, and the groups before it are
                        // already written.
                        throw new Exception("Pfad/Filename für Gruppe: " + table.TableName + " ist zu lang. Ändern sie den Gruppenamen und speichern Sie danach erneut!");
                    }
                    catch (Exception e)
                    {
                        throw new Exception("Fehler beim speichern der DB aufgetreten!\n\nFehlergrund: " + e.ToString());
                    }
                }
            }
            Debug.Print("Save Playlist done");
        }

        public void savePlayList(string full_filepath)
        {
            // Clears played markers in every group, not only in the playlist.
            clearPlayed();

            // The rename persists after the call and changes the name that group lookups match
            // against.
            table.TableName = "PLAY";
            table.WriteXml(full_filepath);
        }


        public void SetAllOutOfPlaylist()
        {
            for (int i = 0; i < tablelist.Count; i++)
            {
                DataTable table = tablelist[i];
                for (int j = 0; j < table.Rows.Count; j++)
                {
                    if (table.Rows[j]["PL"].ToString() == "&")
                    {
                        table.Rows[j]["PL"] = "";
                    }
                }
            }
        }
  
        public bool GroupExists(string _groupname)
        {
            // Scans all groups even after a match; the result only says whether any name matches
            // exactly.
            bool erg = false;
            for (int i = 0; i < tablelist.Count; i++)
            {
                DataTable Table = tablelist[i];
                if( Table.TableName == _groupname ) erg = true;
            }
            
            return erg;
        }

        public void changeGroupName(string oldname, string newname)
        {
            for (int i = 0; i < tablelist.Count; i++)
            {
                DataTable Table = tablelist[i];
                if (Table.TableName == oldname)
                {
                    // Only the first match is renamed; saveList then writes that group under the
                    // new name.
                    Table.TableName = newname;
                    break;
                }
            }
        }

        public void loadList(string _pfad, string _gruppenname)
        {
            // The path is joined as plain text, as in saveList.
            string _dateiname = _pfad + _gruppenname + ".xml";

            // The DataSet only receives the schema in the repair branch; no rows are ever read
            // into it.
            DataSet dataSet = new DataSet();
            dataSet.Locale = System.Globalization.CultureInfo.InvariantCulture;

            // The loaded group becomes the current table and gets a primary key on File.
            table = new DataTable(_gruppenname);
            TableInit(table, true);

            tablelist.Add(table);
            DataView dv = new DataView();

            bool geladen = false;
            if (File.Exists(_dateiname))
            {
                try
                {
                    // If this read throws, the repair pass below rewrites the numeric elements and
                    // reads again.
                    tablelist[tablelist.Count - 1].ReadXml(_dateiname);
                    geladen = true;
                }
                catch
                {
                    Debug.Print("Fehler beim normalen laden!");
                }
                if (!geladen)
                {
                    dataSet.ReadXmlSchema(_dateiname);
                    StreamReader lin = new StreamReader(_dateiname);

                    StreamWriter lout = new StreamWriter(_dateiname + "2");

                    // Line-based repair: an empty or non-numeric element becomes 0, so
                    // <Jahr>199x</Jahr> is written as <Jahr>0</Jahr> and <BPM /> as <BPM>0</BPM>,
                    // while valid values pass through. This relies on each such element sitting on
                    // its own line.
                    while (!lin.EndOfStream)
                    {
                        string line = lin.ReadLine();
                        // Lines that only mention these names elsewhere, such as a title
                        // containing BPM, fall through to the final else unchanged.
                        if (line.Contains("BPM") || line.Contains("Jahr") || line.Contains("Track"))
                        {
                            if (line.TrimStart().StartsWith("<BPM />"))
                            {
                                // Replacement lines use Write, not WriteLine, so the next line is
                                // joined onto them; XML ignores that whitespace between elements.
                                lout.Write("<BPM>0</BPM>");
                            }
                            else if (line.TrimStart().StartsWith("<BPM>"))
                            {
                                string BPM = line.Replace("<BPM>", "").Replace("</BPM>", "");
                                float bpm;
                                // BPM is parsed with en-US rules, so 120.5 passes, and
                                // NumberStyles.Any allows the indentation left in the text.
                                if (float.TryParse(BPM, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo("en-us"), out bpm))
                                {
                                    lout.WriteLine(line);
                                }
                                else lout.Write("<BPM>0</BPM>");
                            }
                            else if (line.TrimStart().StartsWith("<Jahr />"))
                            {
                                lout.Write("<Jahr>0</Jahr>");
                            }
                            else if (line.TrimStart().StartsWith("<Jahr>"))
                            {
                                string Jahr = line.Replace("<Jahr>", "").Replace("</Jahr>", "");
                                int year;

                                // The indentation left after stripping the tags is accepted by
                                // int.TryParse.
                                if (int.TryParse(Jahr, out year))
                                {
                                    lout.WriteLine(line);
                                }
                                else lout.Write("<Jahr>0</Jahr>");
                            }
                            else if (line.TrimStart().StartsWith("<Track />"))
                            {
                                lout.Write("<Track>0</Track>");
                            }
                            else if (line.TrimStart().StartsWith("<Track>"))
                            {
                                string Track = line.Replace("<Track>", "").Replace("</Track>", "");
                                int track;

                                if (int.TryParse(Track, out track))
                                {
                                    lout.WriteLine(line);
                                }
                                else lout.Write("<Track>0</Track>");
                            }
                            else lout.WriteLine(line);
                        }
                        else { lout.WriteLine(line); }
                    }

                    lout.Close();
                    lin.Close();

                    // Clear drops any rows the failed first read had already added before the
                    // repaired copy is read.
                    tablelist[tablelist.Count - 1].Clear();
                    tablelist[tablelist.Count - 1].ReadXml(_dateiname + "2");

                    // The temporary copy sits next to the original with a 2 appended and is
                    // removed once it has been read.
                    File.Delete(_dateiname + "2");
                }
            }
            dv = tablelist[tablelist.Count - 1].DefaultView;
            tableview.Add(dv);
            // The sort string is recorded but not applied to the view here.
            viewsort.Add("Interpret, Titel");
            // Loaded rows become Unchanged, so no edits are pending after a load.
            tablelist[tablelist.Count - 1].AcceptChanges();
        }

        public void InitSearchTable()
        {
            // Fills the File-keyed Searchtable from all groups, index 0 included. A path that is
            // already imported throws, and the empty catch drops it, so the first occurrence in
            // list order is kept.
            foreach (DataTable curtab in tablelist)
            {
                foreach (DataRow curRow in curtab.Rows)
                {
                    try
                    {
                        Searchtable.ImportRow(curRow);
                    }
                    catch { }
                }
            }
            Searchtable.AcceptChanges();
        }

        private void ImportNewBPM(DataSet set, DataTable tab)
        {
        }

        public void loadPlayList(string _filename)
        {
            string _dateiname = _filename;

            DataSet dataSet = new DataSet();
            dataSet.Locale = System.Globalization.CultureInfo.InvariantCulture;
            // A PLAY table without a primary key is created only when no current table exists;
            // otherwise the existing one is reused.
            if (table == null)
            {
                table = new DataTable("PLAY");
                TableInit(table, false);
                tablelist.Add(table);
            }

            bool geladen = false;
            try
            {
                // Reads into the last group in tablelist; rows already there stay, and the file's
                // rows are added to them.
                tablelist[tablelist.Count - 1].ReadXml(_dateiname);
                geladen = true;
            }
            catch { }
            // Same repair pass as loadList. No existence check is made, so a missing file fails
            // the first read and then makes the schema read below throw.
            if (!geladen)
            {
                dataSet.ReadXmlSchema(_dateiname);
                StreamReader lin = new StreamReader(_dateiname);

                StreamWriter lout = new StreamWriter(_dateiname + "2");

                while (!lin.EndOfStream)
                {
                    string line = lin.ReadLine();
                    if (line.Contains("BPM") || line.Contains("Jahr") || line.Contains("Track"))
                    {
                        if (line.TrimStart().StartsWith("<BPM />"))
                        {
                            lout.Write("<BPM>0</BPM>");
                        }
                        else if (line.TrimStart().StartsWith("<BPM>"))
                        {
                            string BPM = line.Replace("<BPM>", "").Replace("</BPM>", "");
                            float bpm;
                            if (float.TryParse(BPM, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo("en-us"), out bpm))
                            {
                                lout.WriteLine(line);
                            }
                            else lout.Write("<BPM>0</BPM>");
                        }
                        else if (line.TrimStart().StartsWith("<Jahr />"))
                        {
                            lout.Write("<Jahr>0</Jahr>");
                        }
                        else if (line.TrimStart().StartsWith("<Jahr>"))
                        {
                            string Jahr = line.Replace("<Jahr>", "").Replace("</Jahr>", "");
                            int year;

                            if (int.TryParse(Jahr, out year))
                            {
                                lout.WriteLine(line);
                            }
                            else lout.Write("<Jahr>0</Jahr>");
                        }
                        else if (line.TrimStart().StartsWith("<Track />"))
                        {
                            lout.Write("<Track>0</Track>");
                        }
                        else if (line.TrimStart().StartsWith("<Track>"))
                        {
                            string Track = line.Replace("<Track>", "").Replace("</Track>", "");
                            int track;

                            if (int.TryParse(Track, out track))
                            {
                                lout.WriteLine(line);
                            }
                            else lout.Write("<Track>0</Track>");
                        }
                        else lout.WriteLine(line);
                    }
                    else { lout.WriteLine(line); }
                }

                lout.Close();
                lin.Close();

                tablelist[tablelist.Count - 1].Clear();
                tablelist[tablelist.Count - 1].ReadXml(_dateiname + "2");

                File.Delete(_dateiname + "2");
            }
            // Loaded rows become Unchanged.
            tablelist[tablelist.Count - 1].AcceptChanges();
        }

        public void ClearPlaylist()
        {
            // Removes the rows but keeps the table and its columns; markers in other groups are
            // untouched.
            table.Clear();
        }

        public void deleteAll()
        {
            // Empties the three lists together; the current table and Searchtable still refer to
            // their old tables.
            tablelist.Clear();
            tableview.Clear();
            viewsort.Clear();
        }

        public void deleteFullGroup(string _gruppenname)
        {
            for (int i = 0; i < tablelist.Count; i++)
            {
                DataTable table = tablelist[i];
                // Keeps the group and its view and only drops the rows; every group with that name
                // is cleared.
                if (table.TableName == _gruppenname) table.Clear();
            }
        }

        public int getCount(string _gruppenname)
        {
            for (int i = 0; i < tablelist.Count; i++)
            {
                DataTable table = tablelist[i];
                // Returns 0 for an unknown name, the same as for an empty group.
                if (table.TableName == _gruppenname) return table.Rows.Count;
            }
            return 0;
        }
        
        public int getCount(int _gruppe)
        {
            // The index is used directly, and an index out of range throws.
            DataTable table = tablelist[_gruppe];
            return table.Rows.Count;
        }

        private void TableInit(DataTable _table, bool uniceFile)
        {
            // CultureInfo interception ... use for data import and writing xml file!!!
            _table.Locale = CultureInfo.InvariantCulture;
            // Each column is added only when missing, so a second call on the same table adds
            // nothing.
            if ( !_table.Columns.Contains("PL") )    _table.Columns.Add("PL", typeof(string));
            
            if( !_table.Columns.Contains("Interpret")) _table.Columns.Add("Interpret", typeof(string));
            if( !_table.Columns.Contains("Titel"))     _table.Columns.Add("Titel", typeof(string));
            if( !_table.Columns.Contains("Album"))     _table.Columns.Add("Album", typeof(string));
            if( !_table.Columns.Contains("Jahr"))
            {
                // Jahr, Track and BPM are numeric so searcher_DoWork can compare them with >= and
                // =, and their default of 0 matches the value the load repair writes.
                _table.Columns.Add("Jahr", typeof(int));
                _table.Columns["Jahr"].DefaultValue = 0;
            }
            if( !_table.Columns.Contains("Genre"))
                _table.Columns.Add("Genre", typeof(string));
            
            if( !_table.Columns.Contains("BPM"))
            {
                _table.Columns.Add("BPM", typeof(float));
                _table.Columns["BPM"].DefaultValue = 0;
            }

            if( !_table.Columns.Contains("Kommentar"))
                _table.Columns.Add("Kommentar", typeof(string));

            if( !_table.Columns.Contains("Subtitle"))
                _table.Columns.Add("Subtitle", typeof(string));

            if( !_table.Columns.Contains("Track"))
            {
                _table.Columns.Add("Track", typeof(int));
                _table.Columns["Track"].DefaultValue = 0;
            }
            
            if( !_table.Columns.Contains("Nr."))
                _table.Columns.Add("Nr.",typeof(string));

            if( !_table.Columns.Contains("Rating"))
                _table.Columns.Add("Rating",typeof(int));

            if( !_table.Columns.Contains("Kbps"))
                _table.Columns.Add("Kbps", typeof(int));

            if(!_table.Columns.Contains("Key"))
                _table.Columns.Add("Key", typeof(string));

            if( !_table.Columns.Contains("Cover"))
                _table.Columns.Add("Cover", typeof(byte[]));

            if( !_table.Columns.Contains("Zeit"))
                _table.Columns.Add("Zeit",typeof(string));
            
            if( !_table.Columns.Contains("File"))
                _table.Columns.Add("File",typeof(string));

            if (!_table.Columns.Contains("Lenght"))
            {
                // No default is set; ExportM3U reads this column as seconds.
                _table.Columns.Add("Lenght", typeof(float));
            }
        
            // IntTit is a computed column, Interpret followed by Titel: Artist and Song give
            // ArtistSong. It is read-only, and the add methods do not set it.
            DataColumn dc = new DataColumn();
            dc.DataType = typeof(string);
            dc.ColumnName = "IntTit";
            dc.Expression = "Interpret + Titel";

            if(!_table.Columns.Contains("IntTit"))
                _table.Columns.Add(dc);

            if(!_table.Columns.Contains("All"))
                _table.Columns.Add("All", typeof(string));
                
            // All gets its expression even when the column already existed, which makes it a
            // computed concatenation of seven columns that a search on All matches with LIKE.
            _table.Columns["All"].Expression = "Interpret + Titel + Album + Jahr + Genre + Kommentar + Subtitle";

            // File becomes the primary key only when uniceFile is set and no key exists yet. This
            // lets Rows.Contains and Find work by path and rejects duplicate paths.
            if(uniceFile)
                if ( _table.PrimaryKey.Length == 0 )
                    _table.PrimaryKey = new DataColumn[] { _table.Columns["File"] };
        }
    }
}
