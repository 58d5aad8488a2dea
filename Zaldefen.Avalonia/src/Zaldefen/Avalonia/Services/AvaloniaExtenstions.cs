/*
 * Helpers that find the desktop main window and show a window as a modal dialog owned by it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using System.Threading.Tasks;

namespace Zaldefen.Avalonia.Services;

public static class AvaloniaExtenstions
{
    public static Task ShowDialogAsync(this Window dialog) => dialog.ShowDialog(GetMainWindow());

    public static Window GetMainWindow()
    {
        // Gives null when the application lifetime is not a classic desktop lifetime.
        return (Application.Current.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)?.MainWindow;
    }
}
