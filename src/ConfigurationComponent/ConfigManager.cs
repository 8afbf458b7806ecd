/*
 * Keeps one shared TubeBoxConfig for the application, read with BinaryFormatter from tb_config.bin
 * in the user's application data folder when the single instance is created, and written back by
 * SaveCurrentConfig. If the file is missing or cannot be read, a new default TubeBoxConfig is used
 * instead. Save failures are only logged.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Windows.Forms;

namespace TubeBox.ConfigurationComponent
{
    class ConfigManager
    {
        /// <summary>
        /// The static initializer runs the private constructor, so the file is read before Instance
        /// can return anything.
        /// </summary>
        private static ConfigManager _instance = new ConfigManager();
        readonly string _configFileName = Application.UserAppDataPath + @"\tb_config.bin";

        private ConfigManager()
        {
            // LoadConfig is public, so a later call reloads the file and replaces _config.
            LoadConfig();
        }

        public static ConfigManager Instance
        {
            get { return _instance; }
        }

        TubeBoxConfig _config;

        public TubeBoxConfig CurrentConfig
        {
            get { return _config; }
        }

        public void LoadConfig()
        {
            FileStream fs = null;
            if (File.Exists(_configFileName))
            {
                try
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    fs = new FileStream(_configFileName, FileMode.Open);
                    _config = (TubeBoxConfig)formatter.Deserialize(fs);
                    fs.Close();
                }
                catch (Exception e)
                {
                    Logger.LogMessage("Error while loading config from: " + _configFileName);
                    Logger.LogException(e);
                    // The unreadable file stays on disk until the next SaveCurrentConfig
                    // overwrites it with these defaults.
                    this._config = new TubeBoxConfig();
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Dispose();
                    }
                }
            }
            else
            {
                this._config = new TubeBoxConfig();
            }
        }

        public void SaveCurrentConfig()
        {
            FileStream fs = null;
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // FileMode.Create truncates an existing file, so the old contents are gone even if
                // Serialize then fails.
                fs = new FileStream(_configFileName, FileMode.Create);
                formatter.Serialize(fs, _config);
                fs.Close();
            }
            catch (Exception e)
            {
                // The exception is swallowed here, so callers get no signal that the save failed.
                Logger.LogMessage("Error while saving config to: " + _configFileName);
                Logger.LogException(e);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                }
            }
        }
    }


}
