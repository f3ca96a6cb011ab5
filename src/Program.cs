using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IxnoNia
{
    public static class Program
    {
        const string AppName="DalteRio Launcher";
        /// <summary>
        /// %LOCALAPPDATA%\Programs\DalteRio Launcher, the target that the form shows.
        /// </summary>
        static string TargetDir=>Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),"Programs",AppName);
        [STAThread]
        static void Main(){Application.EnableVisualStyles();Application.SetCompatibleTextRenderingDefault(false);Application.Run(new InstallerForm());}
        [DllImport("user32.dll")] public static extern bool ReleaseCapture();
        [DllImport("user32.dll")] public static extern IntPtr SendMessage(IntPtr hWnd,int msg,int wParam,int lParam);
        /// <summary>
        /// Extracts the embedded package into the target folder, overwriting an earlier install,
        /// and reports the percent done after each file. Runs on the installer's worker thread.
        /// </summary>
        public static void PerformInstall(Action<int,string> progress,Action done)
        {
            using(var s=typeof(Program).Assembly.GetManifestResourceStream("package.zip"))
            using(var zip=new ZipArchive(s))
            {
                int i=0,n=zip.Entries.Count;
                foreach(var en in zip.Entries)
                {
                    string path=Path.Combine(TargetDir,en.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    en.ExtractToFile(path,true);
                    progress(++i*100/n,"Dosya yerleştirildi: "+en.FullName);
                }
            }
            done();
        }
        public static void LaunchAppAndExit(){Process.Start(Path.Combine(TargetDir,AppName+".exe"));Application.Exit();}
    }
}
