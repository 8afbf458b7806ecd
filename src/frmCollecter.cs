/*
 * Dialog that builds a list of video entries before a batch download. Entries live in a
 * BindingList bound to the grid through bsEntries. They are appended from the batch-select dialog
 * or from .tbc container files, removed by selection or all at once, and read back by callers as a
 * copied array through Entries. Starting the download stamps every entry with the chosen
 * conversion configuration index and closes the form, while Cancel empties the list first. Texts
 * come from I18N, the title tracks the entry count, and mouse movement swaps the help text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TubeBox.ConverterComponent;
using TubeBox.Language;
using TubeBox.Properties;
using TubeBox.Forms;

namespace TubeBox
{
    /// <summary>
    /// Simple dialog that shows a list of <see cref="Entry"/> items that hold information about available videos.
    /// </summary>
    public partial class frmCollecter : Form
    {
        #region "Class Fields"
        /// <summary>
        /// The <see cref="EventHandler"/> for <see cref="ImageButton_TextChanged(object, EventArgs)"/>.
        /// </summary>
        private EventHandler _eventHandlerImageButton_TextChanged;
        /// <summary>
        /// The internal <see cref="BindingList{T}"/> for <see cref="Entry"/> objects.
        /// </summary>
        private BindingList<Entry> _entries;
        /// <summary>
        /// <b>True</b> if this <see cref="frmCollecter"/> object should be shown; otherwise <b>False</b>.
        /// </summary>
        private bool mShowMe;
        #endregion
        #region "Class Properties"
        /// <summary>
        /// Returns an array of <see cref="Entry"/> objects.
        /// </summary>
        public Entry[] Entries
        {
            // Returns a fresh array on each call, so callers can keep or change it without
            // touching the bound list; the Entry objects themselves are shared.
            get
            {
                Entry[] entieslist = new Entry[_entries.Count];
                _entries.CopyTo(entieslist, 0);
                return entieslist;
            }
        }
        /// <summary>
        /// <b>True</b> if that dialog should be visible; otherwise <b>False</b>.
        /// </summary>
        public bool ShowMe
        {
            get
            {
                return mShowMe;
            }
        }
        #endregion
        #region "Collections"
        /// <summary>
        /// Contains controls to localize.
        /// </summary>
        private List<Control> _localizedControls = new List<Control>();
        /// <summary>
        /// Contains <see cref="ToolStripMenuItem"/> objects to localize.
        /// </summary>
        private List<ToolStripMenuItem> _localizedTsmi = new List<ToolStripMenuItem>();
        /// <summary>
        /// Contains <see cref="DataGridViewColumn"/> to localize.
        /// </summary>
        private List<DataGridViewColumn> _localizedDgvColumns = new List<DataGridViewColumn>();
        #endregion
        #region "Construction and Destruction"
        /// <summary>
        /// fileNames holds container paths to load at startup; null means the dialog was opened
        /// without files.
        /// </summary>
        public frmCollecter(string[] fileNames)
        {
            this.Font = SystemFonts.MessageBoxFont;
            InitializeComponent();
            // Must run before UpdateUI. It attaches the padding handler to the buttons, so the
            // localized texts that UpdateUI sets get their leading spaces. It also creates
            // _entries, which the title line below reads.
            CustomInitializeComponent();
            CollectControls();
            UpdateUI();

            this.Text = I18N.Instance.GetLocalizedString("frmCollecter",new object[]{_entries.Count});

            if (fileNames != null)
            {
                foreach (string fn in fileNames)
                {
                    Collecter_OpenFile(fn);
                }
            }
            // The dialog is marked for showing when no files were passed or at least one entry
            // loaded; if two files both fail, the user sees two error boxes and ShowMe stays
            // false.
            if (fileNames == null || _entries.Count > 0)
            {
                mShowMe = true;
            }
        }
        /// <summary>
        /// Initializes additional components.
        /// </summary>
        private void CustomInitializeComponent()
        {
            _eventHandlerImageButton_TextChanged = ImageButton_TextChanged;

            lblMammothHelp.Text = I18N.Instance.GetLocalizedString("Help_Collecter", new object[] { });
            _entries = new BindingList<Entry>();
            bsEntries.DataSource = _entries;

            for (int i = 0; i < ConversionManager.Instance.FfmpegConfigs.Count; i++)
            {
                cmbConversionType.Items.Add(i);
            }
            cmbConversionType.SelectedIndex = 0;

            dlgSave.FileName = "Container";
            dlgSave.DefaultExt = "tbc";
            dlgSave.Filter = "TubeBox-Container (*.tbc)|*.tbc";
            dlgOpen.Filter = dlgSave.Filter;

            cmbAddLinks.Image = Resources.IMG24_ADD;
            cmbAddLinks.TextChanged += _eventHandlerImageButton_TextChanged;

            cmbStartBatchDownload.Image = Resources.IMG24_DOWNLOAD;
            cmbStartBatchDownload.TextChanged += _eventHandlerImageButton_TextChanged;

            cmbSaveTBC.Image = Resources.IMG24_SAVE;
            cmbSaveTBC.TextChanged += _eventHandlerImageButton_TextChanged;

            cmbLoadTBC.Image = Resources.IMG24_LOAD;
            cmbLoadTBC.TextChanged += _eventHandlerImageButton_TextChanged;

            cmbCancel.Image = Resources.IMG24_CANCEL;
            cmbCancel.TextChanged += _eventHandlerImageButton_TextChanged;

            _entries.ListChanged += new ListChangedEventHandler(_entries_ListChanged);

        }

        /// <summary>
        /// Raised for adds, removes and Clear alike, so the title follows the current count.
        /// </summary>
        private void _entries_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.Text = I18N.Instance.GetLocalizedString("frmCollecter", new object[] { _entries.Count });
        }
        /// <summary>
        /// Adds controls to collections.
        /// </summary>
        private void CollectControls()
        {
            // Only controls listed here are translated by UpdateUI, each looked up under its Name.
            _localizedControls.Add(cmbAddLinks);
            _localizedControls.Add(cmbStartBatchDownload);
            _localizedControls.Add(cmbSaveTBC);
            _localizedControls.Add(cmbLoadTBC);
            _localizedControls.Add(cmbCancel);
            _localizedControls.Add(lblConvertTo);

            // The ID column is not listed, so its header keeps the designer text.
            _localizedDgvColumns.Add(dgvTbCollecterProvider);
            _localizedDgvColumns.Add(dgvTbCollecterTitle);
            _localizedDgvColumns.Add(dgvTbCollecterRuntime);

            _localizedTsmi.Add(tsmiAddLinks);
            _localizedTsmi.Add(tsmiClear);
            _localizedTsmi.Add(tsmiClearAll);
        }
        /// <summary>
        /// Updates controls.
        /// </summary>
        private void UpdateUI()
        {
            // Lookup uses the item's Name, not the placeholder text set by the designer.
            foreach (ToolStripMenuItem tsmi in _localizedTsmi)
            {
                tsmi.Text = I18N.Instance.GetLocalizedString(tsmi.Name, new object[] {});
            }

            foreach (DataGridViewColumn dgvColumn in _localizedDgvColumns)
            {
                dgvColumn.HeaderText = I18N.Instance.GetLocalizedString(dgvColumn.Name, new object[] { });
            }

            foreach (Control c in _localizedControls)
            {
                c.Text = I18N.Instance.GetLocalizedString(c.Name, new object[]{});
            }
        }
        #endregion

        #region "EventHandler"
        #region "Conversion"
        /// <summary>
        /// Displays the name of the conversion configuration at the list item's index.
        /// </summary>
        private void cmbConversionType_Format(object sender, ListControlConvertEventArgs e)
        {
            // Combo items are the integers 0 to config count minus one, so each item is directly
            // an index into FfmpegConfigs; item 2 shows the third configuration's Name.
            int index = (int)e.ListItem;
            e.Value = ConversionManager.Instance.FfmpegConfigs[index].Name;
        }
        #endregion
        #region "Collecter"

        private void Collecter_AddEntries()
        {
            // ShowDialog blocks until the batch dialog closes; its found entries are then appended
            // after the existing ones, without deduplication.
            frmBatchSelect frm = new frmBatchSelect();
            frm.ShowDialog(this);

            foreach (Entry entry in frm.EntiesFound)
            {
                _entries.Add(entry);
            }
            frm.Dispose();
        }

        private void Collecter_RemoveSelectedEntries()
        {
            List<Entry> removedEntries = new List<Entry>();

            // A row with three selected cells is listed three times; removing an entry that is
            // already gone only returns false.
            foreach (DataGridViewCell cell in dgvCollecter.SelectedCells)
            {
                removedEntries.Add(cell.OwningRow.DataBoundItem as Entry);
            }
            // Removal runs in a second pass because deleting rows would change SelectedCells while
            // it is being iterated.
            foreach (Entry entry in removedEntries)
            {
                _entries.Remove(entry);
            }
        }

        private void Collecter_RemoveAllEntries()
        {
            _entries.Clear();
        }

        private void Collecter_StartDownload()
        {
            if (_entries.Count > 0)
            {
                foreach (Entry e in _entries)
                {
                    // SelectedIndex matches the configuration index because the combo holds
                    // 0..Count-1 in order, so the first item stores 0.
                    e.ConversionType = cmbConversionType.SelectedIndex;
                }
                this.Close();
            }
            else
            {
                MessageBox.Show(I18N.Instance.GetLocalizedString("Msg_TBCNoEntries", new object[] { }), "TubeBox! - Mammoth fresh!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void Collecter_OpenFile(string fileName)
        {
            try
            {
                // Loaded entries are appended to the current ones. Any exception from loading or
                // adding ends in the error box naming the file, and entries added before the
                // failure stay in the list.
                Entry[] entries = Util.LoadTBCFile(fileName);
                foreach (Entry entry in entries)
                {
                    _entries.Add(entry);
                }
            }
            catch
            {
                MessageBox.Show(I18N.Instance.GetLocalizedString("Msg_TBCErrorLoad", new object[] { fileName }), "TubeBox! - Mammoth fresh!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void dlgSave_FileOk(object sender, CancelEventArgs e)
        {
            // The bound list is copied into a plain array for Util.SaveTBCFile, and a false return
            // counts as a failed save.
            List<Entry> l = new List<Entry>();
            l.AddRange(_entries);

            if (!Util.SaveTBCFile(dlgSave.FileName, l.ToArray()))
            {
                MessageBox.Show(I18N.Instance.GetLocalizedString("Msg_TBCErrorSave", new object[] { }), "TubeBox! - Mammoth fresh!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void dlgOpen_FileOk(object sender, CancelEventArgs e)
        {
            Collecter_OpenFile(dlgOpen.FileName);
        }
        private void cmbStartBatchDownload_Click(object sender, EventArgs e)
        {
            Collecter_StartDownload();
        }
        private void tsmiClear_Click(object sender, EventArgs e)
        {
            Collecter_RemoveSelectedEntries();
        }
        private void cmbClearAll_Click(object sender, EventArgs e)
        {
            Collecter_RemoveAllEntries();
        }
        private void cmbAddLinks_Click(object sender, EventArgs e)
        {
            Collecter_AddEntries();
        }
        private void cmbOpenTBC_Click(object sender, EventArgs e)
        {
            dlgOpen.ShowDialog(this);
        }
        private void cmbSaveTBC_Click(object sender, EventArgs e)
        {
            // The save dialog opens only when there is something to write; otherwise the same
            // notice as for an empty download appears.
            if (_entries.Count > 0)
            {
                dlgSave.ShowDialog(this);
            }
            else
            {
                MessageBox.Show(I18N.Instance.GetLocalizedString("Msg_TBCNoEntries", new object[] { }), "TubeBox! - Mammoth fresh!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void cmbCancel_Click(object sender, EventArgs e)
        {
            // Clearing first means a caller reading Entries after Cancel gets an empty array.
            _entries.Clear();
            this.Close();
        }
        private void tsmiClearAll_Click(object sender, EventArgs e)
        {
            Collecter_RemoveAllEntries();
        }
        #endregion

        private void ImageButton_TextChanged(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // Setting Text inside its own TextChanged would re-enter this handler endlessly, so it
            // is detached around the assignment. The ten leading spaces push the text clear of the
            // left-aligned image.
            btn.TextChanged -= _eventHandlerImageButton_TextChanged;
            btn.Text = "          " + btn.Text;
            btn.TextChanged += _eventHandlerImageButton_TextChanged;
        }
        /// <summary>
        /// With this empty handler attached, the grid does not show its default error dialog for
        /// data errors.
        /// </summary>
        private void dgvCollecter_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        #region "Display help information"

        /// <summary>
        /// Shared by the form and several controls; any sender not matched below, including the
        /// form itself, gets the general collecter help.
        /// </summary>
        private void Help_MouseMove(object sender, MouseEventArgs e)
        {
            string help;
            if (sender == cmbAddLinks)
            {
                help = I18N.Instance.GetLocalizedString("Help_AddLinks", new object[] {});
            }
            else if (sender == cmbLoadTBC)
            {
                help = I18N.Instance.GetLocalizedString("Help_LoadTBC", new object[] {});
            }
            else if (sender == cmbSaveTBC)
            {
                help = I18N.Instance.GetLocalizedString("Help_SaveTBC", new object[] {});
            }
            else if (sender == cmbStartBatchDownload)
            {
                help = I18N.Instance.GetLocalizedString("Help_StartBatchDownload", new object[] {});
            }
            else if (sender == cmbCancel)
            {
                help = I18N.Instance.GetLocalizedString("Help_CancelTBC", new object[] {});
            }
            else if (sender == dgvCollecter)
            {
                help = I18N.Instance.GetLocalizedString("Help_GDVCollecter", new object[] {});
            }
            else if (sender == lblConvertTo || sender == cmbConversionType)
            {
                help = I18N.Instance.GetLocalizedString("Help_ConversionType", new object[] { });
            }
            else
                help = I18N.Instance.GetLocalizedString("Help_Collecter", new object[] { });
            lblMammothHelp.Text = help;
        }

        #endregion

        #endregion
    }
}
