/*
 * Holds the resource key that names the status bar item style.
 */
namespace QuickBuild.Theme
{
    public static class StatusBar
    {
        public const string StatusBarItemStyleKey = "StatusBarItemStyle";
    }
}
