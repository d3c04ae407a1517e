// Stand-in for the CMS library: a phone number checked by DataAnnotations' phone check.
using System;
using System.ComponentModel.DataAnnotations;

namespace QuaraNo.Cms.Models
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class PhoneNumberAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            return new PhoneAttribute().IsValid(value);
        }
    }
}
