// Stands in for the Utils helper class (and its extension methods) of the maker's Common library.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Common.Communication;
using IgnitionDiagnostics;

namespace Common
{
    public static class Utils
    {
        /// <summary>Bits of the NM capabilities word of the NM status monitor answer.</summary>
        public enum IpmiCmdSelfTestResultSBMask : ushort
        {
            PolicyBit = 0x0001,
            MonitoringBit = 0x0002,
            ChassisPowerBit = 0x0004,
        }

        /// <summary>Mode byte of the NM statistics read.</summary>
        public enum IPMICmdGetSMBDIAGNMStatsGlobal : byte
        {
            ReadGlobalNMStatistics = 0x01,
        }

        /// <summary>Parameter selector of the NM statistics read.</summary>
        public enum IPMIStatisticsParameterSelector : byte
        {
            // Host communication failure statistics.
            GlobalHostCommunication = 0x1F,
        }

        /// <summary>This assembly; it carries the command definitions (Common.Resources.*.xml).</summary>
        public static Assembly CommonAssembly
        {
            get { return typeof(Utils).Assembly; }
        }

        /// <summary>Every single firmware feature bit, once.</summary>
        public static IEnumerable<FWFeatures> AllFWFeaturesFlags
        {
            get { return GetAllEnumValues<FWFeatures>().Where(f => f != FWFeatures.None); }
        }

        /// <summary>Every Node Manager domain, once.</summary>
        public static IEnumerable<NodeManagerDomain> AllNodeManagerDomains
        {
            get { return GetAllEnumValues<NodeManagerDomain>(); }
        }

        /// <summary>The distinct values of an enum (aliases once), in ascending order.</summary>
        public static IEnumerable<T> GetAllEnumValues<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Distinct().ToList();
        }

        public static byte[] GetSubArray(byte[] data, int index, int length)
        {
            var result = new byte[length];
            Array.Copy(data, index, result, 0, length);
            return result;
        }

        /// <summary>Each byte from startIndex on, formatted with format and concatenated.</summary>
        public static string ByteArrayToString(byte[] data, int startIndex, string format)
        {
            var sb = new StringBuilder();
            for (int i = startIndex; i < data.Length; i++)
                sb.AppendFormat(format, data[i]);
            return sb.ToString();
        }

        /// <summary>Hex dump of the first size bytes, 16 per line.</summary>
        public static string HexToString(byte[] data, int size)
        {
            var sb = new StringBuilder();
            int count = Math.Min(size, data.Length);
            for (int i = 0; i < count; i++)
            {
                if (i > 0)
                    sb.Append(i % 16 == 0 ? "\n" : " ");
                sb.Append(data[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>Hex text ("0A 0B 0C" or "0A0B0C") to bytes.</summary>
        public static byte[] StringToByteArray(string text)
        {
            var bytes = new List<byte>();
            foreach (var token in text.Split(new[] { ' ', '\t', '\r', '\n', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (token.Length <= 2)
                {
                    bytes.Add(Convert.ToByte(token, 16));
                    continue;
                }
                var t = token.Length % 2 == 0 ? token : "0" + token;
                for (int i = 0; i < t.Length; i += 2)
                    bytes.Add(Convert.ToByte(t.Substring(i, 2), 16));
            }
            return bytes.ToArray();
        }

        public static List<int> IndicesOf(string text, string value)
        {
            var result = new List<int>();
            int index = text.IndexOf(value, StringComparison.Ordinal);
            while (index >= 0)
            {
                result.Add(index);
                index = text.IndexOf(value, index + value.Length, StringComparison.Ordinal);
            }
            return result;
        }

        public static bool IsPrintableChar(char c)
        {
            return c >= 0x20 && c < 0x7F;
        }

        /// <summary>Zips the contents of directory into zipFile (replacing an existing file).</summary>
        public static void DirToZip(string zipFile, string directory)
        {
            if (File.Exists(zipFile))
                File.Delete(zipFile);
            ZipFile.CreateFromDirectory(directory, zipFile);
        }

        /// <summary>Fills a structure of the same type as structure from bytes (marshalled layout).</summary>
        public static object ByteArrayToStructure(byte[] bytes, object structure)
        {
            var type = structure.GetType();
            var buffer = new byte[Math.Max(bytes.Length, Marshal.SizeOf(type))];
            Array.Copy(bytes, buffer, bytes.Length);
            var handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure(handle.AddrOfPinnedObject(), type);
            }
            finally
            {
                handle.Free();
            }
        }

        public static byte[] StructureToByteArray(object structure)
        {
            var bytes = new byte[Marshal.SizeOf(structure)];
            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(structure, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
            return bytes;
        }

        /// <summary>Current state field (bits 3:0) of the low word of FW status register 1.</summary>
        public static Fwsts1CurrentStateType GetFWState(ushort fwStatus)
        {
            return (Fwsts1CurrentStateType)(fwStatus & 0x0F);
        }

        public static string FWStateToUserFriendlyString(Fwsts1CurrentStateType state)
        {
            switch (state)
            {
                case Fwsts1CurrentStateType.ResetEntry: return "reset";
                case Fwsts1CurrentStateType.BootEntry: return "initialization";
                case Fwsts1CurrentStateType.Recovery: return "recovery";
                case Fwsts1CurrentStateType.Discovery: return "discovery";
                case Fwsts1CurrentStateType.DisabledByHW: return "disabled";
                case Fwsts1CurrentStateType.Operational: return "normal";
                default: return "unknown (" + (int)state + ")";
            }
        }

        public static PlatformType ServerSegmentToPlatformType(ServerSegment serverSegment)
        {
            return new PlatformType(serverSegment);
        }

        private static readonly Dictionary<FWFeatures, string> FeatureNames = new Dictionary<FWFeatures, string>
        {
            { FWFeatures.Basic, "Basic" },
            { FWFeatures.Diag, "Diagnostics" },
            { FWFeatures.NodeManager, "Node Manager" },
            { FWFeatures.PECI, "PECI" },
            { FWFeatures.PMBus, "PMBus" },
            { FWFeatures.BMC, "BMC" },
            { FWFeatures.IsAlive, "Is Alive" },
            { FWFeatures.IntelME, "Intel ME" },
            { FWFeatures.PTT, "PTT" },
            { FWFeatures.BTG, "Boot Guard" },
            { FWFeatures.IeBootGuard, "IE Boot Guard" },
            { FWFeatures.FDV, "FDV" },
            { FWFeatures.TXT, "TXT" },
        };

        /// <summary>Display name of one feature bit; empty when the platform does not have that feature.</summary>
        public static string GetFeatureName(this FWFeatures feature, PlatformType platform)
        {
            string name;
            if (!FeatureNames.TryGetValue(feature, out name))
                return string.Empty;
            if (platform != null && !MeConfigType.FeaturesSupportedAndExposed(platform.ServerSegment).Contains(feature))
                return string.Empty;
            return name;
        }
    }
}

namespace Common.Susram
{
    /// <summary>Bit access on register words (FW status decoding); in this namespace because the FW-status parsers import only it.</summary>
    public static class BitUtils
    {
        /// <summary>Bit n of value (0 or 1).</summary>
        public static byte GetBit(this uint value, int bit)
        {
            return (byte)((value >> bit) & 1);
        }

        /// <summary>Bits first..last (inclusive) of value, shifted down.</summary>
        public static byte GetBits(this uint value, int first, int last)
        {
            int width = last - first + 1;
            uint mask = width >= 32 ? uint.MaxValue : (1u << width) - 1;
            return (byte)((value >> first) & mask);
        }
    }
}
