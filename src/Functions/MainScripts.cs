/*
 * The portal's script names, which the scraper reads beside MainFunctions. They are not in these
 * sources, so Scripts holds none.
 */
namespace Functions
{
    public static class MainScripts
    {
        public static readonly string[] Scripts = new string[0];
    }
}
