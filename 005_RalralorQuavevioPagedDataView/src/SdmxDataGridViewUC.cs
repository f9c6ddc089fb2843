namespace Ralralor.Quavevio.PagedDataView
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Forms;

    using Ralralor.Quavevio.PagedDataView.Properties;

    /// <summary>
    /// Provide a UI that paged data.
    /// </summary>
    public partial class SdmxDataGridViewUC : UserControl
    {
        #region Fields

        /// <summary>
        /// The paged wrapper.
        /// </summary>
        private IPagedWrapper _pagedWrapper;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public SdmxDataGridViewUC()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the paged wrapper.
        /// </summary>
        public IPagedWrapper PagedWrapper
        {
            get
            {
                return this._pagedWrapper;
            }

            set
            {
                // The wrapper is not disposed when it is replaced; the caller keeps ownership of
                // it.
                this._pagedWrapper = value;
                // Reset clears the previous columns and rows before the new columns are added.
                this.Reset();
                if (this._pagedWrapper != null)
                {
                    this.SetupSimpleTable();
                }
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Reset the state of this object.
        /// </summary>
        public void Reset()
        {
            // Columns are cleared first; RowCount is then set to zero, so no cells of the old
            // wrapper are asked for.
            this.dataGridView.Columns.Clear();
            this.dataGridView.RowCount = 0;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView = new DataGridView();
            ((ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();

            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor =
                ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridView.Size = new System.Drawing.Size(503, 275);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.VirtualMode = true;
            this.dataGridView.CellValueNeeded += this.DataGridViewCellValueNeeded;

            // 
            // SdmxDataGridViewUc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Controls.Add(this.dataGridView);
            this.Name = "SdmxDataGridViewUC";
            this.Size = new System.Drawing.Size(503, 275);
            ((ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This is called when the grid ask for a cell value. This method is called from the main thread (the UI thread). 
        /// Performance is of essence here and <see cref="DataGridViewCellValueEventArgs"/> are provides the row and column index and let us know if the control is about to request the row
        /// and column header values, which are the only two conditions when this will return a null value from the <see cref="_pagedWrapper"/>
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void DataGridViewCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // A negative index means a header cell, and header cells get no value from the
            // wrapper.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                // this means it asked for the header values
                return;
            }
            // GetRecord reads a missing page on the UI thread, so scrolling into an unloaded page
            // blocks until it has been read.
            e.Value = this._pagedWrapper.GetRecord(e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// This method adds the columns of the paged wrapper to the <see cref="DataGridView"/> control.
        /// </summary>
        private void SetupSimpleTable()
        {
            // One text column per field, named after the field, in wrapper order.
            for (int i = 0, len = this._pagedWrapper.FieldCount; i < len; i++)
            {
                var column = new DataGridViewTextBoxColumn { HeaderText = this._pagedWrapper.GetName(i) };
                column.Name = column.HeaderText;
                this.dataGridView.Columns.Add(column);
            }

            // set the headers to be read only.
            this.dataGridView.ReadOnly = true;

            // disable headers realign. As this is a paged view with virtual this doesn't really make much sense.
            // Also this avoids is a chicken and egg problem. When setting the row count as well when we resize the columns we get a lot of requests we are not equipped to answer. 
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // disable row header resize. This is also just for display. So we don't need this.
            this.dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            // set the total row count in the grid, for virtual mode.
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            // In virtual mode, setting RowCount makes the grid ask for visible cells at once, so
            // the columns and header sizing must already be in place.
            this.dataGridView.RowCount = (int)this._pagedWrapper.RowCount;
            stopWatch.Stop();
            // The time it took to set the row count is written to the console.
            System.Console.WriteLine(Resources.InfoRowCountElapsedTime0, stopWatch.Elapsed);
        }

        #endregion

        /// <summary>
        /// The data grid view.
        /// </summary>
        private DataGridView dataGridView;
    }
}
