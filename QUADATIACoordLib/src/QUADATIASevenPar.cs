/*
 * Holds the parameter sets for the seven-parameter datum shift, the plane four-parameter
 * similarity and the quadratic height-fit polynomial. Each set can produce text for display. The
 * two classes also have Clone methods that duplicate their contents, so a copy can be edited
 * without changing the original.
 */
using System;

namespace QUADATIA.CoordLib
{
    /// <summary>
    /// 七参数：平移DX/DY/DZ(米)，旋转WX/WY/WZ(弧度，sWX/sWY/sWZ为同一值的秒)，尺度K(ppm)
    /// </summary>
    public struct QUADATIASevenPar
    {
        /// <summary>
        /// About 206264.806 arc seconds per radian; setting sWX = 1 stores WX ≈ 4.848e-6.
        /// </summary>
        private const double SecondsPerRadian = 180 * 3600 / Math.PI;
        public double DX;
        public double DY;
        public double DZ;
        public double WX;
        public double WY;
        public double WZ;
        public double K;

        /// <summary>
        /// The second-based properties hold no value of their own; they convert on every read and
        /// write, so WX and sWX cannot disagree.
        /// </summary>
        public double sWX
        {
            get
            {
                return WX * SecondsPerRadian;
            }
            set
            {
                WX = value / SecondsPerRadian;
            }
        }

        public double sWY
        {
            get
            {
                return WY * SecondsPerRadian;
            }
            set
            {
                WY = value / SecondsPerRadian;
            }
        }

        public double sWZ
        {
            get
            {
                return WZ * SecondsPerRadian;
            }
            set
            {
                WZ = value / SecondsPerRadian;
            }
        }

        public string GetString2()
        {
            // Shifts are printed to four decimals, rotations in seconds to six decimals with a
            // trailing quote mark, and K to six decimals with a ppm suffix.
            return "dX=" + DX.ToString("f4") + " dY=" + DY.ToString("f4") + " dZ=" + DZ.ToString("f4")
                + " rX=" + sWX.ToString("f6") + "\" rY=" + sWY.ToString("f6") + "\" rZ=" + sWZ.ToString("f6")
                + "\" K=" + K.ToString("f6") + "ppm";
        }
    }

    /// <summary>
    /// 平面四参数：x' = DX + Scale(x·cosR - y·sinR)，y' = DY + Scale(x·sinR + y·cosR)，R为弧度
    /// </summary>
    public class QUADATIAFourPar
    {
        public double DX = 0;
        public double DY = 0;
        public double R = 0;
        public double Scale = 1;

        public QUADATIAFourPar Clone()
        {
            return (QUADATIAFourPar)MemberwiseClone();
        }

        public string GetString()
        {
            // R is stored in radians but shown in arc seconds.
            return "dN:        " + DX.ToString("f4") + Environment.NewLine
                + "dE:        " + DY.ToString("f4") + Environment.NewLine
                + "R(sec):    " + (R * 180 * 3600 / Math.PI).ToString("f6") + Environment.NewLine
                + "K:         " + Scale.ToString("f10");
        }
    }

    /// <summary>
    /// 高程拟合参数：H - h = A0 + A1·dx + A2·dy + A3·dx² + A4·dx·dy + A5·dy²，dx、dy为相对X0、Y0的千米数
    /// </summary>
    public class ZHDHFixPar
    {
        public double X0 = 0;
        public double Y0 = 0;
        public double[] A = new double[6];

        public ZHDHFixPar Clone()
        {
            ZHDHFixPar par = (ZHDHFixPar)MemberwiseClone();
            // The coefficient array is cloned because MemberwiseClone alone would leave both
            // objects sharing one array.
            par.A = (double[])A.Clone();
            return par;
        }

        public string GetString()
        {
            string T = "X0:        " + X0.ToString("f4") + Environment.NewLine + "Y0:        " + Y0.ToString("f4");
            for (int i = 0; i < A.Length; i++)
            {
                // The g10 format keeps ten significant digits and switches to exponent form for
                // very small or very large coefficients.
                T += Environment.NewLine + "A" + i + ":        " + A[i].ToString("g10");
            }
            return T;
        }
    }
}
