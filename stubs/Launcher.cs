// Stand-in for the launcher that the installer puts in place: the real launcher is another
// program, not held here. It only opens a plain window titled with the launcher's name.
using System;
using System.Windows.Forms;

static class Launcher
{
    [STAThread] static void Main(){Application.Run(new Form{Text="DalteRio Launcher"});}
}
