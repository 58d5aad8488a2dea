/*
 * Builds the visual trees for a GroupBox control, with a bold header presenter showing the
 * control's Header above a bordered presenter showing its Content. The grid variant puts the
 * header in an auto-sized row and lets the border fill the remaining star row, taking its corner
 * radius from the GroupBox. The stack variant sizes the border to its content and fixes its corner
 * radius at 3. Both variants share the header and content helpers and take background, border and
 * padding from the owner through template bindings.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Media;

namespace Zaldefen.Avalonia.Controls
{
    internal static class GroupBoxTemplates
    {
        /// <summary>
        /// The lambda ignores owner and scope and builds a new tree on each call, so no controls
        /// are shared between GroupBox instances.
        /// </summary>
        public static IControlTemplate GridTemplate { get; } =
            new FuncControlTemplate<GroupBox>((owner, scope) => BuildGrid());

        public static IControlTemplate StackTemplate { get; } =
            new FuncControlTemplate<GroupBox>((owner, scope) => BuildStack());

        private static Control BuildGrid()
        {
            var grid = new Grid { RowDefinitions = new RowDefinitions("Auto,*") };
            grid.Children.Add(CreateHeader());

            var border = new Border();
            grid.Children.Add(border);
            // Without this the border would default to row 0 and overlap the header.
            Grid.SetRow(border, 1);
            border.Bind(Border.BackgroundProperty, new TemplateBinding(TemplatedControl.BackgroundProperty));
            border.Bind(Border.BorderBrushProperty, new TemplateBinding(TemplatedControl.BorderBrushProperty));
            border.Bind(Border.BorderThicknessProperty, new TemplateBinding(TemplatedControl.BorderThicknessProperty));
            border.Bind(Border.CornerRadiusProperty, new TemplateBinding(GroupBox.CornerRadiusProperty));
            border.Bind(Decorator.PaddingProperty, new TemplateBinding(TemplatedControl.PaddingProperty));
            border.Child = CreateContent();

            return grid;
        }

        private static Control BuildStack()
        {
            var panel = new StackPanel();
            panel.Children.Add(CreateHeader());

            var border = new Border();
            // A StackPanel gives the border only its content's height, unlike the grid's star row.
            panel.Children.Add(border);
            border.Bind(Border.BackgroundProperty, new TemplateBinding(TemplatedControl.BackgroundProperty));
            border.Bind(Border.BorderBrushProperty, new TemplateBinding(TemplatedControl.BorderBrushProperty));
            border.Bind(Border.BorderThicknessProperty, new TemplateBinding(TemplatedControl.BorderThicknessProperty));
            border.CornerRadius = new CornerRadius(3, 3, 3, 3);
            border.Bind(Decorator.PaddingProperty, new TemplateBinding(TemplatedControl.PaddingProperty));
            border.Child = CreateContent();

            return panel;
        }

        private static ContentPresenter CreateHeader()
        {
            var header = new ContentPresenter();
            // The global prefix is needed because inside Zaldefen.Avalonia.Controls a bare
            // Avalonia would resolve to Zaldefen.Avalonia. The weight is inherited by text inside
            // the header only, not by the content presenter beside it.
            global::Avalonia.Controls.Documents.TextElement.SetFontWeight(header, FontWeight.Bold);
            header.Bind(ContentPresenter.ContentProperty, new TemplateBinding(HeaderedContentControl.HeaderProperty));
            return header;
        }

        private static ContentPresenter CreateContent()
        {
            var content = new ContentPresenter();
            content.Bind(ContentPresenter.ContentProperty, new TemplateBinding(ContentControl.ContentProperty));
            return content;
        }
    }
}
