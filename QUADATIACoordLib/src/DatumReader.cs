/*
 * Loads an ellipsoid list from comma-separated text, and reads or writes a datum definition stored
 * as key=value lines. ReadDatumPar gathers every line into a dictionary, then pulls a fixed set of
 * keys, turning the central meridian from degrees and the four-parameter rotation from arc-seconds
 * into radians. SaveDatumPar writes the same keys with the reverse unit conversions and round-trip
 * formatting, so saving and reading back reproduces the values. Every path passes through FixPath
 * first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace QUADATIA.CoordLib
{
    /// <summary>
    /// 读写椭球库(Ellipse.csv：名称,长半轴,扁率倒数)与基准文件(.dam：每行 key=value)
    /// </summary>
    public static class DatumReader
    {
        /// <summary>
        /// 把路径中的反斜杠换成本系统的分隔符
        /// </summary>
        public static string FixPath(string path)
        {
            // Forward slashes are kept, and where the separator is already '\' the path comes back
            // unchanged.
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Each line that is not blank and does not start with '#' must hold a name, the semi-major
        /// axis and the inverse flattening. '#' counts only as the very first character. F stores
        /// the reciprocal, so 298.257223563 becomes about 0.0033528. Missing fields or bad numbers
        /// throw, and nothing is caught here.
        /// </summary>
        public static List<QUADATIAEllipse> ReadEllipses(string file)
        {
            List<QUADATIAEllipse> list = new List<QUADATIAEllipse>();
            foreach (string line in File.ReadAllLines(FixPath(file)))
            {
                string[] vals = line.Split(',');
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                QUADATIAEllipse ell = new QUADATIAEllipse();
                ell.Name = vals[0].Trim();
                ell.A = double.Parse(vals[1], CultureInfo.InvariantCulture);
                ell.F = 1 / double.Parse(vals[2], CultureInfo.InvariantCulture);
                list.Add(ell);
            }
            return list;
        }

        /// <summary>
        /// 先在工程目录、再在GeoPath中找 name.dam；都没有时 succeed 为 false
        /// </summary>
        public static QUADATIADatumPar ReadProjectDatumPar(string geoPath, string projPath, string name, ref bool succeed)
        {
            // Falls back to geoPath only when the project file is absent. The fallback is not
            // checked for existence, so a missing file shows up as succeed = false from
            // ReadDatumPar.
            string file = FixPath(projPath + Path.DirectorySeparatorChar + name + ".dam");
            if (!File.Exists(file))
            {
                file = FixPath(geoPath + Path.DirectorySeparatorChar + name + ".dam");
            }
            return ReadDatumPar(file, ref succeed, geoPath);
        }

        /// <summary>
        /// 读取 .dam 文件；失败时 succeed 为 false。高程格网文件在 geoPath 中找。
        /// </summary>
        public static QUADATIADatumPar ReadDatumPar(string file, ref bool succeed, string geoPath)
        {
            // succeed is only ever set to false, so callers must set it true beforehand. par is
            // created outside the try, so a partly filled object is still returned on failure.
            QUADATIADatumPar par = new QUADATIADatumPar();
            try
            {
                Dictionary<string, string> map = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(FixPath(file)))
                {
                    // Splits at the first '=', so a value may itself contain '='. Lines without
                    // '=' or starting with it are skipped, and a repeated key keeps its last
                    // value.
                    int i = line.IndexOf('=');
                    if (i > 0)
                    {
                        map[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                    }
                }
                // Every key read below is required: a missing key or an unparsable number throws,
                // and the catch below handles it.
                double num(string key)
                {
                    return double.Parse(map[key], CultureInfo.InvariantCulture);
                }
                // Model codes are parsed as doubles and truncated by the cast, so "1.9" reads as
                // 1.
                par.SouceEllips = (int)num("SouceEllips");
                par.LocalEllips = (int)num("LocalEllips");
                par.ProjModel = (int)num("ProjModel");
                par.helmertformula = (int)num("helmertformula");
                par.PPs.CentralMeridian = num("CentralMeridian") * Math.PI / 180;
                par.PPs.Scale = num("Scale");
                par.PPs.North = num("North");
                par.PPs.Eath = num("Eath");
                par.ConvertModel = (int)num("ConvertModel");
                par.SPs.DX = num("DX");
                par.SPs.DY = num("DY");
                par.SPs.DZ = num("DZ");
                // RX, RY and RZ are copied into sWX, sWY and sWZ without any unit conversion here.
                par.SPs.sWX = num("RX");
                par.SPs.sWY = num("RY");
                par.SPs.sWZ = num("RZ");
                par.SPs.K = num("K");
                par.PaneModel = (int)num("PaneModel");
                par.FPs.DX = num("FourDX");
                par.FPs.DY = num("FourDY");
                // FourR is stored in arc-seconds, so 3600 becomes π/180 rad.
                par.FPs.R = num("FourR") * Math.PI / 180 / 3600;
                par.FPs.Scale = num("FourScale");
                par.HeightModel = (int)num("HeightModel");
                par.HFixModel = (int)num("HFixModel");
                par.HPs.X0 = num("HX0");
                par.HPs.Y0 = num("HY0");
                // One HA key is needed per element of HPs.A: HA0 up to the array length minus one.
                for (int i = 0; i < par.HPs.A.Length; i++)
                {
                    par.HPs.A[i] = num("HA" + i);
                }
                // The HGridFile key must exist even when empty; an empty value leaves pHFixGrid
                // untouched.
                par.HGridFile = map["HGridFile"];
                if (par.HGridFile.Length > 0)
                {
                    // 1 ZGF、2 GGF、3 BIN、4 GRD，其它为0
                    par.pHFixGrid.Model = Array.IndexOf(new string[] { ".ZGF", ".GGF", ".BIN", ".GRD" }, Path.GetExtension(par.HGridFile).ToUpper()) + 1;
                    // The grid file is always looked up under geoPath, not beside the .dam file.
                    par.pHFixGrid.FilePath = FixPath(geoPath + Path.DirectorySeparatorChar + par.HGridFile);
                }
            }
            catch (Exception)
            {
                // Any exception, including file I/O errors, is caught and reported only through
                // succeed.
                succeed = false;
            }
            return par;
        }

        /// <summary>
        /// 按 ReadDatumPar 的格式写 .dam 文件
        /// </summary>
        public static void SaveDatumPar(string file, QUADATIADatumPar par)
        {
            // "R" formatting in the invariant culture writes doubles that parse back to the same
            // value; integers are concatenated directly.
            CultureInfo c = CultureInfo.InvariantCulture;
            List<string> lines = new List<string>();
            lines.Add("SouceEllips=" + par.SouceEllips);
            lines.Add("LocalEllips=" + par.LocalEllips);
            lines.Add("ProjModel=" + par.ProjModel);
            lines.Add("helmertformula=" + par.helmertformula);
            // Converts back to degrees, undoing ReadDatumPar's conversion to radians.
            lines.Add("CentralMeridian=" + (par.PPs.CentralMeridian * 180 / Math.PI).ToString("R", c));
            lines.Add("Scale=" + par.PPs.Scale.ToString("R", c));
            lines.Add("North=" + par.PPs.North.ToString("R", c));
            lines.Add("Eath=" + par.PPs.Eath.ToString("R", c));
            lines.Add("ConvertModel=" + par.ConvertModel);
            lines.Add("DX=" + par.SPs.DX.ToString("R", c));
            lines.Add("DY=" + par.SPs.DY.ToString("R", c));
            lines.Add("DZ=" + par.SPs.DZ.ToString("R", c));
            lines.Add("RX=" + par.SPs.sWX.ToString("R", c));
            lines.Add("RY=" + par.SPs.sWY.ToString("R", c));
            lines.Add("RZ=" + par.SPs.sWZ.ToString("R", c));
            lines.Add("K=" + par.SPs.K.ToString("R", c));
            lines.Add("PaneModel=" + par.PaneModel);
            lines.Add("FourDX=" + par.FPs.DX.ToString("R", c));
            lines.Add("FourDY=" + par.FPs.DY.ToString("R", c));
            // Converts back to arc-seconds, the unit ReadDatumPar expects for FourR.
            lines.Add("FourR=" + (par.FPs.R * 180 * 3600 / Math.PI).ToString("R", c));
            lines.Add("FourScale=" + par.FPs.Scale.ToString("R", c));
            lines.Add("HeightModel=" + par.HeightModel);
            lines.Add("HFixModel=" + par.HFixModel);
            lines.Add("HX0=" + par.HPs.X0.ToString("R", c));
            lines.Add("HY0=" + par.HPs.Y0.ToString("R", c));
            for (int i = 0; i < par.HPs.A.Length; i++)
            {
                lines.Add("HA" + i + "=" + par.HPs.A[i].ToString("R", c));
            }
            // Written as the bare name, which ReadDatumPar joins to geoPath again.
            lines.Add("HGridFile=" + par.HGridFile);
            // File.WriteAllLines replaces any existing file of that name.
            File.WriteAllLines(FixPath(file), lines.ToArray());
        }
    }
}
