/*
 * Reads the susram files over the diagnostic channel and writes each file's name and a hex dump,
 * or a status message, into the report box. The raw bytes of the file fetched by
 * SusramParser.SUSRAM_FILE_NAME are appended to an accumulating array, which the report returns
 * after the text is highlighted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Common;
using Common.Communication.Diagnostic;
using Common.Susram;

namespace BELBERIA.Reports
{
	internal class SusramDirect : Report
	{
		/// <summary>
		/// Initialised once per instance and only ever appended to, so a second ExecuteReport on
		/// the same object returns both runs' bytes.
		/// </summary>
		private byte[] syserrorData = new byte[] { };
		
		public SusramDirect()
		{
			Id = ReportsId.SUSRAM_DIRECT;
			Name = "Susram Direct";
			ShortName = "SusramDirect";
		}

		public override byte[] ExecuteReport(RichTextBoxProxy rb, TextBox txtLog)
		{
			var susram = new SusramDataProvider((List<string>) null);
			susram.ReadSusram(MeDiag.Channel);
			
			foreach (var file in susram.SusramFiles)
			{
				rb.AppendText("File name: " + file.Name + Environment.NewLine);
				DirectView(rb, file.Data, file.LastStatus);
				rb.AppendText(Environment.NewLine + Environment.NewLine);
			}

			var f = susram.GetFile(SusramParser.SUSRAM_FILE_NAME);
			var syserrorRawData = f.Data;
			if (syserrorRawData != null)
			{
				syserrorData = syserrorData.Concat(syserrorRawData).ToArray();
			}
			HighlightReportBytes(rb);
			
			return syserrorData;
		}

		private void DirectView(RichTextBoxProxy rtb, byte[] data, DiagnosticResponseStatus status)
		{
			if (status == (DiagnosticResponseStatus)0x81)
			{
				rtb.AppendText("File not found.");
				return;
			}

			if (status == (DiagnosticResponseStatus)0x9E)
			{
				rtb.AppendText("File is empty.");
				return;
			}

			if (status != DiagnosticResponseStatus.StatusSuccess)
			{
				rtb.AppendText("Unrecognized response status: 0x" + status.ToString("X"));
				return;
			}

			// A success status with null data prints 64 'X' characters instead of hex.
			var dataString = (data != null) ? Utils.ByteArrayToString(data, 4, "{0:X2}") : new string('X', 64);
			
			// Inserts a space after every full run of 8 characters, e.g. AABBCCDDEEFF becomes
			// AABBCCDD EEFF.
			dataString = Regex.Replace(dataString, ".{8}", "$0 ");
			rtb.AppendText(dataString);
		}
	}
}
