/*
 * Contracts for a chart that holds Series objects from the Windows Forms charting library, for the
 * settings of one chart command, and for the view that edits those settings. The settings hold the
 * request Frame, the interval, CSV logging, the chosen response fields with their colours and
 * chart types, and a drawing-thread state that raises an event when it changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using Common;
using Common.Communication;

namespace BELBERIA.Charts
{
    public interface IChart
    {
        string TabName { get; }
        void AddFunc(Series series);
        /// <summary>
        /// The clear flag defaults to false.
        /// </summary>
        void RemoveFunc(Series series, bool clear = false);
        bool Contains(Series series);
        void ChartUpdate();
        Color Color { get; set; }
        SeriesCollection Series { get; }
        bool Active { get; set; }
        void RemoveAll();
    }

    public interface IChartCmdSettings
    {
        string Name { get; set; }
        Frame Request { get; set; }
        double Interval { get; set; }
        bool LogToCsv { get; set; }
        List<string> RespFields { get; }
        DrawingThreadState DrowingThreadState { get; set; }
        int Divider { get; set; }
        Dictionary<string, Color> SelectedRespFieldsAndColors { get; set; }
        Dictionary<string, SeriesChartType> SelectedRespFieldsAndType { get; set; }
        /// <summary>
        /// Raised for changes to DrowingThreadState.
        /// </summary>
        event ChartCmdSettings.ThreadStateChange DrowingThreadStateChange;
        List<Series> Series { get; set; }
    }

    public interface IChartCmdSettingsView : IDisposable
    {
        string SeriesName { get; set; }
        void StopAndRemoveCommand();
        /// <summary>
        /// Takes the current drawing-thread state, so which controls can be edited depends on that
        /// state.
        /// </summary>
        void CheckControlsEditability(DrawingThreadState state);
        /// <summary>
        /// The channel type and firmware features default to their zero values when omitted.
        /// </summary>
        void SetAccessability(bool enable, List<ServerSegment> platformType, ChannelType channelType = default(ChannelType), FWFeatures features = default(FWFeatures));
    }
}
