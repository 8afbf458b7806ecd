/*
 * Options view: copies the stored config into the controls at startup and writes each control
 * change straight back into the current config. Some changes act at once. A higher download or
 * conversion limit pumps its queue, toggling chkPornMode rebuilds the provider list, and a
 * language change relabels the UI. A password scheme in SetPornModeSettings locks and unlocks
 * chkPornMode. Help_MouseMove maps the hovered control to a help text in the side panel.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using MT.WindowsUI.NavigationPane;
using TubeBox.ConfigurationComponent;
using TubeBox.Language;
using TubeBox.Properties;

namespace TubeBox.Forms
{
    public partial class frmMain
    {
        /// <summary>
        /// Held only in memory, so it starts false on each run. OnConversionComplete reads it to
        /// decide whether to close the form.
        /// </summary>
        public bool ShutdownOnComplete { get; private set; }
    
        /// <summary>
        /// Setting the controls here fires their change handlers, which write the same values back
        /// into the config. Setting Checked from code raises no Click event, so the age prompt
        /// stays silent.
        /// </summary>
        private void LoadSettings()
        {
            txtDownloadFolder.Text = _configManager.CurrentConfig.BaseFolder;
            chkEmbPreview.Checked = _configManager.CurrentConfig.EmbPreview;
            chkPornMode.Checked = _configManager.CurrentConfig.PornMode;
            nudAudioBoost.Value = _configManager.CurrentConfig.AudioBoost;
            nudSimultDownloads.Value = _configManager.CurrentConfig.MaxSimultDownloads;
            nudSimultConversions.Value = _configManager.CurrentConfig.MaxSimultConversions;
            chkShutdownOnComplete.Checked = ShutdownOnComplete;

            // Silent run with no new password. With no stored password, nothing changes. With a
            // stored one, null does not match it, so the wrong-password branch unchecks and
            // disables chkPornMode, and the mode starts locked.
            SetPornModeSettings(null, true);

            // 64 checks the low option and 128 the middle one. Any other stored value, 256
            // included, checks the high option.
            if (_configManager.CurrentConfig.Mp3Bitrate == 64)
            {
                rbtnBrLow.Checked = true;            
            }
            else if (_configManager.CurrentConfig.Mp3Bitrate == 128)
            {
                rbtnBrMid.Checked = true;            
            }
            else
            {
                rbtnBrHigh.Checked = true;
            }
        }

        /// <summary>
        /// Sets, checks or clears the lock password. No stored password plus a new one stores it
        /// and locks. A match with the stored one unlocks and clears it. Any other input leaves the
        /// mode unchecked and disabled. With silent true, no message boxes are shown.
        /// </summary>
        private void SetPornModeSettings(string newPassword, bool silent)
        {
            string password = _configManager.CurrentConfig.Password;

            // Both empty means there is nothing to set or compare, so the user is only asked to
            // enter a password.
            if (string.IsNullOrEmpty(newPassword) && string.IsNullOrEmpty(password))
            {
                //nothing (password is empty)
                if (!silent)
                {
                    MessageBox.Show(I18N.Instance.GetLocalizedString("Msg_PasswordPlease"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (!string.IsNullOrEmpty(newPassword) && string.IsNullOrEmpty(password))
            {
                //password set (in locked mode) corresponding to the entered password
                chkPornMode.Checked = false;
                chkPornMode.Enabled = false;
                txtPassword.Text = string.Empty;
                // A locked mode is stored as a non-empty password in the config.
                _configManager.CurrentConfig.Password = newPassword;
                if (!silent)
                {
                    // The new password is passed as a format argument to the confirmation text.
                    MessageBox.Show(I18N.Instance.GetLocalizedString("Msg_PasswordSet", newPassword), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (newPassword == password)
            {
                //locked mode deactivated
                chkPornMode.Enabled = true;
                txtPassword.Text = string.Empty;
                // Clearing the stored password is what unlocks. A later new password locks again
                // through the branch above.
                _configManager.CurrentConfig.Password = string.Empty;
                if (!silent)
                {
                    MessageBox.Show(I18N.Instance.GetLocalizedString("Msg_PornUnlocked"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                //wrong password set
                chkPornMode.Checked = false;
                chkPornMode.Enabled = false;
                txtPassword.Text = string.Empty;
                if (!silent)
                {
                    MessageBox.Show(I18N.Instance.GetLocalizedString("Msg_WrongPassword"), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        private void chkShutdownOnComplete_CheckedChanged(object sender, EventArgs e)
        {
            ShutdownOnComplete = chkShutdownOnComplete.Checked;
        }

        private void cmbChangeDownloadFolder_Click(object sender, EventArgs e)
        {
            // The dialog result isn't checked. If a path was chosen before, a cancelled dialog
            // keeps that path and applies it again.
            fbDialog.RootFolder = Environment.SpecialFolder.Desktop;
            fbDialog.ShowDialog();
            if (!string.IsNullOrEmpty(fbDialog.SelectedPath))
            {
                ConfigManager.Instance.CurrentConfig.BaseFolder = fbDialog.SelectedPath;
                txtDownloadFolder.Text = ConfigManager.Instance.CurrentConfig.BaseFolder;
            }
        }

        private void chkEmbPreview_CheckedChanged(object sender, EventArgs e)
        {
            _configManager.CurrentConfig.EmbPreview = chkEmbPreview.Checked;
        }

        private void nudAudioBoost_ValueChanged(object sender, EventArgs e)
        {
            _configManager.CurrentConfig.AudioBoost = nudAudioBoost.Value;
        }

        private void nudSimultDownloads_ValueChanged(object sender, EventArgs e)
        {
            _configManager.CurrentConfig.MaxSimultDownloads = nudSimultDownloads.Value;
            // Raising the limit starts queued downloads into the new slots at once. Lowering it
            // stops nothing that is already running.
            StartNextDownloadsFromQueue();
        }

        private void nudSimultConversions_ValueChanged(object sender, EventArgs e)
        {
            _configManager.CurrentConfig.MaxSimultConversions = nudSimultConversions.Value;
            StartNextConversionsFromQueue();
        }

        private void cmbClearHistory_Click(object sender, EventArgs e)
        {
            // Only the in-memory list is cleared. It reaches the config when SaveSearchHistory
            // runs on close.
            txtSearch.AutoCompleteCustomSource.Clear();
        }

        private void cmbLock_Click(object sender, EventArgs e)
        {
            SetPornModeSettings(txtPassword.Text, false);
        }

        private void chkPornMode_CheckedChanged(object sender, EventArgs e)
        {
            // The provider list is rebuilt so mature-content providers appear or vanish. Its
            // selection resets to the first provider.
            _configManager.CurrentConfig.PornMode = chkPornMode.Checked;
            CreateProviderComboList();
        }

        private void chkPornMode_Click(object sender, EventArgs e)
        {
            // Click fires after the box has toggled, so Checked is already the new state. The age
            // prompt only appears when turning the mode on, and No reverts it.
            if (chkPornMode.Checked)
            {
                DialogResult result = MessageBox.Show(I18N.Instance.GetLocalizedString("Msg_AgeCheck"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    chkPornMode.Checked = false;
                }
            }
        }

        private void cmbInstallFlash_Click(object sender, EventArgs e)
        {
            Process p = new Process();
            p.StartInfo.FileName = "iexplore";
            p.StartInfo.Arguments = "\"http://www.adobe.com/go/getflashplayer_de\"";

            try
            {
                p.Start();
            }
            catch (Exception ex)
            {
                Logger.LogMessage("Error while trying to launch IE to install flash player.");
                Logger.LogException(ex);
            }
            // Disposing only frees this Process object. A browser that has started keeps running.
            p.Dispose();
        }

        private void cmbLanguage_SelectedValueChanged(object sender, EventArgs e)
        {
            EnumLanguage lang = (EnumLanguage)cmbLanguage.SelectedItem;
            _configManager.CurrentConfig.Language = lang;
            // Switches the active language and relabels all registered controls through UpdateUI.
            I18N.Instance.SetLanguage(lang);
            UpdateUI();
        }
        
        private void cmbShowLog_Click(object sender, EventArgs e)
        {
            // Reuses the open log window. A new one is created only before the first use or after
            // the previous one was closed and disposed.
            if (_frmLog == null || _frmLog.IsDisposed)
            {
                _frmLog = new frmLog();
            }

            _frmLog.Show(this);
        }

        private void Bitrate_CheckedChanged(object sender, EventArgs e)
        {
            // The bitrate is picked by which radio button raised the event: 64, 128 or 256.
            if (sender == rbtnBrLow)
            {
                _configManager.CurrentConfig.Mp3Bitrate = 64;
            }
            else if (sender == rbtnBrMid)
            {
                _configManager.CurrentConfig.Mp3Bitrate = 128;
            }
            else if (sender == rbtnBrHigh)
            {
                _configManager.CurrentConfig.Mp3Bitrate = 256;
            }
        }

        /// <summary>
        /// Shared mouse-move handler for the options controls. The hovered control picks its
        /// localized help text for the side panel, and any control not listed, including the panel
        /// itself, falls back to the general help.
        /// </summary>
        private void Help_MouseMove(object sender, MouseEventArgs e)
        {
            string helpText = I18N.Instance.GetLocalizedString("Help_General");

            if (sender == lblDownloadFolder
                    || sender == txtDownloadFolder
                    || sender == cmbChangeDownloadFolder)
            {
                // The download-folder help gets the current base folder as a format argument.
                helpText = I18N.Instance.GetLocalizedString("Help_DownloadFolder", ConfigManager.Instance.CurrentConfig.BaseFolder);
            }
            else if (sender == lblAudioBoost
                    || sender == nudAudioBoost)
            {
                helpText = I18N.Instance.GetLocalizedString("Help_AudioBoost");
            }
            else if (sender == cmbClearHistory)
            {
                helpText = I18N.Instance.GetLocalizedString("Help_ClearHistory");
            }
            else if (sender == chkEmbPreview)
            {
                helpText = I18N.Instance.GetLocalizedString("Help_EmbPreview");
            }
            else if (sender == chkPornMode)
            {
                helpText = I18N.Instance.GetLocalizedString("Help_PornMode");
            }
            else if (sender == lblPassword
                    || sender == txtPassword
                    || sender == cmbLock)
            {
                helpText = I18N.Instance.GetLocalizedString("Help_PornModePassword");
            }
            else if (sender == chkShutdownOnComplete)
            {
                helpText = I18N.Instance.GetLocalizedString("Help_ShutdownOnComplete");
            }
            else if (sender == lblLanguage
                    || sender == cmbLanguage)
            {
                helpText = I18N.Instance.GetLocalizedString("Help_Language");
            }
            else if (sender == cmbInstallFlash)
            {
                helpText = I18N.Instance.GetLocalizedString("Help_InstallFlash");
            }
            else if (sender == lblMaxSimultDownloads
                    || sender == nudSimultDownloads)
            {
                helpText = I18N.Instance.GetLocalizedString("Help_MaxSimultDownloads");
            }
            else if (sender == lblMaxSimultConversions
                    || sender == nudSimultConversions)
            {
                helpText = I18N.Instance.GetLocalizedString("Help_MaxSimultConversions");
            }
            else if (sender == cmbShowLog)
            {
                helpText = I18N.Instance.GetLocalizedString("Help_ShowLog");
            }

            lblMammothHelp.Text = helpText;
        }
    }
}
