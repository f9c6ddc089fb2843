/*
 * Modal dialog that lists the tables and views returned by the select-table manager and lets the
 * user show or hide each kind with two check boxes. On OK it asks the manager to add every
 * selected entry and collects the returned table instances in AddedTables. Nothing is loaded until
 * FillTables is called, and until then the check boxes do nothing. Each list item keeps its
 * DataRowView in Tag and the object name as its key, which the filter and OK handlers rely on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Ralralor.Ma.Ui.Properties;
using Ralralor.Ma.Ui.QueryEditors.Manager;
using Ralralor.Ma.Ui.QueryEditors.Properties;
using Ralralor.Ma.Model.Interface;
using Resources = Ralralor.Ma.Ui.QueryEditors.Properties.Resources;

namespace Ralralor.Ma.Ui.QueryEditors
{
    public class SelectTablesForm : BaseFormWithIcon, ISelectTablesDialog
    {
        private readonly ISelectTableDialogManager _tableDialogManager;
        /// <summary>
        /// Set by FillTables; its DefaultView, sorted by name, feeds both the initial list and the
        /// check box filters.
        /// </summary>
        private DataTable _disseminationDbTables;

       /// <summary>
       /// Filled only by the OK button; starts empty and is not cleared here.
       /// </summary>
       public IList<ITableInstance> AddedTables { get; private set; }

        #region Deignner Communication
        private IContainer components;
        protected ListView listView1;
        protected Button btnOK;
        protected Button btnCancel;
        private CheckBox cbTables;
        private CheckBox cbViews;
        #endregion

        /// <summary>
        /// Replaces the designer's List view with Details and one name column; image 0 marks tables
        /// and image 1 marks views. If the image setup throws, the image list is disposed before
        /// rethrowing.
        /// </summary>
        public SelectTablesForm(ISelectTableDialogManager tableDialogManager)
        {
            this._tableDialogManager = tableDialogManager;
            if (tableDialogManager == null)
            {
                throw new ArgumentNullException("tableDialogManager");
            }   
            InitializeComponent();
            listView1.View = View.Details;
            listView1.Columns.Add("Table Name");
            ImageList imageList = new ImageList();
            try
            {
                imageList.Images.Add(Ralralor.Ma.Ui.Properties.Resources.grid);
                imageList.Images.Add(Ralralor.Ma.Ui.Properties.Resources.databaseView);
                listView1.SmallImageList = imageList;
                this.Paint += this.SelectTablesFormPaint;
                AddedTables = new List<ITableInstance>();
            }
            catch (Exception)
            {
                imageList.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The name column is chosen from the first row: the resource-named object name column if
        /// the table has it, else TABLE_NAME, which an empty result also gets. Rows are sorted by
        /// that column and each becomes one item. Only DbException is caught and shown in a message
        /// box; other failures propagate.
        /// </summary>
        public virtual void FillTables()
        {   
            try
            {
                _disseminationDbTables = _tableDialogManager.RetrieveTables();
                DataRowView dr = _disseminationDbTables.DefaultView.Count > 0 ? _disseminationDbTables.DefaultView[0] : null;
                _disseminationDbTables.DefaultView.Sort = GetTableColumnIdentifier(dr) + " ASC";;

                foreach (DataRowView dataRowView in _disseminationDbTables.DefaultView)
                {   
                     // The item key is the name value so RemoveByKey can find it later; a row
                     // counts as a view only when the object type column exists and holds exactly
                     // VIEW.
                     var item = new ListViewItem(GetTableNameFrom(dataRowView)){ImageIndex = (HasDataObjectColumnIdentifier(_disseminationDbTables) && dataRowView[Resources.DATABASE_OBJECT_ColumnIdentifier].ToString() == "VIEW") ? 1 : 0, Tag = dataRowView, Name = dataRowView[GetTableColumnIdentifier(dataRowView)].ToString()};
                      listView1.Items.Add(item);
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                MessageBox.Show(string.Format("Could not open connection. Exception: {0}", ex.Message));
            }
        }

       
        /// <summary>
        /// Does nothing when the rows lack the object type column. Unchecking removes the item of
        /// each matching row by name; checking appends new items after the rows still shown, so
        /// they are not merged back into sorted order.
        /// </summary>
        private void AddRemoveElementsFromList(bool isChecked, bool isView)
        {
            if (!HasDataObjectColumnIdentifier(_disseminationDbTables))
            {
                return;
            }

            foreach (DataRowView rowView in _disseminationDbTables.DefaultView)
            {
                // A view is a row whose type is exactly VIEW; every other value counts as a table.
                if ((isView && rowView[Resources.DATABASE_OBJECT_ColumnIdentifier].ToString() == "VIEW") || (!isView && rowView[Resources.DATABASE_OBJECT_ColumnIdentifier].ToString() != "VIEW"))
                {
                    if (!isChecked)
                    {
                        listView1.Items.RemoveByKey(GetTableNameFrom(rowView));
                    }
                    else
                    {
                        var item = new ListViewItem(GetTableNameFrom(rowView)){ImageIndex = isView ? 1 : 0, Tag = rowView, Name = GetTableNameFrom(rowView) };
                        listView1.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Only selected items are added, in SelectedItems order; each name is read from the item's
        /// row, and the instance the manager returns is appended.
        /// </summary>
        private void AddTables()
        {
            foreach (var item in listView1.SelectedItems)
            {
                DataRowView rowView = (DataRowView)((ListViewItem)item).Tag;
                var tableName = rowView[GetTableColumnIdentifier(rowView)].ToString();
                this.AddedTables.Add(_tableDialogManager.AddTable(tableName));
            }
        }


      
        private void BtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Tables are added before DialogResult is set, because setting it closes the modal dialog.
        /// </summary>
        private void BtnOkClick(object sender, EventArgs e)
        {
            AddTables();
            DialogResult = DialogResult.OK;
        }

        private void cbTables_CheckedChanged(object sender, EventArgs e)
        {
            AddRemoveElementsFromList(cbTables.Checked, false);
        }

        private void cbViews_CheckedChanged(object sender, EventArgs e)
        {
            AddRemoveElementsFromList(cbViews.Checked, true);
        }
        
        private string GetTableNameFrom(DataRowView rowView)
        {
            var c = GetTableColumnIdentifier(rowView);
            return rowView[c].ToString();
        }

        private string GetTableColumnIdentifier(DataRowView dr)
        {
            if (dr == null)
                return "TABLE_NAME";

            return dr.Row.Table.Columns.Contains(Resources.DATABASE_OBJECT_NAME_Identifier) ? Resources.DATABASE_OBJECT_NAME_Identifier : "TABLE_NAME";
        }

        private bool HasDataObjectColumnIdentifier(DataTable table)
        {
            return table != null && table.Columns.Contains(Resources.DATABASE_OBJECT_ColumnIdentifier);
        }
        
        /// <summary>
        /// Runs on every paint of the form, so the column follows the list view after anchoring
        /// resizes it, leaving 20 pixels spare.
        /// </summary>
        private void SelectTablesFormPaint(object sender, PaintEventArgs e)
        {
            // adjust collumn width
            listView1.Columns[0].Width = listView1.Width - 20;
        }
        
        #region Designner stuff
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Both check boxes start checked to match a fully loaded list, and their CheckedChanged
        /// handlers are attached after Checked is set, so this setup makes no filter call.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbViews = new CheckBox();
            this.cbTables = new CheckBox();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.listView1 = new ListView();
            this.SuspendLayout();
            //
            // cbViews
            // 
            this.cbViews.AutoSize = true;
            this.cbViews.Checked = true;
            this.cbViews.CheckState = CheckState.Checked;
            this.cbViews.Location = new System.Drawing.Point(76, 3);
            this.cbViews.Name = "cbViews";
            this.cbViews.Size = new System.Drawing.Size(54, 17);
            this.cbViews.TabIndex = 4;
            this.cbViews.Text = "Views";
            this.cbViews.UseVisualStyleBackColor = true;
            this.cbViews.CheckedChanged += new System.EventHandler(this.cbViews_CheckedChanged);
            // 
            // cbTables
            // 
            this.cbTables.AutoSize = true;
            this.cbTables.Checked = true;
            this.cbTables.CheckState = CheckState.Checked;
            this.cbTables.Location = new System.Drawing.Point(12, 3);
            this.cbTables.Name = "cbTables";
            this.cbTables.Size = new System.Drawing.Size(58, 17);
            this.cbTables.TabIndex = 3;
            this.cbTables.Text = "Tables";
            this.cbTables.UseVisualStyleBackColor = true;
            this.cbTables.CheckedChanged += new System.EventHandler(this.cbTables_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(105, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(198, 290);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.listView1.Location = new System.Drawing.Point(0, 26);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(290, 258);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.List;
            // 
            // SelectTablesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 321);
            this.Controls.Add(this.cbViews);
            this.Controls.Add(this.cbTables);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.listView1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(233, 139);
            this.Name = "SelectTablesForm";
            this.Text = "Select Tables";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Explicit IDialog member that shows the form modally and returns its result.
        /// </summary>
        DialogResult IDialog.ShowDialog()
        {
            return ShowDialog();
        }
    }
}
