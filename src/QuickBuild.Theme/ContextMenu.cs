/*
 * Holds the resource key that names the context menu item style.
 */
namespace QuickBuild.Theme
{
   public static class ContextMenu
   {
      public static string MenuItemStyleKey = "ContextMenuItemStyle";
   }
}
