/*
 * Flattens the light theme into one ResourceDictionary, built lazily on first access to Resources.
 * The dictionaries merged into the root are walked depth first, and each nested dictionary is
 * visited before the entries of the dictionary that holds it.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Collections.Generic;

namespace QuickBuild.Theme
{
   public sealed class QuickBuildTheme
   {
      /// <summary>
      /// Holds the Source URIs already walked, so a dictionary merged in several places is copied
      /// only once.
      /// </summary>
      static readonly HashSet<Object> _indirections =new HashSet<Object>();

      static QuickBuildTheme _theme;
      ResourceDictionary _resources;

      QuickBuildTheme() { LoadThemes(); }

      void LoadThemes()
      {
         _resources = new ResourceDictionary();
         var themeResource = new ResourceDictionary
         {
            Source = new Uri("pack://application:,,,/QuickBuild.Theme;component/LightTheme.xaml" )
         };
         
         // Only the root's merged dictionaries are walked. Keys declared directly in the root file
         // are not copied.
         foreach( ResourceDictionary md in themeResource.MergedDictionaries )
         {
            AppendResources(md, _resources);
         }
         
         // The set is only read during the walk above, so it is emptied afterwards on a
         // thread-pool task.
         Task.Run( () => { _indirections.Clear(); } );
      }

      public static ResourceDictionary Resources => (_theme ??= new QuickBuildTheme())._resources;
      
      static void AppendResources( ResourceDictionary md, ResourceDictionary resources )
      {
         foreach( ResourceDictionary mdm in md.MergedDictionaries )
         {
            // A dictionary with no Source is always walked. A Source seen before is skipped.
            if( mdm.Source == null || !_indirections.Contains( mdm.Source ) )
            {
               _indirections.Add( mdm.Source );
               AppendResources( mdm, resources );
            }
         }
         foreach( System.Collections.DictionaryEntry r in md )
         {
            // The first key added wins. Nested dictionaries are appended first, so if A merges B
            // and both define "Brush", B's value is kept.
            if( !resources.Contains( r.Key ) )
               resources.Add( r.Key, r.Value );
         }
      }
   }
}
