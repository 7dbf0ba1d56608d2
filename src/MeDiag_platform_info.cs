/*
 * Event handlers for the IDLM tab. They read chipset and PID values from the firmware into six hex
 * text boxes, check those values and export them with the customer fields through _idlm, dump the
 * PID list of an IDLM binary into listViewIDLMDump, and search that list. The six text boxes are
 * the shared input: Get Chipset Info fills or empties them, and Export and Search refuse to run
 * unless all six hold text. Display fills both _idlm.pidList and the list view, and Search needs
 * it to have run, since it loops over pidList's length but compares against the list view's
 * sub-item text. Every outcome is reported as a line appended to txtRes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace BELBERIA
{
    public partial class MeDiag : Form
    {
        #region IDLM event handlers

        /// <summary>
        /// Setting Handled for any key that isHexChar rejects keeps that character out of the box,
        /// so typed PID text stays parseable by the base-16 conversions in Export and Search.
        /// </summary>
        private void textBoxIDLMPID2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!isHexChar(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same hex-only filter as PID2, here for the fourth PID word.
        /// </summary>
        private void textBoxIDLMPID3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!isHexChar(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void listViewIDLMDump_KeyDown(object sender, KeyEventArgs e)
        {
            // The modifier test is an exact match, so Ctrl+A selects every row but Ctrl+Shift+A
            // falls through.
            if ((e.KeyCode == Keys.A) && (Control.ModifierKeys == Keys.Control))
            {
                foreach (ListViewItem item in listViewIDLMDump.Items)
                {
                    item.Selected = true;
                }

                // Focusing the list makes the new selection show as highlighted.
                listViewIDLMDump.Select();

                // Marks the keystroke as dealt with so the list's own key processing does not act
                // on it as well.
                e.Handled = true;
            }
            if ((e.KeyCode == Keys.C) && (Control.ModifierKeys == Keys.Control))
            {
                // Ctrl+C copies the selected rows, such as those picked with Ctrl+A above.
                copySelectedItemsToClipboard(listViewIDLMDump);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Get chipset Vendor ID, Device ID and PIDs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonIDLMGetChipsetInfo_Click(object sender, EventArgs e)
        {
            try
            {
                Common.Communication.Diagnostic.IDLMGetPidResponse idlmGetPidResponse;
                int smbusStatus;

                // A status of 0 is the only success case, and the response fields are read only
                // then.
                smbusStatus = SMBusCommand_IDLMGetPid(out idlmGetPidResponse);
                if (smbusStatus == 0)
                {
                    // The vendor ID is a fixed value rather than one taken from the response. "X4"
                    // writes it as four upper-case hex digits, giving "8086".
                    textBoxIDLMChipsetVendorID.Text = 0x8086.ToString("X4");
                    textBoxIDLMChipsetDeviceID.Text = idlmGetPidResponse.DeviceId.ToString("X4");
                    // "X8" pads each PID word to eight hex digits, so 0x1A2B shows as "00001A2B".
                    // The export and search handlers parse this form back with base 16.
                    textBoxIDLMPID0.Text = idlmGetPidResponse.Umchid0.ToString("X8");
                    textBoxIDLMPID1.Text = idlmGetPidResponse.Umchid1.ToString("X8");
                    textBoxIDLMPID2.Text = idlmGetPidResponse.Umchid2.ToString("X8");
                    textBoxIDLMPID3.Text = idlmGetPidResponse.Umchid3.ToString("X8");
                }
                else
                {
                    // Emptying all six boxes on failure makes a later Export or Search stop with
                    // "Chipset information is not available" instead of using stale values.
                    textBoxIDLMChipsetVendorID.Text = "";
                    textBoxIDLMChipsetDeviceID.Text = "";
                    textBoxIDLMPID0.Text = "";
                    textBoxIDLMPID1.Text = "";
                    textBoxIDLMPID2.Text = "";
                    textBoxIDLMPID3.Text = "";

                    txtRes.AppendText("ERROR: Chipset information couldn't be received.\r\nPlease check if firmware is running in recovery mode.\r\n");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the SMBus call or the response fields go to the form's common
                // handler instead of escaping the click event.
                DefaultExceptionHandler(ex, null);
            }
        }

        /// <summary>
        /// Export a BIOS/OEM provided binary to the FW file system for FW use.
        /// </summary>
        private void buttonExportPlatformInfo_Click(object sender, EventArgs e)
        {
            try
            {
                IDLM_STATUS status;
                IDLM.PID_DATA_RECORD_2_0 sPidInfo;

                // The record carries the customer fields and, when all six boxes are filled, the
                // chipset IDs and the four PID words.
                sPidInfo = new IDLM.PID_DATA_RECORD_2_0();

                sPidInfo.CompanyName = textBoxIDLMCompanyName.Text;
                sPidInfo.ContactName = textBoxIDLMContactName.Text;
                sPidInfo.ContactEmail = textBoxIDLMContactEmail.Text;
                // All six boxes must hold text. A single empty one skips both the check and the
                // export.
                if (textBoxIDLMChipsetVendorID.Text != ""
                    && textBoxIDLMChipsetDeviceID.Text != ""
                    && textBoxIDLMPID0.Text != ""
                    && textBoxIDLMPID1.Text != ""
                    && textBoxIDLMPID2.Text != ""
                    && textBoxIDLMPID3.Text != "")
                {
                    // Base-16 parsing turns "1A2B" into 0x1A2B (6699). Text that is not hex, or
                    // that exceeds FFFF for the 16-bit IDs or FFFFFFFF for the PID words, throws
                    // and lands in the catch below.
                    sPidInfo.ChipsetVendorID = Convert.ToUInt16(textBoxIDLMChipsetVendorID.Text, 16);
                    sPidInfo.ChipsetDeviceID = Convert.ToUInt16(textBoxIDLMChipsetDeviceID.Text, 16);
                    sPidInfo.PID = new uint[4];
                    sPidInfo.PID[0] = Convert.ToUInt32(textBoxIDLMPID0.Text, 16);
                    sPidInfo.PID[1] = Convert.ToUInt32(textBoxIDLMPID1.Text, 16);
                    sPidInfo.PID[2] = Convert.ToUInt32(textBoxIDLMPID2.Text, 16);
                    sPidInfo.PID[3] = Convert.ToUInt32(textBoxIDLMPID3.Text, 16);

                    // The chipset check gates the export, and only OK goes on. The all-Fs case
                    // therefore also stops the export, after printing its warning.
                    status = _idlm.CheckChipsetInfo(sPidInfo);
                    switch (status)
                    {
                        case IDLM_STATUS.NO_INTEL_CHIPSET:
                            txtRes.AppendText("ERROR: Non-Intel chipset found.\r\n");
                            break;
                        case IDLM_STATUS.FFS_PID_VALUE:
                            txtRes.AppendText("WARNING: All or part of the PID is all Fs.\r\nThis value is unlikely and could indicate a problem.\r\n");
                            break;
                        case IDLM_STATUS.OK:
                            break;
                        default:
                            txtRes.AppendText("ERROR: Invalid chipset information.\r\n");
                            break;
                    }
                    if (status == IDLM_STATUS.OK)
                    {

                        // The record is passed by ref because the export can write customer fields
                        // back into it, and the appended case below copies them to the boxes.
                        status = _idlm.ExportPlatformInfo(ref sPidInfo);

                        switch (status)
                        {
                            case IDLM_STATUS.FILE_NOT_FOUND:
                                txtRes.AppendText("ERROR: A file name must be provided.\r\n");
                                break;
                            case IDLM_STATUS.FILE_OPEN_FAILURE:
                                txtRes.AppendText("ERROR: Unable to open file.\r\n");
                                break;
                            case IDLM_STATUS.CORRUPTED_FILE:
                                txtRes.AppendText("ERROR: End of file encountered when reading record.\r\n");
                                break;
                            case IDLM_STATUS.NO_CUSTOMMER_INFO:
                                txtRes.AppendText("ERROR: Customer information is not available.\r\n");
                                break;
                            case IDLM_STATUS.NO_INTEL_CHIPSET:
                                txtRes.AppendText("ERROR: Non-Intel chipset found in first record.\r\n");
                                break;
                            case IDLM_STATUS.BAD_PID_HEADER:
                                txtRes.AppendText("ERROR: Invalid marker found in first record.\r\n");
                                break;
                            case IDLM_STATUS.SUCCESSFULLY_CREATED:
                                txtRes.AppendText("INFO: Platform information successfully created.\r\n");
                                break;
                            case IDLM_STATUS.SUCCESSFULLY_APPENDED:
                                txtRes.AppendText("INFO: Platform information successfully appended.\r\n");
                                break;
                            default:
                                txtRes.AppendText("ERROR: Platform information couldn't be exported.\r\n");
                                break;
                        }
                        // Only an append refreshes the customer boxes. It replaces what the user
                        // typed with the values now held in sPidInfo.
                        if (status == IDLM_STATUS.SUCCESSFULLY_APPENDED)
                        {
                            //update customer information fields
                            textBoxIDLMCompanyName.Text = sPidInfo.CompanyName;
                            textBoxIDLMContactName.Text = sPidInfo.ContactName;
                            textBoxIDLMContactEmail.Text = sPidInfo.ContactEmail;
                        }
                    }
                }
                else
                {
                    txtRes.AppendText("ERROR: Chipset information is not available.\r\n");
                }
            }
            catch (Exception ex)
            {
                // Format and overflow errors from the Convert calls above end here as well.
                DefaultExceptionHandler(ex, null);
            }
        }

        /// <summary>
        /// Extract a IDLM binary in the FW file system and display it.
        /// </summary>
        private void buttonIDLMDisplay_Click(object sender, EventArgs e)
        {
            try
            {
                IDLM_STATUS status;
                Int32 i;

                // Clearing first means a failed dump leaves the list empty rather than showing an
                // older PID list.
                listViewIDLMDump.Items.Clear();

                // pidList is filled by ref and kept on _idlm, so Search can later loop over its
                // length. txtRes is handed in for the dump to write to.
                status = _idlm.DumpIDLMInfo(ref _idlm.pidList, txtRes);
                switch (status)
                {
                    case IDLM_STATUS.OK:
                        //populate listView PID List (display in Hex)
                        for (i = 0; i < _idlm.pidList.pid.Length; i++)
                        {
                            // Rows are labelled from 1 with three digits, so index 0 shows as
                            // "PID[001]:", and the second argument sets the row's image index to
                            // i. The four sub-items added next sit at indexes 1 to 4, one per PID
                            // word, and Search compares against them.
                            listViewIDLMDump.Items.Add("PID[" + (i + 1).ToString("D3") + "]:", i);
                            listViewIDLMDump.Items[i].SubItems.Add(_idlm.pidList.pid[i][0].ToString("X8"));
                            listViewIDLMDump.Items[i].SubItems.Add(_idlm.pidList.pid[i][1].ToString("X8"));
                            listViewIDLMDump.Items[i].SubItems.Add(_idlm.pidList.pid[i][2].ToString("X8"));
                            listViewIDLMDump.Items[i].SubItems.Add(_idlm.pidList.pid[i][3].ToString("X8"));
                        }
                        txtRes.AppendText("INFO: PID List in an IDLM binary successfully displayed.\r\n");
                        break;
                    case IDLM_STATUS.FILE_NOT_FOUND:
                        txtRes.AppendText("ERROR: A file name must be provided.\r\n");
                        break;
                    case IDLM_STATUS.FILE_OPEN_FAILURE:
                        txtRes.AppendText("ERROR: Unable to open file.\r\n");
                        break;
                    case IDLM_STATUS.FILE_READ_FAILURE:
                        txtRes.AppendText("ERROR: Failed to read the entire file.\r\n");
                        break;
                    case IDLM_STATUS.CORRUPTED_FILE:
                        txtRes.AppendText("ERROR: Invalid module format.\r\n");
                        break;
                    case IDLM_STATUS.BAD_PID_HEADER:
                        txtRes.AppendText("ERROR: Invalid PID section data marker.\r\n");
                        break;
                    default:
                        txtRes.AppendText("ERROR: PID list in IDLM binary couldn't be displayed.\r\n");
                        break;
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null);
            }
        }

        /// <summary>
        /// Search for a PID record in the PID List.
        /// </summary>
        private void buttonIDLMSearch_Click(object sender, EventArgs e)
        {
            try
            {
                IDLM.PID_DATA_RECORD_2_0 pidEntry;

                // The record only holds the parsed input. The vendor and device IDs are parsed
                // too, so bad hex there still throws, but only the four PID words take part in the
                // match.
                pidEntry = new IDLM.PID_DATA_RECORD_2_0();

                if (textBoxIDLMChipsetVendorID.Text != ""
                    && textBoxIDLMChipsetDeviceID.Text != ""
                    && textBoxIDLMPID0.Text != ""
                    && textBoxIDLMPID1.Text != ""
                    && textBoxIDLMPID2.Text != ""
                    && textBoxIDLMPID3.Text != "")
                {
                    pidEntry.ChipsetVendorID = Convert.ToUInt16(textBoxIDLMChipsetVendorID.Text, 16);
                    pidEntry.ChipsetDeviceID = Convert.ToUInt16(textBoxIDLMChipsetDeviceID.Text, 16);
                    pidEntry.PID = new uint[4];
                    pidEntry.PID[0] = Convert.ToUInt32(textBoxIDLMPID0.Text, 16);
                    pidEntry.PID[1] = Convert.ToUInt32(textBoxIDLMPID1.Text, 16);
                    pidEntry.PID[2] = Convert.ToUInt32(textBoxIDLMPID2.Text, 16);
                    pidEntry.PID[3] = Convert.ToUInt32(textBoxIDLMPID3.Text, 16);

                    // A null or empty pidList means Display has not produced a PID list yet.
                    if (_idlm.pidList.pid != null && _idlm.pidList.pid.Length > 0)
                    {
                        int i;
                        for (i = 0; i < _idlm.pidList.pid.Length; i++)
                        {
                            // Each row's four sub-item texts are parsed back from hex and must all
                            // equal the entered words. The first matching row wins.
                            if ((pidEntry.PID[0] == Convert.ToUInt32(listViewIDLMDump.Items[i].SubItems[1].Text, 16))
                            && (pidEntry.PID[1] == Convert.ToUInt32(listViewIDLMDump.Items[i].SubItems[2].Text, 16))
                            && (pidEntry.PID[2] == Convert.ToUInt32(listViewIDLMDump.Items[i].SubItems[3].Text, 16))
                            && (pidEntry.PID[3] == Convert.ToUInt32(listViewIDLMDump.Items[i].SubItems[4].Text, 16)))
                            {
                                //Clear any previously selected PID record. 
                                listViewIDLMDump.SelectedItems.Clear();

                                // The match is selected, the list is focused so the selection
                                // shows, and the row is scrolled into view.
                                listViewIDLMDump.Items[i].Selected = true;
                                listViewIDLMDump.Select();
                                listViewIDLMDump.Items[i].EnsureVisible();
                                break;
                            }
                        }

                        // The loop can leave i below the list length only through the break, which
                        // is how a hit is told from a miss. For example, with 3 records and no
                        // match, i ends at 3.
                        if (i < _idlm.pidList.pid.Length)
                        {
                            txtRes.AppendText("INFO: PID information has successfully been found.\r\n");
                        }
                        else
                        {
                            txtRes.AppendText("ERROR: PID information has not been found.\r\n");
                        }
                    }
                    else
                    {
                        txtRes.AppendText("ERROR: IDLM information is not available.\r\n");
                    }
                }
                else
                {
                    txtRes.AppendText("ERROR: Chipset information is not available.\r\n");
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler(ex, null);
            }
        }

        #endregion // IDLM event handlers
    }
}
