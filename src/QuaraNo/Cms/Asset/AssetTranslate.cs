/*
 * String keys for the contact form's labels; AssetTranslateAttribute uses this class as its
 * ResourceType, and ContactModel passes these keys as attribute names.
 */
namespace QuaraNo.Cms.Asset
{
    public class AssetTranslate
    {

        public const string ContactCompany = "contact_company";

        public const string ContactName = "contact_name";

        public const string ContactEmail = "contact_email";

        public const string ContactPhonenumber = "contact_phonenumber";

        public const string ContactMessage = "contact_message";

        public const string ContactSubject = "contact_subject";
        public const string ContactSubscribeNewsletter = "contact_subscribe_newsletter";
    }
}
