/*
 * Drives the coordinate-parameter dialog from frmMain through three refused OK clicks and then one
 * accepted one. It checks that the refusals change nothing, and that the acceptance updates the
 * window, the shared Document and the datum file on disk. Wuhan.dam is written and Wuhan2.dam
 * removed first, so the dialog opens on known values and any Wuhan2 file found later came from
 * this run.
 */
using System.IO;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using Xunit;

namespace CoordTool.Tests
{
    /// <summary>
    /// The coordinate-parameter dialog opened from frmMain's menu.
    /// </summary>
    public class CoordinateDialogTests
    {
        /// <summary>
        /// Searches the whole control tree under ctlCoord, not only its direct children, and takes
        /// the first match; a missing name or a control of another type throws.
        /// </summary>
        static T Find<T>(frmCoord dialog, string name) where T : Control
        {
            return (T)dialog.ctlCoord.Controls.Find(name, true)[0];
        }

        [Fact]
        public void Dialog_saves_an_accepted_datum_and_keeps_a_refused_one_open()
        {
            Document.lang = 0;
            DatumReader.SaveDatumPar("GeoPath/Wuhan.dam", LibraryTests.Wuhan());
            File.Delete("GeoPath/Wuhan2.dam");
            Ui.Settings(0, 2, 3, "30:12:30.000000N", "114:45:00.000000E", "25.5000", "Wuhan");
            frmMain f = new frmMain();
            f.Show();

            bool stayedOpen = true;
            string field = null;
            var messages = Ui.Run(() => Ui.Click(f, "btCoordPara_Click"), form =>
            {
                frmCoord dialog = (frmCoord)form;
                // The dialog must open on the saved Wuhan datum, whose DX is -100.5.
                stayedOpen &= Find<TextBox>(dialog, "tbDX").Text == "-100.5";
                Find<TextBox>(dialog, "tbDatumName").Text = "";
                Ui.Click(dialog, "btOk_Click");
                Find<TextBox>(dialog, "tbDatumName").Text = "Wuhan2";
                Find<TextBox>(dialog, "tbDX").Text = "abc";
                // Read before the second OK, so the refusal caused by "abc" can be checked for the
                // group caption and the label of the bad box.
                field = Find<GroupBox>(dialog, "gbSeven").Text + " " + Find<Label>(dialog, "lbDX").Text;
                Ui.Click(dialog, "btOk_Click");
                Find<TextBox>(dialog, "tbDX").Text = "-100.5";
                // Third refusal: height model index 2 with a .ggf grid file; its message must
                // quote the file name.
                Find<ComboBox>(dialog, "cbHeightModel").SelectedIndex = 2;
                Find<TextBox>(dialog, "tbHGridFile").Text = "geoid.ggf";
                Ui.Click(dialog, "btOk_Click");
                stayedOpen &= dialog.Visible;
                Ui.Click(dialog, "btCancel_Click");
            });
            Assert.True(stayedOpen);
            Assert.Equal(3, messages.Count);
            // The refusal names the box: its group and its label.
            Assert.Contains(field, messages[1]);
            Assert.Contains("geoid.ggf", messages[2]);
            // None of the refused attempts reached the window, the disk or the Document.
            Assert.False(f.IsParaset);
            Assert.False(File.Exists("GeoPath/Wuhan2.dam"));
            Assert.Equal(-100.5, Document.Instance.myDatumPar.SPs.DX);
            Assert.Equal(0, Document.Instance.myDatumPar.HeightModel);

            // Second opening: a new name and K are accepted, and the callback ends without
            // pressing Cancel.
            Ui.Run(() => Ui.Click(f, "btCoordPara_Click"), form =>
            {
                frmCoord dialog = (frmCoord)form;
                Find<TextBox>(dialog, "tbDatumName").Text = "Wuhan2";
                Find<TextBox>(dialog, "tbK").Text = "5.5";
                Ui.Click(dialog, "btOk_Click");
            });
            Assert.True(f.IsParaset);
            Assert.Equal("Wuhan2", f.Text);
            Assert.Equal("Wuhan2", Document.Instance.DatumName);
            Assert.Equal(5.5, Document.Instance.myDatumPar.SPs.K, 9);
            bool ok = true;
            // Reading the file back shows K was written to disk, not only held in memory.
            Assert.Equal(5.5, DatumReader.ReadDatumPar("GeoPath/Wuhan2.dam", ref ok, "GeoPath").SPs.K, 9);
            f.Close();
        }
    }
}
