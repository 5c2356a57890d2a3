/*
 * Keeps an installed program current by comparing a server-side file list with the local
 * FileList.xml and replacing files only while that program is not running. A check, from the
 * button or the one-shot tmrUpdate tick, downloads autoupdate.xml to the temp folder, finds newer
 * or missing files and lists them in the grid without touching the install. Update backs up the
 * installed files that will be replaced into Backup, downloads the new ones into Update, and
 * writes Startup.xml with Operation "Update"; Restore only writes Startup.xml with "Restore". On
 * the next load the flagged operation is checked and applied, then main.exe is started. The form
 * then hides in the tray, and tmrCheck closes the updater once main.exe exits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Live_Update
{
    public partial class frmMaster : Form
    {
        /// <summary>
        /// SendMessage and ReleaseCapture are used only by tsTitle_MouseMove, so the borderless
        /// form can be dragged by its title strip.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();


        /// <summary>
        /// WM_NCLBUTTONDOWN with HT_CAPTION tells Windows the left button went down on a title bar,
        /// which makes it start an ordinary window move.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        /// <summary>
        /// The main program started at the end of frmMaster_Load; tmrCheck polls it and exits this
        /// updater when it ends.
        /// </summary>
        private Process newProc;
        /// <summary>
        /// Set on the first activation so that only that activation hides the form; later
        /// activations, such as after a tray click, leave it visible.
        /// </summary>
        private bool bHiddenAtStart = false;

        public frmMaster()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closing only hides the form; the process stays in the tray and ends only through
        /// tmrCheck.
        /// </summary>
        private void tsbClose_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        /// <summary>
        /// Applies any pending update or restore before main.exe is launched, so files are replaced
        /// while that program is not running.
        /// </summary>
        private void frmMaster_Load(object sender, EventArgs e)
        {
            #region Integrity Check
            
            DataSet dsStartup;

            // Startup.xml is the flag written by BackUpDownload, tsbUpdate_Click or
            // tsbRestore_Click. Only the first row's Operation is read; an empty table or any
            // other value does nothing. UpdateAtLoad and Restore delete the file when they
            // succeed, so a failed integrity check leaves it in place and the same operation is
            // tried again on the next start.
            if (File.Exists(Application.StartupPath + "\\Startup.xml"))
            {
                dsStartup = new DataSet();
                dsStartup.ReadXml(Application.StartupPath + "\\Startup.xml");
 
                if (dsStartup.Tables[0].Rows.Count > 0)
                {
                    #region Update
                    // An update is applied only when every staged file it needs is present under
                    // Update; otherwise nothing is moved.
                    if (dsStartup.Tables[0].Rows[0]["Operation"].ToString() == "Update")
                    {
                        //check the integrity
                        if (UpdateIntegrityCheck())
                        {
                            //Update
                            UpdateAtLoad();
                        }
                    }
                    #endregion

                    #region Restore
                    else if (dsStartup.Tables[0].Rows[0]["Operation"].ToString() == "Restore")
                    {
                        //check the integrity
                        if (BackupIntegrityCheck())
                        {
                            //Restore
                            Restore();
                        }
                    }
                    #endregion
                }
            }
            #endregion

            // main.exe is launched whether the pending operation succeeded, failed or was absent.
            newProc = Process.Start("main.exe");
            this.Visible = false;
        }

        /// <summary>
        /// Finds the files that need updating, backs up the installed copies, downloads the new
        /// ones into Update and sets the Update flag. It returns true only when all of that
        /// succeeds. It returns false when there is nothing to update or when any step fails, and
        /// the reason is shown in lblStatus.
        /// </summary>
        private bool BackUpDownload()
        {
            try
            {
                #region Download

                AppSettingsReader appread = new AppSettingsReader();
                string ftpadress = appread.GetValue("ftp", typeof(string)).ToString();

                // The server list is saved in the program folder, not the temp folder, because
                // UpdateAtLoad reads it from there on the next start and then makes it the new
                // FileList.xml.
                GetFileFromFTP("autoupdate.xml", Application.StartupPath, "", ftpadress);

                DataSet dsMaster = new DataSet();
                DataSet dsLocal = new DataSet();
                DataSet dsUpdate = new DataSet();

                // Without a readable local list there are no installed versions to compare
                // against, so the whole operation stops here.
                try
                {
                    dsLocal.ReadXml(Application.StartupPath + "\\FileList.xml");
                }
                catch (Exception ex)
                {
                    lblStatus.Text = ex.Message + ". Updation Failed...";
                    return false;
                }
                dsMaster.ReadXml(Application.StartupPath + "\\autoupdate.xml");
                // Clone copies only the schema, so dsUpdate has the server list's columns and no
                // rows.
                dsUpdate = dsMaster.Clone();

                bool bMatchFound = false;

                lblStatus.Text = "Calculating Updation File List...";

                // A server row is kept when no local row has the same Name (column 0), or when its
                // Version (column 1) is greater. Example: server a.dll version 5 and local a.dll
                // version 3 gives a row; local version 5 gives none; a server b.dll with no local
                // row gives a row.
                for (int i = 0; i <= dsMaster.Tables[0].Rows.Count - 1; i++)
                {
                    // Rows whose InstallPath and Name would resolve outside the program folder are
                    // never compared, listed, backed up or downloaded.
                    if (!IsInsideStartupPath(dsMaster.Tables[0].Rows[i][2], dsMaster.Tables[0].Rows[i][0]))
                        continue;
                    for (int j = 0; j <= dsLocal.Tables[0].Rows.Count - 1; j++)
                    {
                        if (dsMaster.Tables[0].Rows[i][0].ToString() == dsLocal.Tables[0].Rows[j][0].ToString())
                        {
                            // Versions are compared as integers, so "10" is newer than "9". A
                            // value that is not a number throws and ends in the outer catch.
                            if (Convert.ToInt32(dsMaster.Tables[0].Rows[i][1]) > Convert.ToInt32(dsLocal.Tables[0].Rows[j][1]))
                            {
                                // The seven columns are copied by position, so the server list
                                // must have at least seven columns in this order.
                                dsUpdate.Tables[0].Rows.Add(dsMaster.Tables[0].Rows[i][0], dsMaster.Tables[0].Rows[i][1], dsMaster.Tables[0].Rows[i][2],
                                    dsMaster.Tables[0].Rows[i][3], dsMaster.Tables[0].Rows[i][4], dsMaster.Tables[0].Rows[i][5], dsMaster.Tables[0].Rows[i][6]);
                            }

                            bMatchFound = true;
                            break;
                        }
                    }

                    if (!bMatchFound)
                    {
                        dsUpdate.Tables[0].Rows.Add(dsMaster.Tables[0].Rows[i][0], dsMaster.Tables[0].Rows[i][1], dsMaster.Tables[0].Rows[i][2],
                            dsMaster.Tables[0].Rows[i][3], dsMaster.Tables[0].Rows[i][4], dsMaster.Tables[0].Rows[i][5], dsMaster.Tables[0].Rows[i][6]);
                    }
                    else
                    {
                        // The flag carries over from one server row to the next, so it is cleared
                        // after each match; otherwise every later unmatched row would be skipped.
                        bMatchFound = false;
                    }

                }

                if (dsUpdate.Tables[0].Rows.Count > 0 )
                    lblStatus.Text = "Updates Available...";
                else
                    lblStatus.Text = "No Updates Available...";

                // The grid shows the pending rows, with the file name, version and install path
                // columns hidden.
                ugMaster.DataSource = dsUpdate.Tables[0];
                ugMaster.DisplayLayout.Bands[0].Columns["Name"].Hidden = true;
                ugMaster.DisplayLayout.Bands[0].Columns["Version"].Hidden = true;
                ugMaster.DisplayLayout.Bands[0].Columns["InstallPath"].Hidden = true;
                ugMaster.DisplayLayout.Bands[0].Columns["Module"].Width = 135;
                ugMaster.DisplayLayout.Bands[0].Columns["FileType"].Width = 75;
                ugMaster.DisplayLayout.Bands[0].Columns["Note"].Width = 150;
                ugMaster.DisplayLayout.Bands[0].Columns["ReleaseDate"].Width = 100;

                string strAppPath = Application.StartupPath;

                // When nothing is newer, the downloaded list is removed so UpdateAtLoad never
                // reads an old one, and false stops the caller from setting the flag.
                if (dsUpdate.Tables[0].Rows.Count <= 0)
                {
                    File.Delete(Application.StartupPath + "\\autoupdate.xml");
                    return false;
                }


                #endregion

                if (dsUpdate.Tables[0].Rows.Count > 0)
                {
                    #region Backup
                    if (!Directory.Exists(strAppPath + "\\Backup\\"))
                    {
                        Directory.CreateDirectory(strAppPath + "\\Backup\\");
                    }

                    lblStatus.Text = "Backup files...";
                    // With Maximum set to count minus one and Value set to i, the last row fills
                    // the bar. For four rows, Maximum is 3 and Value runs 0, 1, 2, 3.
                    upbStatus.Maximum = dsUpdate.Tables[0].Rows.Count - 1;
                    DataSet dsBackup = dsUpdate.Clone();

                    for (int i = 0; i <= dsUpdate.Tables[0].Rows.Count - 1; i++)
                    {
                        try
                        {
                            // Only files that are installed now are copied and recorded in
                            // dsBackup. Files the update adds for the first time get no backup
                            // row, so rollback and Restore leave them alone.
                            if (File.Exists(strAppPath + "\\" + dsUpdate.Tables[0].Rows[i][2].ToString() + "\\" + dsUpdate.Tables[0].Rows[i][0].ToString()))
                            {
                                dsBackup.Tables[0].ImportRow(dsUpdate.Tables[0].Rows[i]);
                                if (!Directory.Exists(strAppPath + "\\Backup\\" + dsUpdate.Tables[0].Rows[i][2].ToString() + "\\"))
                                {
                                    Directory.CreateDirectory(strAppPath + "\\Backup\\" + dsUpdate.Tables[0].Rows[i][2].ToString() + "\\");
                                }

                                // An older backup copy is deleted first because File.Copy without
                                // the overwrite flag throws when the target exists.
                                if (!File.Exists(strAppPath + "\\Backup\\" + dsUpdate.Tables[0].Rows[i][2].ToString() + "\\" + dsUpdate.Tables[0].Rows[i][0].ToString()))
                                    File.Copy(strAppPath + "\\" +
                                        dsUpdate.Tables[0].Rows[i][2].ToString() + "\\" + dsUpdate.Tables[0].Rows[i][0].ToString(), strAppPath + "\\Backup\\" +
                                        dsUpdate.Tables[0].Rows[i][2].ToString() + "\\" + dsUpdate.Tables[0].Rows[i][0].ToString());
                                else
                                {
                                    File.Delete(strAppPath + "\\Backup\\" + dsUpdate.Tables[0].Rows[i][2].ToString() + "\\" + dsUpdate.Tables[0].Rows[i][0].ToString());
                                    File.Copy(strAppPath + "\\" +
                                        dsUpdate.Tables[0].Rows[i][2].ToString() + "\\" + dsUpdate.Tables[0].Rows[i][0].ToString(), strAppPath + "\\Backup\\" +
                                        dsUpdate.Tables[0].Rows[i][2].ToString() + "\\" + dsUpdate.Tables[0].Rows[i][0].ToString());
                                }
                            }

                            upbStatus.Value = i;
                        }
                        catch (Exception ex)
                        {
                            lblStatus.Text = "Unable to perform Backup. " + ex.Message;
                            // A backup failure returns before any file is downloaded, and no new
                            // UpdateList.xml has been written.
                            return false;
                        }
                    }

                    // UpdateList.xml records which files the Backup folder holds. It is written
                    // with its schema so BackupIntegrityCheck and Restore can read the same
                    // columns back. tsbRestore_Click offers a restore only when this file exists.
                    if (File.Exists(Application.StartupPath + "\\Backup\\UpdateList.xml"))
                    {
                        File.Delete(Application.StartupPath + "\\Backup\\UpdateList.xml");
                    }

                    dsBackup.WriteXml(Application.StartupPath + "\\Backup\\UpdateList.xml", XmlWriteMode.WriteSchema);
                    // The old FileList.xml is kept with the backups so Restore can put back
                    // version numbers that match the restored files.
                    File.Copy(Application.StartupPath + "\\FileList.xml", Application.StartupPath + "\\Backup\\FileList.xml", true);
                    #endregion

                    #region Download
                    lblStatus.Text = "Downloading Updates...";
                    upbStatus.Maximum = dsUpdate.Tables[0].Rows.Count - 1;

                    for (int i = 0; i <= dsUpdate.Tables[0].Rows.Count - 1; i++)
                    {
                        try
                        {
                            // Files are staged under Update\<InstallPath>, the same layout
                            // UpdateIntegrityCheck and UpdateAtLoad expect. Any older staged copy
                            // is deleted first.
                            if (!Directory.Exists(strAppPath + "\\Update\\" + dsUpdate.Tables[0].Rows[i][2].ToString()))
                            {
                                Directory.CreateDirectory(strAppPath + "\\Update\\" + dsUpdate.Tables[0].Rows[i][2].ToString());
                            }

                            if (File.Exists(strAppPath + "\\Update\\" + dsUpdate.Tables[0].Rows[i][2].ToString() + "\\" + dsUpdate.Tables[0].Rows[i][0].ToString()))
                                File.Delete(strAppPath + "\\Update\\" + dsUpdate.Tables[0].Rows[i][2].ToString() + "\\" + dsUpdate.Tables[0].Rows[i][0].ToString());

                            // On the server the file is read from the folder named by InstallPath,
                            // below the fixed root that GetFileFromFTP adds.
                            GetFileFromFTP(dsUpdate.Tables[0].Rows[i][0].ToString(), strAppPath + "\\Update\\" + dsUpdate.Tables[0].Rows[i][2].ToString(), dsUpdate.Tables[0].Rows[i][2].ToString(), ftpadress);

                        }

                        catch (Exception ex)
                        {
                            // A download failure cancels the update. Deleting autoupdate.xml and
                            // UpdateList.xml means neither an update nor a restore is left
                            // pending. Each recorded backup is then copied back over the installed
                            // file with overwrite on. A failed copy only changes the status text,
                            // and the loop moves on to the next file.
                            lblStatus.Text = "Unable to Update... " + ex.Message;

                            File.Delete(Application.StartupPath + "\\autoupdate.xml");

                            File.Delete(Application.StartupPath + "\\Backup\\UpdateList.xml");

                            lblStatus.Text = "Rollbacking Old Files...";

                            for (int i1 = 0; i1 <= dsBackup.Tables[0].Rows.Count - 1; i1++)
                            {
                                try
                                {
                                    File.Copy(strAppPath + "\\Backup\\" + dsBackup.Tables[0].Rows[i1][2].ToString() + "\\" + dsBackup.Tables[0].Rows[i1][0].ToString(), strAppPath + "\\" +
                                        dsBackup.Tables[0].Rows[i1][2].ToString() + "\\" + dsBackup.Tables[0].Rows[i1][0].ToString(), true);
                                    lblStatus.Text = "Rollback Completed...";
                                }
                                catch (Exception ex1)
                                {
                                    lblStatus.Text = "Unable to Rollback..." + ex1.Message;
                                }
                            }
                            return false;
                        }

                        upbStatus.Value = i;
                    }

                    lblStatus.Text = "Downloading Updates Completed...";

                    #endregion
                }

                // The flag is written only after every file is staged, so the next start finds a
                // complete set in Update.
                DataSet ds = new DataSet();
                ds.Tables.Add("Startup");
                ds.Tables[0].Columns.Add("Operation");
                ds.Tables[0].Rows.Add("Update");
                ds.WriteXml(Application.StartupPath + "\\Startup.xml");
                ds.Dispose();

                lblStatus.Text = "Update will done next time you start the Albatross 2008...";

                return true;
            }
            catch (Exception ex)
            {
                lblStatus.Text = ex.Message;
                return false ;
            }
        }

        /// <summary>
        /// Downloads one file from the server into path\fileName. Any error is shown in lblStatus
        /// and then rethrown, so the caller's catch decides what to roll back.
        /// </summary>
        private void GetFileFromFTP(string fileName, string path, string ftppath, string ftpadress)
        {
            FileStream fsLocalFile = null;
            FtpWebResponse response = null;
            try
            {
                FtpWebRequest objFTP;
                // The local file is created, or emptied, before the connection opens, so a failed
                // download would leave an empty or partial file; the catch deletes it.
                fsLocalFile = new FileStream(path + "\\" + fileName, FileMode.Create);

                objFTP = (FtpWebRequest)FtpWebRequest.Create(new Uri(@"ftp://" + ftpadress + "/Albatross2008/" + ftppath + "/" + fileName));
                objFTP.Method = WebRequestMethods.Ftp.DownloadFile;
                // Binary transfer keeps the bytes exactly as stored on the server, with no
                // line-ending conversion.
                objFTP.UseBinary = true;
                objFTP.Credentials = new NetworkCredential("FTP_USER", "FTP_PASSWORD");
                response = (FtpWebResponse)objFTP.GetResponse();

                Stream ftpStream = response.GetResponseStream();
                int bufferSize = 2048;

                int readCount;
                byte[] buffer = new byte[bufferSize];

                // The file is copied in 2048-byte chunks until Read returns 0, which marks the end
                // of the response stream.
                readCount = ftpStream.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    fsLocalFile.Write(buffer, 0, readCount);
                    readCount = ftpStream.Read(buffer, 0, bufferSize);
                }

                ftpStream.Close();
                fsLocalFile.Close();
                response.Close();
            }
            catch (Exception e)
            {
                // The partial file is closed before it is deleted, because Windows will not delete
                // a file that is still open.
                lblStatus.Text = e.Message + " Download Error...";
                if (fsLocalFile != null)
                {
                    fsLocalFile.Close();
                    File.Delete(fsLocalFile.Name);
                }
                throw;
            }
            finally
            {
                // Closing a stream or response a second time has no effect, so this cleanup is
                // harmless after the normal path or the catch has already closed them.
                if (fsLocalFile != null)
                    fsLocalFile.Close();
                if (response != null)
                    response.Close();
            }
        }

        /// <summary>
        /// Reports whether StartupPath\installPath\name resolves inside the program folder. Any
        /// path error counts as outside.
        /// </summary>
        private static bool IsInsideStartupPath(object installPath, object name)
        {
            try
            {
                // The trailing separator makes the prefix test match whole folder names. Without
                // it, "C:\App" would also match "C:\AppOld\x.dll".
                string basePath = Path.GetFullPath(Application.StartupPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string target = Path.GetFullPath(Application.StartupPath + "\\" + installPath + "\\" + name);
                // Example: with the program in C:\App, installPath "bin" resolves to
                // C:\App\bin\a.dll and passes; installPath "..\Other" resolves to C:\Other\a.dll
                // and fails. The comparison ignores case, as Windows paths do.
                return target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Paths that GetFullPath rejects, such as those with invalid characters, make the
                // row be skipped.
                return false;
            }
        }

        /// <summary>
        /// Runs on load after UpdateIntegrityCheck succeeds. It moves the staged files from Update
        /// into the program folder, then makes the server list the new FileList.xml and clears the
        /// Update flag.
        /// </summary>
        private bool UpdateAtLoad()
        {
            try
            {
                #region Download
                DataSet dsMaster = new DataSet();
                DataSet dsLocal = new DataSet();
                DataSet dsUpdate = new DataSet();

                try
                {
                    dsLocal.ReadXml(Application.StartupPath + "\\FileList.xml");
                }
                catch (Exception ex)
                {
                    lblStatus.Text = ex + " Updation Failed...";
                    return false;
                }

                // If autoupdate.xml is missing, dsMaster has no table, so Tables[0] below throws.
                // The outer catch then reports it and returns false, and Startup.xml is left in
                // place.
                if (File.Exists(Application.StartupPath + "\\autoupdate.xml"))
                {
                    dsMaster.ReadXml(Application.StartupPath + "\\autoupdate.xml");
                }
                
                dsUpdate = dsMaster.Clone();

                lblStatus.Text = "Initializing Updation...";

                bool bMatchFound = false;

                // The same comparison as BackUpDownload, run again against the current
                // FileList.xml, so only files that are still out of date are moved.
                for (int i = 0; i <= dsMaster.Tables[0].Rows.Count - 1; i++)
                {
                    if (!IsInsideStartupPath(dsMaster.Tables[0].Rows[i][2], dsMaster.Tables[0].Rows[i][0]))
                        continue;
                    for (int j = 0; j <= dsLocal.Tables[0].Rows.Count - 1; j++)
                    {
                        if (dsMaster.Tables[0].Rows[i][0].ToString() == dsLocal.Tables[0].Rows[j][0].ToString())
                        {
                            if (Convert.ToInt32(dsMaster.Tables[0].Rows[i][1]) > Convert.ToInt32(dsLocal.Tables[0].Rows[j][1]))
                            {
                               dsUpdate.Tables[0].Rows.Add(dsMaster.Tables[0].Rows[i][0], dsMaster.Tables[0].Rows[i][1], dsMaster.Tables[0].Rows[i][2],
                                    dsMaster.Tables[0].Rows[i][3], dsMaster.Tables[0].Rows[i][4], dsMaster.Tables[0].Rows[i][5], dsMaster.Tables[0].Rows[i][6]);
                            }

                            bMatchFound = true;
                            break;
                        }
                    }

                    if (!bMatchFound)
                    {
                        dsUpdate.Tables[0].Rows.Add(dsMaster.Tables[0].Rows[i][0], dsMaster.Tables[0].Rows[i][1], dsMaster.Tables[0].Rows[i][2],
                            dsMaster.Tables[0].Rows[i][3], dsMaster.Tables[0].Rows[i][4], dsMaster.Tables[0].Rows[i][5], dsMaster.Tables[0].Rows[i][6]);
                    }
                    else
                    {
                        bMatchFound = false;
                    }
                }

                #endregion

                if (dsUpdate.Tables[0].Rows.Count > 0)
                {
                    lblStatus.Text = "Updation Started...";
                    upbStatus.Maximum = dsUpdate.Tables[0].Rows.Count - 1;

                    for (int i = 0; i <= dsUpdate.Tables[0].Rows.Count - 1; i++)
                    {
                        if (!Directory.Exists(Application.StartupPath + "\\" + dsUpdate.Tables[0].Rows[i][2]))
                        {
                            Directory.CreateDirectory(Application.StartupPath  + "\\" + dsUpdate.Tables[0].Rows[i][2]);
                        }

                        // File.Move throws when the destination exists, so the installed copy is
                        // deleted first.
                        if (File.Exists(Application.StartupPath  + "\\" + dsUpdate.Tables[0].Rows[i][2] + "\\" + dsUpdate.Tables[0].Rows[i][0]))
                            File.Delete(Application.StartupPath  + "\\" + dsUpdate.Tables[0].Rows[i][2] + "\\" + dsUpdate.Tables[0].Rows[i][0]);

                        // If a staged file cannot be moved, the outer catch stops the loop. Files
                        // moved before it stay in place, and Startup.xml is kept.
                        File.Move(Application.StartupPath + "\\Update\\" + dsUpdate.Tables[0].Rows[i][2] + "\\" + dsUpdate.Tables[0].Rows[i][0], Application.StartupPath  + "\\" + dsUpdate.Tables[0].Rows[i][2] + "\\" + dsUpdate.Tables[0].Rows[i][0]);
                        upbStatus.Value = i;
                    }
                    lblStatus.Text = "Updation Completed Successfully...";

                    udaBase.Show("Albatross 2008", "CALDANIX Albatross 2008 is upto date...");
                }
                else
                    lblStatus.Text = "No Updation Found...";

                dsUpdate.Dispose();

                // Removing the flag stops the next start from running the update again.
                if (File.Exists(Application.StartupPath + "\\Startup.xml"))
                    File.Delete(Application.StartupPath + "\\Startup.xml");

                // The server list becomes the local list, so the next comparison sees the versions
                // that were just installed.
                File.Copy(Application.StartupPath + "\\autoupdate.xml", Application.StartupPath + "\\FileList.xml", true);
                File.Delete(Application.StartupPath + "\\autoupdate.xml");
                return true;
            }
            catch (Exception ex)
            {
                lblStatus.Text = "No Updation Available... " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Only checks: the server list is downloaded to the temp folder, compared and shown in the
        /// grid. Nothing in the program folder changes. Returns false if the download, the local
        /// list or the comparison fails.
        /// </summary>
        private bool CheckUpdate()
        {
            try
            {
                #region Download
                lblStatus.Text = "Checking for Update...";

                AppSettingsReader appread = new AppSettingsReader();
                string ftpadress = appread.GetValue("ftp", typeof(string)).ToString();

                GetFileFromFTP("autoupdate.xml", Path.GetTempPath(), "", ftpadress);

                DataSet dsMaster = new DataSet();
                DataSet dsLocal = new DataSet();
                DataSet dsUpdate = new DataSet();

                try
                {
                    dsLocal.ReadXml(Application.StartupPath + "\\FileList.xml");
                }
                catch (Exception ex)
                {
                    // The comparison needs the installed versions, so an unreadable FileList.xml
                    // ends the check here.
                    lblStatus.Text = ex + " Updation Failed...";
                    return false;
                }

                dsMaster.ReadXml(Path.GetTempPath() + "\\autoupdate.xml");
                dsUpdate = dsMaster.Clone();

                bool bMatchFound = false;

                // Same comparison and path filter as BackUpDownload.
                for (int i = 0; i <= dsMaster.Tables[0].Rows.Count - 1; i++)
                {
                    if (!IsInsideStartupPath(dsMaster.Tables[0].Rows[i][2], dsMaster.Tables[0].Rows[i][0]))
                        continue;
                    for (int j = 0; j <= dsLocal.Tables[0].Rows.Count - 1; j++)
                    {
                        if (dsMaster.Tables[0].Rows[i][0].ToString() == dsLocal.Tables[0].Rows[j][0].ToString())
                        {
                            if (Convert.ToInt32(dsMaster.Tables[0].Rows[i][1]) > Convert.ToInt32(dsLocal.Tables[0].Rows[j][1]))
                            {
                                dsUpdate.Tables[0].Rows.Add(dsMaster.Tables[0].Rows[i][0], dsMaster.Tables[0].Rows[i][1], dsMaster.Tables[0].Rows[i][2],
                                    dsMaster.Tables[0].Rows[i][3], dsMaster.Tables[0].Rows[i][4], dsMaster.Tables[0].Rows[i][5], dsMaster.Tables[0].Rows[i][6]);
                            }

                            bMatchFound = true;
                            break;
                        }
                    }

                    if (!bMatchFound)
                    {
                        dsUpdate.Tables[0].Rows.Add(dsMaster.Tables[0].Rows[i][0], dsMaster.Tables[0].Rows[i][1], dsMaster.Tables[0].Rows[i][2],
                            dsMaster.Tables[0].Rows[i][3], dsMaster.Tables[0].Rows[i][4], dsMaster.Tables[0].Rows[i][5], dsMaster.Tables[0].Rows[i][6]);
                    }
                    else
                    {
                        bMatchFound = false;
                    }

                }

                #endregion

                #region listview
                ugMaster.DataSource = dsUpdate.Tables[0];
                ugMaster.DisplayLayout.Bands[0].Columns["Name"].Hidden = true;
                ugMaster.DisplayLayout.Bands[0].Columns["Version"].Hidden = true;
                ugMaster.DisplayLayout.Bands[0].Columns["InstallPath"].Hidden = true;
                ugMaster.DisplayLayout.Bands[0].Columns["Module"].Width = 135;
                ugMaster.DisplayLayout.Bands[0].Columns["FileType"].Width = 75;
                ugMaster.DisplayLayout.Bands[0].Columns["Note"].Width = 150;
                ugMaster.DisplayLayout.Bands[0].Columns["ReleaseDate"].Width = 100;
                #endregion

                // A desktop alert is shown in both cases, so the automatic check tells the user
                // its result even while the form is hidden.
                if (dsUpdate.Tables[0].Rows.Count > 0)
                {
                    udaBase.Show("Albatross 2008", "Updates Available for Albatross 2008...");
                    lblStatus.Text = "Updates Available...";
                }
                else
                {
                    lblStatus.Text = "No Updates Available...";
                    udaBase.Show("Albatross 2008", "CALDANIX Albatross 2008 is upto date...");
                }
                // The temp copy is removed on success and on failure. File.Delete does not throw
                // when the file was never downloaded.
                File.Delete(Path.GetTempPath() + "\\autoupdate.xml");
                return true;
            }
            catch (Exception ex )
            {
                lblStatus.Text = ex.Message;
                File.Delete(Path.GetTempPath() + "\\autoupdate.xml");
                return false;
            }
        }

        /// <summary>
        /// Confirms that every file listed in Backup\UpdateList.xml still exists under Backup
        /// before Restore moves anything.
        /// </summary>
        private bool BackupIntegrityCheck()
        {
            try
            {
                DataSet dsIntegrity = new DataSet();

                dsIntegrity.ReadXml(Application.StartupPath + "\\Backup\\UpdateList.xml");

                for (int i = 0; i <= dsIntegrity.Tables[0].Rows.Count - 1; i++)
                {
                    if (!File.Exists(Application.StartupPath + "\\Backup\\" + dsIntegrity.Tables[0].Rows[i]["InstallPath"] + "\\" + dsIntegrity.Tables[0].Rows[i]["Name"]))
                    {
                        // Deleting the list on an incomplete backup makes tsbRestore_Click report
                        // that no backup exists from now on.
                        File.Delete(Application.StartupPath + "\\Backup\\UpdateList.xml");
                        lblStatus.Text = "Integrity Check fails... Incocomplete Backup Files Found...";
                        dsIntegrity.Dispose();
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // A missing or unreadable list also fails the check, but the list file itself is
                // kept.
                lblStatus.Text = ex.Message + "Integrity Check Fails...";
                return false;
            }
        }

        /// <summary>
        /// Returns true when every file the comparison says needs updating has a staged copy under
        /// Update\&lt;InstallPath&gt;\&lt;Name&gt;. It returns false if either list cannot be read
        /// or any staged copy is missing.
        /// </summary>
        private bool UpdateIntegrityCheck()
        {
            DataSet dsMaster = new DataSet();
            DataSet dsLocal = new DataSet();
            DataSet dsUpdate = new DataSet();


            try
            {
                dsLocal.ReadXml(Application.StartupPath + "\\FileList.xml");
            }
            catch (Exception ex)
            {
                lblStatus.Text = ex + " Updation Failed...";
                return false;
            }

            try
            {
                // autoupdate.xml in the program folder exists only after a successful
                // BackUpDownload; without it there is nothing to apply.
                dsMaster.ReadXml(Application.StartupPath + "\\autoupdate.xml");
            }
            catch (Exception ex)
            {
                lblStatus.Text = ex.Message;
                return false;
            }
            dsUpdate = dsMaster.Clone();

            lblStatus.Text = "Integrity Check Started...";

            bool bMatchFound = false;

            // The same comparison as UpdateAtLoad, so this check covers exactly the files
            // UpdateAtLoad will move.
            for (int i = 0; i <= dsMaster.Tables[0].Rows.Count - 1; i++)
            {
                if (!IsInsideStartupPath(dsMaster.Tables[0].Rows[i][2], dsMaster.Tables[0].Rows[i][0]))
                    continue;
                for (int j = 0; j <= dsLocal.Tables[0].Rows.Count - 1; j++)
                {
                    if (dsMaster.Tables[0].Rows[i][0].ToString() == dsLocal.Tables[0].Rows[j][0].ToString())
                    {
                        if (Convert.ToInt32(dsMaster.Tables[0].Rows[i][1]) > Convert.ToInt32(dsLocal.Tables[0].Rows[j][1]))
                        {
                            dsUpdate.Tables[0].Rows.Add(dsMaster.Tables[0].Rows[i][0], dsMaster.Tables[0].Rows[i][1], dsMaster.Tables[0].Rows[i][2],
                                dsMaster.Tables[0].Rows[i][3], dsMaster.Tables[0].Rows[i][4], dsMaster.Tables[0].Rows[i][5], dsMaster.Tables[0].Rows[i][6]);
                        }

                        bMatchFound = true;
                        break;
                    }
                }

                if (!bMatchFound)
                {
                    dsUpdate.Tables[0].Rows.Add(dsMaster.Tables[0].Rows[i][0], dsMaster.Tables[0].Rows[i][1], dsMaster.Tables[0].Rows[i][2],
                        dsMaster.Tables[0].Rows[i][3], dsMaster.Tables[0].Rows[i][4], dsMaster.Tables[0].Rows[i][5], dsMaster.Tables[0].Rows[i][6]);
                }
                else
                {
                    bMatchFound = false;
                }

            }

            #region Check File in Update

            // Example: a pending row with Name a.dll and InstallPath bin needs Update\bin\a.dll to
            // exist.
            for (int i = 0; i <= dsUpdate.Tables[0].Rows.Count - 1; i++)
            {
                if (!File.Exists(Application.StartupPath + "\\Update\\" + dsUpdate.Tables[0].Rows[i]["InstallPath"] + "\\" + dsUpdate.Tables[0].Rows[i]["Name"]))
                {
                    lblStatus.Text = "Integrity Check Failed...";
                    // A missing staged file stops the update before any installed file is touched.
                    return false;
                }
            }

            #endregion

            return true;
        }

        /// <summary>
        /// Puts the backed-up files back in place, then restores the saved FileList.xml and clears
        /// the Restore flag. It returns false, with the reason in lblStatus, if a file cannot be
        /// restored.
        /// </summary>
        private bool Restore()
        {
            DataSet dsRestore = new DataSet();

            dsRestore.ReadXml(Application.StartupPath + "\\Backup\\UpdateList.xml");

            upbStatus.Maximum = dsRestore.Tables[0].Rows.Count ;

            for (int i = 0; i <= dsRestore.Tables[0].Rows.Count - 1; i++)
            {
                try
                {
                    if (File.Exists(Application.StartupPath + "\\" +
                        dsRestore.Tables[0].Rows[i][2].ToString() + "\\" + dsRestore.Tables[0].Rows[i][0].ToString()))
                    {
                        // The current file is deleted first because File.Move throws when the
                        // destination exists. Because the backup is moved rather than copied, the
                        // Backup folder no longer holds that file afterwards.
                        File.Delete(Application.StartupPath + "\\" + dsRestore.Tables[0].Rows[i][2].ToString() + "\\" + dsRestore.Tables[0].Rows[i][0].ToString());
                    }
                    File.Move(Application.StartupPath + "\\Backup\\" +
                        dsRestore.Tables[0].Rows[i][2].ToString() + "\\" + dsRestore.Tables[0].Rows[i][0].ToString(), Application.StartupPath + "\\" +
                        dsRestore.Tables[0].Rows[i][2].ToString() + "\\" + dsRestore.Tables[0].Rows[i][0].ToString());
                }
                catch (Exception ex)
                {
                    lblStatus.Text = "Unable to Restore..." + ex.Message;
                    // A failure stops the loop. Files already restored stay restored, and
                    // Startup.xml keeps the Restore flag.
                    return false;
                }

                upbStatus.Value = i;
            }

            // Restoring the saved list makes the recorded versions match the older files, so the
            // next check offers the newer ones again.
            if (File.Exists(Application.StartupPath + "\\Backup\\FileList.xml"))
                File.Copy(Application.StartupPath + "\\Backup\\FileList.xml", Application.StartupPath + "\\FileList.xml", true);

            // Removing the flag stops the next start from restoring again.
            if (File.Exists(Application.StartupPath + "\\Startup.xml"))
                File.Delete(Application.StartupPath + "\\Startup.xml");

            lblStatus.Text = "Restoring Completed...";
            udaBase.Show("Albatross 2008", "Restoring Completed...");

            return true;
        }

        private void tsbCheckUpdate_Click(object sender, EventArgs e)
        {
            CheckUpdate();
        }

        /// <summary>
        /// After the user confirms, BackUpDownload does the backup, download and flag; the flag is
        /// then written again here with the same content. Any exception is reported as a failure to
        /// set the update flag.
        /// </summary>
        private void tsbUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if ( CaldanixMessageBox.CaldanixMsgBox.Show("Are you sure to Update the Albatross 2008...", "Albatross 2008 Live Update", CaldanixMessageBox.CaldanixMsgBox.CYButtons.YesNo, CaldanixMessageBox.CaldanixMsgBox.CYIcon.Question) == DialogResult.Yes )
                {
                    //Set Backup
                    //Download
                    //Set Update
                    if (BackUpDownload())
                    {
                        DataSet ds = new DataSet();
                        ds.Tables.Add("Startup");
                        ds.Tables[0].Columns.Add("Operation");
                        ds.Tables[0].Rows.Add("Update");
                        ds.WriteXml(Application.StartupPath + "\\Startup.xml");
                        ds.Dispose();

                        lblStatus.Text = "Update will done next time you start the Albatross 2008...";
                    }
                }
            }
            catch (Exception ex)
            {
                lblStatus.Text = "Unable to set the Update flag... " + ex.Message;
            }
        }

        /// <summary>
        /// A restore can be requested only when Backup\UpdateList.xml exists. This only writes the
        /// Restore flag; the files are put back on the next start, after BackupIntegrityCheck
        /// passes.
        /// </summary>
        private void tsbRestore_Click(object sender, EventArgs e)
        {   
            try
            {
                if (File.Exists(Application.StartupPath + "\\Backup\\UpdateList.xml"))
                {
                    if (CaldanixMessageBox.CaldanixMsgBox.Show("Are you sure to restore the Albatross 2008 to the previous state...", "Albatross 2008 Live Update", CaldanixMessageBox.CaldanixMsgBox.CYButtons.YesNo, CaldanixMessageBox.CaldanixMsgBox.CYIcon.Question) == DialogResult.Yes)
                    {
                        DataSet ds = new DataSet();
                        ds.Tables.Add("Startup");
                        ds.Tables[0].Columns.Add("Operation");
                        ds.Tables[0].Rows.Add("Restore");
                        ds.WriteXml(Application.StartupPath + "\\Startup.xml");
                        ds.Dispose();

                        lblStatus.Text = "Restore will done next time you start the Albatross 2008...";
                    }
                }
                else
                    lblStatus.Text = "No Previous Backup found...";
            }
            catch (Exception ex)
            {
                lblStatus.Text = "Unable to set the restore flag... " + ex.Message;
            }
        }

        /// <summary>
        /// Exit also only hides the form, the same as the close button.
        /// </summary>
        private void tsbExit_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        /// <summary>
        /// Polls every second and closes the updater once the program started in frmMaster_Load has
        /// exited.
        /// </summary>
        private void tmrCheck_Tick(object sender, EventArgs e)
        {
            try
            {
                // Any exception while reading the process state, including newProc still being
                // null, is ignored, and the check runs again on the next tick.
                if (newProc.HasExited)
                    Application.Exit();
            }
            catch (Exception)
            {
            
            }
        }

        private void niTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// A single click on the tray icon toggles whether the form is shown.
        /// </summary>
        private void niTray_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.Visible)
            {
                this.Visible = false;
            }
            else
            {
                this.Visible = true;
            }
        }

        /// <summary>
        /// The automatic check runs once, about 90 seconds after start, and then turns its own
        /// timer off.
        /// </summary>
        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            CheckUpdate();
            tmrUpdate.Enabled = false;
        }

        /// <summary>
        /// Clicking a link in a desktop alert brings the hidden form into view.
        /// </summary>
        private void udaBase_DesktopAlertLinkClicked(object sender, Infragistics.Win.Misc.DesktopAlertLinkClickedEventArgs e)
        {
            this.Visible = true;
        }

        /// <summary>
        /// While the left button is held, the mouse capture is released and the press is resent as
        /// a title-bar press, so Windows drags the borderless form.
        /// </summary>
        private void tsTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Only the first activation hides the form, so at startup it goes straight to the tray;
        /// bHiddenAtStart keeps later activations from hiding it again.
        /// </summary>
        private void frmMaster_Activated(object sender, EventArgs e)
        {
            try
            {
                if (bHiddenAtStart == false)
                {
                    this.Visible = false;
                    bHiddenAtStart = true;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
