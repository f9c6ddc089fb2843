/*
 * A dialog for editing the time transcoding held in one TimeTranscodingInfo. On open, a background
 * worker loads that object, and the completion handler fills a checkable list of frequencies.
 * Checking a frequency enables it. Selecting a checked frequency shows a
 * TimeDimensionTranscodingUC editor for it in the right panel, and only one editor exists at a
 * time. A toolbar toggle turns transcoding on or off as a whole. Save runs on a second worker, and
 * its ValidationStatus decides whether the dialog closes with DialogResult.OK or stays open.
 */
using org.ralralor.ma.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralralor.Ma.Ui;
using log4net;
using Org.Sdmxsource.Sdmx.Api.Constants;
using Ralralor.Ma.Model;

namespace org.ralralor.ma.gui.userControls.mappingSet.transcoding
{
    public class TimeTranscodingForm : BaseFormWithIcon
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(TimeTranscodingForm));

        /// <summary>
        /// Shared by both workers and every handler: it holds the enabled flag, the per-frequency
        /// enabled state and each frequency's transcoding, and the form mutates it directly.
        /// </summary>
        private readonly TimeTranscodingInfo _timeTranscodingInfo;

        /// <summary>
        /// The editor currently hosted in mappingBox, or null when none is shown; always replaced
        /// through RemoveTranscoding so the old one is disposed.
        /// </summary>
        private TimeDimensionTranscodingUC _transcodingUC;

        private IContainer components;
        private ToolStripContainer toolStripContainer1;
        private Button cancelButton;
        private SplitContainer splitContainer1;
        private GroupBox freqBox;
        private ListView periodicitySelector;
        private ColumnHeader periodHeader;
        private GroupBox mappingBox;
        private Splitter splitter1;
        private ToolStrip toolStrip1;
        private ToolStripButton enableButton;
        private Button saveButtong;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripProgressBar toolStripProgressBar1;
        private BackgroundWorker loadTranscodingWorker;
        private BackgroundWorker saveWorker;

        public TimeTranscodingForm(TimeTranscodingInfo timeTranscodingInfo)
        {
            _timeTranscodingInfo = timeTranscodingInfo;
            InitializeComponent();
            // Makes the single column span the whole list.
            periodHeader.Width = periodicitySelector.Width;
            // Without access, both save and the enable toggle start disabled; SaveButtongClick
            // checks CanAccess again.
            this.saveButtong.Enabled = this.enableButton.Enabled = _timeTranscodingInfo.CanAccess;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The form stays disabled until LoadTranscodingWorkerRunWorkerCompleted calls
            // EnableForm, so nothing can be edited before Load finishes.
            DisableForm(Resources.TextLoadingDDBCodes);
            loadTranscodingWorker.RunWorkerAsync(_timeTranscodingInfo);
        }
        /// <summary>
        /// Reads back the TimeFormat stored in Tag by SetAttachedTimeFormat; yields null when Tag
        /// is empty or holds another type.
        /// </summary>
        private static TimeFormat GetAttachedTimeFormat(ListViewItem listViewItem)
        {
            TimeFormat result;
            var timeformat = listViewItem.Tag;
            var asTimeFormat = timeformat as TimeFormat;
            if (asTimeFormat != null)
            {
                result = asTimeFormat;
            }
            else
            {
                result = null;
            }

            return result;
        }

        private static void SetAttachedTimeFormat(ListViewItem item, TimeFormat timeFormat)
        {
            item.Tag = timeFormat;
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void DisableForm(string message)
        {
            toolStripContainer1.Enabled = false;
            toolStripStatusLabel1.Text = message;
            toolStripProgressBar1.Visible = true;
            toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Unchecking keeps save enabled only when a transcoding already exists, so that its
        /// removal can be saved; the open editor is discarded. Checking enables save.
        /// </summary>
        private void EnableButtonCheckedChanged(object sender, EventArgs e)
        {
            var value = enableButton.Checked;
            _timeTranscodingInfo.Enabled = value;
            if (!value)
            {
                this.saveButtong.Enabled = _timeTranscodingInfo.Existing;
                this.enableButton.Text = Resources.TextAddTranscoding;
                enableButton.Image = Resources.add;
                RemoveTranscoding();
                if (_timeTranscodingInfo.Existing)
                {
                    MessageBox.Show(Resources.TextWarnDeleteTranscoding, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                enableButton.Text = Resources.TextClearTranscoding;
                enableButton.Image = Resources.remove;
                this.saveButtong.Enabled = true;
            }

            // The frequency list and mapping panel are visible only while transcoding is enabled.
            splitContainer1.Visible = value;
        }

        private void EnableForm(string message)
        {
            toolStripContainer1.Enabled = true;
            toolStripStatusLabel1.Text = message;
            toolStripProgressBar1.Visible = false;
            toolStripProgressBar1.Style = ProgressBarStyle.Blocks;
        }

        /// <summary>
        /// Runs on a worker thread and touches only the info object, not controls; an exception
        /// from Load reaches the completion handler as e.Error.
        /// </summary>
        private void LoadTranscodingWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            var timeTranscodingInfo = e.Argument as TimeTranscodingInfo;
            if (timeTranscodingInfo != null)
            {
                timeTranscodingInfo.Load();
            }
        }

        private void LoadTranscodingWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EnableForm(Resources.ControlReady);
            // Handlers are detached while filling, so setting item.Checked does not call
            // EnableFrequency or open editors; they are reattached after the loop.
            periodicitySelector.ItemSelectionChanged -= this.PeriodicitySelectorItemSelectionChanged;
            periodicitySelector.ItemChecked -= this.PeriodicitySelectorItemChecked;
            foreach (var pair in _timeTranscodingInfo.GetFrequencies())
            {
                var timeFormat = pair.Key;
                var item =
                    new ListViewItem(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}", timeFormat.FrequencyCode, timeFormat.ReadableCode));
                SetAttachedTimeFormat(item, timeFormat);
                item.Checked = pair.Value;
                periodicitySelector.Items.Add(item);
            }

            periodicitySelector.ItemChecked += this.PeriodicitySelectorItemChecked;
            periodicitySelector.ItemSelectionChanged += this.PeriodicitySelectorItemSelectionChanged;
            // Setting Checked raises EnableButtonCheckedChanged only if the value changes, so the
            // lines below set save and visibility explicitly for both cases.
            this.enableButton.Checked = _timeTranscodingInfo.Enabled;
            this.saveButtong.Enabled = _timeTranscodingInfo.Enabled;
            this.splitContainer1.Visible = _timeTranscodingInfo.Enabled;
            // The error check comes after the list is filled; on failure the dialog shows the
            // message, logs it and closes.
            if (e.Error != null)
            {
                var message = Resources.ErrorWhileTranscoding;
                MessageBox.Show(message + e.Error.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _log.Error(message, e.Error);
                Close();
            }
        }

        /// <summary>
        /// Acts only when the checkbox and the info object disagree. Checking enables the frequency
        /// and selects its row, which opens its editor through the selection handler. Unchecking
        /// discards the editor before disabling the frequency.
        /// </summary>
        private void PeriodicitySelectorItemChecked(object sender, ItemCheckedEventArgs e)
        {
            var item = e.Item;

            var timeFormat = GetAttachedTimeFormat(item);
            var enabled = _timeTranscodingInfo.IsEnabledFrequency(timeFormat);
            if (item.Checked && (!enabled))
            {
                _timeTranscodingInfo.EnableFrequency(timeFormat);
                // Clearing first leaves the newly checked row as the only selection.
                periodicitySelector.SelectedIndices.Clear();
                e.Item.Selected = true;
            }
            else if ((!item.Checked) && enabled)
            {
                RemoveTranscoding();
                _timeTranscodingInfo.DisableFrequency(timeFormat);
            }
        }

        /// <summary>
        /// An editor exists only for a row that is both selected and checked. Moving the selection
        /// from row A to row B raises a deselect for A, which removes the editor, and then a select
        /// for B, which builds a new one.
        /// </summary>
        private void PeriodicitySelectorItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            var item = e.Item;
            if (e.IsSelected && item.Checked)
            {
                var timeFormatCode = GetAttachedTimeFormat(item);
                RemoveTranscoding();
                var transcoding = _timeTranscodingInfo.GetTranscoding(timeFormatCode);
                // The editor is built over the transcoding object returned by GetTranscoding, so
                // edits made in it land in _timeTranscodingInfo.
                _transcodingUC = new TimeDimensionTranscodingUC(transcoding);
                mappingBox.Controls.Add(_transcodingUC);
                _transcodingUC.Dock = DockStyle.Fill;
            }
            else
            {
                RemoveTranscoding();
            }
        }

        /// <summary>
        /// Detaches and disposes the hosted editor; with none shown it only leaves the field null.
        /// </summary>
        private void RemoveTranscoding()
        {
            var transcodingUC = _transcodingUC;
            if (transcodingUC != null)
            {
                mappingBox.Controls.Remove(transcodingUC);
                transcodingUC.Dispose();
            }

            _transcodingUC = null;
        }

        private void SaveButtongClick(object sender, EventArgs e)
        {
            if (!_timeTranscodingInfo.CanAccess)
            {
                return;
            }

            this.DisableForm(Resources.TextSavingPleaseWait);
            _log.Debug("Saving Time transcoding...");
            this.saveWorker.RunWorkerAsync(this._timeTranscodingInfo);
        }

        private void SaveWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            var timeTranscodingInfo = e.Argument as TimeTranscodingInfo;
            if (timeTranscodingInfo != null)
            {
                // The value Save returns is passed to SaveWorkerRunWorkerCompleted as e.Result.
                e.Result = timeTranscodingInfo.Save();
            }
        }

        /// <summary>
        /// A worker exception or an Error state reports the problem and keeps the dialog open. A
        /// Warning state reports it, sets OK and closes. A Confirm state asks Yes/No: Yes continues
        /// as success, No keeps the dialog open. Success shows a message, sets OK and closes. Other
        /// states, or a result that is not a ValidationStatus, end with no message.
        /// </summary>
        private void SaveWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.EnableForm(Resources.ControlReady);
            if (e.Error != null)
            {
                var message = Resources.ErrorWhileTranscoding;
                MessageBox.Show(message + e.Error.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _log.Error(message, e.Error);
                return;
            }

            var validationStatus = e.Result as ValidationStatus;
            if (validationStatus != null)
            {
                // Error and Warning show this prefixed text, while Confirm shows the raw
                // ErrorMessage.
                var message = Resources.ErrorWhileTranscoding + validationStatus.ErrorMessage;
                switch (validationStatus.State)
                {
                    case ValidationState.Success:
                        break;
                    case ValidationState.Error:
                        MessageBox.Show(message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _log.Error(message);
                        return;
                    case ValidationState.Warning:
                        MessageBox.Show(message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _log.Error(message);
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    case ValidationState.Confirm:
                        if (MessageBox.Show(validationStatus.ErrorMessage, Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                        {
                            return;
                        }                        
                        break;
                    default:
                        return;
                }
                MessageBox.Show(Resources.TextSaveTranscodingSuccess, Resources.SuccessTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
                _log.Debug("Saved Time transcoding. Closing..");
                this.Close();
            }
        }

        /// <summary>
        /// Releases the designer components container before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler; the two workers' DoWork and
        /// RunWorkerCompleted handlers are attached only here, which links OnLoad and the save
        /// button to their completion logic.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripContainer1 = new ToolStripContainer();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripProgressBar1 = new ToolStripProgressBar();
            this.saveButtong = new Button();
            this.cancelButton = new Button();
            this.splitContainer1 = new SplitContainer();
            this.freqBox = new GroupBox();
            this.periodicitySelector = new ListView();
            this.periodHeader = new ColumnHeader();
            this.mappingBox = new GroupBox();
            this.splitter1 = new Splitter();
            this.toolStrip1 = new ToolStrip();
            this.enableButton = new ToolStripButton();
            this.loadTranscodingWorker = new BackgroundWorker();
            this.saveWorker = new BackgroundWorker();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.freqBox.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.saveButtong);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.cancelButton);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitter1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(872, 480);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(872, 540);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = DockStyle.None;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1, this.toolStripProgressBar1 });
            this.statusStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(872, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(39, 17);
            this.toolStripStatusLabel1.Text = "Ready";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Alignment = ToolStripItemAlignment.Right;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // saveButtong
            // 
            this.saveButtong.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.saveButtong.Location = new System.Drawing.Point(704, 447);
            this.saveButtong.Name = "saveButtong";
            this.saveButtong.Size = new System.Drawing.Size(75, 23);
            this.saveButtong.TabIndex = 3;
            this.saveButtong.Text = "Save";
            this.saveButtong.UseVisualStyleBackColor = true;
            this.saveButtong.Click += new EventHandler(this.SaveButtongClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.Location = new System.Drawing.Point(785, 447);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.CancelButtonClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.freqBox);
            this.splitContainer1.Panel2.Controls.Add(this.mappingBox);
            this.splitContainer1.Size = new System.Drawing.Size(872, 441);
            this.splitContainer1.SplitterDistance = 290;
            this.splitContainer1.TabIndex = 1;
            // 
            // freqBox
            // 
            this.freqBox.Controls.Add(this.periodicitySelector);
            this.freqBox.Dock = DockStyle.Fill;
            this.freqBox.Location = new System.Drawing.Point(0, 0);
            this.freqBox.Name = "freqBox";
            this.freqBox.Size = new System.Drawing.Size(290, 441);
            this.freqBox.TabIndex = 0;
            this.freqBox.TabStop = false;
            this.freqBox.Text = "Select frequency";
            // 
            // periodicitySelector
            // 
            this.periodicitySelector.CheckBoxes = true;
            this.periodicitySelector.Columns.AddRange(new ColumnHeader[] { this.periodHeader });
            this.periodicitySelector.Dock = DockStyle.Fill;
            this.periodicitySelector.GridLines = true;
            this.periodicitySelector.Location = new System.Drawing.Point(3, 16);
            this.periodicitySelector.Name = "periodicitySelector";
            this.periodicitySelector.Size = new System.Drawing.Size(284, 422);
            this.periodicitySelector.TabIndex = 0;
            this.periodicitySelector.UseCompatibleStateImageBehavior = false;
            this.periodicitySelector.View = View.Details;
            // 
            // periodHeader
            // 
            this.periodHeader.Text = "Frequency";
            this.periodHeader.Width = 241;
            // 
            // mappingBox
            // 
            this.mappingBox.Dock = DockStyle.Fill;
            this.mappingBox.Location = new System.Drawing.Point(0, 0);
            this.mappingBox.Name = "mappingBox";
            this.mappingBox.Size = new System.Drawing.Size(578, 441);
            this.mappingBox.TabIndex = 0;
            this.mappingBox.TabStop = false;
            this.mappingBox.Text = "Frequency mapping";
            // 
            // splitter1
            // 
            this.splitter1.Dock = DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 441);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(872, 39);
            this.splitter1.TabIndex = 0;
            this.splitter1.TabStop = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.enableButton });
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(105, 38);
            this.toolStrip1.TabIndex = 0;
            // 
            // enableButton
            // 
            this.enableButton.CheckOnClick = true;
            this.enableButton.Image = Resources.add;
            this.enableButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.enableButton.Name = "enableButton";
            this.enableButton.Size = new System.Drawing.Size(102, 35);
            this.enableButton.Text = Resources.TextAddTranscoding;
            this.enableButton.TextImageRelation = TextImageRelation.ImageAboveText;
            this.enableButton.CheckedChanged += new EventHandler(this.EnableButtonCheckedChanged);
            // 
            // loadTranscodingWorker
            // 
            this.loadTranscodingWorker.DoWork += new DoWorkEventHandler(this.LoadTranscodingWorkerDoWork);
            this.loadTranscodingWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.LoadTranscodingWorkerRunWorkerCompleted);
            // 
            // saveWorker
            // 
            this.saveWorker.DoWork += new DoWorkEventHandler(this.SaveWorkerDoWork);
            this.saveWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SaveWorkerRunWorkerCompleted);
            // 
            // TimeTranscodingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 540);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "TimeTranscodingForm";
            this.Text = "Time Dimension Transcoding";
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.freqBox.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
