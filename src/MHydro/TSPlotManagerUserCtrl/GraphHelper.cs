using System;
using Steema.TeeChart.Styles;

namespace LANNOLOR.MHydro.TSPlotManagerUserCtrl
{
    class GraphHelper
    {
        /// <summary>
        /// Adjust the scale of the axis
        /// </summary>
        /// <param name="chart">Chart object</param>
        /// <param name="left">Minumu x value for the chart window</param>
        /// <param name="width">Width of the plot</param>
        /// <param name="bottom">Minimum y value for the chart window</param>
        /// <param name="height">height of the plot</param>
        public static void AdjustAxis(Steema.TeeChart.TChart chart, double left, double width, double bottom, double height)
        {
            // Pads each axis by 2% of its span on both sides so points at the edges are not drawn
            // on the frame. Example: left 10, width 50 gives a bottom axis from 9 to 61. A zero
            // width or height gets no padding.
            chart.Axes.Bottom.Minimum = left - width * 0.02;//New minimum
            chart.Axes.Bottom.Maximum = left + width + width * 0.02;//New maximum
            chart.Axes.Left.Minimum = bottom - height * 0.02;//New minimum
            chart.Axes.Left.Maximum = bottom + height + height * 0.02;//New maximum
        }

        /// <summary>
        /// Set Y axis title
        /// </summary>
        /// <param name="tChart">The chart object</param>
        /// <param name="yAxisTitle">Y axis title</param>
        public static void SetYAxisTitle(Steema.TeeChart.TChart tChart, string yAxisTitle)
        {
            // A null or blank title falls back to a default label, so the axis is never left
            // untitled.
            if (string.IsNullOrWhiteSpace(yAxisTitle))
            {
                yAxisTitle = "Value";
            }
            tChart.Axes.Left.Title.Lines = new string[] { yAxisTitle };
        }
        /// <summary>
        /// Set X axis title
        /// </summary>
        /// <param name="tChart">The chart object</param>
        /// <param name="xAxisTitle">X axis title</param>
        public static void SetXAxisTitle(Steema.TeeChart.TChart tChart, string xAxisTitle)
        {
            if (string.IsNullOrWhiteSpace(xAxisTitle))
            {
                xAxisTitle = "Time";
            }
            tChart.Axes.Bottom.Title.Lines = new string[] { xAxisTitle };
        }

        /// <summary>
        /// Set the chart title
        /// </summary>
        /// <param name="tchart">The chart object</param>
        /// <param name="titile">The string of title</param>
        public static void SetChatTitle(Steema.TeeChart.TChart tchart, string titile)
        {
            tchart.Text = titile;//chart title
        }

        public static void SetSeriesTitle(Steema.TeeChart.Styles.Series series, string titile)
        {
            series.Title = titile;
        }
        
        /// <summary>
        /// Points whose value equals delVal are added as NaN; with the two settings below they are
        /// not painted, so missing data shows as gaps. The loop follows timeArray, so YArray must
        /// be at least as long.
        /// </summary>
        public static FastLine DrawFastLine(Steema.TeeChart.TChart tchart, double[] timeArray, double[] YArray, double delVal, string title, bool timeisDouble)
        {
            FastLine fastline = new FastLine();
            SetSeriesTitle(fastline, title);
            fastline.TreatNaNAsNull = true;
            fastline.TreatNulls = TreatNullsStyle.DoNotPaint;
            for (int i = 0; i < timeArray.Length; i++)
            {
                // When timeisDouble is false, times are OLE Automation dates, e.g. 1.5 is noon on
                // 31 Dec 1899.
                if (timeisDouble)
                {
                    // Exact match with no tolerance; Equals on doubles also counts NaN as equal to
                    // NaN, so a NaN delVal matches NaN values.
                    if (!Equals(YArray[i], delVal))
                        fastline.Add(timeArray[i], YArray[i]);
                    else
                        fastline.Add(timeArray[i], double.NaN);
                }
                else if (!Equals(YArray[i],delVal))
                    fastline.Add(DateTime.FromOADate(timeArray[i]), YArray[i]);
                else
                    fastline.Add(DateTime.FromOADate(timeArray[i]), double.NaN);
            }
            tchart.Series.Add(fastline);
            tchart.Refresh();
            return fastline;
        }

        /// <summary>
        /// Same gap handling as DrawFastLine, drawn as a Line series.
        /// </summary>
        public static Line DrawLine(Steema.TeeChart.TChart tchart, double[] timeArray, double[] YArray, double delVal, string title, bool timeisDouble)
        {
            Line line = new Line();
            SetSeriesTitle(line, title);
            line.TreatNaNAsNull = true;
            line.TreatNulls = TreatNullsStyle.DoNotPaint;
            for (int i = 0; i < timeArray.Length; i++)
            {
                if (timeisDouble)
                {
                    if (!Equals(YArray[i], delVal))
                        line.Add(timeArray[i], YArray[i]);
                    else
                        line.Add(timeArray[i], double.NaN);
                }
                else if (!Equals(YArray[i], delVal))
                    line.Add(DateTime.FromOADate(timeArray[i]), YArray[i]);
                else
                    line.Add(DateTime.FromOADate(timeArray[i]), double.NaN);
            }
            tchart.Series.Add(line);
            tchart.Refresh();
            return line;
        }

        public static void DeleteLine(Steema.TeeChart.TChart tchart, BaseLine line)
        {
            line.Clear();
            line.Active = false;
            tchart.Series.Remove(line);
            tchart.Refresh();
        }
        /// <summary>
        /// Delete all the series
        /// </summary>
        /// <param name="tchart"></param>
        public static void DeleteAll(Steema.TeeChart.TChart tchart)
        {
            tchart.Series.RemoveAllSeries();
            tchart.Refresh();
        }

        /// <summary>
        /// Clear plot
        /// </summary>
        private void ClearPlot()
        {
        }
    }
}
