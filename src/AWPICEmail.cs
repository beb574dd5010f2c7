using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Mail;
using System.Net.Mime;
using System.Globalization;

using SelvoVan.XmlObjectInterfaceVersion1_2;

using SelvoVan.RetrievalControls;
using SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.AWPICEmailInterface.Properties;

namespace SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.AWPICEmailInterface
{
    /// <summary>
    /// Utility class supporting the AlarmWatchPlugIn interface for E-mail.
    /// </summary>
    public static class AWPICEmail
    {
        /// <summary>
        /// Send an AWPICEmail message to the EmailRecipients with the
        /// AWPICEmailConfiguration information.
        /// </summary>
        /// <param name="awpicEmailConfiguration">An AWPICEmailConfiguration instance.</param>
        /// <param name="iEvent">An IEvent instance.</param>
        public static void Send(AWPICEmailConfiguration awpicEmailConfiguration, IEvent iEvent)
        {
            try
            {
                SmtpClient smtpClient = AWPICEmailCommon.GetSmtpClient(awpicEmailConfiguration);

                // All messages are built before any is sent, so a build failure such as an empty
                // recipient list sends nothing; a failure during sending leaves earlier recipients
                // already mailed and skips the rest.
                List<MailMessage> mailMessages = GetMailMessages(iEvent, awpicEmailConfiguration);

                foreach (MailMessage mailMessage in mailMessages)
                {
                    smtpClient.Send(mailMessage);
                    mailMessage.Dispose();
                }

                smtpClient.Dispose();
            }
            catch (Exception exception)
            {
                // The failure is logged, then rethrown so the caller still sees it.
                Trace.WriteLine(String.Format(ResourcesAWPICEmailInterface.AWPICEmailInterfaceExceptionFormat, exception.Message));

                throw exception;
            }
        }

        /// <summary>
        /// Gets the mail messages to send for each EmailRecipient.
        /// </summary>
        /// <param name="activeAlert">An IEvent instance.</param>
        /// <param name="awpicEmailConfiguration">An AWPICEmailConfiguration instance.</param>
        /// <returns>A collection of MailMessages.</returns>
        private static List<MailMessage> GetMailMessages(IEvent activeAlert, AWPICEmailConfiguration awpicEmailConfiguration)
        {
            List<MailMessage> mailMessages = new List<MailMessage>();

            // An empty recipient list is treated as an error rather than silently sending nothing.
            if (awpicEmailConfiguration.EmailRecipients.Count <= 0)
            {
                throw new AWPICEmailException(ResourcesAWPICEmailInterface.EmailRecipientsNotFoundMessage);
            }
            else
            {
                foreach (EmailRecipient emailRecipient in awpicEmailConfiguration.EmailRecipients)
                {
                    // One message per recipient, so each can have its own priority and attachment,
                    // and no recipient sees the other addresses.
                    MailMessage mailMessage = new MailMessage();

                    mailMessage.Subject = String.Format(ResourcesAWPICEmailInterface.ActiveAlertEmailSubjectLineMessageFormat,
                        activeAlert.Object1Type, activeAlert, activeAlert.CameraName);

                    // The event time is converted to local time and formatted with the current
                    // culture, so the body text depends on the sending machine's settings.
                    mailMessage.Body = String.Format(ResourcesAWPICEmailInterface.ActiveAlertEmailBodyMessageFormat,
                        activeAlert.TimeCode.ToLocalTime().ToString(ResourcesAWPICEmailInterface.ActiveAlertEmailDateFormat, 
                        CultureInfo.CurrentCulture.DateTimeFormat), activeAlert.CameraName, 
                        activeAlert, activeAlert.Severity, activeAlert.Object1Type, activeAlert.Object2Type);

                    mailMessage.From = new MailAddress(awpicEmailConfiguration.EmailAddress, awpicEmailConfiguration.DisplayName);
                    mailMessage.To.Add(emailRecipient.EmailAddress);

                    // sets the priority of this message
                    mailMessage.Priority = emailRecipient.HighPriority ? MailPriority.High : MailPriority.Normal;

                    if (emailRecipient.SendKeyFrame)
                    {
                        // Feature #7461: POP3 Images fail to send as e-mail attachments
                        // Change to stream instead of saving to filesystem prior to sending
                        MemoryStream jpgMemoryStream = new MemoryStream();

                        // Requires Object1 to be present when the key frame is requested; its
                        // bounding box is drawn onto the image in the colours below.
                        EventImage.GetCompleteImageStream(jpgMemoryStream, activeAlert.Image, activeAlert.Object1.BoundingBox.GetRectangle(),
                            BoxForeColor, BoxBackColor);

                        // set stream position to start for SMTP Send call
                        jpgMemoryStream.Seek(0, SeekOrigin.Begin);

                        // The stream is left open because the attachment reads it later, when the
                        // message is sent.
                        mailMessage.Attachments.Add(new Attachment(jpgMemoryStream, new ContentType("image/jpeg")));
                    }

                    mailMessages.Add(mailMessage);
                }
            }

            return mailMessages;
        }
        #region Private Data Members ///////////////////////////////////////

        /// <summary>
        /// Shared by every key frame this class produces.
        /// </summary>
        private static Color BoxForeColor = Color.Red;
        private static Color BoxBackColor = Color.Pink;

        #endregion
    }
}
