// Stand-in for the host's key-frame drawing: writes the image as JPEG with the box drawn on it.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace SelvoVan.RetrievalControls
{
    public static class EventImage
    {
        public static void GetCompleteImageStream(Stream stream, Image image, Rectangle box, Color foreColor, Color backColor)
        {
            using (Bitmap bitmap = new Bitmap(image))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.DrawRectangle(new Pen(backColor, 3), box);
                graphics.DrawRectangle(new Pen(foreColor, 1), box);
                bitmap.Save(stream, ImageFormat.Jpeg);
            }
        }
    }
}
