/*
 * Runs frmMain end to end: settings restored at start and saved on close, single-point conversion
 * both ways in every display mode, file and NMEA log conversion, and the language switch through
 * Program.Main. xUnit builds a new instance for each test, so each test gets its own window opened
 * on a freshly written Wuhan.dam and settings. Conversions need SetParameters first to accept the
 * datum.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using Xunit;

namespace CoordTool.Tests
{
    /// <summary>
    /// frmMain started on the settings file and the "Wuhan" seven-parameter datum,
    /// which the coordinate-parameter dialog accepts before each conversion.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        readonly frmMain f;

        public MainWindowTests()
        {
            Document.lang = 0;
            DatumReader.SaveDatumPar("GeoPath/Wuhan.dam", LibraryTests.Wuhan());
            Ui.Settings(0, 2, 3, "30:12:30.000000N", "114:45:00.000000E", "25.5000", "Wuhan");
            f = new frmMain();
            f.Show();
        }

        public void Dispose()
        {
            // Closing is what writes CoordSettings.txt, as the start test shows, before the window
            // is disposed.
            f.Close();
            f.Dispose();
        }

        void SetParameters()
        {
            // The dialog is accepted unchanged, so the Wuhan datum written by the constructor
            // becomes the active parameters.
            Ui.Run(() => Ui.Click(f, "btCoordPara_Click"), dialog => Ui.Click(dialog, "btOk_Click"));
            Assert.True(f.IsParaset);
        }

        [Fact]
        public void Start_restores_the_settings_and_closing_saves_them()
        {
            Assert.True(Ui.Get<RadioButton>(f, "rbBLH1").Checked);
            Assert.True(Ui.Get<RadioButton>(f, "rbxyh2").Checked);
            Assert.Equal("30:12:30.000000N", Ui.Text(f, "tbV11"));
            Assert.Equal("Wuhan", Document.Instance.DatumName);
            Assert.Equal(3, Document.Instance.myDatumPar.LocalEllips);
            Assert.Equal(0, Ui.Get<ComboBox>(f, "cbLanguage").SelectedIndex);
            // With the source switched to XYZ, the saved file's first five lines read as below and
            // its twelfth line holds the datum name.
            Ui.Get<RadioButton>(f, "rbXYZ1").Checked = true;
            f.Close();
            string[] lines = File.ReadAllLines("CoordSettings.txt");
            Assert.Equal(new string[] { "lang=0", "1", "3", "0", "0" }, new string[] { lines[0], lines[1], lines[2], lines[3], lines[4] });
            Assert.Equal("Wuhan", lines[11]);
        }

        [Fact]
        public void One_point_converts_source_to_grid_and_back_in_every_mode()
        {
            // Before any parameters are accepted, conversion is refused with strPleaseSetPara as
            // the only message.
            Assert.Equal(new string[] { Properties.Resources.strPleaseSetPara }, Ui.Run(() => Ui.Click(f, "btBLH2xyh_Click")));
            SetParameters();
            Ui.Click(f, "btBLH2xyh_Click");
            // The same point as in the library test, but through the Wuhan seven parameters, so
            // the grid differs from the default datum's 3343445.8385 / 572214.1064 and the height
            // becomes 164.0164.
            Assert.Equal("3343377.9898", Ui.Text(f, "tbV21"));
            Assert.Equal("572102.2781", Ui.Text(f, "tbV22"));
            Assert.Equal("164.0164", Ui.Text(f, "tbV23"));

            // The source point in each angle format, as XYZ, and the target as BLH.
            ComboBox format = Ui.Get<ComboBox>(f, "cbAngleType1");
            // 30:12:30 as decimal degrees, DD.MMSS, DDMM.mm, radians and seconds, for format
            // indexes 1 to 5 in turn.
            string[] expected = { "30.2083333333", "30.1230000000", "3012.50000000", "0.527234878207", "108750.000000" };
            for (int i = 1; i <= 5; i++)
            {
                format.SelectedIndex = i;
                Assert.Equal(expected[i - 1], Ui.Text(f, "tbV11"));
            }
            Ui.Get<RadioButton>(f, "rbXYZ1").Checked = true;
            // The XYZ source shows the geocentric X of the same point.
            Assert.Equal("-2309618.0922", Ui.Text(f, "tbV11"));
            Ui.Get<RadioButton>(f, "rbBLH2").Checked = true;
            Assert.Equal("H:", Ui.Text(f, "lb23"));
            Ui.Get<RadioButton>(f, "rbxyh2").Checked = true;
            Ui.Get<RadioButton>(f, "rbBLH1").Checked = true;
            format.SelectedIndex = 0;

            // The grid point back to the source.
            Ui.Type(f, "tbV11", "0");
            Ui.Click(f, "xyh2BLH_Click");
            // The grid boxes hold 0.1 mm, so the angles come back to within a few micro-seconds.
            Assert.Equal(Coord.GetRadian(3, "30:12:30N", true), Coord.GetRadian(3, Ui.Text(f, "tbV11"), true), 10);
            Assert.Equal(Coord.GetRadian(3, "114:45:00E", true), Coord.GetRadian(3, Ui.Text(f, "tbV12"), true), 10);
            Assert.Equal("25.5000", Ui.Text(f, "tbV13"));

            // Unreadable height text stops the forward conversion with strInvalidInput.
            Ui.Type(f, "tbV13", "abc");
            Assert.Equal(new string[] { Properties.Resources.strInvalidInput }, Ui.Run(() => Ui.Click(f, "btBLH2xyh_Click")));
        }

        string ConvertFile(string handler, params string[] input)
        {
            // Returns the messages joined by "|", then a "|" and the trimmed output file, so one
            // string shows both what was reported and what was written.
            File.WriteAllLines("in.txt", input);
            Ui.Get<TextBox>(f, "tbConverFileInputPath").Text = "in.txt";
            Ui.Get<TextBox>(f, "tbConverFileOutputPath").Text = "out.txt";
            string message = string.Join("|", Ui.Run(() => Ui.Click(f, handler)).ToArray());
            return message + "|" + File.ReadAllText("out.txt").Trim();
        }

        [Fact]
        public void Files_and_GGA_logs_convert_line_by_line()
        {
            SetParameters();
            // P1 and P2 give the same grid point although P2 leaves out the seconds and the
            // hemisphere letters.
            Assert.Equal(Properties.Resources.strFinishedPointCount + "3|P1,3343377.9898,572102.2781,164.0164" + Environment.NewLine + "P2,3343377.9898,572102.2781,164.0164" + Environment.NewLine + "P3,3343189.5018,532786.0205,163.9643",
                ConvertFile("btConvertFile_Click", "P1,30:12:30.000000N,114:45:00.000000E,25.5", "P2,30:12:30,114:45,25.5", "P3,30.1230,114.2030,25.5"));
            // A line with too few fields gives strIncorrectformat, and the output keeps only P1.
            Assert.Equal(Properties.Resources.strIncorrectformat + "|P1,3343377.9898,572102.2781,164.0164",
                ConvertFile("btConvertFile_Click", "P1,30:12:30.000000N,114:45:00.000000E,25.5", "P2,30.1230"));
            Assert.StartsWith(Properties.Resources.strFinishedPointCount + "1|P1,30:12:30.000000N,114:45:00.00000",
                ConvertFile("btConvertFile2_Click", "P1,3343377.9898,572102.2781,164.0164"));
            // The RMC sentence is not converted; the two GGA sentences are, giving a count of 2.
            string gga = ConvertFile("button1_Click", "$GPRMC,023000.00,A,3012.5000,N,11445.0000,E,0.0,0.0,181226,,,A*00",
                "$GPGGA,023000.00,3012.5000,N,11445.0000,E,4,12,0.9,25.5,M,-10.0,M,,*00",
                "$GPGGA,023001.00,3012.5000,S,11445.0000,W,4,12,0.9,25.5,M,-10.0,M,,*00");
            Assert.StartsWith(Properties.Resources.strFinishedPointCount + "2|023000.00,0.52723487820", gga);
            // An output line starts with the time and the latitude in radians and carries the
            // height 25.5, the grid x, y, h, then 4 and 12 from the sentence. S and W give
            // negative radians, since 114.75° is 2.00276531666 rad.
            Assert.Contains(",25.5,3343377.9898,572102.2781,164.0164,4,12" + Environment.NewLine + "023001.00,-0.52723487820662,-2.00276531666349,", gga);
            File.Delete("in.txt");
            // With in.txt gone, the run stops on strFileNotExist alone.
            Assert.Equal(new string[] { Properties.Resources.strFileNotExist }, Ui.Run(() => Ui.Click(f, "btConvertFile_Click")));
        }

        [Fact]
        public void Language_choice_is_stored_and_applied_at_the_next_start()
        {
            ComboBox language = Ui.Get<ComboBox>(f, "cbLanguage");
            // Selecting a language only shows the restart notice; the choice is stored on close.
            Assert.Equal(new string[] { "Please restart this software ." }, Ui.Run(() => language.SelectedIndex = 1));
            f.Close();
            Assert.Equal("lang=1", File.ReadAllLines("CoordSettings.txt")[0]);

            // The next start: Program.Main reads the file, sets the culture and opens frmMain in English.
            string title = null;
            // A Windows Forms timer ticks on the UI thread, so it fires only once Main's message
            // loop runs. It then reads the menu caption and closes the window.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is frmMain && open.Visible)
                    {
                        title = Ui.Get<ToolStripMenuItem>(open, "btFile").Text;
                        timer.Stop();
                        open.Close();
                        return;
                    }
                }
            };
            timer.Start();
            Type program = typeof(frmMain).Assembly.GetType("CoordTool.Program");
            try
            {
                // Main is static and non-public, so it is reached through reflection with an empty
                // argument array.
                program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });
                Assert.Equal("en", System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
                Assert.Equal("Invalid input.", Properties.Resources.strInvalidInput);
                // The menu caption must not contain the Chinese text.
                Assert.DoesNotContain("参数", title);
            }
            finally
            {
                // Later tests run with the same thread state, so both cultures and Document.lang
                // are reset even when an assertion fails.
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                Document.lang = 0;
            }
        }
    }
}
