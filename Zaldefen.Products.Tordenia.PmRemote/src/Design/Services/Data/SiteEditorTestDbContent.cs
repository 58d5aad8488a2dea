/*
 * Fills a context with ten current transformers, ten potential transformers and ten meters, each
 * given ten versions. Each parent is saved before its versions are created, and its versions are
 * saved together after the inner loop. Manufacturer, accuracy class, burden class and meter form
 * are each the first row of their table, so an empty table leaves that reference null on every
 * record.
 */
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites.Components;

namespace Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;

public static class SiteEditorTestDbContent
{
    /// <summary>
    /// Ids are fixed at 1 to 10 within each kind, and the method calls SaveChanges many times
    /// rather than once at the end.
    /// </summary>
    public static void AddComponentData(this TordeniaDbContext dbCtx)
    {
        // Add cts
        var manufacturer = dbCtx.ComponentManufacturers.FirstOrDefault();
        for (int i = 0; i < 10; i++)
        {
            var ct = new CurrentTransformer.Builder()
            {
                Id = i + 1
            }.Build();
            ct.Manufacturer = manufacturer;
            dbCtx.Add(ct);
            // The transformer is stored before NewVersion is called, so its versions are created
            // against a parent that is already saved.
            dbCtx.SaveChanges();
            for (int j = 0; j < 10; j++)
            {
                var ctVersion = ct.NewVersion();
                ctVersion.Model = $"Dummy CT {i}";
                ctVersion.CatalogNumber = $"XYZ{i}{j}";
                ctVersion.AccuracyClass = dbCtx.CurrentTransformerAccuracyClasses.FirstOrDefault();
                ctVersion.BurdenClass = dbCtx.CurrentTransformerBurdenClasses.FirstOrDefault();
                // Ratio and rating factor both come out as i + 10 * j, so for i = 3 and j = 2 they
                // are 23 and the catalog number is "XYZ32"; each record's ten versions get values
                // i, i + 10 up to i + 90.
                ctVersion.NameplateRatio = i + 10 * j;
                ctVersion.RatingFactor = i + 10 * j;
                ctVersion.Build();
                // One sleep per version gives three hundred sleeps across all three loops, so
                // seeding takes at least about three tenths of a second.
                Thread.Sleep(1);
            }
            // Saves the ten versions built for this transformer in one call.
            dbCtx.SaveChanges();
        }

        // Add pts
        for (int i = 0; i < 10; i++)
        {
            var pt = new PotentialTransformer.Builder()
            {
                Id = i + 1
            }.Build();
            pt.Manufacturer = manufacturer;
            dbCtx.Add(pt);
            dbCtx.SaveChanges();
            for (int j = 0; j < 10; j++)
            {
                var ptVersion = pt.NewVersion();
                ptVersion.Model = $"Dummy PT {i}";
                // Catalog numbers use the same pattern as the current transformers, so the same
                // strings appear in every kind of component.
                ptVersion.CatalogNumber = $"XYZ{i}{j}";
                ptVersion.AccuracyClass = dbCtx.PotentialTransformerAccuracyClasses.FirstOrDefault();
                ptVersion.BurdenClass = dbCtx.PotentialTransformerBurdenClasses.FirstOrDefault();
                ptVersion.NameplateRatio = i + 10 * j;
                ptVersion.RatedVoltage = i + 10 * j;
                ptVersion.Build();
                Thread.Sleep(1);
            }
            dbCtx.SaveChanges();
        }

        // Add meters
        var form = dbCtx.MeterForms.FirstOrDefault();
        for (int i = 0; i < 10; i++)
        {
            var meter = new Meter.Builder()
            {
                Id = i + 1
            }.Build();
            meter.Manufacturer = manufacturer;
            dbCtx.Add(meter);
            dbCtx.SaveChanges();
            for (int j = 0; j < 10; j++)
            {
                var meterVersion = meter.NewVersion();
                meterVersion.AccuracyClass = dbCtx.MeterAccuracyClasses.FirstOrDefault();
                meterVersion.Model = $"Dummy Meter {i}";
                meterVersion.CatalogNumber = $"XYZ{i}{j}";
                meterVersion.MeterForm = form;
                meterVersion.Build();
                Thread.Sleep(1);
            }
            dbCtx.SaveChanges();
        }

    }
}
