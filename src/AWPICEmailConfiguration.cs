using System;
using System.Collections.Generic;

namespace SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.AWPICEmailInterface
{
    /// <summary>The sender, SMTP server and recipients of the AWPICEmail messages.</summary>
    public class AWPICEmailConfiguration
    {
        /// <summary>The sender's e-mail address.</summary>
        public String EmailAddress { get; set; }

        /// <summary>The sender's display name.</summary>
        public String DisplayName { get; set; }

        /// <summary>The SMTP server's host name.</summary>
        public String SmtpServer { get; set; }

        /// <summary>The SMTP server's port.</summary>
        public Int32 SmtpPort { get; set; } = 25;

        /// <summary>The recipients of each message.</summary>
        public List<EmailRecipient> EmailRecipients { get; } = new List<EmailRecipient>();
    }
}
