// Mono's Windows Forms and its cairo drawing are not thread-safe: test classes that make forms run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Ralralor.Ma.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using MySql.Data.MySqlClient;
    using org.ralralor.ma.Controller;
    using org.ralralor.ma.Dto;
    using org.ralralor.ma.Extension;
    using org.ralralor.ma.Factory;
    using org.ralralor.ma.gui;
    using org.ralralor.ma.gui.Dialogs;
    using org.ralralor.ma.gui.userControls;
    using org.ralralor.ma.helpers;
    using org.ralralor.ma.Manager;
    using org.ralralor.ma.Properties;
    using org.ralralor.ma.store.maTableAdapters;
    using Org.Sdmxsource.Sdmx.Api.Model.Mutable.Base;
    using Org.Sdmxsource.Sdmx.SdmxObjects.Model.Mutable.Base;
    using Ralralor.Quavevio.UI.DBConnectionDialog;
    using Ralralor.Sri.Mapping.Api.Constant;
    using Ralralor.Sri.Mapping.Api.Engine;
    using Ralralor.Sri.Mapping.Api.Model;
    using Xunit;

    /// <summary>
    /// The start-up jobs (version check, login, setup wizard, settings, language and exit), each on a
    /// store of its own made as the first-run dialog makes one, through the program's dialogs and main window.
    /// </summary>
    [Collection("Store")]
    public class StartupJobTests : IDisposable
    {
        private const string Provider = "MySql.Data.MySqlClient";

        private readonly long _userId = SecuritySystem.UserID;
        private readonly UserTypes _userType = SecuritySystem.UserType;
        private readonly SynchronizationContext _context = SynchronizationContext.Current;

        public StartupJobTests()
        {
            // The forms' background workers report back to the UI thread, as in the program.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(this._context);
            SecuritySystem.UserID = this._userId;
            SecuritySystem.UserType = this._userType;
            MappingStoreDbManager.Connection = null;
            Assert.NotNull(MappingStoreDbManager.Connection); // the table adapters are back on the fixture's store
        }

        [Fact]
        public void OlderStoreIsUpgradedToTheRequiredVersionAndANewerOneIsRefused()
        {
            string store = NewStore("ma_test_upgrade");
            Sql(store, "UPDATE DB_VERSION SET VERSION = '2.9'; INSERT INTO ARTEFACT (ID, VERSION, AGENCY) VALUES ('OLD', '1.0a', 'T')");
            using (var connection = new MySqlConnection(store))
            {
                // As the dialog's found page and upgrade worker: the SDMX 2.1 fixes of a store below 3.0, then the scripts.
                var helper = new UpgradeHelper(connection);
                Assert.True(helper.UpgradeNeeded);
                var versions = new Sdmx21UpgradeHelper().GetArtefactsWithInvalidVersions(connection);
                Assert.Equal("1.0", Assert.Single(versions).NewVersion);
                helper.Upgrade21Sdmx(new Sdmx21UpgradeComponents(versions, new Dictionary<string, string>()));
                Assert.Equal(StatusType.Success, ((IActionResult)helper.ApplyUpgrade(new ConnectionStringSettings("s", store, Provider))).Status);
                Assert.False(new UpgradeHelper(connection).UpgradeNeeded);
                Assert.Equal("1.0", Sql(store, "SELECT VERSION FROM ARTEFACT WHERE ID = 'OLD'"));

                // Without a script up to the required version (no Oracle one ships) the upgrade fails.
                Sql(store, "UPDATE DB_VERSION SET VERSION = '6.4'");
                Assert.Equal(StatusType.Error, ((IActionResult)new UpgradeHelper(connection).ApplyUpgrade(new ConnectionStringSettings("s", store, "Oracle.DataAccess.Client"))).Status);

                // Versions compare as numbers: 6.10 is newer than 6.5, a store the program refuses.
                Sql(store, "UPDATE DB_VERSION SET VERSION = '6.10'");
                helper = new UpgradeHelper(connection);
                Assert.True(!helper.UpgradeNeeded && helper.RequiredDBVersion < helper.DBVersion);
            }

            // An upgrade that throws is reported on the dialog's results page.
            using (var dialog = new MaStoreConnectionDialog())
            {
                var grid = (DataGridView)Field(dialog, "resultsdataGridView").GetValue(dialog);
                grid.Rows.Add("Upgrading", string.Empty);
                Call(dialog, "upgradeWorker_RunWorkerCompleted", null, new System.ComponentModel.RunWorkerCompletedEventArgs(null, new InvalidOperationException("lost"), false));
                Assert.Equal("lost", grid[1, grid.Rows.Count - 1].Value);
            }
        }

        [Fact]
        public void AdminLogsInWithTheFirstRunPasswordNotAWrongOneAndTheMenusFollowTheUserType()
        {
            string store = Use(NewStore("ma_test_login"));
            using (var dialog = new MaStoreConnectionDialog())
            {
                // What the dialog's Save does after its user page.
                Field(dialog, "_connectionEditUC").SetValue(dialog, new ConnectionEditUC(Provider, store));
                ((TextBox)Field(dialog, "txtNewPassword").GetValue(dialog)).Text = "admin123";
                Assert.True((bool)Call(dialog, "CreateAdminUserAccount"));
            }

            Sql(store, "INSERT INTO MA_USER (USERNAME, PASSWORD, USER_TYPE) VALUES ('bob', '" + SecuritySystem.GetPasswordHash("pw") + "', 15)");
            using (var form = new MainForm())
            {
                var file = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                Func<object> menus = () => new { Users = file.DropDownItems["usersToolStripMenuItem1"].Text, Structure = file.DropDownItems["structureToolStripMenuItem"].Available, Store = file.DropDownItems["mappingStoreConnectionToolStripMenuItem"].Available };
                Assert.Equal(new[] { "refused" }, LogIn(form, "admin", "wrong", "admin", "admin123"));
                Assert.Equal(UserTypes.Administrator, SecuritySystem.UserType);
                Assert.Equal(new { Users = "Users", Structure = true, Store = true }, menus());
                Assert.Empty(LogIn(form, "bob", "pw"));
                Assert.Equal(new { Users = "My Details", Structure = false, Store = false }, menus());
            }
        }

        [Fact]
        public void WizardOffersDataflowsConnectionsDatasetsAndMappingSetsInOrderEachTimeAPanelCloses()
        {
            string store = Use(NewStore("ma_test_wizard"));
            using (var form = new MainForm())
            {
                Assert.NotEqual(IntPtr.Zero, form.Handle); // the close button runs the wizard through Invoke
                var asked = new List<string>();
                Action closePanel = () =>
                {
                    Field(form, "_cancelWizard").SetValue(form, false); // as after the connection test; a No stops the wizard
                    // Yes to the dataflows question opens the structure wizard, cancelled once it has counted
                    // the store's structures; No to the others opens no panel.
                    Answering(
                        () => Call(form, "CloseToolStripButtonClick", null, EventArgs.Empty),
                        box =>
                        {
                            if (box.Cursor != Cursors.WaitCursor)
                            {
                                asked.Add(form.StatusBarText);
                                box.DialogResult = asked.Last().Contains("dataflows") ? DialogResult.Yes : DialogResult.No;
                            }
                        });
                };
                closePanel();
                Sql(store, "INSERT INTO ARTEFACT (ID, VERSION, AGENCY) VALUES ('DF', '1.0', 'T'); INSERT INTO DATAFLOW (DF_ID, DSD_ID) VALUES (LAST_INSERT_ID(), 1)");
                closePanel();
                Sql(store, "INSERT INTO DB_CONNECTION (NAME, DB_TYPE) VALUES ('c', 'SqlServer')");
                closePanel();
                Sql(store, "INSERT INTO DATASET (NAME, CONNECTION_ID) SELECT 'd', MAX(CONNECTION_ID) FROM DB_CONNECTION");
                closePanel();
                Sql(store, "INSERT INTO MAPPING_SET (ID, DS_ID) SELECT 'm', MAX(DS_ID) FROM DATASET");
                closePanel();
                Assert.Equal(
                    new[] { "any dataflows in", "any connection to a dissemination database in", "any datasets defined in", "any mapping sets defined in" }.Select(s => "Checking if there are " + s + " Mapping Store...0 found"),
                    asked.Distinct());
            }
        }

        [Fact]
        public void SettingsPanelSavesTheDataflowQuestionAtOnce()
        {
            bool before = Settings.Default.AskInsertDataflowForDsd;
            using (var panel = new SettingsUC())
            {
                ((RadioButton)panel.Controls.Find(before ? "neveraskRadioButton" : "alwaysaskRadioButton", true).Single()).Checked = true;
            }

            Settings.Default.Reload();
            Assert.Equal(!before, Settings.Default.AskInsertDataflowForDsd);
            Settings.Default.AskInsertDataflowForDsd = before;
            Settings.Default.Save();
        }

        [Fact]
        public void ChosenLanguageNamesTheTextsAndIsRememberedAtExitWhenTheUserAgrees()
        {
            string store = Use(NewStore("ma_test_language"));
            Sql(store, "INSERT INTO ARTEFACT (ID, VERSION, AGENCY) VALUES ('L', '1.0', 'T'); INSERT INTO LOCALISED_STRING (TYPE, LANGUAGE, TEXT, ART_ID) VALUES ('Name', 'en', 'Name', LAST_INSERT_ID()), ('Name', 'fr', 'Nom', LAST_INSERT_ID())");
            string before = Settings.Default.DefaultLanguage;
            using (var selector = new LanguageSelector())
            {
                LanguageHelper.LanguageSelectorReloadData(this); // as the login does
                var combo = (ComboBox)selector.Control.Controls[0];
                combo.SelectedValue = "fr";
                Assert.Equal("fr", LanguageHelper.CurrentLanguage);
                var names = new List<ITextTypeWrapperMutableObject> { new TextTypeWrapperMutableCore("en", "Name"), new TextTypeWrapperMutableCore("fr", "Nom") };
                Assert.Equal("Nom", names.GetCurrent().Value);

                // At exit the program asks whether to keep the language; Yes makes it the default.
                Answering(() => Call(typeof(MainForm), "SaveCurrentLanguageQuestion"), box => box.DialogResult = DialogResult.Yes);
                Settings.Default.Reload();
                Assert.Equal("fr", Settings.Default.DefaultLanguage);
                combo.SelectedValue = before;
            }

            Settings.Default.DefaultLanguage = before;
            Settings.Default.Save();
        }

        /// <summary>A new store in its own database, made as the first-run dialog makes one.</summary>
        private static string NewStore(string name)
        {
            string connectionString = StoreFixture.CreateDatabase(name);
            TempConnectionStringFactory.TempSettings = new ConnectionStringSettings(StoreFixture.ConnectionName + ".temp", connectionString, Provider);
            Assert.Equal(StatusType.Success, PluginManager.IOCContainer.Resolve<IMappingStoreEngine>().Initialize(StoreFixture.ConnectionName + ".temp").Status);
            return connectionString;
        }

        /// <summary>Puts the table adapters, and so the program's forms, on the store.</summary>
        private static string Use(string connectionString)
        {
            Assert.NotNull(MappingStoreDbManager.Connection); // read first, so that the login does not register the saved store again
            MaGuiDataAdapterFactory.RegisterProvider(Provider, new MySqlConnection(connectionString));
            return connectionString;
        }

        private static object Sql(string connectionString, string sql)
        {
            using (var connection = new MySqlConnection(connectionString))
            using (var command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>Runs the main window's login with each user name and password in turn until one is accepted; returns "refused" per refusal.</summary>
        private static List<string> LogIn(MainForm form, params string[] namesAndPasswords)
        {
            var refusals = new List<string>();
            int next = 0;
            Assert.True((bool)Answering(
                () => Call(form, "DoLogin"),
                dialog =>
                {
                    var login = dialog as Login;
                    if (login == null)
                    {
                        refusals.Add("refused");
                        dialog.Close();
                    }
                    else if (next < namesAndPasswords.Length)
                    {
                        login.Controls.Find("usernameTextBox", true).Single().Text = namesAndPasswords[next++];
                        login.Controls.Find("passwordTextBox", true).Single().Text = namesAndPasswords[next++];
                        login.BeginInvoke(new MethodInvoker(((Button)login.Controls.Find("okButton", true).Single()).PerformClick)); // outside the timer's tick
                    }
                }));
            return refusals;
        }

        /// <summary>Runs <paramref name="run"/>, handing the topmost dialog it shows to <paramref name="answer"/>.</summary>
        internal static object Answering(Func<object> run, Action<Form> answer)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (top != null)
                    {
                        answer(top);
                    }
                };
                timer.Start();
                return run();
            }
        }

        internal static object Call(object target, string method, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            return type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(target is Type ? null : target, args);
        }

        private static System.Reflection.FieldInfo Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }
    }
}
