// Stand-in for the CMS's SMTP service: System.Net.Mail writes each message as an .eml file into
// the pickup folder named in the settings.
using System;
using System.IO;
using System.Net.Mail;
using System.Net.Mime;
using QuaraNo.Common.Mail;

namespace QuaraNo.Cms.Smtp
{
    public class SmtpSettings
    {
        public string AddressFrom { get; set; }
        public string AddressReplyTo { get; set; }
        public string PickupDirectory { get; set; }
    }

    public interface ISmtpService
    {
        string SendMessage(SmtpSettings settings, SmtpMessageModel message);
    }

    public class SmtpService : ISmtpService
    {
        public string SendMessage(SmtpSettings settings, SmtpMessageModel message)
        {
            var msgId = $"<{Guid.NewGuid():N}@{new MailAddress(settings.AddressFrom).Host}>";
            using (var mail = new MailMessage { From = new MailAddress(settings.AddressFrom), Subject = message.Subject, Body = message.BodyPlain, BodyTransferEncoding = TransferEncoding.EightBit })
            using (var client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory })
            {
                message.To.ForEach(to => mail.To.Add(to));
                if (!string.IsNullOrEmpty(settings.AddressReplyTo))
                {
                    mail.ReplyToList.Add(settings.AddressReplyTo);
                }
                mail.Headers.Add("Message-ID", msgId);
                client.PickupDirectoryLocation = Directory.CreateDirectory(settings.PickupDirectory).FullName;
                client.Send(mail);
            }
            return msgId;
        }
    }
}
