// Stand-in for the host's event object: an object seen in an event.
namespace SelvoVan.XmlObjectInterfaceVersion1_2
{
    public class EventObject
    {
        public BoundingBox BoundingBox { get; set; }
    }
}
