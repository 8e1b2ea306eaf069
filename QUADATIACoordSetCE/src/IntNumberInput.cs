/*
 * Restricts a bound WinForms TextBox to signed integers within [minvalue, maxvalue] and keeps its
 * content as both a string and an int. Regist attaches KeyPress and KeyUp handlers. KeyPress
 * predicts the text a keystroke would produce and rejects it unless it is a complete in-range
 * number, or a prefix that more digits could bring into range. KeyUp resets the box to "0" if text
 * that arrived another way fails the same test. Number and strText each update both cached values
 * and push the text into the bound box.
 */
using System;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 整数输入类，用于控制文本框中只能输入正负整数。
    /// </summary>
    public class IntNumberInput
    {
        /// <summary>
        /// Holds the last accepted text; it starts as "0" to match _number's initial 0.
        /// </summary>
        private string _text="0";
        private int _number;
        private System.Windows.Forms.TextBox _host;

        /// <summary>构造函数</summary>
        public IntNumberInput()
        { }

        /// <summary>获取或设置当前控件中绑定的TextBox控件中数据。</summary>
        public int Number
        {
            get
            {
                return _number;
            }
            set
            {
                // An out-of-range value is replaced by minvalue rather than clamped to the nearer
                // limit; e.g. with minvalue 1 and maxvalue 10, setting 50 stores 1.
                if (value < minvalue || value > maxvalue)
                    _number = minvalue;
                else
                    _number = value;
                _text = _number.ToString();

                if (_host != null)
                    _host.Text = _text;
            }
        }


        /// <summary>获取或设置输入框显示的字符串</summary>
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

                // Null, blank and invalid input all fall back to the text "0", which the parse
                // below turns into 0.
                if (value == null || value.Length == 0)
                {
                    _text = "0";
                }
                else if (CheckValid(value) == true)
                {
                    _text = value;
                }
                else
                {
                    _text = "0";
                }

                try
                {
                    _number = int.Parse(_text);
                }
                catch
                {
                    // Fallback used if the stored text cannot be parsed as an int.
                    _number = minvalue;
                }

                if (_host != null)
                    _host.Text = _text;
            }
        }


        /// <summary>
        /// 为一个TextBox控件进行注册的方法。
        /// </summary>
        /// <param name="hostTextbox">输入文本框</param>
        public void Regist(System.Windows.Forms.TextBox hostTextbox)
        {
            _host = hostTextbox;
            // Routing the box's current text through strText normalises it and writes the result
            // back before the handlers are attached.
            strText = _host.Text;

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

            _host.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(_host_KeyPress);
            _host.KeyUp -= new System.Windows.Forms.KeyEventHandler(_host_KeyUp);
            _host = null;

        }

        private void _host_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (_host.ReadOnly)
                {
                    e.Handled = true;
                    return;
                }

                // Backspace and the Ctrl+V, Ctrl+X and Ctrl+C control characters pass through
                // unchecked; the resulting text is checked afterwards in KeyUp.
                if (e.KeyChar == '\b' || e.KeyChar == '\x16' || e.KeyChar == '\x18' || e.KeyChar == '\x3')
                    return;

                if ("0123456789+-".IndexOf(e.KeyChar) == -1)
                {
                    e.Handled = true;
                    return;
                }

                // Builds the text as it would be after the key: the part before the caret, then
                // the typed character, then everything after the selection, so a selected span is
                // replaced the way the TextBox itself would do it.
                string newText = string.Empty;
                if (_host.Text.Length > 0)
                    newText = _host.Text.Substring(0, _host.SelectionStart);
                newText += e.KeyChar.ToString();
                if (_host.SelectionStart + _host.SelectionLength < _host.Text.Length)
                    newText += _host.Text.Substring(_host.SelectionStart + _host.SelectionLength);

                // Accepts a complete in-range number or a partial one; e.g. with minvalue 100,
                // typing "1" gives 1, which CheckPart allows because further digits can reach 100.
                if (CheckValid(newText) == false && CheckPart(newText) == false)
                {
                    e.Handled = true;
                }
            }
            catch
            {
                // Any exception while building the candidate text resets the box to "0".
                _host.Text = "0";
            }
        }

        private void _host_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Catches text that reached the box without passing KeyPress, such as pasted content.
            if (CheckValid(_host.Text) == false && CheckPart(_host.Text) == false)
            {
                _host.Text = "0";
            }
        }

        /// <summary>检验字符串合法性</summary>
        public bool CheckValid(string s)
        {
            //正则表达式判断有效性
            if (System.Text.RegularExpressions.Regex.IsMatch(s, @"^[+\-]?\d+$") == false)
                return false;

            //判断是否在数值范围之内
            int tempNumber = minvalue;
            try
            {
                // The pattern allows digit strings longer than an int can hold; int.Parse throws
                // on overflow and the string is then rejected.
                tempNumber = int.Parse(s);
            }
            catch
            {
                return false;
            }
            if (tempNumber < minvalue || tempNumber > maxvalue)
                return false;

            return true;
        }

        /// <summary>检验输入到一半的字符串：再输入数字可以进入数值范围的也合法</summary>
        private bool CheckPart(string s)
        {
            int tempNumber;
            if (int.TryParse(s, out tempNumber) == false)
            {
                return false;
            }
            // A positive value below minvalue, or a negative value above maxvalue, can still grow
            // into range by appending digits, because each extra digit moves it further from zero;
            // e.g. minvalue 100 accepts "12" on the way to "120".
            return (tempNumber > 0 && tempNumber < minvalue) || (tempNumber < 0 && tempNumber > maxvalue);
        }

        /// <summary>允许的最大数值</summary>
        public int maxvalue = int.MaxValue;
        /// <summary>允许的最小数值</summary>
        public int minvalue = int.MinValue;
        /// <summary>是否允许输入负数</summary>
        public bool sign = true;
    }
}
