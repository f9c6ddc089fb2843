/*
 * Dialog that sets how a mapping set's LAST_UP value is stored: off, a fixed date, or a dataset
 * column. On load it reads the current setting through DatabaseExecutor and checks the matching
 * radio button, whose CheckedChanged handler enables the matching input. Save writes the chosen
 * option back, validating a chosen column first, and closes unless a check fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Ralralor.Ma.Ui;

namespace org.ralralor.ma.gui.userControls.mappingSet
{
	public partial class LastUpdatedWindow : BaseFormWithIcon
	{
		private readonly DatabaseExecutor _databaseExecutor;
		private readonly string _mappingSetId;
		private readonly long _datasetId;
		private readonly LastUpdateColumnValidator _columnValidator;

		/// <summary>
		/// Each datasetColumns pair is shown in the combo by its Item1 name; index -1 leaves no
		/// column selected until the user or Load picks one.
		/// </summary>
		public LastUpdatedWindow(List<Tuple<string, long>> datasetColumns, string mappingSetId, long datasetId)
		{
			InitializeComponent();
			_mappingSetId = mappingSetId;
			_datasetId = datasetId;
			datasetColumnCombo.DataSource = datasetColumns;
			datasetColumnCombo.DisplayMember = "Item1";
			datasetColumnCombo.SelectedIndex = -1;
			_databaseExecutor = new DatabaseExecutor();
			_columnValidator = new LastUpdateColumnValidator();
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			if (constantRadioButton.Checked)
			{
				// The "u" format with invariant culture gives sortable yyyy-MM-dd HH:mm:ssZ text,
				// so Load can parse it back whatever the user's locale.
				_databaseExecutor.SaveConstantValue(constantDatePicker.Value.ToString("u", CultureInfo.InvariantCulture), _mappingSetId, "LAST_UP");
			}

			if (offRadioButton.Checked)
			{
				_databaseExecutor.SaveOff(_mappingSetId, "LAST_UP");
			}

			if (datasetColumnRadioButton.Checked)
			{
				// With no ValueMember set, SelectedValue is the whole tuple, and it is null while
				// SelectedIndex is -1.
				var colData = (Tuple<string, long>)datasetColumnCombo.SelectedValue;
				if (colData == null)
				{
					MessageBox.Show("No dataset column selected.\nPlease select a dataset column", "Error",
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}

				// The column name is what the validator samples; a rejected column keeps the
				// dialog open.
				if (_columnValidator.IsDateTimeColumn(colData.Item1, _mappingSetId))
				{
					_databaseExecutor.SaveDatasetColumn(colData, _mappingSetId, _datasetId, "LAST_UP");
				}
				else
				{
					MessageBox.Show(
						"The values of the selected DataSet column cannot be converted to Date/Time.\nPlease select another column", "Error",
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
			}

			Close();
		}

		private void offRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			var radioButton = (RadioButton)sender;
			if (radioButton.Checked)
			{
				constantDatePicker.Enabled = false;
				datasetColumnCombo.Enabled = false;
				datasetColumnCombo.SelectedIndex = -1;
			}
		}

		private void datasetColumnRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			var radioButton = (RadioButton)sender;
			if (radioButton.Checked)
			{
				constantDatePicker.Enabled = false;
				datasetColumnCombo.Enabled = true;
			}
		}

		private void constantRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			var radioButton = (RadioButton)sender;
			if (radioButton.Checked)
			{
				constantDatePicker.Enabled = true;
				datasetColumnCombo.Enabled = false;
				datasetColumnCombo.SelectedIndex = -1;
			}
		}

		private void LastUpdatedWindow_Load(object sender, EventArgs e)
		{
			Tuple<object, object> tuple = _databaseExecutor.GetMapIdAndConstant(_mappingSetId, "LAST_UP");
			if (tuple != null)
			{
				string constant = tuple.Item2.ToString();
				var firstComponentId = tuple.Item1;
				if (!string.IsNullOrEmpty(constant))
				{
					DateTime val;
					DateTime.TryParse(constant, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out val);
					constantDatePicker.Value = val;
					constantRadioButton.Checked = true;
					return;
				}

				{
					// Without a constant, the first component id is resolved to a column name and
					// matched against the combo items; FindIndex returns -1 when none matches,
					// leaving nothing selected.
					var colName = _databaseExecutor.GetColumnNameAndId(firstComponentId, _datasetId).Item1;
					var items = (List<Tuple<string, long>>)datasetColumnCombo.DataSource;
					int index = items.FindIndex(x => x.Item1.Equals(colName));
					datasetColumnCombo.SelectedIndex = index;
				}
				// Checking this unchecks offRadioButton, whose handler acts only when checked, so
				// the selection made above survives.
				datasetColumnRadioButton.Checked = true;
				return;
			}

			offRadioButton.Checked = true;
			datasetColumnCombo.SelectedIndex = -1;
		}
	}
}
