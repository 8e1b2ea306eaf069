/*
 * Keeps a double and its text for a free-form decimal TextBox. Number formats the value with four
 * decimals. strText accepts any signed decimal, such as "+.5" or a lone "-", keeps it as typed,
 * and parses it, falling back to 0 when it does not parse. After Regist, KeyPress limits
 * keystrokes to digits, one decimal point and a leading minus. KeyUp then runs the box text
 * through strText, so both fields follow what was typed or pasted.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;    // 加载正则表达式

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 数字格式化类
    /// </summary>
    public class NumberInput
    {
        #region -----字段区-----
        private double _number;
        private TextBox _host;	// 寄宿控件
        /// <summary>
        /// Text and number stay paired: empty or rejected text always goes with 0.
        /// </summary>
        private string _text = "0.0000";
        /// <summary>
        /// Whether the box already holds a decimal point. It is recomputed from the text at each
        /// KeyPress.
        /// </summary>
        private bool _hasPoint;
        #endregion

        #region -----属性定义区-----
        /// <summary>
        /// 数字值
        /// </summary>
        public double Number
        {
            get 
            {
                return _number;
            }
            set
            {
                _number = value;
                // "f4" is fixed-point with four decimals, so 2 becomes 2.0000; the decimal
                // separator follows the current culture.
                _text = _number.ToString("f4");
                
                if (this._host != null)
                {
                    this._host.Text = _text;
                }
            }
        }

        /// <summary>
        /// 数字文本
        /// </summary>
        public string strText
        {
            get { return _text; }
            set
            {
                if(value != null)
                {
                    value = value.Trim();
                }

                // Null or blank input clears the text and sets 0.
                if (value == null || value.Length == 0)
                {
                    _text = "";
                    _number = 0;
                }
                else
                {
                    System.Text.RegularExpressions.Regex regex1 = new Regex(@"^(?!$)[+\-]?(\d*(\.)?\d*)?$");

                    // A matching text is kept as typed. A match that is not a number on its own,
                    // such as "-" or ".", keeps the text but sets 0.
                    if (regex1.IsMatch(value))
                    {
                        _text = value;   
                        if (!double.TryParse(_text, out _number))
                        {
		                    _number = 0;
                        }
                    }
                    else
                    {
                       // Anything else, for example pasted "12a", is cleared.
                       _text = "";
                       _number = 0;
                    }
                }      

                if (this._host != null)
                {
                    this._host.Text = _text;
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
            // _host is set first so strText writes the normalized text back. Unlike the coordinate
            // helpers, no MaxLength is imposed.
            this._host = hostTextbox;
            this.strText = this._host.Text;
            this._hasPoint = false;
            this._host.KeyPress += new KeyPressEventHandler(_host_KeyPress);
            this._host.KeyUp += new KeyEventHandler(this._host_KeyUp);
        }

        /// <summary>
        /// 从宿主控件取消寄宿
        /// </summary>
        public void UnRegist()
        {
            if (this._host == null)
            {
                return;
            }
            this._host.KeyPress -= new KeyPressEventHandler(_host_KeyPress);
            this._host.KeyUp -= new KeyEventHandler(this._host_KeyUp);
            this._host = null;
        }
        #endregion

        #region -----事件处理区-----
        private void _host_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this._host.ReadOnly )
            {
                e.Handled = true; return;
            }
            // Backspace, Ctrl+V, Ctrl+X and Ctrl+C pass through; pasted text is validated only in
            // _host_KeyUp.
            if (e.KeyChar == (char)Keys.Back ||
               e.KeyChar == '\x16' ||
               e.KeyChar == '\x18' ||
               e.KeyChar == '\x3')
            {
               return;
            }
            string oldtext = _host.Text;
	        System.Text.RegularExpressions.Regex regex1 = new Regex(@"^[+\-]?\d*\.\d*$");
	        // _hasPoint is true only when the whole text is a signed number containing a point.
	        if (regex1.IsMatch(oldtext))
	        {
		        this._hasPoint = true;
	        }
	        else
	        {
		        this._hasPoint = false;
	        }
            if (!char.IsNumber(e.KeyChar)) //如果不是数字
            {
	                // A second decimal point is rejected.
	                if (e.KeyChar == '.')
	                {	
		                if (this._hasPoint)
		                {
		                    e.Handled = true; return;
		                }
		                else
		                {
			                this._hasPoint = true;
		                    return;
		                }
	                }
                    // A minus is accepted only with the caret at the start.
                    if (e.KeyChar == '-')
                    {
                        if (_host.SelectionStart > 0)
                        {
                            e.Handled = true;
                        }
                        return;
                    }
                    if (e.KeyChar == (char)Keys.Back)
                    {
                         return;
                    }

                 // Any other non-digit, including '+', is rejected. Digits are never handled here
                 // and go in as typed.
                 e.Handled = true;
            }
        }

        private void _host_KeyUp(object sender, KeyEventArgs e)
        {
            // Assigning strText normalizes the box text and writes it back, so invalid content is
            // cleared.
            strText = _host.Text;
            if (strText.Length > 0)
            {
                if (!double.TryParse(strText, out _number))
                {
                    _number = 0;
                }
            }
            else
            {
                _number = 0;
            }
        }
        #endregion
    }
}
