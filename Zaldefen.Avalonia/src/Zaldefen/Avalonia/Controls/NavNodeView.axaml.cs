/*
 * Adds a nullable Child styled property to a content control, next to the inherited Content; it
 * starts as null because no default is registered.
 */
using Avalonia;
using Avalonia.Controls;

namespace Zaldefen.Avalonia.Controls;

public class NavNodeView : ContentControl
{
	public object? Child { get => GetValue( ChildProperty ); set => SetValue( ChildProperty, value ); }

	public NavNodeView ()
	{
	}

	public static readonly new StyledProperty<object?> ChildProperty = AvaloniaProperty.Register<NavNodeView, object?>( nameof( Child ) );
}
