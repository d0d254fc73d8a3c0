/*
 * Keeps a single-selection ListBox scrolled so that its selected item stays visible. The handler
 * is hooked to SelectionChanged when the behavior is attached and unhooked when it is detached, so
 * it never outlives its attachment.
 */
using Microsoft.Xaml.Behaviors;
using System;
using System.Windows;
using System.Windows.Controls;

namespace QuickBuild.Theme.Interactions
{
   public class ListBoxScrollIntoViewSelectedItemBehavior : Behavior<ListBox>
   {
      protected override void OnAttached()
      {
         base.OnAttached();
         this.AssociatedObject.SelectionChanged += HandleSelectionChanged;
      }

      protected override void OnDetaching()
      {
         base.OnDetaching();
         this.AssociatedObject.SelectionChanged -= HandleSelectionChanged;
      }

      void HandleSelectionChanged( Object sender, SelectionChangedEventArgs e )
      {
         var listBox = this.AssociatedObject;
         // Multiple and Extended selection modes are ignored, because SelectedItem would name only
         // one of several chosen items.
         if( listBox.SelectionMode != SelectionMode.Single )
            return;

         var item = listBox.SelectedItem;
         if( item != null )
         {
            listBox.ScrollIntoView( item );
         }
      }
   }
}
