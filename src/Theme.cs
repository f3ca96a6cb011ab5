using System.Drawing;

namespace IxnoNia
{
    /// <summary>
    /// The installer's palette: a dark stone scale, chalk text and an emerald accent.
    /// </summary>
    public static class Theme
    {
        public static readonly Color Stone900=C(0x1C1917),Stone800=C(0x292524),Stone700=C(0x44403C),Stone600=C(0x57534E),Stone500=C(0x78716C),Void=C(0x0C0A09);
        public static readonly Color Chalk=C(0xF5F5F4),ChalkDim=C(0xA8A29E),ChalkFaint=C(0x78716C);
        public static readonly Color Emerald400=C(0x34D399),Emerald500=C(0x10B981),Emerald600=C(0x059669),Emerald900=C(0x064E3B),Redstone=C(0xB91C1C);
        static Color C(int rgb)=>Color.FromArgb(255,Color.FromArgb(rgb));
    }
}
