/*
 * Imports sites, meters, current transformers or potential transformers from a CSV file in two
 * steps. DoImport picks a file and chooses the import type from the first header column. It pairs
 * a typed CSV reader with the matching entity importer on a newly resolved context and fills the
 * preview collection for that type. DoImportConfirm then asks the same importer to commit.
 * ClearItems empties the previews and disposes the context, which ties the order of steps: confirm
 * before clearing, and a fresh context for each import. Results and failures are shown as popup
 * messages.
 */
using Avalonia.Controls;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Input;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore.Import;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Avalonia.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Import
{
    public class DataImporterViewModel : SelectionViewModel
    {
        /// <summary>
        /// Chosen only from the first header cell; the rest of the file is left to the importer.
        /// </summary>
        private enum ImportType
        {
            Site,
            Meter,
            CT,
            PT,
        }
        private string filePath = Properties.Strings.Temp_EnterFilePath;
        private ObservableCollection<SiteImportData> items = new ObservableCollection<SiteImportData>();
        private ObservableCollection<MeterImportData> meterItems = new ObservableCollection<MeterImportData>();
        private ObservableCollection<CurrentTransformerImportData> ctItems = new ObservableCollection<CurrentTransformerImportData>();
        private ObservableCollection<PotentialTransformerImportData> ptItems = new ObservableCollection<PotentialTransformerImportData>();

        public ICommand ImportCommand { get; set; }
        public ICommand ConfirmImportCommand { get; set; }
        public string FilePath { get => filePath; set => SetProperty(ref filePath, value); }
        public ObservableCollection<SiteImportData> Items { get => items; set => SetProperty(ref items, value); }
        public ObservableCollection<MeterImportData> MeterItems { get => meterItems; set => SetProperty(ref meterItems, value); }
        public ObservableCollection<CurrentTransformerImportData> CTItems { get => ctItems; set => SetProperty(ref ctItems, value); }
        public ObservableCollection<PotentialTransformerImportData> PTItems { get => ptItems; set => SetProperty(ref ptItems, value); }
        /// <summary>
        /// Resolved anew on each DoImport and disposed by ClearItems, which DoImport calls first,
        /// so one context lasts from one import until the next clear.
        /// </summary>
        private TordeniaDbContext Context { get; set; }
        private ITordeniaEntityImporter Importer { get; set; }

        public DataImporterViewModel()
        {
            ImportCommand = new RelayCommand(DoImport);
            ConfirmImportCommand = new RelayCommand(DoImportConfirm);
        }

        public List<ITordeniaEntity> GeneratedData { get; set; } = new();
        /// <summary>
        /// Each run starts by clearing the previous preview and context. Every failure path shows a
        /// message and returns, leaving the previews empty.
        /// </summary>
        public async void DoImport()
        {
            ClearItems();
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filters = new List<FileDialogFilter>()
            {
                new FileDialogFilter
                {
                    Name = "Imort Files",
                    Extensions = new List<string>
                    {
                        "csv"
                    }
                },
            };

            string[] result = await dialog.ShowAsync();

            FileInfo users;
            try
            {
                // A cancelled dialog or an empty selection makes this indexing throw, and the
                // catch treats that as "nothing chosen".
                users = new FileInfo(result[0]);
            }
            catch
            {
                this.ClearItems();
                return;
            }
            if (result != null)
            {
                FilePath = users.FullName;
            }
            ImportType type = ImportType.Site;
            this.Context = ResourceLocator.StaticResolve<TordeniaDbContext>();
            //get import type   
            try
            {
                using (StreamReader sr = new StreamReader(FilePath))
                {
                    // Only the first comma-separated field of the first line counts. A header of
                    // "CT_CatalogNumber,Ratio" selects CT. An empty file gives a null line, and
                    // the resulting exception is reported as a format failure.
                    string first = sr.ReadLine().Split(",")[0].Trim();
                    switch (first)
                    {
                        case "Site_Name":
                            type = ImportType.Site;
                            break;
                        case "CatalogNumber":
                            type = ImportType.Meter;
                            break;
                        case "CT_CatalogNumber":
                            type = ImportType.CT;
                            break;
                        case "PT_CatalogNumber":
                            type = ImportType.PT;
                            break;
                        default:
                            throw new Exception("File header first column not recoginzed: " + first);
                    }
                }
            }
            catch (Exception e)
            {
                await PopupWindowDialogService.Instance.ShowMessage("Import Failed due to format: " + e.Message, "Reading Failure");
                return;
            }

            // Each branch pairs a CSV reader for the row type with the entity importer for that
            // type. Both share this.Context, which the confirm step later uses.
            this.Importer?.Dispose();
            switch (type)
            {
                case ImportType.Site:
                    TordeniaCsvFileImporter<SiteImportData> siteToImport = new TordeniaCsvFileImporter<SiteImportData>();
                    Importer = new TordeniaSiteEntityImporter(this.Context, siteToImport);
                    break;
                case ImportType.Meter:
                    TordeniaCsvFileImporter<MeterImportData> meterToImport = new TordeniaCsvFileImporter<MeterImportData>();
                    Importer = new TordeniaMeterEntityImporter(this.Context, meterToImport);
                    break;
                case ImportType.CT:
                    TordeniaCsvFileImporter<CurrentTransformerImportData> ctToImport = new TordeniaCsvFileImporter<CurrentTransformerImportData>();
                    Importer = new TordeniaCTEntityImporter(this.Context, ctToImport);
                    break;
                case ImportType.PT:
                    TordeniaCsvFileImporter<PotentialTransformerImportData> ptToImport = new TordeniaCsvFileImporter<PotentialTransformerImportData>();
                    Importer = new TordeniaPTEntityImporter(this.Context, ptToImport);
                    break;
                default:
                    break;
            }

            try
            {
                // Import returns the entities to be committed, while RawImportData holds the
                // parsed rows used for the preview. Each row is cast to the type chosen from the
                // header, and any exception during parsing or casting ends up in the failure
                // message.
                List<ITordeniaEntity> importData = Importer.Import(FilePath);
                List<EntityImportData> uiImport = Importer.RawImportData;
                switch (type)
                {
                    case ImportType.Site:
                        foreach (var site in uiImport)
                        {
                            items.Add((SiteImportData)site);
                        }
                        break;
                    case ImportType.Meter:
                        foreach (var meter in uiImport)
                        {
                            meterItems.Add((MeterImportData)meter);
                        }
                        break;
                    case ImportType.CT:
                        foreach (var ct in uiImport)
                        {
                            CTItems.Add((CurrentTransformerImportData)ct);
                        }
                        break;
                    case ImportType.PT:
                        foreach (var pt in uiImport)
                        {
                            PTItems.Add((PotentialTransformerImportData)pt);
                        }
                        break;
                    default:
                        break;
                }
                // Set only after every preview row has been added, so a failed import keeps the
                // list emptied by ClearItems.
                GeneratedData = importData;
            }
            catch (Exception e)
            {
                await PopupWindowDialogService.Instance.ShowMessage("Import Failed: " + e.Message, "Failed Import");
                return;
            }

            // Only "Items" is raised here. The other previews are ObservableCollections, so adding
            // to them already notifies the view.
            this.OnPropertyChanged("Items");




            await PopupWindowDialogService.Instance.ShowMessage("Import was successful!", "Successful Import");
        }

        /// <summary>
        /// ConfirmImport must run before ClearItems, because ClearItems disposes the context the
        /// importer was built on.
        /// </summary>
        public async void DoImportConfirm()
        {
            try
            {
                this.Importer.ConfirmImport();
                ClearItems();
                await PopupWindowDialogService.Instance.ShowMessage("Import Confirm was successful!", "Successful Import Confirm");
            }
            catch (Exception e)
            {
                await PopupWindowDialogService.Instance.ShowMessage("Import Confirm Failed: " + e.Message + " ", "Failed Import Confirm");
            }
        }


        /// <summary>
        /// The collections are cleared in place, so bindings keep the same instances. The property
        /// notifications are raised anyway so views refresh.
        /// </summary>
        public void ClearItems()
        {
            items?.Clear();
            meterItems?.Clear();
            ctItems?.Clear();
            ptItems?.Clear();
            if (items != null)
            {
                this.OnPropertyChanged("Items");
            }

            if (meterItems != null)
            {
                this.OnPropertyChanged("MeterItems");
            }

            if (ctItems != null)
            {
                this.OnPropertyChanged("CTItems");
            }

            if (ptItems != null)
            {
                this.OnPropertyChanged("PTItems");
            }

            GeneratedData?.Clear();

            this.Context?.Dispose();
        }
        /// <summary>
        /// Also disposes the last importer, which ClearItems leaves in place so that a later
        /// confirm can still use it.
        /// </summary>
        public override void Cleanup()
        {
            this.ClearItems();
            this.Context?.Dispose();
            this.Importer?.Dispose();
            base.Cleanup();
        }
    }
}
