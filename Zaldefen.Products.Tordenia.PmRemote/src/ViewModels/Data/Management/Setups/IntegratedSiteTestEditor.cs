/*
 * Edits one integrated site test setup: its name, the load, demand, overall, ratio, burden and
 * phantom-load test flags, and their parameters. The base view model loads an entity by id or
 * builds a new one, then calls CopyFrom to fill the editor and CopyTo to write it back, through
 * two Copy overloads that convert units on the way. The demand interval is picked from a list
 * chosen at construction from an app setting, and confirming requires a non-empty name.
 */
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using ObveDex.Model;
using ObveDex.Data.Entities.Tests.Setups;
using Microsoft.EntityFrameworkCore;
using Zaldefen.Avalonia.Design;
using Zaldefen.Avalonia.Services;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Setups;

public class IntegratedSiteTestEditor : UnversionedEntityEditViewModel<IntegratedSiteTestSetup>
{
    /// <summary>
    /// Allowed demand interval lengths in minutes, one list per configured interval setting; only
    /// the list matching the setting is offered.
    /// </summary>
    private static readonly IEnumerable<int> DEMAND3  = new int[] { 3, 6, 9, 12, 15, 30, 60 };
    private static readonly IEnumerable<int> DEMAND5  = new int[] { 5, 10, 15, 30, 60 };
    private static readonly IEnumerable<int> DEMAND15 = new int[] { 15, 30, 45, 60 };

    public IntegratedSiteTestEditor() : this(Singleton<DummyDialogService>.Instance, Singleton<DummyTestDb>.Instance) {this.EnsureDesignMode();  }

    /// <summary>
    /// Both transformer test modes default to testing ratio at nameplate burden, and the
    /// phantom-load choices are filled from the database before any entity is loaded.
    /// </summary>
    public IntegratedSiteTestEditor(IDialogService dialogService, TordeniaDbContext dbCtx): base(dialogService, dbCtx)
    {
        CtTestMode.Selection = TransformerTestMode.RatioOnly;
        PtTestMode.Selection = TransformerTestMode.RatioOnly;
        PhantomLoadSetup.Init(dbCtx.PhantomLoadSetups);

        // This command runs the validation in CheckCanCon before confirming.
        CheckCanConfirm = new RelayCommand(CheckCanCon);
        // A setting of 3 offers the list starting at 3 and a setting of 5 the list starting at 5;
        // any other value, including 15, falls back to the 15-minute list.
        DemandTestTime = Zaldefen.Products.Tordenia.PmRemote.Properties.Settings.Default.DemandIntervalTime switch
                         {
                             3  => new ItemSelectViewModel<int>(DEMAND3),
                             5  => new ItemSelectViewModel<int>(DEMAND5),
                             _  => new ItemSelectViewModel<int>(DEMAND15)
                         };
    }

    public ICommand CheckCanConfirm { get; }

    /// <summary>
    /// The attribute only declares the rule; Confirm enforces it separately.
    /// </summary>
    [MinLength(1)]
    public string Name
    {
        get => name;
        set => SetProperty(ref name, value);
    }

    public bool IsEnabled
    {
        get => isEnabled;
        set => SetProperty( ref isEnabled, value );
    }

    public bool DoCustomerLoadTest
    {
        get => doCustomerLoadTest;
        set => SetProperty( ref doCustomerLoadTest, value );
    }

    public double TestTime
    {
        get => testTime;
        set => SetProperty( ref testTime, value );
    }

    public int TestRevs
    {
        get => testRevs;
        set => SetProperty( ref testRevs, value );
    }

    public int DemandIntervals
    {
        get => demandIntervals;
        set => SetProperty( ref demandIntervals, value );
    }

    /// <summary>
    /// The base confirm runs only when Name has text, so a null or empty name stops here with a
    /// warning and nothing is passed on.
    /// </summary>
    public override void Confirm()
    {
        if (!string.IsNullOrEmpty(Name))
        {
            base.Confirm();
            return;
        }
        Singleton<PopupWindowDialogService>.Instance.ShowMessage("Name field cannot be empty.", "Warning", "Cancel");
    }

    public EnumSelectViewModel<EnergyMode> EnergyTestMode { get; } = new(Models.PowerMaster.Pm3302.IRegistrationDataExtenstions.FieldTestModes);

    public bool DoDemandTest
    {
        get => doDemandTest;
        set => SetProperty( ref doDemandTest, value );
    }

    public ItemSelectViewModel<int> DemandTestTime
    {
        get => demandTestTime;
        private set => SetProperty( ref demandTestTime, value );
    }

    public TimeSpan DemandInterval
    {
        get => demandInterval;
        set => SetProperty( ref demandInterval, value );
    }

    public bool SyncToTimeClock
    {
        get => syncToTimeClock;
        set => SetProperty( ref syncToTimeClock, value );
    }

    public bool DoOverallTest
    {
        get => doOverallTest;
        set => SetProperty( ref doOverallTest, value );
    }

    public bool DoCtRatioTest
    {
        get => doCtRatioTest;
        set => SetProperty( ref doCtRatioTest, value );
    }

    public double CtMaxBurden
    {
        get => ctMaxBurden;
        set => SetProperty( ref ctMaxBurden, value );
    }

    public EnumSelectViewModel<TransformerTestMode> CtTestMode  { get; } = new();

    public bool DoPtRatioTest
    {
        get => doPtRatioTest;
        set => SetProperty( ref doPtRatioTest, value );
    }

    public double PtMaxBurden
    {
        get => ptMaxBurden;
        set => SetProperty( ref ptMaxBurden, value );
    }

    public EnumSelectViewModel<TransformerTestMode> PtTestMode { get; } = new();

    public bool DoCtBurdenMeasure
    {
        get => doCtBurdenMeasure;
        set => SetProperty( ref doCtBurdenMeasure, value );
    }

    public bool DoPtBurdenMeasure
    {
        get => doPtBurdenMeasure;
        set => SetProperty( ref doPtBurdenMeasure, value );
    }

    public bool DoPhantomLoadTest
    {
        get => doPhantomLoadTest;
        set => SetProperty( ref doPhantomLoadTest, value );
    }

    public ItemSelectViewModel<PhantomLoadSetup> PhantomLoadSetup { get; } = new();


    /// <summary>
    /// Returns null when no setup has that id.
    /// </summary>
    protected override IntegratedSiteTestSetup? GetEntity(long entityId)
        => dbCtx.TestSetups.FirstOrDefault( x => x.Id == entityId );

    /// <summary>
    /// The new entity is added to the set at once, so the context tracks it as an addition while
    /// CopyTo fills in its fields.
    /// </summary>
    protected override IntegratedSiteTestSetup BuildEntity()
    {
        var entity = new IntegratedSiteTestSetup();
        dbCtx.TestSetups.Add( entity );
        return entity;
    }

    /// <summary>
    /// Copies entity values into the editor, converting the stored test time to seconds, so 1 min
    /// 30 s shows as 90.
    /// </summary>
    private static void Copy(IntegratedSiteTestSetup from, IntegratedSiteTestEditor to)
    {
        to.Name                 = from.Name;
        to.IsEnabled            = from.IsEnabled;
        to.DoCustomerLoadTest   = from.DoCustomerLoadTest;
        to.TestTime             = from.TestTime.TotalSeconds;
        to.TestRevs             = from.TestRevs;
        to.EnergyTestMode.Selection       = from.EnergyTestMode;

        to.DoDemandTest             = from.DoDemandTest;
        // The cast drops any fraction of a minute, so an interval of 7.5 minutes selects 7; a
        // whole value such as 15 matches a list entry.
        to.DemandTestTime.Selection = ( int ) from.DemandInterval.TotalMinutes;
        to.SyncToTimeClock          = from.SyncToTimeClock;
        to.DoOverallTest            = from.DoOverallTest;

        to.DoCtRatioTest            = from.DoCtRatioTest;
        to.CtTestMode.Selection     = from.CtTestMode;
        to.CtMaxBurden              = from.CtMaxBurden;
        to.DoPtRatioTest    = from.DoPtRatioTest;
        to.PtTestMode.Selection  = from.PtTestMode;
        to.PtMaxBurden      = from.PtMaxBurden;
        to.DoCtBurdenMeasure = from.DoCtBurdenMeasure;
        to.DoPtBurdenMeasure = from.DoPtBurdenMeasure;
        to.DoPhantomLoadTest = from.DoPhantomLoadTest;
        to.PhantomLoadSetup.Selection = from.PhantomLoadSetup;
    }

    /// <summary>
    /// Writes editor values back to the entity, converting the seconds back to a TimeSpan (90 gives
    /// 00:01:30) and the selected minutes back to an interval (30 gives 00:30:00).
    /// </summary>
    private static void Copy(IntegratedSiteTestEditor from, IntegratedSiteTestSetup to)
    {
        to.Name                 = from.Name;
        to.IsEnabled            = from.IsEnabled;
        to.DoCustomerLoadTest   = from.DoCustomerLoadTest;
        to.TestTime             = TimeSpan.FromSeconds(from.TestTime);
        to.TestRevs             = from.TestRevs;
        to.EnergyTestMode       = from.EnergyTestMode.Selection;

        to.DoDemandTest         = from.DoDemandTest;
        to.SyncToTimeClock      = from.SyncToTimeClock;
        to.DoOverallTest        = from.DoOverallTest;

        to.DoCtRatioTest        = from.DoCtRatioTest;
        to.CtTestMode           = from.CtTestMode.Selection;
        to.CtMaxBurden          = from.CtMaxBurden;
        to.DoPtRatioTest        = from.DoPtRatioTest;
        to.PtTestMode           = from.PtTestMode.Selection;
        to.PtMaxBurden          = from.PtMaxBurden;
        to.DoCtBurdenMeasure    = from.DoCtBurdenMeasure;
        to.DoPtBurdenMeasure    = from.DoPtBurdenMeasure;
        to.DoPhantomLoadTest    = from.DoPhantomLoadTest;
        to.PhantomLoadSetup     = from.PhantomLoadSetup.Selection;
        to.DemandInterval       = TimeSpan.FromMinutes(from.DemandTestTime.Selection); 
        
    }

    protected override void CopyFrom(IntegratedSiteTestSetup entity)
        => Copy( entity, this );

    protected override void CopyTo(IntegratedSiteTestSetup entity)
        => Copy( this, entity );

    /// <summary>
    /// This is the same TestSetups set used for the lookup and for adding new entities.
    /// </summary>
    protected override DbSet<IntegratedSiteTestSetup> GetBaseEntitySet()
        => dbCtx.TestSetups;

    /// <summary>
    /// Runs the inherited ConfirmCommand only when validation passes; otherwise it shows a warning
    /// and the setup stays open.
    /// </summary>
    protected void CheckCanCon()
    {
        if(ValidateValues())
            ConfirmCommand.Execute(null);
        else
            Singleton<PopupWindowDialogService>.Instance.ShowMessage("Name is a required field.", "Warning", "Continue");
    }

    /// <summary>
    /// Only a null Name fails this check; an empty Name is caught in Confirm.
    /// </summary>
    protected bool ValidateValues()
    {
        if (Name == null)
            return false;
        return true;
    }

    /// <summary>
    /// Name starts empty rather than null, and new setups start enabled.
    /// </summary>
    private string name = "";
    private bool isEnabled = true;
    private bool doCustomerLoadTest;
    private double testTime;
    private int testRevs;
    private int demandIntervals;
    /// <summary>
    /// This is assigned in the constructor from the demand interval setting.
    /// </summary>
    private ItemSelectViewModel<int> demandTestTime;
    private bool doDemandTest;
    private TimeSpan demandInterval;
    private bool syncToTimeClock;
    private bool doOverallTest;
    private bool doCtRatioTest;
    private double ctMaxBurden;
    private bool doPtRatioTest;
    private double ptMaxBurden;
    private bool doCtBurdenMeasure;
    private bool doPtBurdenMeasure;
    private bool doPhantomLoadTest;
}
