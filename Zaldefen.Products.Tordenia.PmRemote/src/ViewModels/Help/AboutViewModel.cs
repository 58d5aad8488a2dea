/*
 * Builds the About dialog's list of libraries and their licences. The static constructor loads
 * each listed assembly once and reads its version and file details. It pairs them with a licence
 * text file stored in the app's resources and adds the result to a static list that Assemblies
 * exposes. Instances only supply the close command and the modal's closed state.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Input;

using Avalonia;
using Avalonia.Media.Imaging;
using Avalonia.Platform;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using OxyPlot;

using Zaldefen.Mvvm.Services.Dialog;
using System;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Help
{
    /// <summary>
    /// Gets the view model for the About dialog.
    /// </summary>
    public class AboutViewModel : ObservableObject, IModal
    {
        /// <summary>
        /// The basename of this assembly.
        /// This is used for loading app assets.
        /// </summary>
        private static string thisAssembly = Assembly.GetEntryAssembly().GetName().Name;
        /// <summary>
        /// The cached list of assembly information.
        /// </summary>
        private static List<AssemblyInformation> assemblies = new List<AssemblyInformation>();

        /// <summary>
        /// Gets license text from the assets in the application bundle.
        /// </summary>
        /// <param name="displayName">The name of the assembly to be displayed.</param>
        /// <param name="assemblyName">The name of the asssembly to load.</param>
        /// <returns>The assembly information that was created for the assembly.</returns>
        private static AssemblyInformation AddAssembly(string displayName, string assemblyName)
        {
            // Assembly.Load throws if the assembly cannot be found, and because this runs from the
            // static constructor the whole type would then fail to initialise.
            var an = Assembly.Load(assemblyName);
            var fvi = FileVersionInfo.GetVersionInfo(an.Location);

            var licensePath = $"avares://{thisAssembly}/Resources/Licenses/{assemblyName}.txt";
            var license = new Uri(licensePath);
            var licenseText = string.Empty;
            if(AssetLoader.Exists(license))
            {
                using(var stream = new StreamReader(AssetLoader.Open(license)))
                {
                    licenseText = stream.ReadToEnd();
                }
            }
            var assemblyInfo = new AssemblyInformation()
            {
                DisplayName = displayName,
                ProductName = fvi.ProductName,
                Copyright = fvi.LegalCopyright,
                FileName = fvi.InternalName,
                Version = an.GetName().Version,
                LicenseText = licenseText
            };
            // Each call appends, so adding the same name twice lists it twice.
            assemblies.Add(assemblyInfo);

            return assemblyInfo;
        }

        /// <summary>
        /// Gets an enumerable with all assemblies used to dispaly license and assembly information.
        /// </summary>
        public static IEnumerable<AssemblyInformation> Assemblies { get; }
            = assemblies;

        /// <summary>
        /// Static fields are initialised before this body runs, so the asset loader, the entry
        /// assembly name and the list all exist before any AddAssembly call. Assemblies refers to
        /// that same list, so each entry added here appears in it, in this order.
        /// </summary>
        static AboutViewModel()
        {
            // The first entry uses the executing assembly's own name, while its licence is still
            // looked up in the entry assembly's resources.
            AddAssembly("PRM", Assembly.GetExecutingAssembly().GetName().Name);
            AddAssembly("Avalonia", "Avalonia");
            AddAssembly("CsvHelper", "CsvHelper");
            AddAssembly("Json.NET", "Newtonsoft.Json");
            AddAssembly("OxyPlot", "OxyPlot");
            AddAssembly("Unity", "Unity.Container");
        }
 
        
        /// <summary>
        /// Creates an AboutViewModel.
        /// </summary>
        public AboutViewModel()
        {
            CloseCommand = new RelayCommand(Close);
        }
        /// <summary>
        /// Gets the command bound to the close button for the view.
        /// </summary>
        public ICommand CloseCommand { get; }

        /// <summary>
        /// Closes the modal dialog.
        /// </summary>
        public void Close()
        {
            // IsClosed is set before RequestClose is raised, so handlers already see the modal as
            // closed; the event is raised only when something has subscribed.
            lock(this)
            {
                IsClosed = true;
                RequestClose?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets a flag indicating if the modal has been closed.
        /// </summary>
        public bool IsClosed { get; private set; }
        /// <summary>
        /// An event raised when the modal is closed.
        /// </summary>
        public event EventHandler RequestClose;

        /// <summary>
        /// A class containing a set of information about an Assembly.
        /// </summary>
        public class AssemblyInformation
        {
            public string DisplayName { get; init; }
            

            public string ProductName { get; init; }

            public string Copyright { get; init; }
            
            public string FileName { get; init; }

            public Version Version { get; init; }

            public string LicenseText { get; init; }
        }
    }
}
