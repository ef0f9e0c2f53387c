/*
 * Checks that the program's file-list grid, given the designer's typed columns, follows the
 * archive's per-group tables and formats its cells. Archiv builds an MP3List with groups A and B
 * from generated WAV files. Grid puts the columns on an OwnGrid inside a shown form. Each test
 * binds one group's data view on the UI thread through Ui.Run and reads back column order,
 * visibility and formatted cell values.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DigiJay;
using Xunit;

namespace DigiJay.Tests
{
    public class GridTests
    {
        /// <summary>Two groups of the archive, as the program keeps them (A: two songs, the second with 128 BPM; B: one).</summary>
        private static MP3List Archiv()
        {
            string dir = TestFiles.Folder();
            ProgSettings settings = TestFiles.Settings();
            MP3List liste = new MP3List(settings);
            // Both groups are created before any file is added, because addtoFileList names the
            // group that receives the file.
            liste.addGroup("A", true);
            liste.addGroup("B", true);
            liste.addtoFileList(new MP3TAG(TestFiles.Wav(dir, null, 1, 0, "X", "Eins"), settings), "A");
            // The trailing 128 is this song's BPM; the first song gets none, and its BPM cell is
            // expected to show empty.
            liste.addtoFileList(new MP3TAG(TestFiles.Wav(dir, null, 1, 0, "Y", "Zwei", 128), settings), "A");
            liste.addtoFileList(new MP3TAG(TestFiles.Wav(dir, null, 1, 0, "Z", "Drei"), settings), "B");
            return liste;
        }

        /// <summary>The file list with its columns as src/Form1.Designer.cs sets them, on a shown form.</summary>
        private static OwnGrid Grid(Form form)
        {
            OwnGrid grid = new OwnGrid();
            // Only six columns are declared here; the asserts below expect the bound grid to end
            // with one column per table column, in table order, and PL1 first.
            grid.Columns.AddRange(new DataGridViewColumn[] {
                new RatingColumn { DataPropertyName = "Rating", Name = "Rating" },
                new DataGridViewImageColumn { DataPropertyName = "Cover", Name = "Cover1" },
                new NonNullFloatColumn { DataPropertyName = "BPM", Name = "BPM1" },
                new NonNullColumn { DataPropertyName = "Jahr", Name = "Jahr1" },
                new NonNullColumn { DataPropertyName = "Track", Name = "Track1" },
                new InfoColumn { DataPropertyName = "PL", Name = "PL1" } });
            // Placing the grid on a form gives it a BindingContext, and showing the form creates
            // its handle, so setting DataSource afterwards fills columns and rows at once.
            form.Controls.Add(grid);
            form.Show();
            return grid;
        }

        [Fact]
        public void Gruppe_steht_in_den_Spalten_der_Tabelle_und_behaelt_die_Ansicht()
        {
            MP3List liste = Archiv();
            Ui.Run(() =>
            {
                using (Form form = new Form())
                {
                    OwnGrid grid = Grid(form);
                    grid.DataSource = liste.getFileDataView("A");
                    DataTable tabelle = liste.getFileTable("A");
                    // Compares each grid column's DataPropertyName, in index order, with the
                    // table's column names, so every table column needs exactly one grid column at
                    // its table position.
                    Assert.Equal(tabelle.Columns.Cast<DataColumn>().Select(c => c.ColumnName), grid.Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName));
                    Assert.Equal("PL1", grid.Columns[0].Name);
                    // Index equal to DisplayIndex for every column means the shown order matches
                    // the table order.
                    Assert.All(grid.Columns.Cast<DataGridViewColumn>(), c => Assert.Equal(c.Index, c.DisplayIndex));

                    // Column 1 is the Interpret column at this point; hiding it and then binding
                    // group B checks that a hidden column stays hidden when the group changes.
                    grid.Columns[1].Visible = false;
                    grid.DataSource = liste.getFileDataView("B");
                    Assert.False(grid.Columns["Interpret"].Visible);
                    // Z is the artist of group B's only song, so rows are bound even while the
                    // column is hidden.
                    Assert.Equal("Z", grid.Rows[0].Cells["Interpret"].Value);
                }
            });
        }

        [Fact]
        public void Zellen_zeigen_0_leer_BPM_wie_der_Player_und_kein_Cover_leer()
        {
            MP3List liste = Archiv();
            Ui.Run(() =>
            {
                using (Form form = new Form())
                {
                    OwnGrid grid = Grid(form);
                    grid.DataSource = liste.getFileDataView("A");
                    // The first song has no BPM, so the NonNullFloatColumn is expected to show an
                    // empty string rather than 0.
                    Assert.Equal("", grid.Rows[0].Cells["BPM1"].FormattedValue);
                    // The expected text is built with the current culture, so it reads 128.0 or
                    // 128,0 depending on the decimal separator.
                    Assert.Equal(128f.ToString("##0.0"), grid.Rows[1].Cells["BPM1"].FormattedValue);
                    // A year of 0 is expected to show as empty text, as BPM does.
                    Assert.Equal("", grid.Rows[1].Cells["Jahr1"].FormattedValue);
                    // Without a cover, the image cell's formatted value is expected to be null
                    // rather than a placeholder image.
                    Assert.Null(grid.Rows[0].Cells["Cover1"].FormattedValue);
                }
            });
        }
    }
}
