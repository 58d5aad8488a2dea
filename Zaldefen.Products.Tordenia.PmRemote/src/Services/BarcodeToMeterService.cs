/*
 * Builds a Meter record from a scanned barcode. The barcode is parsed with IXDEVOBarcodeParser,
 * and the parsed fields fill a meter, its manufacturer and a first version inside one database
 * transaction. With addToDatabase false the same objects are built, the transaction is rolled
 * back, and the unsaved meter is returned. Any failure while building rolls back and gives null.
 */
using Microsoft.EntityFrameworkCore;
using Tordenia.Barcodes;
using System;
using System.Linq;
using Zaldefen.Common;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Services
{
    public static class BarcodeToMeterService
    {
        public static Meter GenerateMeterFromBarcode(TordeniaDbContext dbCtx, string barcode, bool addToDatabase)
        {
            // Returns null when the barcode does not parse.
            if (IXDEVOBarcodeParser.ParseBarcode(barcode, out var data))
                return GenerateNewMeter(data, dbCtx, addToDatabase);
            return null;
        }

        private static Meter GenerateNewMeter(IXDEVOBarcodeParser.IXDEVOBarcodeData data, TordeniaDbContext dbCtx, bool addToDatabase)
        {
            using (var transaction = dbCtx.Database.BeginTransaction()) {

                try
                {
                    //Create the meter manufacturer
                    var mbuilder = new Meter.Builder();
                    mbuilder.Id = IDGeneratorService.GenerateID();
                    mbuilder.IsEnabled = true;
                    ComponentManufacturer manufacturer;
                    // Reuses a manufacturer that has the same name, or creates one with a new ID
                    // that is saved only when addToDatabase is true.
                    if (!dbCtx.ComponentManufacturers.Any(c => c.Name == data.Manufacturer_Name))
                    {
                        manufacturer = new ComponentManufacturer();
                        manufacturer.Name = data.Manufacturer_Name;
                        manufacturer.Id = IDGeneratorService.GenerateID();
                        if (addToDatabase)
                        {
                            dbCtx.ComponentManufacturers.Add(manufacturer);
                            dbCtx.SaveChanges();
                        }
                    }
                    else
                    {
                        manufacturer = dbCtx.ComponentManufacturers.First(c => c.Name == data.Manufacturer_Name);
                    }
                    mbuilder.Manufacturer = manufacturer;
                    mbuilder.Created = DateTime.Now;
                    var meter = mbuilder.Build();

                    //Create the meter veriosn
                    var builder = meter.NewVersion(true);
                    // These int.Parse and double.Parse calls throw on malformed barcode fields;
                    // the catch below turns that into null.
                    builder.Class = int.Parse(data.Test_Amps);
                    builder.Kt = double.Parse(data.Kh);
                    // Demand period, frequency, transformer rating and standard are fixed values
                    // here and are not read from the barcode.
                    builder.DemandPeriod = TimeSpan.FromSeconds(30);
                    builder.Frequency = 60;
                    builder.IsTransformerRated = true;
                    // Matches the barcode's meter form text against each form's Id as a string;
                    // First throws when there is no match, which ends in null.
                    builder.MeterForm = dbCtx.MeterForms.First(c => c.Id.ToString() == data.MeterForm);
                    // Always takes the first accuracy class row, and throws into the catch when
                    // that table is empty.
                    builder.AccuracyClass = dbCtx.MeterAccuracyClasses.First();
                    builder.Standard = StandardsBody.ANSI;
                    builder.Voltage = double.Parse(data.Test_Voltage);
                    builder.Id = IDGeneratorService.GenerateID();
                    builder.CatalogNumber = "";
                    builder.Model = "";

                    if (addToDatabase)
                    {
                        // The meter is saved before the version is built; the second SaveChanges
                        // stores whatever Build adds, and the commit covers both saves and any new
                        // manufacturer.
                        dbCtx.Meters.Add(meter);
                        dbCtx.SaveChanges();
                        builder.Build();
                        dbCtx.SaveChanges();
                        transaction.Commit();
                    }
                    else
                    {
                        // Rolling back discards nothing new here, since nothing was saved in
                        // this branch.
                        builder.Build();
                        transaction.Rollback();
                    }
                    
                    return meter;
                }
                catch(Exception ex)
                {
                    // Rolls back any manufacturer or meter already saved in this transaction
                    // before returning null.
                    transaction.Rollback();
                    return null;
                }

            }
            
        }
    }
}
