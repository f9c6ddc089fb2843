namespace Ralralor.Ma.Ui.QueryEditors
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class AddConstraints
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The operator
        /// </summary>
        private DataGridViewComboBoxColumn Operator;

        /// <summary>
        /// The CMB columns
        /// </summary>
        protected ComboBox cmbColumns;

        /// <summary>
        /// The DGV constraints
        /// </summary>
        private DataGridView dgvConstraints;

        /// <summary>
        /// The BTN ok
        /// </summary>
        private Button btnOk;

        /// <summary>
        /// The BTN cancel
        /// </summary>
        private Button btnCancel;

        /// <summary>
        /// The BTN clear constraints
        /// </summary>
        private Button btnClearConstraints;

        /// <summary>
        /// The value
        /// </summary>
        private DataGridViewComboBoxColumn Val;

        /// <summary>
        /// The show all button
        /// </summary>
        private Button showAllButton;

        /// <summary>
        /// The group box1
        /// </summary>
        private GroupBox groupBox1;

        /// <summary>
        /// The OR radio button
        /// </summary>
        private RadioButton orRadioButton;

        /// <summary>
        /// The and radio button
        /// </summary>
        private RadioButton andRadioButton;

        /// <summary>
        /// The clear column constraints
        /// </summary>
        private Button ClearColumnConstraints;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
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
            this.cmbColumns = new System.Windows.Forms.ComboBox();
            this.dgvConstraints = new System.Windows.Forms.DataGridView();
            this.Operator = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Val = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnClearConstraints = new System.Windows.Forms.Button();
            this.showAllButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.orRadioButton = new System.Windows.Forms.RadioButton();
            this.andRadioButton = new System.Windows.Forms.RadioButton();
            this.ClearColumnConstraints = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConstraints)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbColumns
            // 
            this.cmbColumns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColumns.FormattingEnabled = true;
            this.cmbColumns.Location = new System.Drawing.Point(12, 12);
            this.cmbColumns.Name = "cmbColumns";
            this.cmbColumns.Size = new System.Drawing.Size(230, 21);
            this.cmbColumns.TabIndex = 0;
            this.cmbColumns.SelectedIndexChanged += new System.EventHandler(this.CmbColumnsSelectedIndexChanged);
            // 
            // dgvConstraints
            // 
            this.dgvConstraints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvConstraints.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvConstraints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConstraints.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Operator,
            this.Val});
            this.dgvConstraints.Location = new System.Drawing.Point(11, 113);
            this.dgvConstraints.Name = "dgvConstraints";
            this.dgvConstraints.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConstraints.Size = new System.Drawing.Size(441, 150);
            this.dgvConstraints.TabIndex = 1;
            this.dgvConstraints.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DgvConstraintsDataBindingComplete);
            this.dgvConstraints.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DgvConstraintsDataError);
            this.dgvConstraints.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DgvConstraintsEditingControlShowing);
            this.dgvConstraints.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.DgvConstraintsRowContextMenuStripNeeded);
            this.dgvConstraints.SelectionChanged += new System.EventHandler(this.DataGridViewConstraintsSelectionChanged);
            //
            // Operator
            //
            this.Operator.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Operator.DataPropertyName = OperatorColumnName;
            this.Operator.FillWeight = 20F;
            this.Operator.HeaderText = OperatorColumnName;
            this.Operator.Name = OperatorColumnName;
            // 
            // Val
            // 
            this.Val.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Val.DataPropertyName = ValColumnName;
            this.Val.HeaderText = @"Values";
            this.Val.Name = ValColumnName;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(377, 285);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(297, 285);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnClearConstraints
            // 
            this.btnClearConstraints.Location = new System.Drawing.Point(247, 11);
            this.btnClearConstraints.Name = "btnClearConstraints";
            this.btnClearConstraints.Size = new System.Drawing.Size(125, 23);
            this.btnClearConstraints.TabIndex = 4;
            this.btnClearConstraints.Text = "Clear All Constraints";
            this.btnClearConstraints.UseVisualStyleBackColor = true;
            this.btnClearConstraints.Click += new System.EventHandler(this.BtnClearConstraintsClick);
            //
            // showAllButton
            //
            this.showAllButton.Location = new System.Drawing.Point(378, 11);
            this.showAllButton.Name = "showAllButton";
            this.showAllButton.Size = new System.Drawing.Size(75, 23);
            this.showAllButton.TabIndex = 5;
            this.showAllButton.Text = "Show all";
            this.showAllButton.UseVisualStyleBackColor = true;
            this.showAllButton.Click += new System.EventHandler(ShowAllButtonClick);
            // 
            // groupBox1
            //
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.orRadioButton);
            this.groupBox1.Controls.Add(this.andRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(12, 72);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(440, 35);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Logical operation between conditions";
            // 
            // orRadioButton
            // 
            this.orRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.orRadioButton.AutoSize = true;
            this.orRadioButton.Checked = true;
            this.orRadioButton.Location = new System.Drawing.Point(259, 12);
            this.orRadioButton.Name = "orRadioButton";
            this.orRadioButton.Size = new System.Drawing.Size(175, 17);
            this.orRadioButton.TabIndex = 1;
            this.orRadioButton.TabStop = true;
            this.orRadioButton.Text = "At least one can be TRUE (OR)";
            this.orRadioButton.UseVisualStyleBackColor = true;
            this.orRadioButton.CheckedChanged += new System.EventHandler(this.OrRadioButtonCheckedChanged);
            // 
            // andRadioButton
            // 
            this.andRadioButton.AutoSize = true;
            this.andRadioButton.Location = new System.Drawing.Point(6, 12);
            this.andRadioButton.Name = "andRadioButton";
            this.andRadioButton.Size = new System.Drawing.Size(141, 17);
            this.andRadioButton.TabIndex = 0;
            this.andRadioButton.TabStop = true;
            this.andRadioButton.Text = "All must be TRUE (AND)";
            this.andRadioButton.UseVisualStyleBackColor = true;
            //
            // ClearColumnConstraints
            //
            this.ClearColumnConstraints.Location = new System.Drawing.Point(11, 43);
            this.ClearColumnConstraints.Name = "ClearColumnConstraints";
            this.ClearColumnConstraints.Size = new System.Drawing.Size(147, 23);
            this.ClearColumnConstraints.TabIndex = 7;
            this.ClearColumnConstraints.Text = "Clear Column Constraints";
            this.ClearColumnConstraints.UseVisualStyleBackColor = true;
            this.ClearColumnConstraints.Click += new System.EventHandler(this.ClearColumnConstraints_Click);
            // 
            // AddConstraints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 318);
            this.Controls.Add(this.ClearColumnConstraints);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.showAllButton);
            this.Controls.Add(this.btnClearConstraints);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvConstraints);
            this.Controls.Add(this.cmbColumns);
            this.MinimumSize = new System.Drawing.Size(478, 250);
            this.Name = "AddConstraints";
            this.Text = "Add Constraints";
            ((System.ComponentModel.ISupportInitialize)(this.dgvConstraints)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
