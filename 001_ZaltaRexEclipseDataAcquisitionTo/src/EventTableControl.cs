/*
 * A user control that lists event logs in a read-only grid bound to a BindingList. Assigning
 * DataLogMode subscribes to that mode's EventLogReceived. Each log is wrapped in an
 * EventTableEventLog and added on the UI thread through AddEventToEventTable, which numbers it.
 * The grid then scrolls to the newest row. Subclasses override the receive handler to change how a
 * row is built, and SetEventTable and GetEventTable load or copy out the whole list.
 */
using ZaltaRex.Devices;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
    internal class EventTableControl : UserControl
    {
        private IContainer components;
        private GroupBox groupBox;
        private DataGridView dataGridView;
        private DataLogMode dataLogMode;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            // Released here so the mode no longer adds rows to a disposed table.
            if (disposing)
                this.DataLogMode = null;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox = new GroupBox();
            this.dataGridView = new DataGridView();
            this.groupBox.SuspendLayout();
            ((ISupportInitialize) this.dataGridView).BeginInit();
            this.SuspendLayout();
            this.groupBox.AutoSize = true;
            this.groupBox.Controls.Add((Control) this.dataGridView);
            this.groupBox.Dock = DockStyle.Fill;
            this.groupBox.Location = new Point(0, 0);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new Size(452, 341);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.Location = new Point(3, 16);
            this.dataGridView.Margin = new Padding(10);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridView.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView.ScrollBars = ScrollBars.Vertical;
            this.dataGridView.Size = new Size(446, 322);
            this.dataGridView.TabIndex = 1;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add((Control) this.groupBox);
            this.Name = "EclipseBoardUserControlCombine";
            this.Size = new Size(452, 341);
            this.groupBox.ResumeLayout(false);
            ((ISupportInitialize) this.dataGridView).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The grid builds its columns from the bound list, and they are then looked up by name.
        /// This means EventTableEventLog must expose Number, Timestamp, Event and Status
        /// properties, or these lookups fail.
        /// </summary>
        public EventTableControl()
        {
            this.InitializeComponent();
            this.EventTable = new BindingList<EventTableEventLog>();
            this.dataGridView.DataSource = (object) this.EventTable;
            this.dataGridView.Columns["Number"].HeaderText = "#";
            this.dataGridView.Columns["Timestamp"].Visible = false;
            this.dataGridView.Columns["Number"].Width = 50;
            this.dataGridView.Columns["Event"].Width = 200;
            this.dataGridView.Columns["Status"].Width = 1000;
            this.dataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(DataGridView_RowsAdded);
        }

        public virtual DataLogMode DataLogMode
        {
            get
            {
                return this.dataLogMode;
            }
            // The handler moves from the replaced mode to the new one; null only removes it.
            set
            {
                if (this.dataLogMode != null)
                    this.dataLogMode.EventLogReceived -= new EventHandler<EventLogReceivedEventArgs>(DataLogMode_EventLogReceived);
                this.dataLogMode = value;
                if (value == null)
                    return;
                dataLogMode.EventLogReceived += new EventHandler<EventLogReceivedEventArgs>(DataLogMode_EventLogReceived);
            }
        }

        public string BoardName
        {
            get
            {
                return this.groupBox.Text;
            }
            set
            {
                this.groupBox.Text = value;
            }
        }

        /// <summary>
        /// This is the grid's data source: rows added to or cleared from this list show up in the
        /// grid.
        /// </summary>
        protected BindingList<EventTableEventLog> EventTable { get; set; }

        /// <summary>
        /// All rows are replaced with the array as given. Number values are kept, not renumbered.
        /// </summary>
        public virtual void SetEventTable(EventTableEventLog[] eventLogArray)
        {
            this.EventTable.Clear();
            foreach (EventTableEventLog eventLog in eventLogArray)
                this.EventTable.Add(eventLog);
        }

        /// <summary>
        /// Returns a new array of the current rows in order. Later adds or clears do not change its
        /// length.
        /// </summary>
        public virtual EventTableEventLog[] GetEventTable()
        {
            EventTableEventLog[] eventTableEventLogArray = new EventTableEventLog[this.EventTable.Count];
            this.EventTable.CopyTo(eventTableEventLogArray, 0);
            return eventTableEventLogArray;
        }

        public virtual void ClearEventTable()
        {
            this.EventTable.Clear();
        }

        /// <summary>
        /// Numbering is 1-based from the count before the add: with 3 rows, the new one is numbered
        /// "4". After ClearEventTable, numbering starts again at 1.
        /// </summary>
        protected virtual void AddEventToEventTable(EventTableEventLog eventLog)
        {
            if (eventLog.Event == string.Empty)
                eventLog.Event = "Status OK";
            eventLog.Number = (this.EventTable.Count + 1).ToString();
            this.EventTable.Add(eventLog);
        }

        /// <summary>
        /// Setting the first shown row to the last index scrolls the grid so the newest row is in
        /// view.
        /// </summary>
        protected virtual void DataGridView_RowsAdded(object sender, EventArgs e)
        {
            this.dataGridView.FirstDisplayedScrollingRowIndex = this.dataGridView.RowCount - 1;
        }

        /// <summary>
        /// BeginInvoke queues the add on the UI thread, because the list is bound to the grid.
        /// </summary>
        protected virtual void DataLogMode_EventLogReceived(object sender, EventLogReceivedEventArgs e)
        {
            this.BeginInvoke((Delegate) new MethodInvoker(() => this.AddEventToEventTable(new EventTableEventLog(e.EventLog))));
        }
    }
}
