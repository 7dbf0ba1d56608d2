/*
 * Report identifiers as single-bit flags, and the contract a report follows.
 */
using System;
using System.Windows.Forms;
using Common;

namespace BELBERIA
{
    [Flags]
    public enum ReportsId
    {
        NONE = 0,
        ICC_SETTINGS = 0x1,
        ME_FW_HEALTH_CHECK = 0x2,
        NM_STATE_CHECK = 0x4,
        NM_STATE_CHECK_EXT = 0x8,
        ME_CRASH_DUMP = 0x10,
        SUSRAM_DIRECT = 0x20,
        SUSRAM_MEMORY = 0x40,
        SUSRAM_PARSE = 0x80,
        ME_CONF_BASIC = 0x100,
        ME_CONF_FACTORY = 0x200,
        SYS_INFO = 0x400,
        OEM_CAPTURE = 0x800,
        SMT_STATS = 0x1000,
        PECI_STATS = 0x2000,
        HECI_STATS = 0x4000,
        MCTP_STATS = 0x8000,
        GET_COVERAGE = 0x10000,
        CLEAR_COVERAGE = 0x20000,
        FPF_STATS = 0x40000,
        OEM_TOKEN = 0x80000
    }

    public interface IReport
    {
        ReportsId Id { get; }
        string Name { get; }
        string ShortName { get; }
        bool GuiMode { get; set; }
        /// <summary>
        /// Writes its output through the rich-text proxy and log box and returns the data as bytes.
        /// </summary>
        byte[] ExecuteReport(RichTextBoxProxy rb, TextBox txtLog);
    }
}
