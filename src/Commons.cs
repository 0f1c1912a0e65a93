/*
 * Holds process-wide static state that other code reads and writes directly: the file to open,
 * title and version strings, the current action and selector, drawing defaults, export and print
 * settings, and a trial limiter. It also has small helpers: a tooltip request passed on through an
 * event, a native beep, and a shared random generator. All field initializers run once, when the
 * class is first touched.
 */
using System;
using System.CodeDom;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Norrarel.Trial;
using Microsoft.Win32;
using System.Threading;

namespace Norrarel
{
    // Static class - can be accessible anywhere
    public static class Commons
    {
        public static string FileToOpen = string.Empty;
        public static string ApplicationText = "ELectric Circuit DESigner";
        public static readonly string Version = "1001";
        public static Actions Action;
        public static Selector Selector;

        #region UDL

        /// <summary>
        /// Signature that tooltip handlers must match; ShowToolTip passes its four arguments
        /// through unchanged.
        /// </summary>
        public delegate void ShowToolTipDelegate(int Duration, string Title, string Text, ToolTipIcon Icon);
        public static event ShowToolTipDelegate ShowToolTipEvent;

        /// <summary>
        /// Calls the Win32 Beep function directly, so the tone comes from the OS call rather than
        /// from any WinForms sound API.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "Beep")]
        public static extern bool Beep(
 int frequency,	// sound frequency, in hertz
 int duration 	// sound duration, in milliseconds
);

        /// <summary>
        /// Show tooltip in main form
        /// </summary>
        /// <param name="Duration">Time to fade in milliseconds</param>
        /// <param name="Title">Title text</param>
        /// <param name="Text">Tooltip text</param>
        public static void ShowToolTip(int Duration, string Title, string Text, ToolTipIcon Icon)
        {
            // With no subscriber the request is silently dropped, so tooltips appear only after a
            // handler has been attached to ShowToolTipEvent.
            if (Commons.ShowToolTipEvent != null) Commons.ShowToolTipEvent(Duration, Title, Text, Icon);
        }

        #endregion

        #region Trial
        public static TrialLimiter Trial = new TrialLimiter();
        #endregion

        // Random
        private static Random Random = new Random(DateTime.Now.Millisecond);

        /// <summary>
        /// Generate random number
        /// </summary>
        /// <param name="max"></param>
        /// <returns></returns>
        public static int GenerateRandom(int max)
        {
            // Blocks the calling thread for at least one millisecond before every draw, so each
            // call costs that much time.
            Thread.Sleep(1);
            // Returns a value from 0 to max - 1; for example, max 3 gives 0, 1 or 2, max 0 gives
            // 0, and a negative max throws ArgumentOutOfRangeException.
            return Commons.Random.Next(max);
        }

        // Function Props
        public static int PolyLates = 3;
        public static float CurveTension = 1.1f;
        public static string Text = "Text";
        public static Font Font = new Font("Arial", 12);

        // Finder

        public static string CustomName = "";
        public static string CustomDescription = "";

        // Printing engine
        public static ExportImageSettings exportimagesettings = new ExportImageSettings();
        public static QuadroExportImageSettings quadroexportimagesettings = new QuadroExportImageSettings();
        public static Material.Export.MaterialExportImageSettings materialexportimagesettings = new Material.Export.MaterialExportImageSettings();
        public static PrintSettings printsettings = new PrintSettings();
        public static QuadroPrintSettings quadroprintsettings = new QuadroPrintSettings();
        /// <summary>
        /// Folder names are relative, so the code that uses them decides which base directory they
        /// are joined to.
        /// </summary>
        public static string GuideRelativePath = @"Help";
        public static string MaterialLibRelativePath = @"Material Lib";
        public static Bitmap CustomImage;

        #region PrintDocument
        /// <summary>
        /// These printer, page and document settings are single shared instances, so a change made
        /// through one reference is seen by every later user.
        /// </summary>
        public static PrinterSettings PrinterSettings = new PrinterSettings();
        public static PageSettings PageSettings = new PageSettings();
        public static PrintDocumentSettings PrintDocumentSettings = new PrintDocumentSettings();
        #endregion
    }
}
