/*
 * Kinds of contact request, numbered from 1 so the default 0 matches none.
 */
namespace QuaraNo.Cms.Asset.Common
{
    public enum ContactRequest
    {
        Contact = 1,
        Question = 2,
        CallMeBack = 3,
    }
}
