/*
 * Handles the view's report buttons, taking either the selected tab's report or every report in
 * the tab control and saving each one as a PDF. PrintReport asks for a file path, then exports a
 * FastReportViewModel through FastReportService and renders any other report through a
 * ReportPrinterWindow. ActuallyPrintReport renders through the window and then hands the file to
 * the shell's print action. Both methods get the dialog service from the "ResourceLocator"
 * application resource.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using System.Linq;
using System.Threading.Tasks;
using Zaldefen.Avalonia.Services;
using Zaldefen.Mvvm.Services.Dialog;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData
{
    public partial class TestRecordSelectionView : UserControl
    {
        private TabControl tabReportViewer;

        public TestRecordSelectionView()
        {
            InitializeComponent();
            // The click handlers read this field, so it is looked up after InitializeComponent has
            // loaded the markup that creates the named TabControl.
            tabReportViewer = this.FindControl<TabControl>("tabReportViewer");
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        private async void OnBtnPrintCurrentClicked(object sender, RoutedEventArgs e)
        {
            // Does nothing when no tab is selected or the selected item is not a
            // TestReportViewModel.
            if (this.tabReportViewer.SelectedItem is ViewModels.Data.TestData.Reports.TestReportViewModel report)
            {
                await PrintReport(report);
            }
        }

        private async void OnBtnPrintAllClicked(object sender, RoutedEventArgs e)
        {
            // Items that are not report view models are skipped. Each report awaits its own save
            // dialog, so the user is asked once per report, in tab order.
            foreach (var r in this.tabReportViewer.Items.OfType<ViewModels.Data.TestData.Reports.TestReportViewModel>())
            {
                await PrintReport(r);
            }
        }

        private async void OnBtnActualPrintCurrentClicked(object sender, RoutedEventArgs e)
        {
            if (this.tabReportViewer.SelectedItem is ViewModels.Data.TestData.Reports.TestReportViewModel report)
            {
                await ActuallyPrintReport(report);
            }
        }

        private async void OnBtnActualPrintAllClicked(object sender, RoutedEventArgs e)
        {
            foreach (var r in this.tabReportViewer.Items.OfType<ViewModels.Data.TestData.Reports.TestReportViewModel>())
            {
                await ActuallyPrintReport(r);
            }
        }

        private async Task PrintReport(ViewModels.Data.TestData.Reports.TestReportViewModel report)
        {
            var rl = Application.Current.Resources["ResourceLocator"] as Services.ResourceLocator;
            var dsvc = rl.DialogService;

            var dialog = new SaveFileDialog();
            // Proposes a folder under the user's Documents folder.
            dialog.Directory = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "Jalviria");
            dialog.DefaultExtension = "pdf";
            // Without a site id the name is TestName.timestamp.pdf, and with one it is
            // SiteId.TestName.timestamp.pdf. The timestamp uses hyphens instead of colons, so the
            // file name stays valid.
            if (string.IsNullOrEmpty(report.SiteId))
            {
                dialog.InitialFileName = $"{report.TestName}.{report.TestDate:yyyy-MM-dd'T'HH-mm-ss}.pdf";
            }
            else
            {
                dialog.InitialFileName = $"{report.SiteId}.{report.TestName}.{report.TestDate:yyyy-MM-dd'T'HH-mm-ss}.pdf";
            }
            dialog.Filters.Add(new FileDialogFilter { Name = Properties.Strings.FileType_PDF, Extensions = { "pdf" } });
            var path = await dialog.ShowAsync();
            // A cancelled dialog gives a null or blank path, and then nothing is rendered.
            if (string.IsNullOrWhiteSpace(path)) return;
            if (report is ViewModels.Data.TestData.FastReportViewModel fr)
            {
                // The using block closes the rendering notice when the export ends, even after an
                // exception.
                using (dsvc.ShowTemporaryDialog("Rendering report...", ""))
                {
                    try
                    {
                        // Picks the export in this order: MyTest, then MyCompTest by component
                        // type, then the MTR/GroupID/IsCT overload.
                        if (fr.MyTest != null)
                        {
                            Services.FastReport.FastReportService.ExportPDF(path, fr.MyTest);
                        }
                        else if (fr.MyCompTest != null)
                        {
                            // A component type other than Meters or CTs matches no case, so no
                            // file is written and no error is shown.
                            switch (fr.MyCompTest.ComponentType)
                            {
                                case ObveDex.Data.Entities.Componants.ComponentTypes.Meter:
                                    Services.FastReport.FastReportService.ExportPDF(path, fr.MyCompTest);
                                    break;
                                case ObveDex.Data.Entities.Componants.ComponentTypes.CT:
                                    Services.FastReport.FastReportService.ExportPDF(path, fr.MTR, fr.GroupID, fr.IsCT);
                                    break;
                            }
                        }
                        else
                        {
                            Services.FastReport.FastReportService.ExportPDF(path, fr.MTR, fr.GroupID, fr.IsCT);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // The catch is inside the using block, so the rendering notice stays open
                        // until the error dialog has been dismissed.
                        await dsvc.ShowError(ex.Message, "Printing Error");
                    }
                }
            }
            else
            {
                // This notice is not wrapped in a using block. The callback passed to PrintToFile
                // closes it instead.
                var notification = dsvc.ShowTemporaryDialog("Rendering report...", "");
                var window = new Reports.ReportPrinterWindow();
                window.Report.Content = report;
                window.PrintToFile(path, success =>
                {
                    notification.Dispose();
                    if (!success)
                    {
                        global::Avalonia.Threading.Dispatcher.UIThread.Post(window.Close);
                        _ = dsvc.ShowError("The report could not be rendered.", "Printing Error");
                    }
                });
            }
        }

        private async Task ActuallyPrintReport(ViewModels.Data.TestData.Reports.TestReportViewModel report)
        {
            var rl = Application.Current.Resources["ResourceLocator"] as Services.ResourceLocator;
            var dsvc = rl.DialogService;

            var dialog = new SaveFileDialog();
            dialog.Directory = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "Jalviria");
            dialog.DefaultExtension = "pdf";
            // The middle part comes from the report's type name with "ViewModel" removed, so a
            // type named SummaryViewModel gives "Summary".
            dialog.InitialFileName = $"{report.SiteId}.{report.GetType().Name.Replace("ViewModel", "")}.{report.TestDate:yyyy-MM-dd'T'HH-mm-ss}.pdf";
            dialog.Filters.Add(new FileDialogFilter { Name = Properties.Strings.FileType_PDF, Extensions = { "pdf" } });
            var path = await dialog.ShowAsync();
            if (string.IsNullOrWhiteSpace(path)) return;
            var notification = dsvc.ShowTemporaryDialog("Rendering report...", "");
            var window = new Reports.ReportPrinterWindow();
            window.Report.Content = report;
            window.PrintToFile(path, success =>
            {
                notification.Dispose();
                if (!success)
                {
                    global::Avalonia.Threading.Dispatcher.UIThread.Post(window.Close);
                    _ = dsvc.ShowError("The report could not be rendered.", "Printing Error");
                }
            });
            // Starts the shell "print" verb on the file, and only if the file exists when this
            // line runs.
            if (System.IO.File.Exists(path)) System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { CreateNoWindow = true, FileName = path, Verb = "print" });
        }
    }
}
