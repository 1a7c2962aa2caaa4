using System.Drawing;

namespace ZenriBex
{
    /// <summary>
    /// Obrazki kontrolek ZenriBex. Oryginalnych grafik nie ma w repozytorium: puste obrazki zastępcze 16x16.
    /// </summary>
    internal static class Resource
    {
        internal static Bitmap down_black { get { return new Bitmap(16, 16); } }
        internal static Bitmap left { get { return new Bitmap(16, 16); } }
        internal static Bitmap right { get { return new Bitmap(16, 16); } }
        internal static Bitmap Create { get { return new Bitmap(16, 16); } }
        internal static Bitmap Notes { get { return new Bitmap(16, 16); } }
        internal static Bitmap Delete { get { return new Bitmap(16, 16); } }
        internal static Bitmap Exit { get { return new Bitmap(16, 16); } }
        internal static Bitmap No_entry { get { return new Bitmap(16, 16); } }
        internal static Bitmap OK { get { return new Bitmap(16, 16); } }
        internal static Bitmap Red_pin { get { return new Bitmap(16, 16); } }
    }
}
