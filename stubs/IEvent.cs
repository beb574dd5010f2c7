// Stand-in for the host's event interface: an alert event handed in by the host.
using System;
using System.Drawing;

namespace SelvoVan.XmlObjectInterfaceVersion1_2
{
    public interface IEvent
    {
        String Object1Type { get; }
        String Object2Type { get; }
        String CameraName { get; }
        DateTime TimeCode { get; }
        Int32 Severity { get; }
        Image Image { get; }
        EventObject Object1 { get; }
    }
}
