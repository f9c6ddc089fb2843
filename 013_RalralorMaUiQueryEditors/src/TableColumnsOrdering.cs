namespace Ralralor.Ma.Ui.QueryEditors
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using Ralralor.Ma.Ui.QueryEditors.Properties;

    using TableInstance = Ralralor.Ma.Model.Interface.ITableInstance;

    /// <summary>
    /// Window for changing the column's order
    /// </summary>
    public class TableColumnsOrdering : BaseFormWithIcon, ITableColumnsOrderingDialog
    {
        #region Constants

        /// <summary>
        /// The width of the grid component
        /// </summary>
        private const int GridColumnWidth = 183;

        /// <summary>
        /// The height of the label with the table name
        /// </summary>
        private const int GridHeaderRowHeight = 20;

        /// <summary>
        /// The height of the grid label
        /// </summary>
        private const int GridLabelHeight = 20;

        /// <summary>
        /// The width of the grid panel
        /// </summary>
        private const int GridPanelWidth = 344;

        /// <summary>
        /// The height of the grid rows
        /// </summary>
        private const int GridRowHeight = 20;

        /// <summary>
        /// The width of the grid component
        /// </summary>
        private const int GridWidth = 310;

        /// <summary>
        /// The height of the panel with the picture buttons
        /// </summary>
        private const int PicturePanelHeight = 16;

        /// <summary>
        /// The width of the panel with the picture buttons
        /// </summary>
        private const int PicturePanelWidth = 16;

        #endregion Constants

        #region Fields

        /// <summary>
        /// A Tahoma 10 bold font.
        /// </summary>
        private readonly Font _tahoma10;

        /// <summary>
        /// A Tahoma 8 regular font.
        /// </summary>
        private readonly Font _tahoma8;

        /// <summary>
        /// Reference to the selected instance.
        /// </summary>
        private TableInstance _selectedInstance;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The button OK
        /// </summary>
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        /// The btn Cancel
        /// </summary>
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// The panel where the tables are shown
        /// </summary>
        private System.Windows.Forms.Panel panel1;

        #endregion

        #region Constructors and Destructors

        /// <summary> 
        /// Initializes a new instance of the <see cref="TableColumnsOrdering"/> class. 
        /// </summary>
        public TableColumnsOrdering()
        {
            this.InitializeComponent();

            // Created once and reused by the label and grid of every rebuild, so they live as long
            // as the form.
            this._tahoma10 = new Font(new FontFamily("Tahoma"), 10, FontStyle.Bold);
            this._tahoma8 = new Font(new FontFamily("Tahoma"), 8, FontStyle.Regular);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the query metadata.
        /// </summary>
        /// <value>
        /// The query metadata.
        /// </value>
        public Ralralor.Ma.Model.Interface.IQueryMetadata QueryMetadata { get; set; }

        /// <summary>
        /// Gets the one reference of the <seealso cref="TableInstance"/> that has the given ID.
        /// </summary>
        public TableInstance SelectedInstance
        {
            get
            {
                // The instance is cached on the first successful lookup, so changing
                // TableInstanceID afterwards has no effect. With no match, null is returned and
                // the search repeats on the next read. QueryMetadata must be set before the first
                // read.
                if (this._selectedInstance == null)
                {
                    foreach (var currentInstance in this.QueryMetadata.TableInstances)
                    {
                        if (currentInstance.ID == this.TableInstanceID)
                        {
                            this._selectedInstance = currentInstance;
                            break;
                        }
                    }
                }

                return this._selectedInstance;
            }
        }

        /// <summary>
        /// Gets or sets the one id for the <seealso cref="TableInstance"/> .
        /// The <seealso cref="TableInstance"/> needs to be in the column <seealso cref="QueryMetadata"/> 
        /// </summary>
        public string TableInstanceID { get; set; }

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

            // The fonts are released here rather than with the controls, because every rebuilt
            // label and grid reuses them.
            if (disposing)
            {
                this._tahoma10.Dispose();
                this._tahoma8.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the minimum size and shows the selected table instance.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Width is fixed at GridPanelWidth (344). Height is the panel plus one button: 224 +
            // 23 = 247 at the designer sizes.
            this.MinimumSize = new Size(
                TableColumnsOrdering.GridPanelWidth, this.panel1.Height + this.btnOK.Height);

            // The grid is built on load, so QueryMetadata and TableInstanceID have to be set
            // before the dialog is shown.
            this.AddTableInstance(this.SelectedInstance);
        }

        /// <summary>
        /// Utility method to clear all the given control child controls.
        /// </summary>
        /// <param name="control">
        /// The control.
        /// </param>
        private static void ClearControls(Control control)
        {
            // The whole subtree is collected before anything is disposed. Disposing a control
            // removes it from its parent's Controls, which would change a collection still being
            // enumerated.
            var toBeRemoved = new List<Control>();
            var controlsToBeRemoved = new Stack<Control>();

            foreach (Control currentControl in control.Controls)
            {
                controlsToBeRemoved.Push(currentControl);
            }

            while (controlsToBeRemoved.Count > 0)
            {
                Control currentControl = controlsToBeRemoved.Pop();
                foreach (Control subChildren in currentControl.Controls)
                {
                    controlsToBeRemoved.Push(subChildren);
                }

                toBeRemoved.Add(currentControl);
            }

            foreach (Control currentControl in toBeRemoved)
            {
                currentControl.Dispose();
            }

            control.Controls.Clear();
        }

        /// <summary>
        /// Method to add the table instance.
        /// </summary>
        /// <param name="ti">
        /// The table instance
        /// </param>
        private void AddTableInstance(TableInstance ti)
        {
            // These are created outside the try so the catch can dispose all three when any setup
            // step throws. The exception is then rethrown.
            var panel = new Panel();
            var label = new Label();
            var dgv = new DataGridView();
            try
            {
                panel.BorderStyle = BorderStyle.FixedSingle;
                panel.BackColor = Color.GreenYellow;
                panel.Width = Convert.ToInt32(TableColumnsOrdering.GridPanelWidth);
                panel.Tag = ti;

                label.AllowDrop = true;
                label.Tag = ti;
                label.BackColor = Color.Orange;
                label.Text = string.Format("{0} ({1})", ti.Name, ti.ID);
                label.Font = this._tahoma10;
                label.Dock = DockStyle.Top;
                label.BorderStyle = BorderStyle.FixedSingle;
                label.Height = Convert.ToInt32(TableColumnsOrdering.GridLabelHeight);

                panel.Controls.Add(label);

                dgv.Font = this._tahoma8;
                dgv.RowHeadersVisible = false;
                dgv.AllowUserToResizeColumns = false;
                dgv.AllowUserToResizeRows = false;
                dgv.AllowUserToOrderColumns = false;
                dgv.AllowUserToDeleteRows = false;
                dgv.AllowUserToAddRows = false;
                dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                dgv.ColumnHeadersHeight = Convert.ToInt32(TableColumnsOrdering.GridRowHeight);
                dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgv.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                dgv.Width = Convert.ToInt32(TableColumnsOrdering.GridWidth);
                dgv.ScrollBars = ScrollBars.None;
                dgv.EditMode = DataGridViewEditMode.EditOnEnter;
                dgv.Tag = ti;
                // The handler reads gridView.Parent, so the grid must already be inside its panel
                // when binding completes. The handler redraws the arrow buttons on every
                // rebinding.
                dgv.DataSource = ti.ColumnInstances;
                dgv.DataBindingComplete += this.DgvDataBindingComplete;
                dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

                panel.Controls.Add(dgv);

                Point point = panel.Location;
                // The new panel sits at (0, 0), so the grid goes to (0, 20), just under the
                // 20-pixel label.
                point.Offset(0, Convert.ToInt32(TableColumnsOrdering.GridRowHeight));
                dgv.Location = point;
                this.panel1.Controls.Add(panel);

                this.Focus();
            }
            catch (Exception)
            {
                label.Dispose();
                panel.Dispose();
                dgv.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Sets the cancel (<see cref="DialogResult.Cancel"/>) dialog result.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Sets the ok (<see cref="DialogResult.OK"/>) dialog result.
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event args</param>
        private void BtnOkClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Event handler after the grid data binding & draw.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event.
        /// </param>
        private void DgvDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            var gridView = (DataGridView)sender;

            foreach (DataGridViewColumn column in gridView.Columns)
            {
                // The match ignores case. Every column but IsReturned becomes read-only and 183
                // pixels wide. IsReturned is hidden, yet each row still looks it up by name.
                if (column.Name.ToLower() != "isreturned")
                {
                    column.ReadOnly = true;
                    column.Width = Convert.ToInt32(TableColumnsOrdering.GridColumnWidth);
                }
                else
                {
                    column.Visible = false;
                }
            }

            // The start height is the header row plus a 5-pixel margin, 20 + 5 = 25. Each row then
            // adds 20, so three rows give a grid of 85 and a panel of 105.
            int columnInstanceHeight = Convert.ToInt32(TableColumnsOrdering.GridRowHeight);
            columnInstanceHeight += Convert.ToInt32(5);
            var toBeRemoved = new List<Control>();
            // Arrow panels from an earlier binding pass are found by the name "picturePanel" and
            // removed first, so a rebinding does not stack a second set. DrawTheRightButtons must
            // keep using that name.
            foreach (Control control in gridView.Parent.Controls)
            {
                if (control is Panel && control.Name == "picturePanel")
                {
                    toBeRemoved.Add(control);
                }
            }

            foreach (Control control in toBeRemoved)
            {
                gridView.Parent.Controls.Remove(control);
                control.Dispose();
            }

            int i = 0;
            foreach (DataGridViewRow row in gridView.Rows)
            {
                // The running index tells each row whether it is first or last. The height carries
                // the y offset for that row's arrows.
                i = this.DrawTheRightButtons(row, i, gridView, ref columnInstanceHeight);
            }

            var label = gridView.Parent;
            gridView.Height = columnInstanceHeight;
            gridView.Parent.Height = columnInstanceHeight + Convert.ToInt32(TableColumnsOrdering.GridRowHeight);

            // With the 344-wide panel and three rows, this gives 344 + 60 = 404 wide and 105 + 23
            // + 100 = 228 high.
            this.MaximumSize = new Size(label.Width + 60, label.Height + this.btnOK.Height + 100);
        }

        /// <summary>
        /// Create the up and down buttons to change the column's order.
        /// </summary>
        /// <param name="row">
        /// The <see cref="DataGridViewRow"/> in question.
        /// </param>
        /// <param name="i">
        /// Counter object.
        /// </param>
        /// <param name="dataGridView">
        /// The <see cref="DataGridView"/> in question.
        /// </param>
        /// <param name="height">
        /// The max height based on the rows quantity.
        /// </param>
        /// <returns>
        /// Returns the counter based on the calls inside the <seealso cref="DgvDataBindingComplete"/> method.
        /// </returns>
        private int DrawTheRightButtons(DataGridViewRow row, int i, DataGridView dataGridView, ref int height)
        {
            bool isMerged = false;

            var instance = (Ralralor.Ma.Model.Interface.IColumnInstance)row.DataBoundItem;

            // == on interface types compares references, so only the very same column object
            // counts as merged.
            foreach (var columnInstance in this.QueryMetadata.ColumnsMerging)
            {
                if (columnInstance == instance)
                {
                    isMerged = true;
                    break;
                }
            }

            var hasUnion = instance.TableInstance.HasUnionRelation();
            // Columns that are merged, or whose table has a union relation, are greyed and their
            // IsReturned cell is locked. All others are reset to white and editable, since rows
            // are restyled on every binding.
            if (isMerged | hasUnion)
            {
                row.DefaultCellStyle.BackColor = Color.Gray;
                row.Cells["IsReturned"].ReadOnly = true;
            }
            else
            {
                row.DefaultCellStyle.BackColor = Color.White;
                row.Cells["IsReturned"].ReadOnly = false;
            }

            // The first row gets no up arrow and the last row no down arrow, so a single row gets
            // neither.
            if (i != 0)
            {
                var panel = new Panel();
                try
                {
                    panel.Name = "picturePanel";
                    panel.BackgroundImageLayout = ImageLayout.Stretch;

                    // Columns where IsMerged() holds get the merged arrow image. Plain, droppable
                    // arrows go only to rows that are neither merged nor under a union. Any other
                    // row gets a panel with no image.
                    if (((Ma.Model.Interface.IColumnInstance)row.DataBoundItem).IsMerged())
                    {
                        panel.BackgroundImage =
                            Ralralor.Ma.Ui.Properties.Resources
                                      .merged_arrow_up;
                        SizeF auxSize = Ralralor.Ma.Ui.Properties.Resources.merged.Size;
                        panel.Size = new SizeF(
                            auxSize.Width,
                            auxSize.Height).ToSize();
                    }
                    else if (!isMerged && !hasUnion)
                    {
                        panel.BackgroundImage =
                            Ralralor.Ma.Ui.Properties.Resources
                                      .arrow_up;
                        SizeF auxSize = Ralralor.Ma.Ui.Properties.Resources.link.Size;
                        panel.Size = new SizeF(
                            auxSize.Width,
                            auxSize.Height).ToSize();

                        panel.AllowDrop = true;
                    }

                    panel.Tag = row.DataBoundItem;

                    // Whatever size the image branch set, the panel ends up 16 by 16.
                    panel.Height = Convert.ToInt32(TableColumnsOrdering.PicturePanelHeight);
                    panel.Width = Convert.ToInt32(TableColumnsOrdering.PicturePanelWidth);
                    dataGridView.Parent.Controls.Add(panel);
                    // Up arrows sit 310 pixels right of the grid, at the running height. The first
                    // row's arrow lands at (310, 45) within the panel, the next at y 65.
                    Point point = dataGridView.Location;
                    point.Offset(
                        Convert.ToInt32(TableColumnsOrdering.GridWidth), height);
                    panel.Location = point;
                    panel.Click += this.PicturePanelUpClick;
                }
                catch (Exception)
                {
                    panel.Dispose();
                    throw;
                }
            }

            if (i != dataGridView.Rows.Count - 1)
            {
                var panel = new Panel();
                try
                {
                    panel.Name = "picturePanel";
                    panel.BackgroundImageLayout = ImageLayout.Stretch;

                    if (((Ma.Model.Interface.IColumnInstance)row.DataBoundItem).IsMerged())
                    {
                        panel.BackgroundImage =
                            Ralralor.Ma.Ui.Properties.Resources
                                      .merged_arrow_down;
                        SizeF auxSize = Ralralor.Ma.Ui.Properties.Resources.merged.Size;
                        panel.Size = new SizeF(
                            auxSize.Width,
                            auxSize.Height).ToSize();
                    }
                    else if (!isMerged && !hasUnion)
                    {
                        panel.BackgroundImage =
                            Ralralor.Ma.Ui.Properties.Resources.arrow_down;
                        SizeF auxSize = Ralralor.Ma.Ui.Properties.Resources.link.Size;
                        panel.Size = new SizeF(
                            auxSize.Width,
                            auxSize.Height).ToSize();

                        panel.AllowDrop = true;
                    }

                    panel.Tag = row.DataBoundItem;

                    panel.Height = Convert.ToInt32(TableColumnsOrdering.PicturePanelHeight);
                    panel.Width = Convert.ToInt32(TableColumnsOrdering.PicturePanelWidth);
                    dataGridView.Parent.Controls.Add(panel);
                    Point point = dataGridView.Location;
                    // This places the down arrow one arrow width to the right of the up arrow, at
                    // x 326.
                    point.Offset(
                        Convert.ToInt32(TableColumnsOrdering.GridWidth) + 16,
                        height);
                    panel.Location = point;
                    panel.Click += this.PicturePanelDownClick;
                }
                catch (Exception)
                {
                    panel.Dispose();
                    throw;
                }
            }

            // Rows are forced to 20 pixels so they stay aligned with the arrow offsets, which
            // advance by the same amount.
            row.Height = Convert.ToInt32(TableColumnsOrdering.GridRowHeight);
            height = height + row.Height;
            i++;
            return i;
        }

        /// <summary>
        /// Changes the next down column with the current.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void PicturePanelDownClick(object sender, EventArgs e)
        {
            var picturePanel = (Panel)sender;
            var columnInstance = (Ralralor.Ma.Model.Interface.IColumnInstance)picturePanel.Tag;

            // The clicked column is found by ID. If it is not in the list, i ends at Count and no
            // Index changes.
            int i = 0;
            foreach (var instance in this.SelectedInstance.ColumnInstances)
            {
                if (columnInstance.ID == instance.ID)
                {
                    break;
                }

                i++;
            }

            // This swaps the column with the next one by moving both Index values one step, e.g. 2
            // and 3 become 3 and 2. The list is then sorted and the whole view rebuilt.
            if (this.SelectedInstance.ColumnInstances.Count > i + 1)
            {
                this.SelectedInstance.ColumnInstances[i + 1].Index--;
                columnInstance.Index++;
            }

            this.SelectedInstance.ColumnInstances.Sort();
            this.RefreshAll();
        }

        /// <summary>
        /// Changes the next up column with the current.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void PicturePanelUpClick(object sender, EventArgs e)
        {
            var picturePanel = (Panel)sender;
            var columnInstance = (Ralralor.Ma.Model.Interface.IColumnInstance)picturePanel.Tag;

            int i = 0;
            foreach (var instance in this.SelectedInstance.ColumnInstances)
            {
                if (columnInstance.ID == instance.ID)
                {
                    break;
                }

                i++;
            }

            // i - 1 >= 0 keeps the first column from moving up. The earlier neighbour takes the
            // clicked column's place through the same one-step Index exchange.
            if (this.SelectedInstance.ColumnInstances.Count > 0 && i - 1 >= 0)
            {
                this.SelectedInstance.ColumnInstances[i - 1].Index++;
                columnInstance.Index--;
            }

            this.SelectedInstance.ColumnInstances.Sort();
            this.RefreshAll();
        }

        /// <summary>
        /// Utility method to refresh all controls.
        /// </summary>
        private void RefreshAll()
        {
            // Every control in panel1 is disposed and the table is rebuilt from SelectedInstance.
            // This raises DataBindingComplete again on the new grid.
            ClearControls(this.panel1);
            this.AddTableInstance(this.SelectedInstance);
        }

        #endregion

        #region Designer code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(291, 242);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(208, 242);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                         | System.Windows.Forms.AnchorStyles.Left)
                                                                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(354, 224);
            this.panel1.TabIndex = 2;
            // 
            // TableColumnsOrdering
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(378, 277);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "TableColumnsOrdering";
            this.Text = Resources.LabelChangeColumnOrder;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <returns>
        /// The dialog result.
        /// </returns>
        DialogResult IDialog.ShowDialog()
        {
            // Routes the IDialog call to the form's own modal ShowDialog.
            return this.ShowDialog();
        }

        #endregion
    }
}
