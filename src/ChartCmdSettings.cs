/*
 * Holds the plotting setup for one command that is charted repeatedly: the request frame, display
 * name, sampling interval, divider, CSV logging flag, the chosen response fields with their colors
 * and series types, and the series built for it. On construction it walks the XML response
 * definition of the request's concrete type to list the response fields that can be plotted. It
 * rejects requests whose type is not handled or whose response has no such fields. Every change of
 * the drawing-thread state notifies subscribers with the request frame.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.IPMI;
using Common.Communication.HECI;
using BELBERIA.Charts;

namespace BELBERIA
{
    public class ChartCmdSettings:IChartCmdSettings
    {

        #region fields

        private DrawingThreadState _drowingThreadState;

        #endregion fields

        #region events

        /// <summary>
        /// Raised on every assignment to DrowingThreadState, even when the value does not change;
        /// handlers get the request frame, not the new state, and must read the property to learn
        /// it.
        /// </summary>
        public event ThreadStateChange DrowingThreadStateChange;

        public delegate void ThreadStateChange(Frame frame);

        #endregion events

        #region properties

        public List<Series> Series { get; set; }

        public Frame Request { get; set; }

        public bool LogToCsv { get; set; }

        public int Divider { get; set; }

        public string Name { get; set; }

        public Dictionary<string, Color> SelectedRespFieldsAndColors { get; set; }

        public Dictionary<string, SeriesChartType> SelectedRespFieldsAndType { get; set; }

        public double Interval { get; set; }

        private List<string> _respFields;

        public List<string> RespFields
        { 
            get
            {
                return _respFields;
            }
        }

        public DrawingThreadState DrowingThreadState
        {
            get { return _drowingThreadState; }
            set
            {
                // The field is written before the event fires, so a handler reading
                // DrowingThreadState sees the new value.
                _drowingThreadState = value;

                if (DrowingThreadStateChange != null)
                {
                    DrowingThreadStateChange(Request);
                }
            }
        }

        #endregion properties

        #region public methods

        public ChartCmdSettings(Frame req, string name)
        {
            Series = new List<Series>();
            Request = req;
            Interval = 1;
            Name = name;
            // Throws MeDiagException for a request type without a known definition or with no
            // plottable fields, so no settings object exists for such a command.
            _respFields = GetResponseFields(req);
            // The backing field is set directly, so construction raises no state-change event.
            _drowingThreadState = DrawingThreadState.UNKNOWN;
            Divider = 1;
            SelectedRespFieldsAndColors = new Dictionary<string, Color>();
            SelectedRespFieldsAndType = new Dictionary<string, SeriesChartType>();
            LogToCsv = false;
        }

        #endregion public methods

        #region private methods

        private List<string> GetResponseFields(Frame request)
        {
            List<string> result;

            if (request is DiagnosticRequest)
            {
                var diagReq = request as DiagnosticRequest;
                result = GetAttributeFromChildren(diagReq.Definition.ResponseNode, "name");
            } 
            else if (request is IpmiRequest)
            {
                var ipmiReq = request as IpmiRequest;
                result = GetAttributeFromChildren(ipmiReq.Definition.ResponseNode, "name");
            }
            else if (request is HeciRequest)
            {
                var heciReq = request as HeciRequest;
                result = GetAttributeFromChildren(heciReq.Definition.ResponseNode, "name");
            }
            else
            {
                throw new MeDiagException("Unknown command type");
            }

            if(result.Count == 0)
            {
                throw new MeDiagException("Can not add this command. Response does not have any data fields");
            }

            return result;
        }

        /// <summary>
        /// Depth-first collection: for each child, the names found below it come first, then the
        /// child's own name attribute if the child carries a Size attribute; the node passed in is
        /// never tested itself. For &lt;r&gt;&lt;a name="x" Size="1"/&gt;&lt;g name="g"&gt;&lt;b
        /// name="y" Size="2"/&gt;&lt;/g&gt;&lt;/r&gt; the result is [x, y], since g has no Size.
        /// Distinct drops repeated names and keeps the first occurrence.
        /// </summary>
        private List<string> GetAttributeFromChildren(System.Xml.Linq.XElement node, string attr)
        {
            var lista = new List<string>();

            if (node.Elements().ToList().Count != 0)
            {
                foreach (var child in node.Elements().ToList())
                {
                    lista.AddRange(GetAttributeFromChildren(child, attr));

                    if (child.Attribute("Size") != null)
                    {
                        var nameAttr = child.Attribute("name");

                        if (nameAttr != null)
                        {
                            lista.Add(nameAttr.Value);
                        }                        
                    }
                }
            }

            return lista.Distinct().ToList();
        }

        #endregion private methods
    }
}
