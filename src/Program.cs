using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Collections;
using System.Security.Principal;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;

using TubeBox.ConfigurationComponent;
using TubeBox.Forms;

namespace TubeBox
{
    /// <summary>
    /// Entry point with single-instance handling: the first process owns the named mutex and serves
    /// an IPC endpoint, later ones pass their arguments to it and exit.
    /// </summary>
    static class Program
    {
        #region Public Member
        /// <summary>
        /// The name with which we identify ourself
        /// </summary>
        public const string iopUniqueName = "tubeboxroxfoobar";

        /// <summary>
        /// Port on which cross-process communication is working
        /// </summary>
        public const string iopUniquePortName = "tubeboxworlddomination";

        public const string iopURLClient = @"ipc://" + iopUniquePortName + @"/" + iopUniqueName;

        public const string iopURLService = iopUniqueName;

        /// <summary>
        /// Remote object the second launch calls; in SingleCall mode each call gets a fresh
        /// instance, so it keeps no state and forwards to the main form.
        /// </summary>
        public class ArgsReceiver : MarshalByRefObject
        {
            public void IncommingArgs(string[] args)
            {
                // AppMain is null until the splash form closes, so arguments arriving earlier
                // wait until the main form exists.
                _AppMainCreated.WaitOne();
                AppMain.SetNewArgs(args);
            }
        }
        #endregion

        #region Private Static Member
        /// <summary>
        /// Kept in a static field so the mutex stays referenced, and owned, for the whole run of
        /// the first instance.
        /// </summary>
        private static Mutex _PObjMutex;

        /// <summary>
        /// Set once AppMain exists.
        /// </summary>
        private static readonly ManualResetEvent _AppMainCreated = new ManualResetEvent(false);
        #endregion

        #region Public Static Member
        /// <summary>
        /// Main form of our application
        /// </summary>
        public static frmMain AppMain { get; private set; }
        #endregion

        #region Private Methods
        /// <summary>
        /// Forced power-off: "-s" shuts down and "-f" closes running programs without asking.
        /// </summary>
        private static void Shutdown() 
        {
            Process proc = new Process();
            proc.StartInfo.FileName = "shutdown";
            proc.StartInfo.Arguments = "-f -s";
            proc.Start();
        }
        #endregion

        #region Main
        /// <summary>
        /// Einstiegspunkt der Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool isFirstInstance;
            // The mutex name is shared by all launches; only the process that creates it becomes
            // the first instance.
            _PObjMutex = new Mutex(true, iopUniqueName, out isFirstInstance);

            if (isFirstInstance)
            {
                // register logger
                try
                {
                    // log to startmenu-folder
                    string startMenuFolder = Environment.GetFolderPath(Environment.SpecialFolder.Programs) + "\\TubeBox!";
                    if (!Directory.Exists(startMenuFolder))
                    {
                        Directory.CreateDirectory(startMenuFolder);
                    }
                    // Failure here is caught and logged to the remaining observers, so the app
                    // still starts without a log file.
                    Logger.AddObserver(new StreamWriter(startMenuFolder + "\\TubeBox!-Log.txt"));
                }
                catch (Exception e)
                {
                    Logger.LogMessage("Cannot create logger-file in startmenu-folder.");
                    Logger.LogException(e);
                }

                // push version to debug window
                Logger.LogMessage("Starting TubeBox! Version " + Application.ProductVersion);

                // Windows XP stil-features and co
                Application.EnableVisualStyles();

                // Setup IOP
                try
                {
                    // register channel
                    // only processes of the current user may connect to the pipe
                    IDictionary channelProps = new Hashtable();
                    channelProps["portName"] = iopUniquePortName;
                    // Limits pipe access to the current user's account, so another user's launch
                    // cannot send arguments into this instance.
                    channelProps["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;
                    channelProps["exclusiveAddressUse"] = true;
                    // If registration fails, the error is logged and the app runs on; later
                    // launches then cannot deliver their arguments.
                    ChannelServices.RegisterChannel(new IpcChannel(channelProps, null, null), false);

                    // Channel service ID
                    RemotingConfiguration.ApplicationName = iopUniqueName;

                    // Service class template
                    RemotingConfiguration.RegisterWellKnownServiceType(typeof(ArgsReceiver),         // Service class
                        iopUniqueName,                                // ID
                        WellKnownObjectMode.SingleCall                // communication type
                        );
                }
                catch (Exception e)
                {
                    Logger.LogMessage("Error while registering channel for IOP services.");
                    Logger.LogException(e);
                }

                // Setup current language to make system-messages and co appear 
                // in the same language as the rest of TubeBox!
                Language.I18N.Instance.SetLanguage(ConfigManager.Instance.CurrentConfig.Language);

                // Finally, startup the app
                try
                {
                    // The splash runs its own message loop and must close before the main form is
                    // created.
                    Application.Run(new frmSplash());

                    AppMain = new frmMain(args);
                    _AppMainCreated.Set();
                    // The config is saved only when the main form closes normally; the catch path
                    // skips saving.
                    Application.Run(AppMain);

                    // save current config once we've been closed
                    ConfigManager.Instance.SaveCurrentConfig();
                }
                catch (Exception ee)
                {
                    // unhandled exceptions do popup an error dialog
                    Logger.LogMessage("Unexpected error! TubeBox! is now terminating...");
                    Logger.LogException(ee);

                    frmErrorReporter errForm = new frmErrorReporter();
                    errForm.ShowDialog();
                }

                // close any connections to log facility
                Logger.CloseObservers();

                // AppMain is null if the app failed before the main form was created, so no
                // shutdown happens then.
                if (AppMain != null && AppMain.ShutdownOnComplete)
                {
                    Shutdown();
                }
            }
            else
            {
                // Makes "new ArgsReceiver()" create a proxy to the first instance instead of a
                // local object.
                RemotingConfiguration.RegisterWellKnownClientType(
                    typeof(ArgsReceiver),
                    iopURLClient
                    );

                ArgsReceiver clientCommChannel = new ArgsReceiver();
                // If the first instance has no channel, this call throws and the second process
                // ends with an unhandled exception.
                clientCommChannel.IncommingArgs(args);
            }
        }
        #endregion
    }
}
