/*
 * Holds the resource key that names the menu item style.
 */
namespace QuickBuild.Theme
{
   public static class Menu
   {
      public static string MenuItemStyleKey = "MenuItemStyle";
   }
}
