using System.Drawing;

namespace dorvaVo.Core.Resources
{
    /// <summary>
    /// The library's images. Their art is missing, so each is a blank 16 x 16 placeholder.
    /// </summary>
    public static class ResManager
    {
        public static Image ClosedFolder { get; } = new Bitmap(16, 16);
        public static Image OpenFolder { get; } = new Bitmap(16, 16);
        public static Image DiscDrive { get; } = new Bitmap(16, 16);
        public static Image NetworkDrive { get; } = new Bitmap(16, 16);
        public static Image DisketteDrive { get; } = new Bitmap(16, 16);
        public static Image HardDrive { get; } = new Bitmap(16, 16);
    }
}
