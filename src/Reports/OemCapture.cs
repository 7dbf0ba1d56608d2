using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Common;
using BELBERIA.Properties;

namespace BELBERIA.Reports
{
    internal class OemCapture : Report
    {
        struct Column
        {
            public int Size;
            public Color Color;
            public string Text;
        }

        static OemCapture()
        {
            Settings settings = Settings.Default;
            OemCaptureXml.OemCaptureXmlPath = settings.OemCaptureConfigFile;

            if (OemCaptureXml.OemCaptureXmlPath.Length == 0)
            {
                OemCaptureXml.RestoreDefaultXmlPath();
            }
        }

        public OemCapture()
        {
            Id = ReportsId.OEM_CAPTURE;
            Name = "OEM Capture";
            ShortName = "Oem";
            GuiMode = true;
        }

        public override byte[] ExecuteReport(RichTextBoxProxy rb, TextBox txtLog)
        {
            try
            {
                int columnMargin = 3;
                Column[] col = new Column[3];
                col[0].Size = 50;
                col[1].Size = 20;
                col[2].Size = 40;

                CmdTxt[] cmdTxt = OemCaptureXml.LoadAndParseOemCaptureXmlFile(OemCaptureXml.OemCaptureXmlPath);

                if (cmdTxt == null)
                {
                    throw new XmlException("Could not find any valid command entries!");
                }

                //output table header:
                rb.AppendText("Command Info".PadRight(col[0].Size + columnMargin));
                rb.AppendText("Argument".PadRight(col[1].Size + columnMargin));
                rb.AppendText("Response Value");
                rb.AppendText("\r\n");
                rb.AppendText("------------".PadRight(col[0].Size + columnMargin));
                rb.AppendText("--------".PadRight(col[1].Size + columnMargin));
                rb.AppendText("--------------" + "\r\n");

                for (int i = 0; i < cmdTxt.Length; i++)
                {
                    try
                    {
                        //read/write:
                        MeDiag.SMBusCommand_OEMCapture(i, ref cmdTxt);
                        col[1].Text = string.Format("{0} ", cmdTxt[i].reqArgs);

                        //print response value:
                        col[2].Text = cmdTxt[i].respTxt;

                        //color black:
                        col[1].Color = Color.Black;
                        col[2].Color = Color.Black;
                    }
                    catch (Exception e)
                    {
                        col[1].Text = cmdTxt[i].reqArgs;
                        col[2].Text = string.Format("Failed to process command. {0}", e.Message);

                        //color red:
                        col[1].Color = Color.Red;
                        col[2].Color = Color.Red;
                    }
                    finally
                    {
                        //set missing arguments to '-':
                        col[0].Text = cmdTxt[i].info;
                        col[0].Color = Color.Blue;
                        if (col[1].Text.Length == 0) col[1].Text = "-";

                        int maxLines = 0;
                        string[][] s = new string[col.Length][];

                        for (int j = 0; j < col.Length; j++)
                        {
                            col[j] = PreventWordBreak(col[j]);
                            int lines = (int)Math.Ceiling((double)col[j].Text.Length / col[j].Size);

                            if (maxLines < lines)
                            {
                                maxLines = lines;
                            }

                            s[j] = new string[lines];

                            for (int k = 0; k < lines; k++)
                            {
                                if (col[j].Text.Length > col[j].Size)
                                {
                                    s[j][k] = col[j].Text.Substring(0, col[j].Size);
                                    col[j].Text = col[j].Text.Substring(col[j].Size);
                                }
                                else
                                {
                                    s[j][k] = col[j].Text;
                                }
                                s[j][k] = s[j][k].Trim();
                            }
                        }

                        for (int j = 0; j < maxLines; j++)
                        {
                            for (int k = 0; k < col.Length; k++)
                            {
                                if (s[k].Length > j)
                                {
                                    rb.SelectionColor = col[k].Color;
                                    rb.AppendText(s[k][j].PadRight(col[k].Size + columnMargin));
                                }
                                else
                                {
                                    rb.AppendText(string.Empty.PadRight(col[k].Size + columnMargin));
                                }
                            }
                            rb.AppendText(Environment.NewLine);
                        }
                    }

                    int separatorLineLength = col.Aggregate(0, (s, c) => s += c.Size);
                    rb.AppendText(string.Empty.PadRight(separatorLineLength + columnMargin * col.Length, '-'));
                    rb.AppendText(Environment.NewLine);
                }
            }
            catch (FileNotFoundException)
            {
                DialogResult dialogResult;
                if (GuiMode)
                {
                    // Asked on the window's thread: the report runs on the reports' worker, and
                    // under Mono a message box shown from it freezes the program.
                    var window = Application.OpenForms.OfType<MeDiag>().First();
                    dialogResult = (DialogResult)window.Invoke(new Func<DialogResult>(() => MessageBox.Show(window,
                        string.Format("Could not find:{1}{0}{1}{1}Do you want to create exemplary xml file and run it?",
                        OemCaptureXml.OemCaptureXmlPath, Environment.NewLine),
                        "XML file not found",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question)));
                }
                else
                {
                    using(var testsRequester = new TestsRequester())
                    {
                        testsRequester.ShowingDialogBox = true;
                        dialogResult = testsRequester.ShowDialog(string.Format("Do you want to create exemplary xml file and run it?{0}O - Ok, C - Cancel.", Environment.NewLine),
                                                                      string.Format("Could not find: {0}!", OemCaptureXml.OemCaptureXmlPath),
                                                                      okCancel: true, enableInput: true);
                    }
                }

                if (dialogResult == DialogResult.Yes || dialogResult == DialogResult.OK)
                {
                    //saving default config file:
                    OemCaptureXml.SaveDefaultOemCaptureXmlFile(OemCaptureXml.OemCaptureXmlPath);

                    //rerun report:
                    return new OemCapture().ExecuteReport(rb, txtLog);
                }
            }

            HighlightReportBytes(rb);
            return new byte[0];
        }

        Column PreventWordBreak(Column col)
        {
            //for each line:
            for (int i = 1; col.Text.Length > col.Size * i; i++)
            {
                int space = col.Size * i;

                //for each line, find last space:
                for (; space > col.Size * (i - 1) && col.Text[space] != ' '; space--);

                //if found:
                if (space > col.Size * (i - 1))
                {
                    int empty = col.Size * i - space;

                    //remove space:
                    col.Text = col.Text.Remove(space, 1);

                    //add empty character to compensate for removed space:
                    col.Text = col.Text.Insert(space, string.Empty.PadRight(empty));
                }
            }
            return col;
        }
    }
}
