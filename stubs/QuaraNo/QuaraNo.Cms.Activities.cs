// Stand-in for the CMS library: activities that a site stores, such as a contact request.
using System;
using QuaraNo.Orm.Entities;

namespace QuaraNo.Cms.Activities
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityLabelAttribute : Attribute
    {
        public ActivityLabelAttribute(string label)
        {
            Label = label;
        }

        public string Label { get; }
    }

    public abstract class ActivityBase<T> where T : ActivityBase<T>
    {
        public virtual int Progress { get; set; }

        public virtual string Error { get; set; }

        public virtual void Save(EntityHelper entityHelper, CmsRequestContext requestContext)
        {
            entityHelper.Save(this);
        }
    }
}
