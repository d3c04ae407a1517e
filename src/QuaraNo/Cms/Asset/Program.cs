namespace QuaraNo.Cms.Asset
{
    public class Program
    {
        /// <summary>
        /// Entry point with an empty body, so running the assembly does nothing and exits at once.
        /// </summary>
        public static void Main(string[] args)
        {
        }
    }
}
