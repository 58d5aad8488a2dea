/*
 * Builds the report for a meter component test. LoadMasterComponenetTestRecord turns each stored
 * component test into a test-point view model and accumulates a registration average weighted by
 * each point's Weight. It then adds the points to TestPoints and fills MeterDetails from the
 * master record. Each point reuses the meter test report loading by mapping its stored test onto
 * itself and onto a temporary PhantomLoadTest. Both the report and every point label the three
 * voltage and current phases with the SVa–SVc and SIa–SIc designators.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Avalonia.Collections;
using Microsoft.EntityFrameworkCore;
using ObveDex.Data;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Model;
using ObveDex.Data.Services.Remap;
using ObveDex.Model;
using CT = ObveDex.Data.Entities.Sites.Components.CurrentTransformer;
using Meter = ObveDex.Data.Entities.Sites.Components.Meter;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports
{
    public class MeterComponentTestReportViewModel : ComponenetTestViewModel
    {

        

        private string testDate;



        public override string TestName => "MeterComp";

        /// <summary>
        /// Sum of PercentRegistration times Weight over all points, divided by the sum of Weight.
        /// For example, points of 99.8 at weight 1 and 100.2 at weight 3 give (99.8 + 300.6) / 4 =
        /// 100.1.
        /// </summary>
        public double WeightedAverage { get; set; }
        
        public override void LoadMasterComponenetTestRecord(PrmComponentMasterTestRecord record)
        {
            base.LoadMasterComponenetTestRecord(record);

            TestDate = (DateTimeOffset)record.TestDate;
            List<MeterComonenetTestPointViewModel> tests = new List<MeterComonenetTestPointViewModel>();

            double totalWeight = 0;
            double totalMeasured = 0;
            foreach (PrmMeterComponentTest test in record.ComponentTests)
            {
                var vm=new MeterComonenetTestPointViewModel();
                vm.LoadTestData(test);
                vm.TestIndex++;
                tests.Add(vm);
                totalWeight += test.Weight;
                totalMeasured += test.PercentRegistration * test.Weight;
            }

            WeightedAverage= totalMeasured / totalWeight;
            tests = tests.OrderBy(c => c.TestIndex).ToList();
            TestPoints.AddRange(tests);

            // Kt is assigned after the detail load because LoadMasterTestRecord already picks a Kt
            // from the meter's latest version or its 1.8 fallback. This line replaces that value
            // with the record's OverallKt.
            MeterDetails.LoadMasterTestRecord(record);
            MeterDetails.Kt = record.OverallKt;
        }

        public AvaloniaList<MeterComonenetTestPointViewModel> TestPoints { get; } = new AvaloniaList<MeterComonenetTestPointViewModel>();

        public MeterComponentTestReportViewModel()
        {
            MeterVoltageLabels.Phase1 = PhaseDesignator.SVa;
            MeterVoltageLabels.Phase2 = PhaseDesignator.SVb;
            MeterVoltageLabels.Phase3 = PhaseDesignator.SVc;

            MeterCurrentLabels.Phase1 = PhaseDesignator.SIa;
            MeterCurrentLabels.Phase2 = PhaseDesignator.SIb;
            MeterCurrentLabels.Phase3 = PhaseDesignator.SIc;
        }

        /// <summary>
        /// One row of the report, carrying the Weight copied from its stored test.
        /// </summary>
        public class MeterComonenetTestPointViewModel : MeterTestReportViewModel
        {
            public int TestIndex { get; set; }
            
            public double Weight { get; set; }

            public string TestLabel { get; init; }

            public PhaseSet Phases { get; init; }


            /// <summary>
            /// A phantom load test carries its own master record, so the base master record is
            /// loaded before the basic and power data.
            /// </summary>
            public  void LoadTestData(PhantomLoadTest test)
            {
                base.LoadMasterTestRecord(test.MasterTestRecord);

                LoadBasicTestData(test);
                LoadPowerData(test);
                

            }
            /// <summary>
            /// Mapping happens first, so the phase labels and vector visibility set after it are
            /// the values that remain. The stored test is also mapped onto a new PhantomLoadTest
            /// because LoadBasicTestData and LoadPowerData take that type.
            /// </summary>
            public void LoadTestData(PrmMeterComponentTest test)
            {
                
                test.MapToObject(this);
                MeterVoltageLabels.Phase1 = PhaseDesignator.SVa;
                MeterVoltageLabels.Phase2 = PhaseDesignator.SVb;
                MeterVoltageLabels.Phase3 = PhaseDesignator.SVc;

                MeterCurrentLabels.Phase1 = PhaseDesignator.SIa;
                MeterCurrentLabels.Phase2 = PhaseDesignator.SIb;
                MeterCurrentLabels.Phase3 = PhaseDesignator.SIc;

                ShowVoltageVectors.Phase1 = true;
                ShowVoltageVectors.Phase2 = true;
                ShowVoltageVectors.Phase3 = true;

                ShowCurrentVectors.Phase1 = true;
                ShowCurrentVectors.Phase2 = true;
                ShowCurrentVectors.Phase3 = true;

                Weight = test.Weight;

                var srpTest = new PhantomLoadTest();
                test.MapToObject(srpTest);
                LoadBasicTestData(srpTest);
                LoadPowerData(srpTest);


            }
        }
    }
}
