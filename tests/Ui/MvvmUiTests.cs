using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Zaldefen.Avalonia.Controls;
using Zaldefen.Avalonia.Services;
using Zaldefen.Avalonia.Views;
using Zaldefen.Mvvm.ViewModel;

namespace Tests.Ui;

public class MvvmUiTests
{
    [AvaloniaFact]
    public async Task MessageDialog_ShowsTextAndButtons_AndReturnsTheAnswer()
    {
        var main = new Window();
        ((IClassicDesktopStyleApplicationLifetime)Application.Current!.ApplicationLifetime!).MainWindow = main;
        main.Show();

        var answer = PopupWindowDialogService.Instance.ShowMessage("Overwrite the file?", "Confirm", "Yes", "No", null);
        Dispatcher.UIThread.RunJobs();

        var dialog = Assert.IsType<DialogWindow>(Assert.Single(main.OwnedWindows));
        var texts = dialog.GetVisualDescendants().OfType<TextBlock>().Select(t => t.Text).ToList();
        Assert.Contains("Confirm", texts);
        Assert.Contains("Overwrite the file?", texts);
        var buttons = dialog.GetVisualDescendants().OfType<Button>().ToList();
        Assert.Equal(new object[] { "Yes", "No" }, buttons.Select(b => b.Content));

        // A real click on "No" (the cancel button answers false).
        var at = buttons[1].TranslatePoint(new Point(buttons[1].Bounds.Width / 2, buttons[1].Bounds.Height / 2), dialog)!.Value;
        dialog.MouseDown(at, MouseButton.Left);
        dialog.MouseUp(at, MouseButton.Left);

        Assert.False(await answer.WaitAsync(TimeSpan.FromSeconds(10)));
        Assert.False(dialog.IsVisible);
        main.Close();
    }

    public class Node : NavigationNode
    {
        public void Open(object vm) => SetFocus(vm);
        public void Home() => ClearFocus();
    }

    private class ChildViewModel { }

    [AvaloniaFact]
    public void NavNodeView_ShowsTheFocusedViewModelsView()
    {
        var node = new Node();
        var nav = new NavNodeView { DataContext = node, Content = new TextBlock { Text = "home" } };
        nav.Bind(NavNodeView.ChildProperty, new Binding(nameof(NavigationNode.Focus)));
        var window = new Window { Content = nav };
        window.DataTemplates.Add(new FuncDataTemplate<ChildViewModel>((_, _) => new TextBlock { Text = "child view" }));
        window.Show();

        string Shown() => string.Join(",", nav.GetVisualDescendants().OfType<TextBlock>().Where(t => t.IsEffectivelyVisible).Select(t => t.Text));
        Assert.Equal("home", Shown());

        node.Open(new ChildViewModel());
        Dispatcher.UIThread.RunJobs();
        Assert.Equal("child view", Shown());

        node.Home();
        Dispatcher.UIThread.RunJobs();
        Assert.Equal("home", Shown());
        window.Close();
    }

    // On the UI thread, as the program runs it: the command refresh goes through the UI dispatcher once
    // the program's ExecuteThreadsafe hook is set.
    [AvaloniaFact]
    public void ItemSelect_KeepsSelectionAndIndexInStep_ThroughMovesAndRemovals()
    {
        var list = new ItemSelectViewModel<string>("a", "b", "c");
        var changes = new List<string>();
        list.SelectionChanged += (_, item) => changes.Add(item);
        Assert.Equal(("a", 0), (list.Selection, list.SelectedIndex));

        list.SelectedIndex = 2;
        Assert.Equal("c", list.Selection);
        list.Selection = "b";
        Assert.Equal(1, list.SelectedIndex);

        // Decrement moves the selected item one place toward the end; the selection follows it.
        int refreshed = 0;
        list.DecrementCommand.CanExecuteChanged += (_, _) => refreshed++;
        list.DecrementCommand.Execute(null);
        Assert.Equal(new[] { "a", "c", "b" }, list);
        Assert.Equal(("b", 2), (list.Selection, list.SelectedIndex));
        Assert.True(refreshed > 0);
        Assert.False(list.DecrementCommand.CanExecute(null));

        list.Insert(0, "z");
        Assert.Equal(("b", 3), (list.Selection, list.SelectedIndex));
        list.Remove("b");
        Assert.Equal((null, -1), (list.Selection, list.SelectedIndex));
        Assert.False(list.DecrementCommand.CanExecute(null));
        Assert.Equal(new[] { "c", "b", null }, changes);
    }
}
