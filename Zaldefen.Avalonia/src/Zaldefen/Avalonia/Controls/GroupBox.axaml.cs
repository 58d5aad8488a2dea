/*
 * Gives a headered content control a corner radius and a horizontal header alignment, held as
 * styled properties for its template and styles.
 */
using Avalonia;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;

namespace Zaldefen.Avalonia.Controls;

public class GroupBox : HeaderedContentControl
{
	public CornerRadius CornerRadius { get => GetValue( CornerRadiusProperty ); set => SetValue( CornerRadiusProperty, value ); }
	public HorizontalAlignment HorizontalHeaderAlignment { get => GetValue( HorizontalHeaderAlignmentProperty ); set => SetValue( HorizontalHeaderAlignmentProperty, value ); }

	public GroupBox ()
	{
	}


	/// <summary>
	/// With new, GroupBox.CornerRadiusProperty names this registration instead of
	/// TemplatedControl's, and the CornerRadius accessor above uses it.
	/// </summary>
	public static readonly new StyledProperty<CornerRadius> CornerRadiusProperty = AvaloniaProperty.Register<GroupBox, CornerRadius>( nameof( CornerRadius ) );
	public static readonly StyledProperty<HorizontalAlignment> HorizontalHeaderAlignmentProperty = AvaloniaProperty.Register<GroupBox, HorizontalAlignment>( nameof( HorizontalHeaderAlignment ) );
}
