/*
 * Sends a sample alert through AWPICEmail to the SMTP server and recipients given on the command
 * line, and shows trace output on the console.
 */
using System;
using System.Diagnostics;
using System.Drawing;

using SelvoVan.XmlObjectInterfaceVersion1_2;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.AWPICEmailInterface;

namespace Example
{
    // Example.exe server port recipient...: mails an alert as the host does.
    internal static class Program
    {
        private static void Main(String[] args)
        {
            // The first argument is the host and the second the port. A non-numeric port makes
            // Int32.Parse throw, and fewer than two arguments make the indexing throw.
            AWPICEmailConfiguration configuration = new AWPICEmailConfiguration { SmtpServer = args[0], SmtpPort = Int32.Parse(args[1]), EmailAddress = "alarms@example.test", DisplayName = "Alarm Watch" };
            for (Int32 index = 2; index < args.Length; index++)
            {
                // Only the first recipient, at index 2, gets high priority, and every recipient
                // asks for the key frame.
                configuration.EmailRecipients.Add(new EmailRecipient { EmailAddress = args[index], HighPriority = index == 2, SendKeyFrame = true });
            }

            Event alert = new Event { Name = "Loitering", CameraName = "Gate", Object1Type = "Person", TimeCode = DateTime.UtcNow, Image = new Bitmap(320, 240), Object1 = new EventObject { BoundingBox = new BoundingBox { X = 100, Y = 60, Width = 80, Height = 80 } } };
            // The listener is added before sending, so trace output written during the send
            // appears on the console.
            Trace.Listeners.Add(new ConsoleTraceListener());
            AWPICEmail.Send(configuration, alert);
        }
    }
}
