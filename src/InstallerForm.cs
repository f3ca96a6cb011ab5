/*
 * Builds a borderless installer window by hand, including its own title bar, and hands the work to
 * Program.PerformInstall on a background thread. The constructor loads the embedded logo first, so
 * BuildUI can place logo images only when one was found, then stacks the controls top to bottom
 * with a running y offset. Progress callbacks update the bar and labels, and completion flips
 * installDone. After that the one main button launches the app instead of installing again.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IxnoNia
{
    /// <summary>
    /// The window has no system frame, so the form supplies dragging, minimise, close and its own
    /// border painting.
    /// </summary>
    public class InstallerForm : Form
    {
        /// <summary>
        /// These controls are kept as fields because RunInstall and its callbacks update them after
        /// BuildUI returns.
        /// </summary>
        ChunkProgressBar progressBar; Label lblStatus; Label lblPercent; BlockPressButton btnInstall;
        Image logoImg; bool installDone;
        /// <summary>
        /// Adding 0x00020000 (CS_DROPSHADOW) to the window class style gives the frameless window a
        /// drop shadow.
        /// </summary>
        protected override CreateParams CreateParams { get { CreateParams cp = base.CreateParams; cp.ClassStyle |= 0x00020000; return cp; } }
        public InstallerForm()
        {
            FormBorderStyle=FormBorderStyle.None; 
            StartPosition=FormStartPosition.CenterScreen; 
            Size=new Size(560,460); 
            BackColor=Theme.Stone900; 
            ForeColor=Theme.Chalk; 
            DoubleBuffered = true;
            // This must run before BuildUI, which reads logoImg to decide whether the picture
            // boxes exist and where the title text starts.
            LoadLogo(); 
            BuildUI();
        }
        void LoadLogo()
        {
            // If the resource is missing or unreadable, logoImg stays null and the layout simply
            // skips both logo images.
            try { var asm=System.Reflection.Assembly.GetExecutingAssembly();
                using(var s=asm.GetManifestResourceStream("logo.png")){if(s!=null)logoImg=Image.FromStream(s);}
            }catch{}
        }
        void BuildUI()
        {
            Panel titleBar=new Panel{Dock=DockStyle.Top,Height=40,BackColor=Theme.Stone800};
            // The 2-pixel line at y 39 forms the bottom edge of the 40-pixel title bar.
            titleBar.Paint+=(s,e)=>{using(Pen p=new Pen(Theme.Void,2f))e.Graphics.DrawLine(p,0,39,((Panel)s).Width,39);};
            // Child controls receive their own mouse events, so each one in the bar is wired to
            // Drag as well, letting the whole strip move the window.
            titleBar.MouseDown+=Drag;
            if(logoImg!=null){var pic=new PictureBox{Location=new Point(14,6),Size=new Size(28,28),SizeMode=PictureBoxSizeMode.Zoom,BackColor=Color.Transparent,Image=logoImg};pic.MouseDown+=Drag;titleBar.Controls.Add(pic);}
            // The x position is 48 with a logo (its 14 offset plus 28 width plus a 6 gap) and 14
            // without one.
            var lbl=new Label{Text="DALTERIO",Font=new Font("Segoe UI",10f,FontStyle.Bold),ForeColor=Theme.Chalk,Location=new Point(logoImg!=null?48:14,10),AutoSize=true};lbl.MouseDown+=Drag;titleBar.Controls.Add(lbl);
            var tag=new Label{Text="KURULUM",Font=new Font("Segoe UI",7.5f,FontStyle.Bold),ForeColor=Theme.Emerald400,BackColor=Theme.Emerald900,Size=new Size(62,18),TextAlign=ContentAlignment.MiddleCenter};
            // PreferredWidth gives the measured text width, so the tag sits 8 pixels past the end
            // of the title whatever its length.
            tag.Location=new Point(lbl.Left+lbl.PreferredWidth+8,12);
            tag.Paint+=(s,e)=>{using(Pen p=new Pen(Theme.Emerald600,1f))e.Graphics.DrawRectangle(p,0,0,((Label)s).Width-1,((Label)s).Height-1);};
            titleBar.Controls.Add(tag);
            var btnClose=MakeTitleBtn("✕",true); btnClose.Dock=DockStyle.Right; btnClose.Click+=(s,e)=>Application.Exit();
            var btnMin=MakeTitleBtn("—",false); btnMin.Dock=DockStyle.Right; btnMin.Click+=(s,e)=>WindowState=FormWindowState.Minimized;
            // Docked controls are laid out from the last added, so btnClose takes the far right
            // edge and btnMin sits to its left.
            titleBar.Controls.Add(btnMin); titleBar.Controls.Add(btnClose); Controls.Add(titleBar);
            // ty is the running top edge; each block below places itself at ty, then advances it
            // by its height plus spacing.
            int ty=54;
            // (560-86)/2 = 237 centres the large logo, and ty moves down only when it is shown.
            if(logoImg!=null){var big=new PictureBox{Location=new Point((560-86)/2,ty),Size=new Size(86,86),SizeMode=PictureBoxSizeMode.Zoom,BackColor=Color.Transparent,Image=logoImg};big.MouseDown+=Drag;Controls.Add(big);ty+=92;}
            var tl=new Label{Text="DALTERIO LAUNCHER",Font=new Font("Segoe UI",14f,FontStyle.Bold),ForeColor=Theme.Chalk,TextAlign=ContentAlignment.MiddleCenter,Location=new Point(0,ty),Size=new Size(560,28)};tl.MouseDown+=Drag;Controls.Add(tl);
            ty+=26;
            var sub=new Label{Text="Resmi Minecraft İstemcisi  —  v1.0.9",Font=new Font("Segoe UI",9f,FontStyle.Regular),ForeColor=Theme.ChalkDim,TextAlign=ContentAlignment.MiddleCenter,Location=new Point(0,ty),Size=new Size(560,20)};sub.MouseDown+=Drag;Controls.Add(sub);
            ty+=30;
            // Three 160-wide cards with two 10-pixel gaps take 500 pixels, so mx = (560-500)/2 =
            // 30 centres the row.
            int mw=160,mh=50,gap=10,mx=(560-(mw*3+gap*2))/2;
            // The doubled ampersand makes the label display a single & rather than reading it as a
            // mnemonic marker.
            string[,] info={{"🎮  Fabric 1.21.4","En güncel altyapı"},{"⚡  Sodium FPS","Ultra akıcı deneyim"},{"🗺️  Xaero's Map","Canlı radar && harita"}};
            for(int i=0;i<3;i++)
            {
                var mp=new Panel{Location=new Point(mx+i*(mw+gap),ty),Size=new Size(mw,mh),BackColor=Theme.Stone700};
                mp.Paint+=PanelRaised;
                var ml=new Label{Text=info[i,0],Font=new Font("Segoe UI",8.5f,FontStyle.Bold),ForeColor=Theme.Emerald400,Location=new Point(10,8),AutoSize=true};
                var md=new Label{Text=info[i,1],Font=new Font("Segoe UI",7.5f,FontStyle.Regular),ForeColor=Theme.ChalkDim,Location=new Point(10,28),AutoSize=true};
                mp.Controls.Add(ml); mp.Controls.Add(md); Controls.Add(mp);
            }
            ty+=mh+18;
            var sdiv=new Panel{Location=new Point(24,ty),Size=new Size(512,2),BackColor=Theme.Void}; Controls.Add(sdiv);
            ty+=14;
            progressBar=new ChunkProgressBar{Location=new Point(24,ty),Size=new Size(512,14),Value=0}; Controls.Add(progressBar);
            ty+=20;
            lblStatus=new Label{Text="Kuruluma hazır. Başlatmak için aşağıdaki butona tıklayın.",Font=new Font("Segoe UI",8.5f,FontStyle.Regular),ForeColor=Theme.ChalkDim,Location=new Point(24,ty),Size=new Size(430,18)}; Controls.Add(lblStatus);
            lblPercent=new Label{Text="%0",Font=new Font("Segoe UI",9f,FontStyle.Bold),ForeColor=Theme.Emerald400,Location=new Point(460,ty),Size=new Size(76,18),TextAlign=ContentAlignment.TopRight}; Controls.Add(lblPercent);
            ty+=26;
            btnInstall=new BlockPressButton{Text="HIZLI KUR VE OYUNA BAŞLA  ▶",Location=new Point(24,ty),Size=new Size(512,52)};
            // One button serves both stages: before completion it starts the install, and
            // afterwards it launches the app.
            btnInstall.Click+=(s,e)=>{ if(installDone) Program.LaunchAppAndExit(); else RunInstall(); }; Controls.Add(btnInstall);
            ty+=62;
            var pl=new Label{Text="Hedef: %LOCALAPPDATA%\\Programs\\DalteRio Launcher",Font=new Font("Segoe UI",7.5f,FontStyle.Regular),ForeColor=Theme.ChalkFaint,TextAlign=ContentAlignment.MiddleCenter,Location=new Point(0,ty),Size=new Size(560,16)}; Controls.Add(pl);
        }
        Label MakeTitleBtn(string text, bool isClose)
        {
            var lbl=new Label{Text=text,Font=new Font("Segoe UI",isClose?10f:9f,FontStyle.Bold),ForeColor=Theme.ChalkDim,Size=new Size(40,40),TextAlign=ContentAlignment.MiddleCenter,Cursor=Cursors.Hand};
            lbl.MouseEnter+=(s,e)=>{lbl.BackColor=isClose?Theme.Redstone:Theme.Stone600;lbl.ForeColor=Color.White;};
            lbl.MouseLeave+=(s,e)=>{lbl.BackColor=Color.Transparent;lbl.ForeColor=Theme.ChalkDim;};
            return lbl;
        }
        /// <summary>
        /// Light lines on the top and left edges and dark lines on the bottom and right edges give
        /// a raised, bevelled look.
        /// </summary>
        void PanelRaised(object s,PaintEventArgs e){Panel p=(Panel)s;using(Pen l=new Pen(Theme.Stone500,2f)){e.Graphics.DrawLine(l,0,0,p.Width,0);e.Graphics.DrawLine(l,0,0,0,p.Height);}using(Pen d=new Pen(Theme.Void,2f)){e.Graphics.DrawLine(d,p.Width-1,0,p.Width-1,p.Height);e.Graphics.DrawLine(d,0,p.Height-1,p.Width,p.Height-1);}}
        /// <summary>
        /// Releasing mouse capture, then sending WM_NCLBUTTONDOWN (0xA1) with HTCAPTION (2), makes
        /// Windows treat the press as a title-bar drag and move the window.
        /// </summary>
        void Drag(object sender,MouseEventArgs e){if(e.Button==MouseButtons.Left){Program.ReleaseCapture();Program.SendMessage(Handle,0xA1,2,0);}}
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A faint grid at 10/255 alpha is drawn every 64 pixels, starting at y 40 below the
            // title bar.
            using(Pen g=new Pen(Color.FromArgb(10,Theme.Chalk),1f)){for(int x=0;x<Width;x+=64)e.Graphics.DrawLine(g,x,40,x,Height);for(int y=40;y<Height;y+=64)e.Graphics.DrawLine(g,0,y,Width,y);}
            // Width-1 and Height-1 keep the right and bottom edges of the 1-pixel border inside
            // the client area.
            using(Pen p=new Pen(Theme.Emerald500,1f))e.Graphics.DrawRectangle(p,0,0,Width-1,Height-1);
        }
        void RunInstall()
        {
            // Disabling the button stops a second click from starting a parallel install while the
            // worker runs.
            btnInstall.Enabled=false; btnInstall.Text="KURULUM YAPILIYOR...";
            // PerformInstall runs on a worker thread, so both callbacks marshal to the UI thread
            // with Invoke; touching the controls directly from the worker would throw. The
            // completion handler paints the finished status with DoEvents, then sleeps 800 ms on the
            // UI thread, so it shows for that long, frozen, before the launcher opens and the process exits.
            new Thread(()=>{Program.PerformInstall((pct,st)=>Invoke((MethodInvoker)delegate{progressBar.Value=pct;lblPercent.Text="%"+pct;lblStatus.Text=st;}),()=>Invoke((MethodInvoker)delegate{installDone=true;progressBar.Value=100;lblPercent.Text="%100";lblStatus.Text="Kurulum tamamlandı! DalteRio açılıyor...";btnInstall.Text="DALTERIO'Yİ AÇ  ▶";btnInstall.Enabled=true;Application.DoEvents();Thread.Sleep(800);Program.LaunchAppAndExit();}));}).Start();
        }
    }
}
