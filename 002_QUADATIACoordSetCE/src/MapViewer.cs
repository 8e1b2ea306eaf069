using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace Graphic
{
    // SKELETON: to be written (issue 5)
    public enum ToolModes { None, ZoomIn, ZoomOut, Pan, ZoomInRegion }

    public class Convertor
    {
        public void Screen2Grid(double sx, double sy, ref double x, ref double y) { }
        public void Grid2Screen(double x, double y, ref int sx, ref int sy) { }
    }

    public delegate void PaintMapCEHandler(Graphics g, Convertor convertor);

    public class MapViewer : UserControl
    {
        public QUADATIADatumPar myDatumPar;
        public QUADATIATempPar myTempPar;
        public event PaintMapCEHandler PaintMapCE;
        public ToolModes toolMode { get; set; }
        public bool IsDrawGrid { get; set; }
        public void UpdateConvertor(double x, double y, double scale) { }
        public void ZoomInAt(int x, int y) { }
        public void ZoomOutAt(int x, int y) { }
        public void AutoAdjustView(double minx, double maxx, double miny, double maxy) { }
        public void ResizeMap(int width, int height) { }
        public void BeginDraw() { }
    }
}
