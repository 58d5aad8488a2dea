/*
 * Holds a rendered report image for display, built from one of three sources: a single test, a
 * master test record (optionally limited to a transformer group), or a component master test
 * record. Each constructor asks FastReportService for the image, keeps the source object and fills
 * the inherited SiteId and TestDate so the view can label the report.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using ObveDex.Data.Entities.Componants;
using Zaldefen.Products.Tordenia.PmRemote.Services.FastReport;
using ObveDex.Data.Entities.Tests;
using Avalonia.Media.Imaging;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;
using ObveDex.Data.Entities.Tests.Setups;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData
{
    public class FastReportViewModel : TestReportViewModel
    {
        /// <summary>
        /// The report image.
        /// </summary>
        private Bitmap _reportImage;
        /// <summary>
        /// Gets or sets the name of the test type.
        /// </summary>
        public string? TestTypeString
        {
            // Reads and writes the inherited TestName, so both names always show the same value.
            get => TestName;
            set => TestName = value;
        }
        /// <summary>
        /// Gets or sets the test.
        /// </summary>
        public TestBase MyTest { get; set; }
        /// <summary>
        /// Gets or sets the MTR.
        /// </summary>
        public MasterTestRecord MTR { get; set; }
        /// <summary>
        /// Gets or sets the component MTR.
        /// </summary>
        public PrmComponentMasterTestRecord MyCompTest { get; set; }
       
        /// <summary>
        /// Gets or sets the ID of the transformer group (if it is a transformaer CT)
        /// </summary>
        public long? GroupID { get; set; }
        /// <summary>
        /// Gets or sets a flag indicating if the object is from a CT.
        /// </summary>
        public bool IsCT { get; set; }
        /// <summary>
        /// Gets the report image to the bound view.
        /// </summary>
        public Bitmap? Report
        {
            // Setting Report through SetProperty raises the change notification the bound view
            // needs in order to redraw.
            get => _reportImage;
            set => SetProperty(ref _reportImage, value);
        }

        /// <summary>
        /// Creates a view model with a report to view.
        /// </summary>
        /// <param name="testReport">The test to view.</param>
        public FastReportViewModel(TestBase testReport)
        {
            // SiteId and TestDate are filled only when the test belongs to a master test record;
            // otherwise they keep their defaults.
            Report = FastReportService.GetImage(testReport);
            MyTest = testReport;
            if (testReport.MasterTestRecord != null)
            {
                SiteId = testReport.MasterTestRecord.Site.Name;
                TestDate = testReport.MasterTestRecord.Created;
            }
        }
        /// <summary>
        /// Creates a view model with a report to view.
        /// </summary>
        /// <param name="mtr">The MTR to view.</param>
        public FastReportViewModel(MasterTestRecord mtr)
        {
            // Unlike the single-test constructor, this one reads mtr.Site directly, so the record
            // must have its site loaded.
            Report = FastReportService.GetImage(mtr);
            MTR = mtr;
            SiteId = mtr.Site.Name;
            TestDate = mtr.Created;
        }
        /// <summary>
        /// Creates a view model with a report to view.
        /// </summary>
        /// <param name="testRecord">The MTR to view.</param>
        public FastReportViewModel(PrmComponentMasterTestRecord testRecord)
        {
            Report = FastReportService.GetImage(testRecord);
            // SiteId is filled with the component type's name rather than a site name, and the
            // record's test date is cast to a DateTimeOffset.
            SiteId = testRecord.ComponentType.ToString();
            TestDate = (DateTimeOffset)testRecord.TestDate;
            MyCompTest = testRecord; 
        }

        /// <summary>
        /// Creates a view model with a report to view.
        /// </summary>
        /// <param name="mtr">The MTR to view.</param>
        /// <param name="transformerGroupID">The ID of the transformer group.</param>
        /// <param name="isCT">A boolean indicating if the DUT is a transformer</param>
        public FastReportViewModel(MasterTestRecord mtr, long? transformerGroupID, bool isCT = false)
        {
            // The image is rendered for the given transformer group and CT flag, and both are kept
            // with the record so the view model carries the same selection.
            Report = FastReportService.GetImage(mtr, transformerGroupID, isCT);
            if (mtr != null)
            {
                SiteId = mtr.Site.Name;
                TestDate = mtr.Created;
            }
            MTR = mtr;
            GroupID = transformerGroupID;
            IsCT = isCT;
        }

        /// <summary>
        /// Initializes an empty FastReportViewModel.
        /// </summary>
        public FastReportViewModel()
        {
        }
    }
}
