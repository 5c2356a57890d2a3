// Stand-in for the installed main program, main.exe: a window that stays up until it is closed.
using System.Windows.Forms;

static class Program
{
    static void Main()
    {
        Form window = new Form();
        window.Text = "main.exe";
        Application.Run(window);
    }
}
