/*
 * Keeps the path of a binary token file, reads that file into memory and cuts a byte array into
 * fixed-size pieces.
 */
namespace BELBERIA
{
    using Common;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public static class OemTokenBin
    {
        private static string _oemTokenBinPath;

        public static string OemTokenBinPath
        {
            get
            {
                return _oemTokenBinPath;
            }

            set
            {
                _oemTokenBinPath = value;
                Properties.Settings defaultSettings = Properties.Settings.Default;
                // Only the in-memory settings value changes here; nothing in this class saves it.
                defaultSettings.OemTokenBinFile = _oemTokenBinPath;
            }
        }

        public static byte[] LoadBin()
        {
            // A missing file gives an empty array rather than null or an exception.
            byte[] bytes = new byte[0];
            
            if (File.Exists(OemTokenBinPath))
            {
                bytes = File.ReadAllBytes(OemTokenBinPath);
            }

            return bytes;
        }

        public static IEnumerable<byte[]> SplitBinaryIntoParts(byte[] tokenBytes, int partLength)
        {
            int numberOfFullByteParts = tokenBytes.Length / partLength;
            // The extra pass yields the remainder: 10 bytes in parts of 4 give 4, 4 and 2 bytes,
            // while 8 bytes give 4, 4 and an empty final part.
            for (int i = 0; i < numberOfFullByteParts + 1; i++)
            {
                if (i < numberOfFullByteParts)
                {
                    yield return tokenBytes.Skip(i * partLength).Take(partLength).ToArray();
                }
                else
                {
                    yield return tokenBytes.Skip(i * partLength).ToArray();
                }
            }
        }
    }
}
