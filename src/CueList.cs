using System;
using System.Data;


namespace DigiJay
{
    /// <summary>
    /// This class uses an in memory DataTable to create a db of cuepoints in the songs in use
    /// </summary>
    public class CueList
    {
        /// <summary>
        /// One row per song file, keyed by the Filename column. Cue and loop columns that were
        /// never set hold DBNull.
        /// </summary>
        DataTable cuetable;

        /// <summary>
        /// inits a new table and creates a datatable for the cue points
        /// </summary>
        public CueList()
        {
            cuetable = new DataTable("Digijay_CueList");
            cuetable.CaseSensitive = true;   // Select compares file names with letter case, as the loops do
            initTable();
        }
        /// <summary>
        /// Sets the CUE point for a track
        /// </summary>
        /// <param name="filename">full path to file to set cue point for</param>
        /// <param name="cuepoint">cue pad to set cue in</param>
        /// <param name="pos">cue position</param>
        public void setCuePoint(string filename, int cuepoint, double pos)
        {
            // Doubling single quotes keeps the name a valid literal in the Select filter, e.g.
            // it's.mp3 becomes it''s.mp3.
            string escaped = filename.Replace("'", "''");

            DataRow[] rows = cuetable.Select("Filename = '" + escaped + "'");
            DataRow tr;
            // Only a single exact match is updated. If two or more rows share the name, the call
            // changes nothing.
            if (rows.Length == 1)
            {
                // The row is found again by ordinal comparison on the unescaped name, and only the
                // first match is written.
                foreach (DataRow r in cuetable.Rows)
                {
                    tr = r;
                    if (tr["Filename"].ToString() == filename)
                    {
                        // Columns exist only for CUE1 to CUE4, so any other number makes the
                        // indexer throw.
                        tr["CUE" + cuepoint] = pos;
                        cuetable.AcceptChanges();
                        break;
                    }
                }
            }
            else if (rows.Length == 0)
            {
                tr = cuetable.NewRow();
                tr["Filename"] = filename;
                tr["CUE" + cuepoint] = pos;
                // The new row's other cue and loop columns stay DBNull until they are set.
                cuetable.Rows.Add(tr);
                cuetable.AcceptChanges();
            }
        }

        /// <summary>
        /// Sets the Loop range for posout and posin for a song
        /// </summary>
        /// <param name="filename">song to set loop range for</param>
        /// <param name="loopnr">0,1,2</param>
        /// <param name="posin">loop start position</param>
        /// <param name="posout">loop end position</param>
        public void setLoop(string filename, int loopnr , double posin, double posout)
        {
             string escaped = filename.Replace("'", "''");
            DataRow[] rows = cuetable.Select("Filename = '" + escaped +"'");
            DataRow tr;
             if (rows.Length == 1)
            {
            foreach (DataRow r in cuetable.Rows)
            {
                tr = r;
                if (tr["Filename"].ToString() == filename)
                {
                    // Columns exist only for loops 1 to 3, so a loopnr of 0 or 4 has no column and
                    // throws.
                    tr["LoopIn" + loopnr] = posin;
                    tr["LoopOut" + loopnr] = posout;
                    cuetable.AcceptChanges();
                    break;
                }
            }
            }
             else if (rows.Length == 0)
             {
                 tr = cuetable.NewRow();
                 tr["Filename"] = filename;
                 tr["LoopIn" + loopnr] = posin;
                 tr["LoopOut" + loopnr] = posout;
                 cuetable.Rows.Add(tr);
                 cuetable.AcceptChanges();
             }
        }

        /// <summary>
        /// returns a double array of 6 doubles. They are the loop positions for 
        /// loop one (if array[0]) in (array[1]) out and loop two (element 2 and 3)
        /// in out, and 3rd (element 4 and 5)
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public double[] getLoops(string filename)
        {
            // An unknown file yields six zeros, ordered in and out for loop 1, then loop 2, then
            // loop 3.
            double[] returns = new double[6];
            double result;

            // There is no break here, so with duplicate rows the last match wins for each column
            // that parses.
            foreach (DataRow r in cuetable.Rows)
            {

                if (r["Filename"].ToString() == filename)
                {
                    // An unset column is DBNull, which does not parse, so that slot keeps 0.
                    if (double.TryParse(r["LoopIn1"].ToString(), out result))
                        returns[0] = result;
                    if (double.TryParse(r["LoopOut1"].ToString(), out result))
                        returns[1] = result;
                    if (double.TryParse(r["LoopIn2"].ToString(), out result))
                        returns[2] = result;
                    if (double.TryParse(r["LoopOut2"].ToString(), out result))
                        returns[3] = result;
                    if (double.TryParse(r["LoopIn3"].ToString(), out result))
                        returns[4] = result;
                    if (double.TryParse(r["LoopOut3"].ToString(), out result))
                        returns[5] = result;

                }
            }
            return returns;
        }

        /// <summary>
        /// returns a double array of four doubles first element being cuepoint 1
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public double[] getCuePoints(string filename)
        {
            double[] returns = new double[4];
            double result;
            foreach (DataRow r in cuetable.Rows)
            {
                if (r["Filename"].ToString() == filename)
                {
                    for (int i = 0; i < returns.Length; i++)
                    {
                        // Slot i reads column CUE(i+1), so slot 0 is CUE1.
                        if (double.TryParse(r["CUE" + (i + 1)].ToString(), out result))
                            returns[i] = result;
                    }
                    // Unlike getLoops, this returns on the first matching row.
                    return returns;
                }
            }
            return returns;
        }

        /// <summary>
        /// saves the cuelist to xml in the fullpath you pass it
        /// </summary>
        /// <param name="fullpath">file to save it to</param>
        public void Save(string fullpath)
        {
            // The table name and extension are appended, so fullpath must be a folder ending in a
            // separator, e.g. C:\data\ gives C:\data\Digijay_CueList.xml. Load takes the whole
            // file path instead.
            fullpath += cuetable.TableName + ".xml";
            cuetable.WriteXml(fullpath);
        }
        /// <summary>
        /// loads up the cuelist stored in an xml file
        /// </summary>
        /// <param name="fullpath">Xml file to load cuelist from</param>
        public void Load(string fullpath)
        {
            // Clearing first makes the file replace the current rows rather than add to them. The
            // columns are kept.
            cuetable.Clear();
            cuetable.ReadXml(fullpath);
        }

        /// <summary>
        /// Inits the table to hold the cue points and loop positions
        /// </summary>
        private void initTable()
        {
            // These names must match the "CUE", "LoopIn" and "LoopOut" names built from numbers in
            // the methods above.
            cuetable.Columns.Add("Filename",typeof(string));
            cuetable.Columns.Add("CUE1", typeof(double));
            cuetable.Columns.Add("CUE2", typeof(double));
            cuetable.Columns.Add("CUE3", typeof(double));
            cuetable.Columns.Add("CUE4", typeof(double));

            cuetable.Columns.Add("LoopIn1", typeof(double));
            cuetable.Columns.Add("LoopIn2", typeof(double));
            cuetable.Columns.Add("LoopIn3", typeof(double));
            cuetable.Columns.Add("LoopOut1", typeof(double));
            cuetable.Columns.Add("LoopOut2", typeof(double));
            cuetable.Columns.Add("LoopOut3", typeof(double));
        }
    }
}
