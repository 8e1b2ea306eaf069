/*
 * Exercises the zone conversion window and the CORS windows through the Ui helper. Ui invokes the
 * windows' private click handlers by reflection, answers the dialogs they open and collects the
 * texts of their message boxes. The zone test converts with no target datum set and expects a
 * prompt. It then saves a second datum on another meridian, confirms both parameter dialogs, and
 * checks one point, a three-line file and two failing runs. The CORS test writes
 * CoordSettings.txt, checks the newer window's conversion and its zero-shift checks, and compares
 * the older window's XYZ result with the newer one.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using Xunit;

namespace CoordTool.Tests
{
    /// <summary>
    /// The zone conversion window and the CORS check window.
    /// </summary>
    public class OtherWindowTests
    {
        /// <summary>
        /// Runs open and answers each modal dialog it raises by invoking that dialog's OK handler
        /// once; the texts of any message boxes are discarded.
        /// </summary>
        static void Accept(Action open)
        {
            Ui.Run(open, dialog => Ui.Click(dialog, "btOk_Click"));
        }

        [Fact]
        public void Zone_window_converts_one_point_and_a_file_between_two_datums()
        {
            frmProjection p = frmProjection.Instance;
            p.Show();
            Ui.Type(p, "tbx1", "3343445.8385");
            Ui.Type(p, "tby1", "572214.1064");
            Ui.Type(p, "tbh1", "25.5");
            // Before a target datum is chosen, the conversion only raises the prompt to set
            // parameters, so exactly one message is expected.
            Assert.Equal(new string[] { Properties.Resources.strPleaseSetPara }, Ui.Run(() => Ui.Click(p, "btxy2xy_Click")));

            QUADATIADatumPar zone = LibraryTests.Default();
            // 117 degrees is converted to radians as the library fields take it, so the saved
            // target datum projects on a different central meridian.
            zone.PPs.CentralMeridian = 117 * Math.PI / 180;
            DatumReader.SaveDatumPar("GeoPath/Zone117.dam", zone);
            bool ok = true;
            p.DatumName2 = "Zone117";
            // ok is passed by reference for the reader to report through; its value is not checked
            // here.
            p.myDatumPar2 = DatumReader.ReadDatumPar("GeoPath/Zone117.dam", ref ok, "GeoPath");
            Accept(() => Ui.Click(p, "button1_Click"));
            Accept(() => Ui.Click(p, "button2_Click"));
            Assert.Equal("Default", p.DatumName1);
            Assert.Equal("Zone117", p.DatumName2);

            Ui.Click(p, "btxy2xy_Click");
            Assert.Equal("3345349.2216", Ui.Text(p, "tbx2"));
            Assert.Equal("283333.0624", Ui.Text(p, "tby2"));
            Assert.Equal("25.5000", Ui.Text(p, "tbh2"));

            // P2 has a non-numeric x, so one incorrect-format message is raised; only P1 reaches
            // the output, so the bad line ends the run and P3 is never written.
            File.WriteAllLines("zone.txt", new string[] { "P1,3343445.8385,572214.1064,25.5", "P2,bad,1,1", "P3,3343445.8385,572214.1064,25.5" });
            Ui.Get<TextBox>(p, "tbConverFileInputPath").Text = "zone.txt";
            Ui.Get<TextBox>(p, "tbConverFileOutputPath").Text = "zone_out.txt";
            Assert.Equal(new string[] { Properties.Resources.strIncorrectformat }, Ui.Run(() => Ui.Click(p, "btFileconvert_Click")));
            // Heights are written with four decimals, 25.5 becoming 25.5000.
            Assert.Equal(new string[] { "P1,3345349.2216,283333.0624,25.5000" }, File.ReadAllLines("zone_out.txt"));
            // An output that cannot be written, and a point that a missing geoid grid cannot convert, stop the run.
            Ui.Get<TextBox>(p, "tbConverFileOutputPath").Text = "";
            Assert.Equal(new string[] { Properties.Resources.strInvalidInput }, Ui.Run(() => Ui.Click(p, "btFileconvert_Click")));
            Ui.Get<TextBox>(p, "tbConverFileOutputPath").Text = "zone_out.txt";
            p.myDatumPar2.HeightModel = 3;
            p.myDatumPar2.pHFixGrid.Model = 4;
            p.myDatumPar2.pHFixGrid.FilePath = "GeoPath/missing.grd";
            Assert.Equal(new string[] { Properties.Resources.strInvalidInput }, Ui.Run(() => Ui.Click(p, "btFileconvert_Click")));
            // The output file was recreated before the failing point, so the earlier P1 line is
            // gone.
            Assert.Empty(File.ReadAllLines("zone_out.txt"));
            p.Close();
            // Close is expected not to dispose this window.
            Assert.False(p.IsDisposed);
        }

        [Fact]
        public void CORS_window_converts_and_its_checks_show_no_shift()
        {
            Document.lang = 0;
            DatumReader.SaveDatumPar("GeoPath/Wuhan.dam", LibraryTests.Wuhan());
            // Language 0, source setting 2, target setting 3, the station B, L, H and the Wuhan
            // datum, written before the window reads them.
            Ui.Settings(0, 2, 3, "30:12:30.000000N", "114:45:00.000000E", "25.5000", "Wuhan");
            frmCORSConvert2 c = new frmCORSConvert2();
            c.Show();
            Accept(() => Ui.Click(c, "btCoordPara_Click"));
            Ui.Click(c, "btBLH2xyh_Click");
            Assert.Equal("3343377.9898", Ui.Text(c, "tbV21"));
            Assert.Equal("572102.2781", Ui.Text(c, "tbV22"));

            Ui.Click(c, "btCORSConvert_Click");
            // The point goes through the CORS conversion and comes back unchanged, so each shift
            // prints as zero to five decimals; the optional minus sign accepts a rounded negative
            // zero.
            Assert.Matches(new Regex(@"^dx=-?0\.00000  dy=-?0\.00000  dh=-?0\.00000$"), Ui.Text(c, "lberror"));
            Assert.Equal(Document.Instance.myDatumPar.SPs.GetString2(), Ui.Text(c, "tbA"));
            Ui.Click(c, "btMakeRand7Para_Click");
            Assert.Matches(new Regex(@"^dX=-?0\.00000  dY=-?0\.00000  dZ=-?0\.00000$"), Ui.Text(c, "lberror"));
            // The older copy of the window shows its CORS result as XYZ too.
            Ui.Get<RadioButton>(c, "rbXYZ2").Checked = true;
            Ui.Click(c, "btBLH2xyh_Click");
            frmCORSConvert old = new frmCORSConvert();
            old.Show();
            Accept(() => Ui.Click(old, "btCoordPara_Click"));
            Ui.Get<RadioButton>(old, "rbXYZ2").Checked = true;
            Ui.Click(old, "btCORSConvert_Click");
            // Both windows must give the same tbV21 to three decimal places.
            Assert.Equal(double.Parse(Ui.Text(c, "tbV21")), double.Parse(Ui.Text(old, "tbV21")), 3);
            old.Close();
            c.Close();
        }
    }
}
