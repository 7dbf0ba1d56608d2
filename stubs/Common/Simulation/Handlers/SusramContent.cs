// Stands in for the real firmware's SUSRAM (suspend RAM) content: the /susram files of its MFS, encoded by the SUSRAM layout of its platform from mfs.xml values and its state.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Common.Susram;

namespace Common.Simulation
{
    public sealed partial class SimulatedFirmware
    {
        /// <summary>
        /// Adds the files of the firmware's SUSRAM layout (susram.xml beside the program, the layout of
        /// the configured server segment). Their bytes are encoded on every read, so the reset counter
        /// (recdata/cserstcnt: the count in mfs.xml plus the ME resets since start) stays current.
        /// </summary>
        private void AddSusramFiles(SimMfs mfs)
        {
            if (!File.Exists(SusramParser.DefaultXmlPath))
                return;
            var layout = new SusramLayout(SusramParser.DefaultXmlPath);
            foreach (var def in layout.Files(State.ServerSegment))
            {
                var file = def;
                var values = mfs.SusramData.Elements("File").FirstOrDefault(f => (string)f.Attribute("name") == file.Name);
                mfs.AddFile(file.Path, () => layout.Write(file.Struct, SusramValues(file, values)));
            }
        }

        private XElement SusramValues(SusramFileDefinition file, XElement values)
        {
            var v = values == null ? new XElement("File") : new XElement(values);
            if (file.Name.EndsWith("cserstcnt"))
                v.SetAttributeValue("Count", (ulong)((int?)v.Attribute("Count") ?? 0) + (ulong)State.ResetCount);
            // A syserror entry was logged by this firmware while it was operational: without a
            // FwStatus of its own it carries the firmware's status register.
            foreach (var entry in v.Descendants("ProcessSysErrorLogEntrySpsExt").Where(e => e.Attribute("FwStatus") == null))
                entry.SetAttributeValue("FwStatus", string.Format("0x{0:X8}", State.FwStatus));
            return v;
        }
    }
}
