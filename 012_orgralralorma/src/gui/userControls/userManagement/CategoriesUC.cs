using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Ralralor.Ma.Helpers;
using org.ralralor.ma.gui.userControls.structure.Tree;
using org.ralralor.ma.helpers;
using org.ralralor.ma.store;
using org.ralralor.ma.store.maTableAdapters;
using MaStoreDataSetTableAdapters = org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;

namespace org.ralralor.ma.gui.userControls.userManagement
{
    /// <summary>
    /// Represents a user control where the user can see the categorosies belonging to an item with
    /// which this item is associated
    /// </summary>
    public partial class CategoriesUC : UserControl
    {
        #region Fields

        /// <summary>
        /// A DataAdapter used to populate the Category Dataset
        /// </summary>
        private readonly org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.CategorySetTableAdapter categorySetTableAdapter;

        /// <summary>
        /// A DataAdapter used to populate the Dataflow Dataset
        /// </summary>
        private readonly org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.DataflowSetTableAdapter dataflowSetTableAdapter;

        /// <summary>
        /// A typed DataSet containing all the tables used for persisting the mapping store.
        /// </summary>
        private readonly MaStoreDataSet maStoreDataSet;

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// Instantiates a CategoriesUC control
        /// </summary>
        public CategoriesUC()
        {
            this.InitializeComponent();

            // -1 marks an entity that has no id yet; Save replaces -1 in the link rows with the
            // real id.
            this.EntityId = -1L;

            this.maStoreDataSet = new MaStoreDataSet();

            this.dataflowSetTableAdapter = new MaStoreDataSetTableAdapters.DataflowSetTableAdapter();
            // With ClearBeforeFill each Fill replaces the table contents instead of appending to
            // them.
            this.dataflowSetTableAdapter.ClearBeforeFill = true;

            this.categorySetTableAdapter = new MaStoreDataSetTableAdapters.CategorySetTableAdapter();
            this.categorySetTableAdapter.ClearBeforeFill = true;
        }

        #endregion Constructors and Destructors

        #region Events

        /// <summary>
        /// Used to notify subscribers when the Categories control is Changed
        /// </summary>
        public event DataChangedEventHandler Changed;

        #endregion Events

        #region Public Properties

        /// <summary>
        /// Contains the Categories in which the item is used
        /// </summary>
        public DataTable Categories { get; set; }

        /// <summary>
        /// To be filled from an outside source
        /// </summary>
        public string CategoriesM2MEntityCol { get; set; }

        /// <summary>
        /// To be filled from an outside source
        /// </summary>
        public string CategoriesM2MTable { get; set; }

        /// <summary>
        /// Contains the dataflows in which the item is used
        /// </summary>
        public DataTable DataFlows { get; set; }

        /// <summary>
        /// To be filled from an outside source
        /// </summary>
        public string DataFlowsM2MEntityCol { get; set; }

        /// <summary>
        /// To be filled from an outside source
        /// </summary>
        public string DataFlowsM2MTable { get; set; }

        /// <summary>
        /// The id of the item the user selected
        /// </summary>
        public long EntityId { get; set; }

        #endregion Public Properties

        #region Public Methods and Operators

        /// <summary>
        /// Saves the user's modifications to the MappingStore
        /// </summary>
        /// <param name="entityID">
        /// The id of the entity (User/UserGroup/Dataflow/etc) with which the current user control is
        /// associated with
        /// </param>
        public void Save(long entityID)
        {
            // Links made before the entity had an id carry -1 and get the real id here. Deleted
            // rows are skipped because their columns can no longer be read. The cast needs the
            // column to hold Int64 values.
            foreach (DataRow categoryRow in this.Categories.Rows)
            {
                if (categoryRow.RowState != DataRowState.Deleted)
                {
                    if ((long)categoryRow[this.CategoriesM2MEntityCol] == -1L)
                    {
                        categoryRow[this.CategoriesM2MEntityCol] = entityID;
                    }
                }
            }

            foreach (DataRow dfRow in this.DataFlows.Rows)
            {
                if (dfRow.RowState != DataRowState.Deleted)
                {
                    if ((long)dfRow[this.DataFlowsM2MEntityCol] == -1L)
                    {
                        dfRow[this.DataFlowsM2MEntityCol] = entityID;
                    }
                }
            }

            // Update writes the added, modified and deleted link rows of each table.
            var dataAdapter = new MaGuiDataAdapter(true, this.CategoriesM2MTable);
            dataAdapter.Update(this.Categories);

            var dataAdapter2 = new MaGuiDataAdapter(true, this.DataFlowsM2MTable);
            dataAdapter2.Update(this.DataFlows);
        }

        #endregion Public Methods and Operators

        #region Methods

        /// <summary>
        /// Handler for the OnLoad event of the CategoriesUC control
        /// </summary>
        /// <param name="e">
        /// Unused parameter
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            // When loaded inside devenv (the Visual Studio designer) no data is loaded.
            base.OnLoad(e);

            /// need this because of bugs in .net with checked list view and some other things too, maybe
            if (Process.GetCurrentProcess().ProcessName.IndexOf("devenv") != -1)
            {
                return;
            }

            // Only administrators can open the tree to change assignments; other users just see
            // the list.
            this.btnShowCategories.Visible = SecuritySystem.UserType == UserTypes.Administrator;
            if (this.DesignMode)
            {
                return;
            }

            // Fresh tables on each load; the change handlers are attached only after filling, so
            // loading raises no Changed.
            this.Categories = new DataTable();
            this.DataFlows = new DataTable();

            // CategorySet and DataflowSet serve as lookups that turn link ids into the ID text
            // shown by GetDisplayText.
            this.categorySetTableAdapter.Fill(this.maStoreDataSet.CategorySet);

            this.dataflowSetTableAdapter.Fill(this.maStoreDataSet.DataflowSet);

            /// Fill the datasets with the Dataflows not associated with and Category.
            /// For this we call FillUncategorised method of the DataAdapter with the
            /// consequence that dataflow dataset will contain all dataflows and the current categories and those
            /// dataflows that are not referenced by the Dataflow2Category table
            /// In order to achieve this we have temporarily change the value of the property DataflowSetTableAdapter.ClearBeforeFill property to false
            /// and then we restore the orignial value
            bool bClearBeforeFill = this.dataflowSetTableAdapter.ClearBeforeFill;
            this.dataflowSetTableAdapter.ClearBeforeFill = false;
            this.dataflowSetTableAdapter.FillUncategorised(this.maStoreDataSet.DataflowSet);
            this.dataflowSetTableAdapter.ClearBeforeFill = bClearBeforeFill;

            var dataAdapter = new MaGuiDataAdapter(true, this.CategoriesM2MTable);
            var dataAdapter2 = new MaGuiDataAdapter(true, this.DataFlowsM2MTable);

            // Both queries filter on @entityid, so one parameter list serves both.
            var param0 = new MaGuiParameter("entityid", DbType.Int64, this.EntityId);

            var parameters = new List<MaGuiParameter>();
            parameters.Add(param0);

            // Table and column names go into the SQL text, so the four M2M properties must be set
            // before the control loads; only the entity id is a parameter.
            string categoryM2MQuery = string.Format("SELECT * FROM {0} WHERE {1} = @entityid", this.CategoriesM2MTable, this.CategoriesM2MEntityCol);
            string dataflowM2MQuery = string.Format("SELECT * FROM {0} WHERE {1} = @entityid", this.DataFlowsM2MTable, this.DataFlowsM2MEntityCol);

            dataAdapter.CustomFill(this.Categories, categoryM2MQuery, parameters);
            dataAdapter2.CustomFill(this.DataFlows, dataflowM2MQuery, parameters);

            // Set once here; afterwards OnChange refreshes it on every row event.
            this.txtCategories.Text = this.GetDisplayText();

            this.Categories.RowChanged += this.Categories_RowChanged;
            this.Categories.RowDeleted += this.Categories_RowDeleted;
            this.Categories.TableNewRow += this.Categories_TableNewRow;

            this.DataFlows.RowChanged += this.DataFlows_RowChanged;
            this.DataFlows.RowDeleted += this.DataFlows_RowDeleted;
            this.DataFlows.TableNewRow += this.DataFlows_TableNewRow;
        }

        /// <summary>
        /// Handler for the Click event of the btnShowCategories control. Shows the CategoryTreeForm
        /// </summary>
        /// <param name="sender">
        /// Unused parameter
        /// </param>
        /// <param name="e">
        /// Unused parameter
        /// </param>
        private void btnShowCategories_Click(object sender, EventArgs e)
        {
            var ctf = new CategoryTreeForm();

            // we need a set to quicky find duplicate categories
            var orgIDs = new HashSet<long>();

            // The tree is pre-checked with the live links only; the set holds each category once
            // even if two rows link it.
            foreach (DataRow row in this.Categories.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    orgIDs.Add((long)row["CAT_ID"]);
                }
            }

            ctf.Categories = orgIDs;
            ctf.DataFlows = this.DataFlows;
            // On Cancel the link tables are left as they were.
            if (ctf.ShowDialog() == DialogResult.OK)
            {
                var toDelete = new List<DataRow>();

                // First pass: every live link whose CAT_ID is not among the checked ids is
                // collected for deletion.
                foreach (DataRow row in this.Categories.Rows)
                {
                    bool exists = false;

                    foreach (long categoryId in ctf.CheckedCategories)
                    {
                        /// deleted exists
                        if (row.RowState != DataRowState.Deleted)
                        {
                            // Comparing string forms matches the ids whatever numeric type the
                            // column holds, e.g. 42L and a column value 42 both give "42".
                            if (categoryId.ToString() == row["CAT_ID"].ToString())
                            {
                                exists = true;
                                break;
                            }
                        }
                    }

                    if (!exists && row.RowState != DataRowState.Deleted)
                    {
                        toDelete.Add(row);
                    }
                }

                // Deletion happens after the loop because deleting an Added row removes it from
                // Rows, which would break the enumeration.
                foreach (var row in toDelete)
                {
                    row.Delete();
                }

                // Second pass: a link is added for each checked id with no live row. A deleted row
                // is not reused, so unchecking and rechecking one id in a later dialog leaves one
                // Deleted and one Added row.
                foreach (long categoryId in ctf.CheckedCategories)
                {
                    bool exists = false;

                    foreach (DataRow row in this.Categories.Rows)
                    {
                        if (row.RowState != DataRowState.Deleted)
                        {
                            if (categoryId.ToString() == row["CAT_ID"].ToString())
                            {
                                exists = true;
                                break;
                            }
                        }
                    }

                    if (!exists)
                    {
                        var newrow = this.Categories.NewRow();
                        newrow["CAT_ID"] = categoryId;
                        // EntityId may still be -1 here; Save fills in the real id.
                        newrow[this.CategoriesM2MEntityCol] = this.EntityId;
                        this.Categories.Rows.Add(newrow);
                    }
                }

                // update dataflows
                toDelete = new List<DataRow>();

                // Dataflow links get the same two passes, keyed on DF_ID.
                foreach (DataRow row in this.DataFlows.Rows)
                {
                    bool exists = false;

                    foreach (long dataflowId in ctf.CheckedDataFlows)
                    {
                        /// deleted exists
                        if (row.RowState != DataRowState.Deleted)
                        {
                            if (dataflowId.ToString() == row["DF_ID"].ToString())
                            {
                                exists = true;
                                break;
                            }
                        }
                    }

                    if (!exists && row.RowState != DataRowState.Deleted)
                    {
                        toDelete.Add(row);
                    }
                }

                foreach (var row in toDelete)
                {
                    row.Delete();
                }

                foreach (long dataflowId in ctf.CheckedDataFlows)
                {
                    bool exists = false;

                    foreach (DataRow row in this.DataFlows.Rows)
                    {
                        if (row.RowState != DataRowState.Deleted)
                        {
                            if (dataflowId.ToString() == row["DF_ID"].ToString())
                            {
                                exists = true;
                                break;
                            }
                        }
                    }

                    if (!exists)
                    {
                        var newrow = this.DataFlows.NewRow();
                        newrow["DF_ID"] = dataflowId;
                        newrow[this.DataFlowsM2MEntityCol] = this.EntityId;
                        this.DataFlows.Rows.Add(newrow);
                    }
                }
            }
        }

        /// <summary>
        /// Handller for the Categories.RowChanged event
        /// </summary>
        /// <param name="sender">
        /// Unused parameter
        /// </param>
        /// <param name="e">
        /// Unused parameter
        /// </param>
        private void Categories_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            this.OnChange();
        }

        /// <summary>
        /// Handler for the Categories.RowDeleted event
        /// </summary>
        /// <param name="sender">
        /// Unused prameter
        /// </param>
        /// <param name="e">
        /// Unused prameter
        /// </param>
        private void Categories_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            this.OnChange();
        }

        /// <summary>
        /// Handler for the Categories.TableNewRow event
        /// </summary>
        /// <param name="sender">
        /// Unused parameter
        /// </param>
        /// <param name="e">
        /// Unused prameter
        /// </param>
        private void Categories_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            this.OnChange();
        }

        /// <summary>
        /// Handller for the DataFlows.RowChanged event
        /// </summary>
        /// <param name="sender">
        /// Unused parameter
        /// </param>
        /// <param name="e">
        /// Unused parameter
        /// </param>
        private void DataFlows_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            this.OnChange();
        }

        /// <summary>
        /// Handler for the DataFlows.RowDeleted event
        /// </summary>
        /// <param name="sender">
        /// Unused prameter
        /// </param>
        /// <param name="e">
        /// Unused prameter
        /// </param>
        private void DataFlows_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            this.OnChange();
        }

        /// <summary>
        /// Handler for the DataFlows.TableNewRow event
        /// </summary>
        /// <param name="sender">
        /// Unused parameter
        /// </param>
        /// <param name="e">
        /// Unused prameter
        /// </param>
        private void DataFlows_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            this.OnChange();
        }

        /// <summary>
        /// Gets the display text used by txtCategories field
        /// </summary>
        /// <returns>
        /// Returns the display text used by the txtCategories field
        /// </returns>
        private string GetDisplayText()
        {
            // Builds the ID values of linked categories, then of linked dataflows, joined by ", ".
            // Links with no single match in the lookups are left out. Example: categories with ID
            // A and B plus a dataflow C give "A, B, C".
            string catList = string.Empty;
            var categoryTA = new MaStoreDataSetTableAdapters.CategorySetTableAdapter();

            foreach (DataRow r in this.Categories.Rows)
            {
                if (r.RowState != DataRowState.Deleted)
                {
                    long catId = (long)r["CAT_ID"];
                    // The filter is built from a long, so no quoting is needed.
                    DataRow[] rr = this.maStoreDataSet.CategorySet.Select("CAT_ID = " + catId);
                    if (rr.Length == 1)
                    {
                        catList += rr[0]["ID"] + ", ";
                    }
                }
            }

            var dataflowTA = new MaStoreDataSetTableAdapters.DataflowSetTableAdapter();

            foreach (DataRow r in this.DataFlows.Rows)
            {
                if (r.RowState != DataRowState.Deleted)
                {
                    long dfId = (long)r["DF_ID"];
                    DataRow[] rr = this.maStoreDataSet.DataflowSet.Select("DF_ID = " + dfId);
                    if (rr.Length == 1)
                    {
                        catList += rr[0]["ID"] + ", ";
                    }
                }
            }

            // Drops the trailing separator; with no links the text stays empty.
            if (catList.EndsWith(", "))
            {
                catList = catList.Substring(0, catList.Length - 2);
            }

            return catList;
        }

        /// <summary>
        /// Notifies subscribers that this control has been Changed
        /// </summary>
        private void OnChange()
        {
            // TableNewRow fires on NewRow, before the row is added, so the text at that point does
            // not include it yet; the RowChanged from Rows.Add refreshes it.
            this.txtCategories.Text = this.GetDisplayText();
            if (this.Changed != null)
            {
                this.Changed(this);
            }
        }
        #endregion Methods
    }
}
