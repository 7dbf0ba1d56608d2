// Stands in for the library's RMCP+ channel: IPMI over LAN to the BMC, which bridges to the ME (the BMC is reachable here only at a loopback address).
using System.Net;

namespace Common.Communication
{
    public class Rmcpp : CommChannel
    {
        // RMCP+ session establishment steps (IPMI 2.0 section 13.14-13.23).
        public const string StepAuthCapabilities = "Get Channel Authentication Capabilities";
        public const string StepOpenSession = "Open Session Request";
        public const string StepRakp1 = "RAKP Message 1";
        public const string StepRakp3 = "RAKP Message 3";

        // RMCP+ status codes (IPMI 2.0 table 13-15).
        public const byte StatusNoError = 0x00;
        public const byte StatusInvalidAuthenticationAlgorithm = 0x04;
        public const byte StatusInvalidConfidentialityAlgorithm = 0x10;
        public const byte StatusNoCipherSuiteMatch = 0x11;

        /// <summary>Result of a session establishment attempt.</summary>
        public class OpenTestResult
        {
            public bool Passed { get; internal set; }
            /// <summary>The last step that completed.</summary>
            public string LastStep { get; internal set; }
            /// <summary>The step that failed (null when passed).</summary>
            public string FailingStep { get; internal set; }
            /// <summary>RMCP+ status code of the failing step (0 when passed).</summary>
            public byte Status { get; internal set; }
        }

        public Rmcpp(int timeout, int polling, byte meAddress, string ipAddress, string user, string password,
                     int cipher, byte channelNumber, bool authenticate, bool encrypt, bool trackResponse)
            : base(ChannelType.RMCPP)
        {
            IPAddress address;
            Timeout = timeout;
            Polling = polling;
            MeAddress = meAddress;
            IPAddress = IPAddress.TryParse(ipAddress ?? string.Empty, out address) ? address : IPAddress.Any;
            User = user;
            Password = password;
            Cipher = cipher;
            ChannelNumber = channelNumber;
            Authenticate = authenticate;
            Encrypt = encrypt;
            TrackResponse = trackResponse;
        }

        /// <summary>Same settings; shares the other channel's session (open when it is open).</summary>
        public Rmcpp(Rmcpp other)
            : this(other.Timeout, other.Polling, other.MeAddress, other.IPAddress.ToString(), other.User, other.Password,
                   other.Cipher, other.ChannelNumber, other.Authenticate, other.Encrypt, other.TrackResponse)
        {
            MatchResponse = other.MatchResponse;
            if (other.IsOpen)
            {
                SimulatedLink.Attach();
                IsOpen = true;
            }
        }

        public int Timeout { get; set; }
        public int Polling { get; set; }
        public byte MeAddress { get; private set; }
        public IPAddress IPAddress { get; private set; }
        public string User { get; private set; }
        public string Password { get; private set; }
        public int Cipher { get; private set; }
        /// <summary>BMC channel number the ME sits on.</summary>
        public byte ChannelNumber { get; set; }
        public bool Authenticate { get; set; }
        public bool Encrypt { get; set; }
        public bool TrackResponse { get; set; }
        public bool MatchResponse { get; set; }

        public void Configure(byte meAddress, IPAddress ipAddress, string user, string password, int cipher)
        {
            MeAddress = meAddress;
            IPAddress = ipAddress;
            User = user;
            Password = password;
            Cipher = cipher;
        }

        public void ChangeCipher(int cipher)
        {
            Cipher = cipher;
        }

        /// <summary>Establishes the session step by step and reports how far it got (the session stays open when it passed).</summary>
        public OpenTestResult Open_Test()
        {
            if (IsOpen) Close();
            var result = Establish();
            if (result.Passed)
            {
                SimulatedLink.Attach();
                IsOpen = true;
            }
            return result;
        }

        protected override void OnOpen()
        {
            var result = Establish();
            if (!result.Passed)
                throw new CommChannelException(string.Format("RMCP+ session to {0} not established: {1} failed with status 0x{2:X2}.",
                                                             IPAddress, result.FailingStep, result.Status), Type);
            SimulatedLink.Attach();
        }

        protected override void OnClose() { SimulatedLink.Detach(); }

        protected override byte[] Transfer(byte[] request, Frame req)
        {
            CheckReachable(StepAuthCapabilities);
            return SimulatedLink.Exchange(Type, req, request);
        }

        /// <summary>
        /// The BMC's side of session establishment: cipher suites 0-3 and 17 exist; authentication needs
        /// a suite with an authentication algorithm (not 0), encryption one with confidentiality (3, 17).
        /// </summary>
        private OpenTestResult Establish()
        {
            CheckReachable(StepAuthCapabilities);
            var result = new OpenTestResult { LastStep = StepAuthCapabilities };
            bool known = (Cipher >= 0 && Cipher <= 3) || Cipher == 17;
            if (!known)
                return Fail(result, StepOpenSession, StatusNoCipherSuiteMatch);
            if (Authenticate && Cipher == 0)
                return Fail(result, StepOpenSession, StatusInvalidAuthenticationAlgorithm);
            if (Encrypt && Cipher != 3 && Cipher != 17)
                return Fail(result, StepOpenSession, StatusInvalidConfidentialityAlgorithm);
            result.LastStep = StepRakp3;
            result.Passed = true;
            result.Status = StatusNoError;
            return result;
        }

        private static OpenTestResult Fail(OpenTestResult result, string step, byte status)
        {
            result.FailingStep = step;
            result.Status = status;
            return result;
        }

        private void CheckReachable(string step)
        {
            if (!SimulatedLink.IsReachable(IPAddress))
                throw new TimeoutException(string.Format("No response from BMC at {0} to {1} within {2} ms.", IPAddress, step, Timeout), Type);
        }
    }
}
