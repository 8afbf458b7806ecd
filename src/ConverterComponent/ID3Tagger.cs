/*
 * Splits a video title of the form "artist - title" into its two parts and writes them as tags
 * into the entry's downloaded MP3 file. A single shared instance holds the compiled regex. A title
 * that does not match is left alone, and tagging errors are logged, not thrown.
 */
using System;
using System.IO;
using TagLib;
using System.Text.RegularExpressions;

namespace TubeBox.ConverterComponent
{
    class ID3Tagger
    {
        #region Static Members
        private static readonly ID3Tagger _instance = new ID3Tagger();

        public static ID3Tagger Instance
        {
            get { return _instance; }
        }
        #endregion

        /// <summary>
        /// The artist is everything up to the last run of '-' or '|' characters that has no hyphen
        /// before it. For example, "Foo - Bar" gives artist "Foo " (with the trailing space kept,
        /// since [^-] also matches spaces) and title "Bar".
        /// </summary>
        private readonly Regex _rxMp3Title = new Regex(@"^(?<artist>[^-]+)\s*[-|]+\s*(?<title>.+)$", RegexOptions.Compiled);

        #region Instance Constructor
        private ID3Tagger()
        {
        }
        #endregion

        #region Instance Methods
        public void TagMp3(Entry entry)
        {
            // Versucht den Titel im MP3-Container auf Künstler und Titel aufzuteilen,
            // sowie ID3-Tags zu setzen.
            Match m = _rxMp3Title.Match(entry.Title);
            if (m.Success)
            {
                try
                {
                    TagLib.File tf = TagLib.File.Create(entry.MediaPath.FullName);
                    // Only named groups exist, so group 1 is artist and group 2 is title; the
                    // artist goes into the album-artist field.
                    tf.Tag.AlbumArtists = new string[] { m.Groups[1].Value };
                    tf.Tag.Title = m.Groups[2].Value;

                    // Save writes the changed tags back into the same file on disk.
                    tf.Save();
                }
                catch (Exception ex)
                {
                    Logger.LogMessage("Unable to Auto-Tag Mp3-File: " + entry.MediaPath.FullName);
                    Logger.LogException(ex);
                }
            }
        }
        #endregion
    }
}
