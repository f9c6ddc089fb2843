namespace org.ralralor.ma.gui
{
    partial class DataflowSelectedView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataFlowMappingGroupBox = new System.Windows.Forms.GroupBox();
            this.mappingSets = new System.Windows.Forms.DataGridView();
            this.mappingDataflowBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.maStoreDataSet = new org.ralralor.ma.MaStoreDataSet();
            this.mappingSetDataflowDataTableTableAdapter = new org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.MappingSetDataflowDataTableTableAdapter();
            this.dataFlowMappingSet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataFlowUniqueID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataFlowActions = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataFlowMappingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mappingSets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingDataflowBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maStoreDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // dataFlowMappingGroupBox
            // 
            this.dataFlowMappingGroupBox.Controls.Add(this.mappingSets);
            this.dataFlowMappingGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataFlowMappingGroupBox.Location = new System.Drawing.Point(0, 0);
            this.dataFlowMappingGroupBox.Margin = new System.Windows.Forms.Padding(7);
            this.dataFlowMappingGroupBox.Name = "dataFlowMappingGroupBox";
            this.dataFlowMappingGroupBox.Size = new System.Drawing.Size(510, 330);
            this.dataFlowMappingGroupBox.TabIndex = 11;
            this.dataFlowMappingGroupBox.TabStop = false;
            this.dataFlowMappingGroupBox.Text = "Mapping Sets";
            // 
            // mappingSets
            // 
            this.mappingSets.AllowUserToAddRows = false;
            this.mappingSets.AllowUserToDeleteRows = false;
            this.mappingSets.AutoGenerateColumns = false;
            this.mappingSets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mappingSets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataFlowMappingSet,
            this.dataFlowUniqueID,
            this.dataFlowActions});
            this.mappingSets.DataSource = this.mappingDataflowBindingSource;
            this.mappingSets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mappingSets.Location = new System.Drawing.Point(3, 16);
            this.mappingSets.Name = "mappingSets";
            this.mappingSets.ReadOnly = true;
            this.mappingSets.RowHeadersVisible = false;
            this.mappingSets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mappingSets.Size = new System.Drawing.Size(504, 311);
            this.mappingSets.TabIndex = 1;
            // 
            // mappingDataflowBindingSource
            // 
            this.mappingDataflowBindingSource.AllowNew = false;
            this.mappingDataflowBindingSource.DataMember = "MappingSetDataflowDataTable";
            this.mappingDataflowBindingSource.DataSource = this.maStoreDataSet;
            // 
            // maStoreDataSet
            // 
            this.maStoreDataSet.DataSetName = "MaStoreDataSet";
            this.maStoreDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // mappingSetDataflowDataTableTableAdapter
            // 
            this.mappingSetDataflowDataTableTableAdapter.ClearBeforeFill = true;
            // 
            // dataFlowMappingSet
            // 
            this.dataFlowMappingSet.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataFlowMappingSet.DataPropertyName = "ID";
            this.dataFlowMappingSet.HeaderText = "Mapping Set";
            this.dataFlowMappingSet.Name = "dataFlowMappingSet";
            this.dataFlowMappingSet.ReadOnly = true;
            // 
            // dataFlowUniqueID
            // 
            this.dataFlowUniqueID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataFlowUniqueID.DataPropertyName = "DFID";
            this.dataFlowUniqueID.HeaderText = "Dataflow";
            this.dataFlowUniqueID.Name = "dataFlowUniqueID";
            this.dataFlowUniqueID.ReadOnly = true;
            // 
            // dataFlowActions
            // 
            this.dataFlowActions.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataFlowActions.DataPropertyName = "DESCRIPTION";
            this.dataFlowActions.HeaderText = "Description";
            this.dataFlowActions.Name = "dataFlowActions";
            this.dataFlowActions.ReadOnly = true;
            // 
            // DataflowSelectedView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.dataFlowMappingGroupBox);
            this.Name = "DataflowSelectedView";
            this.Size = new System.Drawing.Size(510, 330);
            this.dataFlowMappingGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mappingSets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingDataflowBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maStoreDataSet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox dataFlowMappingGroupBox;
        private System.Windows.Forms.DataGridView mappingSets;
        private System.Windows.Forms.BindingSource mappingDataflowBindingSource;
        private org.ralralor.ma.MaStoreDataSet maStoreDataSet;
        private org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters.MappingSetDataflowDataTableTableAdapter mappingSetDataflowDataTableTableAdapter;



        private System.Windows.Forms.DataGridViewTextBoxColumn dataFlowMappingSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataFlowUniqueID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataFlowActions;

    }
}
