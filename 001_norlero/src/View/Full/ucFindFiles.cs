/*
 * Searches the Windows Search index for files and lists each hit as a clickable ucFileBox. A
 * search clears the panel, then starts one BackgroundWorker per ready drive, and each worker
 * queries the SystemIndex over OLE DB for its drive root. Every row read goes through the static
 * OnFileFound event to handle_file_found, which moves to the UI thread before building the box.
 * The workers list is shared by search, completion and cancellation: a worker is added when
 * started and removed when it completes, and when the list is empty the handler is detached and
 * the Search link comes back.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;



namespace norlero.View.Full
{
    /// <summary>
    /// This control contains the module to find files inside the system
    /// </summary>
    public partial class ucFindFiles : UserControl
    {
        /// <summary>
        /// Holds the box whose file name or path was last clicked.
        /// </summary>
        ucFileBox selectedFileBox = null;

        /// <summary>
        /// A row holds the selected columns in query order: DateCreated, ItemUrl, DateModified,
        /// ItemType, Size.
        /// </summary>
        private delegate void FileFound(List<object> file);
        /// <summary>
        /// Static, so the event is shared by every instance of this control; handlers attach per
        /// worker and detach when no workers remain.
        /// </summary>
        private static event FileFound OnFileFound;

        /// <summary>
        /// Enables or disables interface elements, when searching for files
        /// </summary>
        /// <param name="isSearching">TRUE: is searching</param>
        void ManageSearchingInterface(bool isSearching)
        {
            // Only one link is visible at a time: Cancel while searching, Search otherwise.
            lnkCancel.Visible = isSearching;
            lnkSearch.Visible = !isSearching;
        }

        public ucFindFiles()
        {
            InitializeComponent();
            Link.LayoutConfig(this);
            CleanFilesPanel();
            ManageSearchingInterface(false);
        }

        /// <summary>
        /// Clean all the file boxes and shows "0 files found"
        /// </summary>
        void CleanFilesPanel()
        {
            // Clears the boxes and the row and column styles, so the next search starts counting
            // from an empty panel.
            filesPanel.Controls.Clear();
            filesPanel.RowStyles.Clear();
            filesPanel.ColumnStyles.Clear();
            filesPanel.RowCount = 0;
            // Leaves 10 pixels free on the right, beside the stacked boxes.
            filesPanel.Padding = new Padding(0, 0, 10, 0);

            ShowReport("0 " + StringResources.message_NumberFilesFound);

        }

        /// <summary>
        /// Shows report in several controls
        /// </summary>
        /// <param name="messageReport">Report to show</param>
        void ShowReport(string messageReport)
        {
            // A null or empty message leaves the label blank; any other message is shown trimmed.
            lblReport.Text = string.Empty;
            if (!string.IsNullOrEmpty(messageReport))
            {
                lblReport.Text = messageReport.Trim();
                lblReport.Invalidate();
            }
        }

        /// <summary>
        /// Adds a file box into the container, showing information in the GUI
        /// </summary>
        /// <param name="fileName">File complete path and file name</param>
        /// <param name="created">File created date</param>
        /// <param name="modified">File modified date</param>
        /// <param name="size">File length in bytes</param>
        void AddFileBox(string fileName, DateTime created, DateTime modified, long size)
        {
            try
            {
                // The ucFileBox constructor parses the name as a URI, so a value that is not a URI
                // throws and is logged below, and no box is added.
                var fileBox = new ucFileBox(fileName, created, modified);
                fileBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                //Click on filename will open the file
                fileBox.OnFileNameMouseClick += new ucFileBox.FileBoxMouseClick(userFileNameClick);
                //Click on filepath will open the explorer and go to the file location
                fileBox.OnFilePathMouseClick += new ucFileBox.FileBoxMouseClick(userFilePathClick);

                filesPanel.Controls.Add(fileBox);
            }
            catch (Exception ex)
            {
                WizardLibrary.Database.InsertEvent("ucFindFiles.AddFileBox: " + ex.Message);
            }

        }

        #region Interface
        /// <summary>
        /// User clicked on a file name from a filebox, so open the file
        /// </summary>
        /// <param name="sender">Who fired</param>
        /// <param name="e">Click arguments</param>
        void userFileNameClick(object sender, MouseEventArgs e)
        {
            // Both file box events pass the box itself as sender, so the cast yields the clicked
            // box.
            selectedFileBox = (ucFileBox)sender;

            // Only left clicks open anything; other buttons just update the selection.
            if (selectedFileBox != null && e.Button == MouseButtons.Left)
            {
                try
                {
                    // Any failure to start the file is ignored.
                    norlero.WizardLibrary.Misc.StartProcess(selectedFileBox.FilePath, selectedFileBox.FileName, "");
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// User clicked on the filepath of  a filebox, so open the folder where the file is located
        /// </summary>
        /// <param name="sender">Who fired</param>
        /// <param name="e">Click arguments</param>
        void userFilePathClick(object sender, MouseEventArgs e)
        {
            selectedFileBox = (ucFileBox)sender;

            if (selectedFileBox != null && e.Button == MouseButtons.Left)
            {
                try
                {
                    // FilePath ends with a directory separator, so Process.Start receives a folder
                    // path.
                    Process.Start(selectedFileBox.FilePath); //opens folder
                }
                catch (Exception ex)
                {
                    WizardLibrary.Database.InsertEvent("ucFindFiles.userFilePathClick: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Start the searching loop
        /// </summary>
        /// <param name="sender">Who fired</param>
        /// <param name="e">Click arguments</param>
        void btnFind_Click(object sender, EventArgs e)
        {
            // An empty or all-space filter does nothing, and earlier results stay on screen.
            var filter = textBoxXFilter.Text.Trim();

            if (!string.IsNullOrEmpty(filter))
            {
                // Searches already running are cancelled before the panel is cleared, so only the
                // new search adds boxes.
                CancelWorkers();
                CleanFilesPanel();
                ManageSearchingInterface(true);
              
                

                // Drives that are not ready are skipped, so the number of workers equals the
                // number of ready drives, each given its root such as "C:\".
                foreach (System.IO.DriveInfo di in DriveInfo.GetDrives())
                {
                    if (di.IsReady)
                        SearchWindowsIndexedFiles(di.RootDirectory.FullName, filter);
                }
            }
        }
        #endregion

        #region Search file in windows

        /// <summary>
        /// Workers still searching; also used as the lock object around the static event
        /// subscription.
        /// </summary>
        List<BackgroundWorker> workers = new List<BackgroundWorker>();

        private void SearchWindowsIndexedFiles(string drive, string text)
        {
            drive = drive.Trim();
            text = text.Trim();

            if (!string.IsNullOrEmpty(drive) && !string.IsNullOrEmpty(text))
            {
                // Each worker is listed before it starts, so completion and cancellation can find
                // it.
                var backgroundWorker = new BackgroundWorker();
                workers.Add(backgroundWorker);

                backgroundWorker.WorkerSupportsCancellation = true;
                backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork_SearchWindowsIndexedFiles);
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
                backgroundWorker.WorkerReportsProgress = false;

                SearchObject so = new SearchObject() { path = drive, filter = text };
                backgroundWorker.RunWorkerAsync(so);

            }
        }

        private class SearchObject
        {
            public string path { get; set; }
            public string filter { get; set; }
        }

        /// <summary>
        /// Escapes a value to be placed inside a single quoted string of the search query
        /// </summary>
        /// <param name="value">Value to escape</param>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles single quotes so the value stays inside its quoted literal, for example
            // O'Brien becomes O''Brien; null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        private void backgroundWorker_DoWork_SearchWindowsIndexedFiles(object sender, DoWorkEventArgs e)
        {
            var screen = e.Argument as SearchObject;

            // Removing and then adding the handler under the lock leaves exactly one subscription
            // of this control's handler, however many workers start.
            lock (workers)
            {
                OnFileFound -= handle_file_found;
                OnFileFound += handle_file_found;
            }

            if (!string.IsNullOrEmpty(screen.path) && !string.IsNullOrEmpty(screen.filter))
            {
                using (OleDbConnection conn = new OleDbConnection("Provider=Search.CollatorDSO;Extended Properties='Application=Windows';"))
                {

                    // Builds the CONTAINS term from the words of the filter with their double
                    // quotes removed, for example "annual report" becomes "annual" AND "report";
                    // if splitting finds no words, the raw filter is used.
                    var keywords = screen.filter.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    string csv = string.Empty;
                    if (keywords.Length > 0)
                        for (int i = 0; i < keywords.Length; i++)
                            if (i == keywords.Length - 1)
                                csv += "\"" + keywords[i].Replace("\"", string.Empty) + "\"";
                            else
                                csv += "\"" + keywords[i].Replace("\"", string.Empty) + "\"" + " AND ";
                    else
                        csv = screen.filter;


                    // With a filter such as "ab" only the 20 rows with the latest modified dates
                    // come back, because of the descending ORDER BY below.
                    string strCount = string.Empty; // With 3 or more characters, all results are returned
                    if(screen.filter.Length<3)
                        strCount = "TOP 20"; // With less than 3 characters, only the last 20 modified files

                    conn.Open();
                    // A row matches when the item name contains the filter, its content contains
                    // every word, or its item type equals the filter; column order here fixes the
                    // indexes read in handle_file_found.
                    OleDbCommand command = new OleDbCommand("SELECT "+strCount+@" System.DateCreated, System.ItemUrl, System.DateModified, System.ItemType, System.Size
                                                FROM SystemIndex 
                                                WHERE SCOPE ='file:" + EscapeSqlLiteral(screen.path) + @"' 
                                                AND (   
                                                        System.ItemName LIKE '%" + EscapeSqlLiteral(screen.filter) + @"%' 
                                                        OR CONTAINS('" + EscapeSqlLiteral(csv) + @"')  
                                                        OR System.ItemType = '" + EscapeSqlLiteral(screen.filter) + @"'                                                      
                                                    )
                                                ORDER BY System.DateModified DESC", conn);

                    using (OleDbDataReader dbreader = command.ExecuteReader())
                    {
                        while (dbreader.Read())
                        {
                            // Cancellation is checked only between rows, so a worker keeps running
                            // until its next row arrives after CancelAsync.
                            if ((sender as BackgroundWorker).CancellationPending)
                            {
                                e.Cancel = true;
                                break;
                            }

                            var row = new List<object>();

                            for (int i = 0; i < dbreader.FieldCount; ++i)
                            {
                                try
                                {
                                    // A column that fails to read is logged and skipped, which
                                    // shifts the later columns to lower indexes in the row.
                                    row.Add(dbreader[i]);
                                }
                                catch (Exception ex)
                                {
                                    WizardLibrary.Database.InsertEvent("ucFindFiles.backgroundWorker_DoWork_SearchWindowsIndexedFiles: " + ex.Message);
                                }
                            }



                            if (OnFileFound != null)
                            {
                                OnFileFound(row);
                            }

                            // Each row waits 100 ms before the next read, so 50 results take at
                            // least five seconds.
                            Thread.Sleep(100);

                        }

                    }

                }

                // Reached after a cancelled break as well as after the last row.
                e.Result = screen;


            }
        }

        private void handle_file_found(List<object> file)
        {
            // Called on the worker thread, Invoke re-runs this method on the UI thread and blocks
            // the worker until the box is added.
            if (this.InvokeRequired)
            {
                FileFound f = new FileFound(handle_file_found);
                this.Invoke(f, new object[] { file });
            }
            else
            {
                if (file != null)
                {
                    try
                    {

                        // Reads the path from index 1, the dates from indexes 0 and 2 and the size
                        // from index 4; a missing or non-convertible value throws and is logged.
                        AddFileBox(file[1].ToString(), Convert.ToDateTime(file[0].ToString()), Convert.ToDateTime(file[2].ToString()), Convert.ToInt64(file[4].ToString()));


                        // The count comes from the panel's controls, so rows that failed to become
                        // boxes are not counted.
                        ShowReport(filesPanel.Controls.Count.ToString() + " " + StringResources.message_NumberFilesFound);
                    }
                    catch (Exception ex)
                    {

                        WizardLibrary.Database.InsertEvent("ucFindFiles.handle_file_found: " + ex.Message);
                    }
                }

            }
        }


        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Completion runs on the UI thread; a worker already cleared by CancelWorkers is
            // simply not found.
            workers.Remove(sender as BackgroundWorker);
            // Errors thrown in DoWork, such as a failed connection or query, arrive here and are
            // logged.
            if (e.Error != null)
                WizardLibrary.Database.InsertEvent("ucFindFiles.backgroundWorker_DoWork_SearchWindowsIndexedFiles: " + e.Error.Message);

            // Only when the last worker finishes is the handler detached and the Search link shown
            // again.
            if (workers.Count == 0)
            {
                OnFileFound -= handle_file_found;
                ManageSearchingInterface(false);
            }
        }
        #endregion

        private void textBoxXFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every keystroke cancels running searches, so typing stops results from an older
            // filter.
            CancelWorkers();
            // Character 13 is Enter: it is marked handled and starts a new search with the current
            // text.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                btnFind_Click(sender, new EventArgs());
            }
        }

        private void ucFindFiles_Load(object sender, EventArgs e)
        {
            textBoxXFilter.Focus();
        }

        /// <summary>
        /// Cancel current workers performing searches
        /// </summary>
        void CancelWorkers()
        {
            foreach (var worker in workers)
            {
                // Workers already asked to cancel are skipped; the others are asked to stop and
                // disposed, while their DoWork keeps running until it next checks
                // CancellationPending.
                if (worker != null && worker.WorkerSupportsCancellation && !worker.CancellationPending)
                {
                    worker.CancelAsync();
                    worker.Dispose();
                }
            }

            // The list is emptied, so completions of these workers no longer change the count
            // checked on completion.
            workers.Clear(); //remove all workers
            ManageSearchingInterface(false);
        }

        /// <summary>
        /// User cancels searching
        /// </summary>
        /// <param name="sender">Who fired</param>
        /// <param name="e">Click arguments</param>
        void btnCancel_Click(object sender, EventArgs e)
        {
            CancelWorkers();
        }
    }
}
