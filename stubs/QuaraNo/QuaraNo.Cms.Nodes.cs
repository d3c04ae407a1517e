// Stand-in for the CMS library: the nodes of the site's structure and the model of a node's page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace QuaraNo.Cms.Nodes
{
    public class SiteNode
    {
        public string Label { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime? Date { get; set; }
        public string Template { get; set; }
        public List<SiteNode> Children { get; set; } = new List<SiteNode>();

        [JsonIgnore]
        public SiteNode Parent { get; set; }

        public string Url
        {
            get { return Parent == null ? "/" : Parent.Url.TrimEnd('/') + "/" + Label; }
        }

        public IEnumerable<SiteNode> Ancestors()
        {
            for (var node = Parent; node != null; node = node.Parent)
            {
                yield return node;
            }
        }

        public IEnumerable<SiteNode> SelfAndDescendants()
        {
            return Children.SelectMany(child => child.SelfAndDescendants()).Prepend(this);
        }

        public SiteNode NodeByLabel(string label)
        {
            return SelfAndDescendants().FirstOrDefault(node => node.Label == label);
        }

        public SiteNode NodeByUrl(string url)
        {
            return SelfAndDescendants().FirstOrDefault(node => string.Equals(node.Url.TrimEnd('/'), url.TrimEnd('/'), StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerable<SiteNode> Search(string term)
        {
            return SelfAndDescendants().Where(node => node.Template != null
                && ((node.Title ?? "").Contains(term, StringComparison.OrdinalIgnoreCase) || (node.Text ?? "").Contains(term, StringComparison.OrdinalIgnoreCase)));
        }
    }

    public class ViewNodeModel
    {
        public SiteNode Node { get; set; }
    }
}
