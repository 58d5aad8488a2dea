/*
 * Turns test objects into PDF files or bitmaps through FastReport. Each export path creates a
 * ReportDataAdapter with the injected vector diagram generator, adapts the test into a
 * Base_ReportData and attaches the optional customer logo. It picks an .frx template from
 * TemplateNames by the data's runtime type. It then loads the template, registers the data as a
 * one-item list under DATA_CONTEXT_NAME and prepares the report before exporting it; registering
 * follows loading and preparing precedes export. Transformer tests go through
 * Adapt_TransformerTest and return null when it yields no data, while RegisterDataSource writes
 * the registration back into the template file.
 */
using FastReport;
using FastReport.Data;
using Tordenia.Drawing.VectorDiagram;
using Tordenia.FastReport.ReportData;
using System;
using System.Collections.Generic;
using System.IO;
using ObveDex.Data.Entities.Tests;
using FastReport.Export.Image;
using Avalonia.Media.Imaging;
using FastReport.Export.PdfSimple;

namespace Tordenia.FastReport
{
    public class FastReportFacade
    {
        /// <summary>
        /// Every method registers its data under this name, so data bindings in the templates have
        /// to use it.
        /// </summary>
        private const string DATA_CONTEXT_NAME = "TestSource";
        /// <summary>
        /// Templates are read from the Resources folder beside the program's assemblies.
        /// </summary>
        Dictionary<Type, string> TemplateNames { get; set; } = new Dictionary<Type, string>
        {
            { typeof(CustomerLoad_ReportData), Path.Combine(AppContext.BaseDirectory, "Resources", "CustomerLoadTemplate.frx") },
            { typeof(PhantomLoad_ReportData),  Path.Combine(AppContext.BaseDirectory, "Resources", "PhantomLoadTemplate.frx") } ,
            { typeof(PTRatio_ReportData), Path.Combine(AppContext.BaseDirectory, "Resources", "PTRatioTest.frx")},
            { typeof(CTRatio_ReportData), Path.Combine(AppContext.BaseDirectory, "Resources", "CTRatioTest.frx")}, //New CT Ratio
            { typeof(CTRatioComponent_ReportData), Path.Combine(AppContext.BaseDirectory, "Resources", "CTRatioTest_NoSite.frx") }, //Component CT ratio
            { typeof(MeterComponent_ReportData), Path.Combine(AppContext.BaseDirectory, "Resources", "PhantomLoadTemplate_NoSite.frx")}, //Meter Component
            { typeof(Summary_ReportData), Path.Combine(AppContext.BaseDirectory, "Resources", "Summary_Report.frx")}, //Summary Report
            { typeof(DemandTest_ReportData), Path.Combine(AppContext.BaseDirectory, "Resources", "DemandInterval_Report.frx")}, //Demand Report
            { typeof(BasicTestData_ReportData), Path.Combine(AppContext.BaseDirectory, "Resources", "BasicTestData_Report.frx")},
            { typeof(MasterTestRecord_ReportData), Path.Combine(AppContext.BaseDirectory, "Resources", "MasterTestRecord_Report.frx")}
        };


        /// <summary>
        /// Set once in the constructor and handed to every adapter the methods create.
        /// </summary>
        private IVectorDiagramGenerator vectorDiagramGenerator;
        public FastReportFacade(IVectorDiagramGenerator vectorDiagramGenerator)
        {
            // A null generator fails here at construction instead of at the first export.
            if (vectorDiagramGenerator is null)
            {
                throw new ArgumentNullException(nameof(vectorDiagramGenerator));
            }

            this.vectorDiagramGenerator = vectorDiagramGenerator;
        }

        /// <summary>
        /// Returns the path for the first key, in the dictionary's enumeration order, that the data
        /// is an instance of, so a subclass of a listed type also matches. If no key matches it
        /// returns an empty string.
        /// </summary>
        private string GetTestTemplate(Base_ReportData reportData)
        {

            foreach (var type in TemplateNames.Keys)
            {
                if (type.IsInstanceOfType(reportData))
                {
                    return TemplateNames[type];
                }
            }

            return "";
        }



        /// <summary>
        /// Chosen when the argument's static type is TestBase. A test typed as object goes to the
        /// next overload, which also enables the registered source.
        /// </summary>
        public FileInfo ExportTest(TestBase test, string filePath, byte[] customer_logo = null)
        {
            using (Report report = new Report())
            {
                ReportDataAdapter dataAdapter = new ReportDataAdapter(vectorDiagramGenerator);
                Base_ReportData dataToReport = dataAdapter.Adapt(test);
                // Set after adapting, so the logo replaces whatever the adapter left in
                // CustomerLogo. Passing null leaves it null.
                dataToReport.CustomerLogo = customer_logo;


                report.Load(GetTestTemplate(dataToReport));
                // The single object is wrapped in a list so it is registered as an enumerable
                // source with one row.
                report.RegisterData(new List<object> { dataToReport }, DATA_CONTEXT_NAME, 20);
                report.Prepare();

                PDFSimpleExport pdfExport = new PDFSimpleExport();
                // File.Create creates or truncates the file. The stream is closed before the
                // FileInfo is built, so the file is fully written by then.
                using (FileStream fs = File.Create(filePath))
                {
                    report.Export(pdfExport, fs);
                }

                return new FileInfo(filePath);
            }
        }

        public FileInfo ExportTest(object test, string filePath, byte[] customer_logo = null)
        {
            using (Report report = new Report())
            {

                ReportDataAdapter dataAdapter = new ReportDataAdapter(vectorDiagramGenerator);
                Base_ReportData dataToReport = dataAdapter.Adapt(test);
                dataToReport.CustomerLogo = customer_logo;

                string template = GetTestTemplate(dataToReport);

                report.Load(template);
                // After registering, the source is looked up by the same name, cast to
                // DataComponentBase and enabled so that preparing the report can draw from it. The
                // cast assumes the registered source has that base type.
                report.RegisterData(new List<object> { dataToReport }, DATA_CONTEXT_NAME, 20);
                ((DataComponentBase)report.GetDataSource(DATA_CONTEXT_NAME)).Enabled = true;
                report.Prepare();

                PDFSimpleExport pdfExport = new PDFSimpleExport();
                using (FileStream fs = File.Create(filePath))
                {
                    report.Export(pdfExport, fs);
                }

                return new FileInfo(filePath);
            }
        }

        /// <summary>
        /// Renders the report as a 300 dpi BMP into memory and decodes it into an Avalonia Bitmap.
        /// </summary>
        public Bitmap GetReportBitmap(object test, byte[] customer_logo = null)
        {
            using (Report report = new Report())
            {

                ReportDataAdapter dataAdapter = new ReportDataAdapter(vectorDiagramGenerator);
                Base_ReportData dataToReport = dataAdapter.Adapt(test);
                dataToReport.CustomerLogo = customer_logo;

                string template = GetTestTemplate(dataToReport);

                report.Load(template);
                report.RegisterData(new List<object> { dataToReport }, DATA_CONTEXT_NAME, 20);
                ((DataComponentBase)report.GetDataSource(DATA_CONTEXT_NAME)).Enabled = true;
                report.Prepare();

                ImageExport ie = new ImageExport();
                ie.ImageFormat = ImageExportFormat.Bmp;
                ie.Resolution = 300;
                using(MemoryStream ms = new MemoryStream())
                {
                    ie.Export(report, ms);
                    // Rewinds the stream, which the export left at its end, so the Bitmap reads
                    // from the first byte.
                    ms.Position = 0;
                    return new Bitmap(ms);
                }
            }
        }

        public FileInfo ExportTransformerTest(string filePath, MasterTestRecord mtr, long? groupID, bool isCT = false, byte[] customer_logo = null)
        {
            using Report report = new Report();

            //Get Report Data
            ReportDataAdapter dataAdapter = new ReportDataAdapter(vectorDiagramGenerator);
            // Builds the data from the master test record, group ID and isCT flag. A null result
            // ends the method with null, and no file is created.
            Base_ReportData dataToReport = dataAdapter.Adapt_TransformerTest(mtr, groupID, isCT);
            if (dataToReport == null)
            {
                return null;
            }
            dataToReport.CustomerLogo = customer_logo;

            // Unlike GetTestTemplate, this looks up the exact runtime type, so a type that is not
            // a key throws KeyNotFoundException instead of matching a base type.
            string template = TemplateNames[dataToReport.GetType()];


            //load template
            report.Load(template);
            report.RegisterData(new List<object> { dataToReport }, DATA_CONTEXT_NAME, 20);
            report.Prepare();

            //Export
            PDFSimpleExport pdfExport = new PDFSimpleExport();

            // Exports straight to the path rather than through a stream opened by the caller.
            report.Export(pdfExport, filePath);

            return new FileInfo(filePath);
        }

        /// <summary>
        /// Loads the template only to register and enable the source, then saves it back to the
        /// template file; nothing here prepares or exports it.
        /// </summary>
        public void RegisterDataSource(Base_ReportData toReg, string sourceName)
        {
            using (Report report = new Report())
            {
                string template = GetTestTemplate(toReg);

                // An empty path means no TemplateNames key matched the type, so the method stops
                // before loading anything.
                if (string.IsNullOrEmpty(template))
                {
                    throw new Exception("Could not find template for type " + toReg.GetType().Name);
                }

                report.Load(template);
                report.RegisterData(new List<object> { toReg }, sourceName, 20);
                ((DataComponentBase)report.GetDataSource(sourceName)).Enabled = true;
                // Overwrites the template in place, so the registered and enabled source remains
                // in that file for later loads.
                report.Save(template);
            }
        }

        /// <summary>
        /// Same flow as GetReportBitmap but with transformer-test data, returning null when the
        /// adapter produces none. The template is found through GetTestTemplate, so subclasses of
        /// listed types match.
        /// </summary>
        public Bitmap GetTransformerReportBitmap(MasterTestRecord mtr, long? groupID, bool isCT = false, byte[] customerLogo = null)
        {
            using (Report report = new Report())
            {
                ReportDataAdapter dataAdapter = new ReportDataAdapter(vectorDiagramGenerator);
                Base_ReportData dataToReport = dataAdapter.Adapt_TransformerTest(mtr, groupID, isCT);
                if (dataToReport == null)
                {
                    return null;
                }
                dataToReport.CustomerLogo = customerLogo;
                string template = GetTestTemplate(dataToReport);
                report.Load(template);
                report.RegisterData(new List<object> { dataToReport }, DATA_CONTEXT_NAME, 20);
                ((DataComponentBase)report.GetDataSource(DATA_CONTEXT_NAME)).Enabled = true;
                report.Prepare();
                ImageExport ie = new ImageExport();
                ie.ImageFormat = ImageExportFormat.Bmp;
                ie.Resolution = 300;
                using (MemoryStream ms = new MemoryStream())
                {
                    ie.Export(report, ms);
                    ms.Position = 0;
                    return new Bitmap(ms);
                }
            }
        }

    }
}
