/*
 * Shared static helpers used across the application: string cleanup, file-name handling, HTTP page
 * fetching, Base64 and hex decoding, reading and writing .tbc entry lists, and wrapping ad or
 * preview HTML in a page skeleton. The only shared state is the glyph set and the compiled
 * regexes, created when the type is first used. The helpers log errors through Logger, and several
 * signal failure through return values instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Web;
using System.Drawing;
using FontLibrary;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

namespace TubeBox
{
    internal class Util
    {
        #region About
        public const string AppTitle = "TubeBox! - Mammoth fresh!";
        public const string UrlWebsite = "http://www.videoapp.example";
        #endregion

        #region Special Characters
        public const string imgButtonSpacing = "          ";
        #endregion

        #region HTML-Skeleton
        /// <summary>
        /// WrapHtml fills %body%, %top% and %left%; the margins become CSS pixel values on the
        /// body.
        /// </summary>
        private const string HtmlSkeleton = "<?xml version=\"1.0\" ?><!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\"\"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"><html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title>TubeBox! Vorschau</title></head><body style=\"background-color:#ffffff; margin-top:%top%px; margin-left:%left%px;\">%body%</body></html>";
        #endregion

        #region User-Agent
        /// <summary>
        /// The "User-Agent: " prefix is part of the string because WebHeaderCollection.Add(string)
        /// takes a whole "name: value" header line.
        /// </summary>
        private const string UserAgent = "User-Agent: Mozilla/5.0 (Windows; U; Windows NT 6.1; en-US; rv:1.9.2.8) Gecko/20100722 Firefox/3.6.8";
        #endregion

        #region Static Members

        #region Instance
        /// <summary>
        /// Built from a new TextBox's default font when the type is first touched. Text is later
        /// filtered against the glyphs this font can show.
        /// </summary>
        private static FontGlyphSet mFontGlyphSet = new FontGlyphSet(new TextBox().Font);
        #endregion

        #region Regular Expressions
        private static Regex mRxHtmlTag = new Regex("<[^>]+>", RegexOptions.Compiled);
        /// <summary>
        /// Matches a dot and three or four final characters, as in ".mp3" or ".webm". A name like
        /// "a.ts" or one without an extension does not match.
        /// </summary>
        private static Regex mRxEndOfFilename = new Regex("\\..{3,4}$", RegexOptions.Compiled);
        #endregion

        #region Static Methods

        #region Strings
        public static string RemoveUnicodeCharacters(string str)
        {
            // Drops characters the font has no glyph for, then trims, so a title made only of such
            // characters becomes empty.
            return mFontGlyphSet.RemoveAbsent(str).Trim();
        }

        public static string RemoveHtmlMarkup(string htmlSource)
        {
            return mRxHtmlTag.Replace(htmlSource, "");
        }
        #endregion

        #region Conversion
        public static double ToMb(long bytes)
        {
            // Divides by 1024 twice and rounds to two places. For example, 1572864 bytes gives
            // 1.5.
            return Math.Round((double)bytes / 1024 / 1024, 2);
        }
        #endregion

        #region Filesystem
        public static string CheckFilename(string fileName)
        {
            if (File.Exists(fileName))
            {
                // For an existing "song.mp3", " (%num%)" is put before the extension. The loop
                // then tries "song (1).mp3", "song (2).mp3" and so on, returning the first name
                // not on disk.
                Match m = mRxEndOfFilename.Match(fileName);
                if (m.Success)
                {
                    fileName = fileName.Insert(m.Index, " (%num%)");
                    int count = 1;
                    while (true)
                    {
                        string newfilename = fileName.Replace("%num%", count.ToString());
                        
                        if (!File.Exists(newfilename))
                        {
                            return newfilename;
                        }
                        count++;
                    }
                }
                // An existing name whose extension does not match the pattern gives null; a name
                // not yet on disk comes back unchanged.
                return null;
            }
            return fileName;
        }

        public static string ValidateFilename(string filename)
        {
            // Illegale Zeichen entfernen:
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                // Every invalid file-name character is removed. If nothing but whitespace remains,
                // the fixed fallback name is used.
                filename = filename.Replace(Convert.ToString(c), "");
            }

            if (String.IsNullOrEmpty(filename.Trim()))
            {
                filename = "Unbenannt";
            }

            return filename;
        }

        public static string ValidatePathname(string pathname)
        {
            // Illegale Zeichen entfernen:
            foreach (char c in Path.GetInvalidPathChars())
            {
                // The same cleanup as ValidateFilename, but with the smaller invalid-path set, so
                // separators such as '\' are kept.
                pathname = pathname.Replace(Convert.ToString(c), "");
            }

            if (String.IsNullOrEmpty(pathname.Trim()))
            {
                pathname = "Unbenannt";
            }

            return pathname;
        }
        #endregion

        #region Networking
        public static string GetHtmlSource(string uri, WebHeaderCollection header, WebClient wc)
        {
            try
            {
                Logger.LogMessage(String.Format("Starting download: {0}", uri));
                
                // WebClient
                wc = wc ?? new WebClient();
                // HTTP-Header
                header = header ?? new WebHeaderCollection();
                // The passed or new collection gets the User-Agent line added and then becomes the
                // client's headers. A caller-supplied collection is changed in place.
                header.Add(UserAgent);
                wc.Headers = header;
                
                byte[] response = wc.DownloadData(uri);
                // The response bytes are decoded as UTF-8 whatever charset the server declares.
                // HTML entities are then turned into plain characters, so callers' regexes see
                // decoded text.
                string html = Encoding.UTF8.GetString(response);
                html = HttpUtility.HtmlDecode(html);
               
                return html;
            }
            catch (Exception ex)
            {
                Logger.LogMessage("Cannot get html-source from url: " + uri);
                Logger.LogException(ex);

                // Any failure is logged and returns an empty string instead of throwing, so
                // callers usually see just a failed match.
                return String.Empty;
            }
        }
        #endregion

        #region Process
        public static void OpenWithHelperApp(string uri)
        {
            Process p = new Process();
            try
            {
                // The URI is handed to the process as the file to start, so the system's
                // associated handler opens it. Failures are only logged.
                p.StartInfo.FileName = uri;
                p.Start();

            }
            catch
            {
                Logger.LogMessage(String.Format("Error: Can't open '{0}' with associated helper application.", uri));
            }
            p.Dispose();
        }
        #endregion

        #region Time Functions
        public static void SecToMinSec(int runtime, out int min, out int sec)
        {
            // Integer division and remainder split seconds, for example 125 gives min 2 and sec 5.
            min = runtime / 60;
            sec = runtime % 60;
        }
        #endregion

        #region Encoding
        public static string EncodeToBase64(string toEncode)
        {
            byte[] b = Encoding.UTF8.GetBytes(toEncode);
            return Convert.ToBase64String(b);
        }

        public static string DecodeFromBase64(string toDecode)
        {
            byte[] b = Convert.FromBase64String(toDecode);
            return Encoding.UTF8.GetString(b);
        }
        #endregion

        #region Transcodes
        public static Entry[] LoadTBCFile(string filename)
        {
            string containerName = Path.GetFileNameWithoutExtension(filename);
            // Every entry read from the file gets a container name taken from the file name
            // without extension, with invalid path characters removed.
            containerName = ValidatePathname(containerName);
            
            List<Entry> list = new List<Entry>();
            using (StreamReader sr = File.OpenText(filename))
            {
                while (!sr.EndOfStream)
                {
                    // Each line is one Base64-encoded UTF-8 record produced by SaveTBCFile. A line
                    // that is not valid Base64 throws out of this method.
                    Entry e = new Entry(DecodeFromBase64(sr.ReadLine()));
                    e.ContainerName = containerName;
                    list.Add(e);
                }
            }

            return list.ToArray();
        }

        public static bool SaveTBCFile(string filename, Entry[] entriesToSave)
        {
            StreamWriter sw = null;
            try
            {
                // Only failure to create the file returns false. Errors while writing afterwards
                // are not caught here.
                sw = File.CreateText(filename);
            }
            catch
            {
                return false;
            }

            foreach (Entry e in entriesToSave)
            {
                // Writes one Base64 line per entry, which is the format LoadTBCFile reads back.
                sw.WriteLine(EncodeToBase64(e.ToTBCLine()));
            }
            sw.Close();
            return true;
        }
        #endregion

        #region HTML-Output
        public static string WrapHtml(string body, int marginTop, int marginLeft)
        {
            string result = HtmlSkeleton;
            // The body is inserted before the margins, so any "%top%" or "%left%" text inside the
            // body is also replaced.
            result = result.Replace("%body%", body);
            result = result.Replace("%top%", Convert.ToString(marginTop));
            result = result.Replace("%left%", Convert.ToString(marginLeft));

            return result;
        }

        public static string DecodeFromHex(string hexText)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < hexText.Length; i++)
            {
                string currentChar = hexText.Substring(i, 1);
                if (currentChar.Equals("%"))
                {
                    // A '%' and the next two characters are read as a hex code, for example "%41"
                    // becomes 'A', and the index skips past them. A '%' with fewer than two
                    // characters after it throws from Substring.
                    string hexCode = hexText.Substring(i + 1, 2);
                    sb.Append((char)Convert.ToInt32(hexCode, 16));
                    i += 2;
                }
                else
                {
                    sb.Append(currentChar);
                }
            }
            
            return sb.ToString();
        }
        #endregion

        #endregion

        #endregion
    }
}
