using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BELBERIA
{
    /// <summary>
    /// Reads the -testsCmdLine configuration file written by CmdLineTests.generateTestsXmlFile:
    /// one MeDiag/Test element per test, its id attribute and a Params text of "enabled" or
    /// "disabled".
    /// </summary>
    public class XMLLoader
    {
        /// <summary>
        /// Fills the two parallel arrays in file order. A missing file throws FileNotFoundException.
        /// </summary>
        public void LoadTestsXmlFile(string path, ref string[] testsId, ref bool[] testsEnabled)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("Configuration file not found.", path);

            var tests = XDocument.Load(path).Root.Elements("Test").ToList();
            testsId = tests.Select(t => (string)t.Attribute("id")).ToArray();
            testsEnabled = tests.Select(t => ((string)t.Element("Params") ?? string.Empty).Trim() == "enabled").ToArray();
        }
    }
}
