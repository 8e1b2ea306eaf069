/*
 * Keeps a signed angle in three forms: radians, degrees, and fixed-width text. Once attached to a
 * TextBox, it edits that box in overwrite mode. The text is kept as a sign character (space or
 * minus) plus a 16-character DDD:MM:SS.ffffff body, 17 characters in all, and the key handlers
 * rely on these fixed positions. KeyPress writes digits over existing ones, and KeyUp parses the
 * box text back into the numbers. Each property setter recomputes all three forms from the one
 * being set and pushes the text to the box.
 */
using System;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 角度输入类，用于对点对象地理坐标中的角度及弧度进行输入控制。
    /// <para>输入属性栏内容为：</para>
    /// <para>  3   :  2    :    2       .   1234 </para>
    /// <para>(度) (分)   (秒) (秒的小数部分) </para>
    /// <para>输入方法：输入1234，会出现0:00:00.1234,再输入222，则又会变成0:02:22.1234，再输入375,又会变成0:03:22.2234。</para>
    /// <para>输入小数点后，再输入的将数字会出现在小数点后。</para>
    /// <para>超过最大值360度的输入，会变成360度。</para>
    /// </summary>
    public class AngleInput
    {
        /// <summary>
        /// Default text for zero: a space as the sign and every digit position filled.
        /// </summary>
        private string _text=" 000:00:00.000000";
        private double _Rad;
        private double _Ang;
        /// <summary>
        /// Null until Regist; the setters check it, while the key handlers are only wired up while
        /// a box is attached.
        /// </summary>
        private System.Windows.Forms.TextBox _host;

        /// <summary>
        /// 弧度值属性；
        /// <para> 读取时返回当前弧度值，</para>
        /// <para> 设置时会同时设置弧度值和角度值，还会更改文本框里的值。</para>
        /// </summary>
        public double Radian
        {
            get
            {
                return _Rad;
            }
            set
            {
                // Values are folded into the range -2π to 2π by whole turns; 2π itself, and
                // negatives down to -2π, stay as given.
                while (value > (2.0 * Math.PI))
                    value -= 2.0 * Math.PI;
                while (value < (-2.0 * Math.PI))
                    value += 2.0 * Math.PI;
                _Rad = value;

                string sign = string.Empty;
                double tempAng;
                if (_Rad < 0)
                {
                    sign = "-";
                    tempAng = Math.Abs(_Rad);
                }
                else
                {
                    sign = " ";
                    tempAng = _Rad;
                }

                // A bias of 1e-10 degree is added before truncating, so a value a hair below a
                // whole minute from floating-point rounding shows as 30:00:00.000000 rather than
                // 29:59:60.000000.
                _Ang = tempAng * 180.0 / Math.PI + 0.0000000001;
                int deg = (int)_Ang;
                int min = (int)((_Ang - deg) * 60);
                double sec = ((_Ang - deg) - (min / 60.0)) * 3600.0;
                // _Ang is then reset to the exact signed degrees, so the bias only affects the
                // text.
                _Ang = _Rad * 180.0 / Math.PI;

                _text = sign + deg.ToString("000") + ":" + min.ToString("00") + ":" + sec.ToString("00.000000");
                if (_host != null)
                    _host.Text = _text;

            }
        }

        /// <summary>
        /// 角度属性；
        /// <para> 读取时返回当前角度制的角度值，</para>
        /// <para> 设置时会同时设置弧度制和角度制两个数值，还会更改文本框里的值。</para>
        /// </summary>
        public double Angle
        {
            get
            {
                return _Ang;
            }
            set
            {
                // Only values above 360 are reduced; 360 itself and negative angles of any size
                // are kept as given, unlike in the Radian setter.
                while (value > 360.0)
                    value -= 360.0;

                _Ang = value;
                _Rad = value / 180.0 * Math.PI;
                string sign = string.Empty;
                double tempAng;
                if (_Ang < 0)
                {
                    sign = "-";
                    tempAng = Math.Abs(_Ang);
                }
                else
                {
                    sign = " ";
                    tempAng = _Ang;
                }
                // The same truncation bias as in the Radian setter, applied here only to the copy
                // used for the text.
                tempAng += 0.0000000001;

                int deg = (int)tempAng;
                int min = (int)((tempAng - deg) * 60);
                double sec = ((tempAng - deg) - (min / 60.0)) * 3600.0;

                _text = sign + deg.ToString("000") + ":" + min.ToString("00") + ":" + sec.ToString("00.000000");
                if (_host != null)
                    _host.Text = _text;
            }
        }

        /// <summary>
        /// 获取文本框显示的字符串
        /// </summary>
        public string strText
        {
            get
            {
                return _text;
            }
            set
            {
                if (value != null)
                    value = value.Trim();

                if (value == null || value.Length == 0)
                {
                    _text = " 000:00:00.000000";
                    _Ang = 0.0;
                    _Rad = 0.0;
                }
                else
                {                       
                    // A value longer than the box's MaxLength is cut to MaxLength-1 characters
                    // before matching.
                    if (_host != null && value.Length > _host.MaxLength)
                        value = value.Substring(0, _host.MaxLength - 1);

                    // The pattern accepts one to three colon-separated fields: degrees up to 359,
                    // or 360 only with zero minutes and seconds; minutes 0–59; seconds 0–59 with
                    // up to six decimals, or 60 with a zero fraction. No sign is allowed, so the
                    // sign is stripped first.
                    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^(?:(?<d>\d{1,2}|[0-2]\d{0,2}|3[0-5]\d{0,1})((:(?<min>\d|[0-5]\d)(:(?<sec>((?:\d|[0-5]\d)(?:\.\d{0,6})?|(60(?:\.0*)?))))?)?|(:(60(:(?<sec>00?(?:.0{0,6})?))?)?)?)|(?<d>360)(:(?<min>00?)(:(?<sec>00?(?:.0{0,6})?))?)?)$");
                    string newText = string.Empty;
                    if (value.Substring(0, 1).Equals("-") || value.Substring(0, 1).Equals(" ") || value.Substring(0, 1).Equals("+"))
                        newText = value.Substring(1);
                    else
                        newText = value;
                    // Trimming colons lets input such as "12:30:" parse as if the empty trailing
                    // field were absent.
                    newText = newText.Trim(':');


                    if (reg.IsMatch(newText))
                    {
                        string[] temp = newText.Split(':');
                        double deg, min, sec;
                        // The field count decides the meaning: "12" is 12°, "12:30" is 12°30′, and
                        // "12:30:15.5" gives _Ang = 12 + 0.5 + 0.0043056 ≈ 12.504306.
                        switch (temp.Length)
                        {
                            case 3:
                                deg = double.Parse(temp[0]);
                                min = double.Parse(temp[1]);
                                sec = double.Parse(temp[2]);
                                break;
                            case 2:
                                deg = double.Parse(temp[0]);
                                min = double.Parse(temp[1]);
                                sec = 0.0;
                                break;
                            case 1:
                                deg = double.Parse(temp[0]);
                                min = 0.0;
                                sec = 0.0;
                                break;
                            default:
                                deg = 0.0;
                                min = 0.0;
                                sec = 0.0;
                                break;
                        }

                        _Ang = deg + min / 60.0 + sec / 3600.0;
                        _Rad = _Ang / 180.0 * Math.PI;
                        // The sign is taken from the trimmed original value, so only a leading
                        // minus makes the angle negative; a plus sign gives a positive one.
                        if (value.Substring(0, 1).Equals("-"))
                        {
                            _Ang = -_Ang;
                            _Rad = -_Rad;
                            _text = value.Substring(0, 1) + deg.ToString("000") + ":" + min.ToString("00") + ":" + sec.ToString("00.000000");
                        }
                        else
                        {
                            _text = " " + deg.ToString("000") + ":" + min.ToString("00") + ":" + sec.ToString("00.000000");
                        }
                    }
                    else
                    {
                        // Text the pattern rejects resets all three values to zero rather than
                        // keeping the previous angle.
                        _text = " 000:00:00.000000";
                        _Ang = 0.0;
                        _Rad = 0.0;
                    }
                }

                if (_host != null)
                    _host.Text = _text;
            }
        }


        /// <summary>
        /// 为一个TextBox控件进行注册的方法。
        /// </summary>
        /// <param name="hostTextbox"></param>
        public void Regist(System.Windows.Forms.TextBox hostTextbox)
        {
            _host = hostTextbox;
            // 17 matches the sign character plus the 16-character body.
            _host.MaxLength = 17;
            // Passing the box's existing text through strText normalises it and writes it back
            // before the handlers are attached.
            strText = _host.Text;

            // Regist does not detach an earlier box; UnRegist has to be called first, or the
            // earlier box keeps these handlers.
            _host.KeyDown += new System.Windows.Forms.KeyEventHandler(_host_KeyDown);
            _host.KeyPress += new System.Windows.Forms.KeyPressEventHandler(_host_KeyPress);
            _host.KeyUp += new System.Windows.Forms.KeyEventHandler(_host_KeyUp);
        }

        /// <summary>
        /// 解除注册的方法。
        /// </summary>
        /// <br>说明：当该类的方法需要对另外一个TextBox控件进行控制时，必须先解除正在绑定的TextBox控件。</br>
        public void UnRegist()
        {
            if (_host == null)
                return;

            // Removing with new delegate instances works because delegates compare equal when
            // their target and method match.
            _host.KeyDown -= new System.Windows.Forms.KeyEventHandler(_host_KeyDown);
            _host.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(_host_KeyPress);
            _host.KeyUp -= new System.Windows.Forms.KeyEventHandler(_host_KeyUp);
            // 32767 is the TextBox default maximum length.
            _host.MaxLength = 32767;
            _host = null;
        }

        private void _host_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Delete is swallowed so characters cannot be removed, which keeps every field at its
            // fixed position.
            if (e.KeyData == System.Windows.Forms.Keys.Delete)
                e.Handled = true;
        }

        private void _host_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (_host.ReadOnly)
            {
                e.Handled = true;
                return;
            }

            // 允许粘贴文本 “Ctrl+V”
            if (e.KeyChar == '\x16' || e.KeyChar == '\x3')
                return;

            // Dropping any selection makes a key act on the caret position alone.
            if (_host.SelectionLength > 0)
                _host.SelectionLength = 0;

            // The indexes below refer to this sign-less body: degrees 0–2, colons 3 and 6, minutes
            // 4–5, seconds 7–8, point 9, fraction 10–15.
            string unsignedText = _host.Text.Substring(1);
            int iPosition = _host.SelectionStart;
            // The caret index minus one addresses the body character right after the caret; with
            // the caret before the sign, a digit is moved up so it lands on body index 0 instead
            // of -1.
            if (iPosition == 0 && e.KeyChar != (char)System.Windows.Forms.Keys.Back && e.KeyChar != '-')
                ++iPosition;
            --iPosition;

            if (e.KeyChar != (char)System.Windows.Forms.Keys.Back)
            {
                if (char.IsNumber(e.KeyChar))
                {
                    // Digits are taken only while the body is complete at 16 characters and the
                    // caret is not past its end.
                    if (iPosition < _host.MaxLength - 1 && unsignedText.Length == _host.MaxLength - 1)
                    {
                        // A digit typed on a separator goes to the next digit instead; at index 3
                        // it overwrites the first minute digit.
                        if (iPosition == 3 || iPosition == 6 || iPosition == 9)
                            iPosition++;
                        // The digit replaces the character at iPosition, so the text never grows.
                        string checkText = unsignedText.Substring(0, iPosition) + e.KeyChar.ToString() + unsignedText.Substring(iPosition + 1);
                        // This is the strText pattern but allowing an empty degree field, checked
                        // against the whole candidate body.
                        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^(?:(?<d>\d{0,2}|[0-2]\d{0,2}|3[0-5]\d{0,1})((:(?<min>\d|[0-5]\d)(:(?<sec>((?:\d|[0-5]\d)(?:\.\d{0,6})?|(60(?:\.0*)?))))?)?|(:(60(:(?<sec>00?(?:.0{0,6})?))?)?)?)|(?<d>360)(:(?<min>00?)(:(?<sec>00?(?:.0{0,6})?))?)?)$");
                        if (reg.IsMatch(checkText))
                        {
                            _host.Text = _host.Text.Substring(0, 1) + checkText;
                            // iPosition + 2 puts the caret after the new digit in the full text,
                            // which has the sign in front.
                            _host.SelectionStart = iPosition + 2;
                        }
                        else
                        {
                            // A rejected candidate that starts with 36, such as 365:00:00.000000,
                            // becomes 360:00:00.000000; other rejected digits are dropped.
                            System.Text.RegularExpressions.Regex endReg = new System.Text.RegularExpressions.Regex("^36.{14}$");
                            if (endReg.IsMatch(checkText))
                            {
                                _host.Text = _host.Text.Substring(0, 1) + "360:00:00.000000";
                                _host.SelectionStart = 3;
                            }
                        }
                        // Marked handled so the box never inserts the digit itself; every digit
                        // edit goes through the code above.
                        e.Handled = true;
                    }
                }
                else if (e.KeyChar == '-')
                {
                    // A minus is taken only with the caret before the sign, where it replaces the
                    // sign character.
                    if (_host.SelectionStart > 0)
                    {
                        e.Handled = true;
                        return;
                    }

                    _host.Text = e.KeyChar.ToString() + unsignedText;
                    _host.SelectionStart = 1;
                    e.Handled = true;
                }
            }
            else
            {
                // For Backspace, iPosition is the full-text index of the character before the
                // caret; a separator at 4, 7 or 10 is stepped over to the digit before it.
                if (iPosition == 4)
                    iPosition = 3;
                else if (iPosition == 7)
                    iPosition = 6;
                else if (iPosition == 10)
                    iPosition = 9;

                if (iPosition > 0)
                {
                    // The digit is set to 0 rather than deleted, so the width stays fixed, and the
                    // caret moves left over it; with the caret after " 012" (SelectionStart 4),
                    // index 3 becomes 0, giving " 010".
                    _host.Text = _host.Text.Substring(0, iPosition) + "0" + _host.Text.Substring(iPosition + 1);
                    _host.SelectionStart = iPosition;
                }
                else if (iPosition == 0)
                {
                    // Backspace right after the sign turns a minus back into a space.
                    _host.Text = " " + unsignedText;
                    _host.SelectionStart = 0;
                }
                e.Handled = true;
            }
        }

        private void _host_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The box is re-read after every key, so the numbers follow the text, pasted text
            // included.
            _text = _host.Text;

            double deg;
            double min;
            double sec;

            string[] temp = _text.Substring(1).Split(':');
            // The body must split into exactly three parsable fields; anything else, such as
            // pasted text in another form, resets to zero.
            if (temp.Length == 3 && double.TryParse(temp[0], out deg) && double.TryParse(temp[1], out min) && double.TryParse(temp[2], out sec))
            {
                deg = double.Parse(temp[0]);
                min = double.Parse(temp[1]);
                sec = double.Parse(temp[2]);
            }
            else
            {
                deg = min = sec = 0;
                _text = " 000:00:00.000000";
            }

            _Ang = deg + min / 60.0 + sec / 3600.0;
            _Rad = _Ang / 180.0 * Math.PI;
            // As in strText, only a leading minus makes the values negative.
            if (_text.Substring(0, 1).Equals("-"))
            {
                _Ang = -_Ang;
                _Rad = -_Rad;
            }
            // The box is rewritten only when the text was reset, so ordinary typing leaves it
            // untouched.
            if (!_host.Text.Equals(_text))
            {
                _host.Text = _text;
            }
        }
    }
}
