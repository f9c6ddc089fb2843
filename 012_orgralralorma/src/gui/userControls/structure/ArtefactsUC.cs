/*
 * Shows all artefacts of one structure type in a read-only grid with agency, id and version
 * columns, and opens a details control for the row the user selects. FillNavigationControlWithData
 * loads the artefacts through the shared ArtefactUCInfo, builds the columns and fills one row per
 * artefact, tagging each row with a MaintainableView that keeps the mutable object. Selecting a
 * row passes that object back to ArtefactUCInfo to build its properties. Sorting is ordinal on the
 * clicked column, with ties broken by the other columns from left to right.
 */
using Ralralor.Ma.Ui.Controls.Model;
using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
using Org.Sdmxsource.Sdmx.Util.Objects.Reference;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Ralralor.Ma.Helpers;
using Org.Sdmxsource.Sdmx.Api.Model.Objects.Reference.Complex;
using Ralralor.Sri.MappingStoreRetrieval.Factory;
using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Objects.Reference.Complex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace org.ralralor.ma.gui.userControls.structure
{
    public class ArtefactsUC : Base2PanelUC
    {
        /// <summary>
        /// Supplies the panel titles, loads the artefact list and builds the properties of the
        /// selected artefact.
        /// </summary>
        private readonly ArtefactUCInfo _artefactUCInfo;
        private const string AgencyName = "Agency Id";
        private const string IDName = "Id";
        private const string VersionName = "Version";

        private IContainer components;
        private DataGridView dgvUsers;

        public ArtefactsUC(MainForm mainForm,ArtefactUCInfo artefactUCInfo) : base(mainForm)
        {
            _artefactUCInfo = artefactUCInfo;
            InitializeComponent();
            StatusBarText += "Done";
            StatusProgressBar = 100;
            IsEditable = false;
            dgvUsers.RowHeadersVisible = false;
            dgvUsers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // The handler is attached before any rows exist; its focus and mouse check keeps the
            // fill and ClearSelection from opening a details control.
            dgvUsers.SelectionChanged += DgvUsersSelectionChanged;

            GroupBoxText = artefactUCInfo.ArtefactPluralName;
            StatusBarText = string.Format(
                                        "{0} Panel. You can select a {1} to see its details.",
                                        artefactUCInfo.ArtefactPluralName, artefactUCInfo.ArtefactName);
            dgvUsers.SortCompare += OnDgvUsersOnSortCompare;
        }

        protected override void FillNavigationControlWithData()
        {
            // The set is reloaded each time the grid is filled, so rows reflect the store at fill
            // time.
            _artefactUCInfo.Load();
            var columnNames = new[] { AgencyName, IDName, VersionName };

            // create columns
            var dataGridViewColumns = new DataGridViewColumn[columnNames.Length];
            // ReSharper disable once SuggestVarOrType_SimpleTypes
            for (int index = 0; index < columnNames.Length; index++)
            {
                var columnName = columnNames[index];
                dataGridViewColumns[index] = new DataGridViewTextBoxColumn
                {
                    Name = columnName,
                    SortMode = DataGridViewColumnSortMode.Automatic,
                };
            }

            dgvUsers.Columns.AddRange(dataGridViewColumns);

            // add one row per artefact
            var maintainableViews = _artefactUCInfo.Maintainables.Select(o => new MaintainableView(o)).ToArray();
            // DataGridViewRowCollection.Add(int) throws for a count below one, so an empty result
            // adds no rows.
            if (maintainableViews.Count() > 0)
            {
                dgvUsers.Rows.Add(maintainableViews.Count());
            }
            var rowIndexWorker = 0;
            foreach (var maintainableView in maintainableViews)
            {
                // Rows are filled by index in the set's enumeration order, which is the shown
                // order until the user sorts.
                var dataRow = dgvUsers.Rows[rowIndexWorker];
                dataRow.SetValues(maintainableView.AgencyId, maintainableView.MaintainableId, maintainableView.Version);
                // The tag lets SetCurrentRow reach the artefact behind a row without another
                // lookup.
                dataRow.Tag = maintainableView;
                rowIndexWorker++;
            }

            // Clearing the first-row selection leaves the details area empty until the user picks
            // a row.
            dgvUsers.ClearSelection();
        }

        #region EventHandling
        private void DgvUsersSelectionChanged(object sender, EventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            // Changes raised while the grid lacks focus, such as during filling or ClearSelection,
            // are ignored. Mono changes the selection on a click before the grid gets the focus:
            // a change while a mouse button is down is the user's.
            if (dataGridView == null || !dataGridView.Focused && MouseButtons == MouseButtons.None)
            {
                return;
            }
            // MultiSelect is false, so the count is one after a pick and zero after a clear; zero
            // is ignored.
            if (dataGridView.SelectedRows.Count == 1)
            {
                SetCurrentRow(dataGridView.SelectedRows[0]);
            }
        }

        private void SetCurrentRow(DataGridViewRow dataGridViewRow)
        {
            var maintainableView = dataGridViewRow.Tag as MaintainableView;
            // The property build is passed as a delegate, so it runs only when the details control
            // invokes it.
            var detailsControl = new ArtefactDetailUC(() => _artefactUCInfo.GetMaintainableProperties(maintainableView.GetMutableObject()));
            SetDetailsControl(detailsControl);
            // Focus goes back to the grid so that later keyboard selection changes still pass the
            // Focused check in the handler.
            if (dgvUsers.CanFocus)
            {
                dgvUsers.Focus();
            }
        }

        private void OnDgvUsersOnSortCompare(object sender, DataGridViewSortCompareEventArgs args)
        {
            // Example: sorting by Version with rows (A, X, 1.0) and (B, X, 1.0) ties, so the loop
            // compares Agency Id next, and "A" before "B" gives a negative result.
            int compareResult = string.CompareOrdinal(args.CellValue1.ToString(), args.CellValue2.ToString());

            // loop through other columns
            for (int index = 0; compareResult == 0 && index < dgvUsers.Columns.Count; index++)
            {
                // The sorted column is skipped because it already compared equal; the loop stops
                // at the first non-zero result.
                if (args.Column.Index != index)
                {
                    string cell1 = dgvUsers[index, args.RowIndex1].Value as string;
                    string cell2 = dgvUsers[index, args.RowIndex2].Value as string;
                    // Cell values are read as strings; CompareOrdinal orders a null before any
                    // non-null string.
                    compareResult = string.CompareOrdinal(cell1, cell2);
                }
            }

            // set sort result
            args.SortResult = compareResult;
            // Marking the event handled makes the grid use SortResult instead of its default
            // comparison.
            args.Handled = true;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the grid filling treeGroupBox as a read-only, single-selection list in which
        /// users cannot add or delete rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvUsers = new DataGridView();
            this.treeGroupBox.SuspendLayout();
            ((ISupportInitialize)this.dgvUsers).BeginInit();
            this.SuspendLayout();
            // 
            // treeGroupBox
            // 
            this.treeGroupBox.Controls.Add(this.dgvUsers);
            // 
            // dgvUsers
            // 
            this.dgvUsers.AllowUserToAddRows = false;
            this.dgvUsers.AllowUserToDeleteRows = false;
            this.dgvUsers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUsers.Dock = DockStyle.Fill;
            this.dgvUsers.Location = new Point(3, 16);
            this.dgvUsers.MultiSelect = false;
            this.dgvUsers.Name = "dgvUsers";
            this.dgvUsers.ReadOnly = true;
            this.dgvUsers.Size = new Size(206, 443);
            this.dgvUsers.TabIndex = 0;
            // 
            // ArtefactsUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ArtefactsUC";
            this.treeGroupBox.ResumeLayout(false);
            ((ISupportInitialize)this.dgvUsers).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Row tag that stores the agency, id and version reference alongside the mutable artefact
        /// it was built from.
        /// </summary>
        private class MaintainableView : MaintainableRefObjectImpl
        {
            private readonly IMaintainableMutableObject _maintainable;

            public MaintainableView(IMaintainableMutableObject maintainable)
                : base(maintainable.AgencyId, maintainable.Id, maintainable.Version)
            {
                _maintainable = maintainable;
            }

            public IMaintainableMutableObject GetMutableObject()
            {
                return _maintainable;
            }
        }
    }
}
