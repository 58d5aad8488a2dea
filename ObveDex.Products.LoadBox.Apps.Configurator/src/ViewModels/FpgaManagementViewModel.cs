/*
 * Manages the FPGA image banks of a device through the admin client. It reads the bank table,
 * checks a bank's contents against its checksum, and uploads a new image file. The view model is
 * itself the IFpgaImageHeader passed to UploadFpgaImage, so the entered or scraped Label, Version
 * and CompileDate become the header, together with the file size; BankId and UploadDate are left
 * at their defaults and Checksum is 0. Selecting a file fills Label from the file name and
 * CompileDate from a "Date:" marker in the file's text. Synchronous methods block on popups with
 * Wait, so the commands run them through Task.Run wrappers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;

using Avalonia.Controls;

using CommunityToolkit.Mvvm.Input;

using Tordenia.Products.LoadBox;

using Zaldefen.Avalonia.Design;
using Zaldefen.Avalonia.Services;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Products.LoadBox.Model;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels;

public class FpgaManagementViewModel : ViewModelBase, IFpgaImageHeader
{
    public ICommand RefreshFpgaInformationCommand { get; }
    public ICommand SelectFpgaImageCommand { get; }
    public ICommand UpdateFpgaImageCommand { get; }
    public ICommand SetCompileDateNowCommand { get; }
    public ICommand ValidateImageCommand { get; }
    public ICommand ActivateImageCommand { get; }

    public IFpgaImageList? FpgaImageBanks
    {
        get => fpgaImageBanks;
        protected set => SetProperty(ref fpgaImageBanks, value);
    }

    public int? BankId => default;

    [Required(AllowEmptyStrings = false)]
    public string? Label { get => label; set => SetProperty(ref label, value, true); }

    [Required(AllowEmptyStrings = false)]
    [RegularExpression(
        @"\d\d?\.\d\d?(.\d\d?)?(.\d\d?)?",
        ErrorMessage = "Must be in format #.#[.#][.#]"
    )]
    public string? Version { get => version; set => SetProperty(ref version, value, true); }

    /// <summary>
    /// Whitespace or empty text gives null; otherwise System.Version.Parse is used, which throws on
    /// text it can't parse, so "1.2" becomes major 1, minor 2.
    /// </summary>
    System.Version? IFpgaImageHeader.Version =>
        string.IsNullOrWhiteSpace(version) ? null : System.Version.Parse(version);

    public DateTime? CompileDate
    {
        get => compileDate;
        set => SetProperty(ref compileDate, value);
    }

    /// <summary>
    /// An unset compile date is replaced by the current UTC time each time the header is read.
    /// </summary>
    DateTimeOffset IFpgaImageHeader.CompileDate => CompileDate ?? DateTimeOffset.UtcNow;
    DateTimeOffset? IFpgaImageHeader.UploadDate => default;

    /// <summary>
    /// 0 when no file is selected, otherwise the file length cast to int.
    /// </summary>
    public int Size => (int)(ImageFile?.Length ?? 0);
    uint IFpgaImageHeader.Checksum => 0;

    public FileInfo? ImageFile
    {
        get => imageFile;
        set
        {
            // Size is derived from the file, so its change notice is raised here by hand.
            if (SetProperty(ref imageFile, value))
                OnPropertyChanged(nameof(Size));
        }
    }

    protected readonly ILoadBoxAdminClient client;
    private DateTime? compileDate = DateTime.UtcNow;
    /// <summary>
    /// Marker compared character by character with the text read from the image file.
    /// </summary>
    private readonly IReadOnlyList<byte> HEADER_DATE_START = Encoding.ASCII.GetBytes("Date:");
    private IFpgaImageList? fpgaImageBanks;
    private string? label;
    private string? version;
    private FileInfo? imageFile;

    public FpgaManagementViewModel()
    {
        RefreshFpgaInformationCommand = new AsyncRelayCommand(RefreshFpgaInformationAsync);
        SelectFpgaImageCommand = new AsyncRelayCommand(SelectFpgaImageAsync);
        UpdateFpgaImageCommand = new AsyncRelayCommand(UpdateFpgaImageAsync, CanUpdateFpgaImage);
        SetCompileDateNowCommand = new RelayCommand(() => CompileDate = DateTime.UtcNow);
        ValidateImageCommand = new AsyncRelayCommand<int>(ValidateImageAsync, CanValidateImage);
        ActivateImageCommand = new AsyncRelayCommand<int>(ActivateImageAsync, CanActivateImage);

        // The update command is re-evaluated when ImageFile changes and when validation results
        // change, matching the two inputs of CanUpdateFpgaImage.
        RegisterCommandPropertyDependency(nameof(ImageFile), UpdateFpgaImageCommand);
        RegisterCommandRefreshOnValidation(UpdateFpgaImageCommand);

        // Designer sample data: an empty first bank and a default header in bank 1, marked active.
        if (this.IsDesignMode())
        {
            var designBanks = new FpgaImageList() {
                null,
                new FpgaImageHeader() { }
            };
            designBanks.ActiveHeaderIndex = 1;
            FpgaImageBanks = designBanks;
        }
    }

    public FpgaManagementViewModel(ILoadBoxAdminClient client) : this()
    {
        this.client = client;
    }

    /// <summary>
    /// False when no bank table is loaded or the bank at idx is empty.
    /// </summary>
    public bool CanValidateImage(int idx) =>
        ((IReadOnlyList<IFpgaImageHeader>?)FpgaImageBanks)?[idx] is not null;

    public void ValidateImage(int idx)
    {
        Trace.WriteLine($"Validating image {idx}");

        using var progress = PopupWindowDialogService.Instance.ShowIndeterminateProgress($"Validating image bank {idx}...");

        // The result popup is waited on, which blocks the calling thread until it is dismissed;
        // ValidateImageAsync keeps that off the UI thread.
        if (client.ValidateFpgaImageData(idx))
            PopupWindowDialogService.Instance.ShowMessage($"FPGA Image Bank {idx} validated successfully.", "Success").Wait();
        else
            PopupWindowDialogService.Instance.ShowMessage($"FPGA Image Bank {idx} contents does not match expected checksum!", "Failure").Wait();
    }

    public Task ValidateImageAsync(int idx)
        => Task.Run(() => ValidateImage(idx));

    public bool CanActivateImage(int idx) => false;

    public void ActivateImage(int idx)
    {
        Trace.WriteLine($"Activating image {idx}");
        RefreshFpgaInformation();
    }

    public Task ActivateImageAsync(int idx)
        => Task.Run(() => ActivateImage(idx));

    public void RefreshFpgaInformation()
    {
        // The progress popup is closed only after the new table is assigned.
        using (PopupWindowDialogService.Instance.ShowIndeterminateProgress("Refreshing FPGA image details..."))
            FpgaImageBanks = client.GetFpgaImageTables();
    }

    public Task RefreshFpgaInformationAsync()
        => Task.Run(RefreshFpgaInformation);

    public async Task SelectFpgaImageAsync()
    {
        // A cancelled dialog sets ImageFile to null, which zeroes Size and disables the update
        // command.
        ImageFile = await new OpenFileDialog()
            .GetSingleFileAsync();

        if (ImageFile is null)
            return;

        using var progress = PopupWindowDialogService.Instance.ShowIndeterminateProgress("Scraping FPGA image file...");

        // The label defaults to the file name including its extension.
        Label = ImageFile.Name;

        using var reader = ImageFile.OpenText();

        // Reads characters until one equals the first marker character, then compares the
        // following characters with the rest of "Date:". After a mismatch the scan resumes with
        // the next character, so the mismatched character is not tested as a new marker start.
        while (true)
        {
            int b = reader.Read();
            if (b < 0)
                break;  // End of file
            if (b == HEADER_DATE_START[0])
            {
                bool match = true;
                for (int i = 1; i < HEADER_DATE_START.Count; ++i)
                {
                    b = reader.Read();
                    if (b != HEADER_DATE_START[i])
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    var sb = new StringBuilder();
                    b = reader.Read();
                    // Collection stops at end of file (-1) or at a NUL character (0).
                    while (b > 0)
                    {
                        sb.Append((char)b);
                        b = reader.Read();
                    }

                    // The text must match the format exactly (abbreviated day and month names,
                    // two-digit day, 24-hour time, four-digit year) under the current culture, or
                    // ParseExact throws.
                    CompileDate = DateTime.ParseExact(sb.ToString().Trim(), "ddd MMM dd HH:mm:ss yyyy", null);

                    break;
                }
            }

            ValidateAllProperties();
        }
    }

    /// <summary>
    /// Any validation error disables the update; otherwise it needs a selected file that exists on
    /// disk.
    /// </summary>
    public bool CanUpdateFpgaImage()
        => HasErrors switch
        {
            true => false,
            _ => ImageFile?.Exists ?? false
        };

    public void UpdateFpgaImage()
    {
        try
        {
            using (PopupWindowDialogService.Instance.ShowIndeterminateProgress("Uploading FPGA image..."))
            {
                // The null-forgiving operator relies on the command's CanUpdateFpgaImage check
                // that a file is set.
                client.UploadFpgaImage(this, ImageFile!);

                PopupWindowDialogService.Instance.ShowMessage("Update successful.\nDevice will restart in 10 seconds.", "Title").Wait();
            }
        }
        catch (Exception e)
        {
            // Any failure is shown to the user and the bank table is then re-read so the view
            // matches the device.
            PopupWindowDialogService.Instance.ShowError(e, "ERROR").Wait();

            RefreshFpgaInformation();
        }
    }

    public Task UpdateFpgaImageAsync() => Task.Run(UpdateFpgaImage);
}
