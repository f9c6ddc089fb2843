// Stand-in for the DgvFilterPopup ColumnFilterEventArgs: the event data that 012's ColumnFilterEventHandler names.
namespace DgvFilterPopup
{
    using System;

    public class ColumnFilterEventArgs : EventArgs
    {
    }
}
