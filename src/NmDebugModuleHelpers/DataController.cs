using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Common;
using Common.Communication;
using Common.Communication.SMBUS;
using Common.Communication.SvenFrames;

namespace BELBERIA.NmDebugModuleHelpers
{
    public class DataController : INmDebugDataController
    {
        private MeDiag _meDiag;
        private FramesBuffer _nmDebugs;

        private NmDebugXmlService _xmlService;
        private System.Timers.Timer captureTimer;
        private bool continiousSaving;
        private ContiniousSavingOptions continiousSavingOption;

        public bool ContiniousSaving
        {
            get { return continiousSaving; }
            set
            {
                continiousSaving = value;
                PrepareContiniousSaving();
            }
        }

        public ContiniousSavingOptions ContiniousSavingOption
        {
            get { return continiousSavingOption; }
            set
            {
                continiousSavingOption = value;
                PrepareContiniousSaving();
            }
        }

        public int FramesBeetweenSaves { get; set; }

        public int MaxFramesInCsv { get; set; }

        public TimeSpan SavingPeroid { get; set; }

        /// <summary>The newest frames, for display, and the loaded styles that decode them (null when none).</summary>
        internal List<INmDebug> ShowedFrames { get { return _nmDebugs.ShowedFrames; } }
        internal NmDebugXmlService Styles { get { return _xmlService; } }

        private event EventHandler StoredFramesCountEqualsFramesToSave;

        public void CapturingStarted()
        {
            if (captureTimer != null)
            {
                captureTimer.Start();
            }
        }

        public void CapturingStopped()
        {
            if (captureTimer != null)
            {
                captureTimer.Stop();
            }
        }

        /// <summary>
        /// Clears debug frames from memory
        /// </summary>
        public void Clear()
        {
            while (_nmDebugs.Count > 0)
            {
                INmDebug tmp;
                _nmDebugs.TryDequeue(out tmp);
            }
        }

        /// <summary>
        /// Returns frames count for currently loaded csv scheme
        /// </summary>
        /// <returns></returns>
        public int GetFramesCount()
        {
            return _nmDebugs.Count;
        }

        /// <summary>
        /// Loads csv styles from xml file
        /// </summary>
        /// <param name="fileName"></param>
        public void LoadStyles(string fileName)
        {
            try
            {
                var doc = XDocument.Load(fileName);
                _xmlService = new NmDebugXmlService(doc);
            }
            catch (Exception e)
            {
                _meDiag.DefaultExceptionHandler(e, "NM Debug Console", false);
            }
        }

        /// <summary>
        /// Save csv with current frames
        /// </summary>
        public void Save()
        {
            if (_nmDebugs.Count == 0)
            {
                return;
            }

            if (_nmDebugs.Count < MaxFramesInCsv)
            {
                var frames = GetFramesFromBuffer(_nmDebugs.Count);

                var fileName = string.Format("NmDebugLog_{0:-yyyy-MM-dd-HH-mm-ss}.csv", DateTime.Now);

                fileName = Path.Combine(Application.StartupPath, fileName);

                var csv = GetCsv(frames);

                var csvString = GetCsvString(csv);

                File.WriteAllText(fileName, csvString);
            }
            else
            {
                var i = 1;
                while (_nmDebugs.Count > 0)
                {
                    var frames = GetFramesFromBuffer(MaxFramesInCsv);

                    var fileName = string.Format("NmDebugLog_{0:-yyyy-MM-dd-HH-mm-ss}_part{1}.csv", DateTime.Now, i);

                    fileName = Path.Combine(Application.StartupPath, fileName);

                    var csv = GetCsv(frames);

                    var csvString = GetCsvString(csv);

                    File.WriteAllText(fileName, csvString);

                    i++;
                }
            }
        }

        internal DataController(MeDiag mediag)
        {
            _meDiag = mediag;
            try
            {
                var path = Path.Combine(Application.StartupPath, "NmDbgStyles.xml");
                if (File.Exists(path))
                {
                    LoadStyles(path);
                }
            }
            catch (Exception e)
            {
                _meDiag.DefaultExceptionHandler(e, "NM Debug Console", false);
            }

            SavingPeroid = new TimeSpan(hours: 1, minutes: 0, seconds: 0);
            ContiniousSaving = false;
            FramesBeetweenSaves = 100000;
            MaxFramesInCsv = 100000;
            ContiniousSavingOption = ContiniousSavingOptions.TimePeroid;
            _nmDebugs = new FramesBuffer();
        }

        /// <summary>
        /// Should be triggered each time BaseFrame received
        /// </summary>
        /// <param name="e"></param>
        public void TraceFrameReceived(FrameEnqueueingEventArgs<SMBusFrame> e)
        {
            var frame = e.ReceivedFrame as INmDebug;

            if (frame != null && frame.IsProperNmDebugFrame)
            {
                _nmDebugs.Enqueue(frame);

                if (_nmDebugs.Count >= FramesBeetweenSaves)
                {
                    OnStoredFramesCountEqualsFramesToSave();
                }
            }
        }

        private void ClearContiniousSaving()
        {
            if (captureTimer != null)
            {
                captureTimer.Stop();
                captureTimer.Dispose();
            }
            captureTimer = null;

            if (StoredFramesCountEqualsFramesToSave != null)
            {
                foreach (var handler in StoredFramesCountEqualsFramesToSave.GetInvocationList())
                {
                    StoredFramesCountEqualsFramesToSave -= (EventHandler)handler;
                }
            }
        }

        private string GetColumnDescription(byte domainId, Tuple<string, int> field, ulong nmDebugMsgNumber)
        {
            var columnDescription = string.Empty;
            if (_xmlService.DomainStringDictionary.ContainsKey(domainId))
            {
                columnDescription = string.Format("{0} {1} id={2}", _xmlService.DomainStringDictionary[domainId], field.Item1, nmDebugMsgNumber);
            }
            else
            {
                columnDescription = string.Format("invalid domain({0}) {1}", domainId, field.Item1);
            }
            return columnDescription;
        }

        private List<List<string>> GetCsv(IEnumerable<INmDebug> debugFrames)
        {
            var sourceBase = new List<List<string>>();
            try
            {
                if(_xmlService == null)
                {
                    throw new MeDiagException("Xml with frames definitions is not loaded. Try to load proper xml.");
                }

                var groupedByReadingType = debugFrames.GroupBy(frame => frame.ReadingType);
                foreach (var frameGroup in groupedByReadingType)
                {
                    var readingType = frameGroup.Key;
                    
                    var groupedByNmDebugMsgNum = frameGroup.GroupBy(frame => frame.MdesNmDbgMsgNum);
                    var columns = _xmlService.XmlReadingFormats[readingType].FieldNameSizeTuple;

                    if (frameGroup.All(frame => frame.IsDomainApplicable))
                    {
                        //for each group create separate csv table
                        foreach (var nmDebugMsgFrames in groupedByNmDebugMsgNum)
                        {
                            var groupedByDomainId = nmDebugMsgFrames.GroupBy(frame => frame.DomainId);
                            var nmDebugMsgNumber = nmDebugMsgFrames.Key;
                            foreach (var domainIdGroup in groupedByDomainId)
                            {
                                var domainId = domainIdGroup.Key;
                                //add timestamp column as first
                                var headerRow = new List<string>();
                                headerRow.Add("Timestamp [ms]");

                                //add sample description row as second
                                //add Domain.Id [Unit] name
                                var sampleStrCollection =
                                    columns
                                        .Select(t => new List<string> { GetColumnDescription(domainId, t, nmDebugMsgNumber) })
                                        .ToArray();

                                //and for each column calculate next value
                                foreach (var frame in domainIdGroup)
                                {
                                    var values = _xmlService.XmlReadingFormats[readingType].GetValues(frame.CurrentValue);
                                    headerRow.Add(string.Format("{0}", frame.NmTimestamp));
                                    for (var i = 0; i < values.Count; i++)
                                    {
                                        sampleStrCollection[i].Add(string.Format("{0}", values[i]));
                                    }
                                }
                                sourceBase.Add(headerRow);
                                sourceBase.AddRange(sampleStrCollection);
                                sourceBase.Add(new List<string>());
                            }
                        }
                    }
                    else
                    {
                        foreach (var nmDebugMsgFrames in groupedByNmDebugMsgNum)
                        {
                            var nmDebugMsgNumber = nmDebugMsgFrames.Key;
                            //add timestamp column as first
                            var headerRow = new List<string> { "Timestamp [ms]" };

                            //add sample description row as second
                            //add Domain.Id [Unit] name
                            var sampleStringCollection =
                                columns
                                    .Select(field => new List<string> { string.Format("{0} id={1}", field.Item1, nmDebugMsgNumber) })
                                    .ToArray();

                            var groupedDomainIds = nmDebugMsgFrames.GroupBy(frame => frame.DomainId);
                            foreach (var domainIdGroup in groupedDomainIds)
                            {
                                //and for each column calculate next value
                                foreach (var frame in domainIdGroup)
                                {
                                    var values = _xmlService.XmlReadingFormats[readingType].GetValues(frame.CurrentValue);
                                    headerRow.Add(frame.NmTimestamp.ToString());
                                    for (var i = 0; i < values.Count; i++)
                                    {
                                        sampleStringCollection[i].Add(string.Format("{0}", values[i]));
                                    }
                                }
                            }
                            sourceBase.Add(headerRow);
                            sourceBase.AddRange(sampleStringCollection);
                            sourceBase.Add(new List<string>());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _meDiag.DefaultExceptionHandler(e, "NM Debug Console", false);
            }

            return sourceBase;
        }

        private string GetCsvString(List<List<string>> csv)
        {
            var topHeadLinesCount = csv.Count;
            var maxLineCount = csv.Max(line => line.Count());
            var bottomLines = new List<string>();
            for (var i = 0; i < maxLineCount; i++)
            {
                var line = new List<string>();
                for (var j = 0; j < topHeadLinesCount; j++)
                {
                    var word = i < csv[j].Count ? csv[j][i] : string.Empty;
                    line.Add(word);
                }
                bottomLines.Add(string.Join("\t", line));
            }
            return string.Join("\n", bottomLines);
        }

        private IEnumerable<INmDebug> GetFramesFromBuffer(int count)
        {
            while (count > 0 && _nmDebugs.Count > 0)
            {
                INmDebug frame;
                _nmDebugs.TryDequeue(out frame);
                yield return frame;
                count--;
            }
        }

        private void OnStoredFramesCountEqualsFramesToSave()
        {
            if (StoredFramesCountEqualsFramesToSave != null)
            {
                StoredFramesCountEqualsFramesToSave(this, null);
            }
        }

        private void PrepareContiniousSaving()
        {
            ClearContiniousSaving();
            if (ContiniousSaving)
            {
                switch (ContiniousSavingOption)
                {
                    case ContiniousSavingOptions.TimePeroid:
                        captureTimer = new System.Timers.Timer(SavingPeroid.TotalMilliseconds);
                        captureTimer.Elapsed += (a, b) =>
                        {
                            Save();
                        };
                        break;
                    case ContiniousSavingOptions.FramesCount:
                        this.StoredFramesCountEqualsFramesToSave += (a, b) => {
                            Save();
                        };
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException();
                }
            }
        }
    }
}
