/*
 * Keeps a longitude as signed degrees, signed radians and a 17-character DDD:MM:SS.ssssss text
 * ending in E or W, and copies that text into a TextBox attached with Regist. Each setter
 * recomputes the other two forms, with west negative. strText accepts loose input such as "-45:30"
 * and normalizes it. The key handlers make the box an overwrite editor: KeyPress replaces the
 * digit at the caret, skips the colons and decimal point at positions 3, 6 and 9, and turns
 * Backspace into writing a zero. KeyUp then reparses the whole text after every key and resets it
 * to 000:00:00.000000E when it cannot be parsed or exceeds 180°.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;    // 加载正则表达式

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 经度格式化类
    /// </summary>
    public class LongitudeInput
    {
        #region -----字段区-----

        /// <summary>
        /// Signed, with west negative. Every setter and KeyUp update this and _longAngle together.
        /// </summary>
        private double _longRad = 0;                                   // 弧度
        private double _longAngle = 0;                                 // 十进制角度值
        /// <summary>
        /// Null until Regist runs. While it is null, the setters write only to the fields.
        /// </summary>
        private TextBox _host = null; 					               // 寄宿控件
        /// <summary>
        /// The canonical text is 3+1+2+1+9+1 = 17 characters, matching the MaxLength that Regist
        /// sets. The key handlers therefore rely on separators at positions 3, 6 and 9 and the mark
        /// at 16.
        /// </summary>
        private string _text = "000:00:00.000000E";

        #endregion
        
        #region -----属性定义区-----

        /// <summary>
        /// 弧度
        /// </summary>
        public double longRadian
        {
            get 
            { 
                return _longRad; 
            }
            set 
            {
                // Wraps the value into [-π, π] by whole turns. For example, 1.5π becomes -0.5π,
                // which displays as 090:00:00.000000W.
                while(value > Math.PI)         // 弧度
                {
                    value -= 2 * Math.PI;
                }
                while(value < -Math.PI)
                {
                    value += 2 * Math.PI;
                }
                this._longRad = value;
                this._longAngle = this._longRad * 180 / Math.PI;

                // Formats the magnitude only; the E/W mark carries the sign.
                double degree = this._longAngle;
                if (this._longAngle < 0)
                {
                    degree = -this._longAngle;
                }
                // Small bias before truncation. Without it, a degree value stored just under a
                // whole minute, as the radian-to-degree product can be, would print as the
                // previous minute with 59.999999 seconds.
                degree += 0.0000000001;
                // Degrees and minutes are truncated and seconds come from the remainder. With
                // "000" padding, 5.25° prints as 005:15:00.000000.
                int deg1 = (int)degree;
                int min1 = (int)((degree - deg1) * 60.0);
                double sec1 = (degree - deg1 - min1 / 60.0) * 3600.0;

                // value is the wrapped angle here, so the mark always matches the stored sign.
                if (value < 0)
                {
                    this._text = deg1.ToString("000")
                                    + ":" + min1.ToString("00")
                                    + ":" + sec1.ToString("00.000000")
                                    + "W";
                }
                else
                {
                    this._text = deg1.ToString("000")
                                    + ":" + min1.ToString("00")
                                    + ":" + sec1.ToString("00.000000")
                                    + "E";
                }
                if (this._host != null)
                {
                    this._host.Text = this._text;
                }
            }
        }   

        /// <summary>
        /// 経度角度值
        /// </summary>
        public double longAngle
        {
            get
            {
                return _longAngle;
            }
            set
            {
                // Degrees outside ±180 are rejected with an exception rather than wrapped as in
                // longRadian. ±180 are accepted: 180 shows with E and -180 with W.
                if (value > 180 || value < -180)
                {
                    throw new Exception("Value range exceeds the limit");
                }

                this._longAngle = value; 
                _longRad = value * Math.PI / 180;

                double degree = value;
                if (value < 0)
                {
                    degree = - value;
                }
                // Same bias and split as longRadian. 123.25 gives 123:15:00.000000E, and -123.25
                // gives the same digits with W.
                degree += 0.0000000001;
                int deg1 = (int)degree;
                int min1 = (int)((degree - deg1) * 60.0);
                double sec1 = (degree - deg1 - min1 / 60.0) * 3600.0;

                if (value < 0)
                {
                    this._text = deg1.ToString("000") + ":"
                        + min1.ToString("00") + ":"
                        + sec1.ToString("00.000000") + "W";
                }
                else
                {
                    this._text = deg1.ToString("000") + ":"
                          + min1.ToString("00") + ":"
                          + sec1.ToString("00.000000") + "E";
                }
                if (this._host != null)
                {
                    this._host.Text = this._text;
                }
            }
        }

        /// <summary>
        /// 経度文本
        /// </summary>
        public string strText
        {
            get { return _text; }
            set
            {
                if (value != null)
                {
                   // Trimming and upper-casing come first, so spaces don't count against MaxLength
                   // and a lowercase e or w becomes E or W.
                   value = value.Trim().ToUpper();
                }
                    //如果属性集为空
                if (value == null || value.Length == 0)
                {
                    // Null, empty or blank input resets all three forms to zero east.
                    _text = "000:00:00.000000E";
                    _longAngle = 0;
                    _longRad = 0;
                }
                else
                {
                    // Applies only while registered. Input of 17 or more characters is cut to 16
                    // plus a mark, so "+120:30:00.000000E" (18 characters) loses the '+' and
                    // becomes "120:30:00.000000E".
                    if (_host != null && value.Length >= _host.MaxLength)
                    {
                        if (value.Substring(value.Length - 1).Equals("E")
                            || value.Substring(value.Length - 1).Equals("W")
                            || value.Substring(value.Length - 1).Equals("e")
                            || value.Substring(value.Length - 1).Equals("w"))
                        {
                            // When a mark is present, a leading sign or space is only dropped; the
                            // mark alone decides east or west.
                            if (value.Substring(0, 1).Equals("+")
                                || value.Substring(0, 1).Equals("-")
                                || value.Substring(0, 1).Equals(" "))
                            {
                                value = value.Substring(1, _host.MaxLength - 1) + value.Substring(value.Length - 1);
                            }
                            else
                            {
                                value = value.Substring(0, _host.MaxLength - 1) + value.Substring(value.Length - 1);
                            }
                        }
                        else
                       if (value.Substring(0, 1).Equals("+") || value.Substring(0, 1).Equals(" "))
                        {
                            // When there is no mark, a leading '+' or space is dropped and E is
                            // appended; '-' gives W, and anything else gets E.
                            value = value.Substring(1, _host.MaxLength - 1) + "E";
                        }
                        else
                       if (value.Substring(0, 1).Equals("-"))
                        {
                            value = value.Substring(1, _host.MaxLength - 1) + "W";
                        }
                        else
                        {
                            value = value.Substring(0, _host.MaxLength - 1) + "E";
                        }
                    }
                    else
                    {
                        if (value.Substring(value.Length - 1).Equals("E")
                            || value.Substring(value.Length - 1).Equals("W")
                            || value.Substring(value.Length - 1).Equals("e")
                            || value.Substring(value.Length - 1).Equals("w"))
                        {
                            if (value.Substring(0, 1).Equals("+")
                                || value.Substring(0, 1).Equals("-")
                                || value.Substring(0, 1).Equals(" "))
                            {
                                value = value.Substring(1);
                            }
                        }
                        else
                       if (value.Substring(0, 1).Equals("+") || value.Substring(0, 1).Equals(" "))
                        {
                            // Shorter input follows the same rules without truncation, so "-45:30"
                            // becomes "45:30W".
                            value = value.Substring(1) + "E";
                        }
                        else
                       if (value.Substring(0, 1).Equals("-"))
                        {
                            value = value.Substring(1) + "W";
                        }
                        else
                        {
                            value = value + "E";
                        }
                    }
                    //如果属性集不为空  
                    System.Text.RegularExpressions.Regex regex_s = new Regex(@"^(?:(?<d>\d{1,2}|0\d{0,2}|1[0-7]\d)((:(?<min>\d|[0-5]\d)(:(?<sec>((?:\d|[0-5]\d)(?:\.\d{0,6})?|(60(?:\.0*)?))))?)?|(:(60(:(?<sec>00?(?:.0{0,6})?))?)?)?)|(?<d>180)(:(?<min>00?)(:(?<sec>00?(?:.0{0,6})?))?)?)(?<mark>[NEWS])?$");//创建检查模式
                    // regex_s must match the whole value including its mark. It accepts degrees up
                    // to 179 (up to three digits when led by 0) with optional :minutes and
                    // :seconds of up to six decimals, or 180 followed by nothing or by zero
                    // minutes and seconds. ss is the numeric part with the mark and any outer
                    // colons removed.
                    string ss = value.Substring(0, value.Length - 1);
                    ss = ss.Trim(':');

                    if (regex_s.IsMatch(value))
                    {
                        string[] str = ss.Split(':');
                        double deg = 0;
                        double min = 0;
                        double sec = 0;

                        // Missing parts count as zero, so "45:30W" gives deg 45, min 30 and sec 0.
                        switch (str.Length)
                        {
                            case 3:
                                deg = double.Parse(str[0]);
                                min = double.Parse(str[1]);
                                sec = double.Parse(str[2]);
                                break;
                            case 2:
                                deg = double.Parse(str[0]);
                                min = double.Parse(str[1]);
                                sec = 0;
                                break;
                            case 1:
                                deg = double.Parse(str[0]);
                                min = 0;
                                sec = 0;
                                break;
                            default:
                                deg = 0;
                                min = 0;
                                sec = 0;
                                break;
                        }

                        // Builds the canonical text with three-digit degrees and the input's mark.
                        // For 45:30W this is 045:30:00.000000W, with 45.5° and about 0.79412 rad
                        // before the sign is applied.
                        this._text = deg.ToString("000") + ":"
                                  + min.ToString("00")
                                  + ":" + sec.ToString("00.000000") + value.Substring(value.Length - 1);
                        this._longAngle = deg + min / 60.0 + sec / 3600.0;
                        this._longRad = this._longAngle / 180.0 * Math.PI;
                        // West is applied as a sign on both fields after conversion, so the
                        // example ends at -45.5° and about -0.79412 rad.
                        if (value.Substring(value.Length - 1).Equals("W"))
                        {
                            this._longAngle = -this._longAngle;
                            this._longRad = -this._longRad;
                        }
                    }
                    else
                    {
                        this._text = "000:00:00.000000E";
                       this._longAngle = 0;
                       this._longRad = 0;
                    }
                }

                // Writes the normalized or default text back, so rejected input visibly becomes
                // zero east.
                if (this._host != null)
                {
                    this._host.Text = this._text;
                }
            }
        }

        #endregion

        #region -----方法区-----

        /// <summary>
        /// 寄宿到一个宿主控件中
        /// </summary>
        /// <param name="hostTextbox">一个控件</param>
        public void Regist(TextBox hostTextbox)
        {
            // _host and MaxLength are set before strText runs. The box's current text is therefore
            // truncated against 17, and the normalized result is written back into the box.
            this._host = hostTextbox;      //传递Text控件
            this._host.MaxLength = 17;//设置总长度为17
            this.strText = this._host.Text; //传递Text控件传递的数据
            this._host.KeyDown += new KeyEventHandler(this._host_KeyDown);
            this._host.KeyPress += new KeyPressEventHandler(this._host_KeyPress);
            this._host.KeyUp += new KeyEventHandler(this._host_KeyUp);
        }

        /// <summary>
        /// 从宿主控件取消寄宿
        /// </summary>
        public void UnRegist()
        {
            // Returns at once when nothing is attached, so QUADATIATextBox can call UnRegist on
            // every helper unconditionally.
            if (this._host == null)
            {
                return;
            }
            // Removal with new delegate instances works because delegates for the same method on
            // the same object compare equal.
            this._host.KeyDown -= new KeyEventHandler(this._host_KeyDown);
            this._host.KeyPress -= new KeyPressEventHandler(this._host_KeyPress);
            this._host.KeyUp -= new KeyEventHandler(this._host_KeyUp);
            // Restores the standard TextBox default length limit.
            this._host.MaxLength = 32767;
            this._host = null;
        }

        #endregion

        #region -----事件处理区-----
        //按键事件
        private void _host_KeyDown(object sender, KeyEventArgs e)
        {
            //忽略键盘右健 Delete
            if (e.KeyData == Keys.Delete)
            {
                // Backspace is the only removal that KeyPress rewrites to keep the 17-character
                // template, so Delete is marked handled.
                e.Handled = true;
            }
        }
        //按键事件2
        private void _host_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this._host.ReadOnly)
            {
                // A read-only box swallows every character.
                e.Handled = true; return;
            }
            if (e.KeyChar == '\x16' || e.KeyChar == '\x3')
            {
                // Ctrl+V and Ctrl+C pass through unchanged, so paste and copy work; pasted text is
                // checked only by _host_KeyUp.
                return;
            }
            if (this._host.SelectionLength > 0)
            {
                // Collapsing any selection keeps each typed digit a one-character overwrite.
                this._host.SelectionLength = 0;
            }
            string oldtext = this._host.Text;
            int pos = this._host.SelectionStart;
            if (e.KeyChar != (char)Keys.Back)
            {
                if (char.IsNumber(e.KeyChar))            //如果输入数字
                {
                    // Digits are placed only before the mark at 16. A caret on a colon or on the
                    // decimal point moves one slot right.
                    if (pos < oldtext.Length - 1)
                    {
                        if (pos == 3 || pos == 6 || pos == 9)
                        {
                            pos += 1;
                        }

                        // newtext is the text with this digit replacing the one at pos. It is
                        // tested before the box is touched.
                        string newtext = oldtext.Substring(0, pos) + e.KeyChar.ToString() + oldtext.Substring(pos + 1);
                        System.Text.RegularExpressions.Regex regex_s = new Regex(@"^(?:(?<d>\d{0,2}|0\d{0,2}|1[0-7]\d)((:(?<min>\d|[0-5]\d)(:(?<sec>((?:\d|[0-5]\d)(?:\.\d{0,6})?|(60(?:\.0*)?))))?)?|(:(60(:(?<sec>00?(?:.0{0,6})?))?)?)?)|(?<d>180)(:(?<min>00?)(:(?<sec>00?(?:.0{0,6})?))?)?)(?<mark>[NEWS])?$");     //创建检查模式
                        if (!regex_s.IsMatch(newtext))
                        {
                            // A rejected 17-character text that begins with 18 is clamped to 180°.
                            // Typing 8 at position 1 of 175:30:00.000000E gives 185:30…, which
                            // becomes 180:00:00.000000E with the caret at 2. Any other rejected
                            // digit is swallowed.
                            Regex regex_1 = new Regex(@"^18.{15}$");
                            if (regex_1.IsMatch(newtext))
                            {
                                this._host.Text = "180:00:00.000000E";
                                this._host.SelectionStart = 2;
                            }
                            e.Handled = true; return;
                        }

                        // Removes the old digit and leaves the key unhandled, so the TextBox
                        // inserts the typed digit at pos. Typing 4 at position 2 of
                        // 120:00:00.000000E gives 124:00:00.000000E.
                        oldtext = oldtext.Remove(pos, 1);            //移除掉当前按键

                        this._host.Text = oldtext;               //显示变化后的文本

                        this._host.SelectionStart = pos;           //设置插入符光标所在位置
                    }
                }
                else
                {
                    // Letters are handled only at the mark position 16, where E or W in either
                    // case replaces the mark in upper case. Other characters fall through to the
                    // TextBox, and _host_KeyUp resets any text they make unparsable.
                    if (pos == this._host.MaxLength - 1)
                    {
                        if (e.KeyChar.ToString().Equals("E")
                            || e.KeyChar.ToString().Equals("W")
                            || e.KeyChar.ToString().Equals("e")
                            || e.KeyChar.ToString().Equals("w"))
                        {
                            this._host.Text = oldtext.Substring(0, pos) + e.KeyChar.ToString().ToUpper();
                            this._host.SelectionStart = pos + 1;
                            e.Handled = true;
                            return;
                        }
                    }
                }
            }
            else
            {
                // With the caret past the mark, Backspace only moves the caret in front of the
                // mark, so the mark is never erased.
                if (pos == this._host.MaxLength)
                {
                    this._host.SelectionStart = this._host.MaxLength - 1;
                    e.Handled = true;
                    return;
                }

                // Backspace zeros the digit left of the caret: a 0 is inserted here and the
                // TextBox's own Backspace removes the digit before it. A caret just after a
                // separator (4, 7 or 10) first moves before that separator. For 123:45:00.000000E
                // with the caret at 4, the result is 120:45:00.000000E.
                if (pos > 0)//如果键入的是回复件且插入符光标所在位置大于0
                {
                    if (pos == 4)
                    {
                        pos = 3;
                    }
                    else if (pos == 7)
                    {
                        pos = 6;
                    }
                    else if (pos == 10)
                    {
                        pos = 9;
                    }

                    oldtext = oldtext.Insert(pos, "0");

                    this._host.Text = oldtext;//显示变化后的文本
                    this._host.SelectionStart = pos;//设置插入符光标所在位置
                }
            }
        }
        //按键事件3
        private void _host_KeyUp(object sender, KeyEventArgs e)
        {             
            // Reparses the box after every key release, so the fields follow the text or the text
            // falls back to zero east.
            this._text = this._host.Text;
            double degree;
            double minute;
            double seconds;

            // Empty or one-character text becomes the default first, because Substring(0, Length -
            // 1) below would throw on empty text.
            if (this._text.Trim().Length < 2)
            {
                seconds = minute = degree = 0.0;
                this._text = "000:00:00.000000E";
            }
            string[] str = this._text.Substring(0, this._text.Length - 1).Split(':');

            if (str.Length == 3)//如果被‘：’分割后的长度等于三
            {
                int m;
                // Degrees and minutes must parse as integers and seconds as a double; otherwise
                // the value resets to zero.
                if (int.TryParse(str[0], out m)
                    && int.TryParse(str[1], out m)
                    && double.TryParse(str[2], out seconds))
                {
                    degree = double.Parse(str[0]);
                    minute = double.Parse(str[1]);
                    seconds = double.Parse(str[2]);

                    // Checks the range on the total. 180:00:00.000001E is just over 180 and
                    // resets, as do minutes or seconds of 60 or more.
                    if (degree + minute / 60 + seconds / 3600 > 180 || minute >= 60 || seconds >= 60)
                    {
                        seconds = minute = degree = 0.0;
                        this._text = "000:00:00.000000E";
                    }
                }
                else
                {
                    seconds = minute = degree = 0.0;
                    this._text = "000:00:00.000000E";
                }

            }
            else
            {
                seconds = minute = degree = 0.0;
                this._text = "000:00:00.000000E";
            }
            // 045:30:00.000000W gives 45.5° here, before the sign is applied.
            this._longAngle = degree + minute / 60 + seconds / 3600;//对角度转换
            this._longRad = this._longAngle / 180 * Math.PI;

            // Only a trailing W makes both values negative.
            if (this._text.Substring(this._text.Length - 1).Equals("W"))//赋予负值
            {
                this._longAngle = -this._longAngle;
                this._longRad = -this._longRad;
            }
            // Assigns only on change, so a valid edit does not rewrite the box.
            if (!this._host.Text.Equals(this._text))
            {
                this._host.Text = this._text;
            }
        }

        #endregion
    }
}
