// Stand-in for the CMS library: a display name taken from a translation key. It has no
// translations, so the label is the key itself.
using System;
using System.ComponentModel;

namespace QuaraNo.Common.Localization
{
    public class CommonDisplayNameAttribute : DisplayNameAttribute
    {
        public Type ResourceType { get; set; }

        public string Name { get; set; }

        public override string DisplayName
        {
            get { return Name; }
        }
    }
}
