/*
 * Builds six points by converting known latitudes, longitudes and heights to grid coordinates with
 * the Wuhan datum, saves them to points.txt and opens frmCalc7 from frmMain. It checks the seven
 * parameters solved from them against fixed values and every residual against zero. The same
 * window and grid then serve each later step. These are saving the solved datum, quadratic height
 * fitting, deleting and disabling points until solutions are refused, and adding a point by hand.
 * The test also loads both file layouts and closes the window, which writes points.txt back.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using Xunit;

namespace CoordTool.Tests
{
    /// <summary>
    /// frmCalc7 opened from frmMain, on points kept in points.txt.
    /// </summary>
    public class SevenParameterWindowTests
    {
        /// <summary>
        /// Finds the key followed by whitespace and parses the next non-blank token in the
        /// invariant culture; in "dX: -100.5" it returns -100.5, and it fails the test if the key
        /// is absent.
        /// </summary>
        static double Value(string info, string key)
        {
            Match m = Regex.Match(info, Regex.Escape(key) + @"\s+(\S+)");
            Assert.True(m.Success, key + " missing in " + info);
            return double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Compares shown with consecutive cells from column 3, so shown[0] is checked against cell
        /// 3 and shown[5] against cell 8.
        /// </summary>
        static void AssertRow(DataGridViewRow row, string[] shown)
        {
            for (int i = 0; i < shown.Length; i++)
            {
                Assert.Equal(shown[i], (string)row.Cells[3 + i].Value);
            }
        }

        [Fact]
        public void Seven_parameters_four_parameters_and_height_fitting_from_the_points()
        {
            Document.lang = 0;
            QUADATIADatumPar wuhan = LibraryTests.Wuhan();
            DatumReader.SaveDatumPar("GeoPath/Wuhan.dam", wuhan);
            Ui.Settings(0, 2, 3, "30:12:30.000000N", "114:45:00.000000E", "25.5000", "Wuhan");
            QUADATIATempPar t = LibraryTests.Ellipses();
            string[] lines = new string[6];
            // Each row is latitude and longitude in degrees, then height.
            double[,] pts = { { 30.0, 114.2, 20 }, { 30.3, 114.9, 85 }, { 29.8, 114.7, 140 }, { 30.4, 114.3, 10 }, { 30.1, 114.5, 60 }, { 29.9, 114.1, 30 } };
            for (int i = 0; i < 6; i++)
            {
                double B = pts[i, 0] * Math.PI / 180, L = pts[i, 1] * Math.PI / 180, x = 0, y = 0, h = 0;
                Coord.BLHtoxyh(wuhan, t, B, L, pts[i, 2], ref x, ref y, ref h);
                // Each line holds the name, B and L formatted by Radian2DMS, the height, then x, y
                // and h with six decimals in the invariant culture.
                lines[i] = "P" + i + "," + Coord.Radian2DMS(3, B, false, true) + "," + Coord.Radian2DMS(3, L, false, false) + ","
                    + pts[i, 2] + "," + x.ToString("f6", CultureInfo.InvariantCulture) + "," + y.ToString("f6", CultureInfo.InvariantCulture) + "," + h.ToString("f6", CultureInfo.InvariantCulture);
            }
            File.WriteAllLines("points.txt", lines);

            frmMain main = new frmMain();
            main.Show();
            // Accepting the dialog that btCal7 opens is what shows frmCalc7 with the six saved
            // points.
            Ui.Run(() => Ui.Click(main, "btCal7_Click"), dialog => Ui.Click(dialog, "btOk_Click"));
            frmCalc7 f = frmCalc7.Instance;
            Assert.True(f.Visible);
            Assert.Equal(6, f.listPoint.Count);

            Ui.Click(f, "btCalc_Click");
            string info = Ui.Text(f, "tbInfo");
            // Shifts are compared to three decimals; rotations in arc seconds and scale in ppm to
            // four.
            Assert.Equal(-100.5, Value(info, "dX:"), 3);
            Assert.Equal(200.25, Value(info, "dY:"), 3);
            Assert.Equal(50.0, Value(info, "dZ:"), 3);
            Assert.Equal(2.5, Value(info, "RX(sec):"), 4);
            Assert.Equal(-1.2, Value(info, "RY(sec):"), 4);
            Assert.Equal(3.3, Value(info, "RZ(sec):"), 4);
            Assert.Equal(4.5, Value(info, "m(ppm):"), 4);
            DataGridView grid = Ui.Get<DataGridView>(f, "dataGridView1");
            for (int i = 0; i < 6; i++)
            {
                // Column 9 must round to zero at three decimals for all six rows, since the points
                // were produced by the same Wuhan conversion.
                Assert.Equal(0, double.Parse((string)grid.Rows[i].Cells[9].Value, CultureInfo.InvariantCulture), 3);
            }

            // button1 hands the computed datum to the parameter dialog, whose OK saves it.
            File.Delete("GeoPath/Calculated.dam");
            Ui.Run(() => Ui.Click(f, "button1_Click"), dialog => Ui.Click(dialog, "btOk_Click"));
            bool ok = true;
            // The saved datum's K is compared with the 4.5 ppm solved above.
            Assert.Equal(4.5, DatumReader.ReadDatumPar("GeoPath/Calculated.dam", ref ok, "GeoPath").SPs.K, 4);

            // Quadratic height fitting needs six points: with one left out it refuses.
            Ui.Get<ComboBox>(f, "cbHeightFixmode").SelectedIndex = 2;
            // Mode index 2 is the quadratic fit; its report names both the height fitting and the
            // 2D Helmert parameters, and column 11 of the last row stays below 0.001.
            Ui.Click(f, "btCal4h_Click");
            Assert.Contains(Properties.Resources.strHeightFittingParameter, Ui.Text(f, "tbInfo"));
            Assert.Contains(Properties.Resources.strHelmert2DParameter, Ui.Text(f, "tbInfo"));
            Assert.True(Math.Abs(double.Parse((string)grid.Rows[5].Cells[11].Value, CultureInfo.InvariantCulture)) < 0.001);
            // Disabling one point leaves five enabled, one short of six.
            f.listPoint[0].IsEnabled = false;
            Ui.Click(f, "btCal4h_Click");
            Assert.StartsWith(Properties.Resources.strPointNotEnoughForHeightFitting, Ui.Text(f, "tbInfo"));

            // The delete column removes a row; with two enabled points the seven parameters are refused.
            f.GetType().GetMethod("dataGridView1_CellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(f, new object[] { grid, new DataGridViewCellEventArgs(1, 5) });
            // Column 1 of row 5 deletes the last point, leaving five; after points 0, 1 and 2 are
            // disabled only two are enabled, and tbInfo then holds exactly the not-enough message.
            Assert.Equal(5, f.listPoint.Count);
            f.listPoint[1].IsEnabled = false;
            f.listPoint[2].IsEnabled = false;
            Ui.Click(f, "btCalc_Click");
            Assert.Equal(Properties.Resources.strPointNotEnough, Ui.Text(f, "tbInfo"));

            // A point typed in (source XYZ, target BLH) and each file layout show the values given.
            QUADATIAEllipse wgs = t.pEllipser[0], kra = t.pEllipser[3];
            // The reference point's XYZ on ellipsoid 0 at height 25.5 is the source; its XYZ on
            // ellipsoid 3 at height 10, and its N and E from the Wuhan projection, are the target.
            double B0 = Coord.GetRadian(3, "30:12:30N", true), L0 = Coord.GetRadian(3, "114:45:00E", false);
            double X = 0, Y = 0, Z = 0, X2 = 0, Y2 = 0, Z2 = 0, N = 0, E = 0, H2 = 10;
            Coord.BtoX(wgs.A, wgs.F, B0, L0, 25.5, ref X, ref Y, ref Z);
            Coord.BtoX(kra.A, kra.F, B0, L0, 10, ref X2, ref Y2, ref Z2);
            Coord.Btox(Coord.ProjectionEnum.TransverseMercator, kra.A, kra.F, wuhan.PPs, B0, L0, ref H2, ref N, ref E, wuhan.PPs.North, wuhan.PPs.Eath);
            // Every input layout must display this same row: source as B, L, H and target as N, E,
            // h with four decimals.
            string[] shown = { "30:12:30.000000N", "114:45:00.000000E", "25.5000", N.ToString("f4"), E.ToString("f4"), "10.0000" };
            Ui.Get<RadioButton>(f, "rbXYZ").Checked = true;
            Ui.Get<RadioButton>(f, "rbBLH2").Checked = true;
            Ui.Get<TextBox>(f, "tbName").Text = "K1";
            // The R format keeps every digit, so the typed XYZ converts back to the same latitude
            // and height.
            Ui.Type(f, "tbcoord1", X.ToString("R", CultureInfo.InvariantCulture));
            Ui.Type(f, "tbcoord2", Y.ToString("R", CultureInfo.InvariantCulture));
            Ui.Type(f, "tbcoord3", Z.ToString("R", CultureInfo.InvariantCulture));
            Ui.Type(f, "tbcoord4", "30:12:30.000000N");
            Ui.Type(f, "tbcoord5", "114:45:00.000000E");
            Ui.Type(f, "tbcoord6", "10");
            Ui.Click(f, "btAdd_Click");
            AssertRow(grid.Rows[grid.Rows.Count - 1], shown);
            File.WriteAllText("calc1.txt", "F1,30:12:30.000000N,114:45:00.000000E,25.5," + N.ToString("f4", CultureInfo.InvariantCulture) + "," + E.ToString("f4", CultureInfo.InvariantCulture) + ",10");
            // Filter 1 reads source B, L, H and target N, E, h; the load raises no message box.
            Assert.Empty(Ui.Run(() => Ui.Click(f, "btLoadFile_Click"), dialog => Ui.OpenFile(dialog, "calc1.txt", 1)));
            AssertRow(grid.Rows[0], shown);
            // Filter 2 reads source XYZ then target XYZ, which the window shows again as B, L, H
            // and N, E, h.
            File.WriteAllText("calc2.txt", string.Format(CultureInfo.InvariantCulture, "F2,{0:R},{1:R},{2:R},{3:R},{4:R},{5:R}", X, Y, Z, X2, Y2, Z2));
            Assert.Empty(Ui.Run(() => Ui.Click(f, "btLoadFile_Click"), dialog => Ui.OpenFile(dialog, "calc2.txt", 2)));
            // The load replaces the earlier points, leaving one row.
            Assert.Equal(1, grid.Rows.Count);
            AssertRow(grid.Rows[0], shown);

            // Closing only hides the window and keeps the points in points.txt, XYZ as B, L, H.
            f.Close();
            Assert.False(f.Visible);
            // The single saved point is F2, with its latitude in DMS at index 1 and its height at
            // index 3.
            string[] saved = File.ReadAllLines("points.txt")[0].Split(',');
            Assert.Equal(B0, Coord.GetRadian(3, saved[1], true), 10);
            Assert.Equal(25.5, double.Parse(saved[3], CultureInfo.InvariantCulture), 6);
            main.Close();
        }
    }
}
