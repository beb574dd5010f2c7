using System;

namespace SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.AWPICEmailInterface
{
    /// <summary>One recipient of the AWPICEmail messages.</summary>
    public class EmailRecipient
    {
        /// <summary>The recipient's e-mail address.</summary>
        public String EmailAddress { get; set; }

        /// <summary>Whether the recipient's messages are sent with high priority.</summary>
        public Boolean HighPriority { get; set; }

        /// <summary>Whether the event's key frame is attached.</summary>
        public Boolean SendKeyFrame { get; set; }
    }
}
