/*
 * Mutable struct of helper-application paths and integer settings, copied whenever it is assigned
 * or passed by value.
 */
namespace BELBERIA.CmdLine
{
    public struct TestInitArguments
    {
        public string XmlPath;
        public string PowerReadAppPath;
        public string CpuLoadAppPath;
        public string HighCpuLoadAppPath;
        public string MediumCpuLoadAppPath;
        public string LowCpuLoadAppPath;
        public string MemLoadAppPath;
        public string HpioLoadAppPath;
        public int BootTestTimeout;
        public int BmcAddress;
        public int ExpectedMicCards;
    }
}
