/*
 * Checks that the connection editor for the MySql.Data provider round-trips a connection. Values
 * typed into its fields come out in ConnectionString in a form MySql.Data's own builder reads back
 * field by field. A second editor built from that string then fills the same fields again. The
 * fields are reached by control name through the control tree, so renaming a designer control
 * makes the test fail.
 */
namespace Ralralor.Ma.Tests
{
    using System.Linq;
    using System.Windows.Forms;
    using Ralralor.Quavevio.UI.DBConnectionDialog;
    using Xunit;

    public class ConnectionDialogTests
    {
        private const string MySqlProvider = "MySql.Data.MySqlClient";

        [Fact]
        public void MySqlFormGivesTheSavedConnectionAndReadsItBack()
        {
            var dialog = new ConnectionEditUC(MySqlProvider, null);
            Field(dialog, "dataSouceTextBox").Text = "127.0.0.1";
            Field(dialog, "portMaskedTextBox").Text = "3307";
            Field(dialog, "databaseTextBox").Text = "mastore";
            Field(dialog, "userIdtextBox").Text = "mauser";
            Field(dialog, "passwordTextBox").Text = "secret";

            Assert.True(dialog.IsValid);
            Assert.Equal(MySqlProvider, dialog.ProviderName);
            var saved = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(dialog.ConnectionString);
            Assert.Equal("127.0.0.1", saved.Server);
            Assert.Equal(3307u, saved.Port);
            Assert.Equal("mastore", saved.Database);
            Assert.Equal("mauser", saved.UserID);
            Assert.Equal("secret", saved.Password);

            var reopened = new ConnectionEditUC(MySqlProvider, dialog.ConnectionString);
            Assert.Equal("127.0.0.1", Field(reopened, "dataSouceTextBox").Text);
            // The port text is trimmed before it is compared, so padding in the masked box's text
            // does not fail the test.
            Assert.Equal("3307", Field(reopened, "portMaskedTextBox").Text.Trim());
            Assert.Equal("mastore", Field(reopened, "databaseTextBox").Text);
            Assert.Equal("mauser", Field(reopened, "userIdtextBox").Text);
            Assert.Equal("secret", Field(reopened, "passwordTextBox").Text);
        }

        private static Control Field(Control parent, string name)
        {
            // Find with true searches all descendants, not only direct children. Single fails the
            // test when the name is missing or matches more than one control.
            return parent.Controls.Find(name, true).Single();
        }
    }
}
