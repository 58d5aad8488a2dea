/*
 * Stand-in for OxyPlot.Avalonia's PlotView: an Avalonia control with a bindable Model that is the
 * model's IPlotView, so PlotModel.InvalidatePlot redraws it. The model is drawn by OxyPlot.SkiaSharp
 * into a PNG at the control's size and shown as an Avalonia bitmap. No tracker, zoom or pan.
 */
using System;
using System.IO;
using global::Avalonia;
using global::Avalonia.Controls;
using global::Avalonia.Media;
using global::Avalonia.Media.Imaging;
using global::Avalonia.Threading;

namespace OxyPlot.Avalonia
{
    public class PlotView : Control, IPlotView
    {
        public static readonly StyledProperty<PlotModel> ModelProperty =
            AvaloniaProperty.Register<PlotView, PlotModel>(nameof(Model));

        private Bitmap image;
        private bool dirty = true;

        public PlotModel Model
        {
            get => GetValue(ModelProperty);
            set => SetValue(ModelProperty, value);
        }

        public PlotModel ActualModel => Model;
        Model IView.ActualModel => Model;
        public IController ActualController => null;
        public OxyRect ClientArea => new OxyRect(0, 0, Bounds.Width, Bounds.Height);

        protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
        {
            base.OnPropertyChanged(change);
            if (change.Property == ModelProperty)
            {
                ((IPlotModel)change.OldValue)?.AttachPlotView(null);
                ((IPlotModel)change.NewValue)?.AttachPlotView(this);
                InvalidatePlot(true);
            }
        }

        public void InvalidatePlot(bool updateData = true)
        {
            dirty = true;
            Dispatcher.UIThread.Post(InvalidateVisual);
        }

        public override void Render(DrawingContext context)
        {
            base.Render(context);
            var model = Model;
            int width = (int)Math.Ceiling(Bounds.Width), height = (int)Math.Ceiling(Bounds.Height);
            if (model == null || width < 1 || height < 1) return;

            if (dirty || image == null || image.PixelSize.Width != width || image.PixelSize.Height != height)
            {
                using var png = new MemoryStream();
                new OxyPlot.SkiaSharp.PngExporter { Width = width, Height = height }.Export(model, png);
                png.Position = 0;
                image?.Dispose();
                image = new Bitmap(png);
                dirty = false;
            }
            context.DrawImage(image, new Rect(0, 0, width, height));
        }

        public void HideTracker() { }
        public void ShowTracker(TrackerHitResult trackerHitResult) { }
        public void HideZoomRectangle() { }
        public void ShowZoomRectangle(OxyRect rectangle) { }
        public void SetCursorType(CursorType cursorType) { }
        public void SetClipboardText(string text) { }
    }
}
