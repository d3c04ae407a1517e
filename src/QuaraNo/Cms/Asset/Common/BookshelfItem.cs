/*
 * Plain data holder for an icon, a title and a text.
 */
namespace QuaraNo.Cms.Asset.Common
{
    public class BookshelfItem
    {

        public string Icon { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
    }
}
