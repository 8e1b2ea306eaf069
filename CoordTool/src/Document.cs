/*
 * Holds a lazily created shared Document plus static language state. The lang index picks locale
 * codes through the two language methods. Save and Read persist only that index as one "lang=N"
 * text line, so Read expects the first line to have been written by Save. Datum and temporary
 * parameter objects are per instance and are not saved here.
 */
using System;



namespace CoordTool
{
    public class Document
    {
        private static Document s_Instance = null;
        public static Document Instance
        {
            get
            {
                // The instance is created on first access, and later calls return that same
                // object.
                if (null == s_Instance)
                {
                    s_Instance = new Document();
                }
                return s_Instance;
            }

        }

        /// <summary>
        /// 获取语言代码
        /// </summary>
        /// <returns></returns>
        public static string GetLanguageString()
        {
            // Indexes 0 to 5 map to distinct codes; any other value, such as 9 or -1, falls back
            // to "zh-cn".
            if (lang==0)
            {
                return "zh-cn";
            }
            else if (lang == 1)
            {
                return "en";
            }
            else if (lang == 2)
            {
                return "ru";
            }
            else if (lang==3)
            {
                return "pt";
            }
            else if (lang == 4)
            {
                return "tr";
            }
            else if (lang == 5)
            {
                return "es-AR";
            }
            else
            {
                return "zh-cn";
            }
        }

        public static string GetThreadLanguageString()
        {
            // Only index 0 gives "zh-cn"; every other index, including 2 to 5, gives "en".
            if (lang == 0)
            {
                return "zh-cn";
            }
            else if (lang == 1)
            {
                return "en";
            }
            else if (lang == 2)
            {
                return "en";
            }
            else if (lang == 3)
            {
                return "en";
            }
            else if (lang == 4)
            {
                return "en";
            }
            else
            {
                return "en";
            }
        }

        public static int DMSstrIndex1 = 3;
        public static int DMSstrIndex2 = 3;
        /// <summary>
        /// This is static, so it is shared by all instances and read by both language methods.
        /// </summary>
        public static int lang = 0; //语言，0表示中国、1表示英语

        public string DatumName = "Default";

        /// <summary>
        /// 基准参数
        /// </summary>
        public QUADATIA.CoordLib.QUADATIADatumPar myDatumPar = new QUADATIA.CoordLib.QUADATIADatumPar();

        /// <summary>
        /// 临时基准参数
        /// </summary>
        public QUADATIA.CoordLib.QUADATIATempPar myTempPar = new QUADATIA.CoordLib.QUADATIATempPar();

        public void Save(System.IO.StreamWriter fs)
        {
            // Only the language index is written, for example "lang=1".
            fs.WriteLine("lang=" + lang.ToString());
        }

        public void Read(System.IO.StreamReader fs)
        {
            try
            {
                string line = fs.ReadLine();

                // Takes the text after the first '=', so "lang=3" gives 3; a null line, a missing
                // '=' or non-numeric text throws, and the empty catch leaves lang unchanged.
                lang = int.Parse(line.Split('=')[1]);
            }
            catch
            {
            }
        }
    }
}
