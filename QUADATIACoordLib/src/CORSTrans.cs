/*
 * Runs a point through the datum's seven-parameter conversion and then through the inverse of a
 * second seven-parameter set, returning the resulting Cartesian coordinates.
 */
namespace QUADATIA.CoordLib
{
    /// <summary>
    /// CORS偏移检查
    /// </summary>
    public static class CORSTrans
    {
        /// <summary>
        /// 点X、Y、Z经datumPar的转换，再经par2的逆，得到par2随后转到目标框架前的坐标
        /// (即datumPar.SPs拆成先sPar后par2时的中间框架)。appPath为程序目录，a1、f1、a2、f2为源与目标椭球。
        /// </summary>
        public static void GetShift(string appPath, double a1, double f1, double a2, double f2, QUADATIADatumPar datumPar,
            double X, double Y, double Z, out double X2, out double Y2, out double Z2, QUADATIASevenPar par2)
        {
            // When ConvertModel is not the seven-parameter mode, XtoX leaves the point as it is,
            // so only the inverse of par2 acts on it.
            Coord.XtoX((Coord.ConvertEnum)datumPar.ConvertModel, datumPar.SPs, ref X, ref Y, ref Z);
            // The inverse comes from inverting par2's rotation-scale matrix.
            Coord.XtoX_Bursa_Inverse(par2, ref X, ref Y, ref Z);
            X2 = X;
            Y2 = Y;
            Z2 = Z;
        }
    }
}
