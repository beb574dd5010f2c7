using System.Net.Mail;

namespace SelvoVan.Interfaces.AlarmWatchPlugIns.AWPICEmail.AWPICEmailInterface
{
    /// <summary>Helpers shared by the AWPICEmail classes.</summary>
    public static class AWPICEmailCommon
    {
        /// <summary>Gets an SmtpClient for the configuration's SMTP server and port.</summary>
        public static SmtpClient GetSmtpClient(AWPICEmailConfiguration awpicEmailConfiguration)
        {
            return new SmtpClient(awpicEmailConfiguration.SmtpServer, awpicEmailConfiguration.SmtpPort);
        }
    }
}
