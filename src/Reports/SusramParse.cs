/*
 * Renders parsed susram files as a coloured, labelled text report in a RichTextBoxProxy.
 * ExecuteReport loads susram through the platform for the current channel. The static helpers
 * rebuild bytes from text, either a hex string or Susram Direct sections of an earlier saved
 * report, and pass them to PlatformConfig.LoadSyserror. ParseFiles dispatches each file on its
 * descriptor type to a formatter. Every formatter writes through small Append helpers that target
 * the shared _textBox field, so that field must be set by the one-argument constructor or by
 * ExecuteReport before any Parse method runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Common;
using Common.Susram;

namespace BELBERIA.Reports
{
	internal class SusramParse : Report
	{
		public SusramParse()
		{
			Id = ReportsId.SUSRAM_PARSE;
			Name = "Susram Parse";
			ShortName = "SusramParse";
		}

		/// <summary>
		/// Used by the static text path, which never calls ExecuteReport and so needs the box
		/// supplied here.
		/// </summary>
		public SusramParse(RichTextBoxProxy textBox)
		{
			Id = ReportsId.SUSRAM_PARSE;
			Name = "Susram Parse";
			ShortName = "SusramParse";
			_textBox = textBox;
		}

		public override byte[] ExecuteReport(RichTextBoxProxy rb, TextBox txtLog)
		{
			// Storing rb is what lets the Append helpers, which write only to _textBox, reach this
			// report's box.
			_textBox = rb;
			var susram = MeDiag.Platform.GetSusram(MeDiag.Channel);
			if (susram.IsLoaded)
			{
				ParseFiles(susram.SusramFiles, susram);
				HighlightReportLines(rb);
				return susram.GetData();
			}

			// On a failed load the warning goes into the box and an empty array, not null, is
			// returned.
			ShowWarning("Couldn't read susram", true);
			return new byte[0];
		}

		/// <summary>
		/// For each file, writes the name and then either the file's exception message as a red
		/// warning or its descriptor fields, followed by a blank line. A file with an exception
		/// does not stop the loop.
		/// </summary>
		public void ParseFiles(List<SusramFile> files, ISusramParser parser)
		{
			foreach (var file in files)
			{
				AppendFileName(file.Name);
				if (file.Exception != null)
				{
					ShowWarning(file.Exception.Message, true);
					_textBox.AppendText(Environment.NewLine);
				}
				else
				{
					if (file.Descriptor is SyserrorDescriptor)
					{
						ParseSyserrorDescriptor((SyserrorDescriptor) file.Descriptor);
					}
					else if (file.Descriptor is CserstcntDescriptor)
					{
						ParseCserstcntDescriptor((CserstcntDescriptor) file.Descriptor);
					}
					else if (file.Descriptor is ReccauseDescriptor)
					{
						ParseReccauseDescriptor((ReccauseDescriptor) file.Descriptor);
					}
					else if (file.Descriptor is FwnoncestDescriptor)
					{
						ParseFwnoncestDescriptor((FwnoncestDescriptor)file.Descriptor);
					}
					else if (file.Descriptor is EopDescriptor)
					{
						ParseEopDescriptor((EopDescriptor)file.Descriptor);
					}
					else if (file.Descriptor is SyserrorDescriptorSps50)
					{
						ParseSyserrorDescriptorSps50((SyserrorDescriptorSps50) file.Descriptor);
					}
					else if (file.Descriptor is CserstcntDescriptorSps50)
					{
						ParseCserstcntDescriptorSps50((CserstcntDescriptorSps50) file.Descriptor);
					}
					else
					{
						// Any descriptor type not matched above aborts the whole loop with this
						// exception; text already appended for earlier files stays in the box.
						throw new SusramParserException(string.Format("Missing parser for susram descriptor."));
					}
					_textBox.AppendText(Environment.NewLine);
				}
			}
		}

		/// <summary>
		/// Converts hex text to bytes and has the platform config split them into susram files.
		/// They are rendered into a fresh proxy, which is copied onto textBoxReports and then
		/// disposed when the using block ends.
		/// </summary>
		public static void ParseFTFSusram(string text, RichTextBox textBoxReports, PlatformConfig platformConfig)
		{
			var bytes = GetBytesFromText(text);
			var parser = platformConfig.LoadSyserror(bytes);
			using (var rb = new RichTextBoxProxy())
			{
				var susramParser = new SusramParse(rb);
				susramParser.ParseFiles(parser.SusramFiles, parser);
				rb.ApplyTo(textBoxReports);
			}
		}

		/// <summary>
		/// Finds paired Susram Direct start and end marker lines and parses the hex dump inside
		/// each section. The marker counts must match, and the lists are paired by position, so the
		/// nth start goes with the nth end. Any exception raised inside, including one from a
		/// malformed section, is replaced by a SusramParserException with a generic message.
		/// </summary>
		public static void ParseSusramFromRtfFormat(string rtfText, RichTextBox rtb, PlatformConfig config)
		{
			try
			{
				// Splitting on each newline character separately leaves empty entries between the
				// carriage return and line feed, and line indexes count those entries.
				var lines = rtfText.Split(Environment.NewLine.ToCharArray()).ToList();
				var reportsBegins = lines.Select((s, i) => new { Line = s, Index = i })
					.Where(l => l.Line.Contains("[Susram Direct] report generation start:")).Select(l => l.Index).ToList();
				var reportsEnds = lines.Select((s, i) => new { Line = s, Index = i })
					.Where(l => l.Line.Contains("[Susram Direct] report generation end:")).Select(l => l.Index).ToList();

				if (reportsBegins.Count != reportsEnds.Count) throw new SusramParserException("Invalid input file format");

				// Length is end minus begin, so GetRange includes the start marker line and
				// excludes the end marker line.
				var pairs = reportsBegins.Zip(reportsEnds, (b, e) => new { Beginning = b, Ending = e, Length = e - b });
				foreach (var reportLines in pairs)
				{
					var lns = lines.GetRange(reportLines.Beginning, reportLines.Length);
					var reportInput = string.Empty;
					var fileDirIndex = lns.FindIndex(s => s.Contains(SusramUtils.SyserrorDir)) + 1;
					var recdataIndex = lns.FindIndex(s => s.Contains(SusramUtils.RecdataDir));
					var numberOfLinesToParse = recdataIndex - fileDirIndex - 1;
					// Strips each backslash run of non-whitespace, such as RTF control words, then
					// trims and concatenates the lines. E.g. "\par 0A0B" becomes "0A0B".
					reportInput = lns.GetRange(fileDirIndex, numberOfLinesToParse).Aggregate(reportInput,
						(current, reportLine) => current +
							Regex.Replace(reportLine, @"\\[^\s]+", string.Empty).Trim());

					rtb.SelectionColor = Color.Gray;
					// The text after the marker's first '=' is echoed in grey as a heading. A
					// marker line without '=' throws on index 1, and the throw fails the whole
					// parse.
					rtb.AppendText("-= " + lines[reportLines.Beginning].Split('=')[1] + "=-" + Environment.NewLine);
					ParseFTFSusram(reportInput, rtb, config);
					rtb.SelectionColor = Color.Gray;
					rtb.AppendText("-= " + lines[reportLines.Ending].Split('=')[1] + "=-" + Environment.NewLine);
					rtb.AppendText(Environment.NewLine);
				}
			}
			catch (Exception)
			{
				throw new SusramParserException("Invalid format of provided data");
			}
		}

		/// <summary>
		/// Removes every "0x" and all whitespace, then reads two hex digits per byte. E.g. "0x1F
		/// 0xA0" becomes "1FA0" and then bytes 0x1F and 0xA0. An odd digit count makes Substring
		/// throw on the last pair, and a non-hex pair makes Convert.ToByte throw.
		/// </summary>
		private static byte[] GetBytesFromText(string text)
		{
			text = Regex.Replace(text, @"0x|\s", string.Empty);
			var items = new List<byte>();
			for (var i = 0; i < text.Length; i += 2)
			{
				items.Add(Convert.ToByte(text.Substring(i, 2), 16));
			}

			return items.ToArray();
		}

		/// <summary>
		/// Prints the header's current log index, then numbers and formats the debug entries up to
		/// the first entry whose error type is zero. Entries after that one are not shown.
		/// </summary>
		public void ParseSyserrorDescriptor(SyserrorDescriptor descriptor)
		{
			AppendField("Current log id", descriptor.Header.CurrentLogIdx);
			var idx = 0;
			foreach (var entry in descriptor.DebugData)
			{
				if (entry.ErrorType == 0)
				{
					break;
				}
				AppendComment("Entry = " + idx++);
				ParseSyserrorEntry(entry);
				_textBox.AppendText(Environment.NewLine);
			}
		}

		/// <summary>
		/// Prints the error type as enum text and numeric value, then only the fields of that
		/// type's payload. Unknown types get a red warning, and every entry, known or not, ends
		/// with the SPS extension block.
		/// </summary>
		public void ParseSyserrorEntry(SyserrorLogEntry entry)
		{
			AppendField("Error type", string.Format("{0} ({1})", entry.ErrorType, (uint) entry.ErrorType));
			switch (entry.ErrorType)
			{
				case SUSRAM_ERROR_TYPE.SUSRAM_ERROR_CPU_EXCEPTION:
					ParseSyserrorCommon(entry.CpuException.Common);
					AppendField("Error code", entry.CpuException.Ecode);
					AppendField("Exception vector", entry.CpuException.ExceptionVector);
					break;
				case SUSRAM_ERROR_TYPE.SUSRAM_ERROR_PAGE_FAULT:
					ParseSyserrorCommon(entry.PageFault.Common);
					AppendField("Error code", entry.PageFault.Ecode);
					AppendField("Failing Address", entry.PageFault.FailingAddress);
					break;
				case SUSRAM_ERROR_TYPE.SUSRAM_ERROR_PROCESSOR_SW:
					ParseSyserrorCommon(entry.SwException.Common);
					AppendField("Internal code", entry.SwException.InternalCode);
					break;
				case SUSRAM_ERROR_TYPE.SUSRAM_ERROR_INTEGRITY_FAILURE:
					AppendField("Internal code", entry.IntegrityFailure.InternalCode);
					AppendField("Nvm type", entry.IntegrityFailure.NvmType);
					AppendField("Page properties", entry.IntegrityFailure.PageProperties);
					AppendField("Module ID", entry.IntegrityFailure.ModuleId);
					break;
				case SUSRAM_ERROR_TYPE.SUSRAM_ERROR_KERNEL_STACK_CANARY:
					AppendField("Top of stack", entry.KernelStackCanary.TopOfStack);
					break;
				case SUSRAM_ERROR_TYPE.SUSRAM_ERROR_SYSTEM_EVENT:
					AppendField("Internal System Events", entry.SystemEvent.InternalSystemEvents);
					AppendField("Additional Info", entry.SystemEvent.AdditionalInfo);
					break;
				case SUSRAM_ERROR_TYPE.SUSRAM_ERROR_UNEXPECTED_PROCEDURE_TERMINATION:
					AppendField("Module ID", entry.UnexpectedProcedureTermination.ModuleId);
					AppendField("Producer Module ID", entry.UnexpectedProcedureTermination.ProcedureModuleId);
					break;
				default:
					ShowWarning("Invalid error type in susram entry: " + entry.ErrorType);
					break;
			}
			ShowProcessSysErrorLogEntrySpsExt(entry.ProcessSysErrorLogEntrySpsExt);
		}
		
		/// <summary>
		/// Same walk as ParseSyserrorDescriptor for the Sps50 layout, stopping at the first zero
		/// error type.
		/// </summary>
		public void ParseSyserrorDescriptorSps50(SyserrorDescriptorSps50 descriptor)
		{
			AppendField("Current log id", descriptor.Header.CurrentLogIdx);
			var idx = 0;
			foreach (var entry in descriptor.DebugData)
			{
				if (entry.ErrorType == 0)
				{
					break;
				}
				AppendComment("Entry = " + idx++);
				ParseSyserrorEntrySps50(entry);
				_textBox.AppendText(Environment.NewLine);
			}
		}

		/// <summary>
		/// Differs from ParseSyserrorEntry by first printing the entry header's version and size.
		/// It also has no system-event or unexpected-termination cases, so those types reach the
		/// default warning here.
		/// </summary>
		public void ParseSyserrorEntrySps50(SyserrorLogEntrySps50 entry)
		{
			AppendField("Version", string.Format("{0} ({1})", entry.EntryHeader.Version, (uint)entry.EntryHeader.Version));
			AppendField("Size", string.Format("{0} ({1})", entry.EntryHeader.Size, entry.EntryHeader.Size));
			AppendField("Error type", string.Format("{0} ({1})", entry.ErrorType, (uint)entry.ErrorType));
			switch (entry.ErrorType)
			{
				case SUSRAM_ERROR_TYPE.SUSRAM_ERROR_CPU_EXCEPTION:
					ParseSyserrorCommon(entry.CpuException.Common);
					AppendField("Error code", entry.CpuException.Ecode);
					AppendField("Exception vector", entry.CpuException.ExceptionVector);
					break;
				case SUSRAM_ERROR_TYPE.SUSRAM_ERROR_PAGE_FAULT:
					ParseSyserrorCommon(entry.PageFault.Common);
					AppendField("Error code", entry.PageFault.Ecode);
					AppendField("Failing Address", entry.PageFault.FailingAddress);
					break;
				case SUSRAM_ERROR_TYPE.SUSRAM_ERROR_PROCESSOR_SW:
					ParseSyserrorCommon(entry.SwException.Common);
					AppendField("Internal code", entry.SwException.InternalCode);
					break;
				case SUSRAM_ERROR_TYPE.SUSRAM_ERROR_INTEGRITY_FAILURE:
					AppendField("Internal code", entry.IntegrityFailure.InternalCode);
					AppendField("Nvm type", entry.IntegrityFailure.NvmType);
					AppendField("Page properties", entry.IntegrityFailure.PageProperties);
					AppendField("Module ID", entry.IntegrityFailure.ModuleId);
					break;
				case SUSRAM_ERROR_TYPE.SUSRAM_ERROR_KERNEL_STACK_CANARY:
					AppendField("Top of stack", entry.KernelStackCanary.TopOfStack);
					break;
				default:
					ShowWarning("Invalid error type in susram entry: " + entry.ErrorType);
					break;
			}
			ShowProcessSysErrorLogEntrySpsExt(entry.ProcessSysErrorLogEntrySpsExt);
		}

		/// <summary>
		/// Formats the extension shared by both entry layouts: uptime, RTC time, the valid and busy
		/// flags, both firmware status words decoded, and a coloured state summary.
		/// </summary>
		private void ShowProcessSysErrorLogEntrySpsExt(ProcessSyserrorLogEntrySpsExt entry)
		{
			// Time is read as microseconds, and multiplying by 10 gives 100 ns ticks. E.g. Time
			// 90061001001 prints 1 days 1 h 1 min 1 s 1 ms 1 us, where the microsecond part is
			// ticks / 10 mod 1000.
			var time = TimeSpan.FromTicks((long)entry.Time * 10);
			var timeStr = string.Format("{0} days {1} h {2} min {3} s {4} ms {5} us", time.Days, time.Hours, time.Minutes, time.Seconds, time.Milliseconds, (time.Ticks / 10) % 1000);
			AppendField("Uptime", timeStr);
			try
			{
				// When GetTime throws ArgumentOutOfRangeException, the two raw RTC registers are
				// printed instead of a date.
				AppendField("RTC timestamp", string.Format("{0:d/M/yyyy HH:mm:ss}", entry._rtcTimeRegs.GetTime()));
			}
			catch (ArgumentOutOfRangeException)
			{
				ShowWarning("Cannot parse RTC timestamp.");
				AppendField("Rtc Reg: ", entry._rtcTimeRegs.SrtcReg);
				AppendField("Rtc UReg: ", entry._rtcTimeRegs.SrtcuReg);
			}
			AppendField("Valid: ", entry.Valid);
			AppendField("Busy: ", entry.Busy);
			
			// Both status words are decoded by FwStatusParsing and printed as name and value
			// fields before the summary lines.
			var status = new FwStatusParsing.FwStatus(entry.FwStatus);
			var extended = new FwStatusParsing.FwStatusExtended(entry.FwStatusEx);
			AppendField(status.Name, status.ToString());
			AppendField(extended.Name, extended.ToString());

			_textBox.AppendText("ME FW VER: ");
			
			// Green is used only for the operational state; recovery and every other state print
			// in red.
			if (status.IsInOperational)
			{
				_textBox.SelectionColor = Color.Green;
				_textBox.AppendText("(Operational)\n");
			}
			else if (status.IsInRecovery)
			{
				_textBox.SelectionColor = Color.Red;
				_textBox.AppendText("(Recovery)\n");
			}
			else
			{
				_textBox.SelectionColor = Color.Red;
				_textBox.AppendText("ME Firmware Current State is not in Operational or Recovery state.\n");
			}
			
			// Checked independently of the state branch above, so an operational state can still
			// be followed by red error flags and, when GetErrorMsg returns text, a reason line.
			if (status.IsInErrorState)
			{
				_textBox.SelectionColor = Color.Red;
				_textBox.AppendText(string.Format("(Error Flags in the FW Status: [FW Status: 0x{0:X8}, and FW Status Extended: 0x{1:X8}])\n", entry.FwStatus, entry.FwStatusEx));
				var msg = status.GetErrorMsg();
				if (!string.IsNullOrEmpty(msg))
				{
					_textBox.AppendText(string.Format("Reason: {0}\n", msg));
				}
			}
		}

		/// <summary>
		/// Prints six uint registers of the common block as 8-digit hex, then each last-branch
		/// record's from and to addresses, then the thread name.
		/// </summary>
		private void ParseSyserrorCommon(SyserrorLogCommon common)
		{
			var fields = new List<Tuple<string, uint>>()
			{
				Tuple.Create("Module UID", common.ModuleId),
				Tuple.Create("Code last base", common.CodeLasBase),
				Tuple.Create("EIP", common.Eip),
				Tuple.Create("ESP", common.Esp),
				Tuple.Create("Stack base", common.StackBase),
				Tuple.Create("Failing TID", common.FailingTid)
			};

			foreach (var field in fields)
			{
				AppendField(field.Item1, field.Item2);
			}

			var idx = 0;
			foreach (var branch in common.LastBranches)
			{
				AppendComment("Last branch " + idx++);
				AppendField("  From", branch.IpFrom);
				AppendField("  To", branch.IpTo);
			}

			AppendField("Thread name", common.ThreadName);
		}

		/// <summary>
		/// Sps50 variant: the same six registers, but each last branch also carries a module UID,
		/// and the thread name comes from ThreadNameSps50.
		/// </summary>
		private void ParseSyserrorCommon(SyserrorLogCommonSps50 common)
		{
			var fields = new List<Tuple<string, uint>>()
			{
				Tuple.Create("Module UID", common.ModuleId),
				Tuple.Create("Code last base", common.CodeLasBase),
				Tuple.Create("EIP", common.Eip),
				Tuple.Create("ESP", common.Esp),
				Tuple.Create("Stack base", common.StackBase),
				Tuple.Create("Failing TID", common.FailingTid)
			};

			foreach (var field in fields)
			{
				AppendField(field.Item1, field.Item2);
			}

			var idx = 0;
			foreach (var branch in common.LastBranches)
			{
				AppendComment("Last branch " + idx++);
				AppendField("  Module UID", branch.ModuleUid);
				AppendField("  From", branch.IpFrom);
				AppendField("  To", branch.IpTo);
			}

			AppendField("Thread name", common.ThreadNameSps50);
		}

		/// <summary>
		/// Each small descriptor formatter ends with its own blank line, and ParseFiles adds one
		/// more after it, so these sections end with two blank lines.
		/// </summary>
		public void ParseCserstcntDescriptor(CserstcntDescriptor descriptor)
		{
			AppendField("Count", descriptor.Count);
			_textBox.AppendText(Environment.NewLine);
		}

		public void ParseCserstcntDescriptorSps50(CserstcntDescriptorSps50 descriptor)
		{
			AppendField("Count", descriptor.Count);
			AppendField("Timestamp1", descriptor.Timestamp1);
			AppendField("Timestamp2", descriptor.Timestamp2);
			_textBox.AppendText(Environment.NewLine);
		}

		public void ParseReccauseDescriptor(ReccauseDescriptor descriptor)
		{
			AppendField("Cause", descriptor.Cause);
			AppendField("ExtendedErrorData", descriptor.ExtendedErrorData);
			_textBox.AppendText(Environment.NewLine);
		}

		public void ParseFwnoncestDescriptor(FwnoncestDescriptor descriptor)
		{
			AppendField("NonceRetrieved", descriptor.NonceRetrieved);
			AppendField("Reserverd", descriptor.Reserverd);
			_textBox.AppendText(Environment.NewLine);
		}

		public void ParseEopDescriptor(EopDescriptor descriptor)
		{
			AppendField("Eop", descriptor.Eop);
			_textBox.AppendText(Environment.NewLine);
		}

		/// <summary>
		/// Field names and values share one green; only file names, comments and warnings differ.
		/// </summary>
		private readonly Color _fileNameColor = Color.Black;
		private readonly Color _fieldNameColor = Color.Green;
		private readonly Color _fieldValueColor = Color.Green;
		private readonly Color _commentColor = Color.Blue;
		private readonly Color _warningColor = Color.Red;

		/// <summary>
		/// Like every Append helper, saves the current selection colour, writes in its own colour,
		/// and restores the saved colour before the trailing newline. The newline and later plain
		/// text therefore keep the caller's colour.
		/// </summary>
		private void AppendComment(string text)
		{
			var t = _textBox.SelectionColor;
			_textBox.SelectionColor = _commentColor;
			_textBox.AppendText(text);
			_textBox.SelectionColor = t;
			_textBox.AppendText(Environment.NewLine);
		}

		/// <summary>
		/// The numeric overloads zero-pad hex to the type's size: 16 digits for ulong, 8 for uint,
		/// 4 for ushort and 2 for byte. E.g. uint 255 prints as 0x000000FF.
		/// </summary>
		private void AppendField(string label, ulong value)
		{
			AppendField(label, string.Format("0x{0:X16}", value));
		}

		private void AppendField(string label, uint value)
		{
			AppendField(label, string.Format("0x{0:X8}", value));
		}

		private void AppendField(string label, ushort value)
		{
			AppendField(label, string.Format("0x{0:X4}", value));
		}

		private void AppendField(string label, byte value)
		{
			AppendField(label, string.Format("0x{0:X2}", value));
		}

		/// <summary>
		/// The label is left-aligned in a 30-character column so values line up. A longer label is
		/// not cut and runs straight into the value.
		/// </summary>
		private void AppendField(string label, string value)
		{
			var t = _textBox.SelectionColor;
			_textBox.SelectionColor = _fieldNameColor;
			_textBox.AppendText(string.Format("{0,-30}", label));
			_textBox.SelectionColor = _fieldValueColor;
			_textBox.AppendText(value);
			_textBox.SelectionColor = t;
			_textBox.AppendText(Environment.NewLine);
		}

		/// <summary>
		/// Writes red text; with newLine false, the next output continues on the same line.
		/// </summary>
		private void ShowWarning(string str, bool newLine = true)
		{
			var t = _textBox.SelectionColor;
			_textBox.SelectionColor = _warningColor;
			_textBox.AppendText(str);
			_textBox.SelectionColor = t;
			if (newLine)
			{
				_textBox.AppendText(Environment.NewLine);
			}
		}

		/// <summary>
		/// Writes the black heading that opens each file's section in ParseFiles.
		/// </summary>
		private void AppendFileName(string fileName)
		{
			var t = _textBox.SelectionColor;
			_textBox.SelectionColor = _fileNameColor;
			_textBox.AppendText("File: " + fileName);
			_textBox.SelectionColor = t;
			_textBox.AppendText(Environment.NewLine);
		}

		/// <summary>
		/// Target of all output. It stays null until set by the one-argument constructor or by
		/// ExecuteReport.
		/// </summary>
		private RichTextBoxProxy _textBox;
	}
}
