/*
 * Turns test entities into report view models and prints each one to a file through a
 * ReportPrinterWindow built on the UI thread. PrintMasterTestRecord walks every test of a record.
 * GenerateReport picks a view model by the test's runtime type, and for ratio tests it reads the
 * whole test group back from the database, so each group is printed only once. The calling thread
 * blocks until each print call returns.
 */
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;
using Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports;
using Avalonia;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.Input;
using ObveDex.Data.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using Zaldefen.Avalonia.Util;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData;
using ObveDex.Data.Entities.Sites.Components;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export
{
    public static class EntityPDFPrinterService
    {
        /// <summary>
        /// GenerateReport returns null for test types it does not support, and those tests are
        /// skipped without an error.
        /// </summary>
        public static void PrintEntity(IPrintableTest toPrint, String savePath) 
        {
            TestReportViewModel reportViewModel = GenerateReport(toPrint);
            if (reportViewModel == null)
            {
                return;
            }

            PrintTestReportVM(reportViewModel, savePath);

        }
        /// <summary>
        /// Prints a test report to a file.
        /// </summary>
        /// <param name="report">The report to print.</param>
        /// <param name="savePath">The file to print to.</param>
        public static void PrintTestReportVM(TestReportViewModel report, string savePath)
        {
            ReportPrinterWindow display = null;
            Exception printError = null;
            var resourceLocator = Application.Current.Resources["ResourceLocator"] as ResourceLocator;
            var dlgSvc = resourceLocator.DialogService;

            // The window is created and printed on the Avalonia UI thread, and Wait blocks the
            // caller until that work ends. The catch keeps any exception, and it is rethrown on
            // the calling thread after Wait returns.
            ThreadingUtils.SafeInvokeAsync(global::Avalonia.Threading.Dispatcher.UIThread, async () => {
                try
                {
                    display = new ReportPrinterWindow();
                    display.Report.Content = report;
                    display.PrintToFile(savePath);
                }
                catch (Exception ex)
                {
                    printError = ex;
                }
            }).Wait();
            if (printError != null)
            {
                ExceptionDispatchInfo.Capture(printError).Throw();
            }

        }

        /// <summary>
        /// Prints the tests of a master test record to a file.
        /// </summary>
        /// <param name="dbCtx">The database to use.</param>
        /// <param name="mtrID">The id of the master test record.</param>
        /// <param name="savePath">The file to print to.</param>
        public static void PrintMasterTestRecord(TordeniaDbContext dbCtx, long mtrID, string savePath)
        {
            // First throws InvalidOperationException when no record has that id.
            var mtr = dbCtx.MasterTestRecords.First(c => c.Id == mtrID);
            PrintMasterTestRecord(mtr, savePath);
        }

        public static void PrintMasterTestRecordSummary(TordeniaDbContext dbCtx, long mtrID, string savePath)
        {
            var mtr = dbCtx.MasterTestRecords.First(c => c.Id == mtrID);
            PrintMasterTestRecordSummary(mtr, savePath);
        }

        public static void PrintMasterTestRecordSummary(MasterTestRecord mtr, string savePath)
        {
            // A summary is one report for the whole record, unlike PrintMasterTestRecord, which
            // prints each test.
            SummaryReportViewModel summaryReportViewModel = new SummaryReportViewModel();
            summaryReportViewModel.LoadTestData(mtr);
            PrintTestReportVM(summaryReportViewModel, savePath);
        }

        /// <summary>
        /// Prints the tests of a master test record to a file.
        /// </summary>
        /// <param name="mtr">The master test record to print.</param>
        /// <param name="savePath">The file to print to.</param>
        public static void PrintMasterTestRecord(MasterTestRecord mtr, String savePath)
        {
            // These lists hold the group ids already printed, one list for PT tests and one for CT
            // tests. For tests PT(5), PT(5) and CT(5), PT group 5 prints once and CT group 5
            // prints once. Null ids are recorded too, so the ungrouped tests of each kind print
            // once, in one report, as the record's report list groups them.
            List<long?> ptGroupsPrinted = new List<long?>();
            List<long?> ctGroupsPrinted = new List<long?>();
            foreach (var item in mtr.AllTests)
            {

                PtRatioTestMaster PtTest = item as PtRatioTestMaster;
                if (PtTest != null)
                {
                    if (ptGroupsPrinted.Contains(PtTest.TestGroupId))
                    {
                        continue;
                    }
                    else
                    {
                        ptGroupsPrinted.Add(PtTest.TestGroupId);
                    }
                    
                }

                CtRatioTestMaster CtTest = item as CtRatioTestMaster;
                if (CtTest != null)
                {
                    if (ctGroupsPrinted.Contains(CtTest.TestGroupId))
                    {
                        continue;
                    }
                    else
                    {
                        ctGroupsPrinted.Add(CtTest.TestGroupId);
                    }

                }


                // Every report in the loop is printed to the same savePath.
                PrintEntity(item, savePath);
                
            };
        }

        #region Loading Components

        /// <summary>
        /// The type checks run in order, and the first match decides which view model is built.
        /// </summary>
        private static TestReportViewModel GenerateReport(IPrintableTest toGenerate)
        {
            
            if (toGenerate is PhantomLoadTestGroup)
            {
                PhantomLoadMeterTestViewModel newVM = new PhantomLoadMeterTestViewModel();
                newVM.LoadTestData(toGenerate as PhantomLoadTestGroup);
                return newVM;
            }
            else if (toGenerate is CustomerLoadTest)
            {
                CustomerLoadMeterTestViewModel newVM = new CustomerLoadMeterTestViewModel();
                newVM.LoadTestData(toGenerate as CustomerLoadTest);
                return newVM;
            }
            else if (toGenerate is CustomerDemandIntervalTestGroup)
            {
                DemandTestViewModel newVM = new DemandTestViewModel();
                    newVM.LoadTestData(toGenerate as CustomerDemandIntervalTestGroup);
                return newVM;
            }
            else if (toGenerate is CtRatioTestMaster castedCtRatioTest)
            {
                // The database context comes from the static resolver rather than from the caller.
                // The accuracy class is always the one with key "0.3", and Find returns null when
                // no such key exists.
                TordeniaDbContext dbCtx = ResourceLocator.StaticResolve<TordeniaDbContext>();

                CtAccuracyClass ctAccuracyClass = dbCtx.CurrentTransformerAccuracyClasses.Find("0.3");

                // The query reads every CT ratio test of the record that shares the group id, so
                // one report covers the whole group and not just the entity passed in.
                var debugg = dbCtx.CtRatioTests.Where(c => c.TestGroupId == castedCtRatioTest.TestGroupId && c.MasterTestRecord.Id == castedCtRatioTest.MasterTestRecord.Id);

                CtTestReportViewModel newVM = new CtTestReportViewModel();
                newVM.LoadTestData(debugg,ctAccuracyClass);
                return newVM;
            }
            else if (toGenerate is PtRatioTestMaster castedPtRatioTest)
            {
                TordeniaDbContext dbCtx = ResourceLocator.StaticResolve<TordeniaDbContext>();

                // As with CT tests, all PT ratio tests of the record in the group are loaded into
                // one report.
                var debugg = dbCtx.PtRatioTests.Where(c => c.TestGroupId == castedPtRatioTest.TestGroupId && c.MasterTestRecord.Id == castedPtRatioTest.MasterTestRecord.Id);

                PtRatioTestViewModel newVM = new PtRatioTestViewModel();
                newVM.LoadTestData(debugg);

                return newVM;
            }
            else
            {
                // Callers treat null as an unsupported type, and no report is printed for it.
                return null;
            }
        }

        #endregion
    }
}
