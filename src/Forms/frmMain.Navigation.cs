/*
 * Builds the left navigation bar and switches the main area between the search, download, convert,
 * options and about views. InitializeNavigationBar must run before CustomInitializeComponent and
 * UpdateUI, which read the bar's position and set the button captions. Each click handler hides
 * the shared screens through HideAllScreens and then shows the controls of its own view.
 */
using System;
using System.Windows.Forms;

using MT.WindowsUI.NavigationPane;
using TubeBox.ConfigurationComponent;
using TubeBox.Language;
using TubeBox.Properties;

namespace TubeBox.Forms
{
    public partial class frmMain
    {
        private void InitializeNavigationBar()
        {
            _navigationBar = new NavigateBar();
            _navigationBar.Top = ControlBoarderDistance;
            _navigationBar.Left = ControlBoarderDistance;
            _navigationBar.Height = GetControlMaxHeight();
            _navigationBar.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
            _navigationBar.IsCollapsible = false;
            // Two pixels wider than the side panels (210 + 2 = 212).
            _navigationBar.Width = pSearch.Width + 2;
            _navigationBar.NavigateBarButtonHeight = 32;
            _navigationBar.OverFlowPanelHeight = 2;

            _navigationBar.NavigateBarColorTable = NavigateBarColorTable.SystemColor;
            _navigationBar.NavigateBarColorTable.PaintAngle = 90;
            _navigationBar.NavigateBarColorTable.PaintRatio = 0.8f;

            // The third argument is the panel linked to the button. The options button below gets
            // the same help panel as the convert button.
            _navButtonSearch = new NavigateBarButton(I18N.Instance.GetLocalizedString("_navButtonSearch"), Resources.IMG24_SEARCH, pSearch);
            _navButtonSearch.MouseClick += NavButtonSearchClick;
            _localizedNavBarButtons.Add(_navButtonSearch);

            _navButtonDownload = new NavigateBarButton(I18N.Instance.GetLocalizedString("_navButtonDownload"), Resources.IMG24_DOWNLOAD, pDownload);
            _navButtonDownload.MouseClick += NavButtonDownloadClick;
            _localizedNavBarButtons.Add(_navButtonDownload);

            _navButtonConvert = new NavigateBarButton(I18N.Instance.GetLocalizedString("_navButtonConvert"), Resources.IMG24_CONVERT, pMammothHelp);
            _navButtonConvert.MouseClick += NavButtonConvertClick;
            _localizedNavBarButtons.Add(_navButtonConvert);

            _navButtonOptions = new NavigateBarButton(I18N.Instance.GetLocalizedString("_navButtonOptions"), Resources.IMG24_OPTIONS, pMammothHelp);
            _navButtonOptions.MouseClick += NavButtonOptionsClick;
            _localizedNavBarButtons.Add(_navButtonOptions);

            _navButtonAbout = new NavigateBarButton(I18N.Instance.GetLocalizedString("_navButtonAbout"), Resources.IMG24_LOVE, pInfo);
            _navButtonAbout.MouseClick += NavButtonAboutClick;
            _localizedNavBarButtons.Add(_navButtonAbout);

            _navigationBar.DisplayedButtonCount = _localizedNavBarButtons.Count;

            // Every button is set to always show, with no caption, and added in the order above,
            // which is the order they appear on the bar.
            foreach (var button in _localizedNavBarButtons)
            {
                button.IsAlwaysDisplayed = true;
                button.IsShowCaption = false;
                _navigationBar.NavigateBarButtons.Add(button);
            }

            Controls.Add(_navigationBar);
        }

        /// <summary>
        /// Hides only the controls in `_screens`. Side panels such as pSearch or pInfo are not
        /// touched here.
        /// </summary>
        private void HideAllScreens()
        {
            foreach (Control c in _screens)
            {
                c.Hide();
            }
        }

        void NavButtonSearchClick(object sender, EventArgs e)
        {
            HideAllScreens();
            dgvSearch.Show();
            pFancyEntry.Show();
            pSearch.Show();
        }

        void NavButtonDownloadClick(object sender, EventArgs e)
        {
            HideAllScreens();
            dgvDownload.Show();
            pDownload.Show();
        }

        void NavButtonConvertClick(object sender, EventArgs e)
        {
            HideAllScreens();
            dgvDownload.Show();
            // The convert view shows the download grid together with the help panel, which is also
            // the drop target for files to convert.
            lblMammothHelp.Text = I18N.Instance.GetLocalizedString("Help_Converter");
            pMammothHelp.Show();
        }

        void NavButtonOptionsClick(object sender, EventArgs e)
        {
            // Recentered before it is shown, in case the form was resized while the options panel
            // was hidden.
            UpdateOptionsPosition();
            HideAllScreens();
            pOptions.Show();
            lblMammothHelp.Text = I18N.Instance.GetLocalizedString("Help_General");
            pMammothHelp.Show();
        }

        void NavButtonAboutClick(object sender, EventArgs e)
        {
            // Unlike the other views, About hides no screens; it only shows the info panel and
            // restarts the credits scroll.
            pInfo.Show();
            //Reset ScrollLabel to begin-position
            lblScroller.Top = pScroller.Height;
            tmrScroller.Enabled = true;
        }

        /// <summary>
        /// Centers the options panel over the download grid. For example, a grid 650 high and a
        /// panel 515 high put the panel's top (650 - 515) / 2 = 67 px below the grid's top.
        /// </summary>
        void UpdateOptionsPosition()
        {
            pOptions.Top = dgvDownload.Top + (dgvDownload.Height - pOptions.Height) / 2;
            pOptions.Left = dgvDownload.Left + (dgvDownload.Width - pOptions.Width) / 2;
        }
    }
}
