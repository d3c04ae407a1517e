/*
 * One search hit: a title, a link, a description and an article date that may be null.
 */
using System;

namespace QuaraNo.Cms.Asset.Common
{
    public class SearchNodeResultModel
    {
        public string Title { get; set; }
        public string Url { get; set; }
        public string Description { get; set; }
        public DateTime? DateArticle { get; set; }
    }
}
