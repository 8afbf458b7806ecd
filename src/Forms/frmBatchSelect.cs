/*
 * Looks up a newline-separated list of IDs, typed in or appended from the clipboard by a timer,
 * through ProviderManager's asynchronous search-by-ID. OK fills a queue, and ContinueSearch
 * dequeues one ID and starts its lookup. The lookup's callback records the result and calls
 * ContinueSearch again, so lookups run one after another. When the queue is empty, failed IDs are
 * listed in a message box and the form closes through the captured synchronization context. Cancel
 * sets a flag and clears the found entries under the same lock the callback uses, so EntiesFound
 * then returns an empty array.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using TubeBox.ProviderComponent;
using System.Drawing;
using TubeBox.Language;
using TubeBox.Properties;
using System.Text;

namespace TubeBox.Forms
{
    public class frmBatchSelect : Form
    {
        private Queue<string> _searchQueue;

        /// <summary>
        /// Captured after InitializeComponent has created the controls; ContinueSearch uses it to
        /// close the form from the lookup callback's thread.
        /// </summary>
        private SynchronizationContext _syncCtx;
        private EventHandler _eventHandlerImageButton_TextChanged;

        private System.ComponentModel.IContainer components;
        private TextBox txtBatchList;
        private Button cmbOK;
        private Button cmbCancel;
        private ProgressBar pbProgress;
        private Label lblBatchSelectInfo;
        private CheckBox chkClipboard;
        private System.Windows.Forms.Timer tmrClipboard;

        public Entry[] EntiesFound
        {
            get
            {
                // ToArray hands out a copy, so later changes to the list do not alter an array a
                // caller already holds.
                return _entriesFound.ToArray();
            }
        }

        private readonly List<Entry> _entriesFound = new List<Entry>();
        private List<string> _entriesFailed = new List<string>();
        private string _currentUri = string.Empty;
        private string _clipboardTextOld = string.Empty;
        private bool _cancelled;

        private readonly List<Control> _localizedControls = new List<Control>();

        public frmBatchSelect()
        {
            //BUILD EVERY SINGLE GUI-CONTROL AT RUNTIME
            InitializeComponent();

            CustomInitializeComponent();

            //COLLECT ALL CONTROLS, FOR LOCALIZATION
            CollectControls();

            //UPDATE UI!
            UpdateUI();
        }

        private void CustomInitializeComponent()
        {
            Text = "TubeBox! - Mammoth fresh!";

            this._syncCtx = SynchronizationContext.Current;

            this._eventHandlerImageButton_TextChanged = new EventHandler(this.ImageButton_TextChanged);

            this.cmbOK.Image = Resources.IMG24_OK;
            this.cmbOK.TextChanged += _eventHandlerImageButton_TextChanged;

            this.cmbCancel.Image = Resources.IMG24_CANCEL;
            this.cmbCancel.TextChanged += _eventHandlerImageButton_TextChanged;
        }

        private void CollectControls()
        {
            _localizedControls.Add(cmbOK);
            _localizedControls.Add(cmbCancel);
            _localizedControls.Add(lblBatchSelectInfo);
            _localizedControls.Add(chkClipboard);
        }

        private void UpdateUI()
        {
            //UPDATE TEXT FOR EVERY CONTROL
            foreach (var control in _localizedControls)
            {
                // Each control's Name doubles as its localization key, replacing designer
                // placeholder texts such as "#cmbOK#".
                control.Text = I18N.Instance.GetLocalizedString(control.Name);
            }
        }

        private void cmbOK_Click(object sender, EventArgs e)
        {
            txtBatchList.Enabled = false;
            cmbOK.Enabled = false;
            pbProgress.Style = ProgressBarStyle.Marquee;

            _entriesFound.Clear();

            // RemoveEmptyEntries drops blank lines, so "a\r\n\r\nb" yields two IDs; lines holding
            // only spaces are still kept and searched.
            string[] uris = txtBatchList.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            _searchQueue = new Queue<string>(uris);

            _entriesFound.Clear();
            _entriesFailed.Clear();

            ContinueSearch();
        }

        private void ContinueSearch()
        {
            if (_searchQueue.Count > 0)
            {
                _currentUri = _searchQueue.Dequeue();
                ProviderManager.Instance.BeginInvokeSearchByID(_currentUri, SearchByIDCallback);
            }
            else
            {
                if (_entriesFailed.Count > 0)
                {
                    StringBuilder ids = new StringBuilder();

                    foreach (var id in _entriesFailed)
                    {
                        ids.AppendFormat("{0}{1}", id, Environment.NewLine);
                    }

                    string infoString = I18N.Instance.GetLocalizedString("Info_BatchFailed", ids);

                    MessageBox.Show(infoString, "TubeBox! - Mammoth fresh!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                // Send waits until Close has run on the UI thread; this branch normally runs on
                // the thread of the last lookup's callback, and with an empty list it runs right
                // inside the OK click.
                _syncCtx.Send(unusedObj => Close(), null);
            }
        }

        private void SearchByIDCallback(IAsyncResult ar)
        {
            // The delegate is taken from AsyncState, and its EndInvoke returns the found Entry, or
            // null when nothing matched.
            var delegateSearchByID = (ProviderManager.DelegateSearchByID)ar.AsyncState;
            Entry entry = delegateSearchByID.EndInvoke(ar);

            lock (_entriesFound)
            {
                // After Cancel, a lookup still in flight adds nothing and starts no other.
                if (_cancelled)
                {
                    return;
                }
                if (entry != null)
                {
                    _entriesFound.Add(entry);
                }
                else
                {
                    // _currentUri still names this lookup's ID, because the next ID is dequeued
                    // only when this callback reaches ContinueSearch.
                    _entriesFailed.Add(_currentUri);
                }
            }
            
            ContinueSearch();
        }

        private void cmbCancel_Click(object sender, EventArgs e)
        {
            //CANCEL!
            lock (_entriesFound)
            {
                _cancelled = true;
                _entriesFound.Clear();
            }
            // Found entries are cleared, and lookups still in flight stop, so a cancelled dialog
            // yields an empty array.
            Close();
        }

        private void ImageButton_TextChanged(object sender, EventArgs e)
        {
            var button = ((Button)sender);

            // The handler is unhooked while Text is set; otherwise the assignment would raise
            // TextChanged again and pad the text endlessly. For example, a localized "OK" becomes
            // ten spaces plus "OK", leaving room for the left-aligned image.
            button.TextChanged -= _eventHandlerImageButton_TextChanged;
            button.Text = "          " + button.Text;
            button.TextChanged += _eventHandlerImageButton_TextChanged;
        }

        private void tmrClipboard_Tick(object sender, EventArgs e)
        {
            // Text is appended only when it is non-empty and differs from the last appended text,
            // so one copy is added once even though the timer keeps ticking.
            if (!string.IsNullOrEmpty(Clipboard.GetText()) && Clipboard.GetText() != _clipboardTextOld)
            {
                txtBatchList.Text += Environment.NewLine + Clipboard.GetText();
                _clipboardTextOld = Clipboard.GetText();
            }
        }

        private void chkClipboard_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing on each toggle keeps text copied before monitoring began from being
            // appended on the first tick.
            Clipboard.Clear();
            tmrClipboard.Enabled = chkClipboard.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtBatchList = new TextBox();
            this.cmbOK = new Button();
            this.cmbCancel = new Button();
            this.pbProgress = new ProgressBar();
            this.lblBatchSelectInfo = new Label();
            this.chkClipboard = new CheckBox();
            this.tmrClipboard = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // txtBatchList
            // 
            this.txtBatchList.Location = new Point(10, 51);
            this.txtBatchList.Multiline = true;
            this.txtBatchList.Name = "txtBatchList";
            this.txtBatchList.ScrollBars = ScrollBars.Vertical;
            this.txtBatchList.Size = new Size(362, 195);
            this.txtBatchList.TabIndex = 0;
            // 
            // cmbOK
            // 
            this.cmbOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbOK.Location = new Point(10, 281);
            this.cmbOK.Name = "cmbOK";
            this.cmbOK.Size = new Size(178, 34);
            this.cmbOK.TabIndex = 1;
            this.cmbOK.Text = "#cmbOK#";
            this.cmbOK.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbOK.UseVisualStyleBackColor = true;
            this.cmbOK.Click += new EventHandler(this.cmbOK_Click);
            // 
            // cmbCancel
            // 
            this.cmbCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbCancel.Location = new Point(194, 281);
            this.cmbCancel.Name = "cmbCancel";
            this.cmbCancel.Size = new Size(178, 34);
            this.cmbCancel.TabIndex = 2;
            this.cmbCancel.Text = "#cmbCancel#";
            this.cmbCancel.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbCancel.UseVisualStyleBackColor = true;
            this.cmbCancel.Click += new EventHandler(this.cmbCancel_Click);
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new Point(10, 252);
            this.pbProgress.MarqueeAnimationSpeed = 150;
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new Size(244, 23);
            this.pbProgress.Step = 5;
            this.pbProgress.TabIndex = 3;
            // 
            // lblBatchSelectInfo
            // 
            this.lblBatchSelectInfo.AutoEllipsis = true;
            this.lblBatchSelectInfo.Location = new Point(10, 6);
            this.lblBatchSelectInfo.Name = "lblBatchSelectInfo";
            this.lblBatchSelectInfo.Size = new Size(362, 42);
            this.lblBatchSelectInfo.TabIndex = 4;
            this.lblBatchSelectInfo.Text = "#lblBatchSelectInfo#";
            // 
            // chkClipboard
            // 
            this.chkClipboard.AutoSize = true;
            this.chkClipboard.Location = new Point(260, 258);
            this.chkClipboard.Name = "chkClipboard";
            this.chkClipboard.Size = new Size(102, 17);
            this.chkClipboard.TabIndex = 5;
            this.chkClipboard.Text = "#chkClipboard#";
            this.chkClipboard.UseVisualStyleBackColor = true;
            this.chkClipboard.CheckedChanged += new EventHandler(this.chkClipboard_CheckedChanged);
            // 
            // tmrClipboard
            // 
            this.tmrClipboard.Tick += new EventHandler(this.tmrClipboard_Tick);
            // 
            // frmBatchSelect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(383, 325);
            this.Controls.Add(this.chkClipboard);
            this.Controls.Add(this.lblBatchSelectInfo);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.cmbCancel);
            this.Controls.Add(this.cmbOK);
            this.Controls.Add(this.txtBatchList);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBatchSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "#frmBatchSelect#";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
