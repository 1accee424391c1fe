/*
 * Central store of fixed values: default and backup server settings, popup and message box texts,
 * the SQLite file location and open flags, warning page tokens, a text zoom script template,
 * WebView2 installer details and preference keys. Most members are compile-time constants grouped
 * in nested classes. DATABASE_PATH and KEY_PREVENT_BACK_HOME_HIDDEN_LST are evaluated at run time
 * instead.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace TalroNix.Utils
{
    public class Constants
    {
        public class DefaultServer
        {
            public const string URL = "https://meeting.example/";
            public const string NAME = "VALLETIA Meeting";
            public const string COLOR = "#1876CF";
            public const double ZOOM_TEXT = 100;

            //using backup system
            public const string COLOR_BACKUP = "#FF9933";
            /// <summary>
            /// Backup counterparts of URL and COLOR above.
            /// </summary>
            public const string URL_BACKUP = "https://meeting2.example/";
        }

        public class PopupContents
        {
            public const string EXIT_TITLE = "Confirm";
            public const string EXIT_MESSAGE = "Are you sure you want to exit app ?";
            public const string LEAVE_MEETING_MESSAGE = "Are you sure you want to leave the meeting ?";
        }

        public class DbConstants
        {
            public const string DB_FILENAME = "TORRIRIOMeeting.db3";

            /// <summary>
            /// ReadWrite with Create opens the file, or creates it if it is absent. SharedCache
            /// lets connections in the process share one page cache.
            /// </summary>
            public const SQLiteOpenFlags SQLITE_OPEN_FLAGS =
                SQLiteOpenFlags.ReadWrite |
                SQLiteOpenFlags.Create |
                SQLiteOpenFlags.SharedCache;

            /// <summary>
            /// Recomputed on every access by joining the current user's local application data
            /// folder with DB_FILENAME.
            /// </summary>
            public static string DATABASE_PATH =>
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), DB_FILENAME);
        }

        public class DefaultWarningPage
        {
            /// <summary>
            /// These tokens are delimited by '#'. COLOR_CODE below also begins with '#' but is a
            /// hex color, so a search for '#' alone would match it as well.
            /// </summary>
            public const string HOST = "#HOST#";
            public const string BACK_URL = "#BACK_URL#";
            public const string WEB_URL = "#WEB_URL#";
            public const string DISABLED = "#DISABLED#";
            public const string COLOR_CODE = "#000000";
            public const string COLOR_IS_DISABLE = "rgb(128, 128, 128)";
            public const string COLOR_IS_VISIBLE = "rgb(0,112,198)";
            public const string DISABLED_PROPERTY = "disabled";
        }

        public const string DEFAULT_PATH_WARNING_PAGE = "Template/WarningPage.html";
        /// <summary>
        /// Format string for string.Format: doubled braces become single braces, and {0} receives
        /// the zoom value, so passing "1.2" yields zoom '1.2'. The script visits elements in
        /// document order, which puts ancestors before their descendants. It only considers
        /// elements with non-blank text that are not display:none, and skips those that contain an
        /// img or span or have an already zoomed ancestor. Each remaining element gets the zoom and
        /// an auto height, so nested text is never zoomed twice.
        /// </summary>
        public const string JAVASCRIPT_ZOOM_TEXT = "var parentElementsZoomed = [];document.querySelectorAll('*').forEach(function(node) {{  if (node.textContent.trim() !== '' && getComputedStyle(node).display !== 'none') {{      var hasImage = Array.from(node.getElementsByTagName('img')).length > 0;      var hasSpan = Array.from(node.getElementsByTagName('span')).length > 0;      var parentZoomed = false;      var parentNode = node.parentNode;      while (parentNode) {{        if (parentElementsZoomed.includes(parentNode)) {{          parentZoomed = true;          break;        }}        parentNode = parentNode.parentNode;      }}      if (!parentZoomed && !hasImage && !hasSpan) {{        node.style.zoom = '{0}';        node.style.height = 'auto';        parentElementsZoomed.push(node);      }}  }}}});";
        public const string MESSAGE_CONFIRM_DOWNLOAD_WEBVIEW2 = "Couldn't find Webview2 Runtime installation! Do you want to install?";
        public const string MESSAGE_REOPEN_APPLICATION = "Please reopen the application";
        public const string MESSAGE_NOT_USE_SERVER_BACKUP = "While in a meeting, the using backup system function cannot be used";

        /// <summary>
        /// Installer address fetched by App.DownloadWebview2RuntimeAsync, which saves the result
        /// under NAME_FILE_SETUP_WEBVIEW2 in the startup folder.
        /// </summary>
        public const string URL_DOWNLOAD_WEBVIEW2 = "https://go.microsoft.com/fwlink/p/?LinkId=2124703";
        public const string NAME_FILE_SETUP_WEBVIEW2 = "MicrosoftEdgeWebview2Setup.exe";
        public const string QUERY_MEETING = "querymeeting";
        public const string KEY_MEETING = "/html5client/";
        public const string DOT = ".";
        public const string SPACE_DASH = " -";
        public const string DASH = "-";
        /// <summary>
        /// nameof makes each preference key equal to its own constant name, for example
        /// "PREF_RUN_ON_BACKUP".
        /// </summary>
        public const string PREF_MICROHONE_DEVICE_NAME = nameof(PREF_MICROHONE_DEVICE_NAME);
        public const string PREF_SPEAKER_DEVICE_NAME = nameof(PREF_SPEAKER_DEVICE_NAME);
        public const string PREF_RUN_ON_BACKUP = nameof(PREF_RUN_ON_BACKUP);
        /// <summary>
        /// A static List rather than a constant, so its entries can be changed at run time. It
        /// starts with KEY_MEETING as its only entry.
        /// </summary>
        public static List<string> KEY_PREVENT_BACK_HOME_HIDDEN_LST =
            new List<string> { KEY_MEETING };

        public class InformationApp
        {
            public const string VALLETIA_SECURITY_BROWER = "Valletia Meeting";
            public const string COPYRIGHT = "Copyright @ VALLETIA SYSTEM JSC";
        }

        public class MessageBoxTitles
        {
            public const string INFORMATION = "Information";
            public const string CONFIRM = "Confirm";
        }

        public class MessageBoxButtons
        {
            public const string OK = "OK";
            public const string CANCEL = "CANCEL";
        }
    }
}
