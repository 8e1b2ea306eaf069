/*
 * Checks the coordinate library without any window. It covers projection and its inverse on the
 * default and Wuhan datums, angle text formats, four-parameter and height-fit estimation, the
 * matrix inverse, datum file lookup, geoid grid heights and the CORS shift. The helpers build the
 * ellipsoid table and datums from the GeoPath folder, and the window tests reuse Wuhan to write
 * their datum file.
 */
using System;
using System.IO;
using Algorithm;
using QUADATIA.CoordLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CoordTool.Tests
{
    /// <summary>
    /// The rules of QUADATIA.CoordLib that the windows rest on.
    /// </summary>
    public class LibraryTests
    {
        internal static QUADATIATempPar Ellipses()
        {
            QUADATIATempPar t = new QUADATIATempPar();
            // Every conversion below takes this ellipsoid table alongside the datum.
            t.pEllipser = DatumReader.ReadEllipses("GeoPath/Ellipse.csv");
            return t;
        }

        internal static QUADATIADatumPar Default()
        {
            // ok is passed by reference and comes back false when the file cannot be read.
            // Asserting it here makes a missing Default.dam fail each dependent test at this
            // point.
            bool ok = true;
            QUADATIADatumPar d = DatumReader.ReadDatumPar("GeoPath/Default.dam", ref ok, "GeoPath");
            Assert.True(ok);
            return d;
        }

        /// <summary>
        /// WGS-84 to Krassovsky 1940 with a set of seven parameters, TM 114°E.
        /// </summary>
        internal static QUADATIADatumPar Wuhan()
        {
            // Starts from Default.dam, so only the ellipsoid index, the conversion model and the
            // seven parameters differ from the default datum.
            QUADATIADatumPar d = Default();
            d.LocalEllips = 3;
            d.ConvertModel = 1;
            d.SPs.DX = -100.5; d.SPs.DY = 200.25; d.SPs.DZ = 50.0;
            d.SPs.sWX = 2.5; d.SPs.sWY = -1.2; d.SPs.sWZ = 3.3; d.SPs.K = 4.5;
            return d;
        }

        static double Deg(double d) { return d * Math.PI / 180; }

        [Fact]
        public void Default_datum_projects_to_the_check_values_and_back()
        {
            QUADATIATempPar t = Ellipses();
            QUADATIADatumPar d = Default();
            double x = 0, y = 0, h = 0, B = 0, L = 0, H = 0;
            Coord.BLHtoxyh(d, t, Deg(30), Deg(114), 0, ref x, ref y, ref h);
            // A point on 114°E comes out at y = 500000, the false easting, so the default central
            // meridian lies on 114°E.
            Assert.Equal(3320113.3979, x, 4);
            Assert.Equal(500000.0, y, 4);
            // Code 3 reads D:M:S text with a hemisphere letter; the last argument is true for
            // latitude and false for longitude.
            double B1 = Coord.GetRadian(3, "30:12:30N", true), L1 = Coord.GetRadian(3, "114:45:00E", false);
            Coord.BLHtoxyh(d, t, B1, L1, 25.5, ref x, ref y, ref h);
            Assert.Equal(3343445.8385, x, 4);
            Assert.Equal(572214.1064, y, 4);
            Assert.Equal(25.5, h, 6);
            // The inverse must reproduce the input angles to about 1e-11 rad.
            Coord.xyhtoBLH(d, t, x, y, h, ref B, ref L, ref H);
            Assert.Equal(B1, B, 11);
            Assert.Equal(L1, L, 11);
            double X = 0, Y = 0, Z = 0;
            // Geocentric XYZ on ellipsoid 0 and back; these X, Y, Z values reappear in the CORS
            // test and in the main window's XYZ display.
            Coord.BtoX(t.pEllipser[0].A, t.pEllipser[0].F, B1, L1, 25.5, ref X, ref Y, ref Z);
            Assert.Equal(-2309618.0922, X, 4);
            Assert.Equal(5009948.9310, Y, 4);
            Assert.Equal(3190366.0599, Z, 4);
            Coord.XtoB(t.pEllipser[0].A, t.pEllipser[0].F, X, Y, Z, ref B, ref L, ref H);
            Assert.Equal(B1, B, 11);
            Assert.Equal(25.5, H, 6);
        }

        [Fact]
        public void Four_parameters_and_height_fitting_apply_and_invert()
        {
            QUADATIATempPar t = Ellipses();
            QUADATIADatumPar d = Default();
            double x0 = 0, y0 = 0, h0 = 0, x = 0, y = 0, h = 0, B = 0, L = 0, H = 0;
            // x0, y0 is the plain projection, taken before any four-parameter or height model is
            // switched on.
            Coord.BLHtoxyh(d, t, Deg(30.2), Deg(114.6), 40, ref x0, ref y0, ref h0);
            d.PaneModel = 1;
            d.FPs.DX = -120; d.FPs.DY = 35; d.FPs.R = 1e-5; d.FPs.Scale = 1.00002;
            d.HeightModel = 1;
            // X0 lies 1000 m short of x0 and Y0 equals y0, so the assertions below hold only with
            // offsets of 1 and 0. The constant model gives 40 - 10, the plane adds 0.5·1, and A3
            // reaches the height as a full 7.
            d.HPs.X0 = x0 - 1000; d.HPs.Y0 = y0;
            d.HPs.A[0] = -10; d.HPs.A[1] = 0.5; d.HPs.A[3] = 7;
            // The constant model adds A0 alone, the plane A0..A2, the quadratic surface all six terms.
            Coord.BLHtoxyh(d, t, Deg(30.2), Deg(114.6), 40, ref x, ref y, ref h);
            Assert.Equal(40 - 10, h, 9);
            d.HFixModel = (int)Coord.HFixEnum.SP_quartDiff;
            Coord.BLHtoxyh(d, t, Deg(30.2), Deg(114.6), 40, ref x, ref y, ref h);
            Assert.Equal(40 - 10 + 0.5 + 7, h, 9);
            d.HFixModel = (int)Coord.HFixEnum.XieBiQU;
            Coord.BLHtoxyh(d, t, Deg(30.2), Deg(114.6), 40, ref x, ref y, ref h);
            // The four parameters act on the projected point: x = DX + Scale·(x0·cos R - y0·sin
            // R). The height fit still sees an offset of 1, so it measures from the untransformed
            // x0, y0.
            Assert.Equal(-120 + 1.00002 * (x0 * Math.Cos(1e-5) - y0 * Math.Sin(1e-5)), x, 6);
            Assert.Equal(40 - 10 + 0.5, h, 9);
            // Inversion removes both the four-parameter transform and the height fit, landing back
            // at 40 m.
            Coord.xyhtoBLH(d, t, x, y, h, ref B, ref L, ref H);
            Assert.Equal(Deg(30.2), B, 11);
            Assert.Equal(Deg(114.6), L, 11);
            Assert.Equal(40, H, 6);
        }

        [Fact]
        public void Angle_formats_write_what_they_read()
        {
            // 30:12:30 is 30.2083333°. It is written as decimal degrees, DD.MMSS, DDMM.mm and
            // seconds (30·3600 + 12·60 + 30 = 108750).
            double B = Coord.GetRadian(3, "30:12:30.000000N", true);
            Assert.Equal("30:12:30.000000N", Coord.RadianStrOut(3, B, true));
            Assert.Equal("114:12:30.000000W", Coord.RadianStrOut(3, -Deg(114.208333333333333), false));
            Assert.Equal("30.2083333333", Coord.RadianStrOut(4, B, true));
            Assert.Equal("30.1230000000", Coord.RadianStrOut(5, B, true));
            Assert.Equal("3012.50000000", Coord.RadianStrOut(7, B, true));
            Assert.Equal("108750.000000", Coord.RadianStrOut(8, B, true));
            // With these flags the value carries a minus sign instead of a hemisphere letter.
            Assert.Equal("-30:12:30.000000", Coord.Radian2DMS(3, -B, false, true));
            // Each listed code must read back what it writes, here for a southern, negative
            // latitude.
            foreach (int code in new int[] { 1, 3, 4, 5, 6, 7, 8 })
            {
                Assert.Equal(-B, Coord.GetRadian(code, Coord.RadianStrOut(code, -B, true), true), 11);
            }
            Assert.Equal(-B, Coord.DMSParser(3, "30:12:30S"), 12);
            // NMEA DDMM.mmmm of a GGA sentence.
            Assert.Equal(Deg(30.5), Coord.GetRadian(6, "3030.0000", true), 12);
            // Sixty minutes do not wrap into the next degree in DD.MMSS.
            Assert.Equal(Deg(30.2), Coord.GetRadian(5, "30.12", true), 12);
            // Empty text, letters and exponent notation are refused with FormatException rather
            // than read as zero.
            Assert.Throws<FormatException>(() => Coord.GetRadian(4, "", true));
            Assert.Throws<FormatException>(() => Coord.GetRadian(3, "abc", true));
            Assert.Throws<FormatException>(() => Coord.GetRadian(4, "1e5", true));
        }

        [Fact]
        public void Estimation_recovers_exact_parameters()
        {
            QUADATIATempPar t = Ellipses();
            QUADATIADatumPar d = Wuhan();
            // Six points spread over 0.6° of latitude and 0.8° of longitude, with heights from 10
            // to 140 m; six equals the number of terms in the quadratic height surface.
            double[,] pts = { { 30.0, 114.2, 20 }, { 30.3, 114.9, 85 }, { 29.8, 114.7, 140 }, { 30.4, 114.3, 10 }, { 30.1, 114.5, 60 }, { 29.9, 114.1, 30 } };
            QUADATIACalusFour[] four = new QUADATIACalusFour[6];
            QUADATIACalusH[] hs = new QUADATIACalusH[6];
            for (int i = 0; i < 6; i++)
            {
                QUADATIACalusSeven p = new QUADATIACalusSeven();
                p.B = Deg(pts[i, 0]); p.L = Deg(pts[i, 1]); p.H = pts[i, 2];
                Coord.BLHtoxyh(d, t, p.B, p.L, p.H, ref p.x, ref p.y, ref p.h);
                four[i] = new QUADATIACalusFour();
                four[i].SX = p.x; four[i].SY = p.y;
                // The targets come from a known transform (DX 100, DY -50, R 2e-5, scale 1.00001),
                // which GetFourPar must recover.
                four[i].DX = 100 + 1.00001 * (p.x * Math.Cos(2e-5) - p.y * Math.Sin(2e-5));
                four[i].DY = -50 + 1.00001 * (p.x * Math.Sin(2e-5) + p.y * Math.Cos(2e-5));
                hs[i] = new QUADATIACalusH();
                hs[i].X = p.x; hs[i].Y = p.y; hs[i].Z = p.H;
                // The target heights follow an exact quadratic surface in kilometre offsets from
                // (3330000, 550000), with constant -12 and five more coefficients.
                double dx = (p.x - 3330000) / 1000, dy = (p.y - 550000) / 1000;
                hs[i].H = p.H - 12 + 0.01 * dx - 0.02 * dy + 0.0001 * dx * dx + 0.0002 * dx * dy - 0.0003 * dy * dy;
            }
            QUADATIAFourPar fp = new QUADATIAFourPar();
            Coord.GetFourPar(four, 6, ref fp);
            Assert.Equal(100, fp.DX, 4);
            Assert.Equal(-50, fp.DY, 4);
            Assert.Equal(2e-5, fp.R, 12);
            Assert.Equal(1.00001, fp.Scale, 12);

            ZHDHFixPar hp = new ZHDHFixPar();
            Matrix m = new Matrix();
            double sum = 0, sum2 = 0;
            // The quadratic model has as many terms as there are points and the data are exact, so
            // sum2 is near zero.
            Coord.GetHFixPar(hs, Coord.HFixEnum.SP_quartDiff, ref hp, ref m, ref sum, ref sum2);
            Assert.True(sum2 < 1e-12);
            // XieHuiGao cannot follow this surface: sum comes out 0 to 9 places, while sum2 stays
            // above 1e-3.
            Coord.GetHFixPar(hs, Coord.HFixEnum.XieHuiGao, ref hp, ref m, ref sum, ref sum2);
            Assert.Equal(0, sum, 9);
            Assert.True(sum2 > 1e-3);
            // A two-point set is refused for XieBiQU with InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => Coord.GetHFixPar(new QUADATIACalusH[] { hs[0], hs[1] }, Coord.HFixEnum.XieBiQU, ref hp, ref m, ref sum, ref sum2));
        }

        [Fact]
        public void Matrix_inverse_is_a_new_matrix_and_refuses_singular()
        {
            Matrix a = new Matrix(2, 2);
            // The determinant is 4·6 - 7·2 = 10, so the inverse is [0.6, -0.7; -0.2, 0.4].
            a[0, 0] = 4; a[0, 1] = 7; a[1, 0] = 2; a[1, 1] = 6;
            Matrix inv = a.InvertGaussJordan();
            Matrix twice = a.InvertGaussJordan();
            // The source still holds 4 and a second call returns the same value, so inversion
            // leaves a untouched.
            Assert.Equal(4, a[0, 0]);
            Assert.Equal(inv[0, 1], twice[0, 1]);
            Matrix identity = new Matrix(2, 2);
            identity[0, 0] = 1; identity[1, 1] = 1;
            Matrix r = a * inv - identity;
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(0, r[i / 2, i % 2], 12);
            }
            // Two equal rows (4, 7) make the matrix singular, which is refused.
            a[1, 0] = 4; a[1, 1] = 7;
            Assert.Throws<InvalidOperationException>(() => a.InvertGaussJordan());
        }

        [Fact]
        public void Datum_files_round_trip_and_are_found_in_the_project_folder_first()
        {
            string proj = Path.Combine(Path.GetTempPath(), "coordtool-proj");
            Directory.CreateDirectory(proj);
            QUADATIADatumPar d = Wuhan();
            // HeightModel 3 with a .grd name is saved; read back, it becomes grid model 4 with a
            // path ending in geoid.grd.
            d.HeightModel = 3;
            d.HGridFile = "geoid.grd";
            DatumReader.SaveDatumPar(Path.Combine(proj, "Default.dam"), d);
            bool ok = true;
            // The project folder is searched first, so the Wuhan values (LocalEllips 3) come back
            // rather than those of GeoPath's default.
            QUADATIADatumPar r = DatumReader.ReadProjectDatumPar("GeoPath", proj, "Default", ref ok);
            Assert.True(ok);
            Assert.Equal(3, r.LocalEllips);
            Assert.Equal(d.SPs.WZ, r.SPs.WZ, 15);
            Assert.Equal(d.PPs.CentralMeridian, r.PPs.CentralMeridian, 15);
            Assert.Equal(4, r.pHFixGrid.Model);
            Assert.EndsWith("geoid.grd", r.pHFixGrid.FilePath);
            // The assertion needs the temp folder itself to hold no Default.dam, so the lookup
            // falls back to GeoPath/Default.dam, whose ellipsoid index is 0.
            r = DatumReader.ReadProjectDatumPar("GeoPath", Path.GetTempPath(), "Default", ref ok);
            Assert.True(ok);
            Assert.Equal(0, r.LocalEllips);
            // A name found in neither folder sets ok to false.
            DatumReader.ReadProjectDatumPar("GeoPath", proj, "Nowhere", ref ok);
            Assert.False(ok);
        }

        [Fact]
        public void Geoid_grid_is_interpolated_and_other_formats_are_refused()
        {
            string dir = Path.Combine(Path.GetTempPath(), "coordtool-grid");
            Directory.CreateDirectory(dir);
            // Header, then 2 columns by 2 rows, longitudes 114 to 115, latitudes 30 to 31 and
            // values 10 to 16. The row at 30° is (10, 12) and the row at 31° is (14, 16).
            File.WriteAllText(Path.Combine(dir, "geoid.grd"), "DSAA\n2 2\n114 115\n30 31\n10 16\n10 12\n14 16\n");
            QUADATIATempPar t = Ellipses();
            QUADATIADatumPar d = Default();
            double x = 0, y = 0, h0 = 0, h3 = 0;
            Coord.BLHtoxyh(d, t, Deg(30.5), Deg(114.5), 50, ref x, ref y, ref h0);
            d.HeightModel = 3;
            d.pHFixGrid.Model = 4;
            d.pHFixGrid.FilePath = Path.Combine(dir, "geoid.grd");
            Coord.BLHtoxyh(d, t, Deg(30.5), Deg(114.5), 50, ref x, ref y, ref h3);
            // At the cell centre, bilinear interpolation gives (10 + 12 + 14 + 16)/4 = 13, and
            // that much is taken off the height compared with no grid.
            Assert.Equal(13.0, h0 - h3, 9);
            // On the 30° edge a quarter of the way from 114 to 115: 10 + 0.25·(12 - 10) = 10.5.
            Assert.Equal(10.5, Grid.GridFixHeight(d.pHFixGrid, Deg(30), Deg(114.25)), 9);
            // Outside the grid the height is unknown.
            Coord.BLHtoxyh(d, t, Deg(31.5), Deg(114.5), 50, ref x, ref y, ref h3);
            Assert.True(double.IsNaN(h3));
            // Grid model 2 is not read, and the exception names the file.
            d.pHFixGrid.Model = 2;
            d.pHFixGrid.FilePath = Path.Combine(dir, "geoid.ggf");
            Exception e = Assert.Throws<NotSupportedException>(() => Grid.GridFixHeight(d.pHFixGrid, Deg(30.5), Deg(114.5)));
            Assert.Contains("geoid.ggf", e.Message);
        }

        [Fact]
        public void CORS_shift_leaves_the_point_that_par2_carries_to_the_local_frame()
        {
            QUADATIADatumPar d = Wuhan();
            // par2 is far from d.SPs, so the equality below can hold only if the shift puts X2,
            // Y2, Z2 where par2 makes up the difference.
            QUADATIASevenPar par2 = new QUADATIASevenPar();
            par2.DX = 1000; par2.DY = 1000; par2.DZ = 1000; par2.K = 3.5;
            // The geocentric point from the default-datum test.
            double X = -2309618.0922, Y = 5009948.9310, Z = 3190366.0599;
            double X2, Y2, Z2, Xd = X, Yd = Y, Zd = Z;
            CORSTrans.GetShift("", 0, 0, 0, 0, d, X, Y, Z, out X2, out Y2, out Z2, par2);
            // Carrying the shifted point with par2 must land where d's own seven parameters carry
            // the original point.
            Coord.XtoX(Coord.ConvertEnum.ConvertMode_7Parameter, par2, ref X2, ref Y2, ref Z2);
            Coord.XtoX(Coord.ConvertEnum.ConvertMode_7Parameter, d.SPs, ref Xd, ref Yd, ref Zd);
            Assert.Equal(Xd, X2, 6);
            Assert.Equal(Yd, Y2, 6);
            Assert.Equal(Zd, Z2, 6);
        }
    }
}
