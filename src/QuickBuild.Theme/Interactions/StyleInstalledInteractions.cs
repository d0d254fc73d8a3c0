/*
 * Lets a Style install Xaml.Behaviors behaviors and triggers through two attached properties. When
 * either property gets a new list, its change callback copies each entry by cloning it into the
 * element's own Interaction collection, which attaches the copy to that element. The Behaviors and
 * Triggers classes are named, non-generic list types, so markup can declare the lists inside a
 * style setter.
 */
using Microsoft.Xaml.Behaviors;
using System.Collections.Generic;
using System.Windows;

namespace QuickBuild.Theme.Interactions
{
   /// <summary>
   /// A list of <see cref="Microsoft.Xaml.Behaviors.Behavior"/>
   /// </summary>
   public class Behaviors : List<Behavior>
   {
      public Behaviors()
      {
      }
   }

   /// <summary>
   /// A list of <see cref="Microsoft.Xaml.Behaviors.TriggerBase"/>
   /// </summary>
   public class Triggers : List<Microsoft.Xaml.Behaviors.TriggerBase>
   {
      public Triggers()
      {
      }
   }



   public class StyleInstalledInteractions
   {
      /// <summary>
      /// Setting this property clones each behavior in the list into Interaction.GetBehaviors of
      /// the target element.
      /// </summary>
      public static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached (
                              "Behaviors",
                              typeof(Behaviors),
                              typeof(StyleInstalledInteractions),
                              new UIPropertyMetadata(null, OnPropertyBehaviorsChanged));

      public static Behaviors GetBehaviors(DependencyObject obj)
      {
         return (Behaviors)obj.GetValue (BehaviorsProperty);
      }

      public static void SetBehaviors(DependencyObject obj, Behaviors value)
      {
         obj.SetValue (BehaviorsProperty, value);
      }

      static void OnPropertyBehaviorsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         // A null or non-Behaviors value adds nothing. Clearing the property also removes nothing
         // that was added before.
         var behaviors = e.NewValue as Behaviors;

         if (behaviors == null)
             return;

         var dest = Interaction.GetBehaviors (d);

         // A style shares one list instance across every element that uses it, so each element
         // gets clones. Clone returns a Freezable, hence the cast.
         foreach (var behavior in behaviors)
             dest.Add((Behavior)behavior.Clone());
      }


      /// <summary>
      /// Works like BehaviorsProperty, but for triggers, which are copied into
      /// Interaction.GetTriggers.
      /// </summary>
      public static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached (
                              "Triggers",
                              typeof(Triggers),
                              typeof(StyleInstalledInteractions),
                              new UIPropertyMetadata(null, OnPropertyTriggersChanged));

      public static Triggers GetTriggers(DependencyObject obj)
      {
         return (Triggers)obj.GetValue (TriggersProperty);
      }

      public static void SetTriggers(DependencyObject obj, Triggers value)
      {
         obj.SetValue (TriggersProperty, value);
      }

      static void OnPropertyTriggersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var triggers = e.NewValue as Triggers;

         if (triggers == null)
             return;

         var dest = Interaction.GetTriggers(d);

         // The cloning gives each element its own trigger copies, just as the behaviors are given
         // their own copies.
         foreach (var trigger in triggers)
             dest.Add((Microsoft.Xaml.Behaviors.TriggerBase)trigger.Clone());
      }
   }
}
