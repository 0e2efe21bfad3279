/*
 * Small helpers that the scraper names beside MainFunctions. The portal's script names are not in
 * these sources, so Scripts holds none.
 */
namespace Functions
{
    public static class MainScripts
    {
        public static readonly string[] Scripts = new string[0];
    }

    public static class TextChecks
    {
        public static bool IsNullOrEmpty(string text) => string.IsNullOrEmpty(text);
    }
}
