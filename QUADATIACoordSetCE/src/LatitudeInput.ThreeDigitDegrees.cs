/*
 * Holds one latitude in three synchronised forms: radians, decimal degrees, and a fixed
 * 17-character text DDD:MM:SS.ssssss followed by N or S. It also keeps a registered TextBox
 * showing that text. Setting latRadian, latAngle or strText recomputes the other two forms and
 * writes the text to the box. After Regist the box works as an overwrite mask: KeyDown swallows
 * Delete, and KeyPress replaces the digit under the caret, or zeroes the digit before it on
 * Backspace, while skipping the separators. KeyUp then parses the box's text back into the angle
 * and falls back to zero for anything it cannot accept.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;    // 加载正则表达式

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 纬度格式化类
    /// </summary>
    public class LatitudeInput
    {
        #region -----字段区-----

        private double _latRad = 0.0;                                          // 纬度弧度
        private double _latAngle = 0.0;                                        // 十进制角度值
        private TextBox _host = null; 					                       // 寄宿控件
        /// <summary>
        /// Default text for latitude zero; its 17 characters match MaxLength and fix the positions
        /// the key handlers rely on: degrees at 0–2, separators at 3, 6 and 9, fraction of seconds
        /// up to 15, and the hemisphere letter at 16.
        /// </summary>
        private string _text = "000:00:00.000000N";

        #endregion
        
        #region -----属性定义区-----

        /// <summary>
        /// 弧度
        /// </summary>
        public double latRadian
        {
            get 
            { 
                return _latRad; 
            }
            set 
            {
                // Shifts the angle by whole multiples of π until it lies in [-π/2, π/2]; e.g. 2.0
                // becomes 2.0 − 3.1416 = −1.1416.
                if (value > 0.5 * Math.PI)
                {
                    while (value > 0.5 * Math.PI)
                    {
                        value -= Math.PI;	//纬度不能大于90度
                    }
                }
                if (value < -0.5 * Math.PI)
                {
                    while (value < -0.5 * Math.PI)
                    {
                        value += Math.PI;	//纬度不能小于 -90度
                    }
                }

                _latRad = value;
                _latAngle = (_latRad * 180 / Math.PI);


                double degree = this._latAngle;
                if (this._latAngle < 0)
                {
                    degree = -this._latAngle;  
                }
                // A tiny nudge so that a value stored just below a whole degree or minute is not
                // truncated one unit low by the int casts below.
                degree += 0.0000000001;
                int deg1 = (int)degree;
                // Degrees, minutes and seconds come from the absolute value; e.g. 45.2625° gives
                // 45, then int(15.75) = 15, then (45.2625 − 45 − 0.25) × 3600 = 45, so the text
                // becomes "045:15:45.000000N".
                int min1 = (int)((degree - deg1) * 60.0);
                double sec1 = (degree - deg1 - min1 / 60.0) * 3600.0;


                // The hemisphere letter follows the sign of the wrapped radian value; a negative
                // angle gives S.
                if (value < 0)
                {
                    this._text = deg1.ToString("000")
                        + ":" + min1.ToString("00")
                        + ":" + sec1.ToString("00.000000")
                        + "S";
                }
                else
                {
                    this._text = deg1.ToString("000")
                        + ":" + min1.ToString("00")
                        + ":" + sec1.ToString("00.000000")
                        + "N";
                }
                if (this._host != null)
                {
                    this._host.Text = this._text;
                }
            }
        }
        

        /// <summary>
        /// 纬度角度值
        /// </summary>
        public double latAngle
        {
            get
            {
                return _latAngle;
            }
            set
            {
                // Unlike latRadian, which wraps, this setter throws for anything outside ±90
                // degrees and leaves all fields unchanged.
                if (value > 90 || value < -90)
                {
                    throw new Exception("Value range exceeds the limit");
                }
                this._latAngle = value;
                this._latRad = value * Math.PI / 180;

                double degree = value;
                if (value < 0)
                {
                    degree = -value;
                }
                degree += 0.0000000001;
                int deg1 = (int)degree;
                int min1 = (int)((degree - deg1) * 60.0);
                double sec1 = (degree - deg1 - min1 / 60.0) * 3600.0;

                if (value < 0)
                {
                    this._text = deg1.ToString("000")
                                    + ":" + min1.ToString("00")
                                    + ":" + sec1.ToString("00.000000") + "S";
                }
                else
                {
                    this._text = deg1.ToString("000")
                                    + ":" + min1.ToString("00")
                                    + ":" + sec1.ToString("00.000000") + "N";
                }
                if (this._host != null)
                {
                    this._host.Text = this._text;
                }
            }
        }


        /// <summary>
        /// 纬度文本
        /// </summary>
        public string strText
        {
            get { return _text; }
            set
            {
                if (value != null)
                {
                    // Upper-casing first means lower-case hemisphere letters are accepted.
                    value = value.Trim().ToUpper();
                }
                    //如果属性集为空
                if (value == null || value.Length == 0)
                {
                    _text = "000:00:00.000000N";
                    this._latRad = 0;
                    this._latAngle = 0;
                }
                else
                {
                    // With a host attached and input at least MaxLength long, a leading '+', '-'
                    // or space is dropped, the body is cut to MaxLength − 1 characters and a
                    // hemisphere letter is appended. An existing final N or S is kept; otherwise
                    // '-' selects S and anything else selects N.
                    if (_host != null && value.Length >= _host.MaxLength)
                    {
                        if (value.Substring(value.Length - 1).Equals("N")
                            || value.Substring(value.Length - 1).Equals("S")
                            || value.Substring(value.Length - 1).Equals("n")
                            || value.Substring(value.Length - 1).Equals("s"))
                        {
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
                            value = value.Substring(1, _host.MaxLength - 1) + "N";
                        }
                        else
                       if (value.Substring(0, 1).Equals("-"))
                        {
                            value = value.Substring(1, _host.MaxLength - 1) + "S";
                        }
                        else
                        {
                            value = value.Substring(0, _host.MaxLength - 1) + "N";
                        }
                    }
                    else
                    {
                        // Shorter input is only normalised: a leading sign or space is removed
                        // and, if no hemisphere letter ends it, '-' appends S and anything else
                        // appends N; e.g. "-30:15" becomes "30:15S".
                        if (value.Substring(value.Length - 1).Equals("N")
                            || value.Substring(value.Length - 1).Equals("S")
                            || value.Substring(value.Length - 1).Equals("n")
                            || value.Substring(value.Length - 1).Equals("s"))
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
                            value = value.Substring(1) + "N";
                        }
                        else
                       if (value.Substring(0, 1).Equals("-"))
                        {
                            value = value.Substring(1) + "S";
                        }
                        else
                        {
                            value = value + "N";
                        }
                    }
                    //如果属性集不为空
                    System.Text.RegularExpressions.Regex regex_s = new Regex(@"^(?:(?<d>\d|0?[0-8]\d)((:(?<min>\d|[0-5]\d)(:(?<sec>((?:\d|[0-5]\d)(?:\.\d{0,6})?|(60(?:\.0*)?))))?)?|(:(60(:(?<sec>00?(?:.0{0,6})?))?)?)?)|(?<d>0?90)(:(?<min>00?)(:(?<sec>00?(?:.0{0,6})?))?)?)(?<mark>[NEWS])?$");      //创建检查模式
                    // The pattern below accepts short forms such as "30", "30:15" or
                    // "030:15:45.5": degrees up to 89 with minutes and seconds up to 60 and at
                    // most six second decimals, or 90 with zero minutes and seconds. An optional
                    // trailing letter may follow. ss is the text without that final letter, with
                    // stray colons trimmed so that Split yields one to three fields.
                    string ss = value.Substring(0, value.Length - 1);
                    ss = ss.Trim(':');
       
                    if (regex_s.IsMatch(value))
                    {
                        string[] str = new string[3];
                        str = ss.Split(':');
                        int num = 0;
                        double deg = 0;
                        double min = 0;
                        double sec = 0;

                        num = str.Length;

                        // Missing fields count as zero; e.g. "30:15N" splits into two fields,
                        // giving 30°15', the text "030:15:00.000000N" and the angle 30.25.
                        switch (num)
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
                        // The stored text is rebuilt in the fixed 17-character layout, so short
                        // input is expanded before it reaches the host.
                        this._text = deg.ToString("000") + ":"
                          + min.ToString("00")
                          + ":" + sec.ToString("00.000000") + value.Substring(value.Length - 1);
                        this._latAngle = deg + min / 60.0 + sec / 3600.0;
                        this._latRad = this._latAngle / 180.0 * Math.PI;
                        // S negates both the degree and the radian value.
                        if (value.Substring(value.Length - 1).Equals("S"))
                        {
                            this._latAngle = -this._latAngle;
                            this._latRad = -this._latRad;
                        }
                    }
                    else
                    {
                        // Text that fails the pattern resets everything to zero latitude instead
                        // of keeping the previous value.
                        this._text = "000:00:00.000000N";
                        this._latAngle = 0;
                        this._latRad = 0;
                    }
                }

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
            this._host = hostTextbox;
            // MaxLength must be set before the strText assignment, because that setter reads
            // _host.MaxLength to decide whether to truncate.
            this._host.MaxLength = MaxLength;         //设置总字符串长度为17
            this.strText = this._host.Text;
            this._host.KeyDown += new KeyEventHandler(this._host_KeyDown);
            this._host.KeyPress += new KeyPressEventHandler(this._host_KeyPress);
            this._host.KeyUp += new KeyEventHandler(this._host_KeyUp);
        }

        //最大长度为17
        private int MaxLength = 17;
        

        /// <summary>
        /// 从宿主控件取消寄宿
        /// </summary>
        public void UnRegist()
        {
            if (this._host == null)
            {
                return;
            }
            this._host.KeyDown -= new KeyEventHandler(this._host_KeyDown);
            this._host.KeyPress -= new KeyPressEventHandler(this._host_KeyPress);
            this._host.KeyUp -= new KeyEventHandler(this._host_KeyUp);
            // 32767 is the default MaxLength of a WinForms TextBox, so unregistering removes the
            // limit Regist set.
            this._host.MaxLength = 32767;
            this._host = null;
        }




        #endregion

        #region -----事件处理区-----
        //添加按键事件
        private void _host_KeyDown(object sender, KeyEventArgs e)
        {
             //忽略键盘右健 Delete
            if (e.KeyData == Keys.Delete)
            {
               // Suppressing Delete keeps the 17-character mask from shrinking; removal goes
               // through the Backspace branch in KeyPress, which substitutes zeros instead.
               e.Handled = true;
            }
        }
        //添加按键事件2
        private void _host_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this._host.ReadOnly)
            {
                e.Handled = true; return;
            }
            // Ctrl+V and Ctrl+C are left to the TextBox; the resulting text is validated in KeyUp.
            if (e.KeyChar == '\x16' || e.KeyChar == '\x3')
            {
               return;
            }

            // Dropping any selection makes each key act on the single character at the caret,
            // which the overwrite logic below assumes.
            if (this._host.SelectionLength > 0)
            {
                this._host.SelectionLength = 0;
            }
            string oldText = _host.Text;
            int pos = _host.SelectionStart;
            if (e.KeyChar != (char)Keys.Back)
            {
                if (char.IsNumber(e.KeyChar))      //如果输入数字
                {
                    if (pos < oldText.Length - 1)      //如果插入符光标所在位置小于文本长度减一
                    {
                        // A caret on a separator (position 3, 6 or 9) is moved onto the next
                        // digit, so typing never overwrites ':' or '.'.
                        if (pos == 3 || pos == 6 || pos == 9)
                        {
                            pos += 1;
                        }

                         // The candidate text replaces the character at pos with the typed digit
                         // and is checked against the same pattern as strText.
                         string newtext = oldText.Substring(0, pos) + e.KeyChar.ToString() + oldText.Substring(pos + 1);
                         System.Text.RegularExpressions.Regex regex_s = new Regex(@"^(?:(?<d>\d|0?[0-8]\d)((:(?<min>\d|[0-5]\d)(:(?<sec>((?:\d|[0-5]\d)(?:\.\d{0,6})?|(60(?:\.0*)?))))?)?|(:(60(:(?<sec>00?(?:.0{0,6})?))?)?)?)|(?<d>0?90)(:(?<min>00?)(:(?<sec>00?(?:.0{0,6})?))?)?)(?<mark>[NEWS])?$");      //创建检查模式
                         if (!regex_s.IsMatch(newtext))
                         {
                             // A rejected edit whose degrees start with "09" becomes exactly 90°,
                             // with the caret after "09"; e.g. typing 9 at position 1 of
                             // "045:30:00.000000N".
                             if (newtext.Substring(0, 2).Equals("09"))
                             {
                                 this._host.Text = "090:00:00.000000N";
                                 this._host.SelectionStart = 2;
                             }
                           e.Handled = true; return;
                         }
                
                         // Accepted digits are not written here. The character at pos is removed
                         // and the caret restored, and because the key is left unhandled the
                         // TextBox then inserts the typed digit at the caret, so the net effect is
                         // an overwrite of one character.
                         oldText = oldText.Remove(pos, 1);

                         this._host.Text = oldText;

                         // Assigning Text moves the caret, so it is put back afterwards.
                         this._host.SelectionStart = pos;//设置插入符光标所在位置
                    }
                }
                else
                {
                    // Letters are taken only in the last slot: N, n, S or s replaces the
                    // hemisphere letter in upper case and the key is consumed. Other non-digit
                    // keys are not handled here.
                    if (pos == MaxLength - 1)
                    {
                        if (e.KeyChar.ToString().Equals("N")
                           || e.KeyChar.ToString().Equals("S")
                           || e.KeyChar.ToString().Equals("n")
                           || e.KeyChar.ToString().Equals("s"))
                        {
                            this._host.Text = oldText.Substring(0, pos) + e.KeyChar.ToString().ToUpper();
                            this._host.SelectionStart = pos + 1;
                            e.Handled = true;
                            return;
                        }
                    }
                }
            }
            else
            {
                // Backspace at the very end would erase the hemisphere letter, so the caret is
                // only moved in front of it.
                if (pos == MaxLength)
                {
                    this._host.SelectionStart = MaxLength - 1;
                    e.Handled = true;
                    return;
                }

                // Backspace zeroes the digit before the caret without shortening the text: a '0'
                // is inserted at pos, and the TextBox's own Backspace then deletes the original
                // character at pos − 1. A caret just after a separator is first moved back onto
                // it, so with the caret at 4 in "045:…" the text becomes "040:…".
                if (pos > 0)//如果键入的是回复按键且插入符光标所在位置大于0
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

                    oldText = oldText.Insert(pos, "0");

                    this._host.Text = oldText;//显示变化后的文本
                    this._host.SelectionStart = pos;//设置插入符光标所在位置
                }
            }
        }
        //添加按键事件3
        private void _host_KeyUp(object sender, KeyEventArgs e)
        {             
            // Re-parses the box's text after every key so the cached angle follows the edits. Text
            // becomes zero latitude unless it has three colon-separated fields with whole degrees
            // and minutes, a total of at most 90°, and minutes and seconds below 60.
            this._text = this._host.Text;
            string[] str = new string[3];

            double degree;  // 度
            double minute;  // 分
            double seconds; // 秒

            if (this._text.Trim().Length < 2)
            {
                seconds = minute = degree = 0.0;
                this._text = "000:00:00.000000N";
            }
            // The last character is treated as the hemisphere letter and excluded from the fields.
            string str1 = this._text.Substring(0, this._text.Length - 1);
            str = str1.Split(':');

            //判断被‘:’分割后的字符数目是否为三
            if (str.Length == 3)
            {
                int m;
                if (int.TryParse(str[0],out m)
                    && int.TryParse(str[1],out m)
                    && double.TryParse(str[2],out seconds))
                {
                    degree = double.Parse(str[0]);
                    minute = double.Parse(str[1]);
                    seconds = double.Parse(str[2]);

                    // Checks the total angle rather than just the degrees, so "090:00:01.000000N"
                    // is rejected.
                    if (degree + minute / 60 + seconds / 3600 > 90 || minute >= 60 || seconds >= 60)
                    {
                        seconds = minute = degree = 0.0;
                        this._text = "000:00:00.000000N";
                    }
                }
                else
                {
                    seconds = minute = degree = 0.0;
                    this._text = "000:00:00.000000N";
                }
            }
            else
            {
                seconds = minute = degree = 0.0;
                this._text = "000:00:00.000000N";
            }
            this._latAngle = degree + minute / 60 + seconds / 3600;//对角度转换
            this._latRad = this._latAngle / 180 * Math.PI;

            //赋予负值
            if (this._text.Substring(this._text.Length - 1).Equals("S"))
            {
                    this._latAngle = -this._latAngle;
                    this._latRad = -this._latRad;
            }
            // The box is written only when normalisation changed the text, so a valid edit is not
            // reassigned.
            if (!this._host.Text.Equals(this._text))
            {
                this._host.Text = this._text;
            }
        }

        #endregion
    }
}
