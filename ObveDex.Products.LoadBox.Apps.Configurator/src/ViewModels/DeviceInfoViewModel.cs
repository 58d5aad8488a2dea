/*
 * Edits a device's identity fields (serial number, model and manufacture date), shows its software
 * version and date read-only, and uploads a firmware file. Reset reads the device details through
 * the admin client under a lock on the client and copies them into the properties. Save sends this
 * view model itself as the IDeviceDetails and then calls Reset, so the fields show what the device
 * actually stored. The firmware upload asks for a file and a confirmation, then runs the upload on
 * a thread pool thread behind a progress popup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;

using Avalonia.Controls;

using CommunityToolkit.Mvvm.Input;

using Tordenia.Products.LoadBox;

using Zaldefen.Avalonia.Services;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Products.LoadBox.Model;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels;

public class DeviceInfoViewModel : SettingsViewModel, IDeviceDetails
{
    /// <summary>
    /// Must be 1 to 31 characters; the setter passes true so this is validated on every assignment.
    /// </summary>
    [MinLength(1)]
    [MaxLength(31)]
    public string SerialNumber
    {
        get => serialNumber;
        set => SetProperty(ref serialNumber, value, true);
    }

    [MinLength(1)]
    [MaxLength(15)]
    public ItemSelectViewModel<string> Model { get; } = new()
    {
        "335V",
        "<UNSET>"
    };
    /// <summary>
    /// The device sees only the selected string from the model list, which offers "335V" and
    /// "&lt;UNSET&gt;".
    /// </summary>
    string? IDeviceDetails.Model => Model.Selection;

    public DateTime ManufactureDate
    {
        get => manufactureDate;
        set => SetProperty(ref manufactureDate, value);
    }

    public System.Version? SoftwareVersion
    {
        get => softwareVersion;
        private set => SetProperty(ref softwareVersion, value);
    }

    public DateTime SoftwareDate
    {
        get => softwareDate;
        private set => SetProperty(ref softwareDate, value);
    }

    public ICommand SetMfgDateTodayCommand { get; }
    public ICommand UploadFirmwareCommand { get; }

    /// <summary>
    /// The open dialog lists the .bin filter first and an all-files filter second.
    /// </summary>
    private static readonly List<FileDialogFilter> fileTypes = new() {
        new() {
            Name = "Binary File",
            Extensions = { "bin"}
        },
        new() {
            Name = "All Files",
            Extensions = { "*" }
        }
    };

    private readonly ILoadBoxAdminClient client;
    private string serialNumber;
    private DateTime manufactureDate;
    private System.Version? softwareVersion;
    private DateTime softwareDate;

    public DeviceInfoViewModel()
    {
        // The default keeps the time of day, while SetMfgDateToday sets midnight of today.
        manufactureDate = DateTime.Now;

        SetMfgDateTodayCommand = new RelayCommand(SetMfgDateToday);
        UploadFirmwareCommand = new AsyncRelayCommand(UploadDeviceFirmwareAsync);
    }

    /// <summary>
    /// The commands and default date come from the chained parameterless constructor.
    /// </summary>
    public DeviceInfoViewModel(ILoadBoxAdminClient client) : this()
    {
        this.client = client;
    }

    public void SetMfgDateToday()
        => ManufactureDate = DateTime.Today;

    public async Task UploadDeviceFirmwareAsync()
    {
        var dialog = new OpenFileDialog
        {
            Filters = fileTypes,
        };

        var imageFile = await dialog.GetSingleFileAsync();

        // A cancelled dialog ends the upload without any prompt.
        if (imageFile is null)
            return;

        // If showing the confirmation throws, the message is traced and the upload still goes
        // ahead.
        try
        {
            var result = await PopupWindowDialogService.Instance.ShowMessage(
                "Are you sure you wish to continue?",
                "Title",
                "Yes",
                "No"
            );

            if (!result) return;
        }
        catch (Exception e)
        {
            Trace.WriteLine(e.Message);
        }

        bool success;
        // The progress popup closes when the upload returns its success flag; the call runs on the
        // thread pool so the awaiting caller isn't blocked.
        using (PopupWindowDialogService.Instance.ShowIndeterminateProgress("Uploading new firmware..."))
        {
            success = await Task.Run(() => client.UploadDeviceFirmware(imageFile));
        }
        if (success)
        {
            await PopupWindowDialogService.Instance.ShowMessage("Update successful.\nDevice will restart in 10 seconds.", "Title");
        }
        else
        {
            await PopupWindowDialogService.Instance.ShowMessage("Device update failed.\nPlease retry checking serial log.", "Title");
        }
    }

    public override void Reset()
    {
        using var progress = PopupWindowDialogService.Instance.ShowIndeterminateProgress("Refreshing device information...");

        IDeviceDetails info;
        // Locking the client object serializes this call with other locked calls made on the same
        // client instance.
        lock (client)
        {
            info = client.GetDeviceInfo();
        }

        SerialNumber = info.SerialNumber;
        // The null-forgiving operator asserts that the device reports a model.
        Model.Selection = info.Model!;
        ManufactureDate = info.ManufactureDate;
        SoftwareVersion = info.SoftwareVersion;
        SoftwareDate = info.SoftwareDate;
    }

    public override void Save()
    {
        using var progress = PopupWindowDialogService.Instance.ShowIndeterminateProgress("Updating device information...");

        // Passes this view model as the details, so the values the device receives are the current
        // property values.
        lock (client)
            client.SetDeviceInfo(this);

        // Reset opens a second progress popup while the first stays open until this method
        // returns.
        Reset();
    }
}
