/*
 * Exercises the main window and its dialogs on a UI thread through Ui.Run, reading private fields
 * and calling private methods by name through Priv. The tests walk the navigation bar and the
 * language switch and feed .tbc containers in through the command line and the collector dialog.
 * They also check that download changes reach the bound list on the UI thread, look up links in
 * the batch dialog, run the update check on the splash screen, save and reload a session, and lock
 * the adult providers behind a password. Message boxes and dialogs are answered by WinForms timers
 * that click their buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using MT.WindowsUI.NavigationPane;
using TubeBox.ConfigurationComponent;
using TubeBox.Forms;
using TubeBox.Language;
using TubeBox.ProviderComponent;
using Xunit;

namespace TubeBox.Tests
{
    public class MainWindowTests : UiTest
    {
        /// <summary>
        /// Fields are read by name, so renaming a field in frmMain or a dialog breaks these tests
        /// only at run time.
        /// </summary>
        private static T Field<T>(object form, string name) { return Priv.Get<T>(form, name); }

        private static frmMain ShowMain(params string[] args)
        {
            frmMain main = new frmMain(args);
            main.Show();
            // DoEvents runs the messages queued by Show before the test inspects controls.
            Application.DoEvents();
            return main;
        }

        /// <summary>Waits until every queued entry has ended, so no download outlives the window.</summary>
        private static void CloseWhenAllEnded(frmMain main)
        {
            // If WaitFor gives false, the assertion fails before the window is disposed.
            Assert.True(Ui.WaitFor(() => Field<BindingList<Entry>>(main, "_processingEntries").All(e => e.IsFinished())));
            main.Dispose();
        }

        private static string Tbc(string name, params Entry[] entries)
        {
            // Files are named after the container, since the container name is taken from the file
            // name.
            string file = Path.Combine(Path.GetTempPath(), name + ".tbc");
            Assert.True(Util.SaveTBCFile(file, entries));
            return file;
        }

        [Fact]
        public void NavigationShowsEachScreenAndTheLanguageRelabelsIt()
        {
            Ui.Run(() =>
            {
                frmMain main = ShowMain();
                // A child's Visible reads false while any parent is hidden, so this checks what is
                // actually on screen.
                Func<string, bool> shown = name => Field<Control>(main, name).Visible;
                Assert.True(shown("pSearch") && shown("dgvSearch") && !shown("pDownload"));

                Field<NavigateBarButton>(main, "_navButtonDownload").PerformClick();
                Assert.True(shown("pDownload") && shown("dgvDownload") && !shown("pSearch") && !shown("dgvSearch"));
                Field<NavigateBarButton>(main, "_navButtonConvert").PerformClick();
                // The convert screen shares dgvDownload with the download screen but swaps the top
                // panel for the help panel with the converter text.
                Assert.True(shown("pMammothHelp") && shown("dgvDownload") && !shown("pDownload"));
                Assert.Equal(I18N.Instance.GetLocalizedString("Help_Converter"), Field<Label>(main, "lblMammothHelp").Text);
                Field<NavigateBarButton>(main, "_navButtonOptions").PerformClick();
                Assert.True(shown("pOptions") && shown("pMammothHelp") && !shown("dgvDownload"));
                Field<NavigateBarButton>(main, "_navButtonAbout").PerformClick();
                Assert.True(shown("pInfo") && !shown("pMammothHelp"));
                Field<NavigateBarButton>(main, "_navButtonSearch").PerformClick();
                Assert.True(shown("pSearch") && shown("dgvSearch") && !shown("pInfo"));

                ComboBox language = Field<ComboBox>(main, "cmbLanguage");
                Assert.Equal("Suchen", Field<Button>(main, "cmbStartSearch").Text.Trim());
                // Choosing an item in cmbLanguage relabels buttons, navigation captions and grid
                // headers at once; the final switch back to German also lands in the
                // configuration.
                language.SelectedItem = EnumLanguage.English;
                Assert.Equal("Search", Field<Button>(main, "cmbStartSearch").Text.Trim());
                Assert.Equal("Downloads", Field<NavigateBarButton>(main, "_navButtonDownload").Caption);
                language.SelectedItem = EnumLanguage.Italiano;
                Assert.Equal("Titolo", Field<DataGridViewColumn>(main, "dgvTbSearchTitle").HeaderText);
                language.SelectedItem = EnumLanguage.Deutsch;
                Assert.Equal(EnumLanguage.Deutsch, ConfigManager.Instance.CurrentConfig.Language);
                main.Dispose();
            });
        }

        [Fact]
        public void ContainersFromTheCommandLineReachTheDownloadListThroughTheCollector()
        {
            // Ids the sites don't know: the queued downloads end at once without a file.
            string mix = Tbc("Mix", new Entry { Provider = EnumProvider.YouTube, ID = "gone1", Title = "A - B", Duration = "2:24" },
                new Entry { Provider = EnumProvider.RedTube, ID = "99", Title = "C - D", Duration = "1:00" });
            string single = Tbc("Single", new Entry { Provider = EnumProvider.MyVideo, ID = "7310001", Title = "E - F", Duration = "0:30" });
            Ui.Run(() =>
            {
                // Two files give three entries with container names taken from the file names; an
                // empty array leaves nothing to show, while null still shows.
                using (frmCollecter both = new frmCollecter(new[] { mix, single }), none = new frmCollecter(new string[0]), empty = new frmCollecter(null))
                {
                    Assert.True(both.ShowMe);
                    Assert.Equal(new[] { "Mix", "Mix", "Single" }, both.Entries.Select(e => e.ContainerName));
                    Assert.Contains("3", both.Text);
                    Assert.False(none.ShowMe);
                    Assert.True(empty.ShowMe);
                }

                // The collector opens when the window is shown; the timer answers it as a user would.
                var user = new Timer { Interval = 200 };
                user.Tick += (s, e) =>
                {
                    foreach (frmCollecter open in Application.OpenForms.OfType<frmCollecter>().ToList())
                    {
                        Field<ComboBox>(open, "cmbConversionType").SelectedIndex = 1;
                        Field<Button>(open, "cmbStartBatchDownload").PerformClick();
                    }
                };
                user.Start();
                frmMain main = ShowMain(mix);
                BindingList<Entry> processing = Field<BindingList<Entry>>(main, "_processingEntries");
                // Only mix was passed on the command line, so its two entries are expected; the
                // timer stops once they are queued.
                Assert.True(Ui.WaitFor(() => processing.Count == 2));
                user.Stop();

                Assert.Equal(new[] { "gone1", "99" }, processing.Select(e => e.ID));
                Assert.All(processing, e => Assert.Equal(1, e.ConversionType));
                Assert.All(processing, e => Assert.Equal("Mix", e.ContainerName));
                Assert.True(Field<Control>(main, "dgvDownload").Visible);
                CloseWhenAllEnded(main);
            });
        }

        [Fact]
        public void ChangesOfARunningDownloadReachItsListOnTheUiThreadAndTheFinishedRowKeepsNoSpeed()
        {
            Entry found = ProviderTests.Search("glaciers", 1, EnumProvider.RedTube).Single();
            TubeBoxConfig config = ConfigManager.Instance.CurrentConfig;
            string baseFolder = config.BaseFolder;
            config.BaseFolder = Path.Combine(Path.GetTempPath(), "tubebox-tests-ui");
            Ui.Run(() =>
            {
                frmMain main = ShowMain();
                var threads = new List<System.Threading.Thread>();
                // Records the thread of every ListChanged of the processing list; each must be the
                // test's UI thread.
                Field<BindingList<Entry>>(main, "_processingEntries").ListChanged += (s, e) => { lock (threads) threads.Add(System.Threading.Thread.CurrentThread); };
                Priv.Call(main, "QueueDownload", found);
                CloseWhenAllEnded(main);

                Assert.Equal(EnumEntryStatus.STATUS_FINISH, found.Status);
                Assert.True(threads.Count > 5);
                Assert.True(threads.All(t => t == System.Threading.Thread.CurrentThread), "a change reached the list off the UI thread");
                Assert.Equal(string.Empty, found.DownloadSpeed);
            });
            config.BaseFolder = baseFolder;
        }

        [Fact]
        public void QueuedCopiesLeaveTheSearchListAndItsSelectionAlone()
        {
            Ui.Run(() =>
            {
                frmMain main = ShowMain();
                BindingList<Entry> results = Field<BindingList<Entry>>(main, "_searchEntries");
                foreach (string id in new[] { "gone1", "gone2", "gone3" })
                    results.Add(new Entry { Provider = EnumProvider.YouTube, ID = id, Title = "A - " + id });
                DataGridView grid = Field<DataGridView>(main, "dgvSearch");
                // Selecting all rows and counting ListChanged shows that queueing works on copies
                // of the chosen results and does not change or remove them.
                grid.SelectAll();
                int changes = 0;
                results.ListChanged += (s, e) => changes++;

                Priv.Call(main, "QueueDownload", 2);
                Assert.True(Ui.WaitFor(() => Field<BindingList<Entry>>(main, "_processingEntries").All(e => e.IsFinished())));

                Assert.Equal(0, changes);
                Assert.All(results, e => Assert.Equal(EnumEntryStatus.STATUS_PENDING, e.Status));
                Assert.Equal(3, grid.SelectedRows.Count);
                main.Dispose();
            });
        }

        [Fact]
        public void LinksDialogFindsKnownLinksAndReportsTheOthers()
        {
            Ui.Run(() =>
            {
                var messages = new List<string>();
                // The returned timer closes message box forms as they open and fills messages;
                // exactly one box is expected, for the one unknown link.
                Timer answer = Ui.CloseFormsOfType("MessageBoxForm", messages);
                frmBatchSelect dialog = new frmBatchSelect();
                dialog.Show();
                Field<TextBox>(dialog, "txtBatchList").Text = string.Join(Environment.NewLine,
                    "http://www.youtube.com/watch?v=tbMammoth02", "http://unknown.example/video/1", "http://www.myvideo.de/watch/7310003/x");
                Field<Button>(dialog, "cmbOK").PerformClick();

                Assert.True(Ui.WaitFor(() => dialog.IsDisposed));
                answer.Stop();
                // Known YouTube and MyVideo links yield their ids, and the unknown host ends up in
                // _entriesFailed.
                Assert.Equal(new[] { "tbMammoth02", "7310003" }, dialog.EntiesFound.Select(e => e.ID));
                Assert.Single(messages);
                Assert.Equal(new[] { "http://unknown.example/video/1" }, Field<List<string>>(dialog, "_entriesFailed"));
            });
        }

        [Fact]
        public void AnUpdateThatCannotBeDownloadedIsNotStartedAndTheStartGoesOn()
        {
            // The canned version answer is higher than the program's, so the splash offers an
            // update, the timer accepts it, and fetching it fails.
            using (new CannedWeb(new Dictionary<string, string> { { "updates.example/version", "9.9.9.9" } }))
            {
                Ui.Run(() =>
                {
                    int logStart = Logger.DefaultLog.Length;
                    var yes = new Timer { Interval = 200 };
                    yes.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                            f.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick();
                    };
                    yes.Start();
                    frmSplash splash = new frmSplash();
                    splash.Show();

                    Assert.True(Ui.WaitFor(() => splash.IsDisposed));
                    yes.Stop();
                    string log = Logger.DefaultLog.Substring(logStart);
                    Assert.Contains("Cannot get TubeBox!-Update from web.", log);
                    // The log must show the failed fetch and not the message that starting a
                    // helper application would log.
                    Assert.DoesNotContain("associated helper application", log);
                });
            }
        }

        [Fact]
        public void CancelWhileALinkIsLookedUpReturnsNothingAndStartsNoFurtherLookup()
        {
            using (var web = new CannedWeb(new Dictionary<string, string> { { "/videos/", "<title type='text'>One - Song</title>" } }))
            {
                // Resetting Open holds the canned answer back, so the first lookup is still
                // waiting when Cancel is clicked.
                web.Open.Reset();
                frmBatchSelect dialog = null;
                Ui.Run(() =>
                {
                    dialog = new frmBatchSelect();
                    dialog.Show();
                    Field<TextBox>(dialog, "txtBatchList").Text = "http://www.youtube.com/watch?v=P1" + Environment.NewLine + "http://www.youtube.com/watch?v=P2";
                    Field<Button>(dialog, "cmbOK").PerformClick();
                    Assert.True(Ui.WaitFor(() => web.Requests == 1));
                    Field<Button>(dialog, "cmbCancel").PerformClick();
                });
                // Releasing the answer only after Cancel, then waiting two seconds, shows that the
                // dialog drops it and never asks for P2.
                web.Open.Set();
                System.Threading.Thread.Sleep(2000);
                Ui.Flush();
                Assert.Equal(1, web.Requests);
                Assert.Empty(dialog.EntiesFound);
            }
        }

        [Fact]
        public void UnfinishedDownloadsOfASessionComeBackPendingAtTheNextStart()
        {
            frmMain.SessionFilename = Path.Combine(Path.GetTempPath(), "tb_session_test.db");
            Ui.Run(() =>
            {
                frmMain first = ShowMain();
                BindingList<Entry> processing = Field<BindingList<Entry>>(first, "_processingEntries");
                processing.Add(new Entry { Provider = EnumProvider.YouTube, ID = "running", Title = "Running", Status = EnumEntryStatus.STATUS_DOWNLOAD, ProgressPercent = 40 });
                processing.Add(new Entry { Provider = EnumProvider.YouTube, ID = "done", Title = "Done", Status = EnumEntryStatus.STATUS_FINISH });
                // SaveSession writes only the unfinished entry, with its progress reset to 0, as a
                // BinaryFormatter Entry array.
                Priv.Call(first, "SaveSession");
                first.Dispose();

                Entry[] saved;
                using (Stream s = File.OpenRead(frmMain.SessionFilename))
                    saved = (Entry[])new BinaryFormatter().Deserialize(s);
                Assert.Equal(new[] { "running" }, saved.Select(e => e.ID));
                Assert.Equal(0, saved[0].ProgressPercent);

                // Changing the saved status to STATUS_CONVERT shows that another unfinished status
                // is also queued again; the next start deletes the session file after reading it.
                saved[0].Status = EnumEntryStatus.STATUS_CONVERT;
                using (Stream s = File.Create(frmMain.SessionFilename))
                    new BinaryFormatter().Serialize(s, saved);

                // Back in the queue, the entry is started again at once (and ends: its id is unknown).
                frmMain next = ShowMain();
                Entry resumed = Field<BindingList<Entry>>(next, "_processingEntries").Single();
                Assert.Equal("running", resumed.ID);
                Assert.False(File.Exists(frmMain.SessionFilename));
                CloseWhenAllEnded(next);
                Assert.Equal(EnumEntryStatus.STATUS_ERROR_PREPARE, resumed.Status);
            });
        }

        [Fact]
        public void AdultProvidersFollowTheOptionAndItsPasswordLock()
        {
            TubeBoxConfig config = ConfigManager.Instance.CurrentConfig;
            Ui.Run(() =>
            {
                config.Password = string.Empty;
                frmMain main = ShowMain();
                CheckBox pornMode = Field<CheckBox>(main, "chkPornMode");
                Func<IEnumerable<object>> providers = () => Field<ComboBox>(main, "cmbProvider").Items.Cast<object>();

                // With an empty password the box can be ticked, and its nine providers include the
                // adult ones.
                pornMode.Checked = true;
                Assert.Contains(EnumProvider.RedTube, providers());
                Assert.Equal(9, providers().Count());

                // Given a new password, the call stores it, unchecks and disables the box, and
                // leaves five providers plus the German label for all providers.
                Priv.Call(main, "SetPornModeSettings", "mammut", true);
                Assert.Equal("mammut", config.Password);
                Assert.False(pornMode.Checked || pornMode.Enabled);
                Assert.DoesNotContain(EnumProvider.RedTube, providers());
                Assert.Equal(new object[] { EnumProvider.YouTube, EnumProvider.Metacafe, EnumProvider.GoogleVideo, EnumProvider.RCMovie, EnumProvider.MyVideo, "Alle Provider" }, providers());

                // A wrong password changes neither the stored password nor the lock.
                Priv.Call(main, "SetPornModeSettings", "wrong", true);
                Assert.Equal("mammut", config.Password);
                Assert.False(pornMode.Enabled);

                // The matching password clears the stored one and enables the box again.
                Priv.Call(main, "SetPornModeSettings", "mammut", true);
                Assert.Equal(string.Empty, config.Password);
                Assert.True(pornMode.Enabled);
                main.Dispose();
            });
            // Restores the adult option outside Ui.Run; the password is already empty again after
            // the last call.
            config.PornMode = true;
        }
    }
}
