/*
 * Keeps a latitude in three matching forms (signed degrees, signed radians and a fixed-width
 * DD:MM:SS.ssssss text ending in N or S) and copies the text into a TextBox once Regist attaches
 * one. Setting latRadian, latAngle or strText recomputes the other two forms, with south negative.
 * strText also takes loose input such as "-45" or "12:30N" and normalizes it. While a box is
 * registered, the key handlers make it an overwrite-only editor. KeyPress replaces the digit at
 * the caret and turns Backspace into writing a zero. KeyUp then reparses the whole text and resets
 * it to 00:00:00.000000N when it cannot be parsed or goes past 90°.
 */
using System;
using System.Collections.Generic;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 纬度输入类，用于对点对象地理坐标中的纬度及弧度进行输入控制。
    /// <para>输入属性栏内容为：</para>
    /// <para> +(或者-)89   :    59  :   59.9999  N(或者S)</para>
    /// </summary>
    public class LatitudeInput
    {
        /// <summary>
        /// Display text. The setters always build it as 2+1+2+1+9+1 = 16 characters, the MaxLength
        /// that Regist sets, so the key handlers can count on separators at positions 2, 5 and 8
        /// and the mark at 15.
        /// </summary>
        private string _text="00:00:00.000000N";
        /// <summary>
        /// Signed, with south negative. Every setter and KeyUp update this and _latAng together, so
        /// _latRad is always _latAng·π/180.
        /// </summary>
        private double _latRad;
        private double _latAng;
        /// <summary>
        /// Null until Regist runs. While it is null, the setters update only the fields.
        /// </summary>
        private System.Windows.Forms.TextBox _host;

        /// <summary>
        /// 弧度值属性；读取时返回当前纬度弧度值，设置时会同时设置纬度弧度值和角度值，还会更改文本框里的值。
        /// </summary>
        public double latRadian
        {
            get
            {
                return _latRad;
            }
            set
            {
                // Folds the value into [-π/2, π/2] in whole steps of π. For example, 0.75π becomes
                // -0.25π, which then shows as 45:00:00.000000S because the sign test below uses
                // the folded value.
                while (value > 0.5 * Math.PI)
                    value -= Math.PI;
                while (value < -0.5 * Math.PI)
                    value += Math.PI;
                _latRad = value;
                _latAng = _latRad * 180.0 / Math.PI;

                // Formatting works on the magnitude only; the N/S mark carries the sign.
                double tempAng;
                if (_latAng < 0)
                    tempAng = -_latAng;
                else
                    tempAng = _latAng;
                // Tiny bias before truncation. Without it, a degree value that lands just under a
                // whole minute in binary, as the radian-to-degree product can, would print as the
                // previous minute with 59.999999 seconds.
                tempAng += 0.0000000001;

                // Degrees and minutes are truncated and seconds keep the remainder. For 12.5°,
                // tempAng is 12.5000000001, deg is 12, min is 30 and sec is about 0.00000036,
                // which prints as 12:30:00.000000.
                int deg = (int)tempAng;
                int min = (int)((tempAng - deg) * 60);
                double sec = ((tempAng - deg) - (min / 60.0)) * 3600.0;
                if (value < 0)
                {
                    _text = deg.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00.000000") +"S" ;
                }
                else
                {
                    _text = deg.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00.000000") + "N";
                }

                // _host is typed as TextBox, so this assigns the base TextBox.Text. For a
                // QUADATIATextBox it does not pass through that class's shadowing Text setter and
                // does not call back into strText.
                if (_host != null)
                    _host.Text = _text;

            }
        }

        /// <summary>
        /// 纬度属性；读取时返回当前角纬角度值，设置时会同时设置纬度弧度和角度两个数值，还会更改文本框里的值。
        /// </summary>
        public double latAngle
        {
            get
            {
                return _latAng;
            }
            set
            {
                // Out-of-range degrees are rejected with an exception rather than folded as in
                // latRadian; ±90 itself is accepted.
                if (value > 90 || value < -90)
                {
                    throw new Exception("Value range exceeds the limit");
                }
                _latAng = value;
                _latRad = (value * Math.PI / 180.0);
                double tempAng;
                if (value < 0)
                    tempAng = -value;
                else
                    tempAng = value;
                // Same bias and split as latRadian. For -12.5 this yields 12:30:00.000000S.
                tempAng += 0.0000000001;
                int deg = (int)tempAng;
                int min = (int)((tempAng - deg) * 60);
                double sec = ((tempAng - deg) - (min / 60.0)) * 3600.0;
                if (value < 0)
                {
                    _text = deg.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00.000000") +"S" ;
                }
                else
                {
                    _text = deg.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00.000000") + "N";
                }                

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
                // Trimming and upper-casing happen before the length check. Surrounding spaces
                // therefore don't count against MaxLength, and a trailing n or s becomes N or S.
                if (value != null)
                    value = value.Trim().ToUpper();

                // Null, empty or all-blank input resets all three forms to zero north.
                if (value == null || value.Length == 0)
                {
                    _text = "00:00:00.000000N";
                    _latAng = 0.0;
                    _latRad = 0.0;
                }
                else
                {
                    // Applies only while registered. Input at least MaxLength (16) long is cut to
                    // 15 characters plus a mark, so "+12:30:00.000000N" (17 characters) loses the
                    // sign and becomes "12:30:00.000000N".
                    if (_host != null && value.Length >= _host.MaxLength)
                    {
                        if (value.Substring(value.Length - 1).Equals("N") || value.Substring(value.Length - 1).Equals("S") ||
                            value.Substring(value.Length - 1).Equals("n") || value.Substring(value.Length - 1).Equals("s"))
                        {
                            // When a mark is present, a leading sign or space is only dropped; the
                            // mark, not the sign, decides the hemisphere.
                            if (value.Substring(0, 1).Equals("+") || value.Substring(0, 1).Equals("-") || value.Substring(0, 1).Equals(" "))
                                value = value.Substring(1, _host.MaxLength - 1) + value.Substring(value.Length - 1);
                            else
                                value = value.Substring(0, _host.MaxLength - 1) + value.Substring(value.Length - 1);
                        }
                        else
                        {
                            // When there is no mark, the sign picks one: '-' gives S, and '+', a
                            // space or nothing gives N.
                            if (value.Substring(0, 1).Equals("+") || value.Substring(0, 1).Equals(" "))
                                value = value.Substring(1, _host.MaxLength - 1) + "N";
                            else if (value.Substring(0, 1).Equals("-"))
                                value = value.Substring(1, _host.MaxLength - 1) + "S";
                            else
                                value = value.Substring(0, _host.MaxLength - 1) + "N";
                        }
                    }
                    else
                    {
                        if (value.Substring(value.Length - 1).Equals("N") || value.Substring(value.Length - 1).Equals("S") ||
                            value.Substring(value.Length - 1).Equals("n") || value.Substring(value.Length - 1).Equals("s"))
                        {
                            if (value.Substring(0, 1).Equals("+") || value.Substring(0, 1).Equals("-") || value.Substring(0, 1).Equals(" "))
                                value = value.Substring(1);
                        }
                        else
                        {
                            // Shorter input follows the same sign and mark rules without
                            // truncation, so "-45" becomes "45S".
                            if (value.Substring(0, 1).Equals("+") || value.Substring(0, 1).Equals(" "))
                                value = value.Substring(1) + "N";
                            else if (value.Substring(0, 1).Equals("-"))
                                value = value.Substring(1) + "S";
                            else
                                value = value + "N";
                        }
                    }

                    // Must match the whole value including its mark. It accepts whole degrees up
                    // to 89 with optional :minutes and :seconds of up to six decimals, or 90
                    // followed by nothing or by zero minutes and seconds. Anything else falls to
                    // the zero default below.
                    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^(?:(?<d>\d|0?[0-8]\d)((:(?<min>\d|[0-5]\d)(:(?<sec>((?:\d|[0-5]\d)(?:\.\d{0,6})?|(60(?:\.0*)?))))?)?|(:(60(:(?<sec>00?(?:.0{0,6})?))?)?)?)|(?<d>90)(:(?<min>00?)(:(?<sec>00?(?:.0{0,6})?))?)?)(?<mark>[NEWS])?$");
                    // newText is the numeric part with the mark and any outer colons removed. It
                    // is used only when the match succeeds.
                    string newText = value.Substring(0, value.Length - 1);
                    newText = newText.Trim(':');
                    if (reg.IsMatch(value))
                    {
                        string[] temp = newText.Split(':');
                        double deg, min, sec;
                        // Missing minutes or seconds count as zero, so "12:30N" gives deg 12, min
                        // 30 and sec 0.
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

                        // Rebuilds the canonical 16-character text, keeping the input's mark.
                        // "12:30N" gives 12:30:00.000000N, 12.5° and about 0.21817 rad.
                        _text = deg.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00.000000") + value.Substring(value.Length - 1);
                        _latAng = deg + min / 60.0 + sec / 3600.0;
                        _latRad = _latAng / 180.0 * Math.PI;
                        // The hemisphere sign is applied last, to both fields together, so 12:30S
                        // ends at -12.5° and about -0.21817 rad.
                        if (value.Substring(value.Length - 1).Equals("S"))
                        {
                            _latAng = -_latAng;
                            _latRad = -_latRad;
                        }
                    }
                    else
                    {
                        _text = "00:00:00.000000N";
                        _latAng = 0.0;
                        _latRad = 0.0;
                    }
                }

                // Writes back the normalized or default text, so invalid input visibly turns into
                // zero.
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
            // _host and MaxLength are set before strText runs. The box's current text is therefore
            // truncated against 16, and the normalized result is written back into the box.
            _host = hostTextbox;
            _host.MaxLength = 16;
            strText = _host.Text;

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
            // Returns at once when nothing is attached, which lets QUADATIATextBox unregister
            // every helper without checking first.
            if (_host == null)
                return;

            // Removing with new delegate instances works because delegates for the same method on
            // the same object compare equal.
            _host.KeyDown -= new System.Windows.Forms.KeyEventHandler(_host_KeyDown);
            _host.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(_host_KeyPress);
            _host.KeyUp -= new System.Windows.Forms.KeyEventHandler(_host_KeyUp);
            // Restores the standard TextBox default length limit.
            _host.MaxLength = 32767;
            _host = null;
        }

        private void _host_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Delete is marked handled because Backspace is the only removal that KeyPress
            // rewrites to keep the 16-character template.
            if (e.KeyData == System.Windows.Forms.Keys.Delete)
                e.Handled = true;
        }

        private void _host_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // A read-only box swallows every character.
            if (_host.ReadOnly)
            {
                e.Handled = true;
                return;
            }

            // 允许粘贴文本 “Ctrl+V”
            if (e.KeyChar == '\x16' || e.KeyChar == '\x3')
                return;

            // Collapsing any selection keeps each typed digit a one-character overwrite rather
            // than a replacement of the selected range.
            if (_host.SelectionLength > 0)
                _host.SelectionLength = 0;

            string text = _host.Text;
            int iPosition = _host.SelectionStart;
            if (e.KeyChar != (char)System.Windows.Forms.Keys.Back)
            {
                if (char.IsNumber(e.KeyChar))
                {
                    // Digits are placed only before the mark. A caret on a colon or on the decimal
                    // point (positions 2, 5 or 8) moves one step right, so the digit lands in the
                    // next numeric slot.
                    if (iPosition < text.Length - 1)
                    {
                        if (iPosition == 2 || iPosition == 5 || iPosition == 8)
                            iPosition++;
                        // checkText is the text with this digit replacing the character at
                        // iPosition. It is used only to test validity before anything changes.
                        string checkText = text.Substring(0, iPosition) + e.KeyChar.ToString() + text.Substring(iPosition + 1);
                        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^(?:(?<d>\d|0?[0-8]\d)((:(?<min>\d|[0-5]\d)(:(?<sec>((?:\d|[0-5]\d)(?:\.\d{0,6})?|(60(?:\.0*)?))))?)?|(:(60(:(?<sec>00?(?:.0{0,6})?))?)?)?)|(?<d>90)(:(?<min>00?)(:(?<sec>00?(?:.0{0,6})?))?)?)(?<mark>[NEWS])?$");
                        if (reg.IsMatch(checkText))
                        {
                            // Overwrite happens in two halves. This removes the old character and
                            // leaves the key unhandled, so the TextBox then inserts the typed
                            // digit at the caret. Typing 3 at position 1 of 12:00:00.000000N
                            // yields 13:00:00.000000N.
                            text = text.Remove(iPosition, 1);
                            _host.Text = text;
                            _host.SelectionStart = iPosition;
                        }
                        else
                        {
                            // A rejected 16-character text that starts with 9 is clamped instead
                            // of dropped. Typing 9 at position 0 of 45:30:00.000000N gives 95:30…,
                            // which becomes 90:00:00.000000N with the mark set to N. Any other
                            // rejected digit is simply swallowed.
                            System.Text.RegularExpressions.Regex endReg = new System.Text.RegularExpressions.Regex("^9.{15}$");
                            if (endReg.IsMatch(checkText))
                            {
                                _host.Text = "90:00:00.000000N";
                                _host.SelectionStart = 1;
                            }
                            e.Handled = true;
                        }
                    }
                }
                else
                {
                    // Letters are taken only at the mark position 15, where N or S in either case
                    // replaces the mark in upper case. Other characters fall through to the
                    // TextBox, and _host_KeyUp resets any text they make unparsable.
                    if (iPosition == _host.MaxLength - 1)
                    {
                        if (e.KeyChar.ToString().Equals("N") || e.KeyChar.ToString().Equals("S")
                            || e.KeyChar.ToString().Equals("n") || e.KeyChar.ToString().Equals("s"))
                        {
                            _host.Text = text.Substring(0, iPosition) + e.KeyChar.ToString().ToUpper();
                            _host.SelectionStart = iPosition + 1;
                            e.Handled = true;
                        }
                    }
                }
            }
            else
            {
                // With the caret after the mark, Backspace only moves the caret in front of the
                // mark, so the mark is never erased.
                if (iPosition == _host.MaxLength)
                {
                    _host.SelectionStart = _host.MaxLength - 1;
                    e.Handled = true;
                    return;
                }


                // Backspace becomes "zero the digit to the left": a 0 is inserted at the caret and
                // the TextBox's own Backspace then deletes the digit before it. A caret just after
                // a separator (3, 6 or 9) first moves before that separator. For 12:34:56.000000N
                // with the caret at 3, the result is 10:34:56.000000N.
                if (iPosition > 0)
                {
                    if (iPosition == 3)
                        iPosition = 2;
                    else if (iPosition == 6)
                        iPosition = 5;
                    else if (iPosition == 9)
                        iPosition = 8;
                    text = text.Insert(iPosition, "0");
                    _host.Text = text;
                    _host.SelectionStart = iPosition;
                }
            }
        }

        private void _host_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Reparses whatever the box holds after every key release, including pasted text, so
            // the fields follow the text or the text falls back to zero north.
            _text = _host.Text;

            double deg;
            double min;
            double sec;

            // Empty or one-character text is replaced by the default first, because Substring(0,
            // Length - 1) below would throw on empty text.
            if (_text.Trim().Length < 2)
            {
                deg = min = sec = 0;
                _text = "00:00:00.000000N";
            }
                
            string[] parts = _text.Substring(0, _text.Length - 1).Split(':');
            if (parts.Length == 3)
            {
                int tmp = 0;
                // Degrees and minutes must parse as integers and seconds as a double; any failure
                // resets to zero.
                if (int.TryParse(parts[0], out tmp) && int.TryParse(parts[1], out tmp) && double.TryParse(parts[2], out sec))
                {
                    deg = double.Parse(parts[0]);
                    min = double.Parse(parts[1]);
                    sec = double.Parse(parts[2]);
                    // Checks the combined range. 90:00:00.000001N is just over 90 and resets, and
                    // minutes or seconds of 60 or more also reset.
                    if (deg + min / 60.0 + sec / 3600.0 > 90 || min >= 60 || sec >= 60)
                    {
                        deg = min = sec = 0;
                        _text = "00:00:00.000000N";
                    }
                }
                else
                {
                    deg = min = sec = 0;
                    _text = "00:00:00.000000N";
                }
            }
            else
            {
                deg = min = sec = 0;
                _text = "00:00:00.000000N";
            }

            _latAng = deg + min / 60.0 + sec / 3600.0;
            _latRad = _latAng / 180.0 * Math.PI;
            // Only a trailing S makes both values negative.
            if (_text.Substring(_text.Length - 1).Equals("S"))
            {
                _latAng = -_latAng;
                _latRad = -_latRad;
            }
            // Assigns only when the text changed, so a valid edit does not rewrite the box.
            if (!_host.Text.Equals(_text))
            {
                _host.Text = _text;
            }
        }
    }
}
