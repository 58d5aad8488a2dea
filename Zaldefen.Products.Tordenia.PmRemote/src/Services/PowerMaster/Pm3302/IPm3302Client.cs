/*
 * Combines the meter test, site information, transformer test, burden measurement and phantom load
 * interfaces into one client for a connected analyzer. On top of them it adds the device identity
 * (serial number, firmware and API versions, product code), connection and data acquisition state
 * with matching change events, and capability flags. It also adds battery and configuration
 * access. As in the other interfaces, each async member runs its synchronous partner on the thread
 * pool through Task.Run. The blocking device calls are therefore the members an implementation
 * must supply.
 */
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

/// <summary>
/// Defines a client that can accomplish test operations with a 3302 installation.
/// </summary>
public interface IPm3302Client : I3302MeterTestProvider, I3302SiteInformationProvider, I3302TransformerTestProvider, I3302TransformerBurdenMeasureProvider, I3302PhantomLoadProvider
{
    /// <summary>
    /// Gets the attached PM3302 serial number.
    /// </summary>
    string SerialNumber { get; }

    /// <summary>
    /// Gets the attached firmware version.
    /// </summary>
    Version SoftwareVersion { get; }
    
    /// <summary>
    /// The currently supported API version code
    /// </summary>
    Version ApiVersion { get; }

    /// <summary>
    /// Gets the currently connected product code. Can be 3302, 3303, etc.
    /// </summary>
    ApiProductCode ApiProductCode { get; }

    /// <summary>
    /// Gets if the service is connected.
    /// </summary>
    bool IsConnected { get; }

    /// <summary>
    /// Gets if the service is running.
    /// </summary>
    bool IsRunningDataAquisition { get; }

    /// <summary>
    /// Gets the last calibration date.
    /// </summary>
    DateTimeOffset LastCalibration { get; }

    /// <summary>
    /// True if the analyzer supports a tertiary (overall) test.
    /// </summary>
    bool CanOverallTest { get; }

    /// <summary>
    /// True if the analyzer supports a CT burden measurement.
    /// </summary>
    bool CanBurdenMeasure { get; }

    /// <summary>
    /// True if the analyzer supports CT Load Boosting.
    /// </summary>
    bool CanCtLoadBoost { get; }

    /// <summary>
    /// True if the analyzer supports CT Demagnetization.
    /// </summary>
    bool CanCtDemag { get; }

    /// <summary>
    /// Gets a set of supported services (from the tests collection) from the analyzer.
    /// </summary>
    IReadOnlyCollection<string> SupportedServices { get; }

    /// <summary>
    /// Unlike most members, it has no async wrapper, so it runs on the caller's thread.
    /// </summary>
    void Close();

    /// <summary>
    /// Triggers when the connection status has changed.
    /// </summary>
    event EventHandler<bool> ConnectionStatusChanged;

    /// <summary>
    /// Triggers when the data aquisition service has changed.
    /// </summary>
    event EventHandler<bool> DataAquisitionRunningChanged;

    /// <summary>
    /// Gets the current battery status.
    /// </summary>
    Task<IBatteryStatusBlock?> GetBatteryStatusAsync() 
        => Task.Run(GetBatteryStatus);

    /// <summary>
    /// Gets the current battery status.
    /// </summary>
    IBatteryStatusBlock? GetBatteryStatus();

    /// <summary>
    /// It has no async wrapper either, so it returns the configuration on the calling thread,
    /// unlike Get3302Configuration, which also has a Task.Run form.
    /// </summary>
    Pm3302Config Refresh3302Configuration();

    /// <summary>
    /// Gets the 3302 configuration information.
    /// </summary>
    Task<Pm3302Config> Get3302ConfigurationAsync()
        => Task.Run(Get3302Configuration);

    /// <summary>
    /// Gets the 3302 configuration information.
    /// </summary>
    Pm3302Config Get3302Configuration();

    /// <summary>
    /// Loads the analyzer capabilities and clearances in accordance with the time and mode.
    /// </summary>
    Task LoadAnalyzerCapabilitiesAsync()
        => Task.Run(LoadAnalyzerCapabilities);

    /// <summary>
    /// Loads the analyzer capabilities and clearances in accordance with the time and mode.
    /// </summary>
    void LoadAnalyzerCapabilities();

    /// <summary>
    /// Update the 3302 configuration information.
    /// </summary>
    Task Update3302ConfigurationAsync(Pm3302Config config)
        => Task.Run(() => Update3302Configuration(config));

    /// <summary>
    /// Update the 3302 configuration information.
    /// </summary>
    void Update3302Configuration(Pm3302Config config);
}
