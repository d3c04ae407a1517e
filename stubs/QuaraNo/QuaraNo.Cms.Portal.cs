// Stand-in for the CMS library: the site's structure, read from the JSON file of the setting
// Cms:Site, and the view settings DisableSocialMedia and DisableTracking.
using System.IO;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using QuaraNo.Cms.Nodes;

namespace QuaraNo.Cms.Portal
{
    public class SiteStructureHelper
    {
        private readonly SiteNode root;

        public SiteStructureHelper(IConfiguration configuration, IWebHostEnvironment environment)
        {
            var file = Path.GetFullPath(configuration["Cms:Site"], environment.ContentRootPath);
            root = JsonSerializer.Deserialize<SiteNode>(File.ReadAllText(file), JsonSerializerOptions.Web);
            Link(root);
        }

        private static void Link(SiteNode node)
        {
            foreach (var child in node.Children)
            {
                child.Parent = node;
                Link(child);
            }
        }

        public SiteNode Container()
        {
            return root;
        }
    }

    public class CmsViewHelper
    {
        private readonly IConfiguration configuration;

        public CmsViewHelper(IConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public bool DisableSocialMedia
        {
            get { return configuration.GetValue<bool>("Cms:DisableSocialMedia"); }
        }

        public bool DisableTracking
        {
            get { return configuration.GetValue<bool>("Cms:DisableTracking"); }
        }
    }
}
