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
        static readonly string Dir = Application.StartupPath;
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
            WriteFile(Path.Combine(Served, "Lib/a.txt"), "a2");
            WriteFile(Path.Combine(Served, "Lib/b.txt"), "b1");
            WriteFile(Path.Combine(Served, "Lib/d.txt"), "d1");
        }

        public void Dispose()
        {
            foreach (string dir in new[] { "Lib", "Backup", "Update", Served })
                if (Directory.Exists(Path.Combine(Dir, dir)))
                    Directory.Delete(Path.Combine(Dir, dir), true);
            foreach (string file in new[] { "FileList.xml", "autoupdate.xml", "Startup.xml" })
                File.Delete(Path.Combine(Dir, file));
        }

        [Fact]
        public void Start_StartsMainAndEndsOnceMainHasExited()
        {
            Process main = null;
            Timer closeMain = new Timer { Interval = 200 };
            closeMain.Tick += delegate
            {
                Form form = Application.OpenForms.OfType<frmMaster>().FirstOrDefault();
                if (form == null || main != null)
                    return;
                main = Field<Process>(form, "newProc");
                Assert.False(main.HasExited);
                main.Kill();
            };
            closeMain.Start();

            typeof(frmMaster).Assembly.EntryPoint.Invoke(null, null);

            closeMain.Dispose();
            Assert.NotNull(main);
            Assert.Equal("main.exe", main.StartInfo.FileName);
            Assert.True(main.HasExited);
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
            DataSet list = new DataSet("FileList");
            list.Tables.Add(table);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Dir, path)));
            list.WriteXml(Path.Combine(Dir, path));
        }

        static string[] Names(string path)
        {
            DataSet list = new DataSet();
            list.ReadXml(Path.Combine(Dir, path));
            return list.Tables[0].Rows.Cast<DataRow>().Select(r => r["Name"].ToString()).ToArray();
        }

        static string Operation()
        {
            DataSet startup = new DataSet();
            startup.ReadXml(Path.Combine(Dir, "Startup.xml"));
            return startup.Tables[0].Rows[0]["Operation"].ToString();
        }

        static T Field<T>(object form, string name)
        {
            return (T)typeof(frmMaster).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void PumpUntil(Func<bool> done)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (!done() && waited.ElapsedMilliseconds < 10000)
                Application.DoEvents();
            Assert.True(done());
        }

        /// <summary>One start of Live Update, as Program starts it; ends with its main.exe.</summary>
        sealed class LiveUpdateStart : IDisposable
        {
            public readonly frmMaster Form = new frmMaster();

            public LiveUpdateStart()
            {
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
                Application.DoEvents();
            }

            public string[] ListedModules()
            {
                return Field<UltraGrid>("ugMaster").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Module"].Value.ToString()).ToArray();
            }

            public Form[] Alerts()
            {
                return Application.OpenForms.Cast<Form>().Where(f => f.Controls.OfType<LinkLabel>().Any()).ToArray();
            }

            public void Dispose()
            {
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
