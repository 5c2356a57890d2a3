/*
 * Drives frmMaster in-process against a local FTP server that one shared FtpServer fixture starts
 * for the whole run. Each test first seeds installed files and FileList.xml under the startup
 * folder, and seeds the served autoupdate.xml and files under the FTP root. It then opens the form
 * through LiveUpdateStart and clicks toolbar buttons reached by reflection on private fields. A
 * timer answers the Yes/No box. Results are read from the status label, the grid rows, the Backup
 * and Update folders and the Operation in Startup.xml. Tests run one at a time because they share
 * the current directory, these files and the served folder.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Live_Update;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: AssemblyFixture(typeof(LiveUpdate.Tests.FtpServer))]

namespace LiveUpdate.Tests
{
    /// <summary>Each test is one or more starts of Live Update in its own folder, against the FTP server that the tests start.</summary>
    public class LiveUpdateTests : IDisposable
    {
        /// <summary>
        /// Every test path is combined with this folder; the constructor also makes it the current
        /// directory, so any relative path resolves to the same files.
        /// </summary>
        static readonly string Dir = Application.StartupPath;
        /// <summary>
        /// Served is an absolute path, so Path.Combine(Dir, Served) in Dispose gives Served itself
        /// and that folder is deleted with the rest.
        /// </summary>
        static readonly string Served = Path.Combine(FtpServer.Root, "Albatross2008");

        public LiveUpdateTests()
        {
            Environment.CurrentDirectory = Dir;
            // installed: a.txt and b.txt at version 1; d.txt lies there but is not in FileList.xml
            WriteFile("Lib/a.txt", "a1");
            WriteFile("Lib/b.txt", "b1");
            WriteFile("Lib/d.txt", "d0");
            WriteList("FileList.xml", "Lib", "a.txt", 1, "b.txt", 1);
            // served: a.txt is newer, b.txt the same, d.txt missing from FileList.xml
            WriteList(Path.Combine(Served, "autoupdate.xml"), "Lib", "a.txt", 2, "b.txt", 1, "d.txt", 1);
            // The contents differ by version, "a1" installed against "a2" served, so a later read
            // shows which copy ended up where.
            WriteFile(Path.Combine(Served, "Lib/a.txt"), "a2");
            WriteFile(Path.Combine(Served, "Lib/b.txt"), "b1");
            WriteFile(Path.Combine(Served, "Lib/d.txt"), "d1");
        }

        public void Dispose()
        {
            foreach (string dir in new[] { "Lib", "Backup", "Update", Served })
                if (Directory.Exists(Path.Combine(Dir, dir)))
                    Directory.Delete(Path.Combine(Dir, dir), true);
            // File.Delete does not throw for a file that is absent, so these need no Exists check.
            foreach (string file in new[] { "FileList.xml", "autoupdate.xml", "Startup.xml" })
                File.Delete(Path.Combine(Dir, file));
        }

        /// <summary>
        /// Runs the real entry point, which blocks in Application.Run. This timer ticks on that
        /// same message loop every 200 ms. As soon as frmMaster is open, it takes the started
        /// process from newProc and kills it. Invoke returns only when the loop ends.
        /// </summary>
        [Fact]
        public void Start_StartsMainAndEndsOnceMainHasExited()
        {
            Process main = null;
            Timer closeMain = new Timer { Interval = 200 };
            closeMain.Tick += delegate
            {
                Form form = Application.OpenForms.OfType<frmMaster>().FirstOrDefault();
                // Once main is set, later ticks do nothing, so main.exe is taken and killed only
                // once.
                if (form == null || main != null)
                    return;
                main = Field<Process>(form, "newProc");
                Assert.False(main.HasExited);
                main.Kill();
            };
            closeMain.Start();

            // The entry point is Main, which takes no parameters, so both arguments are null.
            typeof(frmMaster).Assembly.EntryPoint.Invoke(null, null);

            closeMain.Dispose();
            Assert.NotNull(main);
            Assert.Equal("main.exe", main.StartInfo.FileName);
            Assert.True(main.HasExited);
        }

        [Fact]
        public void CheckForUpdate_ListsOnlyNewerOrMissingFiles()
        {
            using (LiveUpdateStart app = new LiveUpdateStart())
            {
                app.Click("tsbCheckUpdate");

                Assert.Equal("Updates Available...", app.Status);
                // Served a.txt has version 2 against installed 1, so it is newer. b.txt is 1
                // against 1, so it is the same. d.txt is absent from FileList.xml. Only the first
                // and last are listed.
                Assert.Equal(new[] { "Module a.txt", "Module d.txt" }, app.ListedModules());
                UltraGrid grid = app.Field<UltraGrid>("ugMaster");
                // Only four columns stay visible; the rest of the list's columns, such as Name,
                // Version and InstallPath, must be hidden.
                Assert.Equal(new[] { "Module", "FileType", "Note", "ReleaseDate" },
                    grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name));
                Assert.Contains(app.Alerts(), a => a.Text == "Albatross 2008");
                // The downloaded list must not be left in the program folder after a check.
                Assert.False(File.Exists(Path.Combine(Dir, "autoupdate.xml")));
            }
        }

        [Fact]
        public void CheckForUpdate_RunsOnceByTimer()
        {
            using (LiveUpdateStart app = new LiveUpdateStart())
            {
                Timer timer = app.Field<Timer>("tmrUpdate");
                // The form starts with a 90-second timer; the test shortens it to 100 ms and waits
                // until the form has turned the timer off, which shows the check ran once and did
                // not rearm.
                Assert.Equal(90000, timer.Interval);
                timer.Interval = 100;
                PumpUntil(() => !timer.Enabled);

                Assert.Equal("Updates Available...", app.Status);
                Assert.Equal(2, app.ListedModules().Length);
            }
        }

        [Fact]
        public void Update_AfterYes_BacksUpDownloadsAndSetsTheFlag_AfterNo_ChangesNothing()
        {
            using (LiveUpdateStart app = new LiveUpdateStart())
            {
                // Answering No must leave neither a Backup folder nor a Startup.xml behind.
                app.Click("tsbUpdate", "No");
                Assert.False(Directory.Exists(Path.Combine(Dir, "Backup")));
                Assert.False(File.Exists(Path.Combine(Dir, "Startup.xml")));

                app.Click("tsbUpdate", "Yes");

                Assert.Equal("Update will done next time you start the Albatross 2008...", app.Status);
                // Backup holds the installed copies of the files to be replaced. d.txt is backed
                // up as "d0" because it lies on disk even though FileList.xml does not list it.
                Assert.Equal("a1", ReadFile("Backup/Lib/a.txt"));
                Assert.Equal("d0", ReadFile("Backup/Lib/d.txt"));
                Assert.Equal(new[] { "a.txt", "d.txt" }, Names("Backup/UpdateList.xml"));
                Assert.Equal("a2", ReadFile("Update/Lib/a.txt"));
                Assert.Equal("d1", ReadFile("Update/Lib/d.txt"));
                // b.txt is unchanged on the server, so it is not downloaded.
                Assert.False(File.Exists(Path.Combine(Dir, "Update/Lib/b.txt")));
                Assert.Equal("Update", Operation());
                // The live file is still the old one; the Update operation in Startup.xml defers
                // the replacement to the next start.
                Assert.Equal("a1", ReadFile("Lib/a.txt"));
            }
        }

        [Fact]
        public void NextStart_AppliesThePendingUpdate_EvenAfterACheckForUpdate()
        {
            using (LiveUpdateStart app = new LiveUpdateStart())
            {
                app.Click("tsbUpdate", "Yes");
                // A check after the Yes must not clear the pending update.
                app.Click("tsbCheckUpdate");
            }

            // Opening the form again is enough to apply the update; no button is clicked in this
            // start.
            using (LiveUpdateStart app = new LiveUpdateStart())
            {
                Assert.Equal("a2", ReadFile("Lib/a.txt"));
                Assert.Equal("b1", ReadFile("Lib/b.txt"));
                Assert.Equal("d1", ReadFile("Lib/d.txt"));
                // After applying, FileList.xml lists a.txt, b.txt and d.txt in that order, so the
                // missing d.txt has been added and b.txt kept.
                Assert.Equal(new[] { "a.txt", "b.txt", "d.txt" }, Names("FileList.xml"));
                Assert.False(File.Exists(Path.Combine(Dir, "Startup.xml")));
                Assert.False(File.Exists(Path.Combine(Dir, "autoupdate.xml")));
                Assert.Equal("Updation Completed Successfully...", app.Status);
                Assert.Contains(app.Alerts(), a => a.Text == "Albatross 2008");
            }
        }

        [Fact]
        public void Restore_AfterYes_SetsTheFlag_WithoutBackup_SaysSo()
        {
            using (LiveUpdateStart app = new LiveUpdateStart())
            {
                // With no earlier update, there is no Backup folder, so the restore only reports
                // that.
                app.Click("tsbRestore");
                Assert.Equal("No Previous Backup found...", app.Status);

                app.Click("tsbUpdate", "Yes");
                // No keeps the pending Update; Yes then replaces it with Restore in Startup.xml.
                app.Click("tsbRestore", "No");
                Assert.Equal("Update", Operation());

                app.Click("tsbRestore", "Yes");
                Assert.Equal("Restore", Operation());
            }
        }

        [Fact]
        public void NextStart_AppliesThePendingRestore_OfAnUpdateThatAddedAFile()
        {
            // With d.txt removed from Lib first, the update adds a file that had no installed copy
            // to back up.
            File.Delete(Path.Combine(Dir, "Lib/d.txt"));
            using (LiveUpdateStart app = new LiveUpdateStart())
                app.Click("tsbUpdate", "Yes");
            // This second start applies the pending update, and its Yes then sets Restore, which
            // the third start applies.
            using (LiveUpdateStart app = new LiveUpdateStart())
                app.Click("tsbRestore", "Yes");

            using (LiveUpdateStart app = new LiveUpdateStart())
            {
                Assert.Equal("a1", ReadFile("Lib/a.txt"));
                Assert.False(File.Exists(Path.Combine(Dir, "Startup.xml")));
                Assert.Equal("Restoring Completed...", app.Status);
            }
        }

        [Fact]
        public void Window_ShowsAndHidesFromTrayExitCloseAndAlert_AndDrags()
        {
            using (LiveUpdateStart app = new LiveUpdateStart())
            {
                Form form = app.Form;
                NotifyIcon tray = app.Field<NotifyIcon>("niTray");
                MethodInfo trayClick = typeof(NotifyIcon).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
                // Both values are taken before any click, so the first click must flip the form's
                // visibility and the second must bring it back.
                foreach (bool shown in new[] { !form.Visible, form.Visible })
                {
                    // NotifyIcon has no public way to raise a click, so its protected OnMouseClick
                    // is invoked.
                    trayClick.Invoke(tray, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                    Assert.Equal(shown, form.Visible);
                }

                // Exit and Close are each expected to hide the form rather than end the program.
                foreach (string button in new[] { "tsbExit", "tsbClose" })
                {
                    form.Visible = true;
                    app.Click(button);
                    Assert.False(form.Visible);
                }

                app.Click("tsbCheckUpdate");
                // Alerts opened earlier in this start may still be open, and OpenForms keeps
                // opening order, so the alert from this check is the last.
                LinkLabel link = app.Alerts().Last().Controls.OfType<LinkLabel>().Single();
                Assert.Equal("Updates Available for Albatross 2008...", link.Text);
                // Invoking OnLinkClicked raises LinkClicked. The alert window passes that on as
                // DesktopAlertLinkClicked, which must show the form again.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                Assert.True(form.Visible);

                // A left-button move over the title strip must not throw; nothing else is
                // asserted.
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(app.Field<ToolStrip>("tsTitle"), new object[] { new MouseEventArgs(MouseButtons.Left, 0, 10, 10, 0) });
            }
        }

        [Fact]
        public void FileListMissing_NothingIsListedOrUpdated()
        {
            // Without FileList.xml, both check and update must end in failure without listing rows
            // or writing Update and Startup.xml.
            File.Delete(Path.Combine(Dir, "FileList.xml"));
            using (LiveUpdateStart app = new LiveUpdateStart())
            {
                app.Click("tsbCheckUpdate");
                Assert.EndsWith("Updation Failed...", app.Status);
                Assert.Empty(app.ListedModules());

                app.Click("tsbUpdate", "Yes");
                Assert.EndsWith("Updation Failed...", app.Status);
                Assert.False(File.Exists(Path.Combine(Dir, "Startup.xml")));
                Assert.False(Directory.Exists(Path.Combine(Dir, "Update")));
            }
        }

        [Fact]
        public void ServedListOrFileAbsent_NothingIsListedOrReplaced()
        {
            // Renaming autoupdate.xml leaves the server with no list, so the check must not report
            // updates or leave a copy in the program folder.
            File.Move(Path.Combine(Served, "autoupdate.xml"), Path.Combine(Served, "moved.xml"));
            using (LiveUpdateStart app = new LiveUpdateStart())
            {
                app.Click("tsbCheckUpdate");
                Assert.NotEqual("Updates Available...", app.Status);
                Assert.Empty(app.ListedModules());
                Assert.False(File.Exists(Path.Combine(Dir, "autoupdate.xml")));
            }

            File.Move(Path.Combine(Served, "moved.xml"), Path.Combine(Served, "autoupdate.xml"));
            // With the list back but served d.txt deleted, a.txt is still downloaded. d.txt is
            // not, and no Startup.xml is written.
            File.Delete(Path.Combine(Served, "Lib/d.txt"));
            using (LiveUpdateStart app = new LiveUpdateStart())
            {
                app.Click("tsbUpdate", "Yes");
                Assert.Equal("a2", ReadFile("Update/Lib/a.txt"));
                Assert.False(File.Exists(Path.Combine(Dir, "Update/Lib/d.txt")));
                Assert.False(File.Exists(Path.Combine(Dir, "Startup.xml")));
            }
        }

        [Fact]
        public void IntegrityCheckFails_WhenAFileIsMissingFromUpdate_NothingIsMoved()
        {
            using (LiveUpdateStart app = new LiveUpdateStart())
                app.Click("tsbUpdate", "Yes");
            // Deleting one downloaded file before the next start must stop the update as a whole:
            // Lib keeps "a1", Update keeps "a2" and the Update operation stays pending.
            File.Delete(Path.Combine(Dir, "Update/Lib/d.txt"));

            using (LiveUpdateStart app = new LiveUpdateStart())
            {
                Assert.Equal("Integrity Check Failed...", app.Status);
                Assert.Equal("a1", ReadFile("Lib/a.txt"));
                Assert.Equal("a2", ReadFile("Update/Lib/a.txt"));
                Assert.Equal("Update", Operation());
            }
        }

        [Fact]
        public void RowLeadingOutsideTheProgramFolder_IsSkipped()
        {
            // InstallPath ".." would put a.txt above the program folder, so that row must be
            // skipped even though version 2 is newer than the installed 1.
            WriteList(Path.Combine(Served, "autoupdate.xml"), "..", "a.txt", 2);
            using (LiveUpdateStart app = new LiveUpdateStart())
            {
                app.Click("tsbCheckUpdate");
                Assert.Equal("No Updates Available...", app.Status);
                Assert.Empty(app.ListedModules());
            }
        }

        static string ReadFile(string path)
        {
            return File.ReadAllText(Path.Combine(Dir, path));
        }

        static void WriteFile(string path, string text)
        {
            path = Path.Combine(Dir, path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>Writes a FileList.xml or autoupdate.xml: pairs of name and version, all in one InstallPath.</summary>
        static void WriteList(string path, string installPath, params object[] namesAndVersions)
        {
            DataTable table = new DataTable("File");
            foreach (string column in new[] { "Name", "Version", "InstallPath", "Module", "FileType", "Note", "ReleaseDate" })
                table.Columns.Add(column);
            for (int i = 0; i < namesAndVersions.Length; i += 2)
                table.Rows.Add(namesAndVersions[i], namesAndVersions[i + 1], installPath, "Module " + namesAndVersions[i], "Text", "", "2008-01-01");
            // The table is named File inside a DataSet named FileList, so WriteXml writes a
            // FileList element holding one File element for each row.
            DataSet list = new DataSet("FileList");
            list.Tables.Add(table);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Dir, path)));
            list.WriteXml(Path.Combine(Dir, path));
        }

        static string[] Names(string path)
        {
            DataSet list = new DataSet();
            list.ReadXml(Path.Combine(Dir, path));
            // Returns the Name of each row of the file's first table, in file order.
            return list.Tables[0].Rows.Cast<DataRow>().Select(r => r["Name"].ToString()).ToArray();
        }

        static string Operation()
        {
            DataSet startup = new DataSet();
            startup.ReadXml(Path.Combine(Dir, "Startup.xml"));
            // Reads the Operation of the first row of Startup.xml's first table.
            return startup.Tables[0].Rows[0]["Operation"].ToString();
        }

        static T Field<T>(object form, string name)
        {
            // Reads a private instance field of frmMaster by name. A name that matches no field
            // makes GetField return null, and the call then throws NullReferenceException.
            return (T)typeof(frmMaster).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void PumpUntil(Func<bool> done)
        {
            Stopwatch waited = Stopwatch.StartNew();
            // Handles window messages, so form timers and handlers run, until done holds or 10
            // seconds pass. The assert then fails the test if done is still false.
            while (!done() && waited.ElapsedMilliseconds < 10000)
                Application.DoEvents();
            Assert.True(done());
        }

        /// <summary>One start of Live Update, as Program starts it; ends with its main.exe.</summary>
        sealed class LiveUpdateStart : IDisposable
        {
            /// <summary>
            /// Builds the form directly, as Program does, but without Application.Run; the tests
            /// pump messages themselves.
            /// </summary>
            public readonly frmMaster Form = new frmMaster();

            public LiveUpdateStart()
            {
                // Show raises the form's Load, and DoEvents handles the messages queued by showing
                // it before the test goes on.
                Form.Show();
                Application.DoEvents();
            }

            public string Status { get { return Field<Label>("lblStatus").Text; } }

            public T Field<T>(string name)
            {
                return LiveUpdateTests.Field<T>(Form, name);
            }

            /// <summary>Clicks a button; where it asks Yes or No, answers with the button named.</summary>
            public void Click(string button, string answer = null)
            {
                // PerformClick does not return while a modal Yes/No box is open. This timer ticks
                // inside that box's message loop, finds the box by its caption and clicks the
                // button whose text matches answer. It stops first, so it answers only once. When
                // answer is null, it never starts.
                Timer answerBox = new Timer { Interval = 100 };
                answerBox.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Albatross 2008 Live Update");
                    if (box != null)
                    {
                        answerBox.Stop();
                        box.Controls.OfType<Button>().Single(b => b.Text == answer).PerformClick();
                    }
                };
                if (answer != null)
                    answerBox.Start();
                Field<ToolStripButton>(button).PerformClick();
                answerBox.Dispose();
                // Lets messages queued by the click run before the caller checks results.
                Application.DoEvents();
            }

            public string[] ListedModules()
            {
                // Each grid row's Module cell, as shown; a row whose Module value is null would
                // throw here.
                return Field<UltraGrid>("ugMaster").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Module"].Value.ToString()).ToArray();
            }

            public Form[] Alerts()
            {
                // Alert windows are told apart from other open forms by their LinkLabel.
                return Application.OpenForms.Cast<Form>().Where(f => f.Controls.OfType<LinkLabel>().Any()).ToArray();
            }

            public void Dispose()
            {
                // Each start is expected to have put a running main.exe in newProc. It is read
                // before the form is disposed, and then the process is killed and waited for.
                Process main = Field<Process>("newProc");
                foreach (Form alert in Alerts())
                    alert.Dispose();
                Form.Dispose();
                main.Kill();
                main.WaitForExit();
            }
        }
    }
}
