/*
 * A content control that adds a Child styled property and, when its template registers a presenter
 * named PART_ContentPresenter, sets that presenter's horizontal alignment by comparing Content
 * with Child.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Metadata;
using Avalonia.Controls.Presenters;
using Avalonia.Layout;
using Avalonia.Metadata;

namespace Zaldefen.Avalonia.Controls;

[TemplatePart("PART_ContentPresenter", typeof(ContentPresenter))]
[TemplatePart("PART_RecursivePresenter", typeof(ContentControl))]
public class NavNodeView : ContentControl
{
    /// <summary>
    /// Defines the <see cref="Child"/> property.
    /// </summary>
    public static readonly StyledProperty<object?> ChildProperty =
        AvaloniaProperty.Register<NavNodeView, object?>(nameof(Child));

    protected override bool RegisterContentPresenter(ContentPresenter presenter)
    {
        // Read before the base registration; false when Content and Child are the same object or
        // both null.
        var newChildRegistered = !ReferenceEquals(Content, Child);
        base.RegisterContentPresenter(presenter);
   
        if (presenter is ContentPresenter contentPresenter &&
                contentPresenter.Name == "PART_ContentPresenter")
        {
            // When they are the same, the presenter stretches; when they differ, it aligns left.
            contentPresenter.HorizontalAlignment = !newChildRegistered ? HorizontalAlignment.Stretch : HorizontalAlignment.Left;
            return true;
        }

        // Presenters with any other name report false.
        return false;
    }


    /// <summary>
    /// Gets or sets the nested item <see cref="Control"/>.
    /// </summary>
    public object? Child
    {
        get => GetValue(ChildProperty);
        set => SetValue(ChildProperty, value);
    }
}
