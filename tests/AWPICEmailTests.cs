/*
 * Runs AWPICEmail.Send against a minimal SMTP server on a loopback port and checks the raw text it
 * receives. Receive plays the server side of one connection and records every line before QUIT.
 * The second test checks the exception and trace text for an empty configuration.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

using SelvoVan.XmlObjectInterfaceVersion1_2;

namespace SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.AWPICEmailInterface.Tests
{
    public class AWPICEmailTests
    {
        [Fact(Timeout = 9000)]
        public async Task SendMailsEachRecipient()
        {
            // Port 0 takes any free port, and the configuration reads the chosen one back from
            // LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The two sessions are accepted one after another, so messages[0] comes from the first
            // connection. If fewer than two arrive, the await waits until the 9000 ms timeout.
            Task<String[]> received = Task.Run(() => new[] { Receive(listener), Receive(listener) });
            AWPICEmailConfiguration configuration = new AWPICEmailConfiguration { SmtpServer = "127.0.0.1", SmtpPort = ((IPEndPoint)listener.LocalEndpoint).Port, EmailAddress = "alarms@example.test" };
            configuration.EmailRecipients.Add(new EmailRecipient { EmailAddress = "guard@example.test", HighPriority = true, SendKeyFrame = true });
            configuration.EmailRecipients.Add(new EmailRecipient { EmailAddress = "office@example.test" });
            // The braces in the camera name must come out literally in the subject, as asserted
            // below.
            Event alert = new Event { Name = "Loitering", CameraName = "Dock {2}", Object1Type = "Person", Image = new Bitmap(64, 48), Object1 = new EventObject { BoundingBox = new BoundingBox { Width = 9, Height = 9 } } };

            AWPICEmail.Send(configuration, alert);
            String[] messages = await received;

            Assert.Contains("To: guard@example.test", messages[0]);
            Assert.Contains("Subject: Alert: Person Loitering at Dock {2}", messages[0]);
            Assert.Contains("X-Priority: 1", messages[0]);
            Assert.Contains("image/jpeg", messages[0]);
            Assert.Contains("To: office@example.test", messages[1]);
            // The second recipient keeps the default false flags, so neither the priority header
            // nor a JPEG part may appear.
            Assert.DoesNotMatch("X-Priority: 1|image/jpeg", messages[1]);
        }

        [Fact]
        public void SendWithoutRecipientsThrowsAndTraces()
        {
            StringWriter log = new StringWriter();
            Trace.Listeners.Add(new TextWriterTraceListener(log));

            AWPICEmailException exception = Assert.Throws<AWPICEmailException>(() => AWPICEmail.Send(new AWPICEmailConfiguration(), new Event()));

            Assert.Equal("No e-mail recipients.", exception.Message);
            Assert.Contains("AWPICEmail failed: " + exception.Message, log.ToString());
        }

        private static String Receive(TcpListener listener)
        {
            NetworkStream stream = listener.AcceptTcpClient().GetStream();
            StreamReader reader = new StreamReader(stream);
            StreamWriter writer = new StreamWriter(stream) { AutoFlush = true };
            String message = "";
            writer.Write("220 ready\r\n");
            for (String line = reader.ReadLine(); line != "QUIT"; line = reader.ReadLine())
            {
                message += line + "\n";
                // Before DATA each command gets 250, and DATA itself gets 354. After it, header
                // and body lines get no reply until the lone "." that ends the message gets 250.
                writer.Write(line == "DATA" ? "354 go on\r\n" : line == "." || !message.Contains("DATA") ? "250 ok\r\n" : "");
            }
            writer.Write("221 bye\r\n");
            return message;
        }
    }
}
