/*
 * Holds the settings of one session scenario, such as cipher suite, tracking, authentication,
 * encryption, matching and timeout. It also keeps the logs and results of its open-session, Get
 * Device ID and Get Version steps, and turns the settings into text.
 */
using System;
namespace BELBERIA
{

    public class RmcppScenario
    {
        public Int32 CipherSuite { get; set; }
        public bool TrackResponse { get; set; }
        public bool Authenticate { get; set; }
        public bool Encrypt { get; set; }
        public bool MatchResponse { get; set; }
        public Int32 Timeout { get; set; }
        public string OpenSessionLog { get; set; }
        public bool OpenSessionResult = false;
        public string GetDeviceIdLog { get; set; }
        public bool GetDeviceIdResult = false;
        public string GetVersionLog { get; set; }
        public bool GetVersionResult = false;

        public bool Passed
        {
            // Passes only when the session opened and at least one of the two commands succeeded.
            // For example, open true, version false and device ID true gives true.
            get { return OpenSessionResult && (GetVersionResult || GetDeviceIdResult); }
        }

        /// <summary>
        /// This overload takes a flag and does not override object.ToString. The unformatted line
        /// lists MatchResponse before Authenticate, unlike the formatted block, and prints Timeout
        /// in both of its last two positions, as the formatted block does on its last two lines.
        /// </summary>
        public string ToString(bool formated = true)
        {
            String str = String.Empty;
            if (formated)
            {
                str += "\tCipher Suite: " + CipherSuite + "\n";
                str += "\tResponse Tracking: " + TrackResponse + "\n";
                str += "\tAuthenthication: " + Authenticate + "\n";
                str += "\tEncryption: " + Encrypt + "\n";
                str += "\tResponse Matching: " + MatchResponse + "\n";
                str += "\tTimeout [ms]: " + Timeout + "\n";
                str += "MDES Polling [ms]: \t\t" + Timeout + "\n";
            }
            else
            {
                
                str += String.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}", CipherSuite, 
                    Convert.ToString(TrackResponse), Convert.ToString(MatchResponse),
                    Convert.ToString(Authenticate), Convert.ToString(Encrypt),
                    Timeout, Timeout);
            }
            return str;
        }
    }

}
