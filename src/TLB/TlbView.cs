namespace TLB
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// The TLB tab: reads the AUX registers over the channel (AUXManager) and shows the PRAM
    /// ranges, the LRU list registers, the TLB table and the LRU list, with the columns picked in
    /// the column lists (ColumnSelector).
    /// </summary>
    public class TlbView : UserControl
    {
        private readonly AUXManager _auxManager = new AUXManager();
        private readonly BackgroundWorker _reader = new BackgroundWorker { WorkerReportsProgress = true };
        private readonly List<ColumnSelector<AUXManager.TLBItem>> _tlbColumns = AUXManager.TLBTableColumns.ToList();
        private readonly List<ColumnSelector<AUXManager.LRUItem>> _lruColumns = AUXManager.LRUListColumns.ToList();
        private readonly Button buttonRead = new Button { Text = "Read", AutoSize = true };
        private readonly Label labelStatus = new Label { AutoSize = true, Margin = new Padding(10, 8, 3, 3) };
        private readonly ListView listPram = new ListView { View = View.Details, FullRowSelect = true, GridLines = true, Dock = DockStyle.Fill };
        private readonly CheckedListBox checkTlbColumns = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly CheckedListBox checkLruColumns = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly DataGridView gridTlb = NewGrid();
        private readonly DataGridView gridLru = NewGrid();
        private List<AUXManager.TLBItem> _tlbItems = new List<AUXManager.TLBItem>();
        private List<AUXManager.LRUItem> _lruItems = new List<AUXManager.LRUItem>();
        private AUXManager.LRUListControl _lruControl;
        private AUXManager.LRUListStatus _lruStatus;

        public TlbView()
        {
            listPram.Columns.Add("Memory", 70);
            listPram.Columns.Add("Base", 90);
            listPram.Columns.Add("Limit", 90);

            AddColumns(gridTlb, checkTlbColumns, _tlbColumns);
            AddColumns(gridLru, checkLruColumns, _lruColumns);

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = false };
            top.Controls.Add(buttonRead);
            top.Controls.Add(labelStatus);

            var left = new TableLayoutPanel { Dock = DockStyle.Left, Width = 260, ColumnCount = 1, RowCount = 6 };
            left.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            left.RowStyles.Add(new RowStyle(SizeType.Absolute, 90));
            left.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            left.RowStyles.Add(new RowStyle(SizeType.Percent, 60));
            left.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            left.RowStyles.Add(new RowStyle(SizeType.Percent, 40));
            left.Controls.Add(new Label { Text = "PRAM", AutoSize = true }, 0, 0);
            left.Controls.Add(listPram, 0, 1);
            left.Controls.Add(new Label { Text = "TLB columns", AutoSize = true }, 0, 2);
            left.Controls.Add(checkTlbColumns, 0, 3);
            left.Controls.Add(new Label { Text = "LRU columns", AutoSize = true }, 0, 4);
            left.Controls.Add(checkLruColumns, 0, 5);

            var tables = new TabControl { Dock = DockStyle.Fill };
            tables.TabPages.Add(new TabPage("TLB table"));
            tables.TabPages.Add(new TabPage("LRU list"));
            tables.TabPages[0].Controls.Add(gridTlb);
            tables.TabPages[1].Controls.Add(gridLru);

            Controls.Add(tables);
            Controls.Add(left);
            Controls.Add(top);

            buttonRead.Click += (s, e) => Read();
            _reader.DoWork += (s, e) => ReadRegisters();
            _reader.ProgressChanged += (s, e) => labelStatus.Text = string.Format("Reading AUX registers... {0} %", e.ProgressPercentage);
            _reader.RunWorkerCompleted += (s, e) => ReadCompleted(e.Error);
        }

        private static DataGridView NewGrid()
        {
            return new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            };
        }

        /// <summary>One grid column per selector, shown when checked in the column list.</summary>
        private static void AddColumns<T>(DataGridView grid, CheckedListBox check, List<ColumnSelector<T>> columns)
        {
            foreach (var column in columns)
            {
                grid.Columns.Add(column.Name, column.Name);
                grid.Columns[column.Name].Visible = column.CheckedByDefault;
                check.Items.Add(column, column.CheckedByDefault);
            }
            check.ItemCheck += (s, e) => grid.Columns[columns[e.Index].Name].Visible = e.NewValue == CheckState.Checked;
        }

        private void Read()
        {
            if (_reader.IsBusy)
                return;
            if (BELBERIA.MeDiag.Channel == null)
            {
                MessageBox.Show("Connect to the ME first.", "TLB", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            buttonRead.Enabled = false;
            _reader.RunWorkerAsync();
        }

        /// <summary>PRAM ranges first (TLB items resolve their PRAM from them), then the LRU list (for "On LRU List"), then the TLB table.</summary>
        private void ReadRegisters()
        {
            _auxManager.Clear();
            _auxManager.ReadInitialInfo();
            var control = _auxManager.ReadLRUListControl();
            var status = _auxManager.ReadLRUListStatus();
            int total = _auxManager.LRUItemsCount + _auxManager.TLBItemsCount, done = 0;

            var lruItems = new List<AUXManager.LRUItem>();
            foreach (var addr in _auxManager.LRUAddresses)
            {
                lruItems.Add(_auxManager.ReadLRUItem(addr));
                Progress(++done, total);
            }

            var tlbItems = new List<AUXManager.TLBItem>();
            for (uint index = 0; index < _auxManager.TLBItemsCount; index++)
            {
                if (AUXManager.IsValidIndex(index))
                    tlbItems.Add(_auxManager.ReadTLBItemAt(index));
                Progress(++done, total);
            }

            _lruControl = control;
            _lruStatus = status;
            _lruItems = lruItems;
            _tlbItems = tlbItems;
        }

        private void Progress(int done, int total)
        {
            if (done % 32 == 0)
                _reader.ReportProgress(100 * done / total);
        }

        private void ReadCompleted(Exception error)
        {
            buttonRead.Enabled = true;
            if (error != null)
            {
                labelStatus.Text = "Reading AUX registers failed: " + error.Message;
                MessageBox.Show(error.Message, "TLB", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            listPram.Items.Clear();
            listPram.Items.Add(new ListViewItem(new[] { PRAMType.M.ToString(), Hex(_auxManager.MPramBaseAddress), Hex(_auxManager.MPramLimitAddress) }));
            listPram.Items.Add(new ListViewItem(new[] { PRAMType.V.ToString(), Hex(_auxManager.VPramBaseAddress), Hex(_auxManager.VPramLimitAddress) }));
            listPram.Items.Add(new ListViewItem(new[] { PRAMType.PROM.ToString(), Hex(_auxManager.PromBaseAddress), Hex(_auxManager.PromLimitAddress) }));

            FillGrid(gridTlb, _tlbColumns, _tlbItems);
            FillGrid(gridLru, _lruColumns, _lruItems);

            labelStatus.Text = string.Format(
                "{0} TLB items ({1} on the LRU list), {2} LRU items; LRU list head {3}, list index {4}, page size bit {5}, IFETCH update disable {6}, LD/ST update disable {7}",
                _tlbItems.Count, _tlbItems.Count(item => item.IsOnLRUList), _lruItems.Count, _lruStatus.HeadOfLRUList,
                _lruControl.ListIndex, _lruControl.ListPageSize, _lruControl.ListIFETCHUpdateDisable, _lruControl.ListLD_STUpdateDisable);
        }

        private static void FillGrid<T>(DataGridView grid, List<ColumnSelector<T>> columns, List<T> items)
        {
            grid.Rows.Clear();
            foreach (var item in items)
                grid.Rows.Add(columns.Select(column => (object)Cell(column.Selector(item), column.Format)).ToArray());
        }

        private static string Cell(object value, string format)
        {
            var formattable = value as IFormattable;
            return format != null && formattable != null ? formattable.ToString(format, null) : Convert.ToString(value);
        }

        private static string Hex(uint value)
        {
            return "0x" + value.ToString("X8");
        }
    }
}
