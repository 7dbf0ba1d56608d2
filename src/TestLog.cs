/*
 * Holds shared static tables for debug commands and a small record of log timing counters.
 */
namespace BELBERIA
{
    using System;

    public static class XMLLoadedData
    {
        public static class DebugCmds
        {
            public static byte[][][] platforms;
            public static byte[][][] cmds;
            public static string[][][] cmds_txt;
            public static string[][][] response_txt;

            public static string[] groups_txt;

            /// <summary>
            /// Starts every table as a zero-length array, so code that reads them before they are
            /// filled sees no entries instead of null.
            /// </summary>
            static DebugCmds()
            {
                cmds = new byte[0][][];
                cmds_txt = new string[0][][];
                response_txt = new string[0][][];
                groups_txt = new string[0];
                platforms = new byte[0][][];
            }
        }
    }

    public class TestLog
    {
        public int timerTickNr;
        public int logNr_inTick;
        public TimeSpan dtDelta;
        public uint last_statNr;
    }
}
