// Stand-in for the host's event class: an alert event with settable members, named by its Name.
using System;
using System.Drawing;

namespace SelvoVan.XmlObjectInterfaceVersion1_2
{
    public class Event : IEvent
    {
        public String Name { get; set; }
        public String Object1Type { get; set; }
        public String Object2Type { get; set; }
        public String CameraName { get; set; }
        public DateTime TimeCode { get; set; }
        public Int32 Severity { get; set; }
        public Image Image { get; set; }
        public EventObject Object1 { get; set; }

        public override String ToString()
        {
            return Name;
        }
    }
}
