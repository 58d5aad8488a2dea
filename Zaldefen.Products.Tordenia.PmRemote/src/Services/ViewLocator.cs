/*
 * Maps a view-model object to a control and renders controls to PNG images. ViewLocator.Build
 * derives a view type name from the view model's class name, walking up its base classes. It falls
 * back to stock dialog views or a placeholder text block. ViewModelToImageService resolves the
 * shared ViewLocator, builds the view and lays it out at a fixed pixel size. It then renders the
 * view, or an AutoWindow hosting it, into a 96 DPI RenderTargetBitmap and writes the result to a
 * byte array or a file.
 */
using Zaldefen.Avalonia.Views;
using Zaldefen.Mvvm.Services.Dialog;

using System;
using System.Collections.Immutable;
using System.Reflection;
using System.Threading.Tasks;
using Zaldefen.Mvvm.Services;
using ObveDex.Data.Entities.Tests;
using Avalonia.Controls;
using Avalonia;
using Avalonia.Controls.Templates;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Views;
using Avalonia.Media.Imaging;
using System.IO;
using CommunityToolkit.Mvvm.ComponentModel;
using Avalonia.Collections;
using Avalonia.Layout;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels;
using ObveDex.Data.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Services
{
    /// <summary>
    /// Avalonia data template that finds a view for an ObservableObject, an IModal or an
    /// ILoadTestSettings object, using naming by convention and never reusing a built control.
    /// </summary>
    public class ViewLocator : global::Avalonia.Controls.Templates.IDataTemplate
    {
        public bool SupportsRecycling => false;

        public Control Build(object data)
        {
            var type = data.GetType();
            // The original runtime type is kept for the dialog fallbacks and the placeholder
            // message, because the loop below overwrites type with each base class.
            var toBuild = type;
            do
            {
                // Every "ViewModel" in the full name becomes "View", namespace included, so
                // Zaldefen.Products.Tordenia.PmRemote.ViewModels.Test.Dialogs.MtrSelectorViewModel maps
                // to Zaldefen.Products.Tordenia.PmRemote.Views.Test.Dialogs.MtrSelectorView; an
                // assembly-less name passed to Type.GetType is looked up only in the calling
                // assembly and the core library.
                var name = type.FullName.Replace("ViewModel", "View");
                var viewType = Type.GetType(name);

                // When the name holds no "ViewModel", Replace returns it unchanged and GetType
                // finds the view model itself; this check keeps it from being created as a
                // control.
                if (viewType != null && viewType != type)
                {
                    return (Control)Activator.CreateInstance(viewType);
                }

                type = type.BaseType;
            } while (type != null && type != viewModelBase);

            // Progress dialogs are tested before the general dialog case, so a type matching both
            // gets the progress view.
            if (typeof(ProgressDialogViewModel).IsAssignableFrom(toBuild))
            {
                return new ProgressDialogView();
            }
            if (typeof(DialogViewModel).IsAssignableFrom(toBuild))
            {
                return new DefaultDialogView();
            }

            // Placeholder shown in place of the view so a missing mapping is visible on screen
            // rather than thrown.
            return new TextBlock { Text = "Cannot find view model for type:  " + toBuild.FullName };
        }

        public bool Match(object data) => data is ObservableObject || data is IModal || data is ILoadTestSettings;
        private readonly Type viewModelBase = typeof(ObservableObject);
    }

    public static class ViewModelToImageService
    {
        /// <summary>
        /// Returns the encoded image bytes of the view for vm, laid out and rendered at width by
        /// height pixels.
        /// </summary>
        public static byte[] Convert(Zaldefen.Mvvm.ViewModel.ViewModelBase vm, int width, int height)
        {
           
            var view = ResourceLocator.StaticResolve<ViewLocator>().Build(vm);
            // The view is measured with unlimited space, then arranged into exactly width by
            // height, so the rendered content fills the bitmap's size.
            view.Measure(Size.Infinity);
            view.Arrange(new Rect(0, 0, width, height));

            // At 96 DPI one layout unit equals one pixel, so an 800 by 600 call gives an 800 by
            // 600 pixel image.
            var bmp = new global::Avalonia.Media.Imaging.RenderTargetBitmap(new global::Avalonia.PixelSize(width, height), new global::Avalonia.Vector(96,96));
            bmp.Render(view);

            using (bmp)
            using (var fs = new MemoryStream())
            {
                bmp.Save(fs);
                return fs.ToArray();
            }
        }
        public static void SaveToPNG(Zaldefen.Mvvm.ViewModel.ViewModelBase vm, int width, int height, string filePath)
        {

            var view = ResourceLocator.StaticResolve<ViewLocator>().Build(vm);
            view.Measure(Size.Infinity);
            view.Arrange(new Rect(0, 0, width, height));
            var bmp = new global::Avalonia.Media.Imaging.RenderTargetBitmap(new global::Avalonia.PixelSize(width, height), new global::Avalonia.Vector(96,96));
            bmp.Render(view);

            using (bmp)
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms);
                ms.Position = 0;
                using (var fs = File.Create(filePath))
                {
                    ms.CopyTo(fs);
                }
            }
        }
        /// <summary>
        /// The bitmap takes the window's Width and Height truncated to int, so 800.7 becomes 800;
        /// the window must already be measured and arranged.
        /// </summary>
        public static async Task SaveWindowToPNG(Window window, string filePath)
        {
            var bmp = new global::Avalonia.Media.Imaging.RenderTargetBitmap(new global::Avalonia.PixelSize((int)window.Width, (int)window.Height), new global::Avalonia.Vector(96,96));
            bmp.Render(window);
            using (bmp)
            using (var ms = new MemoryStream())
            {
                
                using (var fs = File.Create(filePath))
                {
                    bmp.Save(fs);
                }
            }
        }
        /// <summary>
        /// Fixed harmonic data source: all six channels I1 to I3 and V1 to V3 are enabled and
        /// labelled "TEST", with fundamental 100, four harmonic values of 10 each, and total
        /// harmonic distortion 100.
        /// </summary>
        public class MutableData : IHarmonicDataSource
        {
            public MutableData()
            {
                // Fills every property at construction, so a new instance is never left with null
                // arrays; the setters let callers replace any of them later.
                DoData(); 
            }
            public ObveDex.Model.IReadOnlyPhaseArray<bool> IsEnabled { get ; set ; }
            public ObveDex.Model.IReadOnlyPhaseArray<string> Labels { get; set; }
            public ObveDex.Model.IReadOnlyPhaseArray<double> Fundamental { get ; set ; }
            public ObveDex.Model.IReadOnlyPhaseArray<System.Collections.Generic.IEnumerable<double>> Values { get; set; }
            public ObveDex.Model.IReadOnlyPhaseArray<double> TotalHarmonicDistortion { get; set; }
            public void DoData()
            { 
                this.IsEnabled = new ObveDex.Model.ThreePhaseArray<bool>()
                {
                    I1 = true,
                    I2 = true,
                    I3 = true,
                    V1 = true,
                    V2 = true,
                    V3 = true
                };
                this.Labels = new ObveDex.Model.ThreePhaseArray<System.String>()
                {
                    I1 = "TEST",
                    I2 = "TEST",
                    I3 = "TEST",
                    V1 = "TEST",
                    V2 = "TEST",
                    V3 = "TEST"
                };
                this.Fundamental = new ObveDex.Model.ThreePhaseArray<Double>()
                {
                    I1 = 100.0, 
                    I2 = 100.0, 
                    I3 = 100.0, 
                    V1 = 100.0, 
                    V2 = 100.0, 
                    V3 = 100.0
                };
                this.Values = new ObveDex.Model.ThreePhaseArray<System.Collections.Generic.IEnumerable<Double>>()
                {
                    I1 = new System.Collections.Generic.List<double>() { 10.0, 10.0, 10.0, 10.0 }, 
                    I2 = new System.Collections.Generic.List<double>() { 10.0, 10.0, 10.0, 10.0 }, 
                    I3 = new System.Collections.Generic.List<double>() { 10.0, 10.0, 10.0, 10.0 }, 
                    V1 = new System.Collections.Generic.List<double>() { 10.0, 10.0, 10.0, 10.0 }, 
                    V2 = new System.Collections.Generic.List<double>() { 10.0, 10.0, 10.0, 10.0 }, 
                    V3 = new System.Collections.Generic.List<double>() { 10.0, 10.0, 10.0, 10.0 }
                };
                this.TotalHarmonicDistortion = new ObveDex.Model.ThreePhaseArray<Double>()
                {
                    I1 = 100.0, 
                    I2 = 100.0, 
                    I3 = 100.0, 
                    V1 = 100.0, 
                    V2 = 100.0, 
                    V3 = 100.0
                };
            }
        }
        /// <summary>
        /// Renders a MainViewModel screen inside an AutoWindow sized width by height and writes the
        /// image to filePath.
        /// </summary>
        public static void SaveToPNG_TEST(int width, int height, string filePath)
        {
            var mainViewModel = new MainViewModel(ResourceLocator.StaticResolve<ResourceLocator>());
            var view = ResourceLocator.StaticResolve<ViewLocator>().Build(mainViewModel);
            var window = new AutoWindow
            {
                Width = width,
                Height = height,
                IsVisible = true,
                Content = view
            };
            // The window and then the hosted view are both laid out to the target size before
            // rendering the window.
            window.Measure(Size.Infinity);
            window.Arrange(new Rect(0, 0, width, height));
            view.Measure(Size.Infinity);
            view.Arrange(new Rect(0, 0, width, height));
            var bmp = new global::Avalonia.Media.Imaging.RenderTargetBitmap(new global::Avalonia.PixelSize(width, height), new global::Avalonia.Vector(96,96));
            bmp.Render(window);
            using (bmp)
            using (var ms = new MemoryStream())
            {

                using (var fs = File.Create(filePath))
                {
                    bmp.Save(fs);
                }
            }
        }
        /// <summary>
        /// Like SaveToPNG_TEST, but for any view model, with an optional hook called between layout
        /// and rendering.
        /// </summary>
        public static async Task SaveViewModelToPNG(Zaldefen.Mvvm.ViewModel.ViewModelBase vm, int width, int height, string filePath, Action PreRenderAction = null)
        {
            var view = ResourceLocator.StaticResolve<ViewLocator>().Build(vm);
            var window = new AutoWindow
            {
                Width = width,
                Height = height,
                IsVisible = true,
                Content = view,
            };
            window.Measure(Size.Infinity);
            window.Arrange(new Rect(0, 0, width, height));
            view.Measure(Size.Infinity);
            view.Arrange(new Rect(0, 0, width, height));

            //run pre-render action if set
            PreRenderAction?.Invoke();

            // The window's Width and Height were set to width and height above, so the image comes
            // out at the requested size.
            await SaveWindowToPNG(window, filePath);
        }
    }
}
