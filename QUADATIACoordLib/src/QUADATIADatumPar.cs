/*
 * Defines the parameter objects that describe one coordinate datum: ellipsoid, projection, height
 * grid file, and the aggregate QUADATIADatumPar. The aggregate chains these with the seven- and
 * four-parameter sets and the height fit. QUADATIADatumPar.Clone gives a copy whose nested
 * reference objects are duplicated, so editing the copy does not change the original.
 */
using System;
using System.Collections.Generic;

namespace QUADATIA.CoordLib
{
    /// <summary>
    /// 椭球：长半轴A(米)与扁率F(如WGS-84为1/298.257223563，Ellipse.csv中写作298.257223563的倒数形式)
    /// </summary>
    public class QUADATIAEllipse
    {
        public string Name = "";
        public double A = 6378137.0;
        public double F = 1 / 298.257223563;
    }

    /// <summary>
    /// 临时参数：椭球库
    /// </summary>
    public class QUADATIATempPar
    {
        /// <summary>
        /// The settings editor fills both ellipsoid lists from this list in order, so SouceEllips
        /// and LocalEllips are positions in it.
        /// </summary>
        public List<QUADATIAEllipse> pEllipser = new List<QUADATIAEllipse>();
    }

    /// <summary>
    /// 投影参数(横轴墨卡托)：中央子午线(弧度)、尺度、北加常数North、东加常数Eath；缺省同GeoPath\Default.dam
    /// </summary>
    public class QUADATIAProjectionPar
    {
        /// <summary>
        /// 114° stored in radians, about 1.98968.
        /// </summary>
        public double CentralMeridian = 114 * Math.PI / 180;
        public double Scale = 1;
        public double North = 0;
        public double Eath = 500000;

        public QUADATIAProjectionPar Clone()
        {
            // The class has only value fields, so a member-wise copy is fully independent of the
            // original.
            return (QUADATIAProjectionPar)MemberwiseClone();
        }
    }

    /// <summary>
    /// 高程格网文件：Model 1 ZGF、2 GGF、3 BIN、4 GRD
    /// </summary>
    public class QUADATIAHFixGrid
    {
        public int Model = 0;
        public string FilePath = "";
    }

    /// <summary>
    /// 基准参数：源椭球 -> 七参数 -> 目标椭球 -> 投影 -> 四参数 -> 高程
    /// </summary>
    public class QUADATIADatumPar : ICloneable
    {
        public int SouceEllips = 0;
        public int LocalEllips = 0;
        /// <summary>
        /// Coord.ProjectionEnum
        /// </summary>
        public int ProjModel = 0;
        public int helmertformula = 0;
        public QUADATIAProjectionPar PPs = new QUADATIAProjectionPar();
        /// <summary>
        /// Coord.ConvertEnum：0无转换，1七参数
        /// </summary>
        public int ConvertModel = 0;
        /// <summary>
        /// QUADATIASevenPar is a struct, so MemberwiseClone already copies it by value and Clone
        /// needs no extra step for it.
        /// </summary>
        public QUADATIASevenPar SPs = new QUADATIASevenPar();
        /// <summary>
        /// 0无，1四参数
        /// </summary>
        public int PaneModel = 0;
        public QUADATIAFourPar FPs = new QUADATIAFourPar();
        /// <summary>
        /// 0无，1高程拟合，3大地水准面格网
        /// </summary>
        public int HeightModel = 0;
        /// <summary>
        /// Coord.HFixEnum
        /// </summary>
        public int HFixModel = 1;
        public ZHDHFixPar HPs = new ZHDHFixPar();
        public string HGridFile = "";
        public QUADATIAHFixGrid pHFixGrid = new QUADATIAHFixGrid();

        public object Clone()
        {
            QUADATIADatumPar par = (QUADATIADatumPar)MemberwiseClone();
            par.PPs = PPs.Clone();
            par.FPs = FPs.Clone();
            par.HPs = HPs.Clone();
            // The grid descriptor is rebuilt field by field instead of shared; its path string can
            // be shared because strings are immutable.
            par.pHFixGrid = new QUADATIAHFixGrid();
            par.pHFixGrid.Model = pHFixGrid.Model;
            par.pHFixGrid.FilePath = pHFixGrid.FilePath;
            return par;
        }

        /// <summary>
        /// 投影说明，如 "TM L0=114.000000 k=1 N0=0 E0=500000"
        /// </summary>
        public string GetProjectionInfo()
        {
            // The central meridian is shown in degrees to six decimals; the other numbers use
            // default formatting, so a scale of 1 prints as k=1.
            return "TM L0=" + (PPs.CentralMeridian * 180 / Math.PI).ToString("f6") + " k=" + PPs.Scale.ToString()
                + " N0=" + PPs.North.ToString() + " E0=" + PPs.Eath.ToString();
        }
    }
}
