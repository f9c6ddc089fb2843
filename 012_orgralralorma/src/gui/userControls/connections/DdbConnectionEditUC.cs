/*
 * Loads one DB_CONNECTION row into a data set of its own, or adds a new row owned by the current
 * user, and turns it into a ConnectionEntity. Choosing a database type puts the form of that
 * type's DDB provider plug-in into parametersPanel. Save and Test both run ApplyForm first, which
 * validates the input and writes the plug-in's settings into the entity as an ADO.NET connection
 * string. Save then checks that the name is unique, copies the entity back to the row, and stores
 * the row and its category links in one transaction. Edits to the name, type, categories or
 * plug-in form raise Changed.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.PluginAPI.UI;
using Ralralor.Sri.MappingStoreRetrieval.Manager;
using Ralralor.Sri.MappingStoreRetrieval.Model.MappingStoreModel;
using Ralralor.Sri.Utils.Helper;
using org.ralralor.ma.Builder;
using org.ralralor.ma.gui.userControls.userManagement;
using org.ralralor.ma.helpers;
using org.ralralor.ma.Manager;
using org.ralralor.ma.store.maTableAdapters;
using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;

namespace org.ralralor.ma.gui.userControls.connections
{
    /// <summary>
    /// Editor of one DB_CONNECTION row: its name, its database type, the connection form of the
    /// DDB provider plug-in of that type, and the categories and dataflows it is related with.
    /// </summary>
    public class DdbConnectionEditUC : UserControl, IDetailForm
    {
        /// <summary>
        /// A private data set, so RejectChanges and AcceptChanges touch only this editor's row.
        /// </summary>
        private readonly MaStoreDataSet _maStoreDataSet = new MaStoreDataSet();
        private readonly MaStoreDataSet.DB_CONNECTIONRow _row;
        private readonly ConnectionEntity _entity;
        /// <summary>
        /// Form of the selected type's plug-in; null when no provider has that name, and replaced
        /// on each type change.
        /// </summary>
        private IConnectionParameters _parameters;
        private Label nameLabel;
        private Label typeLabel;
        private Label categoriesLabel;
        private TextBox nameTextBox;
        private ComboBox typeComboBox;
        private CategoriesUC categoriesUC1;
        private Button testButton;
        private Panel parametersPanel;

        /// <summary>
        /// Opens the connection with the given id, or a new one for -1.
        /// </summary>
        public DdbConnectionEditUC(long connectionId)
        {
            this.InitializeComponent();
            var table = this._maStoreDataSet.DB_CONNECTION;
            // FillByPK with -1, or with an id that has no row, leaves the table empty and leads to
            // the new-row branch.
            new DB_CONNECTIONTableAdapter().FillByPK(table, connectionId);
            if (table.Count > 0)
            {
                this._row = table[0];
                this._entity = new ConnectionEntityBuilder().Build(this._row);
                // OWNER is read through the indexer; as string turns DBNull into null.
                this._entity.DBOwner = this._row["OWNER"] as string;
                this.nameTextBox.Text = this._row.NAME;
            }
            else
            {
                // The new row keeps the CONNECTION_ID the table gives it; the editability check
                // below treats an id below zero as new.
                this._row = table.NewDB_CONNECTIONRow();
                this._row["USER_ID"] = SecuritySystem.UserID;
                table.Rows.Add(this._row);
                this._entity = new ConnectionEntity();
            }

            this.categoriesUC1.EntityId = this._row.CONNECTION_ID;
            this.typeComboBox.Items.AddRange(new DdbProviderManager().GetInstances().Select(provider => provider.Name).ToArray<object>());
            string type = this._row["DB_TYPE"] as string;
            // A stored type with no installed plug-in is still added, so the list shows the row's
            // type instead of no choice.
            if (type != null && !this.typeComboBox.Items.Contains(type))
            {
                this.typeComboBox.Items.Add(type);
            }

            // This fires TypeComboBoxSelectedIndexChanged, which loads the plug-in form from
            // _entity. It runs before the OnChange handlers are attached below, so loading raises
            // no Changed.
            this.typeComboBox.SelectedItem = type;
            // New connections are always editable; existing ones only when CanAccess allows.
            bool editable = this._row.CONNECTION_ID < 0 || SecuritySystem.CanAccess(this._row, ProtectedEntity.Connection);
            this.nameTextBox.Enabled = this.typeComboBox.Enabled = this.parametersPanel.Enabled = this.categoriesUC1.Enabled = editable;
            this.nameTextBox.TextChanged += (sender, args) => this.OnChange();
            this.typeComboBox.SelectedIndexChanged += (sender, args) => this.OnChange();
            this.categoriesUC1.Changed += source => this.OnChange();
        }

        public event DataChangedEventHandler Changed;

        public void Cancel()
        {
            // For a row added by Rows.Add, RejectChanges removes the row; for a loaded row, it
            // restores the last accepted values.
            this._maStoreDataSet.DB_CONNECTION.RejectChanges();
        }

        public bool Save()
        {
            if (!this.ApplyForm())
            {
                return false;
            }

            // Counts other connections with the trimmed name; the id condition excludes this row
            // from the count.
            var sameName = MaGuiDataAdapter.CustomExecuteScalar(
                "SELECT count(*) FROM DB_CONNECTION WHERE NAME = @name AND CONNECTION_ID <> @id",
                new List<MaGuiParameter> { new MaGuiParameter("name", DbType.String, this.nameTextBox.Text.Trim()), new MaGuiParameter("id", DbType.Int64, this._row.CONNECTION_ID) });
            // Convert accepts whatever numeric type the scalar comes back as.
            if (Convert.ToInt64(sameName) > 0)
            {
                MessageBox.Show("A connection with the same name already exists.", "Connection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            this._row.NAME = this.nameTextBox.Text.Trim();
            new ConnectionRowBuilder(this._maStoreDataSet).UpdateConnectionRow(this._entity, this._row);
            // DataRow columns take DBNull rather than null, so a null owner is stored as DBNull.
            this._row["OWNER"] = (object)this._entity.DBOwner ?? DBNull.Value;
            // The transaction starts only after every check has passed, so the row update and the
            // category links commit or roll back together.
            MaGuiDataAdapterFactory.BeginTransaction();
            try
            {
                new DB_CONNECTIONTableAdapter().Update(this._maStoreDataSet.DB_CONNECTION);
                // Category links are saved under the row's CONNECTION_ID as it stands after
                // Update.
                this.categoriesUC1.Save(this._row.CONNECTION_ID);
                MaGuiDataAdapterFactory.CommitTransaction();
                // Accepting after the commit means a later Cancel cannot undo the saved values. On
                // an error the changes stay pending, so Save can be tried again.
                this._maStoreDataSet.DB_CONNECTION.AcceptChanges();
                return true;
            }
            catch (Exception ex)
            {
                MaGuiDataAdapterFactory.RollbackTransaction();
                LogHelper.Write(ex);
                MessageBox.Show("Error while saving the connection:\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void OnChange()
        {
            if (this.Changed != null)
            {
                this.Changed(this);
            }
        }

        /// <summary>
        /// Checks the form and copies it to the connection entity, with the ADO.NET connection
        /// string built from the plug-in form's settings.
        /// </summary>
        private bool ApplyForm()
        {
            string message = null;
            // The checks run in order and only the first failure is shown.
            if (this.nameTextBox.Text.Trim().Length == 0)
            {
                message = "Please enter a name for the connection.";
            }
            else if (this._parameters == null)
            {
                message = "Please select a database type that has a DDB provider plug-in.";
            }
            else if (!this._parameters.ValidateForm())
            {
                message = "Please fill in the connection parameters.";
            }

            if (message != null)
            {
                MessageBox.Show(message, "Connection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            this._parameters.ChangeConnectionRow();
            // The selected item is set here, because a non-null _parameters means a provider was
            // found for the selected name.
            this._entity.DBType = (string)this.typeComboBox.SelectedItem;
            DbConnectionStringBuilder builder;
            try
            {
                // The provider's own builder writes the settings as its connections read them.
                builder = DbProviderFactories.GetFactory(DatabaseType.GetProviderName(this._entity.DBType)).CreateConnectionStringBuilder();
            }
            catch (ArgumentException)
            {
                // A provider not installed here (e.g. Oracle's): the settings are kept as they are.
                builder = new DbConnectionStringBuilder();
            }

            // Each plug-in setting becomes one key=value pair of the string; settings for a server
            // and a database give a string holding both pairs, spelled as the builder writes keys.
            foreach (var setting in this._parameters.GetSettings())
            {
                builder[setting.Key] = setting.Value;
            }

            // Save stores this string in the row and Test opens a connection with it.
            this._entity.AdoConnectionString = builder.ConnectionString;
            return true;
        }

        private void TypeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous plug-in form is removed before the new one is created.
            this.parametersPanel.Controls.Clear();
            var provider = new DdbProviderManager().GetInstance((string)this.typeComboBox.SelectedItem);
            this._parameters = provider == null ? null : provider.CreateConnectionParameters();
            if (this._parameters != null)
            {
                // The form is filled from the same entity on every type change, so it shows the
                // values from the load or the last ApplyForm.
                this._parameters.LoadConnectionRow(this._entity);
                this._parameters.Changed += (source, settings) => this.OnChange();
                // The plug-in's parameters object is cast to a Control, so it must also be a
                // control to be placed in the panel.
                this.parametersPanel.Controls.Add((Control)this._parameters);
            }
        }

        private void TestButtonClick(object sender, EventArgs e)
        {
            // Test validates and builds the string the same way Save does, but writes nothing to
            // the row.
            if (!this.ApplyForm())
            {
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Uses the same provider lookup from the type name as ApplyForm.
                var settings = new ConnectionStringSettings(this.nameTextBox.Text, this._entity.AdoConnectionString, DatabaseType.GetProviderName(this._entity.DBType));
                using (var connection = new Database(settings).CreateConnection())
                {
                    // Opening the connection is the whole test; the using block closes it again.
                    connection.Open();
                }

                MessageBox.Show("The connection works.", "Test connection", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not connect:\r\n" + ex.Message, "Test connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The cursor is restored whether the test succeeded or failed.
                this.Cursor = Cursors.Default;
            }
        }

        private void InitializeComponent()
        {
            this.nameLabel = new Label { Location = new Point(12, 15), Size = new Size(150, 13), Text = "Name" };
            this.typeLabel = new Label { Location = new Point(12, 44), Size = new Size(150, 13), Text = "Database type" };
            this.categoriesLabel = new Label { Location = new Point(12, 73), Size = new Size(150, 13), Text = "Related with Categories/Dataflows" };
            this.nameTextBox = new TextBox { Location = new Point(167, 12), MaxLength = 255, Name = "nameTextBox", Size = new Size(389, 20), TabIndex = 0 };
            this.typeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(167, 41), Name = "typeComboBox", Size = new Size(200, 21), TabIndex = 1 };
            this.categoriesUC1 = new CategoriesUC
            {
                CategoriesM2MEntityCol = "CONNECTION_ID",
                CategoriesM2MTable = "CATEGORY_DB_CONNECTION",
                DataFlowsM2MEntityCol = "CONNECTION_ID",
                DataFlowsM2MTable = "DATAFLOW_DB_CONNECTION",
                Location = new Point(167, 70),
                Name = "categoriesUC1",
                Size = new Size(389, 21),
                TabIndex = 2
            };
            this.testButton = new Button { Location = new Point(167, 99), Name = "testButton", Size = new Size(110, 23), TabIndex = 3, Text = "Test connection" };
            this.parametersPanel = new Panel
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AutoScroll = true,
                Location = new Point(12, 130),
                Name = "parametersPanel",
                Size = new Size(544, 300),
                TabIndex = 4
            };
            this.typeComboBox.SelectedIndexChanged += new EventHandler(this.TypeComboBoxSelectedIndexChanged);
            this.testButton.Click += new EventHandler(this.TestButtonClick);
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.AddRange(new Control[]
            {
                this.nameLabel, this.nameTextBox, this.typeLabel, this.typeComboBox, this.categoriesLabel, this.categoriesUC1, this.testButton, this.parametersPanel
            });
            this.Name = "DdbConnectionEditUC";
            this.Size = new Size(570, 440);
            this.ResumeLayout(false);
        }
    }
}
