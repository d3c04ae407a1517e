// Stand-in for the CMS library: the views import this namespace but call nothing in it.
namespace QuaraNo.Common.Collections
{
    internal static class Imported
    {
    }
}
