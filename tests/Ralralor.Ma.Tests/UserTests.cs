/*
 * Exercises user management against the shared store. Users are saved through UserEditUC, the
 * login, ResetPassword and MyDetails are driven by finding their controls by name, setting text
 * and clicking buttons, and SecuritySystem.CanAccess is checked directly. Ownership and link rows
 * are inserted with plain SQL, and ids are read back the same way. Tests change SecuritySystem's
 * static user id and type, so the constructor captures both and Dispose writes them back for the
 * next test.
 */
namespace Ralralor.Ma.Tests
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using org.ralralor.ma.Controller;
    using org.ralralor.ma.gui.Dialogs;
    using org.ralralor.ma.gui.userControls.userManagement;
    using org.ralralor.ma.helpers;
    using org.ralralor.ma.store.maTableAdapters;
    using org.ralralor.ma.store.maTableAdapters.MaStoreDataSetTableAdapters;
    using Ralralor.Sri.MappingStore.Store.Extension;
    using Ralralor.Sri.MappingStoreRetrieval.Manager;
    using Xunit;

    /// <summary>
    /// Users (File > Users) and My Details, through the program's editors and dialogs, and the rights of SecuritySystem.
    /// </summary>
    [Collection("Store")]
    public class UserTests : IDisposable
    {
        private readonly Database _db;
        /// <summary>
        /// Captured when the test instance is built, before the test changes them, so Dispose can
        /// restore them.
        /// </summary>
        private readonly long _userId = SecuritySystem.UserID;
        private readonly UserTypes _userType = SecuritySystem.UserType;

        public UserTests(StoreFixture store)
        {
            this._db = store.Database;
            Assert.NotNull(MappingStoreDbManager.Connection); // registers the store with the table adapters, as the login does
            // The structures file is imported only while the DF_TEST artefact is absent, so later
            // test instances on the same store reuse the first import.
            if (this._db.ExecuteScalar<long>("SELECT COUNT(*) FROM ARTEFACT WHERE ID = 'DF_TEST'") == 0)
            {
                new FileSystemController().ImportStructure(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../data/structures.xml"));
            }
        }

        public void Dispose()
        {
            SecuritySystem.UserID = this._userId;
            SecuritySystem.UserType = this._userType;
        }

        [Fact]
        public void AdminAddsAUserWithLinksRefusesADuplicateAndRemovesHimOnlyWhenNothingIsHis()
        {
            SecuritySystem.UserType = UserTypes.Administrator;
            long eco = this.Category("ECO"), df = this.Dataflow();
            // No row key is passed, and the new user gets one category link (ECO) and one dataflow
            // link; Save must return true.
            Assert.True(SaveUser(null, "ut_ann", UserTypes.DomainUser, SecuritySystem.GetPasswordHash("pw"), eco, df));
            long ann = this._db.ExecuteScalar<long>("SELECT USER_ID FROM MA_USER WHERE USERNAME = 'ut_ann'");
            Assert.Equal(1L, this._db.ExecuteScalar<long>("SELECT COUNT(*) FROM CATEGORY_USER WHERE USER_ID = @ann AND CAT_ID = @eco", new { ann, eco }));
            Assert.Equal(1L, this._db.ExecuteScalar<long>("SELECT COUNT(*) FROM DATAFLOW_USER WHERE USER_ID = @ann AND DF_ID = @df", new { ann, df }));
            // Saving the same username again returns false, even with another type, and the count
            // below proves no second row was written.
            Assert.False(SaveUser(null, "ut_ann", UserTypes.WebServiceUser, string.Empty, null, null));
            Assert.Equal(1L, this._db.ExecuteScalar<long>("SELECT COUNT(*) FROM MA_USER WHERE USERNAME = 'ut_ann'"));

            // As UsersUC.RemoveUser: blocked while he owns a connection, dataset or mapping set, then deleted with his links.
            long ms = this.Own(ann);
            var adapter = new MA_USERTableAdapter();
            // The dependency read runs inside a transaction that is then rolled back, so the check
            // leaves the store unchanged.
            adapter.InitialiseDependencies();
            MaGuiDataAdapterFactory.BeginTransaction();
            var dependencies = adapter.GetDependencies(ann);
            MaGuiDataAdapterFactory.RollbackTransaction();
            // The keys must appear in exactly this order, one for each table that Own filled.
            Assert.Equal(new[] { "DDB Connections", "Datasets", "Mapping Sets" }, dependencies.Keys);
            // Own renames the mapping set after its key: for MAP_SET_ID 42 the only entry is "ID :
            // ut_ms42".
            Assert.Equal("ID : ut_ms" + ms, Assert.Single(dependencies["Mapping Sets"]));
            // Rows are removed in the reverse of Own's insert order: mapping set, then dataset,
            // then connection.
            this._db.Query("DELETE FROM MAPPING_SET WHERE USER_ID = @ann; DELETE FROM DATASET WHERE USER_ID = @ann; DELETE FROM DB_CONNECTION WHERE USER_ID = @ann", new { ann }).ToList();
            MaGuiDataAdapterFactory.BeginTransaction();
            Assert.Empty(adapter.GetDependencies(ann));
            var users = new DataTable();
            // The user row is loaded by primary key, marked deleted and written back inside a
            // transaction that is committed.
            adapter.FillByPK(users, DbType.Int64, ann);
            users.Rows[0].Delete();
            adapter.Update(users);
            MaGuiDataAdapterFactory.CommitTransaction();
            // The two counts are summed, so a single zero proves that both the user and his
            // category links are gone.
            Assert.Equal(0L, this._db.ExecuteScalar<long>("SELECT COUNT(*) FROM CATEGORY_USER WHERE USER_ID = @ann", new { ann }) + this._db.ExecuteScalar<long>("SELECT COUNT(*) FROM MA_USER WHERE USER_ID = @ann", new { ann }));
        }

        [Fact]
        public void UserChangesHisPasswordInMyDetailsAndLogsInWithTheNewOneOnly()
        {
            SecuritySystem.UserType = UserTypes.Administrator;
            Assert.True(SaveUser(null, "ut_bob", UserTypes.DomainUser, SecuritySystem.GetPasswordHash("old"), null, null));
            Assert.True(LogIn("ut_bob", "old"));
            Assert.Equal(UserTypes.DomainUser, SecuritySystem.UserType);

            // The dialog is given the hash of the current password "old", and the typed current
            // password is checked against it.
            using (var reset = new ResetPassword { UserID = SecuritySystem.UserID, PasswordHash = SecuritySystem.GetPasswordHash("old") })
            {
                reset.Show();
                Fill(reset, "currentTextBox", "wrong", "newTextBox", "new", "repeatTextBox", "new");
                Click(reset, "okButton");
                // A wrong current password leaves DialogResult at None. The second attempt refills
                // only the current field, and the new and repeat fields still hold "new".
                Assert.Equal(DialogResult.None, reset.DialogResult);
                Fill(reset, "currentTextBox", "old");
                Click(reset, "okButton");
                Assert.Equal(DialogResult.OK, reset.DialogResult);

                using (var details = new MyDetails())
                {
                    details.Show();
                    // In My Details the username box is disabled, so the user can change only his
                    // other details.
                    Assert.False(Find<TextBox>(details, "txtUsername").Enabled);
                    // The hash accepted by the reset dialog is handed to the editor, and saving
                    // writes it to the user's row.
                    details.Controls.OfType<UserEditUC>().Single().PasswordHash = reset.PasswordHash;
                    Click(details, "saveButton");
                    Assert.Equal(DialogResult.OK, details.DialogResult);
                }
            }

            // After the save only the new password logs in.
            Assert.False(LogIn("ut_bob", "old"));
            Assert.True(LogIn("ut_bob", "new"));
        }

        [Fact]
        public void CanAccessGivesAdminsAllAndOthersWhatTheyOwnOrWhatTheirCategoryOrDataflowLinksReach()
        {
            long df = this.Dataflow();
            // Four users are inserted with the same fixed type value. Their rights come only from
            // ownership and the links below.
            long owner = this.User("ut_owner"), byParent = this.User("ut_eco"), byDataflow = this.User("ut_df"), other = this.User("ut_pop");
            // ut_eco is linked to category ECO, ut_pop to category POP, and ut_df directly to the
            // test dataflow.
            this._db.Query("INSERT INTO CATEGORY_USER (CAT_ID, USER_ID) VALUES (@eco, @byParent), (@pop, @other); INSERT INTO DATAFLOW_USER (DF_ID, USER_ID) VALUES (@df, @byDataflow)", new { eco = this.Category("ECO"), pop = this.Category("POP"), df, byParent, byDataflow, other }).ToList();
            long ms = this.Own(owner);
            long ds = this._db.ExecuteScalar<long>("SELECT DS_ID FROM MAPPING_SET WHERE MAP_SET_ID = @ms", new { ms });
            var dataset = new DataTable();
            // The dataset row is loaded so that the DataRow overload of CanAccess is checked
            // alongside the id overload.
            new MaGuiDataAdapter(true, "DATASET", "DS_ID").FillByPK(dataset, DbType.Int64, ds);

            SecuritySystem.UserType = UserTypes.DomainUser;
            // Each call switches the current user and returns four rights in this order: dataflow,
            // mapping set, dataset by id, dataset by row.
            Func<long, bool[]> rights = user =>
            {
                SecuritySystem.UserID = user;
                return new[]
                {
                    SecuritySystem.CanAccess(df, ProtectedEntity.DataFlow), SecuritySystem.CanAccess(ms, ProtectedEntity.MappingSet),
                    SecuritySystem.CanAccess(ds, ProtectedEntity.DataSet), SecuritySystem.CanAccess(dataset.Rows[0], ProtectedEntity.DataSet),
                };
            };
            // The owner reaches his mapping set and dataset but not the dataflow. The ECO and
            // dataflow links reach only the dataflow, and the POP link reaches nothing.
            Assert.Equal(new[] { false, true, true, true }, rights(owner));
            Assert.Equal(new[] { true, false, false, false }, rights(byParent));
            Assert.Equal(new[] { true, false, false, false }, rights(byDataflow));
            Assert.Equal(new[] { false, false, false, false }, rights(other));
            SecuritySystem.UserType = UserTypes.Administrator;
            // The same POP-linked user gets all four rights once the type is Administrator.
            Assert.Equal(new[] { true, true, true, true }, rights(other));
        }

        private static bool SaveUser(DataRow key, string name, UserTypes type, string passwordHash, long? categoryId, long? dataflowId)
        {
            using (var form = new Form())
            {
                // The editor is hosted in a throwaway form that is shown, so its child controls
                // exist before they are looked up and filled.
                var editor = new UserEditUC(null, key);
                form.Controls.Add(editor);
                form.Show();
                Find<TextBox>(editor, "txtUsername").Text = name;
                Find<ComboBox>(editor, "cmbUserType").SelectedValue = (int)type;
                editor.PasswordHash = passwordHash;
                var links = Find<CategoriesUC>(editor, "categoriesUC1");
                if (categoryId.HasValue)
                {
                    // Each link row pairs the target id with the editor's EntityId.
                    links.Categories.Rows.Add(categoryId, links.EntityId);
                }

                if (dataflowId.HasValue)
                {
                    links.DataFlows.Rows.Add(dataflowId, links.EntityId);
                }

                return WithMessageBoxesClosed(form, editor.Save);
            }
        }

        private static bool LogIn(string name, string password)
        {
            using (var login = new Login())
            {
                login.Show();
                Fill(login, "usernameTextBox", name, "passwordTextBox", password);
                Click(login, "okButton");
                return login.DialogResult == DialogResult.OK;
            }
        }

        private static T Find<T>(Control parent, string name)
            where T : Control
        {
            // Searches all descendants; Single throws when the name matches no control or more
            // than one.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static void Fill(Control parent, params string[] namesAndTexts)
        {
            // Arguments come as name and text pairs: ("a", "x", "b", "y") sets box a to x and box
            // b to y.
            for (int i = 0; i < namesAndTexts.Length; i += 2)
            {
                Find<TextBox>(parent, namesAndTexts[i]).Text = namesAndTexts[i + 1];
            }
        }

        private static void Click(Form form, string button)
        {
            // Always reports true, so callers read the outcome from the form's DialogResult
            // instead.
            WithMessageBoxesClosed(form, () => { Find<Button>(form, button).PerformClick(); return true; });
        }

        /// <summary>Runs <paramref name="run"/>, closing any message box it shows.</summary>
        private static bool WithMessageBoxesClosed(Form form, Func<bool> run)
        {
            // A Windows Forms timer ticks on the message loop, which a modal message box keeps
            // running, so every 200 ms it can close modal forms other than this one while run is
            // still blocked. The timer is disposed once run returns.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form && f.Modal).ToList().ForEach(f => f.Close());
                timer.Start();
                return run();
            }
        }

        private long Category(string id)
        {
            // Categories are found by the ID of their ITEM row, joined on CAT_ID.
            return this._db.ExecuteScalar<long>("SELECT c.CAT_ID FROM CATEGORY c INNER JOIN ITEM i ON i.ITEM_ID = c.CAT_ID WHERE i.ID = @id", new { id });
        }

        private long Dataflow()
        {
            return this._db.ExecuteScalar<long>("SELECT d.DF_ID FROM DATAFLOW d INNER JOIN ARTEFACT a ON a.ART_ID = d.DF_ID WHERE a.ID = 'DF_TEST'");
        }

        private long User(string name)
        {
            // Returns the new user's key through LAST_INSERT_ID in the same batch.
            return this._db.ExecuteScalar<long>("INSERT INTO MA_USER (USERNAME, USER_TYPE) VALUES (@name, 15); SELECT LAST_INSERT_ID()", new { name });
        }

        /// <summary>Gives the user a connection, a dataset on it and a mapping set of it; returns the mapping set.</summary>
        private long Own(long user)
        {
            // Each insert takes the key of the one before through LAST_INSERT_ID. The UPDATE
            // leaves that value on the mapping set, and the rename gives each call a distinct ID:
            // for MAP_SET_ID 7 it becomes 'ut_ms7'.
            return this._db.ExecuteScalar<long>(
                "INSERT INTO DB_CONNECTION (NAME, DB_TYPE, USER_ID) VALUES ('ut_conn', 'SqlServer', @user);"
                + " INSERT INTO DATASET (NAME, CONNECTION_ID, USER_ID) VALUES ('ut_ds', LAST_INSERT_ID(), @user);"
                + " INSERT INTO MAPPING_SET (ID, DS_ID, USER_ID) VALUES ('ut_ms', LAST_INSERT_ID(), @user);"
                + " UPDATE MAPPING_SET SET ID = CONCAT('ut_ms', MAP_SET_ID) WHERE MAP_SET_ID = LAST_INSERT_ID(); SELECT LAST_INSERT_ID()",
                new { user });
        }
    }
}
