/*
 * Shows a splash window that, once constructed, fetches a version string from the web and compares
 * it with the running product version. If they differ and the user agrees, it downloads a setup
 * program to a temp file, launches it and exits the application. Otherwise it touches two
 * singleton managers and closes. Both downloads drive the same progress bar. A failed version
 * check is logged and startup continues, while a failed update download is logged and the form
 * simply closes.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Drawing;
using System.ComponentModel;
using System.IO;

namespace TubeBox {
  public partial class frmSplash : Form {

    #region Constants
    private const string UrlVersion = "http://updates.example/version";
    private const string UrlUpdate = "http://updates.example/Setup.exe";
    #endregion

    #region Constructor
    public frmSplash() {
      Font = SystemFonts.MessageBoxFont;
      InitializeComponent();

      // update i18N
      lblStatus.Text = Language.I18N.Instance.GetLocalizedString("Info_Startup");

      // The request runs asynchronously, so the constructor returns before the version is known;
      // the completed handler later decides when the form closes.
      CheckVersion();
    } // frmSplash
    #endregion

    #region Private methods

    private void CheckVersion() {
      WebClient wc = new WebClient();
      wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
      wc.DownloadStringCompleted += new DownloadStringCompletedEventHandler(wcVersion_DownloadStringCompleted);
      wc.DownloadStringAsync(new Uri(UrlVersion));
    } // CheckVersion

    private void wcVersion_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e) {
      if (e.Error == null && !e.Cancelled) {
        string version = e.Result;

        if (!Application.ProductVersion.Equals(version)) {
          DialogResult dr = MessageBox.Show(Language.I18N.Instance.GetLocalizedString("Msg_NewVersion"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
          if(dr == DialogResult.Yes) {
            lblStatus.Text = Language.I18N.Instance.GetLocalizedString("Info_Update");
            UpdateTubebox();
            // Returning leaves the splash open during the download; the file-completed handler
            // then exits or closes.
            return;
          }
        }
      } else { Logger.LogMessage("Cannot get newest TubeBox!-Version from web."); }

      // start conversion manager for fast start
      AdsComponent.AdsManager.Instance.ToString();
      // ToString is called only to force creation of each singleton instance before the splash
      // closes.
      ConverterComponent.ConversionManager.Instance.ToString();

      Close();
    } // wcVersion_DownloadStringCompleted

    private void UpdateTubebox() {
      WebClient wc = new WebClient();
      wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
      wc.DownloadFileCompleted += new AsyncCompletedEventHandler(wcUpdate_DownloadFileCompleted);
      // GetTempFileName creates an empty file and returns its name; appending .exe yields a
      // different path for the download.
      string tempUpdateFile = Path.GetTempFileName() + ".exe";
      // The path is also passed as user state so the completed handler can read it back.
      wc.DownloadFileAsync(new Uri(UrlUpdate), tempUpdateFile, tempUpdateFile);
    } // UpdateTubebox

    private void wcUpdate_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e) {
      // a failed or cancelled download is not launched; TubeBox! starts as it is
      if (e.Error != null || e.Cancelled) {
        Logger.LogMessage("Cannot get TubeBox!-Update from web.");
        Close();
        return;
      }
      string fileName = e.UserState as string;
      Util.OpenWithHelperApp(fileName);

      // exit tubebox
      Application.Exit();
    } // wc_DownloadFileCompleted

    private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e) {
      // ProgressPercentage runs from 0 to 100, matching the progress bar's default range.
      pbDownload.Value = e.ProgressPercentage;
    } // wc_DownloadProgressChanged

    private void frmSplash_FormClosing(object sender, FormClosingEventArgs e) {
    } // frmSplash_FormClosing
    #endregion

  } // frmSplash
} // TubeBox
