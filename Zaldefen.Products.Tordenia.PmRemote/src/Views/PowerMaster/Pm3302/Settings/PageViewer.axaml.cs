/*
 * Pages through nine settings controls stacked in one scroll area, showing one page and its
 * matching button row at a time. The constructor loads the markup, finds the pages and button rows
 * by name into two parallel arrays, creates the previous and next commands, and selects page 1.
 * All navigation goes through the private CurrentPage setter, which updates both commands' enabled
 * state and switches visibility by the 1-based page number.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using CommunityToolkit.Mvvm.Input;


namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Settings;

/// <summary>
/// Represents a UserControl that displays a page viewer.
/// </summary>
public class PageViewer : UserControl
{
    #region Public Static Fields

    /// <summary>
    /// The previous page command property.
    /// </summary>
    public static readonly StyledProperty<ICommand?> PreviousPageCommandProperty =
        AvaloniaProperty.Register<PageViewer, ICommand?>(nameof(PreviousPageCommand));

    /// <summary>
    /// The next page command property.
    /// </summary>
    public static readonly StyledProperty<ICommand?> NextPageCommandProperty =
        AvaloniaProperty.Register<PageViewer, ICommand?>(nameof(NextPageCommand));

    /// <summary>
    /// The Current page property.
    /// </summary>
    public static readonly DirectProperty<PageViewer, int> CurrentPageProperty =
        AvaloniaProperty.RegisterDirect<PageViewer, int>
            (nameof(CurrentPage), o => o.CurrentPage);

    #endregion

    #region Private Fields

    /// <summary>
    /// These are kept next to the public command properties so the CurrentPage setter can call
    /// NotifyCanExecuteChanged, which plain ICommand lacks.
    /// </summary>
    private readonly IRelayCommand previousPageCommand;
    private readonly IRelayCommand nextPageCommand;
    /// <summary>
    /// Index i holds the page for CurrentPage i + 1, so page 7 is the control named Page8 and page
    /// 9 is Page10.
    /// </summary>
    private readonly Control[] pages;
    /// <summary>
    /// This array runs parallel to pages, and several entries are the same control instance.
    /// </summary>
    private readonly Control[] pageKeys;
    private int currentPage;

    #endregion

    #region Public Constructors

    /// <summary>
    /// Initializes a new instance of the PageViewer class.
    /// </summary>
    public PageViewer()
    {
        // This must run before the Find calls, because the named controls exist only after the
        // markup is loaded.
        InitializeComponent();

        pages = new Control[]
        {
            this.Find<Page1>("Page1"),
            this.Find<Page2>("Page2"),
            this.Find<Page3>("Page3"),
            this.Find<Page4>("Page4"),
            this.Find<Page5>("Page5"),
            this.Find<Page6>("Page6"),
            this.Find<Page8>("Page8"),
            this.Find<Page9>("Page9"),
            this.Find<Page10>("Page10")
        };

        // Only page 2 gets Page2Keys. Every other index refers to the one shared DefaultKeys row.
        pageKeys = new Control[]
        {
            this.Find<Control>("DefaultKeys"),
            this.Find<Control>("Page2Keys"),
            this.Find<Control>("DefaultKeys"),
            this.Find<Control>("DefaultKeys"),
            this.Find<Control>("DefaultKeys"),
            this.Find<Control>("DefaultKeys"),
            this.Find<Control>("DefaultKeys"),
            this.Find<Control>("DefaultKeys"),
            this.Find<Control>("DefaultKeys")
        };

        // The commands must exist before GotoFirstPage, because the CurrentPage setter notifies
        // them.
        PreviousPageCommand = previousPageCommand = new RelayCommand(GotoPreviousPage, CanGotoPreviousPage);
        NextPageCommand = nextPageCommand = new RelayCommand(GotoNextPage, CanGotoNextPage);
        // currentPage starts at 0, so setting 1 counts as a change and hides every page except the
        // first.
        GotoFirstPage();
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the PreviousPageCommand.
    /// </summary>
    public ICommand PreviousPageCommand
    {
        get => GetValue(PreviousPageCommandProperty);
        set => SetValue(PreviousPageCommandProperty, value);
    }

    /// <summary>
    /// Gets or sets the NextPageCommand.
    /// </summary>
    public ICommand NextPageCommand
    {
        get => GetValue(NextPageCommandProperty);
        set => SetValue(NextPageCommandProperty, value);
    }

    /// <summary>
    /// Gets the current page.
    /// </summary>
    public int CurrentPage
    {
        get => currentPage;
        private set
        {
            // SetAndRaise returns false when the value is unchanged, which skips all of the
            // visibility work.
            if (SetAndRaise(CurrentPageProperty, ref currentPage, value))
            {
                previousPageCommand.NotifyCanExecuteChanged();
                nextPageCommand.NotifyCanExecuteChanged();
                foreach (var page in pages)
                    page.IsVisible = false;

                // For example, value 2 shows pages[1], Page2. A value outside 1 to 9 would index
                // past the array, so callers only pass checked values.
                pages[value - 1].IsVisible = true;


                // All rows must be hidden before one is shown, because DefaultKeys appears several
                // times; showing it before this loop would leave it hidden.
                foreach (var pageKey in pageKeys)
                    pageKey.IsVisible = false;

                pageKeys[value - 1].IsVisible = true;
            }
        }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Goes to the first page.
    /// </summary>
    public void GotoFirstPage() => CurrentPage = 1;

    /// <summary>
    /// Goes to the next page.
    /// </summary>
    public void GotoNextPage()
    {
        // The method is public, so the check is repeated here even though the command already
        // reports it cannot execute.
        if (CanGotoNextPage())
            CurrentPage++;
    }

    /// <summary>
    ///  Determines whether the current page can go to the next page.
    /// </summary>
    /// <returns><see cref="bool"/>  Returns true if the current page is less than the total number of pages; otherwise, false.</returns>
    public bool CanGotoNextPage()
    {
        // With nine pages, CurrentPage 9 returns false, which disables Next.
        return CurrentPage < pages.Length;
    }


    /// <summary>
    /// Goes to the previous page.
    /// </summary>
    public void GotoPreviousPage()
    {
        if (CanGotoPreviousPage())
            CurrentPage--;
    }


    /// <summary>
    /// Determines if the current page can be navigated to the previous page.
    /// </summary>
    /// <returns><see cref="bool"/>   Returns true if the current page is greater than 1, indicating that it can be navigated to the previous page; otherwise, returns false.</returns> 
    public bool CanGotoPreviousPage()
    {
        return CurrentPage > 1;
    }

    #endregion

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
