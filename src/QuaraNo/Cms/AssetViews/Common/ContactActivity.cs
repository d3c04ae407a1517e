/*
 * Records a contact-form submission as an activity, builds a plain-text mail body from its fields
 * and sends it through the request's SMTP service. The SaveAndSend overloads all end in the one
 * that takes a recipient. That overload saves the record before and after sending, so the stored
 * Progress, Error and MsgId show the outcome. It reports success only when Progress reaches 100.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Mail;
using System.Text;
using QuaraNo.Cms.Activities;
using QuaraNo.Cms.Models;
using QuaraNo.Cms.Smtp;
using QuaraNo.Common.Extensions;
using QuaraNo.Common.Mail;
using QuaraNo.Orm.Entities;

namespace QuaraNo.Cms.AssetViews.Common
{
    [ActivityLabel("Contact")]
    public class ContactActivity : ActivityBase<ContactActivity>
    {
        public virtual string Subject { get; set; }

        public virtual string CompanyName { get; set; }

        [Required]
        public virtual string Name { get; set; }

        [Required, EmailAddress]
        public virtual string Email { get; set; }

        [PhoneNumber]
        public virtual string Phone { get; set; }

        [Required]
        public virtual string Message { get; set; }

        public virtual string MsgId { get; set; }

        public virtual string UrlReferrer { get; set; }

        public virtual string IP { get; set; }

        public virtual string Gclid { get; set; }

        public virtual Dictionary<string, string> Additional { get; set; }

        public virtual List<string> SendTo { get; set; }

        /// <summary>
        /// Opens its own EntityHelper for the length of the call and disposes it afterwards.
        /// </summary>
        public virtual bool SaveAndSend(CmsRequestContext requestContext)
        {
            using (var entityHelper = EntityHelper.Create())
            {
                return SaveAndSend(entityHelper, requestContext);
            }
        }

        public virtual bool SaveAndSend(EntityHelper entityHelper, CmsRequestContext requestContext)
        {
            // Passes a null recipient, so mail goes to SendTo if set, or else to the SMTP
            // profile's from address.
            return SaveAndSend(entityHelper, requestContext, null);
        }

        /// <summary>
        /// Subject, CompanyName, Name, Email and Phone lines are left out when null or empty.
        /// Referrer, timestamp and message lines are always written, and fallback text replaces a
        /// null Message.
        /// </summary>
        protected virtual string CreateMessage()
        {
            var messageBuilder = new StringBuilder();

            messageBuilder.Append("Op de website is het onderstaande bericht ingevuld:").AppendLine().AppendLine();
            if (!string.IsNullOrEmpty(Subject))
            {
                messageBuilder.Append($"Onderwerp: {Subject}").AppendLine().AppendLine();
            }
            if (!string.IsNullOrEmpty(CompanyName))
            {
                messageBuilder.Append($"Bedrijfsnaam: {CompanyName}").Append("  ").AppendLine();
            }
            if (!string.IsNullOrEmpty(Name))
            {
                messageBuilder.Append($"Naam: {Name}").Append("  ").AppendLine();
            }
            if (!string.IsNullOrEmpty(Email))
            {
                messageBuilder.Append($"Email: {Email}").Append("  ").AppendLine();
            }
            if (!string.IsNullOrEmpty(Phone))
            {
                messageBuilder.Append($"Telnr.: {Phone}").Append("  ").AppendLine();
            }
            messageBuilder.Append($"Referrer: {UrlReferrer ?? ""}").Append("  ").AppendLine();
            messageBuilder.Append($"Geschreven op: {DateTime.Now}").Append("  ").AppendLine();
            messageBuilder.Append("Bericht:").AppendLine().Append("  ").AppendLine();
            messageBuilder.Append(Message ?? "Geen bericht").AppendLine();

            return messageBuilder.ToString();
        }

        public virtual bool SaveAndSend(EntityHelper entityHelper, CmsRequestContext requestContext, string recipient)
        {
            // Progress 1 is saved first to mark the send as started, so a record interrupted
            // mid-send is neither 100 nor -1.
            Progress = 1;
            Save(entityHelper, requestContext);
            try
            {
                SmtpSettings smtpSettings = requestContext.Smtp();
                // Thrown inside the try, so a missing profile is stored as Error with Progress -1
                // and does not propagate to the caller.
                if (null == smtpSettings) throw new Exception("Missing smtp profile");
                if (!string.IsNullOrEmpty(Email) && !string.IsNullOrEmpty(Name))
                {
                    // Email and Name go through Slim before MailAddress parses them. A malformed
                    // address throws and ends in the catch block, so nothing is sent.
                    smtpSettings.AddressReplyTo = new MailAddress(Email.Slim(), Name.Slim()).ToString();
                }
                else if (!string.IsNullOrEmpty(Email))
                {
                    smtpSettings.AddressReplyTo = new MailAddress(Email.Slim()).ToString();
                }
                var message = CreateMessage();
                var smtpService = requestContext.GetService<ISmtpService>();
                MsgId = smtpService.SendMessage(
                    smtpSettings,
                    new SmtpMessageModel()
                    {
                        To = SendTo ?? new List<string>(){
                    recipient ?? smtpSettings.AddressFrom
                    },
                        Subject = "Contact formulier website",
                        BodyPlain = message
                    }
                    );
                Progress = 100;
            }
            catch (Exception exception)
            {
                Progress = -1;
                Error = exception.Message;
            }
            // The second save persists Progress, Error and MsgId whether the send succeeded or
            // failed.
            Save(entityHelper, requestContext);
            // Here Progress is 100 after a send or -1 after a caught exception, so this is true
            // only for a completed send.
            return Progress == 100;
        }
    }
}
