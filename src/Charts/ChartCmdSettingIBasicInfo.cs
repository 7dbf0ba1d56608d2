/*
 * Serializable snapshot of a command's chart settings that keeps only plain data: the request's
 * basic info instead of the live frame, plus the chosen field colors and series types, interval,
 * divider and CSV flag.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace BELBERIA.Charts
{
    [System.Serializable]
    public class ChartCmdSettingIBasicInfo
    {
        public FrameBasicInfo RequestInfo { get; set; }

        public Dictionary<string, Color> SelectedRespFieldsAndColors { get; set; }

        public Dictionary<string, SeriesChartType> SelectedRespFieldsAndType { get; set; }

        public double Interval { get; set; }

        public int Divider { get; set; }

        public bool LogToCsv { get; set; }

        /// <summary>
        /// The dictionaries are stored by reference, so later changes the caller makes to them show
        /// up in this object.
        /// </summary>
        public ChartCmdSettingIBasicInfo(FrameBasicInfo requestInfo, Dictionary<string, Color> selectedRespFieldsAndColors, Dictionary<string, SeriesChartType> selectedRespFieldsAndType, double interval, int divider, bool logToCsv)
        {
            RequestInfo = requestInfo;
            SelectedRespFieldsAndColors = selectedRespFieldsAndColors;
            SelectedRespFieldsAndType = selectedRespFieldsAndType;
            Interval = interval;
            Divider = divider;
            LogToCsv = logToCsv;
        }
    }
}
