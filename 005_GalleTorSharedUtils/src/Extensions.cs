/*
 * Strips dots and spaces from a barcode string; null input returns null.
 */
namespace GalleTor.Shared.Utils
{
    public static class Extensions
    {
        public static string FormataCodBarras(this string value)
        {
            return value?.Replace(".", string.Empty)
                .Replace(" ", string.Empty)
                .Trim();
        }
    }
}
