/*
 * Attribute for fields and properties that pairs a key with AssetTranslate as the resource type,
 * building on CommonDisplayNameAttribute.
 */
using System;
using QuaraNo.Common.Localization;

namespace QuaraNo.Cms.Asset
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class AssetTranslateAttribute : CommonDisplayNameAttribute
    {
        public AssetTranslateAttribute()
        {
            this.ResourceType = typeof(AssetTranslate);
        }

        /// <summary>
        /// Chains to the parameterless constructor, so ResourceType is set before Name.
        /// </summary>
        public AssetTranslateAttribute(string name) : this()
        {
            this.Name = name;
        }
    }
}
