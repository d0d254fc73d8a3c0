/*
 * Holds the resource key of the standard ListBox item style.
 */
namespace QuickBuild.Theme
{
   public static class ListBoxKeys
   {
      public const string ListBoxItemStyleKey = "StandardListBoxItemStyle";
   }
}
