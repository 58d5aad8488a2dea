/*
 * Finds sites whose meter tests look abnormal and lists them for display. On construction it
 * builds two PointNotification rules, one on average PercentRegistration and one on average PfSys,
 * runs each rule's validator over every site in the context, and keeps the matching sites on the
 * rule. Summaries shows the first rule's sites until another rule is selected, and
 * SelectedNotification then rebuilds them from that rule. AnalysisPointValidator does the per-site
 * work: it gathers every meter test under the site's master test records, averages one property
 * found by reflection, and compares the average to a threshold.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

using System.Windows.Input;

using OxyPlot;
using OxyPlot.Series;

using Microsoft.EntityFrameworkCore;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.EntitySummary;
using Zaldefen.Products.Tordenia.PmRemote.Services;


namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Analysis
{
    public class SiteAnalysisViewModel : SelectionViewModel
    {


        private PointNotification<Site> _selectedItem;
        /// <summary>
        /// The context comes from the constructor, and every analysis pass reads the full Sites set
        /// from it.
        /// </summary>
        private TordeniaDbContext dbCtx;
        private IEnumerable<GeneralSiteSummary> items;
        private List<PointNotification<Site>> pointNotifications;

        public ICommand AddSiteNotificationCommand { get; }
        public ICommand RemoveSiteNotificationCommand { get; }


        public IEnumerable<GeneralSiteSummary> Summaries
        {
            get => items;

            private set => SetProperty(ref items, value);
        }

        public Collection<DateTimePoint> Data { get; set; }


        public TimeGraphPlot GraphPlot { get; set; }


        public List<PointNotification<Site>> SiteNotifications
        {
            get => pointNotifications;
            private set => SetProperty(ref pointNotifications, value);
        }

        public PointNotification<Site> SelectedNotification
        {
            get => _selectedItem;
            set
            {
                // Summaries are rebuilt only when a different rule is chosen; picking the same one
                // again does nothing.
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    OnPropertyChanged(nameof(SelectedNotification));
                    OnSelectionChanged(_selectedItem);

                }
            }
        }


        private void OnSelectionChanged(PointNotification<Site> selected)
        {
            SetSummaries(selected);
        }

        #region Setters

        private void SetSummaries(PointNotification<Site> selected)
        {
            // Summaries become GeneralSiteSummary items adapted from the sites the rule flagged
            // during the last analysis; no rule selected (the list changed) shows none.
            Summaries = selected?.AllEntitesOfInterest.Select(c => GeneralSiteSummary.Adapt(c)).ToList();
        }

        #endregion



        #region  "Get" Methods
        public void LoadData()
        {
            dbCtx.Sites.Include(c => c.MasterTestRecords).Include(c => c.LatestVersion).Include(c => c.LatestVersion.Meter);

            // LoadInSiteNotifications must come first, because the public AnalyzeData reads
            // SiteNotifications, which is null until that call assigns it.
            LoadInSiteNotifications();
            AnalyzeData();
            return;
        }

        #endregion


        public void AnalyzeData()
        {
            AnalyzeData(SiteNotifications);
        }


        private void AnalyzeData(IEnumerable<PointNotification<Site>> toAnalyze)
        {
            // Sites are loaded once per pass and shared by all rules, so every rule sees the same
            // snapshot.
            List<Site> sites = dbCtx.Sites.ToList();

            foreach(var c in toAnalyze)
            {
                c.AllEntitesOfInterest = GetErroneousSites(sites, c.Validator);
            }



            // The summary view defaults to the first rule. First throws if the sequence is empty,
            // so at least one rule is required.
            List<GeneralSiteSummary> siteSummaries = toAnalyze.First().AllEntitesOfInterest.Select(c => GeneralSiteSummary.Adapt(c)).ToList();
            Summaries = siteSummaries;
        }


        /// <summary>
        /// A site is kept when the validator returns true, so true means flagged, and input order
        /// is kept. Example: with the PF rule, a site whose tests average 0.95 gives true and is
        /// added, while one averaging 0.99 gives false.
        /// </summary>
        public List<Site> GetErroneousSites(IEnumerable<Site> from, IValueValidator<Site> validator)
        {
            List<Site> erroneous = new List<Site>();

            foreach (var c in from)
            {
                if (validator.Validate(c))
                {
                    erroneous.Add(c);
                }


            }

            return erroneous;
        }



        private void LoadInSiteNotifications()
        {
            List<PointNotification<Site>> pointNotifications = new List<PointNotification<Site>>();

            // Each rule is an AnalysisPoint that names a MeterTest property, how many tests to
            // take, how to average them and a threshold. Count is ignored for Avg_All.
            AnalysisPoint<MeterTest> maxTest = new AnalysisPoint<MeterTest>()
            {
                PropertyName = nameof(MeterTest.PercentRegistration),
                Count = 0,
                MyCalcType = AnalysisPoint<MeterTest>.CalcType.Avg_All,
                MyOperatorType = AnalysisPoint<MeterTest>.OperatorType.GreaterThan,
                Value = 99.99
            };


            AnalysisPoint<MeterTest> minTest = new AnalysisPoint<MeterTest>()
            {
                PropertyName = nameof(MeterTest.PercentRegistration),
                Count = 0,
                MyCalcType = AnalysisPoint<MeterTest>.CalcType.Avg_All,
                MyOperatorType = AnalysisPoint<MeterTest>.OperatorType.LessThan,
                Value = 100.0001
            };

            // Both registration thresholds are wrapped in a CompositeValidator so they act as one
            // site rule.
            IValueValidator<Site> samplePointMax = new CompositeValidator<Site>(new List<IValueValidator<Site>>() { new AnalysisPointValidator(maxTest), new AnalysisPointValidator(minTest) });

            PointNotification<Site> siteNotificationMaxMinReg = new PointNotification<Site>()
            {
                Description = "This shows which Sites have low or high meter registrations.",
                Validator = samplePointMax,
                Name = $"Bad Average Percent Registration",
            };


            // The threshold is computed in float arithmetic as 98 / 100f, giving 0.98 before it is
            // assigned to Value.
            IValueValidator<Site> toSet = new AnalysisPointValidator(new AnalysisPoint<MeterTest>()
            {
                PropertyName = nameof(MeterTest.PfSys),
                Count = 0,
                MyCalcType = AnalysisPoint<MeterTest>.CalcType.Avg_All,
                MyOperatorType = AnalysisPoint<MeterTest>.OperatorType.LessThan,
                Value = 98 / 100f
            });

            PointNotification<Site> pfNotification = new PointNotification<Site>()
            {
                Validator = toSet,
                Name = $"Bad Average PF"
            };

            pointNotifications.Add(siteNotificationMaxMinReg);
            pointNotifications.Add(pfNotification);

            // The rules are analysed before SiteNotifications is set, so every rule already holds
            // its flagged sites when the list is published.
            AnalyzeData(pointNotifications);
            SiteNotifications = pointNotifications;
        }


        /// <summary>
        /// Opens the notification editor; a saved notification becomes a rule over its analysis
        /// points, is analysed over the sites, added to the list and selected.
        /// </summary>
        private async Task AddSiteNotification()
        {
            var dlg = new SiteNotificationCreationViewModel();
            await ResourceLocator.StaticResolve<IDialogService>().ShowDialog(dlg);
            if (!dlg.Selection) return;
            var added = new PointNotification<Site>()
            {
                Name = dlg.Name,
                Description = dlg.Description,
                Validator = new CompositeValidator<Site>(dlg.AnalysisPointSummaries.Select(c => new AnalysisPointValidator(new AnalysisPoint<MeterTest>()
                {
                    PropertyName = c.PropertyName,
                    Count = c.Count,
                    MyCalcType = (AnalysisPoint<MeterTest>.CalcType)c.MyCalcType,
                    MyOperatorType = (AnalysisPoint<MeterTest>.OperatorType)c.MyOperatorType,
                    Value = c.Value
                })).ToList())
            };
            AnalyzeData(new[] { added });
            SiteNotifications = SiteNotifications.Append(added).ToList();
            SelectedNotification = added;
        }

        #region Constructors

        /// <summary>
        /// Resolves the database context from the service locator when no context is passed in.
        /// </summary>
        public SiteAnalysisViewModel()
            : this(ResourceLocator.StaticResolve<TordeniaDbContext>())
        {
        }

        public SiteAnalysisViewModel(TordeniaDbContext _dbCtx)
        {

            dbCtx = _dbCtx;
            AddSiteNotificationCommand = new AsyncRelayCommand(AddSiteNotification);
            // The list is replaced, not changed, so that its binding sees the removal.
            RemoveSiteNotificationCommand = new RelayCommand(() => SiteNotifications = SiteNotifications.Where(x => x != SelectedNotification).ToList());
            // Loading and analysis run inside the constructor, so creating the view model queries
            // all sites.
            LoadData();
        }





        #endregion


        /// <summary>
        /// A plot with one line series drawn from Data, using Date for X and Value for Y by
        /// property name. The property names of DateTimePoint have to stay in step with these
        /// fields.
        /// </summary>
        public class TimeGraphPlot : PlotModel
        {
            public LineSeries MySeries { get; set; }

            public IEnumerable<DateTimePoint> Data { get; set; }

            public TimeGraphPlot(IEnumerable<DateTimePoint> data)
            {
                Title = "Test Graph...";

                Data = data;

                MySeries = new LineSeries()
                {
                    ItemsSource = Data,
                    DataFieldX = nameof(DateTimePoint.Date),
                    DataFieldY = nameof(DateTimePoint.Value),
                    StrokeThickness = 1,
                    MarkerSize = 3,
                    MarkerStroke = OxyColors.ForestGreen,
                    MarkerType = MarkerType.Plus,
                };

                Series.Add(MySeries);
            }
        }

        public class DateTimePoint
        {
            public DateTime Date { get; set; }
            public float Value { get; set; }
        }

    }


    /// <summary>
    /// Base for range checks: subclasses extract one number, and Validate returns true when it lies
    /// outside Min to Max. Example: with Min 0.98 and Max 1.0, a value of 0.95 gives true, while
    /// exactly 0.98 or 1.0 gives false because the bounds are inclusive.
    /// </summary>
    public abstract class OutOfRangeValidator<T> : IValueValidator<T>
    {

        public double Min { get; set; }
        public double Max { get; set; }

        protected abstract double GetValueFrom(T toGetFrom);


        public virtual bool Validate(T toValidate)
        {
            double toCheck = GetValueFrom(toValidate);

            return toCheck < Min || toCheck > Max;
        }
    }

    public class AnalysisPointValidator : IValueValidator<Site>
    {

        private AnalysisPoint<MeterTest> Point { get; set; }

        public AnalysisPointValidator(AnalysisPoint<MeterTest> point)
        {
            Point = point;
        }

        /// <summary>
        /// Chooses the averaging mode from the rule; a CalcType without a case here leaves the site
        /// unflagged.
        /// </summary>
        public bool Validate(Site toValidate)
        {
            switch (Point.MyCalcType)
            {
                case AnalysisPoint<MeterTest>.CalcType.Avg_All:
                    return DoAverageAll(toValidate);

                case AnalysisPoint<MeterTest>.CalcType.Avg_First:
                    return DoAverageFirst(toValidate);

                case AnalysisPoint<MeterTest>.CalcType.Avg_Last:
                    return DoAverageLast(toValidate);

                default: break;
            }

            return false;
        }

        private bool DoAverageAll(Site toValidate)
        {
            var site = toValidate;

            var toMap = site.MasterTestRecords;

            var tests = ProduceAllMeterTests(toMap);

            // A site with no meter tests is never flagged.
            if (tests.Count == 0)
            {
                return false;
            }

            var type = typeof(MeterTest);
            // The property is looked up by name on each call, so PropertyName must match a public
            // MeterTest property.
            var myProp = type.GetProperty(Point.PropertyName);

            // Example: tests with registration 99.8, 100.1 and 100.3 average about 100.07, which
            // the GreaterThan 99.99 rule flags.
            double average = tests.Average(c => (double)myProp.GetValue(c));

            return DoCompare(average);
        }


        private bool DoAverageFirst(Site toValidate)
        {
            var site = toValidate;
            var toMap = site.MasterTestRecords;

            List<MeterTest> allTests = ProduceAllMeterTests(toMap);

            if (allTests.Count == 0)
            {
                return false;
            }


            // Takes the first Count tests, in the order the records and their tests are
            // enumerated.
            var tests = allTests.Take(Point.Count);


            var type = typeof(MeterTest);
            var myProp = type.GetProperty(Point.PropertyName);



            double average = tests.Average(c => (double)myProp.GetValue(c));

            return DoCompare(average);
        }
        private bool DoAverageLast(Site toValidate)
        {
            var site = toValidate;
            var toMap = site.MasterTestRecords;

            List<MeterTest> allTests = ProduceAllMeterTests(toMap);

            if (allTests.Count == 0)
            {
                return false;
            }


            var tests = allTests.TakeLast(Point.Count);
            var type = typeof(MeterTest);
            var myProp = type.GetProperty(Point.PropertyName);


            double average = tests.Average(c => (double)myProp.GetValue(c));

            return DoCompare(average);
        }



        /// <summary>
        /// Compares the average, on the left, with the rule's Value. For LessThan with Value 0.98,
        /// an average of 0.95 gives true. An operator without a case returns true and flags the
        /// site.
        /// </summary>
        private bool DoCompare(double toCompare)
        {
            switch (Point.MyOperatorType)
            {
                case AnalysisPoint<MeterTest>.OperatorType.EqualTo:
                    return toCompare == Point.Value;
                case AnalysisPoint<MeterTest>.OperatorType.LessThan:
                    return toCompare < Point.Value;
                case AnalysisPoint<MeterTest>.OperatorType.GreaterThan:
                    return toCompare > Point.Value;
                case AnalysisPoint<MeterTest>.OperatorType.LessThanOrEqualTo:
                    return toCompare <= Point.Value;
                case AnalysisPoint<MeterTest>.OperatorType.GreaterThanOrEqualTo:
                    return toCompare >= Point.Value;
                default: return true;
            }
        }

        private List<MeterTest> ProduceAllMeterTests(IEnumerable<ObveDex.Data.Entities.Tests.MasterTestRecord> toMap)
        {
            // Flattens the meter tests of every master test record into one list, keeping record
            // order.
            return toMap.SelectMany(c => c.MeterTests).ToList();
        }
    }


    /// <summary>
    /// Combines several validators over the same item and calls each of them in turn; with no
    /// validators it returns true.
    /// </summary>
    public class CompositeValidator<T> : IValueValidator<T>
    {
        public IEnumerable<IValueValidator<T>> Validators { get; set; }

        public CompositeValidator(IEnumerable<IValueValidator<T>> validators)
        {
            Validators = validators;
        }
        public bool Validate(T toValidate)
        {
            bool isValid = true;

            foreach (var c in Validators)
            {
                isValid = c.Validate(toValidate);
            }

            return isValid;
        }
    }
}
