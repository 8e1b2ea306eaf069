/*
 * Displays plane-coordinate graphics in a WinForms control with zoom and pan tools. Convertor maps
 * between screen pixels and north/east plane coordinates using a view centre, a metres-per-pixel
 * scale and the view size; MapViewer owns one instance and changes it for every view change. Each
 * change goes through BeginDraw, which renders a white off-screen bitmap, an optional labelled
 * grid and whatever PaintMapCE subscribers draw, then invalidates so that OnPaint copies the
 * bitmap to the screen. During a pan drag only the existing bitmap is drawn offset; the view is
 * re-rendered on mouse release.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace Graphic
{
    /// <summary>
    /// 地图操作工具
    /// </summary>
    public enum ToolModes
    {
        /// <summary>
        /// 无操作
        /// </summary>
        None,
        /// <summary>
        /// 单击放大
        /// </summary>
        ZoomIn,
        /// <summary>
        /// 单击缩小
        /// </summary>
        ZoomOut,
        /// <summary>
        /// 拖动平移
        /// </summary>
        Pan,
        /// <summary>
        /// 拉框放大
        /// </summary>
        ZoomInRegion
    }

    /// <summary>
    /// 屏幕坐标与平面坐标的换算类。
    /// <para>平面坐标x为北、y为东；屏幕坐标向右、向下增大。</para>
    /// </summary>
    public class Convertor
    {
        #region -----字段区-----
        internal double CenterX;    // 视图中心的北坐标
        internal double CenterY;    // 视图中心的东坐标
        internal double Scale = 1;  // 每像素的米数
        internal int Width;         // 视图宽(像素)
        internal int Height;        // 视图高(像素)
        #endregion

        /// <summary>
        /// 屏幕坐标 -> 平面坐标
        /// </summary>
        public void Screen2Grid(double sx, double sy, ref double x, ref double y)
        {
            // Screen y grows downward while north grows upward, hence the minus; e.g. with a
            // 200×100 view, centre (1000, 500) and scale 2, pixel (150, 25) maps to x = 1000 − (25
            // − 50)·2 = 1050 and y = 500 + (150 − 100)·2 = 600.
            x = CenterX - (sy - Height / 2.0) * Scale;
            y = CenterY + (sx - Width / 2.0) * Scale;
        }

        /// <summary>
        /// 平面坐标 -> 屏幕坐标
        /// </summary>
        public void Grid2Screen(double x, double y, ref int sx, ref int sy)
        {
            // Inverse of Screen2Grid, rounded to whole pixels; the same example maps (1050, 600)
            // back to (150, 25).
            sx = (int)Math.Round(Width / 2.0 + (y - CenterY) / Scale);
            sy = (int)Math.Round(Height / 2.0 - (x - CenterX) / Scale);
        }
    }

    /// <summary>
    /// Subscribers receive the bitmap's Graphics and the live convertor, which they use to place
    /// plane coordinates on screen.
    /// </summary>
    public delegate void PaintMapCEHandler(Graphics g, Convertor convertor);

    /// <summary>
    /// 平面坐标地图控件：白底双缓冲，图形由PaintMapCE事件画出；
    /// <para>可单击放大、缩小，拉框放大，拖动平移，并可画坐标格网。</para>
    /// </summary>
    public class MapViewer : UserControl
    {
        #region -----字段区-----
        public QUADATIADatumPar myDatumPar;
        public QUADATIATempPar myTempPar;
        private Convertor _convertor = new Convertor();
        private Bitmap _buffer;                 // 缓冲图
        private bool _isDragging = false;       // 正在平移或拉框
        private Point _downPoint;               // 按下鼠标处
        private Point _movePoint;               // 鼠标当前处
        private Pen _gridPen = new Pen(Color.LightGray);
        private Font _gridFont = new Font("Arial", 8, FontStyle.Regular);
        #endregion

        /// <summary>
        /// 画图事件，在缓冲图上按当前换算画图
        /// </summary>
        public event PaintMapCEHandler PaintMapCE;

        public MapViewer()
        {
            // OnPaint alone draws the control, double-buffered, so copying the bitmap does not
            // flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = Color.White;
        }

        #region -----属性定义区-----
        /// <summary>
        /// 当前鼠标工具
        /// </summary>
        public ToolModes toolMode { get; set; }

        /// <summary>
        /// 是否画坐标格网
        /// </summary>
        public bool IsDrawGrid { get; set; }
        #endregion

        /// <summary>
        /// 设置视图中心的平面坐标x(北)、y(东)与比例(每像素的米数)并重画
        /// </summary>
        public void UpdateConvertor(double x, double y, double scale)
        {
            _convertor.CenterX = x;
            _convertor.CenterY = y;
            _convertor.Scale = scale;
            BeginDraw();
        }

        /// <summary>
        /// 以屏幕点(x,y)为不动点放大一倍
        /// </summary>
        public void ZoomInAt(int x, int y)
        {
            ZoomAt(x, y, 0.5);
        }

        /// <summary>
        /// 以屏幕点(x,y)为不动点缩小一倍
        /// </summary>
        public void ZoomOutAt(int x, int y)
        {
            ZoomAt(x, y, 2);
        }

        private void ZoomAt(int sx, int sy, double factor)
        {
            double x = 0;
            double y = 0;
            _convertor.Screen2Grid(sx, sy, ref x, ref y);
            // The grid point under (sx, sy) is taken before the scale changes, and the centre is
            // then solved so that Screen2Grid returns that same point at the new scale; factor 0.5
            // halves metres per pixel, which is zooming in.
            _convertor.Scale *= factor;
            _convertor.CenterX = x + (sy - _convertor.Height / 2.0) * _convertor.Scale;
            _convertor.CenterY = y - (sx - _convertor.Width / 2.0) * _convertor.Scale;
            BeginDraw();
        }

        /// <summary>
        /// 使范围(minx~maxx北，miny~maxy东)四周留白后充满视图；单点时取100米见方
        /// </summary>
        public void AutoAdjustView(double minx, double maxx, double miny, double maxy)
        {
            double dx = maxx - minx;
            double dy = maxy - miny;
            // A single point or an empty range gets a 100 m square around it.
            if (dx <= 0 && dy <= 0)
            {
                dx = 100;
                dy = 100;
            }
            // The scale makes the larger extent fill its axis with a 20% margin; e.g. 1000 m north
            // over a 500 px height and 400 m east over a 400 px width give max(2, 1) × 1.2 = 2.4 m
            // per pixel. Max(…, 1) avoids dividing by zero before the control has a size.
            double scale = Math.Max(dx / Math.Max(Height, 1), dy / Math.Max(Width, 1)) * 1.2;
            UpdateConvertor((minx + maxx) / 2, (miny + maxy) / 2, scale);
        }

        /// <summary>
        /// 控件大小改变后重建缓冲图并重画
        /// </summary>
        public void ResizeMap(int width, int height)
        {
            if (_buffer != null)
            {
                // Disposing the bitmap makes Render build a new one; Render then takes the size
                // from the control's own Width and Height and stores those in the convertor.
                _buffer.Dispose();
                _buffer = null;
            }
            _convertor.Width = width;
            _convertor.Height = height;
            BeginDraw();
        }

        /// <summary>
        /// 重画缓冲图：白底、格网，再由PaintMapCE画图
        /// </summary>
        public void BeginDraw()
        {
            // Render fails while the control has no area, and nothing is invalidated then.
            if (Render())
            {
                this.Invalidate();
            }
        }

        private bool Render()
        {
            // The bitmap is created lazily and kept until ResizeMap drops it; the convertor's size
            // is set together with it.
            if (_buffer == null)
            {
                if (Width <= 0 || Height <= 0)
                {
                    return false;
                }
                _convertor.Width = Width;
                _convertor.Height = Height;
                _buffer = new Bitmap(Width, Height);
            }
            using (Graphics g = Graphics.FromImage(_buffer))
            {
                // Every render starts from a blank bitmap; subscribers are called last, so their
                // drawing lies above the grid.
                g.Clear(Color.White);
                if (IsDrawGrid)
                {
                    DrawGrid(g);
                }
                if (PaintMapCE != null)
                {
                    PaintMapCE(g, _convertor);
                }
            }
            return true;
        }

        /// <summary>
        /// 画坐标格网，间距取1、2、5乘10的整数次幂，约100像素；北坐标注在左边，东坐标注在上边
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            double x1 = 0;
            double y1 = 0;
            double x2 = 0;
            double y2 = 0;
            // The bottom-left pixel gives the smallest north and east values, and the top-right
            // pixel gives the largest.
            _convertor.Screen2Grid(0, _convertor.Height, ref x1, ref y1);
            _convertor.Screen2Grid(_convertor.Width, 0, ref x2, ref y2);
            double raw = 100 * _convertor.Scale;
            // Picks the largest spacing of the form 1, 2 or 5 × 10^k that does not exceed 100
            // pixels' worth of metres; e.g. scale 3.7 gives raw 370 and power 100; 500 is too
            // large, so the step is 200.
            double step = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            if (step * 5 <= raw)
            {
                step *= 5;
            }
            else if (step * 2 <= raw)
            {
                step *= 2;
            }
            // Steps below 1 get enough decimals in their labels; e.g. step 0.02 gives ceil(1.70) =
            // 2 and the format "f2".
            string format = step >= 1 ? "f0" : "f" + ((int)Math.Ceiling(-Math.Log10(step))).ToString();
            int sx = 0;
            int sy = 0;
            // Starts at the first multiple of step at or above the lowest north value; each
            // multiple is a horizontal line, because north maps to screen y.
            for (long i = (long)Math.Ceiling(x1 / step); i * step <= x2; i++)
            {
                _convertor.Grid2Screen(i * step, y1, ref sx, ref sy);
                g.DrawLine(_gridPen, 0, sy, _convertor.Width, sy);
                // 避开上边的东坐标注记
                if (sy >= 28)
                {
                    g.DrawString("N" + (i * step).ToString(format), _gridFont, Brushes.Gray, 2, sy - 14);
                }
            }
            // The same is done for east values, drawn as vertical lines labelled along the top
            // edge.
            for (long i = (long)Math.Ceiling(y1 / step); i * step <= y2; i++)
            {
                _convertor.Grid2Screen(x1, i * step, ref sx, ref sy);
                g.DrawLine(_gridPen, sx, 0, sx, _convertor.Height);
                g.DrawString("E" + (i * step).ToString(format), _gridFont, Brushes.Gray, sx + 2, 2);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A paint before any BeginDraw still renders once; a control without area draws
            // nothing.
            if (_buffer == null && !Render())
            {
                return;
            }
            // During a pan drag the cached bitmap is shifted by the drag offset instead of being
            // re-rendered, and uncovered areas show white.
            if (_isDragging && toolMode == ToolModes.Pan)
            {
                e.Graphics.Clear(Color.White);
                e.Graphics.DrawImage(_buffer, _movePoint.X - _downPoint.X, _movePoint.Y - _downPoint.Y);
                return;
            }
            e.Graphics.DrawImage(_buffer, 0, 0);
            // The dashed box is drawn over the bitmap on each invalidate during a region drag,
            // following the mouse.
            if (_isDragging && toolMode == ToolModes.ZoomInRegion)
            {
                using (Pen pen = new Pen(Color.Blue))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    e.Graphics.DrawRectangle(pen, GetDragRect());
                }
            }
        }

        private Rectangle GetDragRect()
        {
            // Normalises the drag so the rectangle has a non-negative size whichever direction the
            // mouse moved.
            return new Rectangle(Math.Min(_downPoint.X, _movePoint.X), Math.Min(_downPoint.Y, _movePoint.Y),
                Math.Abs(_movePoint.X - _downPoint.X), Math.Abs(_movePoint.Y - _downPoint.Y));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only Pan and ZoomInRegion use dragging; the click tools act on mouse-up.
            if (e.Button == MouseButtons.Left && (toolMode == ToolModes.Pan || toolMode == ToolModes.ZoomInRegion))
            {
                _isDragging = true;
                _downPoint = e.Location;
                _movePoint = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_isDragging)
            {
                _movePoint = e.Location;
                this.Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The drag flag is read before being cleared, so a left release not preceded by a
            // drag-starting press does not pan or zoom.
            bool wasDragging = _isDragging;
            _isDragging = false;
            _movePoint = e.Location;
            switch (toolMode)
            {
                case ToolModes.ZoomIn:
                    ZoomInAt(e.X, e.Y);
                    break;
                case ToolModes.ZoomOut:
                    ZoomOutAt(e.X, e.Y);
                    break;
                case ToolModes.Pan:
                    if (wasDragging)
                    {
                        // Moves the centre opposite to the drag so the map follows the cursor;
                        // e.g. dragging 10 px right at 2 m per pixel lowers the centre's east
                        // coordinate by 20 m.
                        _convertor.CenterX += (_movePoint.Y - _downPoint.Y) * _convertor.Scale;
                        _convertor.CenterY -= (_movePoint.X - _downPoint.X) * _convertor.Scale;
                        BeginDraw();
                    }
                    break;
                case ToolModes.ZoomInRegion:
                    if (wasDragging)
                    {
                        Rectangle rect = GetDragRect();
                        // 拉框太小时按单击放大
                        if (rect.Width < 4 && rect.Height < 4)
                        {
                            ZoomInAt(e.X, e.Y);
                        }
                        else
                        {
                            double x = 0;
                            double y = 0;
                            // The box centre becomes the new view centre, and the scale is
                            // multiplied by the larger of the box-to-view ratios so the whole box
                            // fits; e.g. a 100×50 box in a 400×300 view gives max(0.25, 0.167) =
                            // 0.25.
                            _convertor.Screen2Grid(rect.X + rect.Width / 2.0, rect.Y + rect.Height / 2.0, ref x, ref y);
                            UpdateConvertor(x, y, _convertor.Scale * Math.Max((double)rect.Width / _convertor.Width, (double)rect.Height / _convertor.Height));
                        }
                    }
                    break;
            }
        }
    }
}
