/*
 * Turns test entities into report data objects. The constructor registers one handler per entity
 * type in a dictionary. Adapt finds the first registered type that the object is an instance of
 * and runs that handler, or returns null when no type matches. Transformer ratio reports are built
 * through Adapt_TransformerTest, which the summary handler also uses for its CT part. The vector
 * diagram generator given to the constructor is handed to every report type that takes one.
 */
using FastReport;
using Tordenia.Drawing.VectorDiagram;
using Tordenia.FastReport.ReportData.DataContainers;
using System;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;

namespace Tordenia.FastReport.ReportData
{
    public class ReportDataAdapter
    {
        private const string DATE_TIME_FORMAT = "dd/MM/yyyy";
        /// <summary>
        /// Keys are matched with IsInstanceOfType, so a handler also serves subclasses of its
        /// registered type.
        /// </summary>
        private Dictionary<Type, Func<object, Base_ReportData>> AdaptHandlers { get; set; }= new Dictionary<Type, Func<object, Base_ReportData>>();
        private IVectorDiagramGenerator vectorDiagramGenerator;

        public ReportDataAdapter(IVectorDiagramGenerator vectorDiagramGenerator)
        {
            this.vectorDiagramGenerator = vectorDiagramGenerator ?? throw new ArgumentNullException("vectorDiagramGenerator");
            AdaptHandlers.Add(typeof(CustomerLoadTest), Adapt_CustomerLoad);
            AdaptHandlers.Add(typeof(PhantomLoadTest), Adapt_PhantomLoad);
            AdaptHandlers.Add(typeof(PrmComponentMasterTestRecord), Adapt_MasterComponentTestRecord);
            AdaptHandlers.Add(typeof(SummaryTestBase), Adapt_SummaryTest);
            AdaptHandlers.Add(typeof(CustomerDemandIntervalTestGroup), Adapt_DemandTest);
            AdaptHandlers.Add(typeof(BasicMeterTest), Adapt_BasicTestData);
            AdaptHandlers.Add(typeof(MasterTestRecord), Adapt_MasterTestRecordData);
        }

        private Base_ReportData Adapt_MasterTestRecordData(object arg)
        {

            return new MasterTestRecord_ReportData((MasterTestRecord)arg, vectorDiagramGenerator);
        }

        private Base_ReportData Adapt_BasicTestData(object toAdapt)
        {
            return new BasicTestData_ReportData((BasicMeterTest)toAdapt, vectorDiagramGenerator);
        }

        /// <summary>
        /// Returns null instead of throwing when no handler matches, including when toAdapt is
        /// null.
        /// </summary>
        public Base_ReportData Adapt(object toAdapt)
        {
            var func = GetHandler(toAdapt);
            if (func != null)
            {
                return func(toAdapt);
            }

            return null;
        }

        public Base_ReportData Adapt_TransformerTest(MasterTestRecord mtr, long? groupID, bool isCT = false)
        {
            // A group id of -1 means there is no CT test, as set by Adapt_SummaryTest. A null
            // record also yields null.
            if (mtr == null || groupID == -1) { return null; }

            // CT reports are built with a null third argument.
            if (isCT) { return new CTRatio_ReportData(mtr, groupID, null); }

            return new PTRatio_ReportData(mtr, groupID);
        }



        private Base_ReportData Adapt_SummaryTest(object arg)
        {
            var summary = (SummaryTestBase)arg;

            // The id is -1 when the summary has no CT ratio test, which makes
            // Adapt_TransformerTest return null.
            var ctID = summary.CtRatioTestMaster != null ? summary.CtRatioTestMaster.TestGroupId : -1;
            var mtr = summary.CtRatioTestMaster != null ? summary.CtRatioTestMaster.MasterTestRecord : null;

            // Either part can be null here. Summary_ReportData takes its header fields from the CT
            // part only when the customer load part is null.
            return new Summary_ReportData(summary.CustomerLoadTest != null ? (CustomerLoad_ReportData)Adapt_CustomerLoad(summary.CustomerLoadTest) : null, (CTRatio_ReportData)Adapt_TransformerTest(mtr, ctID, true));
        }

        private Base_ReportData Adapt_DemandTest(object arg)
        {
            return new DemandTest_ReportData((CustomerDemandIntervalTestGroup)arg, vectorDiagramGenerator);
        }

        /// <summary>
        /// Returns the first matching key in dictionary enumeration order. When an object is an
        /// instance of more than one registered type, that order decides the handler, not which
        /// type is most derived. IsInstanceOfType is false for null, so a null object gets no
        /// handler.
        /// </summary>
        private Func<object, Base_ReportData> GetHandler(object toAdapt)
        {
            foreach (var type in AdaptHandlers.Keys)
            {
                if (type.IsInstanceOfType(toAdapt))
                {
                    return AdaptHandlers[type];
                }
            }
            return null;
        }

        private Base_ReportData Adapt_CustomerLoad(object clTest)
        {
            return new CustomerLoad_ReportData((CustomerLoadTest)clTest, vectorDiagramGenerator);
        }
        private Base_ReportData Adapt_PhantomLoad(object plTest)
        {
            return new PhantomLoad_ReportData((PhantomLoadTest)plTest, vectorDiagramGenerator);
        }

        private Base_ReportData Adapt_MasterComponentTestRecord(object mtr)
        {
            var toCreateFrom = mtr as PrmComponentMasterTestRecord;

            Base_ReportData reportData = null;

            // Both the report choice below and MeterComponent_ReportData read the first component
            // test, so an empty record is rejected here.
            if (!toCreateFrom.ComponentTests.Any())
            {
                throw new Exception("Master Test Record contains no tests...");
            }

            // The first test alone decides the report kind for the whole record.
            if (toCreateFrom.ComponentTests.First() is PrmCTComponetTest)
            {
                reportData = new CTRatioComponent_ReportData(toCreateFrom);
            }
            else
            {
                reportData = new MeterComponent_ReportData(toCreateFrom, vectorDiagramGenerator);
            }

            // This runs after construction and overwrites any date the report constructor set,
            // using day/month/year.
            reportData.TestDate = toCreateFrom.TestDate.ToString(DATE_TIME_FORMAT);
            return reportData;
        }

        private static Base_ReportData Adapt_CTCompTest(object plTest)
        {
            return new CTRatioComponent_ReportData(plTest as PrmComponentMasterTestRecord);
        }
    }
}
