/*
 * Assembles the report for a whole master test record. It copies the record's header data, then
 * adds report data for each customer load test, for the first test of each phantom load group, and
 * one CT or PT ratio entry per distinct test group id.
 */
using Tordenia.Drawing.VectorDiagram;
using ObveDex.Data.Entities.Tests;
using System;
using System.Collections.Generic;
using System.Linq;
using Tordenia.FastReport.ReportData.DataContainers;
using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using Zaldefen.Products.Tordenia.PmRemote.Services;

namespace Tordenia.FastReport.ReportData {
	public class MasterTestRecord_ReportData : Base_ReportData {
		#region Constructor

		/// <summary>
		/// A date-only day/month/year format, applied to the record's creation time.
		/// </summary>
		private const string DATE_TIME_FORMAT = "dd/MM/yyyy";

		public List<CTRatio_ReportData> CT_Tests { get; set; } = [];
		public List<PTRatio_ReportData> PT_Tests { get; set; } = [];
		public List<CustomerLoad_ReportData> CustomerLoad_Tests { get; set; } = [];
		public List<PhantomLoad_ReportData> PhantomLoad_Tests { get; set; } = [];

		private MasterTestRecord mtr;

		private readonly IVectorDiagramGenerator vectorDiagramGenerator;

		public MasterTestRecord_ReportData(IVectorDiagramGenerator vectorDiagramGenerator) {
			this.vectorDiagramGenerator = vectorDiagramGenerator ?? throw new ArgumentNullException(nameof(vectorDiagramGenerator));
		}

		/// <summary>
		/// Chaining to the other constructor stores the generator before LoadInRecord runs, because
		/// the test builders use it.
		/// </summary>
		public MasterTestRecord_ReportData(MasterTestRecord mtr, IVectorDiagramGenerator vectorDiagramGenerator) : this(vectorDiagramGenerator) {
			LoadInRecord(mtr);
		}

		/// <summary>
		/// A null record returns without loading, leaving all four test lists empty.
		/// </summary>
		private void LoadInRecord(MasterTestRecord _mtr) {
			if(_mtr == null)
				return;

			mtr = _mtr;

			// Created is formatted as stored, without the LocalDateTime conversion the
			// customer-load data applies.
			TestDate = mtr.Created.ToString(DATE_TIME_FORMAT);
			SiteData = new SiteData(mtr.SiteVersion);

			Comment = mtr.Comment;
			Tech1 = mtr.Technician1;
			Tech2 = mtr.Technician2;
			SystemID = mtr.AnalyzerSerial;

			LoadInTests();
		}

		#endregion

		#region Helper methods

		private void LoadInTests() {
			// This method depends on mtr having already been assigned by LoadInRecord.
			if(mtr == null)
				throw new NullReferenceException("[ MasterTestRecord_ReportData.LoadInTests ]> Master Test Record was found to be null!");

			foreach (CustomerLoadTest customerLoad in mtr.CustomerLoadTests)
				CustomerLoad_Tests.Add(new CustomerLoad_ReportData(customerLoad, vectorDiagramGenerator));

			foreach (PhantomLoadTestGroup phantomTest in mtr.PhantomLoadTests)
				PhantomLoad_Tests.Add(new PhantomLoad_ReportData(phantomTest.Tests.First(), vectorDiagramGenerator));

			// Duplicate group ids are collapsed, so ids 1, 1, 2 produce two entries, each built
			// from the whole record and its id.
			foreach (var ctGroupId in mtr.CtRatioTests.Select(ctTest => ctTest.TestGroupId).Distinct())
				CT_Tests.Add(new CTRatio_ReportData(mtr, ctGroupId));

			foreach (var ptGroupId in mtr.PtRatioTests.Select(ptTest => ptTest.TestGroupId).Distinct())
				PT_Tests.Add(new PTRatio_ReportData(mtr, ptGroupId));
		}

		#endregion
	}
}
