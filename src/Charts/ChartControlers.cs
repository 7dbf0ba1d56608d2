/*
 * Declares the contract between a chart controller and the view it drives. The controller finds
 * chart command settings by their request Frame, runs, stops, ends and removes them, and saves and
 * reloads them. The view hosts settings views and charts, and keeps a log. Validation against a
 * PlatformConfig and the running-state query appear on both sides.
 */
using System;
using System.Collections.Generic;

namespace BELBERIA.Charts
{
    public interface IChartsControler
    {
        /// <summary>
        /// Creates settings for a request and binds them to the given settings view; info is
        /// optional and defaults to null.
        /// </summary>
        IChartCmdSettings AddCommand(Common.Communication.Frame req, IChartCmdSettingsView view, PlatformConfig config, 
            ChartCmdSettingIBasicInfo info = null);
        void RemoveCommandFromChart(Common.Communication.Frame req, IChart chart);
        void AddCommandToChart(Common.Communication.Frame req, IChart chart);
        IChartCmdSettings GetSetting(Common.Communication.Frame request);
        void SettingsChange(Common.Communication.Frame req);
        void RunCommand(Common.Communication.Frame req);
        void StopCommand(Common.Communication.Frame req);
        void EndCommand(Common.Communication.Frame req);
        bool RemoveCommand(Common.Communication.Frame req);
        /// <summary>
        /// The delegate type for this event is declared inside the ChartsControler class.
        /// </summary>
        event ChartsControler.MessageEventHandler AppendToLog;
        void StopAll();
        void OnViewChange(IChart chart);
        void SaveSettings();
        List<ChartCmdSettingIBasicInfo> DeserializeSettings();
        /// <summary>
        /// Rebuilds a request Frame from one of the entries returned by DeserializeSettings.
        /// </summary>
        Common.Communication.Frame GetRequest(ChartCmdSettingIBasicInfo info);
        void ValidateCommands(PlatformConfig config);

        bool IsAnyChartRunning { get; }
    }

    public interface IChartsView
    {
        IChartCmdSettingsView AddCmdSettingsView(Common.Communication.Frame req);
        void AddNewCommand(Common.Communication.Frame req);
        IChart AddChart();
        void AppandToLog(String message);
        void StopCharts();
        void SaveSettings();
        void LoadSettings();
        void ValidateCommands(PlatformConfig config);
        bool IsChartRunning { get; }
    }
}
