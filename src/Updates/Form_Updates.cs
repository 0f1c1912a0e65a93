/*
 * Keeps checking the server for updates in a loop on a BackgroundWorker and logs each check as a
 * row in the form's list view. StartControl snapshots version, serial, trial flag, IP and host
 * name into a BWParams and starts the worker. The worker does a check, waits out TimeInterval
 * one-second ticks, and repeats until cancelled. It reports two kinds of state through
 * ReportProgress: BWProgressRefresh drives the retry bar, and BWResultRefresh becomes a list row.
 * The balloon flags are shared between StartControl and the progress handler so each kind of
 * balloon appears once per run.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Norrarel.NorrarelWebService;
using Norrarel.Tools.Network;

namespace Norrarel.Updates
{
    public partial class Form_Updates : Form
    {
        /// <summary>
        /// Progress report for the retry bar: Working is true while a check is running, and Elapsed
        /// counts the seconds waited since the last check.
        /// </summary>
        private struct BWProgressRefresh
        {
            public int Elapsed;
            public bool Working;
            public BWProgressRefresh (int elapsed, bool working)
            {
                Elapsed = elapsed;
                Working = working;
            }
        }

        /// <summary>
        /// Outcome of one check. UpdateInfo is null and Success is false when Check returned
        /// nothing, and TimeElapsed is in seconds rounded to one decimal.
        /// </summary>
        private struct BWResultRefresh
        {
            public UpdateInfo UpdateInfo;
            public DateTime StartingTime;
            public double TimeElapsed;
            public bool Success;

            public BWResultRefresh (UpdateInfo updteinfo, bool success, DateTime startingTime, double timeElapsed)
            {
                UpdateInfo = updteinfo;
                StartingTime = startingTime;
                TimeElapsed = timeElapsed;
                Success = success;
            }
        }

        /// <summary>
        /// Inputs for UpdateManager, gathered on the thread that calls StartControl and passed to
        /// the worker as its argument.
        /// </summary>
        private struct BWParams
        {
            public string Version;
            public string Serial;
            public bool IsTrial;
            public string IP;
            public string HostName;
        }

        /// <summary>
        /// Set once the "updates available" balloon has been shown; reset by StartControl.
        /// </summary>
        private bool UpdateBaloonVisualized;
        /// <summary>
        /// Set once the connection-error balloon has been shown; reset by StartControl.
        /// </summary>
        private bool ErrorUpdteBaloonVisualized;
        private IContainer components;
        /// <summary>
        /// Seconds to wait between checks: it is both the retry bar's Maximum and the tick count of
        /// the worker's wait loop, so at 600 checks run about ten minutes apart.
        /// </summary>
        private readonly int TimeInterval = 600;

        public Form_Updates ()
        {
            InitializeComponent ();

            // Handlers are attached before StartControl below, so checking begins as soon as the
            // form is constructed, not when it is shown.
            listView_Activity.DoubleClick += new EventHandler (listView_Activity_DoubleClick);

            #region Background Service

            backgroundWorker_Services.DoWork += new DoWorkEventHandler (backgroundWorker_Services_DoWork);
            backgroundWorker_Services.ProgressChanged += new ProgressChangedEventHandler (backgroundWorker_Services_ProgressChanged);

            backgroundWorker_Services.WorkerReportsProgress = true;
            backgroundWorker_Services.WorkerSupportsCancellation = true;

            // With Maximum equal to TimeInterval, each one-second tick reported by the worker
            // moves the bar by one unit.
            progressBar_retry.Maximum = TimeInterval;
            Control.CheckForIllegalCrossThreadCalls = false;
            #endregion

            // Controls
            button_Start.Enabled = true;
            button_Stop.Enabled = false;
            StartControl ();


            // Imposta l'evento HelpRequested aper tutti i controlli in modo
            //  che venga visualizzato l'help.
            foreach (Control c in Controls)
            {
                // Only the form's direct child controls get the handler; the form itself is wired
                // on the next line.
                c.HelpRequested += new HelpEventHandler (Form_HelpRequested);
            }
            HelpRequested += new HelpEventHandler (Form_HelpRequested);
        }

        private void Form_Updates_Load (object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the Download Page column of the selected row; failure rows hold " --- ", which is
        /// not an absolute URI, so double-clicking them does nothing.
        /// </summary>
        private void listView_Activity_DoubleClick (object sender, EventArgs e)
        {
            if (listView_Activity.SelectedItems.Count == 0) return;

            try
            {
                ListViewItem item = listView_Activity.SelectedItems [0];
                // Sub-item 5 is the Download Page column filled from UpdateInfo.PageUrl in the
                // progress handler.
                string downpage = item.SubItems [5].Text;

                if (Uri.IsWellFormedUriString (downpage, UriKind.Absolute))
                {
                    System.Diagnostics.Process.Start ("IExplore", downpage);
                }

            }
            catch
            {
            }
        }

        private void button_Start_Click (object sender, EventArgs e)
        {
            try
            {
                // After Stop the worker can stay busy until its current sleep or check ends, so a
                // click before it has exited is ignored.
                if (!backgroundWorker_Services.IsBusy) StartControl ();
            }
            catch
            {
            }
        }

        private void button_Stop_Click (object sender, EventArgs e)
        {
            StopControl ();
        }

        /// <summary>
        /// Call only while the worker is idle: RunWorkerAsync throws if it is already busy, which
        /// is why the Start click tests IsBusy first.
        /// </summary>
        private void StartControl ()
        {
            BWParams bwp = new BWParams ();
            bwp.Version = Commons.Version;
            bwp.Serial = Commons.Trial.Serial;
            bwp.IsTrial = Commons.Trial.IsTrial;
            bwp.IP = NetworkUtility.GetMachineIP ();
            bwp.HostName = NetworkUtility.GetMachineHostName ();
            backgroundWorker_Services.RunWorkerAsync (bwp);

            button_Start.Enabled = false;
            button_Stop.Enabled = true;

            // Inizializza le variabili per la visualizzazione dei balloon 
            UpdateBaloonVisualized = false;
            // Resetting here lets a new run show each balloon again once, since reports are
            // handled on the UI thread after this method returns.
            ErrorUpdteBaloonVisualized = false;
        }

        private void StopControl ()
        {
            try
            {
                if (backgroundWorker_Services.IsBusy)
                {
                    // CancelAsync only sets CancellationPending; the worker notices it at the next
                    // loop test, up to about a second later in the wait, or after the sleeps and
                    // Check call finish.
                    backgroundWorker_Services.CancelAsync ();
                    progressBar_retry.Value = 0;
                    progressBar_retry.Style = ProgressBarStyle.Blocks;

                    button_Start.Enabled = true;
                    button_Stop.Enabled = false;
                }
            }
            catch
            {
            }
        }

        #region Background Worker

        /// <summary>
        /// Runs on a worker thread; one UpdateManager serves every check until cancellation ends
        /// the outer loop and it is disposed.
        /// </summary>
        private void backgroundWorker_Services_DoWork (object sender, DoWorkEventArgs e)
        {
            BWParams bwp = (BWParams)e.Argument;

            // Istanzia un nuovo manager per fare l'update
            UpdateManager manager = new UpdateManager (bwp.Version, bwp.Serial, bwp.IsTrial, bwp.IP, bwp.HostName);

            // Cicla continuamente
            while (!backgroundWorker_Services.CancellationPending)
            {
                // Dice che sta cominciando a fare check update
                backgroundWorker_Services.ReportProgress (0, new BWProgressRefresh (0, true));

                // Imposta la data corrente
                DateTime start = DateTime.Now;

                // Aspetta due secondi
                Thread.Sleep (2000);

                // Prelevain nuovi aggiornamenti
                UpdateInfo info = manager.Check ();

                // Aspetta di nuovo due secondi prima di terminare
                Thread.Sleep (2000);
                // Elapsed includes both two-second pauses, so even an instant Check reports about
                // 4 seconds; e.g. 4312 ms becomes 4.3 after the rounding below.
                TimeSpan elapsed = DateTime.Now.Subtract (start);

                // Segnala il risultato del check degli aggiornamenti
                backgroundWorker_Services.ReportProgress (0, new BWResultRefresh (info, info != null, start, Math.Round (elapsed.TotalMilliseconds / 1000, 1)));


                // Inizializza il conteggio
                int counter = 0;

                // Cicla per tutta la durata dell'interval
                while (counter < TimeInterval && !backgroundWorker_Services.CancellationPending)
                {
                    // Sleeping one second per tick lets cancellation be noticed within about a
                    // second instead of after the whole interval.
                    Thread.Sleep (999);
                    counter++;
                    // Refresha la barra col numero di elapsed secondi
                    backgroundWorker_Services.ReportProgress (0, new BWProgressRefresh (counter, false));
                }
            }

            // Killa il manager
            manager.Dispose ();
        }

        /// <summary>
        /// Handles both report types from the worker, dispatched on UserState's type.
        /// </summary>
        private void backgroundWorker_Services_ProgressChanged (object sender, ProgressChangedEventArgs e)
        {
            try
            {

                // se è un messaggio di refresh per la progressbar
                if (e.UserState is BWProgressRefresh)
                {
                    // A tick that arrives after Stop would otherwise redraw the bar that
                    // StopControl just reset.
                    if (!backgroundWorker_Services.CancellationPending &&
                        backgroundWorker_Services.IsBusy)
                    {

                        BWProgressRefresh bwpr = (BWProgressRefresh)e.UserState;
                        if (!bwpr.Working)
                        {
                            // modalità per tempo
                            progressBar_retry.Style = ProgressBarStyle.Blocks;
                            // Clamps the tick count so Value never exceeds Maximum, which would
                            // throw.
                            if (bwpr.Elapsed > progressBar_retry.Maximum)
                                bwpr.Elapsed = progressBar_retry.Maximum;
                            progressBar_retry.Value = bwpr.Elapsed;
                        }
                        else
                        {
                            // modalità working
                            progressBar_retry.Style = ProgressBarStyle.Marquee;
                            // Marquee mode ignores Value; it is zeroed so the bar starts empty
                            // when switched back to Blocks.
                            progressBar_retry.Value = 0;
                        }
                    }
                    else
                    {
                        progressBar_retry.Style = ProgressBarStyle.Blocks;
                        progressBar_retry.Value = 0;
                    }
                }
                else
                    if (e.UserState is BWResultRefresh)
                {
                    // Sub-items are filled by index: 1 date and time, 2 message, 3 update flag, 4
                    // download URL, 5 download page, 6 duration, matching the column order set up
                    // for the list view.
                    BWResultRefresh bwrr = (BWResultRefresh)e.UserState;

                    // Prepara il nuovo item da aggiungere alla lista
                    // Inizializza un nuovo LVI
                    ListViewItem lvi = new ListViewItem ();
                    // Aggiunge tanti subitems quanto mi serve
                    for (int i = 0; i < 7; i++)
                        lvi.SubItems.Add (new ListViewItem.ListViewSubItem ());
                    // La prima colonna no
                    lvi.Text = string.Empty;
                    // Imposta gli altri subitems
                    lvi.SubItems [1].Text = bwrr.StartingTime.ToShortDateString () + " : " + bwrr.StartingTime.ToShortTimeString ();
                    // TimeElapsed is already rounded, e.g. 4.3 yields "4.3 sec".
                    lvi.SubItems [6].Text = bwrr.TimeElapsed.ToString () + " sec";
                    if (bwrr.Success)
                    {
                        // Image 1 marks an available update, 0 a successful check with none, and 2
                        // a failed check; these match the key order in imageList_LVI.
                        if (bwrr.UpdateInfo.CanUpdate)
                        {
                            lvi.ImageIndex = 1;
                            lvi.SubItems [3].Text = "Si";
                            // The balloon shows on the first check of a run that finds an update;
                            // later checks of the same run only add rows.
                            if (!UpdateBaloonVisualized)
                            {
                                UpdateBaloonVisualized = true;
                                Commons.ShowToolTip (15000, "Aggiornamenti", "Nuovi aggiornamenti disponibili. Selezionare la voce di menu 'Aiuto' -> 'Aggiornamenti' per maggiori informazioni", ToolTipIcon.Info);
                            }
                        }
                        else
                        {
                            lvi.ImageIndex = 0;
                            lvi.SubItems [3].Text = "No";
                        }
                        // Only reached when Success is true, so UpdateInfo is not null here.
                        lvi.SubItems [2].Text = bwrr.UpdateInfo.Message;
                        lvi.SubItems [4].Text = bwrr.UpdateInfo.DownloadUrl;
                        lvi.SubItems [5].Text = bwrr.UpdateInfo.PageUrl;
                    }
                    else
                    {
                        lvi.ImageIndex = 2;
                        // Success is false only when Check returned null, which is reported as a
                        // connection failure.
                        lvi.SubItems [2].Text = "Impossibile connettersi al server";
                        lvi.SubItems [3].Text = " --- ";
                        lvi.SubItems [4].Text = " --- ";
                        lvi.SubItems [5].Text = " --- ";
                        if (!ErrorUpdteBaloonVisualized)
                        {
                            ErrorUpdteBaloonVisualized = true;
                            Commons.ShowToolTip (15000, "Connessione", "Errore durante la connessione col server per la verifica di nuovi aggiornamenti.", ToolTipIcon.Warning);
                        }
                    }

                    // Aggiunge l'item alla lista
                    listView_Activity.Items.Add (lvi);

                    // Visualizza l'ultimo elemento
                    listView_Activity.TopItem = lvi;
                    // Scrolls so the row just added, always the last one, is in view.
                    listView_Activity.EnsureVisible (listView_Activity.Items.Count - 1);
                }
            }
            catch
            { 
            }
        }
        #endregion

        /// <summary>
        /// Shared by the form and each of its direct child controls, so help anywhere on the form
        /// opens the UPDATES topic.
        /// </summary>
        private void Form_HelpRequested (object sender, HelpEventArgs hlpevent)
        {
            GuideCommand.ShowTopic (
                new Topic (Topic.SearchTypeEnum.KnownCategory, "UPDATES"));
        }
    }
}
