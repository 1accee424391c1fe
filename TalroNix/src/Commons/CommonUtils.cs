/*
 * Pulls a host name out of a URL string by splitting it into segments.
 */
namespace TalroNix.Commons
{
    public class CommonUtils
    {
        public static string GetHostFromURL(string url)
        {
            if (url == null)
            {
                return String.Empty;
            }

            var items = url.Split('/')
                .ToList();
            items.RemoveAll(s => s == String.Empty);

            string result = String.Empty;

            if (items.Count > 1)
            {
                result = items[1].Split(':')
                    .ToList()[0];
            }

            return result;
        }
    }
}
