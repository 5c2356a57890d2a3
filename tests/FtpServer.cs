using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LiveUpdate.Tests
{
    /// <summary>The update server: Debian's pyftpdlib on this machine, at the port of the tests' ftp setting.</summary>
    public sealed class FtpServer : IDisposable
    {
        public static readonly string Root = Path.Combine(Application.StartupPath, "ftproot");
        private readonly Process server;

        public FtpServer()
        {
            string port = ConfigurationManager.AppSettings["ftp"].Split(':')[1];
            Directory.CreateDirectory(Root);
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + port + " -u FTP_USER -P FTP_PASSWORD -d \"" + Root + "\"") { UseShellExecute = false });
            for (int tries = 0; ; tries++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", int.Parse(port)))
                        return;
                }
                catch (SocketException)
                {
                    if (tries == 100 || server.HasExited)
                        throw;
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
            Directory.Delete(Root, true);
            // Mono aborts thread-pool threads at exit and crashes if one is just starting the process's first timer;
            // xunit's runner queues such a one after the run, so the timer thread is started here, before that.
            Task.Delay(1).Wait();
        }
    }
}
