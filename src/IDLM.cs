/*
 * Defines the binary layouts of a PID data record and of a signed firmware manifest with one
 * module entry, plus three operations on them. CheckChipsetInfo grades a record's vendor ID and
 * PID words. ExportPlatformInfo stamps a record's header and lets the user pick a file. It either
 * starts that file with the record or checks the file's first record, copies that record's
 * customer strings into the new one and appends it. DumpIDLMInfo reads a whole user-picked binary
 * and walks a code manifest to a page-aligned data manifest to find a four-dword marker block,
 * falling back to a byte-by-byte scan. It then fills the caller's PID list from the dwords after
 * that block and logs each step to a TextBox.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Common;

namespace BELBERIA
{
    class IDLM
    {
        #region Definitions
        /// <summary>
        /// Vendor ID that CheckChipsetInfo demands of a record and that ExportPlatformInfo demands
        /// of the first record in an existing file.
        /// </summary>
        public const int INTEL_VEND_ID = 0x8086;
        /// <summary>
        /// Byte sizes of the Name and Hash arrays in ModuleEntryType; changing either changes the
        /// marshalled size of ManifestType and the offset of every field after them.
        /// </summary>
        private const int DEFAULT_HASH_SHA256_LEN = 32;
        private const int DEFAULT_MAX_MODULE_NAME_LEN = 16;

        /// <summary>
        /// Twelve-byte packed header: two marker dwords, then the record length that
        /// ExportPlatformInfo sets to the whole record's marshalled size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        public struct RECORD_HEADER_2_0
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public uint[] PidMarker;       // 2 dwords to identify this as a PID record
            [MarshalAs(UnmanagedType.I4)]
            public uint RecLen;            // Length of the record
        } // LEGACY_RECORD_HEADER;

        /// <summary>
        /// Fixed-size record that ExportPlatformInfo writes back to back into a file. With Pack = 1
        /// and Unicode strings it marshals to 256 bytes: 12 header, 2 + 2 IDs, 16 PID, then 32, 64
        /// and 128 bytes for the three strings, since ByValTStr SizeConst counts characters and
        /// each Unicode character takes two bytes. ExportPlatformInfo uses that size as the stride
        /// when it checks an existing file.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        public struct PID_DATA_RECORD_2_0
        {
            public RECORD_HEADER_2_0 RecHdr;

            [MarshalAs(UnmanagedType.I2)]
            public ushort ChipsetVendorID;
            [MarshalAs(UnmanagedType.I2)]
            public ushort ChipsetDeviceID;
            /// <summary>
            /// Four dwords; CheckChipsetInfo indexes all four, so the array must hold at least four
            /// elements.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public uint[] PID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string CompanyName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string ContactName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string ContactEmail;
        } // LEGACY_PID_DATA_RECORD_2_0;

        /// <summary>
        /// Each marker packs four ASCII characters with the first one in the lowest byte, the same
        /// order DumpIDLMInfo uses when it prints a header ID byte by byte. The first marker plus
        /// one of the other two form the pair ExportPlatformInfo stamps and accepts.
        /// </summary>
        public const int PidMarker0 = (int)'$' | (int)'U' << 8 | (int)'M' << 16 | (int)'C' << 24;  // "$UMC"
        public const int PidMarker6 = (int)'H' | (int)'I' << 8 | (int)'D' << 16 | (int)'6' << 24;  // "HID6"
        public const int PidMarker7 = (int)'H' | (int)'I' << 8 | (int)'D' << 16 | (int)'7' << 24;  // "HID7"

        // Header for new PID data
        public const int IDLM_DATA_MODULE_MARKER = 0x2D2B2D2B;  // "+-+-"

        /// <summary>
        /// 96-byte packed module entry: 4 + 16 + 32 bytes, eight dwords, then 12 reserved bytes.
        /// DumpIDLMInfo reads only StructId, Module and ModuleLength, treating Module as an offset
        /// from the start of the manifest the entry sits in.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ModuleEntryType
        {
            public uint StructId;            // 4CC string identifying this module type
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DEFAULT_MAX_MODULE_NAME_LEN)] 
            public byte[] Name;              // Module Name: e.g. "IDLM"
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DEFAULT_HASH_SHA256_LEN)]
            public byte[] Hash;              // 32 byte SHA hash of Module
            public uint LoadAddress;         // Preferred physical load address
            public uint Module;              // Offset from start of manifest structure to module
            public uint LoadLength;          // Specifies how much of the module to load
            public uint ModuleLength;        // Size of module
            public uint MemorySize;          // Specifies minimum loading buffer
            public uint PreUmaSize;          // Used for Pre-Allocated UMA and Memory reservation
            public uint Entrypoint;          // Offset from start of manifest structure to entrypoint
            public uint Flags;               // Reserved
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public uint[] Reserved;          // Reserved for future use
        } // MFT_MODULE_ENTRY;

        /// <summary>
        /// Packed manifest header of 128 bytes. DumpIDLMInfo reads headerID to recognise a
        /// manifest, bit 31 of manifestFlags as a debug-signature hint, and size, which counts
        /// dwords and so is multiplied by 4 for display.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MfmHeader
        {
            public uint headerType;               // 0x4   - Type 0x2 for Code Manifest
            public uint headerLen;                // 0x8   - dword length of MANIFEST_HEADER_2_1_TYPE
            public uint headerVersion;            // 0xC   - MANIFEST_HEADER_VER_2_1
            public uint manifestFlags;            // 0x10  - Current Manifest Flags.
            public uint manifestVendor;           // 0x14  - Vendor
            public uint date;                     // 0x18  - 4 byte date (BCD)
            public uint size;                     // 0x1C  - module size, in 4 byte dwords.
            public uint headerID;                 // 0x20  - $MN2
            public uint numModuleEntries;         // 0x24  - Number of MOD entries to allocate for this module
            public ushort majorVersion;
            public ushort minorVersion;
            public ushort hotfixVersion;
            public ushort buildVersion;
            /// any changes for this structure will break SKM compatibility 
            public uint SecureVersionNumber;
            /// <br /> IFWI Versioning - SCF ID
            /// <br /> ECC Curve Selection starting CLK
            /// <br />
            /// <br /> [35:24] - IFWI Versioning - SCF ID
            /// <br /> Used by IFWI process to lock a particular SCF to ranges of SVN. Used first on SKLK and then OEM IFWI
            /// <br /> [23:2] - Reserved
            /// <br /> [1:0] - ECC Curve Selection for Signing. This field is valid only if Service Usage Code Flag is set by ARB before signing SKLK manifest.
            /// <br />		   Before Validation -- BIOS will first sign with both NIST & BN 256 based on code and data as usual and a month from the release targeting for the move to NIST 256,
            /// <br />		   the ECC curve selection will be switched over to NIST by ARB and code re-signed. After validation -- HW then will use the ECC curve selection field value embedded to select appropriate curve
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
            public uint[] reserved1;
            public uint modulusSize;
            public uint exponentSize;
        } /*CODE_MANIFEST_HEADER_TYPE*/;

        /// <summary>
        /// Manifest as DumpIDLMInfo maps it from file bytes: 128-byte header, 516-byte crypto
        /// block, 8-byte name and a reserved dword, so the single module entry starts 656 bytes in
        /// and the whole struct is 752 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ManifestType
        {
            public MfmHeader ManifestHeader;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 516)]
            public byte[] ManifestCryptoBlock;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Name;              // Name of the manifest: e.g. "IEE", "IEER", "IECORE", "IECOREP", "RC"
            [MarshalAs(UnmanagedType.I4)]
            public uint Reserved;

            /// <summary>
            /// SizeConst = 1 means only the first module entry is mapped, whatever numModuleEntries
            /// says; every lookup in DumpIDLMInfo uses index 0.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public ModuleEntryType[] ModuleEntries;
        } // IDLM_MANIFEST_TYPE;

        /// <summary>
        /// Jagged array of PID entries; DumpIDLMInfo gives each entry exactly four dwords and trims
        /// the outer array to the number of entries read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct pidListType
        {
            public uint[][] pid;
        } // PIDLIST
        #endregion

        #region Constants
        /// <summary>
        /// Built with the same low-byte-first packing as the PID markers; DumpIDLMInfo compares
        /// headerID against the first value and StructId against the second.
        /// </summary>
        public int MANIFEST_HDR = (int)'$' | (int)'M' << 8 | (int)'N' << 16 | (int)'2' << 24;         // "$MN2"
        public int MANIFEST_MODULE_HDR = (int)'$' | (int)'M' << 8 | (int)'M' << 16 | (int)'E' << 24; // "$MME"
        #endregion

        #region Variables
        public pidListType pidList;
        #endregion

        #region Methods
        /// <summary>
        /// Returns OK unless the vendor ID differs or any of the four PID dwords is 0xFFFFFFFF.
        /// Both checks run and the second assignment wins, so a record with vendor 0x1234 and
        /// PID[2] = 0xFFFFFFFF yields FFS_PID_VALUE, not NO_INTEL_CHIPSET.
        /// </summary>
        public IDLM_STATUS CheckChipsetInfo(PID_DATA_RECORD_2_0 record)
        {
            IDLM_STATUS status = IDLM_STATUS.OK;

            if (record.ChipsetVendorID != INTEL_VEND_ID)
            {
                status = IDLM_STATUS.NO_INTEL_CHIPSET;
            }

            if (record.PID[0] == 0xFFFFFFFF ||
                record.PID[1] == 0xFFFFFFFF ||
                record.PID[2] == 0xFFFFFFFF ||
                record.PID[3] == 0xFFFFFFFF)
            {
                status = IDLM_STATUS.FFS_PID_VALUE;
            }

            return status;
        } // CheckChipsetInfo()

        /// <summary>
        /// Fills in the header of the caller's record, then creates or appends to a user-chosen
        /// file. Chipset IDs, PID and, for a new file, the customer strings must already be set by
        /// the caller; when appending, the customer strings are replaced through ref by those of
        /// the file's first record. A cancelled dialog gives FILE_NOT_FOUND.
        /// </summary>
        public IDLM_STATUS ExportPlatformInfo(ref PID_DATA_RECORD_2_0 record)
        {
            IDLM_STATUS status;

            // Fixed here, so the branch below always picks the same second marker; which one
            // depends on where CPT_PCH1_FULL sits relative to PLAT_ICH9 in PLAT_GEN.
            PLAT_GEN platformFamily = PLAT_GEN.CPT_PCH1_FULL;

            // Marshalled size, 256 bytes for this layout, so RecLen covers header and body
            // together.
            record.RecHdr.RecLen = (uint)Marshal.SizeOf(record);
            record.RecHdr.PidMarker = new uint[2];
            record.RecHdr.PidMarker[0] = PidMarker0;

            if (platformFamily < PLAT_GEN.PLAT_ICH9)
                record.RecHdr.PidMarker[1] = PidMarker6;
            else
                record.RecHdr.PidMarker[1] = PidMarker7;

            using (SaveFileDialog saveFile = new SaveFileDialog()
            {
                InitialDirectory = Environment.CurrentDirectory,
                Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*"
            })
            {
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    // OpenOrCreate with FileShare.None keeps other processes out while the file is
                    // checked and appended. A plain stream, because a Windows access rule cannot
                    // be built under Mono.
                    using (FileStream fileStream = new FileStream(saveFile.FileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                        if (fileStream != null)
                        {
                            // Zero length means OpenOrCreate just made the file or it already
                            // existed empty; such a file only gets the record if all three
                            // customer strings differ from "".
                            if (fileStream.Length == 0)
                            {
                                if (record.CompanyName != "" && record.ContactName != "" &&
                                    record.ContactEmail != "")
                                    status = IDLM_STATUS.SUCCESSFULLY_CREATED;
                                else
                                {
                                    // The stream was opened with FileShare.None, so it has to be
                                    // closed before File.Delete can remove the empty file left by
                                    // the refused create.
                                    fileStream.Close();
                                    System.IO.File.Delete(saveFile.FileName);

                                    status = IDLM_STATUS.NO_CUSTOMMER_INFO;
                                }
                            }
                            else
                            {
                                // The stream is still at offset 0, so this reads the file's first
                                // record, up to 256 bytes; a shorter read means the file cannot
                                // hold one whole record and gives CORRUPTED_FILE.
                                BinaryReader reader = new BinaryReader(fileStream);
                                byte[] data = reader.ReadBytes(Marshal.SizeOf(record));

                                if (data.Length >= Marshal.SizeOf(record))
                                {
                                    PID_DATA_RECORD_2_0 customerRecord = new PID_DATA_RECORD_2_0();
                                    customerRecord = (PID_DATA_RECORD_2_0)Utils.ByteArrayToStructure(data, customerRecord);
                                    // The first record decides whether the file is accepted:
                                    // vendor ID first, then the marker pair, where either second
                                    // marker is allowed regardless of which one was stamped on the
                                    // new record above.
                                    if (customerRecord.ChipsetVendorID == INTEL_VEND_ID)
                                    {
                                        if (customerRecord.RecHdr.PidMarker[0] == PidMarker0 &&
                                            (customerRecord.RecHdr.PidMarker[1] == PidMarker6 ||
                                            customerRecord.RecHdr.PidMarker[1] == PidMarker7))
                                        {
                                            // Copying these makes each appended record carry the
                                            // customer strings of the file's first record,
                                            // whatever the caller put in.
                                            record.CompanyName = customerRecord.CompanyName;
                                            record.ContactName = customerRecord.ContactName;
                                            record.ContactEmail = customerRecord.ContactEmail;

                                            status = IDLM_STATUS.SUCCESSFULLY_APPENDED;
                                        }
                                        else
                                            status = IDLM_STATUS.BAD_PID_HEADER;
                                    }
                                    else
                                        status = IDLM_STATUS.NO_INTEL_CHIPSET;
                                }
                                else
                                    status = IDLM_STATUS.CORRUPTED_FILE;
                            }

                            // Only the two success paths write; on every other status the using
                            // block closes the stream and the file keeps its contents, apart from
                            // the empty file deleted above.
                            if (status == IDLM_STATUS.SUCCESSFULLY_CREATED ||
                                status == IDLM_STATUS.SUCCESSFULLY_APPENDED)
                            {
                                // Seek returns the new position, which is the file length, and it
                                // must be a whole number of records: a 512-byte file passes and
                                // gets its third record at offset 512, a 300-byte file gives
                                // CORRUPTED_FILE. The seek also moves past the bytes just read so
                                // the write lands at the end.
                                if (((fileStream.Seek(0, SeekOrigin.End)) % Marshal.SizeOf(record)) == 0)
                                {
                                    BinaryWriter writer = new BinaryWriter(fileStream);
                                    byte[] recordData = Utils.StructureToByteArray(record);
                                    writer.Write(recordData);
                                    writer.Close();
                                }
                                else
                                    status = IDLM_STATUS.CORRUPTED_FILE;

                                fileStream.Close();
                            }
                        }
                        else
                            status = IDLM_STATUS.FILE_OPEN_FAILURE;
                }
                else
                    status = IDLM_STATUS.FILE_NOT_FOUND;
            }

            return status;
        } // ExportPlatformInfo()

        /// <summary>
        /// Returns FILE_NOT_FOUND if the dialog is cancelled, CORRUPTED_FILE if the scan finds no
        /// marker block, BAD_PID_HEADER if the block is not at the chosen offset, FILE_READ_FAILURE
        /// for any exception, and OK otherwise. pid_list is only reassigned after the marker block
        /// has been matched.
        /// </summary>
        public IDLM_STATUS DumpIDLMInfo(ref pidListType pid_list, TextBox txtRes)
        {
            IDLM_STATUS status = IDLM_STATUS.OK;

            // sizePid holds the PID byte count until it is turned into a dword count; idx is the
            // byte offset in the file where the marker block is expected.
            uint sizePid = 0;
            uint idx = 0;
            bool dataMarkerFound = false;
            // Set by any failed marker along the manifest walk; it switches on the brute-force
            // scan further down.
            bool markerOffsetFailed = false;
            StringBuilder infoBuilder = new StringBuilder();

            using (OpenFileDialog openFile = new OpenFileDialog()
            {
                InitialDirectory = Environment.CurrentDirectory,
                Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*"
            })
            {
                if (openFile.ShowDialog() == DialogResult.OK)
                {
                    txtRes.AppendText("-- Opening IDLM binary --\r\n");

                    try
                    {
                        byte[] fileByte = null;

                        using (FileStream fileStream = new FileStream(openFile.FileName, FileMode.Open, FileAccess.Read))
                        using (BinaryReader reader = new BinaryReader(fileStream))
                        {
                            // The whole file is held in memory; every later offset indexes this
                            // array.
                            fileByte = reader.ReadBytes((int)fileStream.Length);
                            infoBuilder.Append("Successfully loaded file: \r\n");
                            infoBuilder.Append("File Name: " + openFile.FileName + "\r\n");
                            infoBuilder.Append("File Length: " + fileStream.Length + "\r\n");
                            infoBuilder.Append("Read Bytes: " + fileByte.Length + "\r\n");

                            txtRes.AppendText(infoBuilder.ToString());
                        }

                        ManifestType manifest = new ManifestType();
                        // The file's leading bytes are mapped onto ManifestType, so the code
                        // manifest is expected at offset 0.
                        manifest = (ManifestType)Utils.ByteArrayToStructure(fileByte, manifest);

                        infoBuilder.Clear();
                        
                        // Printing out manifest.
                        infoBuilder.Append("-- Validating Code Manifest --\r\n");
                        infoBuilder.Append("Manifest Hdr value: 0x" + manifest.ManifestHeader.headerID.ToString("X8"));
                        infoBuilder.Append(" (expected: 0x" + MANIFEST_HDR.ToString("X") + ")\r\n");

                        txtRes.AppendText(infoBuilder.ToString());

                        if (manifest.ManifestHeader.headerID != MANIFEST_HDR)
                        {
                            txtRes.AppendText("WARNING: Unable to locate CODE manifest marker.\r\n");
                            markerOffsetFailed = true;
                        }
                        else
                        {
                            txtRes.AppendText("Successfully located CODE manifest marker: ");

                            infoBuilder.Clear();
                            // Prints headerID low byte first, the order the constant was built in,
                            // so a match reads as the four marker characters.
                            infoBuilder.Append(Convert.ToChar(manifest.ManifestHeader.headerID & 0xFF).ToString());
                            infoBuilder.Append(Convert.ToChar(((manifest.ManifestHeader.headerID & 0xFF00) >> 8)).ToString());
                            infoBuilder.Append(Convert.ToChar(((manifest.ManifestHeader.headerID & 0xFF0000) >> 16)).ToString());
                            infoBuilder.Append(Convert.ToChar(((manifest.ManifestHeader.headerID & 0xFF000000) >> 24)).ToString() + "\r\n");

                            txtRes.AppendText(infoBuilder.ToString());

                            // Bit 31 of manifestFlags is read as the debug-signature flag, here
                            // and again for the data manifest.
                            if ((manifest.ManifestHeader.manifestFlags & 0x80000000) != 0)
                                txtRes.AppendText("INFO: Debug signature flag found. This module may not be production signed.\r\n");

                            // size counts dwords, so a value of 0x100 prints as 0x400 bytes.
                            txtRes.AppendText("Manifest Size: 0x" + (manifest.ManifestHeader.size * 4).ToString("X") + "\r\n");

                            infoBuilder.Clear();
                            infoBuilder.Append("-- Validating Data Section Module Entry --\r\n");
                            infoBuilder.Append("Module Marker: 0x" + manifest.ModuleEntries[0].StructId.ToString("X8"));
                            infoBuilder.Append(" (expected: 0x" + MANIFEST_MODULE_HDR.ToString("X") + ")\r\n");

                            txtRes.AppendText(infoBuilder.ToString());

                            // The code manifest's first module entry must carry the module marker;
                            // otherwise the walk stops and only the scan can find the list.
                            if (manifest.ModuleEntries[0].StructId != MANIFEST_MODULE_HDR)
                            {
                                txtRes.AppendText("WARNING: Unable to locate IDLM module entry.\r\n");
                                markerOffsetFailed = true;
                            }
                            else
                            {
                                txtRes.AppendText("Successfully located IDLM module entry.\r\n");

                                // End of the code module, as an offset from the start of the code
                                // manifest, which is the start of the file.
                                idx = manifest.ModuleEntries[0].Module + manifest.ModuleEntries[0].ModuleLength;

                                infoBuilder.Clear();
                                infoBuilder.Append("Module Pointer: 0x" + manifest.ModuleEntries[0].Module.ToString("X8") + "\r\n");
                                infoBuilder.Append("Module Length: 0x" + manifest.ModuleEntries[0].ModuleLength.ToString("X") + "\r\n");

                                txtRes.AppendText(infoBuilder.ToString());

                                // Rounds up to the next 0x1000 (4 KB) boundary, where the data
                                // manifest is expected: 0x2345 becomes 0x3000, while an already
                                // aligned 0x3000 stays.
                                for (; idx % 0x1000 != 0; idx++)
                                { } // Do nothing.

                                txtRes.AppendText("Offset: 0x" + idx.ToString("X") + "\r\n");

                                // If the aligned offset lies past the end of the file the length
                                // is negative, the allocation throws, and the catch below returns
                                // FILE_READ_FAILURE.
                                byte[] tempFileByte = new byte[fileByte.Length - idx];
                                Array.Copy(fileByte, idx, tempFileByte, 0, tempFileByte.Length);
                                // Reuses manifest for the data manifest mapped from the aligned
                                // offset; its Module field is then relative to idx, not to the
                                // file start.
                                manifest = (ManifestType)Utils.ByteArrayToStructure(tempFileByte, manifest);

                                // Printing out manifest.
                                if (manifest.ManifestHeader.headerID != MANIFEST_HDR)
                                {
                                    txtRes.AppendText("WARNING: Unable to locate DATA manifest marker.\r\n");
                                    // A missing data manifest marker sets markerOffsetFailed, so
                                    // the brute-force search below locates the PID list.
                                    markerOffsetFailed = true;
                                }
                                else
                                {
                                    txtRes.AppendText("Successfully located DATA manifest marker.\r\n");

                                    if ((manifest.ManifestHeader.manifestFlags & 0x80000000) != 0)
                                        txtRes.AppendText("INFO: Debug signature flag found. This module may not be production signed.\r\n");

                                    infoBuilder.Clear();
                                    infoBuilder.Append("-- Validating Data Section Module Entry --\r\n");
                                    infoBuilder.Append("Module Pointer: 0x" + manifest.ModuleEntries[0].Module.ToString("X8") + "\r\n");
                                    infoBuilder.Append("Module Length: 0x" + manifest.ModuleEntries[0].ModuleLength.ToString("X") + "\r\n");
                                    infoBuilder.Append("Module Marker: 0x" + manifest.ModuleEntries[0].StructId.ToString("X8"));
                                    infoBuilder.Append(" (expected: 0x" + MANIFEST_MODULE_HDR.ToString("X") + ")\r\n");

                                    txtRes.AppendText(infoBuilder.ToString());

                                    if (manifest.ModuleEntries[0].StructId != MANIFEST_MODULE_HDR)
                                    {
                                        txtRes.AppendText("WARNING: Unable to locate PID module entry.\r\n");
                                        markerOffsetFailed = true;
                                    }
                                    else
                                    {
                                        txtRes.AppendText("Successfully located PID module entry.\r\n");

                                        // Bytes from the start of the data module to the end of
                                        // the file, less the 16-byte marker block: a 0x4000-byte
                                        // file with idx 0x3000 and Module 0x300 gives 0x4000 -
                                        // 0x3310 = 0xCF0.
                                        sizePid = (uint)fileByte.Length - (idx + manifest.ModuleEntries[0].Module + 0x10);

                                        txtRes.AppendText("Number of PID bytes: 0x" + sizePid.ToString("X") + "\r\n");

                                        // idx now points at the data module, where the four marker
                                        // dwords should be: 0x3300 in the example above.
                                        idx += manifest.ModuleEntries[0].Module;

                                        txtRes.AppendText("Marker Offset: 0x" + idx.ToString("X") + "\r\n");
                                    }
                                }
                            }
                        }

                        if (markerOffsetFailed)
                        {
                            txtRes.AppendText("Attempting to locate PID list using brute-force search...\r\n");

                            // Checks every byte offset, not only dword-aligned ones, assembling
                            // four little-endian dwords and comparing each with the marker; the
                            // bound keeps counter + 15 inside the array. There is no break, so
                            // when several offsets match the last one wins, and sizePid then
                            // counts from that offset to the end of the file.
                            dataMarkerFound = false;
                            for (uint counter = 0; counter < fileByte.Length - 0x10; counter++)
                            {
                                if ((((fileByte[counter + 3] << 24) | (fileByte[counter + 2] << 16) |
                                     (fileByte[counter + 1] << 8) | fileByte[counter + 0]) == IDLM_DATA_MODULE_MARKER) &&
                                   (((fileByte[counter + 7] << 24) | (fileByte[counter + 6] << 16) |
                                     (fileByte[counter + 5] << 8) | fileByte[counter + 4]) == IDLM_DATA_MODULE_MARKER) &&
                                   (((fileByte[counter + 11] << 24) | (fileByte[counter + 10] << 16) |
                                     (fileByte[counter + 9] << 8) | fileByte[counter + 8]) == IDLM_DATA_MODULE_MARKER) &&
                                   (((fileByte[counter + 15] << 24) | (fileByte[counter + 14] << 16) |
                                     (fileByte[counter + 13] << 8) | fileByte[counter + 12]) == IDLM_DATA_MODULE_MARKER))
                                {
                                    dataMarkerFound = true;
                                    idx = counter;
                                    sizePid = (uint)fileByte.Length - idx;
                                }
                            }

                            if (!dataMarkerFound)
                            {
                                txtRes.AppendText("No PID list marker found!\r\n");
                                status = IDLM_STATUS.CORRUPTED_FILE;
                            }
                        }

                        // Runs after a clean manifest walk or a successful scan; the block at idx
                        // is checked again either way.
                        if (status == IDLM_STATUS.OK)
                        {
                            // One uint per remaining byte, while BlockCopy counts bytes, so the
                            // remaining bytes fill the first quarter of the array and the rest
                            // stays zero, and zero dwords end the list below. Dwords come out in
                            // machine byte order, matching the scan's little-endian assembly on
                            // little-endian hosts.
                            uint[] data = new uint[fileByte.Length - idx];
                            Buffer.BlockCopy(fileByte, (int)idx, data, 0, data.Length);

                            if (data[0] == IDLM_DATA_MODULE_MARKER &&
                                data[1] == IDLM_DATA_MODULE_MARKER &&
                                data[2] == IDLM_DATA_MODULE_MARKER &&
                                data[3] == IDLM_DATA_MODULE_MARKER)
                            {
                                txtRes.AppendText("Successfully located PID list marker.\r\n");

                                // Shifts out the four marker dwords so data[0] is the first PID
                                // dword.
                                Array.Copy(data, 4, data, 0, data.Length - 4);
                                Array.Resize(ref data, data.Length - 4);

                                uint counter = 0;
                                // Bytes to 16-byte entries, then to dwords: 0xCF0 bytes is 207
                                // entries and 828 dwords, which bounds m.
                                sizePid = sizePid / 16 * 4;

                                pid_list = new pidListType();

                                // Sized by the dword count, larger than the entry count; trimmed
                                // after the loop.
                                pid_list.pid = new uint[sizePid][];

                                for (int m = 0; m < sizePid; m += 4)
                                {
                                    // An entry with any dword equal to 0 or 0xFFFFFFFF ends the
                                    // list, so entries after it are never read.
                                    if (data[m] == 0 || data[m + 1] == 0 || data[m + 2] == 0 || data[m + 3] == 0 ||
                                        data[m] == 0xFFFFFFFF || data[m + 1] == 0xFFFFFFFF || data[m + 2] == 0xFFFFFFFF ||
                                        data[m + 3] == 0xFFFFFFFF)
                                        break;

                                    pid_list.pid[counter] = new uint[4];
                                    pid_list.pid[counter][0] = data[m];
                                    pid_list.pid[counter][1] = data[m + 1];
                                    pid_list.pid[counter][2] = data[m + 2];
                                    pid_list.pid[counter][3] = data[m + 3];

                                    counter++;
                                }
                                
                                // Keeps just the entries read; the list is empty if the first
                                // entry already failed the check above.
                                Array.Resize(ref pid_list.pid, (int)counter);
                            }
                            else
                            {
                                // The four dwords actually found at idx are shown next to the
                                // expected marker; pid_list keeps its previous value.
                                txtRes.AppendText("Unable to locate PID list marker.\r\n");

                                infoBuilder.Clear();
                                infoBuilder.Append("Marker 0: 0x" + data[0].ToString("X8") + "\r\n");
                                infoBuilder.Append("Marker 1: 0x" + data[1].ToString("X8") + "\r\n");
                                infoBuilder.Append("Marker 2: 0x" + data[2].ToString("X8") + "\r\n");
                                infoBuilder.Append("Marker 3: 0x" + data[3].ToString("X8") + ")");
                                infoBuilder.Append(" (expected: 0x" + IDLM_DATA_MODULE_MARKER.ToString("X8") + ")\r\n");

                                txtRes.AppendText(infoBuilder.ToString());

                                status = IDLM_STATUS.BAD_PID_HEADER;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception while reading or parsing ends here; lines already written
                        // to txtRes stay in the box.
                        status = IDLM_STATUS.FILE_READ_FAILURE;
                    }
                }
                else
                    status = IDLM_STATUS.FILE_NOT_FOUND;
            }

            return status;
        } // Dump_IDLM_Info()
        #endregion
    }
}
