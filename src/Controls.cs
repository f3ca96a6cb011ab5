using System.Drawing;
using System.Windows.Forms;

namespace IxnoNia
{
    /// <summary>
    /// A progress bar drawn as a row of chunks; Value (0 to 100) lights the part done.
    /// </summary>
    public class ChunkProgressBar : Control
    {
        int value;
        public int Value{get{return value;}set{this.value=value;Invalidate();}}
        public ChunkProgressBar(){DoubleBuffered=true;}
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Theme.Void);
            int n=Width/16,lit=value*n/100;
            for(int i=0;i<n;i++)using(var b=new SolidBrush(i<lit?Theme.Emerald500:Theme.Stone700))e.Graphics.FillRectangle(b,i*16+2,2,14,Height-4);
        }
    }
    /// <summary>
    /// A green block with a 4-pixel dark base; pressing it sinks the face onto the base, and
    /// disabling it dims the face and the text.
    /// </summary>
    public class BlockPressButton : Button
    {
        bool pressed;
        public BlockPressButton(){SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.OptimizedDoubleBuffer,true);Font=new Font("Segoe UI",11f,FontStyle.Bold);Cursor=Cursors.Hand;}
        protected override void OnMouseDown(MouseEventArgs e){pressed=true;Invalidate();base.OnMouseDown(e);}
        protected override void OnMouseUp(MouseEventArgs e){pressed=false;Invalidate();base.OnMouseUp(e);}
        protected override void OnPaint(PaintEventArgs e)
        {
            var g=e.Graphics; var face=new Rectangle(0,pressed?4:0,Width,Height-4);
            g.Clear(Theme.Stone900);
            using(var b=new SolidBrush(Theme.Emerald900))g.FillRectangle(b,0,4,Width,Height-4);
            using(var b=new SolidBrush(Enabled?Theme.Emerald500:Theme.Emerald600))g.FillRectangle(b,face);
            if(!pressed)using(Pen l=new Pen(Theme.Emerald400,2f))g.DrawLine(l,0,1,Width,1);
            TextRenderer.DrawText(g,Text,Font,face,Enabled?Theme.Chalk:Theme.ChalkDim,TextFormatFlags.HorizontalCenter|TextFormatFlags.VerticalCenter);
        }
    }
}
