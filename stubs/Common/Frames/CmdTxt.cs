// Stand-in for Common.CmdTxt: one OEM-capture command line (interface, group, name, arguments, result).
namespace Common
{
    /// <summary>One command of the OEM capture list and its outcome.</summary>
    public class CmdTxt
    {
        public string interfaceTxt { get; set; }
        public string groupTxt { get; set; }
        public string nameTxt { get; set; }
        public string reqArgs { get; set; }
        public string info { get; set; }
        public string respStatusTxt { get; set; }
        public string respTxt { get; set; }
    }
}
