using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralralor.Sri.MappingStore.Store.Model;

namespace org.ralralor.ma.helpers
{
    /// <summary>
    /// Shows the outcome of an SDMX structure import.
    /// </summary>
    public static class ImportMessageHelper
    {
        /// <summary>
        /// Shows one line for each imported artefact: its status and message.
        /// </summary>
        public static void ShowImportMessage(IList<ArtefactImportStatus> statuses)
        {
            var text = new StringBuilder();
            foreach (var status in statuses)
            {
                text.AppendLine(status.ImportMessage.Status + ": " + status.ImportMessage.Message);
            }

            bool failed = statuses.Any(status => status.ImportMessage.Status == ImportMessageStatus.Error);
            MessageBox.Show(
                text.ToString(),
                failed ? "Import finished with errors" : "Import finished",
                MessageBoxButtons.OK,
                failed ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }
    }
}
