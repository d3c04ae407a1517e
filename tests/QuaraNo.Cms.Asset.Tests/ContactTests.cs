/*
 * Integration tests of the contact form. They start the site in memory with WebApplicationFactory,
 * point the SMTP settings at a temporary pickup folder and read back the .eml files that
 * SmtpService writes there. Each test builds its own factory through App, whose sender argument
 * becomes Smtp:AddressFrom, and resolves a CmsRequestContext from a new scope. Mail is checked by
 * its raw text, so the tests depend on the headers and the 8-bit body that System.Net.Mail writes.
 * The last test checks the data-annotation rules of ContactModel and SearchNodeModel without the
 * app, and one display name through the app.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using QuaraNo.Cms.Asset.Common;
using QuaraNo.Cms.AssetViews.Common;
using QuaraNo.Orm.Entities;
using Xunit;

namespace QuaraNo.Cms.Asset.Tests
{
    public class ContactTests
    {
        /// <summary>
        /// Because the field is static, every test in the class shares one folder. SmtpService
        /// creates it on the first send, so it need not exist beforehand, and the GUID suffix keeps
        /// separate runs from reading each other's mail.
        /// </summary>
        private static readonly string Pickup = Path.Combine(Path.GetTempPath(), "quarano-mail-" + Guid.NewGuid().ToString("N"));

        private static WebApplicationFactory<Program> App(string sender)
        {
            // UseSetting overrides the configuration of the started site. An empty sender makes
            // CmsRequestContext.Smtp return null, because it rejects settings whose AddressFrom is
            // null or empty; the theory below uses this for its missing-profile case.
            return new WebApplicationFactory<Program>().WithWebHostBuilder(builder => builder.UseSetting("Smtp:PickupDirectory", Pickup).UseSetting("Smtp:AddressFrom", sender));
        }

        private static CmsRequestContext RequestContext(WebApplicationFactory<Program> app)
        {
            // AddCms registers CmsRequestContext as scoped, so it is resolved from a fresh scope
            // and not from the root provider, and each call gives a new instance.
            return app.Services.CreateScope().ServiceProvider.GetRequiredService<CmsRequestContext>();
        }

        private static string SentMail()
        {
            // Single throws unless exactly one file is waiting, so every send must be followed by
            // SentMail before the next send. Deleting the file leaves the shared folder empty for
            // the next check.
            var file = Directory.GetFiles(Pickup).Single();
            var mail = File.ReadAllText(file);
            File.Delete(file);
            return mail;
        }

        private static string[] Invalid(object model)
        {
            var results = new List<ValidationResult>();
            // With validateAllProperties set to true the validator checks every attribute, such as
            // formats and lengths, and not only Required. The member names come back in the order
            // of the results, and Assert.Equal compares the arrays in that order.
            Validator.TryValidateObject(model, new ValidationContext(model), results, true);
            return results.SelectMany(result => result.MemberNames).ToArray();
        }

        [Fact]
        public void SaveAndSendMailsTheMessageToSendToElseTheRecipientElseTheSender()
        {
            using (var app = App("website@example.nl"))
            {
                // The address has spaces on both sides and the expected Reply-To below has none,
                // so the send path must trim it. The CRLF line breaks of the message must reach
                // the mail body unchanged.
                var activity = new ContactActivity { Name = "Jan Jansen", Email = " jan@example.nl ", Message = "Eerste regel\r\nTweede regel" };

                // This overload gets only the context, so the mail is expected to go to the
                // sender, Smtp:AddressFrom. Success is expected to set Progress to 100 and keep
                // the Message-ID that SendMessage returns.
                Assert.True(activity.SaveAndSend(RequestContext(app)));
                Assert.Equal(100, activity.Progress);
                Assert.NotNull(activity.MsgId);
                var mail = SentMail();
                // The body can be found as plain text because SendMessage sets an 8-bit transfer
                // encoding, which leaves it unencoded in the .eml. SendMessage adds a Reply-To
                // only from the settings' AddressReplyTo, and none is configured here, so the
                // expected line requires the settings passed to it to carry the sender's name and
                // trimmed address.
                foreach (var line in new[] { "To: website@example.nl", "Subject: Contact formulier website", "Reply-To: \"Jan Jansen\" <jan@example.nl>", "Eerste regel\r\nTweede regel" })
                {
                    Assert.Contains(line, mail);
                }

                // A recipient argument takes precedence over the sender.
                Assert.True(activity.SaveAndSend(EntityHelper.Create(), RequestContext(app), "info@example.nl"));
                Assert.Contains("To: info@example.nl", SentMail());
                // A non-empty SendTo list wins over the recipient argument, which completes the
                // order named by the test: SendTo, then recipient, then sender.
                activity.SendTo = new List<string> { "verkoop@example.nl" };
                Assert.True(activity.SaveAndSend(EntityHelper.Create(), RequestContext(app), "info@example.nl"));
                Assert.Contains("To: verkoop@example.nl", SentMail());
            }
        }

        /// <summary>
        /// In the first case the empty sender makes Smtp return null. In the second the expected
        /// text is the FormatException message that System.Net.Mail's MailAddress gives for a
        /// malformed address in an English runtime. Both texts are matched exactly.
        /// </summary>
        [Theory]
        [InlineData("", "jan@example.nl", "Missing smtp profile")]
        [InlineData("website@example.nl", "geen adres", "The specified string is not in the form required for an e-mail address.")]
        public void SaveAndSendStoresTheErrorWhenNothingIsSent(string sender, string email, string error)
        {
            using (var app = App(sender))
            {
                var activity = new ContactActivity { Name = "Jan", Email = email, Message = "Hallo" };

                Assert.False(activity.SaveAndSend(RequestContext(app)));
                // A failure is expected to return false, set Progress to -1 and keep the message
                // in Error instead of throwing.
                Assert.Equal(-1, activity.Progress);
                Assert.Equal(error, activity.Error);
            }
        }

        [Fact]
        public void ModelsRequireTheirFieldsCheckFormatsAndHaveTranslatedLabels()
        {
            // A new ContactModel has every field unset, so each of the five required fields fails
            // once, and they appear in the order the validator reports them.
            Assert.Equal(new[] { "CompanyName", "Name", "Email", "Telefoonnr", "Message" }, Invalid(new ContactModel()));
            // Here only the format checks fail: 'geen adres' is not an email address and 'bel me'
            // is not a phone number, while the other fields pass.
            Assert.Equal(new[] { "Email", "Telefoonnr" }, Invalid(new ContactModel { CompanyName = "Voorbeeld BV", Name = "Jan", Email = "geen adres", Telefoonnr = "bel me", Message = "Hallo" }));
            Assert.Empty(Invalid(new ContactModel { CompanyName = "Voorbeeld BV", Name = "Jan", Email = "jan@example.nl", Telefoonnr = "010-1234567", Message = "Hallo" }));
            // An empty term and one of 101 characters fail, and exactly 100 characters pass, which
            // fixes the upper length limit of the search term at 100.
            Assert.Equal(new[] { "Search" }, Invalid(new SearchNodeModel { Search = "" }));
            Assert.Equal(new[] { "Search" }, Invalid(new SearchNodeModel { Search = new string('a', 101) }));
            Assert.Empty(Invalid(new SearchNodeModel { Search = new string('a', 100) }));

            using (var app = new WebApplicationFactory<Program>())
            {
                // The label is read from the started app's IModelMetadataProvider, the source the
                // views use, and must equal the translated resource string.
                var metadata = app.Services.GetRequiredService<IModelMetadataProvider>().GetMetadataForProperty(typeof(ContactModel), "Telefoonnr");
                Assert.Equal(AssetTranslate.ContactPhonenumber, metadata.DisplayName);
            }
        }
    }
}
