/*
 * A templated control exposing three untyped slots, Content, Header and Filters, each stored as a
 * styled property; it holds no logic and draws only what an applied control template places.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Styling;


namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management
{
   public class DataManager : TemplatedControl
   {
      public object? Content
      {
         get => GetValue(ContentProperty);
         set => SetValue(ContentProperty, value);
      }

      public object? Header
      {
         get => GetValue(HeaderProperty);
         set => SetValue(HeaderProperty, value);
      }

      public object? Filters
      {
         get => GetValue(FiltersProperty);
         set => SetValue(FiltersProperty, value);
      }

      /// <summary>
      /// Each property above only wraps GetValue and SetValue, so styles and bindings act through
      /// these registrations.
      /// </summary>
      public static readonly StyledProperty<object?> ContentProperty = AvaloniaProperty.Register<DataManager, object?>(nameof(Content));

      public static readonly StyledProperty<object?> HeaderProperty = AvaloniaProperty.Register<DataManager, object?>(nameof(Header));

      public static readonly StyledProperty<object?> FiltersProperty = AvaloniaProperty.Register<DataManager, object?>(nameof(Filters));

   }
}
