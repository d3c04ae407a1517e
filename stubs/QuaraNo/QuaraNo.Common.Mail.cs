// Stand-in for the CMS library: a mail message handed to the SMTP service.
using System.Collections.Generic;

namespace QuaraNo.Common.Mail
{
    public class SmtpMessageModel
    {
        public List<string> To { get; set; }
        public string Subject { get; set; }
        public string BodyPlain { get; set; }
    }
}
