/*
 * Defines the contract for exporters of master test records and an abstract base that supplies
 * their shared plumbing. Callers pass records plus optional file and directory selector delegates.
 * An exporter that needs settings first can raise ShowConfigurable with an IConfigurable whose
 * IsReady state the UI can watch. ExportServiceBase turns its overridable save, load and
 * load-default option methods into bindable commands. ConfigurationPanelLocatorAttribute names the
 * options view that ITestDataExportConfigPanelViewLocator builds for an exporter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Avalonia.Controls.Templates;
using ObveDex.Data.Entities.Tests;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Avalonia.Controls;
using ObveDex.Data.Entities.Componants;
using System.Linq;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export {
#if OLD_EXPORT_API // the live form of this interface is ITestDataExportService.Contract.cs
	/// <summary>
	/// Results are typed as FileSystemInfo so one result can describe either a single written file
	/// or a directory of files.
	/// </summary>
	public interface ITestDataExportService {

		/// <summary>
		/// A delegate that returns a file from a file open dialog
		/// </summary>
		/// <returns>A single FileInfo, or null if the user cancels</returns>
		delegate Task<FileInfo> FileSelector();

		/// <summary>
		/// A delegate that returns a file from the UI of the host application 
		/// </summary>
		/// <returns>A single directory, or null if the user cancels</returns>
		delegate Task<DirectoryInfo> DirectorySelector();


		/// <summary>
		/// Interface for objects that need a configuration prior to being configured for exporting MasterTestRecord objects
		/// </summary>
		public interface IConfigurable {
			/// <summary>
			/// Indicates that the exporter is ready to export
			/// </summary>
			bool IsReady { get; }
			/// <summary>
			/// Occurs when the exporters ready status changes
			/// </summary>
			event EventHandler IsReadyChanged;
		}

		/// <summary>
		/// Execute the export operation
		/// </summary>
		/// <param name="records">The list of test data records to be exported</param>
		/// <param name="fileSelector">
		/// A delegate that will be called prior to the export process to ask the user
		/// for a file name or returns an existing file name and path that to export to.
		/// <para>NULL indicates the delegate will not be called.</para>
		/// </param>
		/// <param name="directorySelector">
		/// A delegate that will be called prior to the export process to ask the user
		/// for a directory path that will be used to export to. The directory could contain a different set of 
		/// files to overwrite.
		/// <para>NULL indicates the delegate will not be called.</para>
		/// </param>
		/// <returns>
		/// The full path to the exported file, or null if the operation wants to provide feedback (by itself)
		/// that execution will not be asyncronus.
		/// </returns>
		Task<FileSystemInfo> ExportTestDataAsync(IEnumerable<MasterTestRecord> records, FileSelector fileSelector, DirectorySelector directorySelector);

		/// <summary>
		/// Execute the export operation
		/// </summary>
		/// <param name="records">The list of test data records to be exported</param>
		/// <param name="fileSelector">
		/// A delegate that will be called prior to the export process to ask the user
		/// for a file name or returns an existing file name and path that to export to.
		/// <para>NULL indicates the delegate will not be called.</para>
		/// </param>
		/// <param name="directorySelector">
		/// A delegate that will be called prior to the export process to ask the user
		/// for a directory path that will be used to export to. The directory could contain a different set of 
		/// files to overwrite.
		/// <para>NULL indicates the delegate will not be called.</para>
		/// </param>
		/// <returns>
		/// The full path to the exported file, or null if the operation wants to provide feedback (by itself)
		/// that execution will not be asyncronus.
		/// </returns>
		Task<FileSystemInfo> ExportCompTestDataAsync(IEnumerable<PrmComponentMasterTestRecord> records, FileSelector fileSelector, DirectorySelector directorySelector);

		/// <summary>
		/// Occurs when a user selects to edit the OptionsViewModel member
		/// </summary>
		event EventHandler<IConfigurable> ShowConfigurable;
	}

#endif

	/// <summary>
	/// Places an attribute on a ConfigurationPanelViewModel for the locator (IView) 
	/// representing the Options panel of an ExportServiceModel.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class,
						  AllowMultiple = false,
						  Inherited = true)]
	public sealed class ConfigurationPanelLocatorAttribute : Attribute {
		/// <summary>
		/// Gets the IView.Type for the export service configuration panel's options.
		/// </summary>
		/// <returns></returns>
		internal Type ViewType { get; }
		/// <summary>
		/// Create a new instance of the ConfigurationPanelLocatorAttribute attribute
		/// </summary>
		/// <param name="viewType">Type of the panel</param>
		public ConfigurationPanelLocatorAttribute(Type viewType) {
			// ITestDataExportConfigPanelViewLocator creates this type through
			// Activator.CreateInstance and casts it to Control, so it needs a public parameterless
			// constructor and must derive from Control.
			ViewType = viewType;
		}
	}

	/// <summary>
	/// Derives from ObservableObject so subclasses can raise property change notifications for
	/// bound option fields.
	/// </summary>
	public abstract class ExportServiceBase : ObservableObject, ITestDataExportService {

		/// <summary>
		/// The only member every exporter must implement; component record export is optional
		/// through the virtual ExportCompTestDataAsync.
		/// </summary>
		public abstract Task<FileSystemInfo> ExportTestDataAsync(IEnumerable<MasterTestRecord> records, ITestDataExportService.FileSelector fileSelector, ITestDataExportService.DirectorySelector directorySelector);

		/// <summary>
		/// The plain and Async command pairs wrap the same option methods, so a view can bind
		/// whichever form fits.
		/// </summary>
		public ICommand SaveOptionsCommand { get; }
		public ICommand SaveOptionsAsyncCommand { get; }
		public ICommand LoadOptionsCommand { get; }
		public ICommand LoadOptionsAsyncCommand { get; }
		public ICommand LoadDefaultOptionsCommand { get; }
		public ICommand LoadDefaultOptionsAsyncCommand { get; }

		public ExportServiceBase() {
			// The commands capture the virtual methods at construction, so subclass overrides take
			// effect. RelayCommand re-queries CanExecute only when NotifyCanExecuteChanged is
			// called on it.
			SaveOptionsCommand = new RelayCommand(SaveOptions, CanSaveOptions);
			LoadOptionsCommand = new RelayCommand(LoadOptions, CanLoadOptions);
			LoadDefaultOptionsCommand = new RelayCommand(LoadDefaultOptions, CanLoadDefaultOptions);

			SaveOptionsAsyncCommand = new AsyncRelayCommand(SaveOptionsAsync, CanSaveOptionsAsync);
			LoadOptionsAsyncCommand = new AsyncRelayCommand(LoadOptionsAsync, CanLoadOptionsAsync);
			LoadDefaultOptionsAsyncCommand = new AsyncRelayCommand(LoadDefaultOptionsAsync, CanLoadDefaultOptionsAsync);
		}

		/// <summary>
		/// Raises ShowConfigurable with this exporter as the sender and does nothing when no
		/// handler is attached.
		/// </summary>
		protected void RaiseShowConfigurable(ITestDataExportService.IConfigurable conf) {
			ShowConfigurable?.Invoke(this, conf);
		}

		public virtual bool CanSaveOptions() { return true; }
		/// <summary>
		/// Each async guard defers to its synchronous one, so overriding CanSaveOptions alone
		/// governs both save commands unless the async guard is also overridden.
		/// </summary>
		public virtual bool CanSaveOptionsAsync() { return CanSaveOptions(); }
		/// <summary>
		/// Empty by default, so the command runs but has no effect until this method is overridden.
		/// </summary>
		public virtual void SaveOptions() { }
		/// <summary>
		/// The default async version runs SaveOptions on the thread pool, so an override that
		/// touches UI objects has to marshal back to the UI thread itself.
		/// </summary>
		public virtual Task SaveOptionsAsync() { return Task.Run(SaveOptions); }

		public virtual bool CanLoadOptions() { return true; }
		/// <summary>
		/// Follows the save pattern: the async guard defers to CanLoadOptions, and the async action
		/// runs LoadOptions on the thread pool.
		/// </summary>
		public virtual bool CanLoadOptionsAsync() { return CanLoadOptions(); }
		public virtual void LoadOptions() { }
		public virtual Task LoadOptionsAsync() { return Task.Run(LoadOptions); }

		public virtual bool CanLoadDefaultOptions() { return true; }
		public virtual bool CanLoadDefaultOptionsAsync() { return CanLoadDefaultOptions(); }
		public virtual void LoadDefaultOptions() { }
		public virtual Task LoadDefaultOptionsAsync() { return Task.Run(LoadDefaultOptions); }

		/// <summary>
		/// The base returns a null task rather than a completed one, so callers must check for null
		/// before awaiting unless the exporter overrides this for component records.
		/// </summary>
		public virtual Task<FileSystemInfo> ExportCompTestDataAsync(IEnumerable<PrmComponentMasterTestRecord> records, ITestDataExportService.FileSelector fileSelector, ITestDataExportService.DirectorySelector directorySelector) {return null;}

		/// <summary>
		/// Derived classes cannot invoke this event directly, so they raise it through
		/// RaiseShowConfigurable.
		/// </summary>
		public event EventHandler<ITestDataExportService.IConfigurable> ShowConfigurable;
	}
}
