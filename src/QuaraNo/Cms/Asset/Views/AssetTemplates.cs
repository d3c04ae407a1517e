/*
 * App-relative Razor view paths for the asset templates, grouped by nested class into partials,
 * forms, the shared layout and page views, so code refers to constants rather than literal paths.
 */
namespace QuaraNo.Cms.Asset.Views
{
    public class AssetTemplates
    {
        public class Partial {
            public const string Header = "~/Views/AssetTemplates/Partial/Header.cshtml";
            public const string BreadCrumbs = "~/Views/AssetTemplates/Partial/Breadcrumbs.cshtml";
            /// <summary>
            /// The Footer folder and the lower-case file names must match the files on disk
            /// wherever file lookups are case-sensitive.
            /// </summary>
            public const string Spacer = "~/Views/AssetTemplates/Partial/Footer/spacer.cshtml";
            public const string BoxesSiteOwner = "~/Views/AssetTemplates/Partial/Footer/boxes-siteowner.cshtml";
            public const string SliderFullWidth = "~/Views/AssetTemplates/Partial/slider-full-width.cshtml";
            /// <summary>
            /// Holds the same path as ViewNode.SearchNodes, so moving that view means updating
            /// both.
            /// </summary>
            public const string SearchNodes = "~/Views/AssetTemplates/ViewNode/SearchNodes.cshtml";

        }
        public class Forms
        {
            public const string SearchForm = "~/Views/AssetTemplates/Forms/SearchForm.cshtml";

        }
        public class Shared
        {
            public const string Layout = "~/Views/AssetTemplates/Shared/Layout.cshtml";
        }

        public class ViewNode
        {
            public const string Article = "~/Views/AssetTemplates/ViewNode/Article.cshtml";
            public const string NewsOverview = "~/Views/AssetTemplates/ViewNode/News-overview.cshtml";
            public const string SearchNodes = "~/Views/AssetTemplates/ViewNode/SearchNodes.cshtml";
            public const string SimplePage = "~/Views/AssetTemplates/ViewNode/SimplePage.cshtml";
            public const string SimplePageBreadCrumbs = "~/Views/AssetTemplates/ViewNode/SimplePageBreadCrumbs.cshtml";


        }
    }
}
