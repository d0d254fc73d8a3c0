// Stand-in for the Microsoft.Xaml.Behaviors.Wpf package, which is not served here: only what QuickBuild.Theme calls.
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
   public abstract class AttachableObject : Freezable
   {
      protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance( GetType() );

      protected DependencyObject AssociatedObject { get; private set; }

      /// <summary>
      /// Attach here only stores the object and calls OnAttached; the library's version throws when
      /// the behavior is already attached to another object or the object is not of its associated
      /// type.
      /// </summary>
      internal void Attach( DependencyObject obj )
      {
         AssociatedObject = obj;
         OnAttached();
      }

      internal void Detach()
      {
         OnDetaching();
         AssociatedObject = null;
      }

      protected virtual void OnAttached()
      {
      }

      protected virtual void OnDetaching()
      {
      }
   }

   public abstract class Behavior : AttachableObject
   {
   }

   public abstract class Behavior<T> : Behavior where T : DependencyObject
   {
      protected new T AssociatedObject => (T)base.AssociatedObject;
   }

   public abstract class TriggerBase : AttachableObject
   {
   }

   /// <summary>
   /// The behaviors or triggers of one object: adding one attaches it to that object, removing it detaches it.
   /// </summary>
   public class AttachableCollection<T> : Collection<T> where T : AttachableObject
   {
      readonly DependencyObject _owner;

      internal AttachableCollection( DependencyObject owner )
      {
         _owner = owner;
      }

      protected override void InsertItem( int index, T item )
      {
         base.InsertItem( index, item );
         item.Attach( _owner );
      }

      protected override void RemoveItem( int index )
      {
         this[index].Detach();
         base.RemoveItem( index );
      }
   }

   public static class Interaction
   {
      static readonly ConditionalWeakTable<DependencyObject, AttachableCollection<Behavior>> _behaviors = new();
      static readonly ConditionalWeakTable<DependencyObject, AttachableCollection<TriggerBase>> _triggers = new();

      public static AttachableCollection<Behavior> GetBehaviors( DependencyObject obj )
      {
         return _behaviors.GetValue( obj, o => new AttachableCollection<Behavior>( o ) );
      }

      public static AttachableCollection<TriggerBase> GetTriggers( DependencyObject obj )
      {
         return _triggers.GetValue( obj, o => new AttachableCollection<TriggerBase>( o ) );
      }
   }
}
