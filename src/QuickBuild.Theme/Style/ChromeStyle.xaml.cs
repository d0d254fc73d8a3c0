/*
 * Event handlers for the window chrome template defined in this resource dictionary. Each button
 * or icon handler finds the owning window through ForWindowFromTemplate. That helper does nothing
 * unless the element's TemplatedParent is a Window, so the handlers only work inside a window's
 * template.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace QuickBuild.Theme.Style
{
   public partial class ChromeStyle : ResourceDictionary
   {
      void IconMouseLeftButtonDown( Object sender, MouseButtonEventArgs e )
      {
         // ClickCount of 2 or more means a double-click on the icon, which closes the window.
         if( e.ClickCount > 1 )
            sender.ForWindowFromTemplate( w => SystemCommands.CloseWindow( w ) );
      }
      void IconMouseUp( Object sender, MouseButtonEventArgs e )
      {
         var iconElement = sender as FrameworkElement;
         // The menu is anchored at the bottom-centre of the icon in screen coordinates. For
         // example, a 16x16 icon gives the local point (8,16), so the system menu opens just below
         // the icon.
         var point = iconElement.PointToScreen( new Point( iconElement.ActualWidth / 2, iconElement.ActualHeight ) );
         sender.ForWindowFromTemplate( w => SystemCommands.ShowSystemMenu( w, point ) );
      }
      
      void WindowLoaded( Object sender, RoutedEventArgs e ) { ((Window)sender).ContentRendered += WindowContentRendered; }

      // Needed because of https://connect.microsoft.com/VisualStudio/feedback/details/753610/wpf-window-does-not-remeasure-when-sizetocontent-is-set-causes-properties-content-width-and-height-to-remain-unchanged
      void WindowContentRendered( Object sender, EventArgs e )
      {
         var window = (Window)sender;
         // A manually sized window needs no re-measure, so only size-to-content windows are
         // invalidated.
         if( window.SizeToContent != SizeToContent.Manual )
            window.InvalidateMeasure();
      }
      void CloseButtonClick( Object sender, RoutedEventArgs e ) { sender.ForWindowFromTemplate( w => SystemCommands.CloseWindow( w ) ); }
      void MinButtonClick( Object sender, RoutedEventArgs e )   { sender.ForWindowFromTemplate( w => SystemCommands.MinimizeWindow( w ) ); }
      /// <summary>
      /// Toggles between the two states: a maximized window is restored, and any other state is
      /// maximized.
      /// </summary>
      void MaxButtonClick( Object sender, RoutedEventArgs e )  
      { sender.ForWindowFromTemplate( w => { if( w.WindowState == WindowState.Maximized ) SystemCommands.RestoreWindow( w ); else SystemCommands.MaximizeWindow( w ); } ); }
   }
}
