/*
 * Maps operating-mode values to display text. IsMeMode decides whether a value means SPS firmware
 * running in the ME, and the answer depends on the platform segment in MeDiag. Value 0 counts only
 * on segments from SPS_51 up, excluding the test platform. Value 15 counts only from SPS_42 up to,
 * but not including, SPS_51.
 */
using Common;
using System.Collections.Generic;

namespace BELBERIA.FwStatusParsing
{
    public class OperatingModeDescriptions : Descriptions
    {      
        private readonly Dictionary<int, string> descriptions = new Dictionary<int, string>
        {
            {(int) Modes.Debug, "Debug Mode"},
            {(int) Modes.MeSps40, "SPS firmware is running in ME"},
            {(int) Modes.MeSps50, "SPS firmware is running in ME"},
        };

        private enum Modes : int
        {                       
            MeSps50 = 0,
            Debug = 2,
            MeSps40 = 15
        }

        private static bool IsSps50
        {
            get
            {
                ServerSegment currentSegment = MeDiag.Platform.PlatformType.ServerSegment;

                // Depends on the declared order of ServerSegment values; the test platform is
                // excluded even when it sorts above SPS_51.
                return (currentSegment >= ServerSegment.SERVER_SPS_51) && (currentSegment != ServerSegment.SERVER_TEST_PLATFORM);
            }
        }

        private static bool IsSps40
        {
            get
            {
                ServerSegment currentSegment = MeDiag.Platform.PlatformType.ServerSegment;

                return (currentSegment >= ServerSegment.SERVER_SPS_42) && (currentSegment < ServerSegment.SERVER_SPS_51);                
            }
        }

        /// <summary>
        /// Check is mode ME
        /// </summary>
        public static bool IsMeMode(int value)
        {
            Modes modeCase = (Modes)value;

            bool isMe = false;

            switch (modeCase)
            {
                case Modes.MeSps50:
                    isMe = IsSps50;
                    break;
                case Modes.MeSps40:
                    isMe = IsSps40;
                    break;
                // Debug (2) and any value not listed return false.
                default:
                    break;
            }

            return isMe;
        }

        public override Dictionary<int, string> DescriptionDict
        {
            get
            {
                return descriptions;
            }
        }        
    }
}
