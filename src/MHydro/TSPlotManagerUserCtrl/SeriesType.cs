/*
 * Lists the two drawing styles a plotted series can use.
 */
using System.Windows.Forms;

namespace LANNOLOR.MHydro.TSPlotManagerUserCtrl
{
    public enum SeriesType
    {
        FastLineType,
        LineType
    }

}
