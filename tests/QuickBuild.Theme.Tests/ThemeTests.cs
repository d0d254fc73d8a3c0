/*
 * These tests read the theme's XAML from an "xaml" folder in the test output and check it against
 * the built theme assembly. MergedFrom follows MergedDictionaries from LightTheme.xaml, recursing
 * into each newly found file, and both tests begin with its result. The first test checks that
 * four style keys exposed by the assembly resolve to styles with the expected TargetType. It also
 * checks that every walked file was compiled into the assembly. The second test checks that
 * ChromeWindowStyle wires up the window's loaded, icon and caption-button handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml.Linq;
using Xunit;

namespace QuickBuild.Theme.Tests
{
   public class ThemeTests
   {
      static readonly XNamespace _wpf = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
      static readonly XNamespace _x = "http://schemas.microsoft.com/winfx/2006/xaml";
      static readonly string _xamlFolder = Path.Combine( AppContext.BaseDirectory, "xaml" );

      // The dictionaries that QuickBuildTheme.AppendResources walks from LightTheme.xaml, each once, by their path in the project.
      static Dictionary<string, XDocument> MergedFrom( string file, Dictionary<string, XDocument> found )
      {
         foreach( var merged in XDocument.Load( file ).Root.Elements( _wpf + "ResourceDictionary.MergedDictionaries" ).Elements() )
         {
            // Each Source is resolved against the folder of the file that names it, so nested
            // dictionaries may use paths relative to themselves.
            var source = Path.GetFullPath( (string)merged.Attribute( "Source" ), Path.GetDirectoryName( file ) );
            // TryAdd is false for a path already found, so a dictionary merged from two places is
            // walked once and a cycle ends; forward slashes make keys such as
            // "Style/ChromeStyle.xaml" match on any platform.
            if( found.TryAdd( Path.GetRelativePath( _xamlFolder, source ).Replace( '\\', '/' ), XDocument.Load( source ) ) )
               MergedFrom( source, found );
         }
         return found;
      }

      static Dictionary<string, XDocument> MergedFromLightTheme() => MergedFrom( Path.Combine( _xamlFolder, "LightTheme.xaml" ), new() );

      [Fact]
      public void LightThemeMergesAStyleForEveryKeyAndTheBuildCompilesIt()
      {
         var merged = MergedFromLightTheme();
         var styles = new Dictionary<string, string>();
         // TryAdd keeps one style per key, so a duplicate key neither throws nor replaces it.
         foreach( var style in merged.Values.SelectMany( d => d.Root.Elements( _wpf + "Style" ) ) )
            styles.TryAdd( (string)style.Attribute( _x + "Key" ), (string)style.Attribute( "TargetType" ) );

         Assert.Equal( "MenuItem", styles[Menu.MenuItemStyleKey] );
         Assert.Equal( "MenuItem", styles[ContextMenu.MenuItemStyleKey] );
         Assert.Equal( "ListBoxItem", styles[ListBoxKeys.ListBoxItemStyleKey] );
         Assert.Equal( "StatusBarItem", styles[StatusBar.StatusBarItemStyleKey] );

         // The WPF build stores compiled XAML in g.resources as .baml under lowercased paths, so
         // "Style/ChromeStyle.xaml" must appear as "style/chromestyle.baml".
         using var reader = new ResourceReader( typeof( Menu ).Assembly.GetManifestResourceStream( "QuickBuild.Theme.g.resources" ) );
         var compiled = reader.Cast<DictionaryEntry>().Select( e => (string)e.Key ).ToList();
         foreach( var path in merged.Keys.Append( "LightTheme.xaml" ) )
            Assert.Contains( Path.ChangeExtension( path, ".baml" ).ToLowerInvariant(), compiled );
      }

      [Fact]
      public void LightThemeMergesTheWindowChromeWithEveryHandlerHookedUp()
      {
         // The indexer throws, failing the test, if ChromeStyle.xaml is not reached from
         // LightTheme.xaml.
         var chrome = MergedFromLightTheme()["Style/ChromeStyle.xaml"];
         var style = chrome.Root.Elements( _wpf + "Style" ).Single( s => (string)s.Attribute( _x + "Key" ) == "ChromeWindowStyle" );
         Assert.Equal( "Window", (string)style.Attribute( "TargetType" ) );

         // Attributes anywhere in the style give pairs such as "Click=MinButtonClick" from
         // template elements, but an EventSetter yields "Event=Loaded", hence the separate
         // Event=Handler pairs; Subset passes when all six expected pairs occur, ignoring extras.
         var hooks = style.Descendants().SelectMany( e => e.Attributes() ).Select( a => a.Name.LocalName + "=" + a.Value )
            .Concat( style.Elements( _wpf + "EventSetter" ).Select( e => e.Attribute( "Event" ).Value + "=" + e.Attribute( "Handler" ).Value ) );
         Assert.Subset( hooks.ToHashSet(), new HashSet<string> { "Loaded=WindowLoaded", "MouseLeftButtonDown=IconMouseLeftButtonDown", "MouseUp=IconMouseUp",
            "Click=MinButtonClick", "Click=MaxButtonClick", "Click=CloseButtonClick" } );
      }
   }
}
