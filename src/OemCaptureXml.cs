/*
 * Manages the OEM capture XML file of commands. OemCaptureXmlPath holds the current file and
 * mirrors it into application settings. AddCommandToOemCaptureXml turns a request frame into a
 * Command element, appends it to the document from LoadXml and saves the whole document back to
 * that path, so the path must be set first. SaveDefaultOemCaptureXmlFile writes the embedded
 * default file to disk. LoadAndParseOemCaptureXmlFile reads Command elements back as CmdTxt
 * records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.HECI;
using Common.Communication.IPMI;
using static Common.Communication.Frame;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.Reflection;

namespace BELBERIA
{
    public static class OemCaptureXml
    {
        static string _oemCaptureXmlPath;

        private const string SMBUS = "SMBus";
        private const string IPMI = "IPMI";
        private const string HECI = "HECI";

        private const string INTERFACE = "Interface";
        private const string GROUP = "Group";
        private const string NAME = "Name";
        private const string ARGUMENTS = "Arguments";
        private const string INFO = "Info";
        private const string COMMAND = "Command";
        private const string DEFAULT_XML_RESOURCE = "BELBERIA.Resources.oemdefcmds.xml";

        public static string OemCaptureXmlPath
        {
            get
            {
                return _oemCaptureXmlPath;
            }
            set
            {
                // The setting holds an empty string when the path equals the default next to the
                // executable, and the path itself otherwise. Only the in-memory setting is
                // assigned here.
                _oemCaptureXmlPath = value;
                Properties.Settings settings = Properties.Settings.Default;
                settings.OemCaptureConfigFile = _oemCaptureXmlPath == GetDefaultXmlPath() ?
                    string.Empty : _oemCaptureXmlPath;
            }
        }

        public static string GetDefaultXmlPath()
        {
            // The default is OEM_CAPTURE.xml in the executable's own folder, so it moves with the
            // application.
            return Path.GetDirectoryName(Application.ExecutablePath) + "\\OEM_CAPTURE.xml"; ;
        }

        public static void RestoreDefaultXmlPath()
        {
            OemCaptureXmlPath = GetDefaultXmlPath();
        }

        public static void AddCommandToOemCaptureXml(Frame command, string group)
        {
            XDocument doc = LoadXml();

            var xAttruibutes = CreateDefaultElement();

            // DiagnosticRequest is tested first. A frame of none of the three kinds keeps an empty
            // Interface attribute.
            if (command is DiagnosticRequest)
            {
                xAttruibutes.Attribute(INTERFACE).SetValue(SMBUS);
            }
            else if (command is IpmiRequest)
            {
                xAttruibutes.Attribute(INTERFACE).SetValue(IPMI);
            }
            else if (command is HeciRequest)
            {
                xAttruibutes.Attribute(INTERFACE).SetValue(HECI);
            }

            xAttruibutes.Attribute(NAME).SetValue(command.Name);
            // The frame name is written to both Name and Info.
            xAttruibutes.Attribute(INFO).SetValue(command.Name);

            StringBuilder strBuilder = new StringBuilder();
            IEnumerable<byte> data;
            // Arguments is the hex of every non-constant field in order. ValueField bytes are
            // written reversed and other fields as stored. For example, a ValueField with data
            // 0x57, 0x01 followed by a field with 0x0A gives "0x01570A".
            foreach (var field in command.SingleFieldsRecursively)
            {
                if (field is ValueField)
                {
                    if ((field as ValueField).ConstField)
                    {
                        continue;
                    }
                    else
                    {
                        data = field.Data.Reverse();
                    }
                }
                else
                {
                    data = field.Data;
                }

                foreach (byte b in data)
                {
                    strBuilder.Append(b.ToString("X2"));
                }
            }
            // The "0x" prefix is added only when some byte was written, so a frame with no
            // non-constant data gets an empty Arguments attribute.
            if (strBuilder.ToString() != string.Empty)
            {
                strBuilder.Insert(0, "0x");
            }
            xAttruibutes.Attribute(ARGUMENTS).SetValue(strBuilder.ToString());
            xAttruibutes.Attribute(GROUP).SetValue(group);

            // The element goes after the existing commands, and the whole file is rewritten.
            doc.Root.Add(xAttruibutes);

            doc.Save(OemCaptureXmlPath);

        }

        /// <summary>
        /// When the file is missing, the embedded default is loaded from the resource and its
        /// root is emptied. The caller then saves to OemCaptureXmlPath, so the default file on disk
        /// is left untouched while the new file starts with no commands.
        /// </summary>
        static XDocument LoadXml()
        {
            if (!File.Exists(OemCaptureXmlPath))
            {
                XDocument defDoc;
                using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(DEFAULT_XML_RESOURCE))
                {
                    defDoc = XDocument.Load(stream);
                }
                defDoc.Root.Descendants().Remove();
                return defDoc;
            }
            else
            {
                XDocument doc = XDocument.Load(OemCaptureXmlPath);
                return doc;
            }
        }

        /// <summary>
        /// All five attributes are created empty so the Attribute lookups in
        /// AddCommandToOemCaptureXml always find them. Calling SetValue on a missing attribute
        /// would throw a NullReferenceException.
        /// </summary>
        static XElement CreateDefaultElement()
        {
            return new XElement(COMMAND,
                                new XAttribute(INTERFACE, string.Empty),
                                new XAttribute(GROUP, string.Empty),
                                new XAttribute(NAME, string.Empty),
                                new XAttribute(ARGUMENTS, string.Empty),
                                new XAttribute(INFO, string.Empty));
        }

        /// <summary>
        /// Copies the embedded resource text unchanged, using the reader's detected encoding, and
        /// replaces any existing file of that name.
        /// </summary>
        public static void SaveDefaultOemCaptureXmlFile(string fileName)
        {
            Assembly _assembly;
            _assembly = Assembly.GetExecutingAssembly();

            using (var file = new StreamReader(_assembly.GetManifestResourceStream(DEFAULT_XML_RESOURCE)))
            {
                File.WriteAllText(fileName, file.ReadToEnd(), file.CurrentEncoding);
                file.Close();
            }
        }

        /// <summary>
        /// Setting XmlResolver to null stops external resources from being resolved. Each element
        /// named Command at any depth becomes a CmdTxt: a missing Interface defaults to SMBus, a
        /// missing Arguments or Info becomes empty, and Group and Name stay null when absent. When
        /// no command is found the method returns null rather than an empty array, so callers must
        /// check for null.
        /// </summary>
        public static CmdTxt[] LoadAndParseOemCaptureXmlFile(string fileName)
        {
            var cmds = new List<CmdTxt>();
            using (var reader = new XmlTextReader(fileName))
            {
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    reader.MoveToElement();
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        CmdTxt cmdTxt;
                        switch (reader.Name)
                        {
                            case "Command":
                                cmdTxt = new CmdTxt();
                                cmdTxt.interfaceTxt = reader.GetAttribute(INTERFACE) ?? SMBUS;
                                cmdTxt.groupTxt = reader.GetAttribute(GROUP);
                                cmdTxt.nameTxt = reader.GetAttribute(NAME);
                                cmdTxt.reqArgs = reader.GetAttribute(ARGUMENTS) ?? string.Empty;
                                cmdTxt.info = reader.GetAttribute(INFO) ?? string.Empty;
                                cmds.Add(cmdTxt);
                                break;
                        }
                    }
                }
            }
            return cmds.Count > 0 ? cmds.ToArray() : null;
        }
    }
}
