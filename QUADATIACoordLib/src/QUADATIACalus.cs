/*
 * Three plain data classes for control points used when solving seven-parameter, four-parameter
 * and height-fitting transformations; they carry public fields only and no logic.
 */
namespace QUADATIA.CoordLib
{
    /// <summary>
    /// 七参数解算点：源大地坐标B、L(弧度)、H与目标平面坐标x、y、h
    /// </summary>
    public class QUADATIACalusSeven
    {
        public double B, L, H;
        public double x, y, h;
    }

    /// <summary>
    /// 四参数解算点：源平面SX、SY与目标平面DX、DY
    /// </summary>
    public class QUADATIACalusFour
    {
        public double SX, SY;
        public double DX, DY;
    }

    /// <summary>
    /// 高程拟合点：平面X、Y，椭球高Z，目标高程H
    /// </summary>
    public class QUADATIACalusH
    {
        public double X, Y, Z, H;
    }
}
