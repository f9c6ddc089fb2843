/*
 * A WinForms control where the user edits a JScript snippet that refers to columns as $name
 * variables, and where that snippet is applied to DataTable rows. Setup must run first: it stores
 * and sorts the two column lists, then builds the right-click insert menus and the purple
 * highlighting. Evaluate and TestScript refuse to run while either list is null or empty. Evaluate
 * copies each row into a cloned table and passes it to EvaluateRow, which writes the script's
 * results into the component columns. TestScript runs the same path on one dummy row, and
 * TestScriptEvaluator wraps both calls with fixed sample columns and shows the outcome in a
 * message box.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using org.ralralor.ma.classes.data.transcoding;
using System.Drawing;
using System.Windows.Forms;
using Ralralor.Ma.Helpers;
using Ralralor.Ma.Model.Transcoding;
using log4net;
using UrielGuy.SyntaxHighlightingTextBox;

#endregion

namespace org.ralralor.ma.gui.userControls.mappingSet.transcoding
{
    public partial class TranscodingScriptEvaluator : UserControl, IScriptEvaluator
    {
        private const bool IsTestEnvironment = false;
        private const bool Use2Components = true;
        private static readonly ILog _log = LogManager.GetLogger(typeof(TranscodingScriptEvaluator));
        /// <summary>
        /// Created once here; Setup clears and refills its items, so the menu is empty until Setup
        /// runs.
        /// </summary>
        private readonly ContextMenuStrip _scriptMenu;
        /// <summary>
        /// Set by Setup to the caller's list itself, which Setup then sorts in place, so the caller
        /// sees the new order too.
        /// </summary>
        private List<string> _componentDataColumns;
        private List<string> _dataSetDataColumns;
        /// <summary>
        /// Only a loop temporary in Setup; each new menu item replaces the previous reference.
        /// </summary>
        private ToolStripMenuItem _insertColumn;
        private ToolStripMenuItem _insertItem;

        #region Constructor

        public TranscodingScriptEvaluator()
        {
            this.InitializeComponent();

            txtScript.ScrollBars = RichTextBoxScrollBars.Both;

            //setting the ContextMenu in code.
            this._scriptMenu = new ContextMenuStrip();
            this.txtScript.ContextMenuStrip = this._scriptMenu;

            this.txtScript.InitializeForJScript();
        }

        #endregion

        #region Public methods + props

        #region IScriptEvaluator Members
        /// <summary>
        /// EvaluateRow reads the editor text on every call, so edits take effect on the next
        /// Evaluate or TestScript without any other step.
        /// </summary>
        public string Script
        {
            get { return this.txtScript.Text; }
            set { this.txtScript.Text = value; }
        }

        public DataTable Evaluate(DataTable dt)
        {
            // Clone copies only the schema, so the input rows are never changed; results go into
            // fresh rows.
            var ret = dt.Clone();

            //will execute the script only if setup has been done and there are both dataset and component columns to fill
            if (this._dataSetDataColumns == null || this._dataSetDataColumns.Count == 0 || this._componentDataColumns == null ||
                this._componentDataColumns.Count == 0)
            {
                // Thrown before any row is read, so a call without Setup fails at once.
                throw new Exception("The componentDataColumns and dataSetDataColumns arguments were not correctly set in Setup method.");
            }

            foreach (DataRow dr in dt.Rows)
            {
                var newRow = ret.NewRow();
                foreach (DataColumn dc in ret.Columns)
                {
                    // Iterating ret's columns is safe because a clone has exactly the input's
                    // column names.
                    newRow[dc.ColumnName] = dr[dc.ColumnName];
                }
                // Evaluation happens before the row is added; a script error propagates out of
                // Evaluate and the partly filled table is lost.
                this.EvaluateRow(newRow);
                ret.Rows.Add(newRow);
            }

            return ret;
        }

        /// <summary>
        /// Setup method. Will:
        ///     a) store Dataset and Component DataColumns in class members
        ///     b) create the popup menu. The items included are simple variable names for each column in the Dataset and the Components dataset.
        ///     c) create syntax highlighting descriptors for each variable entered
        /// </summary>
        /// <param name="componentDataColumns"></param>
        /// <param name="dataSetDataColumns"></param>
        public void Setup(List<string> componentDataColumns, List<string> dataSetDataColumns)
        {
            this._componentDataColumns = componentDataColumns;
            this._dataSetDataColumns = dataSetDataColumns;

            this._componentDataColumns.Sort(new ColumnsComparer());
            this._dataSetDataColumns.Sort(new ColumnsComparer());

            // Clearing both collections lets Setup be called again without duplicated menu items
            // or highlight entries.
            this._scriptMenu.Items.Clear();
            this.txtScript.HighlightDescriptors.Clear();

            this._insertItem = new ToolStripMenuItem();
            this._insertItem.Text = "Insert Local Column";
            this._scriptMenu.Items.Add(this._insertItem);

            this._insertItem.DropDownItems.Clear();

            //dataset columns first
            foreach (var colItem in this._dataSetDataColumns)
            {
                // Must match the escaping in EvaluateRow and TestScript, e.g. "Unit Price" is
                // offered as "$Unit_Price".
                var colName = EscapeColumnName(colItem);
                this.txtScript.HighlightDescriptors.Add(new HighlightDescriptor("$" + colName, Color.Purple, null, DescriptorType.Word, DescriptorRecognition.WholeWord, false));

                this._insertColumn = new ToolStripMenuItem();
                this._insertColumn.Text = "$" + colName;
                this._insertItem.DropDownItems.Add(this._insertColumn);
                // A dataset column inserts the bare variable, meant to be read as an input value.
                this._insertColumn.Click += this.InsertColumnClick;
            }

            this._insertItem = new ToolStripMenuItem();
            this._insertItem.Text = "Insert Component Column";
            this._scriptMenu.Items.Add(this._insertItem);

            this._insertItem.DropDownItems.Clear();

            //then components, which, being in the majority, are the result of the evaluation of the script; hence, they are added at the end.
            foreach (var colItem in this._componentDataColumns)
            {
                var colName = EscapeColumnName(colItem);
                this.txtScript.HighlightDescriptors.Add(new HighlightDescriptor("$" + colName, Color.Purple, null, DescriptorType.Word, DescriptorRecognition.WholeWord, false));

                this._insertColumn = new ToolStripMenuItem();
                this._insertColumn.Text = "$" + colName;
                this._insertItem.DropDownItems.Add(this._insertColumn);
                // A component column inserts "$name = ", because component variables are
                // assignment targets.
                this._insertColumn.Click += this.InsertComponentColumnClick;
            }
        }

        /// <returns>Error message or null if evaluation succeded</returns>
        public string TestScript()
        {
            if (this._dataSetDataColumns == null || this._dataSetDataColumns.Count == 0 || this._componentDataColumns == null ||
                this._componentDataColumns.Count == 0)
            {
                return "The componentDataColumns and dataSetDataColumns arguments were not correctly set in Setup method.";
            }

            if (this.txtScript.Text == null || this.txtScript.Text.Trim() == string.Empty)
            {
                return "You have to fill in a script to be able to evaluate it.";
            }

            string ret = null;
            try
            {
                // With one component column the script need not name it, since EvaluateRow then
                // takes the value of the whole script.
                if (this._componentDataColumns.Count > 1)
                {
                    //if there are multiple component columns, there must be one (1) script line for each
                    //otherwise they'll all be filled with the result of the only script line
                    string errMsg = string.Empty;

                    foreach (var dct in this._componentDataColumns)
                    {
                        var componentColumnName = EscapeColumnName(dct);
                        // A plain ordinal substring search, so the variable may appear anywhere in
                        // the text, comments included.
                        if (this.txtScript.Text.IndexOf("$" + componentColumnName, StringComparison.Ordinal) < 0)
                        {
                            if (errMsg == string.Empty)
                            {
                                // The heading is added only once, before the first missing name;
                                // every later name is just appended.
                                errMsg += "Because there are multiple Component Columns, you must add the proper variables in order for this script to be valid:" + Environment.NewLine;
                            }

                            errMsg += "$" + componentColumnName + Environment.NewLine;
                        }
                    }
                    if (errMsg != string.Empty)
                    {
                        return errMsg;
                    }
                }

                // Every column is typed string, matching how EvaluateRow substitutes values as
                // string literals.
                var testDs = new DataTable();

                foreach (var col in this._dataSetDataColumns)
                {
                    var dc = new DataColumn(col, typeof (string));
                    testDs.Columns.Add(dc);
                }

                foreach (var col in this._componentDataColumns)
                {
                    var dc = new DataColumn(col, typeof (string));
                    testDs.Columns.Add(dc);
                }

                var dr = testDs.NewRow();
                foreach (var col in this._dataSetDataColumns)
                {
                    // Dummy inputs "1" and "2" only need to be non-null so that substitution
                    // produces valid literals.
                    dr[col] = "1";
                }
                foreach (var col in this._componentDataColumns)
                {
                    dr[col] = "2";
                }
                testDs.Rows.Add(dr);
                // The evaluated values are discarded; only whether EvaluateRow throws matters
                // here.
                this.EvaluateRow(dr);
            }
            catch (Exception e)
            {
                _log.Warn("While executing script", e);
                // The exception message is returned rather than rethrown, so callers see null for
                // success and text for failure.
                ret = e.Message;
            }

            return ret;
        }
        #endregion
        
        /// <summary>
        /// Test if we can convert the script into such a function
        /// </summary>
        public void TestScriptEvaluator()
        {
            // setup a testing DataTable
            var testTable = new DataTable();
            // Uses the same names as SetupScriptEvaluator; Setup with these lists must already
            // have run, or TestScript reports the setup error.
            var dc = new DataColumn("col1", typeof(String));
            testTable.Columns.Add(dc);
            dc = new DataColumn("col2", typeof(String));
            testTable.Columns.Add(dc);
            dc = new DataColumn("col3", typeof(String));
            testTable.Columns.Add(dc);
            dc = new DataColumn("tcol1", typeof(String));
            testTable.Columns.Add(dc);
            dc = new DataColumn("tcol2", typeof(String));
            testTable.Columns.Add(dc);
            // The tcol columns stay null here and are filled by the script during Evaluate.
            var dr = testTable.NewRow();
            dr["col1"] = "1";
            dr["col2"] = "2";
            dr["col3"] = "3";
            testTable.Rows.Add(dr);
            dr = testTable.NewRow();
            dr["col1"] = "11";
            dr["col2"] = "22";
            dr["col3"] = "33";
            testTable.Rows.Add(dr);
            dr = testTable.NewRow();
            dr["col1"] = "111";
            dr["col2"] = "222";
            dr["col3"] = "333";
            testTable.Rows.Add(dr);

            try
            {
                var scriptTest = ((IScriptEvaluator)this).TestScript();
                if (scriptTest==null)
                {
                    var result = ((IScriptEvaluator)this).Evaluate(testTable);
                    var resultMessage = string.Empty;
                    foreach (DataRow r in result.Rows)
                    {
                        // Assumes the component columns are exactly tcol1 and tcol2.
                        resultMessage += r["tcol1"] + "-" + r["tcol2"] + Environment.NewLine;
                    }

                    MessageBox.Show(resultMessage);
                }
                else
                {
                    MessageBox.Show(scriptTest);
                }
            }
            catch (Exception e)
            {
                _log.Warn("While evaluating script", e);
                MessageBox.Show(e.Message);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #endregion

        #region Private methods
        private static string EscapeColumnName(string col)
        {
            // Only spaces are changed, so other characters reach the script as they stand.
            return col.Replace(' ', '_');
        }

        private static string EscapeScriptValue(object value)
        {
            // Makes the value safe inside a double-quoted JScript literal, e.g. a"b becomes a\"b
            // and a line break becomes \n; Convert.ToString turns DBNull into an empty string.
            return Convert.ToString(value)
                .Replace("\\", "\\\\")
                .Replace("\"", "\\\"")
                .Replace("\r", "\\r")
                .Replace("\n", "\\n");
        }

        private void EvaluateRow(DataRow dr)
        {
            var str = this.txtScript.Text;
            foreach (var col in this._dataSetDataColumns)
            {
                // Each reference becomes a string literal, so with col1="1" and col2="2" the
                // script $col1+$col2 evaluates to "12", not 3.
                str = str.Replace("$" + EscapeColumnName(col), "\"" + EscapeScriptValue(dr[col]) + "\"");
            }

            // One component column that the script never names: the value of the whole script
            // becomes that column's value.
            if (this._componentDataColumns.Count == 1 &&
                str.IndexOf("$" + EscapeColumnName(this._componentDataColumns[0]), StringComparison.Ordinal) < 0)
            {
                dr[this._componentDataColumns[0]] = JavaScriptEval.EvalJScript(str).ToString();
                return;
            }

            //replace column references first.
            // loop through component columns, and add variable column to script statement
            // for each
            foreach (var col in this._componentDataColumns)
            {
                var colName = EscapeColumnName(col);
                var colVariable = colName + "_variable_";
                str = str.Replace("$" + colName, colVariable);
                // Each declaration is prepended, so for tcol1 and tcol2 the script starts with
                // "var tcol2_variable_='';" followed by "var tcol1_variable_='';".
                str = "var " + colVariable + "='';" + Environment.NewLine + str;
            }
            foreach (var col in this._componentDataColumns)
            {
                var colVariable = EscapeColumnName(col) + "_variable_";
                // The whole script runs once per component column, with that column's variable
                // appended as the final expression whose value is returned; any side effects
                // therefore repeat for each column.
                dr[col] = JavaScriptEval.EvalJScript(str + Environment.NewLine + colVariable).ToString();
            }
        }

        /// <summary>
        /// Event handlers for menuitems' clicks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InsertColumnClick(object sender, EventArgs e)
        {
            // The as-cast skips senders that are not menu items, so a stray call does nothing.
            var item = sender as ToolStripMenuItem;

            if (item != null)
            {
                var columnText = item.Text;
                this.InsertVariable(columnText);
            }
        }

        private void InsertComponentColumnClick(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;

            if (item != null)
            {
                // The trailing " = " turns the inserted variable into the start of an assignment.
                var columnText = item.Text + " = ";
                this.InsertVariable(columnText);
            }
        }

        private void InsertVariable(string col)
        {
            var newText = this.txtScript.Text;
            var startIndex = this.txtScript.SelectionStart;
            var length = this.txtScript.SelectionLength;

            // Replaces the current selection with the text, e.g. "ab" with the caret at 1 and no
            // selection becomes "a$xb" when inserting "$x".
            newText = newText.Substring(0, startIndex) + col + newText.Substring(startIndex + length,
                                                                                  this.txtScript.Text.Length -
                                                                                  startIndex - length);

            this.txtScript.Text = newText;
            // Set after Text, because replacing the text moves the caret; this puts it just after
            // the inserted variable.
            this.txtScript.SelectionStart = startIndex + col.Length;
        }

        private void SetupScriptEvaluator()
        {
            // Fixed sample columns that match the table built in TestScriptEvaluator.
            List<string> dataSetDataColumns = new List<string>()
            {
                "col1",
                "col2",
                "col3"
            }; 

            List<string> componentDataColumns = new List<string>()
            {
                "tcol1",
                "tcol2"
            }; 
            
            this.Setup(componentDataColumns, dataSetDataColumns);
        }

        /// <summary>
        /// Runs the sample evaluation, which reports every result or error through a message box.
        /// </summary>
        private void TestClick(object sender, EventArgs e)
        {
            TestScriptEvaluator();
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Releases the designer's component container when one exists, then the base control's
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
