// Stand-in for the CMS library: string helpers.
namespace QuaraNo.Common.Extensions
{
    public static class StringExtensions
    {
        public static string Slim(this string value)
        {
            return value?.Trim();
        }
    }
}
