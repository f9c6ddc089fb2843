using Ralralor.Ma.Ui.Controls;

namespace Ralralor.Ma.Ui.QueryEditors
{
    using System.Windows.Forms;

    public partial class SubForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The list view holding the columns.
        /// </summary>
        private ScrollEventListView listView1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( this.components != null ) )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new ScrollEventListView();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Activation = ItemActivation.OneClick;
            this.listView1.AllowDrop = true;
            this.listView1.CheckBoxes = true;
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(223, 262);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.listView1.ItemDrag += new ItemDragEventHandler(this.ListView1ItemDrag);
            this.listView1.DragDrop += new DragEventHandler(this.ListView1DragDrop);
            this.listView1.DragEnter += new DragEventHandler(this.ListView1DragEnter);
            // 
            // SubForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 223, 262 );
            this.Controls.Add( this.listView1 );
            this.MaximizeBox = false;
            this.Name = "SubForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Table";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
