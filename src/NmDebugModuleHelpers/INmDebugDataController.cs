/*
 * Contract for collecting NM debug SMBus trace frames and saving them. Continuous saving is
 * triggered either after a time period or after a frame count.
 */
using System;
using Common.Communication;

namespace BELBERIA.NmDebugModuleHelpers
{
    /// <summary>
    /// Selects whether SavingPeroid or FramesBeetweenSaves drives continuous saves.
    /// </summary>
    public enum ContiniousSavingOptions
    {
        TimePeroid,
        FramesCount
    }


    public interface INmDebugDataController
    {
        bool ContiniousSaving { get; set; }
        ContiniousSavingOptions ContiniousSavingOption { get; set; }
        int FramesBeetweenSaves { get; set; }
        int MaxFramesInCsv { get; set; }
        TimeSpan SavingPeroid { get; set; }

        void CapturingStarted();

        void CapturingStopped();

        void Clear();

        int GetFramesCount();

        void LoadStyles(string fileName);

        void Save();
        /// <summary>
        /// Receives each SMBus trace frame as it is enqueued.
        /// </summary>
        void TraceFrameReceived(FrameEnqueueingEventArgs<Common.Communication.SMBUS.SMBusFrame> e);
    }
}
