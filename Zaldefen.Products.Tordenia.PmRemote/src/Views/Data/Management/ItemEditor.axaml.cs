/*
 * Provides a templated control with Header and Content held as styled properties, so a template,
 * styles or bindings can supply both.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Metadata;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management;

public class ItemEditor : TemplatedControl {

    /// <summary>
    /// Reads and writes go through ContentProperty, not a field, so bound or styled values show
    /// here.
    /// </summary>
    [Content]
    public object Content {
        get => this.GetValue(ContentProperty);
        set => this.SetValue(ContentProperty, value);
    }

    public object Header {
        get => this.GetValue(HeaderProperty);
        set => this.SetValue(HeaderProperty, value);
    }

    public static readonly StyledProperty<object> ContentProperty =
        AvaloniaProperty.Register<ItemEditor, object>("Content");

    public static readonly StyledProperty<object> HeaderProperty =
        AvaloniaProperty.Register<ItemEditor, object>("Header");
}
