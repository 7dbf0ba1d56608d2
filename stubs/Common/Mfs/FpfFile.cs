// Stands in for the FPF (field programmable fuse) file descriptor of the maker's Common library: where one FPF setting lies in an MFS file.
namespace Common.Communication.HECI
{
    public class FpfFile
    {
        /// <param name="fitcParam">display name of the setting</param>
        /// <param name="path">MFS path of the file holding it</param>
        /// <param name="offset">first bit of the setting in the file</param>
        /// <param name="length">number of bits</param>
        /// <param name="byteLength">bytes of the file to read</param>
        /// <param name="isBoolean">shown as Enabled/Disabled</param>
        public FpfFile(string fitcParam, string path, int offset, int length, int byteLength, bool isBoolean)
        {
            FitcParam = fitcParam;
            Path = path;
            Offset = offset;
            Length = length;
            ByteLength = (byte)byteLength;
            IsBoolean = isBoolean;
        }

        public string FitcParam { get; private set; }
        public string Path { get; private set; }
        public int Offset { get; private set; }
        public int Length { get; private set; }
        public byte ByteLength { get; private set; }
        public bool IsBoolean { get; private set; }
    }
}
