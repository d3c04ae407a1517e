/*
 * Contact form data checked by DataAnnotations: company, name, email, phone and message are
 * required and subject is optional, with each label key taken from AssetTranslate.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaraNo.Cms.Asset.Common
{
    public class ContactModel
    {
        [Required]
        [AssetTranslate(AssetTranslate.ContactCompany)]
        public virtual string CompanyName { get; set; }

        [Required]
        [AssetTranslate(AssetTranslate.ContactName)]
        public virtual string Name { get; set; }

        [Required]
        [AssetTranslate(AssetTranslate.ContactEmail)]
        [EmailAddress]
        public virtual string Email { get; set; }

        /// <summary>
        /// Phone only checks the format of a value; Required is what rejects an empty one.
        /// </summary>
        [Required]
        [AssetTranslate(AssetTranslate.ContactPhonenumber)]
        [Phone]
        public virtual string Telefoonnr { get; set; }

        [Required]
        [AssetTranslate(AssetTranslate.ContactMessage)]
        public virtual string Message { get; set; }

        [AssetTranslate(AssetTranslate.ContactSubject)]
        public virtual string Subject { get; set; }
    }
}
