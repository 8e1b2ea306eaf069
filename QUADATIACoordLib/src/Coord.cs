/*
 * Converts coordinates between geodetic latitude, longitude and height, Earth-centred Cartesian
 * coordinates and transverse Mercator grid coordinates, and fits the transformation parameters
 * from control points. The forward datum path goes from ellipsoid to Cartesian, through the Bursa
 * seven-parameter shift, back to geodetic on the local ellipsoid, then through projection, a
 * planar four-parameter transform and a height correction; the inverse path runs the same steps
 * backwards in reverse order. Parameter fitting uses least squares on centroid-reduced data and
 * Gauss-Jordan matrix inversion. Angle text is parsed into radians and formatted back in several
 * numbered layouts. All members are static and share no state.
 */
using System;
using System.Globalization;
using Algorithm;

namespace QUADATIA.CoordLib
{
    /// <summary>
    /// 坐标计算：空间直角坐标、大地坐标、横轴墨卡托投影、七参数、四参数、高程拟合与角度格式。
    /// 角度均为弧度；椭球由长半轴a与扁率f给出。
    /// </summary>
    public static class Coord
    {
        /// <summary>
        /// Btox and xtoB implement only the transverse Mercator formulas.
        /// </summary>
        public enum ProjectionEnum
        {
            /// <summary>
            /// 横轴墨卡托(高斯-克吕格；UTM取尺度0.9996)
            /// </summary>
            TransverseMercator = 0
        }

        /// <summary>
        /// Stored as an int in the datum's ConvertModel. Any value other than None sends BLHtoxyh
        /// through Cartesian coordinates, but XtoX moves the point only for ConvertMode_7Parameter.
        /// </summary>
        public enum ConvertEnum
        {
            None = 0,
            /// <summary>
            /// 布尔莎七参数：X' = dX + A·X
            /// </summary>
            ConvertMode_7Parameter = 1
        }

        /// <summary>
        /// Chooses how many leading terms of HFixRow a height fit uses (1, 3 or 6); HFixTermCount
        /// maps any value other than these three to 6.
        /// </summary>
        public enum HFixEnum
        {
            /// <summary>
            /// 常数
            /// </summary>
            XieHuiGao = 1,
            /// <summary>
            /// 平面
            /// </summary>
            XieBiQU = 2,
            /// <summary>
            /// 二次曲面
            /// </summary>
            SP_quartDiff = 3
        }

        #region 椭球

        /// <summary>
        /// N is the prime-vertical radius of curvature and e2 = f(2 − f) is the first eccentricity
        /// squared. For example, B = L = H = 0 gives X = a, Y = Z = 0, and at the pole sinB = 1
        /// gives Z = a(1 − f), because 1 − e2 = (1 − f)².
        /// </summary>
        public static void BtoX(double a, double f, double B, double L, double H, ref double X, ref double Y, ref double Z)
        {
            double e2 = f * (2 - f);
            double sinB = Math.Sin(B);
            double N = a / Math.Sqrt(1 - e2 * sinB * sinB);
            X = (N + H) * Math.Cos(B) * Math.Cos(L);
            Y = (N + H) * Math.Cos(B) * Math.Sin(L);
            Z = (N * (1 - e2) + H) * sinB;
        }

        /// <summary>
        /// Inverts BtoX by fixed-point iteration on latitude. It starts from atan2(Z, p(1 − e2))
        /// and repeats B = atan2(Z + N·e2·sinB, p) until the change is below 1e-14 rad or 10 passes
        /// have run. L comes from atan2 and lies in (−π, π]. The origin gives B = 0, L = 0, H = −a.
        /// </summary>
        public static void XtoB(double a, double f, double X, double Y, double Z, ref double B, ref double L, ref double H)
        {
            double e2 = f * (2 - f);
            double p = Math.Sqrt(X * X + Y * Y);
            L = Math.Atan2(Y, X);
            double b = Math.Atan2(Z, p * (1 - e2));
            double N = a;
            for (int i = 0; i < 10; i++)
            {
                double sinB = Math.Sin(b);
                N = a / Math.Sqrt(1 - e2 * sinB * sinB);
                double next = Math.Atan2(Z + N * e2 * sinB, p);
                if (Math.Abs(next - b) < 1e-14)
                {
                    b = next;
                    break;
                }
                b = next;
            }
            B = b;
            double s = Math.Sin(B);
            N = a / Math.Sqrt(1 - e2 * s * s);
            // Near the poles p/cosB − N loses precision, so when |cos B| ≤ 0.1 (above about 84.26°
            // latitude) the height is taken from Z/sinB − N(1 − e2) instead.
            if (Math.Abs(Math.Cos(B)) > 0.1)
            {
                H = p / Math.Cos(B) - N;
            }
            else
            {
                H = Z / s - N * (1 - e2);
            }
        }

        #endregion

        #region 投影

        /// <summary>
        /// 克吕格级数(6阶)的系数：A为子午线弧长比例，alpha正算，beta反算
        /// </summary>
        private static void TMSeries(double a, double f, out double A, out double[] alpha, out double[] beta)
        {
            // n is the third flattening, and A is the rectifying radius, so A·π/2 is the meridian
            // arc from the equator to a pole.
            double n = f / (2 - f);
            double n2 = n * n, n3 = n2 * n, n4 = n3 * n, n5 = n4 * n, n6 = n5 * n;
            A = a / (1 + n) * (1 + n2 / 4 + n4 / 64 + n6 / 256);
            // alpha[j−1] multiplies the order-j terms in Btox and beta[j−1] those in xtoB. Each
            // array holds exactly six entries, which matches the j = 1..6 loops.
            alpha = new double[] {
                n / 2 - 2 * n2 / 3 + 5 * n3 / 16 + 41 * n4 / 180 - 127 * n5 / 288 + 7891 * n6 / 37800,
                13 * n2 / 48 - 3 * n3 / 5 + 557 * n4 / 1440 + 281 * n5 / 630 - 1983433 * n6 / 1935360,
                61 * n3 / 240 - 103 * n4 / 140 + 15061 * n5 / 26880 + 167603 * n6 / 181440,
                49561 * n4 / 161280 - 179 * n5 / 168 + 6601661 * n6 / 7257600,
                34729 * n5 / 80640 - 3418889 * n6 / 1995840,
                212378941 * n6 / 319334400 };
            beta = new double[] {
                n / 2 - 2 * n2 / 3 + 37 * n3 / 96 - n4 / 360 - 81 * n5 / 512 + 96199 * n6 / 604800,
                n2 / 48 + n3 / 15 - 437 * n4 / 1440 + 46 * n5 / 105 - 1118711 * n6 / 3870720,
                17 * n3 / 480 - 37 * n4 / 840 - 209 * n5 / 4480 + 5569 * n6 / 90720,
                4397 * n4 / 161280 - 11 * n5 / 504 - 830251 * n6 / 7257600,
                4583 * n5 / 161280 - 108847 * n6 / 3991680,
                20648693 * n6 / 638668800 };
        }

        /// <summary>
        /// Defined for |x| &lt; 1. At x = 1 the result is +Infinity, at x = −1 it is −Infinity, and
        /// beyond that range it is NaN.
        /// </summary>
        private static double Atanh(double x)
        {
            return 0.5 * Math.Log((1 + x) / (1 - x));
        }

        /// <summary>
        /// 投影正算：B、L(弧度) -> 北坐标x、东坐标y；H不变
        /// </summary>
        public static void Btox(ProjectionEnum proj, double a, double f, QUADATIAProjectionPar PPs, double B, double L, ref double H, ref double x, ref double y, double North, double Eath)
        {
            // Krüger series. t is the tangent of the conformal latitude, (xi1, eta1) are the
            // spherical transverse Mercator coordinates, and the six alpha terms correct them to
            // the ellipsoid before the result is scaled by Scale·A and shifted by the false
            // offsets. At B = 0 on the central meridian every term is 0, so x = North and y =
            // Eath.
            double A;
            double[] alpha, beta;
            TMSeries(a, f, out A, out alpha, out beta);
            double e = Math.Sqrt(f * (2 - f));
            // Only sin l and cos l are used afterwards, so l needs no wrapping into (−π, π].
            double l = L - PPs.CentralMeridian;
            // At a pole Atanh(±1) makes t infinite, xi1 becomes ±π/2 and eta1 becomes 0, giving x
            // ≈ ±Scale·A·π/2 + North.
            double t = Math.Sinh(Atanh(Math.Sin(B)) - e * Atanh(e * Math.Sin(B)));
            double xi1 = Math.Atan2(t, Math.Cos(l));
            double eta1 = Atanh(Math.Sin(l) / Math.Sqrt(1 + t * t));
            double xi = xi1, eta = eta1;
            for (int j = 1; j <= 6; j++)
            {
                xi += alpha[j - 1] * Math.Sin(2 * j * xi1) * Math.Cosh(2 * j * eta1);
                eta += alpha[j - 1] * Math.Cos(2 * j * xi1) * Math.Sinh(2 * j * eta1);
            }
            x = PPs.Scale * A * xi + North;
            y = PPs.Scale * A * eta + Eath;
        }

        /// <summary>
        /// 投影反算：北坐标x、东坐标y -> B、L(弧度)；H取h
        /// </summary>
        public static void xtoB(ProjectionEnum proj, double a, double f, QUADATIAProjectionPar PPs, double x, double y, double h, ref double B, ref double L, ref double H, double North, double Eath)
        {
            // Reverses Btox. It removes the false offsets and the scale to get (xi, eta),
            // subtracts the beta series to reach the spherical (xi1, eta1), recovers the conformal
            // latitude tangent t1, and then solves for the geodetic tangent t by Newton steps. x =
            // North, y = Eath gives t1 = 0 and dt = 0, so B = 0 and L = CentralMeridian.
            double A;
            double[] alpha, beta;
            TMSeries(a, f, out A, out alpha, out beta);
            double e2 = f * (2 - f);
            double e = Math.Sqrt(e2);
            double xi = (x - North) / (PPs.Scale * A);
            double eta = (y - Eath) / (PPs.Scale * A);
            double xi1 = xi, eta1 = eta;
            for (int j = 1; j <= 6; j++)
            {
                xi1 -= beta[j - 1] * Math.Sin(2 * j * xi) * Math.Cosh(2 * j * eta);
                eta1 -= beta[j - 1] * Math.Cos(2 * j * xi) * Math.Sinh(2 * j * eta);
            }
            double sinhEta = Math.Sinh(eta1);
            // Tangent of the conformal latitude: sin xi1 / sqrt(sinh²eta1 + cos²xi1).
            double t1 = Math.Sin(xi1) / Math.Sqrt(sinhEta * sinhEta + Math.Cos(xi1) * Math.Cos(xi1));
            double t = t1;
            for (int i = 0; i < 10; i++)
            {
                // s and ti rebuild the conformal tangent from the current guess t, using the same
                // formula as Btox. dt is the Newton correction, using the derivative of that map.
                // The loop stops after 10 steps or once |dt| < 1e-14.
                double s = Math.Sinh(e * Atanh(e * t / Math.Sqrt(1 + t * t)));
                double ti = t * Math.Sqrt(1 + s * s) - s * Math.Sqrt(1 + t * t);
                double dt = (t1 - ti) / Math.Sqrt(1 + ti * ti) * (1 + (1 - e2) * t * t) / ((1 - e2) * Math.Sqrt(1 + t * t));
                t += dt;
                if (Math.Abs(dt) < 1e-14)
                {
                    break;
                }
            }
            // Atan returns a latitude in (−π/2, π/2).
            B = Math.Atan(t);
            L = PPs.CentralMeridian + Math.Atan2(sinhEta, Math.Cos(xi1));
            H = h;
        }

        #endregion

        #region 七参数

        public static void XtoX(ConvertEnum mode, QUADATIASevenPar par, ref double X, ref double Y, ref double Z)
        {
            if (mode == ConvertEnum.ConvertMode_7Parameter)
            {
                XtoX_Bursa_Simple__(par, ref X, ref Y, ref Z);
            }
        }

        /// <summary>
        /// X' = dX + A·X，A的对角为1+K·1e-6，旋转WX、WY、WZ(弧度)在对角外
        /// </summary>
        public static void XtoX_Bursa_Simple__(QUADATIASevenPar par, ref double X, ref double Y, ref double Z)
        {
            // K is in parts per million, so K = 2 gives the factor 1.000002. The rotations enter
            // as small angles in radians without sine or cosine.
            double k = 1 + par.K * 0.000001;
            // The results go into locals first because all three lines need the original X, Y and
            // Z. Writing X before y is computed would feed the new X into y.
            double x = par.DX + k * X + par.WZ * Y - par.WY * Z;
            double y = par.DY - par.WZ * X + k * Y + par.WX * Z;
            double z = par.DZ + par.WY * X - par.WX * Y + k * Z;
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// XtoX_Bursa_Simple__的逆：X = A⁻¹·(X' - dX)
        /// </summary>
        internal static void XtoX_Bursa_Inverse(QUADATIASevenPar par, ref double X, ref double Y, ref double Z)
        {
            // Builds the same matrix A as the forward formula and solves exactly with its inverse,
            // so forward followed by inverse returns the point up to rounding. The translation is
            // removed first, the reverse of the forward order.
            double k = 1 + par.K * 0.000001;
            Matrix A = new Matrix(3, 3);
            A[0, 0] = k;
            A[0, 1] = par.WZ;
            A[0, 2] = -par.WY;
            A[1, 0] = -par.WZ;
            A[1, 1] = k;
            A[1, 2] = par.WX;
            A[2, 0] = par.WY;
            A[2, 1] = -par.WX;
            A[2, 2] = k;
            Matrix d = new Matrix(3, 1);
            d[0, 0] = X - par.DX;
            d[1, 0] = Y - par.DY;
            d[2, 0] = Z - par.DZ;
            Matrix r = A.InvertGaussJordan() * d;
            X = r[0, 0];
            Y = r[1, 0];
            Z = r[2, 0];
        }

        #endregion

        #region 基准转换

        /// <summary>
        /// Overload that discards the intermediate B2, L2, H2.
        /// </summary>
        public static void BLHtoxyh(QUADATIADatumPar datumPar, QUADATIATempPar tempPar, double B, double L, double H, ref double x, ref double y, ref double h)
        {
            double B2 = 0, L2 = 0, H2 = 0;
            BLHtoxyh(datumPar, tempPar, B, L, H, ref x, ref y, ref h, ref B2, ref L2, ref H2);
        }

        /// <summary>
        /// 源大地坐标 -> (七参数时经空间直角坐标换到目标椭球B2、L2、H2) -> 投影 -> 四参数 -> 高程(拟合或格网)。
        /// 无七参数时点仍在源椭球上投影。
        /// </summary>
        public static void BLHtoxyh(QUADATIADatumPar datumPar, QUADATIATempPar tempPar, double B, double L, double H, ref double x, ref double y, ref double h, ref double B2, ref double L2, ref double H2)
        {
            // ell starts as the source ellipsoid and is switched to the local one only when a
            // conversion runs. The projection below uses whichever ellipsoid ell holds at that
            // point.
            QUADATIAEllipse ell = tempPar.pEllipser[datumPar.SouceEllips];
            B2 = B;
            L2 = L;
            H2 = H;
            // With conversion off, B2, L2, H2 stay equal to the source B, L, H and are projected
            // on the source ellipsoid.
            if (datumPar.ConvertModel != (int)ConvertEnum.None)
            {
                double X = 0, Y = 0, Z = 0;
                BtoX(ell.A, ell.F, B, L, H, ref X, ref Y, ref Z);
                XtoX((ConvertEnum)datumPar.ConvertModel, datumPar.SPs, ref X, ref Y, ref Z);
                ell = tempPar.pEllipser[datumPar.LocalEllips];
                XtoB(ell.A, ell.F, X, Y, Z, ref B2, ref L2, ref H2);
            }
            double H0 = H2, x0 = 0, y0 = 0;
            // Btox leaves H0 unchanged, and PPs.North and PPs.Eath act as the false northing and
            // easting.
            Btox((ProjectionEnum)datumPar.ProjModel, ell.A, ell.F, datumPar.PPs, B2, L2, ref H0, ref x0, ref y0, datumPar.PPs.North, datumPar.PPs.Eath);
            x = x0;
            y = y0;
            // PaneModel 1 applies the four-parameter similarity; any other value keeps the raw
            // projected coordinates. For example, Scale 1, R = 0, DX = 100, DY = 200 maps (5, 7)
            // to (105, 207).
            if (datumPar.PaneModel == 1)
            {
                QUADATIAFourPar p = datumPar.FPs;
                x = p.DX + p.Scale * (x0 * Math.Cos(p.R) - y0 * Math.Sin(p.R));
                y = p.DY + p.Scale * (x0 * Math.Sin(p.R) + y0 * Math.Cos(p.R));
            }
            // The correction is evaluated at the source B, L and at the projected x0, y0 from
            // before the four-parameter transform, then added to H2.
            h = H2 + HeightCorrection(datumPar, B, L, x0, y0);
        }

        /// <summary>
        /// BLHtoxyh的逆
        /// </summary>
        public static void xyhtoBLH(QUADATIADatumPar datumPar, QUADATIATempPar tempPar, double x, double y, double h, ref double B, ref double L, ref double H)
        {
            // Undoes the forward steps in reverse order: first the four-parameter transform, then
            // the projection, then the height correction, and finally the Bursa shift.
            double x0 = x, y0 = y;
            if (datumPar.PaneModel == 1)
            {
                QUADATIAFourPar p = datumPar.FPs;
                // Inverse similarity: remove the translation, divide by Scale, then rotate by −R.
                // With the forward example, (105, 207) returns to (5, 7). A zero Scale gives
                // infinities or NaN rather than an exception.
                double dx = (x - p.DX) / p.Scale;
                double dy = (y - p.DY) / p.Scale;
                x0 = dx * Math.Cos(p.R) + dy * Math.Sin(p.R);
                y0 = -dx * Math.Sin(p.R) + dy * Math.Cos(p.R);
            }
            bool convert = datumPar.ConvertModel != (int)ConvertEnum.None;
            // Must pick the same ellipsoid the forward path projected on: the local one when
            // converting, the source one otherwise.
            QUADATIAEllipse ell = tempPar.pEllipser[convert ? datumPar.LocalEllips : datumPar.SouceEllips];
            double B2 = 0, L2 = 0, H2 = 0;
            xtoB((ProjectionEnum)datumPar.ProjModel, ell.A, ell.F, datumPar.PPs, x0, y0, h, ref B2, ref L2, ref H2, datumPar.PPs.North, datumPar.PPs.Eath);
            // xtoB only passes h through, so the ellipsoidal height is rebuilt here by subtracting
            // the correction at B2, L2 and the grid coordinates x0, y0.
            H2 = h - HeightCorrection(datumPar, B2, L2, x0, y0);
            B = B2;
            L = L2;
            H = H2;
            // Without conversion, B, L and H are already final on the source ellipsoid.
            if (convert)
            {
                double X = 0, Y = 0, Z = 0;
                BtoX(ell.A, ell.F, B2, L2, H2, ref X, ref Y, ref Z);
                // The Bursa inverse maps the point back to the source frame, and XtoB then reads
                // it on the source ellipsoid.
                XtoX_Bursa_Inverse(datumPar.SPs, ref X, ref Y, ref Z);
                ell = tempPar.pEllipser[datumPar.SouceEllips];
                XtoB(ell.A, ell.F, X, Y, Z, ref B, ref L, ref H);
            }
        }

        /// <summary>
        /// 正常高 - 椭球高：拟合(HeightModel 1，平面x0、y0处，按HFixModel取项)或负的大地水准面差距(HeightModel 3，B、L处)
        /// </summary>
        private static double HeightCorrection(QUADATIADatumPar datumPar, double B, double L, double x0, double y0)
        {
            // The fitted polynomial sums only the first HFixTermCount coefficients of HPs.A. For
            // example, a constant model with A[0] = 2.5 returns 2.5 everywhere. Any HeightModel
            // other than 1 or 3 gives a zero correction.
            if (datumPar.HeightModel == 1)
            {
                // A temporary point object is built only because HFixRow takes one.
                QUADATIACalusH p = new QUADATIACalusH();
                p.X = x0;
                p.Y = y0;
                double[] row = HFixRow(datumPar.HPs, p);
                double dh = 0;
                for (int j = 0; j < HFixTermCount((HFixEnum)datumPar.HFixModel); j++)
                {
                    dh += datumPar.HPs.A[j] * row[j];
                }
                return dh;
            }
            if (datumPar.HeightModel == 3)
            {
                // The grid value at B, L is negated before it is returned.
                return -Grid.GridFixHeight(datumPar.pHFixGrid, B, L);
            }
            return 0;
        }

        #endregion

        #region 参数解算

        /// <summary>
        /// 按XtoX_Bursa_Simple__的模型最小二乘求七参数：源点由B、L、H在源椭球上，目标点由x、y投影反算到目标椭球，高程取h
        /// </summary>
        public static void GetSevenPar(QUADATIACalusSeven[] points, ConvertEnum mode, ProjectionEnum proj, QUADATIAProjectionPar PPs,
            double a1, double f1, double a2, double f2, ref QUADATIASevenPar par)
        {
            // Each control point becomes a source Cartesian vector (BtoX on a1, f1) and a target
            // vector (inverse projection on a2, f2 with h as height, then BtoX), and both
            // centroids are accumulated. Centring removes the translation, leaving four unknowns.
            // If all points lie on one line, rotation about that line is unobservable and N is
            // singular, so at least three non-collinear points are needed.
            int n = points.Length;
            double[,] s = new double[n, 3];
            double[,] t = new double[n, 3];
            double[] ms = new double[3], mt = new double[3];
            for (int i = 0; i < n; i++)
            {
                double B = 0, L = 0, H = 0;
                BtoX(a1, f1, points[i].B, points[i].L, points[i].H, ref s[i, 0], ref s[i, 1], ref s[i, 2]);
                xtoB(proj, a2, f2, PPs, points[i].x, points[i].y, points[i].h, ref B, ref L, ref H, PPs.North, PPs.Eath);
                BtoX(a2, f2, B, L, H, ref t[i, 0], ref t[i, 1], ref t[i, 2]);
                for (int j = 0; j < 3; j++)
                {
                    ms[j] += s[i, j] / n;
                    mt[j] += t[i, j] / n;
                }
            }
            // 重心化后：d = k·s + 旋转，未知数 WX、WY、WZ、k
            Matrix N = new Matrix(4, 4);
            Matrix U = new Matrix(4, 1);
            for (int i = 0; i < n; i++)
            {
                // Each row matches one line of XtoX_Bursa_Simple__ with the identity part moved
                // into d. For example, the first row gives −Z·WY + Y·WZ + X·(k − 1), which equals
                // the forward x minus X.
                double X = s[i, 0] - ms[0], Y = s[i, 1] - ms[1], Z = s[i, 2] - ms[2];
                double[][] rows = {
                    new double[] { 0, -Z, Y, X },
                    new double[] { Z, 0, -X, Y },
                    new double[] { -Y, X, 0, Z } };
                double[] d = {
                    t[i, 0] - mt[0] - X,
                    t[i, 1] - mt[1] - Y,
                    t[i, 2] - mt[2] - Z };
                // Accumulates the normal equations N = AᵀA and U = Aᵀd point by point, so only a
                // 4×4 system is kept whatever the value of n.
                for (int r = 0; r < 3; r++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        U[j, 0] += rows[r][j] * d[r];
                        for (int k = 0; k < 4; k++)
                        {
                            N[j, k] += rows[r][j] * rows[r][k];
                        }
                    }
                }
            }
            Matrix sol = N.InvertGaussJordan() * U;
            par = new QUADATIASevenPar();
            par.WX = sol[0, 0];
            par.WY = sol[1, 0];
            par.WZ = sol[2, 0];
            // The fourth unknown is k − 1, so multiplying by 1e6 gives K in ppm. For example, 3e-6
            // becomes K = 3, matching k = 1 + K·1e-6.
            par.K = sol[3, 0] * 1000000;
            // 平移：使重心满足 mt = dX + A·ms
            double X0 = ms[0], Y0 = ms[1], Z0 = ms[2];
            // The translation must be zero during the next call so that it returns A·ms alone.
            par.DX = 0;
            par.DY = 0;
            par.DZ = 0;
            XtoX_Bursa_Simple__(par, ref X0, ref Y0, ref Z0);
            par.DX = mt[0] - X0;
            par.DY = mt[1] - Y0;
            par.DZ = mt[2] - Z0;
        }

        /// <summary>
        /// 最小二乘求平面四参数(x' = DX + Scale(x·cosR - y·sinR)，y' = DY + Scale(x·sinR + y·cosR))
        /// </summary>
        public static void GetFourPar(QUADATIACalusFour[] points, int n, ref QUADATIAFourPar par)
        {
            // Closed-form least-squares similarity. On centred data, a = Σ(xu + yv)/ss equals
            // Scale·cosR and b = Σ(xv − yu)/ss equals Scale·sinR, and the translation follows from
            // the centroids. Only the first n entries of points are used. For example, a pure
            // shift by (10, 20) gives a = 1, b = 0, R = 0, Scale = 1, DX = 10, DY = 20.
            double msx = 0, msy = 0, mdx = 0, mdy = 0;
            for (int i = 0; i < n; i++)
            {
                msx += points[i].SX / n;
                msy += points[i].SY / n;
                mdx += points[i].DX / n;
                mdy += points[i].DY / n;
            }
            double ss = 0, sa = 0, sb = 0;
            for (int i = 0; i < n; i++)
            {
                double x = points[i].SX - msx, y = points[i].SY - msy;
                double u = points[i].DX - mdx, v = points[i].DY - mdy;
                ss += x * x + y * y;
                sa += x * u + y * v;
                sb += x * v - y * u;
            }
            // ss is zero when every source point sits on the centroid, as with n = 0, a single
            // point or all duplicates. Scale and rotation are then undefined.
            if (ss == 0)
            {
                throw new InvalidOperationException("Matrix singular.");
            }
            double a = sa / ss, b = sb / ss;
            par = new QUADATIAFourPar();
            // Atan2 gives R in (−π, π].
            par.R = Math.Atan2(b, a);
            par.Scale = Math.Sqrt(a * a + b * b);
            par.DX = mdx - (a * msx - b * msy);
            par.DY = mdy - (b * msx + a * msy);
        }

        /// <summary>
        /// 最小二乘求高程拟合参数(H - Z)；matrix返回法方程的逆，sum_dH1、sum_dH12为残差之和与平方和
        /// </summary>
        public static void GetHFixPar(QUADATIACalusH[] points, HFixEnum type, ref ZHDHFixPar par, ref Matrix matrix, ref double sum_dH1, ref double sum_dH12)
        {
            // Fits H − Z at each point with the first m terms of HFixRow, centred on the mean X,
            // Y. X0 and Y0 are set before any row is built because HFixRow reads them. N is
            // invertible only with at least m points in a usable layout.
            int n = points.Length;
            int m = HFixTermCount(type);
            par = new ZHDHFixPar();
            for (int i = 0; i < n; i++)
            {
                par.X0 += points[i].X / n;
                par.Y0 += points[i].Y / n;
            }
            Matrix N = new Matrix(m, m);
            Matrix U = new Matrix(m, 1);
            for (int i = 0; i < n; i++)
            {
                double[] row = HFixRow(par, points[i]);
                for (int j = 0; j < m; j++)
                {
                    U[j, 0] += row[j] * (points[i].H - points[i].Z);
                    for (int k = 0; k < m; k++)
                    {
                        N[j, k] += row[j] * row[k];
                    }
                }
            }
            // The inverse normal matrix is handed back to the caller, and the same inverse also
            // produces the solution.
            matrix = N.InvertGaussJordan();
            Matrix sol = matrix * U;
            for (int j = 0; j < m; j++)
            {
                par.A[j] = sol[j, 0];
            }
            // Every model includes the constant term, so the residual sum should come out near
            // zero. sum_dH12 is the residual sum of squares.
            sum_dH1 = 0;
            sum_dH12 = 0;
            for (int i = 0; i < n; i++)
            {
                double[] row = HFixRow(par, points[i]);
                double v = points[i].H - points[i].Z;
                for (int j = 0; j < 6; j++)
                {
                    v -= par.A[j] * row[j];
                }
                sum_dH1 += v;
                sum_dH12 += v * v;
            }
        }

        private static double[] HFixRow(ZHDHFixPar par, QUADATIACalusH p)
        {
            // Offsets are divided by 1000 to shrink the squared terms in the normal matrix. For
            // example, offsets of 2000 and 500 give the row {1, 2, 0.5, 4, 1, 0.25}.
            double dx = (p.X - par.X0) / 1000;
            double dy = (p.Y - par.Y0) / 1000;
            return new double[] { 1, dx, dy, dx * dx, dx * dy, dy * dy };
        }

        /// <summary>
        /// 拟合模型所用的项数(HFixRow的前几项)：常数1，平面3，二次曲面6
        /// </summary>
        private static int HFixTermCount(HFixEnum type)
        {
            return type == HFixEnum.XieHuiGao ? 1 : (type == HFixEnum.XieBiQU ? 3 : 6);
        }

        #endregion

        #region 角度格式

        /// <summary>
        /// 角度文本 -> 弧度。code：1弧度，3 DD:MM:SS.ssssss(可带N/S/E/W，无冒号时同5)，4十进制度，
        /// 5 DD.MMSSssss，6 NMEA DDMM.mmmm，7 DDMM.mmmmmm，8秒。文本无效时抛出FormatException。
        /// </summary>
        public static double GetRadian(int code, string text, bool isLatitude)
        {
            // A trailing hemisphere letter sets the sign (S or W is negative) and is stripped
            // first; then a leading '−' flips the sign and a leading '+' is dropped. For example,
            // "12:30:00S" gives −12.5° ≈ −0.218166 rad, and "-10W" gives +10°.
            string s = text.Trim();
            int sign = 1;
            if (s.Length > 0 && "NSEWnsew".IndexOf(s[s.Length - 1]) >= 0)
            {
                if ("SWsw".IndexOf(s[s.Length - 1]) >= 0)
                {
                    sign = -1;
                }
                s = s.Substring(0, s.Length - 1).Trim();
            }
            if (s.StartsWith("-"))
            {
                sign = -sign;
                s = s.Substring(1);
            }
            else if (s.StartsWith("+"))
            {
                s = s.Substring(1);
            }
            // Empty text or a doubled sign such as "--5" is rejected.
            if (s.Length == 0 || s.StartsWith("-") || s.StartsWith("+"))
            {
                throw new FormatException("Invalid angle: " + text);
            }
            double deg;
            switch (code)
            {
                case 1:
                    // Code 1 returns radians directly and skips the degree conversion.
                    // AllowDecimalPoint accepts no exponent, thousands separator or inner sign.
                    return sign * double.Parse(s, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
                case 3:
                    if (s.IndexOf(':') < 0)
                    {
                        deg = SexagesimalToDegree(s, 1);
                        break;
                    }
                    string[] parts = s.Split(':');
                    // One to three fields are accepted, each divided by 60^i, so "12:30" reads as
                    // 12.5°.
                    if (parts.Length > 3)
                    {
                        throw new FormatException("Invalid angle: " + text);
                    }
                    deg = 0;
                    for (int i = 0; i < parts.Length; i++)
                    {
                        deg += double.Parse(parts[i], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture) / Math.Pow(60, i);
                    }
                    break;
                case 5:
                    deg = SexagesimalToDegree(s, 1);
                    break;
                // Codes 6 and 7 read the same layout: "3015.5" is 30°15.5′, which is 30.258333°.
                case 6:
                case 7:
                    deg = SexagesimalToDegree(s, 100);
                    break;
                case 8:
                    deg = double.Parse(s, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture) / 3600;
                    break;
                // Code 4 and every unlisted code read decimal degrees.
                default:
                    deg = double.Parse(s, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
                    break;
            }
            return sign * deg * Math.PI / 180;
        }

        /// <summary>
        /// DD.MMSSss(scale 1)或DDMM.mmmm(scale 100)转为度，用decimal避免取整误差
        /// </summary>
        private static double SexagesimalToDegree(string s, int scale)
        {
            // Dividing by scale turns DDMM.mmmm into DD.MMmmmm, whose integer part is degrees and
            // next two digits minutes; for scale 1 the digits after those are seconds. For
            // example, "30.1530" gives d = 30, m = 15.30, mi = 15 and 30 seconds, so 30.258333°.
            decimal v = decimal.Parse(s, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture) / scale;
            decimal d = decimal.Floor(v);
            decimal m = (v - d) * 100;
            if (scale == 100)
            {
                return (double)d + (double)m / 60;
            }
            decimal mi = decimal.Floor(m);
            return (double)d + (double)mi / 60 + (double)((m - mi) * 100) / 3600;
        }

        /// <summary>
        /// 弧度 -> 角度文本，格式同GetRadian；code 3带N/S(纬度)或E/W(经度)
        /// </summary>
        public static string RadianStrOut(int code, double rad, bool isLatitude)
        {
            // Code 1 prints radians to 12 decimals, code 8 seconds to 6, and other unlisted codes
            // decimal degrees to 10, all in the invariant culture.
            double deg = rad * 180 / Math.PI;
            switch (code)
            {
                case 1:
                    return rad.ToString("f12", CultureInfo.InvariantCulture);
                case 3:
                    return DMSString(deg, isLatitude ? 2 : 3) + (isLatitude ? (deg < 0 ? "S" : "N") : (deg < 0 ? "W" : "E"));
                case 5:
                    {
                        // Rounding the whole value to microseconds of arc before splitting lets
                        // carries reach the minutes and degrees. For example, 30°15′30″ gives us =
                        // 108930000000 and prints "30.1530000000".
                        long us = (long)Math.Round(Math.Abs(deg) * 3600e6);
                        long d = us / 3600000000L, m = us / 60000000L % 60, sec = us % 60000000L;
                        return (deg < 0 ? "-" : "") + d + "." + m.ToString("00") + sec.ToString("00000000");
                    }
                case 6:
                case 7:
                    {
                        // um counts minutes × 1e8, so one degree is 6e9. The digits give whole
                        // minutes and then eight decimals of a minute, so 30°15.5′ prints
                        // "3015.50000000".
                        long um = (long)Math.Round(Math.Abs(deg) * 60e8);
                        long d = um / 6000000000L, m = um % 6000000000L;
                        return (deg < 0 ? "-" : "") + d + (m / 100000000L).ToString("00") + "." + (m % 100000000L).ToString("00000000");
                    }
                case 8:
                    return (deg * 3600).ToString("f6", CultureInfo.InvariantCulture);
                default:
                    return deg.ToString("f10", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// 同RadianStrOut；code 3且withMark为false时不带N/S/E/W而以负号表示南纬、西经
        /// </summary>
        public static string Radian2DMS(int code, double rad, bool withMark, bool isLatitude)
        {
            // Any other code, or withMark true, returns exactly RadianStrOut's text.
            if (code == 3 && !withMark)
            {
                double deg = rad * 180 / Math.PI;
                return (deg < 0 ? "-" : "") + DMSString(deg, isLatitude ? 2 : 3);
            }
            return RadianStrOut(code, rad, isLatitude);
        }

        /// <summary>
        /// 角度文本 -> 弧度，同GetRadian
        /// </summary>
        public static double DMSParser(int code, string text)
        {
            return GetRadian(code, text, true);
        }

        /// <summary>
        /// |deg| 写成 DD:MM:SS.ssssss，度至少digits位
        /// </summary>
        private static string DMSString(double deg, int digits)
        {
            // Rounding to microseconds first keeps the seconds below 60. The degree field is
            // zero-padded to digits but never cut. For example, 30.258333° with digits 2 gives
            // "30:15:30.000000".
            long us = (long)Math.Round(Math.Abs(deg) * 3600e6);
            long d = us / 3600000000L, m = us / 60000000L % 60;
            double sec = us % 60000000L / 1e6;
            return d.ToString(new string('0', digits)) + ":" + m.ToString("00") + ":" + sec.ToString("00.000000", CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
