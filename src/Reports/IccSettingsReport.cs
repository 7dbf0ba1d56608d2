using System.Windows.Forms;
using System.Xml.Linq;
using Common;
using BELBERIA.Reports;
namespace BELBERIA.Reports {
    partial class IccSettingsReport : Report  {
       
    #region ICCRegisters declaration

        //Register list for SPS4.0
        readonly ICCRegisterEntry[] listICCRegisters_SPS40 =
        {
            new ICCRegisterEntry {
                // The SPS4.0 list has eight entries holding 61 names, because the third entry
                // leaves reg7 unset and the last entry stops at reg5. The fields left out keep
                // their default value, so any code that walks reg0 to reg7 has to expect a gap
                // there. The order of the entries and of the fields inside each entry sets the
                // order the names are read in. Inserting or moving a name shifts every name after
                // it.
                reg0 = "Command Data 1",
                reg1 = "Command Data 2",
                reg2 = "Device Address",
                reg3 = "Programmable Registers",
                reg4 = "Programmable Clock Dividors ( Most Significant Bits)",
                reg5 = "Programmable Clock Dividors ( Least significant byte)",
                reg6 = "STM CSR",
                reg7 = "PCA CSR",
            },
            new ICCRegisterEntry {
                reg0 = "Status Register [0-7]",
                reg1 = "PPU  CSR",
                reg2 = "SPS40 Slot-0 CSR",
                reg3 = "SPS40 Slot-7 CSR",
                reg4 = "Emulator Control Register[8:15]",
                reg5 = "Emulator Control Register[0:7]",
                reg6 = "Enable Test Bus",
                reg7 = "Test Bus",
            },
            new ICCRegisterEntry {
                reg0 = "Mirror NACK_FAIL counter",
                reg1 = "Normal Mode Current Set A",
                reg2 = "Normal Mode Current Set B",
                reg3 = "Normal Mode Current Set C",
                reg4 = "Normal Mode Current Set D",
                reg5 = "Normal Mode Current Set E" ,
                reg6 = "Normal Mode Current Set F",
            },
            new ICCRegisterEntry {
                reg0 = "Normal Mode Current Spare Set 001" ,
                reg1 = "Normal Mode Current Spare Set 010 ",
                reg2 = "Normal Mode Current Spare Set 011",
                reg3 = "Normal Mode Current Spare Set 100",
                reg4 = "Normal Mode Current Spare Set 101",
                reg5 = "Normal Mode Current Spare Set 110",
                reg6 = "U file to VHGC (Command Data 1: Voltage)",
                reg7 = "CFGA Voltage (Command Data 2: Spare)",
            },
            new ICCRegisterEntry {
                reg0 = "CFGB Voltage (Command Data 1: Voltage)",
                reg1 = "CFGC Voltage (Command Data 1: Voltage)",
                reg2 = "CFGD Voltage (Command Data 1: Voltage)",
                reg3 = "CFGE Voltage (Command Data 1: Voltage)",
                reg4 = "CFGF Voltage (Command Data 1: Voltage)",
                reg5 = "Ramp Voltage Set Value",
                reg6 = "Bit_Level Voltage Set Value",
                reg7 = "Pin Name Voltage Set Value",
            },
            new ICCRegisterEntry {
                reg0 = "SPARE",
                reg1 = "Upper Bound Comparator Voltage",
                reg2 = "Lower Bound Comparator Voltage",
                reg3 = "PPU COMP Window Voltage Upper Bound",
                reg4 = "PPU COMP Window Voltage Lower Bound",
                reg5 = "Pin-1 Comparator Voltage",
                reg6 = "Pin-2 Comparator Voltage",
                reg7 = "Pin-3 Comparator Voltage",
            },
            new ICCRegisterEntry {
                reg0 = "Pin-4 Comparator Voltage",
                reg1 = "Pin-5 Comparator Voltage",
                reg2 = "Vby4 Offset Value",
                reg3 = "Vby4 Offset sign Value (Command Data 2: Voltage)",
                reg4 = "VHD Force Voltage high Limit",
                reg5 = "VHD Force Voltage low Limit",
                reg6 = "Test Bus Register [0]",
                reg7 = "Test Bus Register [1]",
            },
            new ICCRegisterEntry {
                reg0 = "Test Bus Register [2]",
                reg1 = "Test Bus Register [3]",
                reg2 = "Test Bus Register [4]",
                reg3 = "Test Bus Register [5]",
                reg4 = "Test Bus Register [6]",
                reg5 = "DET Register (Command Data 2: Discrete Pin Data)",
            },
        };

        //Register list for SPS5.0
        readonly ICCRegisterEntry[] listICCRegisters_SPS50 =
        {
            new ICCRegisterEntry {
                // The SPS5.0 list has eleven entries. The first ten fill all eight fields and the
                // last holds only reg0, giving 81 names (10 × 8 + 1). The first entry matches the
                // SPS4.0 list word for word. After that the layouts differ: the slot CSR range
                // ends at Slot-15 instead of Slot-7, and the per-rail voltages are split into high
                // and low halves. A name therefore cannot be looked up at the same position in
                // both lists.
                reg0 = "Command Data 1",
                reg1 = "Command Data 2",
                reg2 = "Device Address",
                reg3 = "Programmable Registers",
                reg4 = "Programmable Clock Dividors ( Most Significant Bits)",
                reg5 = "Programmable Clock Dividors ( Least significant byte)",
                reg6 = "STM CSR",
                reg7 = "PCA CSR",
            },

            new ICCRegisterEntry {
                reg0 = "Status Register [0-7]",
                reg1 = "PPU  CSR",
                reg2 = "SPS50/SPS51 Slot-0 CSR",
                reg3 = "SPS50/SPS51 Slot-15 CSR",
                reg4 = "MCLT CSR",
                reg5 = "SPS Emulator Control",
                reg6 = "Mirror NACK_FAIL counter",
                reg7 = "SPS50/SPS51 Emulator Control",
            },
          
            new ICCRegisterEntry {
                reg0 = "DVEC",
                reg1 = "Interval Timer",
                reg2 = "Backplane Test Mux and SPS Emulator Control",
                reg3 = "Normal Mode Current Set A",
                reg4 = "Normal Mode Current Set B",
                reg5 = "Normal Mode Current Set C",
                reg6 = "Normal Mode Current Set D",
                reg7 = "Normal Mode Current Set E"
            },
            new ICCRegisterEntry {
                reg0 = "Normal Mode Current Set F" ,
                reg1 = "Normal Mode Current Spare Set 001",
                reg2 = "Normal Mode Current Spare Set 010",
                reg3 = "Normal Mode Current Spare Set 011",
                reg4 = "Normal Mode Current Spare Set 100",
                reg5 = "Normal Mode Current Spare Set 101",
                reg6 = "Normal Mode Current Spare Set 110",
                reg7 = "D Voltage (Voltage High)",
            },
            new ICCRegisterEntry {
                reg0 = "D Voltage (Voltage Low)",
                reg1 = "E Voltage (Voltage High)",
                reg2 = "E Voltage (Voltage Low)",
                reg3 = "F Voltage (Voltage High)",
                reg4 = "F Voltage (Voltage Low)",
                reg5 = "G Voltage (Voltage High)",
                reg6 = "G Voltage (Voltage Low)",
                reg7 = "H Voltage (Voltage High)",
            },
           new ICCRegisterEntry {
               reg0 = "H Voltage (Voltage Low)",
               reg1 = "Ramp value (Voltage High)" ,
               reg2 = "Ramp value (Voltage Low)",
               reg3 = "Pins Value (Voltage High)",
               reg4 = "Pins Value (Voltage Low)",
               reg5 = "Bit Level value (Voltage High)",
               reg6 = "Bit Level value (Voltage Low)",
               reg7 = "U Voltage (Voltage High)",
           },
            new ICCRegisterEntry {
                reg0 = "U Voltage (Voltage Low)",
                reg1 = "V Voltage (Voltage High)",
                reg2 = "V Voltage (Voltage Low)",
                reg3 = "W Voltage (Voltage High)",
                reg4 = "W Voltage (Voltage Low)",
                reg5 = "X Voltage (Voltage High)",
                reg6 = "X Voltage (Voltage Low)",
                reg7 = "Y Voltage (Voltage High)",
            },
            new ICCRegisterEntry {
                reg0 = "Y Voltage (Voltage Low)",
                reg1 = "Z Voltage (Voltage High)",
                reg2 = "Z Voltage (Voltage Low)",
                reg3 = "SPARE",
                reg4 = "Upper Bound Comparator Voltage",
                reg5 = "Lower Bound Comparator Voltage",
                reg6 = "Pin-1 Comparator Voltage",
                reg7 = "Pin-2 Comparator Voltage",
            },
            new ICCRegisterEntry {
                reg0 = "Pin-3 Comparator Voltage",
                reg1 = "Pin-4 Comparator Voltage",
                reg2 = "Pin-5 Comparator Voltage",
                reg3 = "Vby4 Offset Value",
                reg4 = "Vby4 Offset sign Value (Command Data 2: Voltage)",
                reg5 = "PPU COMP Window Voltage Upper Bound",
                reg6 = "PPU COMP Window Voltage Lower Bound",
                reg7 = "VHD Force Voltage high Limit",
            },
            new ICCRegisterEntry {
                reg0 = "VHD Force Voltage low Limit",
                reg1 = "Test Bus Register [0]",
                reg2 = "Test Bus Register [1]",
                reg3 = "Test Bus Register [2]",
                reg4 = "Test Bus Register [3]",
                reg5 = "Test Bus Register [4]",
                reg6 = "Test Bus Register [5]",
                reg7 = "Test Bus Register [6]",
            },
            new ICCRegisterEntry {
                reg0 = "DET Register (Command Data 2: Discrete Pin Data)",
            },
        };

        #endregion

        /// <summary>
        /// Picks the register name list for the given server segment. The whole choice rests on one
        /// comparison against Seg16, so adding a segment needs no change here as long as its enum
        /// value is ordered correctly.
        /// </summary>
        IccSettingsReport.ICCRegisterEntry[] GetIccRegistersList(ServerSegment ss) { 
            // This compares the underlying enum values, not names. Seg16 and every segment whose
            // value is greater get the SPS5.0 list. Any value below Seg16, including an undefined
            // or default value cast into the enum, falls through to the SPS4.0 list.
            if (ss >= ServerSegment.Seg16) {
                // This returns the field's own array instance, not a copy. The readonly modifier
                // only stops the field from being reassigned, so a caller that writes into the
                // array or its entries would change the names for every later report.
                return listICCRegisters_SPS50;
            }
            // Every segment ordered before Seg16 shares this one array, with the same rule that
            // callers must not modify it.
            return listICCRegisters_SPS40;
        }
    }
}
