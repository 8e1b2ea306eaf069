/*
 * Exercises QUADATIATextBox in each input mode by setting Text or data directly and by feeding raw
 * keyboard messages, then checks the text the box shows and the value it holds. One shown form
 * carries six boxes, one per mode. The form is rebuilt for each test and closed in Dispose.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using QUADATIA.CoordSetCE;
using Xunit;

namespace CoordTool.Tests
{
    /// <summary>
    /// The input types of QUADATIATextBox that the windows' boxes switch between.
    /// </summary>
    public class InputBoxTests : IDisposable
    {
        readonly Form form = new Form();
        readonly QUADATIATextBox lat, lng, angle, number, integer, text;

        public InputBoxTests()
        {
            lat = Box(InputType.Latitude);
            lng = Box(InputType.Longitude);
            angle = Box(InputType.Angle);
            number = Box(InputType.Numeric);
            integer = Box(InputType.Int);
            text = Box(InputType.Text);
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
        }

        QUADATIATextBox Box(InputType type)
        {
            QUADATIATextBox box = new QUADATIATextBox();
            form.Controls.Add(box);
            box.InputType = type;
            return box;
        }

        static void Send(Control box, int message, char c)
        {
            // Reading Handle creates the window handle if needed. Invoking WndProc through
            // reflection runs the box's own override, because reflection dispatches virtual
            // methods on the object's actual type, so keys reach the box without a message queue.
            object[] args = { Message.Create(box.Handle, message, (IntPtr)c, IntPtr.Zero) };
            typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, args);
        }

        /// <summary>A typed key as the window system hands it over: key down, character, key up.</summary>
        static void Key(Control box, char c)
        {
            // 0x100, 0x102 and 0x101 are WM_KEYDOWN, WM_CHAR and WM_KEYUP.
            Send(box, 0x100, c);
            Send(box, 0x102, c);
            Send(box, 0x101, c);
        }

        /// <summary>Ctrl+V over the whole text: the text is replaced, then the key comes up.</summary>
        static void Paste(TextBox box, string text)
        {
            // No Ctrl state is sent; only a key-up carrying 'V' follows the text change.
            box.Text = text;
            Send(box, 0x101, 'V');
        }

        [Fact]
        public void Latitude_longitude_and_angle_boxes_show_and_hold_the_same_angle()
        {
            // A lower-case s is accepted and written back as S with six decimals. South makes data
            // negative: 30 + 12/60 + 30.5/3600 = 30.20847°, about -0.52724 rad.
            lat.Text = "30:12:30.5s";
            Assert.Equal("30:12:30.500000S", lat.Text);
            Assert.Equal(-(30 + 12 / 60.0 + 30.5 / 3600) * Math.PI / 180, lat.data, 12);
            Ui.Get<LatitudeInput>(lat, "_latitudeInput").latAngle = 30.2;
            Assert.Equal("30:12:00.000000N", lat.Text);

            // Longitudes get three degree digits, so -10° shows as 010:00:00.000000W.
            lng.data = -10 * Math.PI / 180;
            Assert.Equal("010:00:00.000000W", lng.Text);
            // 0.1° is 6 minutes, so 114.1 shows as 114:06:00.
            Ui.Get<LongitudeInput>(lng, "_longitudeInput").longAngle = 114.1;
            Assert.Equal("114:06:00.000000E", lng.Text);

            angle.data = -0.5;
            // data holds radians and Angle holds degrees: -0.5 rad is about -28.648°.
            Assert.Equal(-0.5 * 180 / Math.PI, Ui.Get<AngleInput>(angle, "_angleInput").Angle, 9);
        }

        [Fact]
        public void Pasted_latitudes_and_angles_never_break_the_box()
        {
            // A latitude above 90 is not kept: the text falls back to zero and data to 0.
            Paste(lat, "95:00:00N");
            Assert.Equal("00:00:00.000000N", lat.Text);
            Assert.Equal(0, lat.data);

            Paste(lat, "30:12:30N");
            lat.SelectionStart = 9;
            Key(lat, '5');
            Assert.Equal("00:00:00.000000N", lat.Text);

            // A hemisphere letter in an angle box also resets it; the zero angle is shown with a
            // leading space.
            Paste(angle, "30:12:30N");
            Assert.Equal(" 000:00:00.000000", angle.Text);
            Assert.Equal(0, angle.data);
        }

        [Fact]
        public void Number_integer_and_text_boxes_keep_what_is_typed()
        {
            number.Text = "12.5";
            number.SelectionStart = 4;
            // A typed 'V' without Ctrl is not inserted into a number box.
            Key(number, 'V');
            Assert.Equal("12.5", number.Text);
            Assert.Equal(12.5, number.data);

            // With Min 10, the intermediate "1" below the minimum does not block the second digit.
            integer.Min = 10;
            integer.SelectAll();
            Key(integer, '1');
            Key(integer, '5');
            Assert.Equal("15", integer.Text);

            // Text that is not a number leaves data at 0.
            text.Text = "-";
            Assert.Equal(0, text.data);
        }
    }
}
