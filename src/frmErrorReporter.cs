/*
 * Shows the program's default log in a dialog with localized texts and contact links. The order of
 * calls in the constructor matters: the controls are created, then the OK button's text handler is
 * attached, then UpdateUI sets each listed control's text from its Name, so the localized button
 * text is already padded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using TubeBox.Language;

namespace TubeBox
{
    public partial class frmErrorReporter : Form
    {
        private EventHandler mEventHandlerImageButton_TextChanged;
        private List<Control> mLocalizedControls = new List<Control>();

        public frmErrorReporter()
        {
            Font = System.Drawing.SystemFonts.MessageBoxFont;

            InitializeComponent();
            CustomInitializeComponent();
            CollectControls();
            UpdateUI();

            txtError.Text = Logger.DefaultLog;
        }

        #region private methods

        private void CustomInitializeComponent()
        {
            mEventHandlerImageButton_TextChanged = new EventHandler(ImageButton_TextChanged);
            cmbOK.Image = global::TubeBox.Properties.Resources.IMG24_OK;
            cmbOK.TextChanged += mEventHandlerImageButton_TextChanged;
        }

        private void CollectControls()
        {
            mLocalizedControls.Add(this);
            mLocalizedControls.Add(lblErrorReporter);
            mLocalizedControls.Add(cmbOK);
        }

        private void UpdateUI()
        {
            foreach (Control c in mLocalizedControls)
            {
                c.Text = I18N.Instance.GetLocalizedString(c.Name);
            }
        }

        #endregion private methods

        #region event handlers

        private void ImageButton_TextChanged(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // Detaching first stops the assignment below from calling this handler again without
            // end. The leading spaces leave room for the image on the left.
            button.TextChanged -= mEventHandlerImageButton_TextChanged;
            button.Text = "          " + button.Text;
            button.TextChanged += mEventHandlerImageButton_TextChanged;
        }

        private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel link = (LinkLabel)sender;
            // Text that contains "@" is opened as a mail link; any other text is opened as it is.
            if (link.Text.Contains("@"))
            {
                Util.OpenWithHelperApp("mailto:" + link.Text);
            }
            else
            {
                Util.OpenWithHelperApp(link.Text);
            }
        }

        private void cmbOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion event handlers
    }
}
