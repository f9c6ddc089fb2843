/*
 * Runs the Script over a DataTable and returns a DataTable; Setup receives the component and data
 * set column name lists.
 */
using System.Collections.Generic;
using System.Data;

namespace org.ralralor.ma.gui.userControls.mappingSet.transcoding
{
    public interface IScriptEvaluator
    {
        string Script { get; set; }

        DataTable Evaluate(DataTable dt);

        void Setup(List<string> componentDataColumns, List<string> dataSetDataColumns);

        string TestScript();
    }
}
