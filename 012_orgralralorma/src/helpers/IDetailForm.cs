/*
 * Editing form contract: it raises Changed, returns a bool from Save, or cancels.
 */
using System.Windows.Forms;

namespace org.ralralor.ma.helpers
{
    internal interface IDetailForm
    {
        event DataChangedEventHandler Changed;

        bool Save();

        void Cancel();
    }
}
