/*
 * Decodes fixed-position meter barcode strings into an IXDEVOBarcodeData object and builds such
 * strings back from one. ParseBarcode cuts the input at the offsets below, then looks up the
 * two-character test code and the one-character manufacturer code in two CSV tables and copies the
 * matched rows' values into the result. GetBarcode reverses this by searching the same tables for
 * the rows whose values equal the object's properties. Both tables are read through LoadInInfo on
 * first use, from an embedded resource or a disk file depending on UsingEmbeddedResource, and kept
 * in static fields for every later call.
 */
using CsvHelper;
using CsvHelper.Configuration;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Tordenia.Barcodes
{
    public class IXDEVOBarcodeParser
    {

        /// <summary>
        /// Minimum accepted length, equal to test code plus manufacturer code plus serial number (2
        /// + 1 + 9), so the utility name and extra data are not required.
        /// </summary>
        public const int VALID_BARCODE_LENGTH = 12;

        public const int TEST_CODE_LENGTH = 2;
        public const int TEST_CODE_START = 0;

        public const int METER_MANUFACTURER_CODE_LENGTH = 1;
        /// <summary>
        /// Each start offset is the previous field's start plus its length, giving positions 0, 2,
        /// 3, 12 and 16; changing one length shifts every later field.
        /// </summary>
        public const int METER_MANUFACTURER_CODE_START = TEST_CODE_START + TEST_CODE_LENGTH;

        public const int SERIAL_NUMBER_CODE_LENGTH = 9;
        public const int SERIAL_NUMBER_CODE_START = METER_MANUFACTURER_CODE_START + METER_MANUFACTURER_CODE_LENGTH;

        public const int UTILITY_NAME_CODE_LENGTH = 4;
        public const int UTILITY_NAME_CODE_START = SERIAL_NUMBER_CODE_START + SERIAL_NUMBER_CODE_LENGTH;

        public const int EXTRA_DATA_LENGTH = 10;
        public const int EXTRA_DATA_START = UTILITY_NAME_CODE_START + UTILITY_NAME_CODE_LENGTH;


        /// <summary>
        /// Read only on the first access of the matching table; assigning a new path or changing
        /// UsingEmbeddedResource after that has no effect, because the loaded list is cached for
        /// the life of the process.
        /// </summary>
        public static string PathToManufacturerCSV = "Tordenia.Barcodes.Properties.Digit3.csv";
        public static string PathToTestValueCSV = "Tordenia.Barcodes.Properties.Digit1And2.csv";
        public static string CsvDelimiter = ";"; // Delimiter for the CSVs

        public static bool UsingEmbeddedResource { get; set; } = true; // Sets wether CSVs are embedded or not
        private static List<ManufacturerInfo> manufacturerInfoRecords;

        class ManufacturerInfo
        {
            public string Character { get; set; }
            public string Meter_Data_System_Code { get; set; }
            public string Name { get; set; }
        }
        /// <summary>
        /// Loads the manufacturer table on first access. If loading throws, the field stays null,
        /// so the next access tries again.
        /// </summary>
        private static List<ManufacturerInfo> ManufacturerInfoRecords
        {
            get
            {
                if (manufacturerInfoRecords == null)
                {
                    manufacturerInfoRecords = LoadInInfo<ManufacturerInfo>(PathToManufacturerCSV, UsingEmbeddedResource);
                }
                return manufacturerInfoRecords;
            }
        }

        private static List<TestDataInfo> testDataInfoRecords;
        class TestDataInfo
        {
            public string Test_Code { get; set; }
            public string Meter_Form { get; set; }
            public string Base { get; set; }
            public string Voltage { get; set; }
            public string Test_Amps { get; set; }
            public string Kh { get; set; }
            public string RR { get; set; }
            public string Phase { get; set; }
            public string Wire { get; set; }
            public string Kt { get; set; }
        }

        /// <summary>
        /// Loads the test-code table lazily, the same way as ManufacturerInfoRecords.
        /// </summary>
        private static List<TestDataInfo> TestInfoRecords
        {
            get
            {
                if (testDataInfoRecords == null)
                {
                    testDataInfoRecords = LoadInInfo<TestDataInfo>(PathToTestValueCSV, UsingEmbeddedResource);
                }
                return testDataInfoRecords;
            }
        }


        /// <summary>
        /// Returns true with a filled data object, or false with data set to null. Any exception is
        /// caught and turned into false, including a null input, a missing CSV, or a code absent
        /// from a table.
        /// </summary>
        public static bool ParseBarcode(string toParse, out IXDEVOBarcodeData data)
        {
            try
            {
                IXDEVOBarcodeData barcodeData = new IXDEVOBarcodeData();
                data = barcodeData;
                // Example: a 20-character input gives test code [0..1], manufacturer [2], serial
                // [3..11], utility name [12..15] and a 4-character extra [16..19].
                if (toParse.Length < VALID_BARCODE_LENGTH)
                {
                    data = null;
                    return false;
                }

                var test_code = toParse.Substring(TEST_CODE_START, TEST_CODE_LENGTH);
                var meter_manufact_code = toParse.Substring(METER_MANUFACTURER_CODE_START, METER_MANUFACTURER_CODE_LENGTH);
                var serial_number = toParse.Substring(SERIAL_NUMBER_CODE_START, SERIAL_NUMBER_CODE_LENGTH);
                String extra;
                var utility_name = "";
                // For inputs of 12 to 15 characters, the utility substring throws, so both utility
                // name and extra stay empty. At exactly 16 characters, extra is an empty string.
                try
                {
                    utility_name = toParse.Substring(UTILITY_NAME_CODE_START, UTILITY_NAME_CODE_LENGTH);
                    extra = toParse.Substring(EXTRA_DATA_START, toParse.Length - EXTRA_DATA_START);
                }
                catch (Exception e)
                {
                    extra = ""; // Extra user data space is optional.
                }


                // First throws when no row matches, which sends control to the outer catch. When
                // several rows share a code, the earliest row in the CSV wins.
                var manufacturer_record = ManufacturerInfoRecords.First(c => c.Character == meter_manufact_code);
                var testrecord = TestInfoRecords.First(c => c.Test_Code == test_code);
                SetTestData(barcodeData, testrecord);

                barcodeData.Serial_Number = serial_number;
                barcodeData.Manufacturer_Name = manufacturer_record.Name;
                barcodeData.Utility_Name = utility_name;
                barcodeData.Extra_Data = extra;

                return true;
            }
            catch
            {
                data = null;
                return false;
            }
        }

        /// <summary>
        /// Loads in a CSV as a list of objects "T".
        /// </summary>
        /// <typeparam name="T">Type of data in the CSV</typeparam>
        /// <param name="file">Path to file (can be local or a resource)</param>
        /// <param name="isResource">Sets wether the file provided is to be interprited as a local file or an embeded .NET resource</param>
        /// <returns>List of data in the CSV effectivly providing the file decoder</returns>
        private static List<T> LoadInInfo<T>(string file, bool isResource = true)
        {
            // Embedded resources are looked up by manifest name in this assembly, while the other
            // branch treats the name as a file path.
            if (isResource)
            {
                using (var stream = Assembly.GetExecutingAssembly()
                                                 .GetManifestResourceStream(file))
                {
                    // GetManifestResourceStream returns null rather than throwing for an unknown
                    // name, so this check turns that case into an exception.
                    if (stream == null)
                    {
                        throw new Exception("Error: Could not find resource named: " + file);
                    }
                    using (var reader = new StreamReader(stream))
                    {
                        CsvConfiguration config = new CsvConfiguration(CultureInfo.InvariantCulture)
                        {
                            Delimiter = CsvDelimiter,
                        };
                        // CsvHelper matches header names to the property names of T. ToList reads
                        // all rows now, because GetRecords is lazy and the reader is disposed when
                        // this block ends.
                        var records = new CsvReader(reader, config).GetRecords<T>();
                        return records.ToList();
                    }
                }
            }
            // FileMode.Open throws if the file does not exist. That exception, like a parse error,
            // reaches ParseBarcode's catch as a false result.
            using (var stream = new FileStream(file, FileMode.Open))
            {
                using (var reader = new StreamReader(stream))
                {
                    CsvConfiguration config = new CsvConfiguration(CultureInfo.InvariantCulture)
                    {
                        Delimiter = CsvDelimiter,
                    };
                    var records = new CsvReader(reader, config).GetRecords<T>();
                    return records.ToList();
                }
            }
        }

        /// <summary>
        /// Sets the given barcode data with the given set of test data
        /// </summary>
        /// <param name="barcodeData">Barcode data to apply test data to</param>
        /// <param name="testData">decoded test data informaton</param>
        private static void SetTestData(IXDEVOBarcodeData barcodeData, TestDataInfo testData)
        {
            barcodeData.Kh = testData.Kh;
            barcodeData.Base = testData.Base;
            barcodeData.MeterForm = testData.Meter_Form;
            barcodeData.Phase = testData.Phase;
            barcodeData.Test_Amps = testData.Test_Amps;
            barcodeData.Test_Voltage = testData.Voltage;
            barcodeData.Wire = testData.Wire;
            barcodeData.Test_Voltage = testData.Voltage;
            barcodeData.Kt = testData.Kt;
            barcodeData.RR = testData.RR;

        }
        /// <summary>
        /// Plain holder for decoded values. Test fields come from the test-code row, and the other
        /// fields come straight from the barcode text or the manufacturer row.
        /// </summary>
        public class IXDEVOBarcodeData
        {
            public String MeterForm { get; set; }
            public String RR { get; set; }
            public String Base { get; set; }
            public String Test_Voltage { get; set; }
            public String Test_Amps { get; set; }
            public String Kh { get; set; }
            public String Kt { get; set; }
            public String Phase { get; set; }
            public String Wire { get; set; }
            public String Manufacturer_Name { get; set; }
            public String Serial_Number { get; set; }
            public String Utility_Name { get; set; }
            public String Extra_Data { get; set; }

            /// <summary>
            /// Rebuilds a barcode by concatenation, without padding or length checks. It parses
            /// back to the same values only if Serial_Number has 9 characters and, when Extra_Data
            /// is not empty, Utility_Name has exactly 4.
            /// </summary>
            public string GetBarcode()
            {
                string barcode = "";

                try
                {
                    // The test code is found by matching all nine test properties with exact,
                    // case-sensitive string equality. A single differing value, such as an extra
                    // space, makes First throw.
                    barcode += TestInfoRecords.First(c => c.Test_Amps == Test_Amps &&
                                                     c.Voltage == Test_Voltage &&
                                                     c.Kh == Kh &&
                                                     c.Base == Base &&
                                                     c.Meter_Form == MeterForm &&
                                                    c.Wire == Wire &&
                                                      c.Phase == Phase &&
                                                      c.Kt == Kt &&
                                                      c.RR == RR).Test_Code;
                    // The manufacturer is matched by name. If two rows share a name, the first
                    // row's character is used.
                    barcode += ManufacturerInfoRecords.First(c => c.Name == Manufacturer_Name).Character;
                    // Null properties are concatenated as empty strings, so a missing utility name
                    // or extra data just shortens the result.
                    barcode += Serial_Number;
                    barcode += Utility_Name;
                    barcode += Extra_Data;
                }
                catch (Exception e)
                {
                    throw;
                }
                // If a lookup fails, the exception is passed on to the caller, so no partial
                // barcode is ever returned.
                return barcode;
            }
        }
    }
}
