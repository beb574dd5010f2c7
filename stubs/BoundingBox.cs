// Stand-in for the host's bounding box: an object's box in the key frame.
using System;
using System.Drawing;

namespace SelvoVan.XmlObjectInterfaceVersion1_2
{
    public class BoundingBox
    {
        public Int32 X, Y, Width, Height;

        public Rectangle GetRectangle()
        {
            return new Rectangle(X, Y, Width, Height);
        }
    }
}
