/*
 * Tests drive the installer form and Program's install and launch steps against a fresh temporary
 * folder, set as XDG_DATA_HOME in the static constructor before any test reads the install target.
 * The form tests search the whole control tree with All to find parts by type or text. The install
 * test runs PerformInstall twice to cover overwriting an earlier install. The launch test installs
 * first, because LaunchAppAndExit starts the extracted launcher.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxnoNia;
using Xunit;

public class InstallerTests
{
    // Under mono LocalApplicationData follows XDG_DATA_HOME: the tests install into a temporary folder.
    static readonly string Data=Path.Combine(Path.GetTempPath(),"ixnonia-"+Guid.NewGuid());
    static readonly string Exe=Path.Combine(Data,"Programs","DalteRio Launcher","DalteRio Launcher.exe");
    static InstallerTests(){Environment.SetEnvironmentVariable("XDG_DATA_HOME",Data);}

    /// <summary>
    /// Recurses depth first, yielding each child before its own descendants; the control passed in
    /// is not itself included.
    /// </summary>
    static IEnumerable<Control> All(Control c)=>c.Controls.Cast<Control>().SelectMany(x=>new[]{x}.Concat(All(x)));

    [Fact]
    public void StartBuildsTheWindowWithItsParts()
    {
        using(var form=new InstallerForm())
        {
            var all=All(form).ToList();
            Assert.Equal(2,all.OfType<PictureBox>().Count(p=>p.Image!=null));
            Assert.Equal(0,all.OfType<ChunkProgressBar>().Single().Value);
            Assert.Single(all.OfType<BlockPressButton>(),b=>b.Enabled);
            Assert.Contains(all,c=>c.Text=="%0");
            Assert.Contains(all,c=>c.Text.StartsWith("Hedef: "));
        }
    }

    [Fact]
    public void MinimiseButtonMinimises()
    {
        using(var form=new InstallerForm())
        {
            var min=All(form).Single(c=>c.Text=="—");
            // OnClick is protected, so reflection raises Click without a real mouse event.
            typeof(Control).GetMethod("OnClick",BindingFlags.Instance|BindingFlags.NonPublic).Invoke(min,new object[]{EventArgs.Empty});
            Assert.Equal(FormWindowState.Minimized,form.WindowState);
        }
    }

    [Fact]
    public void InstallPutsTheLauncherInPlaceAndOverAnEarlierInstall()
    {
        for(int run=0;run<2;run++)
        {
            var pcts=new List<int>(); int done=0;
            Program.PerformInstall((p,s)=>{Assert.StartsWith("Dosya yerleştirildi: ",s);pcts.Add(p);},()=>done++);
            // Percentages must never fall; with three entries integer division gives 33, 66, then
            // 100.
            Assert.Equal(pcts.OrderBy(p=>p),pcts);
            Assert.Equal(100,pcts.Last());
            Assert.Equal(1,done);
            Assert.True(File.Exists(Exe));
        }
    }

    [Fact]
    public void OpenStartsTheInstalledLauncher()
    {
        Program.PerformInstall((p,s)=>{},()=>{});
        Program.LaunchAppAndExit();
        // Under mono the launcher runs as mono-sgen, so it is found by its command line.
        Process launched=null;
        // Polls up to 50 times at 100 ms, about five seconds, reading each process's /proc command
        // line.
        for(int i=0;i<50&&launched==null;i++){System.Threading.Thread.Sleep(100);launched=Process.GetProcesses().FirstOrDefault(p=>File.Exists("/proc/"+p.Id+"/cmdline")&&File.ReadAllText("/proc/"+p.Id+"/cmdline").Contains(Exe));}
        Assert.NotNull(launched);
        launched.Kill();
    }
}
