using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    // SKELETON: to be written (issue 4)
    public partial class CoordSetCE : UserControl
    {
        public string ProjPath { get; set; }
        public string SysPath { get; set; }
        public string GeoPath { get; set; }
        public string DatumName { get; set; }
        public bool IsReadOnlyDatumName { get; set; }
        public QUADATIATempPar tempPar = new QUADATIATempPar();
        public QUADATIADatumPar datumPar = new QUADATIADatumPar();

        public void InitControl() { }
        public void ShowDatum() { }
        public bool EnterValue() { return true; }
    }
}
