using System.Windows;

namespace QuickBuild.Theme.Style
{
   /*
    * Assumes that the TemplatedParent of the element is the window.
    * This works fine IF the element is inside the window's chrome template.
    */
   internal static class LocalExtensions
   {
      /// <summary>
      /// The action runs only when TemplatedParent is a Window. The cast throws if the object is
      /// not a FrameworkElement.
      /// </summary>
      public static void ForWindowFromTemplate( this object templateFrameworkElement, System.Action<Window> action )
      {
         if( ((FrameworkElement)templateFrameworkElement).TemplatedParent is Window w)
            action( w );
      }
      /// <summary>
      /// Zero until the native window has been created.
      /// </summary>
      public static System.IntPtr GetWindowHandle(this Window window) => new System.Windows.Interop.WindowInteropHelper(window).Handle;
   }
}
