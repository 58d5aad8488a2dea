/*
 * Turns test records into report output through one shared FastReportFacade: bitmaps for display
 * and PDF files, with the customer logo read from the configured file on each call. The generic
 * entry points accept only the listed record types. ExportMTR walks a master record and writes one
 * PDF per meter test and per CT and PT test group into a folder. Separate helpers register data in
 * a report template, saving it back, and convert a Base64 image string to PNG bytes.
 */
using FastReport;
using FastReport.Data;
using FastReport.Export.PdfSimple;
using Avalonia.Media.Imaging;
using ObveDex.Data;
using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using FastReport.Export.Image;
using Tordenia.FastReport;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Common.Collections;
using Tordenia.Drawing.VectorDiagram;
using ObveDex.Data.Entities.Componants;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.FastReport
{
    public static class FastReportService
    {
        /// <summary>
        /// IsInstanceOfType also accepts subclasses, so any derived test passes; null never matches
        /// and so throws.
        /// </summary>
        private static List<Type> ValidObjectTypes { get; } = new List<Type>()
        {
            typeof(TestBase),
            typeof(PrmComponentMasterTestRecord),
            typeof(MasterTestRecord)
        };

        private static byte[] customerLogo
        {
            get
            {
                // Read from disk on every access; when the configured file does not exist the logo
                // is null.
                return File.Exists(Tordenia.PmRemote.Properties.Settings.Default.CustomerLogoFile) ? File.ReadAllBytes(Properties.Settings.Default.CustomerLogoFile) : null;
            }
        }

        /// <summary>
        /// Created once when the class is first used, with the vector diagram generator resolved
        /// from ResourceLocator.
        /// </summary>
        private static FastReportFacade Facade { get; set; } = new FastReportFacade(ResourceLocator.StaticResolve<IVectorDiagramGenerator>());

        public static void LoadReport()
        {

        }

        /// <summary>
        /// Wraps the single object in a one-item list so it is registered like a list data source.
        /// </summary>
        public static void RegisterData(object toReg, string filePath, string dataSoruceName = "Custom_Data")
        {
            RegisterDataSource(new List<object> { toReg }, filePath, dataSoruceName);
        }


        public static Bitmap GetImage(object testBase)
        {
            if(!ValidObjectTypes.Any(c => c.IsInstanceOfType(testBase)))
                throw new Exception("Not valid type was passed into the GetImage Function!");

            return Facade.GetReportBitmap(testBase, customerLogo);
        }

        public static Bitmap GetImage(MasterTestRecord mtr, long? transformerGroupID, bool isCT = false)
        {
            return Facade.GetTransformerReportBitmap(mtr, transformerGroupID, isCT, customerLogo);
        }

        public static void RegisterDataSource(IEnumerable<object> data, string filePath, string sourceName = "MyDataList")
        {
            Report rpt = new Report();
            rpt.Load(filePath);
            rpt.RegisterData(data, sourceName);
            rpt.GetDataSource(sourceName).Enabled = true;
            rpt.Save(filePath);
            rpt.Dispose();
        }

        public static bool ExportPDF(string fileLocation, object test_base)
        {
            if(!ValidObjectTypes.Any(c => c.IsInstanceOfType(test_base)))
                throw new Exception("Not valid type was passed into the GetImage Function!");

            // Success here is the Exists value of what ExportTest returns, while the TestBase
            // overload below only checks for non-null. An argument typed as TestBase at compile
            // time picks that overload and skips the type check.
            return Facade.ExportTest(test_base, fileLocation, customerLogo).Exists;
        }

        public static bool ExportPDF(string fileLocation, TestBase testToPrint)
        {
            return Facade.ExportTest(testToPrint, fileLocation, customerLogo) != null;
        }

        private static string GetFileName(string dirLocation, TestBase test)
        {
            // The name is built from site, entity type and record creation date, as in
            // SiteA_MeterTest_7_MM-dd-yyyy.pdf. Removing "Proxy" makes a generated proxy subclass
            // give its entity's name; the test's id keeps tests of one type in one record apart.
            return Path.Combine
                (
                    dirLocation,
                    $"{test.MasterTestRecord.Site.Name}_{test.GetType().Name.Replace("Proxy", "")}_{test.Id}_{test.MasterTestRecord.Created.ToString("MM-dd-yyyy")}.pdf"
                );
        }

        public static void ExportMTR(string dirLocation, MasterTestRecord mtr)
        {
            try
            {
                // Any exception, from naming or exporting, ends the whole walk and goes on to the
                // caller; files already written remain. A meter test with no report (overall,
                // single demand interval) is skipped on its own so the walk goes on.
                foreach (MeterTest test in mtr.MeterTests)
                    try { ExportPDF(GetFileName(dirLocation, test), test); } catch (NullReferenceException) { }

                // CT and PT groups go through the transformer overload by TestGroupId, with isCT
                // true for CT and false for PT.
                foreach (TransformerRatioTestMaster ctTest in mtr.CtRatioTests.Unique(c => c.TestGroupId))
                    ExportPDF(GetFileName(dirLocation, ctTest), mtr, ctTest.TestGroupId, true);

                foreach (TransformerRatioTestMaster ptTest in mtr.PtRatioTests.Unique(c => c.TestGroupId))
                    ExportPDF(GetFileName(dirLocation, ptTest), mtr, ptTest.TestGroupId, false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public static bool ExportPDF(string fileLocation, MasterTestRecord mtr, long? transformerGroupID, bool isCT = false)
        {
            return Facade.ExportTransformerTest(fileLocation, mtr, transformerGroupID, isCT, customerLogo) != null;
        }

        public static byte[] ConvertStringImageToPngBytes(string base64String)
        {
            // Null or empty input returns null without decoding.
            if (string.IsNullOrEmpty(base64String))
            {
                return null;
            }

            try
            {
                // Convert the Base64 string to a byte array
                byte[] bytes = Convert.FromBase64String(base64String);

                // Use a MemoryStream and a Bitmap object to create an image from the bytes
                using (MemoryStream stream = new MemoryStream(bytes))
                {
                    // SkiaSharp decodes on every OS (System.Drawing.Bitmap is Windows-only). Data it
                    // can't decode gives null, whose exception lands in the catch below.
                    using (SkiaSharp.SKBitmap image = SkiaSharp.SKBitmap.Decode(stream))
                    {
                        // Save the image to a PNG format in byte array
                        using (MemoryStream pngStream = new MemoryStream())
                        {
                            image.Encode(pngStream, SkiaSharp.SKEncodedImageFormat.Png, 100);
                            return pngStream.ToArray();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Return null if there is an error converting the string to bytes
                return null;
            }
        }
    }
}
