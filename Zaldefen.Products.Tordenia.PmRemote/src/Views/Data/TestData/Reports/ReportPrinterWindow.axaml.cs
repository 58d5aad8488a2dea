/*
 * Opens a window holding the report content and, once it has opened, writes that content to a PDF
 * file and closes, reporting to an optional callback whether the export step ran without throwing.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Avalonia.Controls;
using Zaldefen.Avalonia.Util;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports;

public partial class ReportPrinterWindow : Window
{
    public ContentControl Report { get; }

    public ReportPrinterWindow()
    {
        InitializeComponent();
        Report = this.FindControl<ContentControl>("contentViewer");
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);

    public void PrintToFile(string file)
    {
        // The cast picks the Action<bool> overload; a bare null would be ambiguous.
        PrintToFile(file, (Action<bool>)null);
    }

    public void PrintToFile(string file, Action onCompleted)
    {
        PrintToFile(file, _ =>
        {
            onCompleted?.Invoke();
        });
    }

    public void PrintToFile(string file, Action<bool> onCompleted)
    {
        // Subscribed before Show so the Opened event cannot be missed.
        Opened += (sender, e) =>
            {
                Trace.WriteLine("Opened");
                Task.Run(() =>
                {
                    var done = false;
                    try
                    {
                        System.Threading.Thread.Sleep(1000);
                        Trace.WriteLine("Render");
                        this.SafeInvoke(() =>
                        {
                            AvaloniaUI.PrintToPDF.Print.ToFile(file, Report);
                            Close();
                        });
                        done = true; 
                    }
                    finally
                    {
                        // Runs on the background task; done stays false if the wait or SafeInvoke
                        // throws.
                        onCompleted?.Invoke(done);
                    }
                });
            }; 
        
        Show();
    }
}
