/*
 * A TextBox whose input format is chosen by InputType. It owns one helper of each kind, and when
 * InputType changes it detaches all of them and attaches only the one for the new type, which then
 * handles the box's key events and rewrites its text. The data, Text, Sign, Max and Min properties
 * dispatch to that helper by InputType, so their meaning depends on the current type. In Text
 * mode, Text goes straight to the base TextBox and data parses the text as a plain number. The
 * helpers hold their host as a TextBox and so write the base TextBox.Text; the shadowing Text
 * setter here runs only through a QUADATIATextBox reference.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;    // 加载正则表达式

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// Text is the first member, and so the default value of _inputType. A new box therefore has no
    /// helper attached until InputType is set to another value.
    /// </summary>
    public enum InputType : byte
    {
        /// <summary>
        /// 无格式化输入
        /// </summary>
        Text,
        /// <summary>
        /// 角度输入
        /// </summary>
        Angle,
        /// <summary>
        /// Degrees-minutes-seconds latitude with an N/S mark, handled by LatitudeInput.
        /// </summary>
        Latitude,
        /// <summary>
        /// Degrees-minutes-seconds longitude with an E/W mark, handled by LongitudeInput.
        /// </summary>
        Longitude,
        Numeric,            //数字输入
        Int                 //整数输入
    }

    public class QUADATIATextBox : System.Windows.Forms.TextBox
    {

        private IContainer components;
        //创建角度输入对象
        private AngleInput _angleInput =new AngleInput();	
        //创建纬度输入对象
        private LatitudeInput _latitudeInput=new LatitudeInput();	
        //创建经度输入对象
        private LongitudeInput _longitudeInput=new LongitudeInput();
        //创建数字输入对象
        private NumberInput _numbericInput=new NumberInput();
        //创建整数输入对象
        private IntNumberInput _intInput=new IntNumberInput();

        /// <summary>
        /// Selects which helper is registered; every dispatching property below reads it.
        /// </summary>
        private InputType _inputType;

        private string _captionText = string.Empty;

        public QUADATIATextBox()
        {
            InitializeComponent();
        }

        #region -----属性定义区-----

        [System.ComponentModel.DefaultValue("")]
        public string CaptionText
        {
            get 
            {
                return this._captionText;
            }
            set
            {
                this._captionText = value;
            }
        }

        /// <summary>
        /// 获取或设置控件的类型
        /// </summary>
        public InputType InputType
        {
            get { return this._inputType; }
            set
            {
                // Setting the current type again does nothing, so the text is not re-normalized.
                if (this._inputType == value)
                {
                    return;
                }
                
               // Every helper is unregistered, not only the previous one. Each UnRegist returns at
               // once when not attached, so at most one helper's handlers and MaxLength remain on
               // the box.
               this._inputType = value;
               //取消寄宿到一个宿主控件中
               this._angleInput.UnRegist();
               this._latitudeInput.UnRegist();
               this._longitudeInput.UnRegist();
               this._numbericInput.UnRegist();
               this._intInput.UnRegist();

               // Regist reparses the current text in the new format, so text that doesn't fit
               // becomes that helper's default. Text mode registers nothing.
               switch(this._inputType)
               {
                   case InputType.Angle:
                       _angleInput.Regist(this);
                       break;
                   case InputType.Latitude:
                       _latitudeInput.Regist(this);
                       break;
                   case InputType.Longitude:
                       _longitudeInput.Regist(this);
                       break;
                   case InputType.Numeric:
                       _numbericInput.Regist(this);
                       break;
                   case InputType.Int:
                       _intInput.Regist(this);
                       break;
               }
            }    
        }

        //角度值，纬度值，经度值，数字值，整数值
        public double data
        {
            get
            {
                // Angle, latitude and longitude return radians, not degrees; Numeric and Int
                // return the helper's number.
                switch (_inputType)
                {
                    case InputType.Angle:
                        return _angleInput.Radian;
                    case InputType.Latitude:
                        return _latitudeInput.latRadian;
                    case InputType.Longitude:
                        return _longitudeInput.longRadian;
                    case InputType.Numeric:
                        return _numbericInput.Number;
                    case InputType.Int:
                        return _intInput.Number;
                    default:

                        // In Text mode the text is used only when it is a plain signed decimal
                        // with at least one digit: "-.5" gives -0.5, and "abc" gives 0.
                        System.Text.RegularExpressions.Regex regex1 = new Regex(@"^(?=[+\-]?\.?\d)[+\-]?\d*(\.\d*)?$");
                        if (regex1.Match(this.Text).Success)
                        {
                            return Double.Parse(this.Text);
                        }
                        return 0;
                }
            }
            set
            {
                // Values go in as radians for the angle types. Int truncates toward zero, so 3.9
                // stores 3, and Text mode stores nothing.
                switch (_inputType)
                {
                    case InputType.Angle:
                        _angleInput.Radian = value;
                        break;
                    case InputType.Latitude:
                        _latitudeInput.latRadian = value;
                        break;
                    case InputType.Longitude:
                        _longitudeInput.longRadian = value;
                        break;
                    case InputType.Numeric:
                        _numbericInput.Number = value;
                        break;
                    case InputType.Int:
                        _intInput.Number = (int)value;
                        break;
                }
                // Requests a repaint after the helper has rewritten the text.
                this.Invalidate();
            }
        }

        //text属性
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Routes through the active helper's strText, which normalizes the value and
                // writes base.Text. The getter then returns whatever the helper last wrote.
                switch (this._inputType)
                {
                    case InputType.Angle:
                        _angleInput.strText = value;
                        break;
                    case InputType.Latitude:
                        _latitudeInput.strText = value;
                        break;
                    case InputType.Longitude:
                        _longitudeInput.strText = value;
                        break;
                    case InputType.Numeric:
                        _numbericInput.strText = value;
                        break;
                    case InputType.Int:
                        _intInput.strText = value;
                        break;
                    default:
                       base.Text = value;
                       break;    
                }
            }
        }

        //符号属性
        public bool Sign
        {
            get
            {
                // Only Int keeps a sign setting; every other type reports true and ignores
                // assignments.
                switch (_inputType)
                {
                    case InputType.Text:
                        return true;
                    case InputType.Angle:
                        return true;
                    case InputType.Latitude:
                        return true;
                    case InputType.Longitude:
                        return true;
                    case InputType.Numeric:
                        return true;
                    case InputType.Int:
                        return _intInput.sign;
                }
                return true;
            }
            set
            {
                switch (_inputType)
                {
                    case InputType.Text:
                        break;
                    case InputType.Angle:
                        break;
                    case InputType.Latitude:
                        break;
                    case InputType.Longitude:
                        break;
                    case InputType.Numeric:
                        break;
                    case InputType.Int:
                        _intInput.sign = value;
                        break;
                }
            }

        }

        //设置和获取最大值
        public double Max
        {
            get
            {
                // Only Int has a stored limit. The other formats report double.MaxValue (0 in Text
                // mode), and their setters do nothing.
                switch (_inputType)
                {
                    case InputType.Text:
                        return 0;
                    case InputType.Angle:
                        return double.MaxValue;
                    case InputType.Latitude:
                        return double.MaxValue;
                    case InputType.Longitude:
                        return double.MaxValue;
                    case InputType.Numeric:
                        return double.MaxValue;
                    case InputType.Int:
                        return _intInput.maxvalue;
                }
                return 0;
            }
            set
            {
                switch (_inputType)
                {
                    case InputType.Text:
                        break;
                    case InputType.Angle:
                        break;
                    case InputType.Latitude:
                        break;
                    case InputType.Longitude:
                        break;
                    case InputType.Numeric:
                        break;
                    case InputType.Int:
                        // The cast truncates, so 99.9 stores 99.
                        _intInput.maxvalue = (int)value;
                        break;
                }
            } 
        }
        //设置和获取最小值
        public double Min
        {
            get
            {
                // Mirrors Max: only Int stores a minimum, and the other formats report
                // double.MinValue, or 0 in Text mode.
                switch (_inputType)
                {
                    case InputType.Text:
                        return 0;
                    case InputType.Angle:
                        return double.MinValue;
                    case InputType.Latitude:
                        return double.MinValue;
                    case InputType.Longitude:
                        return double.MinValue;
                    case InputType.Numeric:
                        return double.MinValue;
                    case InputType.Int:
                        return _intInput.minvalue;
                }
                return 0;
            }
            set
            {
                switch (_inputType)
                {
                    case InputType.Text:
                        break;
                    case InputType.Angle:
                        break;
                    case InputType.Latitude:
                        break;
                    case InputType.Longitude:
                        break;
                    case InputType.Numeric:
                        break;
                    case InputType.Int:
                        _intInput.minvalue = (int)value;
                        break;
                }
            }
        
        }

        #endregion

        #region -----事件处理区-----
        //获取拥有后，可以实现对内部内容的全部选择
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // After this, a typed key replaces the whole text in Numeric and Text modes. The
            // latitude and longitude helpers collapse the selection in KeyPress and overwrite one
            // character instead.
            this.SelectAll();
        }

        //松开后再更新一次文本，让里面的 selectionStart 定位生效
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // Reassigns through the shadowing setter, so the active helper reparses and rewrites
            // the text before the base mouse handling runs.
            this.Text = this.Text;
            base.OnMouseUp(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
