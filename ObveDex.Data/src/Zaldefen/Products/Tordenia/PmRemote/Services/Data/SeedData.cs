/*
 * Registers Entity Framework seed data for a manufacturer list, a default meter, a current
 * transformer and a potential transformer, and one site. Each seeded entity also gets its version
 * or description row. SeedSiteAndComponentData is the only public entry and calls the private
 * seeders on the given ModelBuilder. Every row uses fixed keys and a fixed creation time, because
 * HasData values are compared between model snapshots and any change produces migration updates.
 */
using System;
using System.IO;
using Microsoft.EntityFrameworkCore;
using System.Reflection;
using ObveDex.Data.Entities.Sites;
using ObveDex.Model;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests.Setups;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data {
    public static class SeedData {
        /// <summary>
        /// A constant timestamp keeps seeded rows identical across builds. A value taken from the
        /// clock would make every new migration rewrite these rows.
        /// </summary>
        static readonly DateTimeOffset cTime = new DateTimeOffset(new DateTime(2021, 1, 1), TimeSpan.Zero);//actual time when this was first seeded.
        /// <summary>
        /// Shared Id for the meter, CT and PT component rows and for their version rows, whose
        /// LatestVersionId and ComponentId point at each other.
        /// </summary>
        const long BASE_ASSET_KEY = 10000;
        const long BASE_SITE_ID = 1;
        public static void SeedSiteAndComponentData(this ModelBuilder builder) {
            builder.SeedManufacturers();
            builder.SeedMeters();
            builder.SeedCts();
            builder.SeedPts();
            builder.SeedSites();
        }

        static void SeedManufacturers(this ModelBuilder builder) {
            builder.Entity<ComponentManufacturer>(b => {
                var assembly = Assembly.GetExecutingAssembly();
                var fileName = "ObveDex.Data.Resources.SeedManufacturers.txt";
                // GetManifestResourceStream yields null when no resource has this name, and
                // StreamReader then throws ArgumentNullException.
                using(var reader = new StreamReader(assembly.GetManifestResourceStream(fileName))) {
                    // Id 1 is reserved for a fixed first manufacturer, which the seeded components
                    // reference through ManufacturerId 1.
                    b.HasData(
                        new { IsEnabled = true, Name = "ZALDEFEN", Id = (long)1 }
                    );
                    var line = reader.ReadLine();
                    // Ids are assigned in file order, and blank lines are skipped without using up
                    // an id: lines A, blank, B give A=2 and B=3. Inserting or reordering lines
                    // shifts later ids and changes the seed data.
                    long index = 2;
                    while(line != null) {
                        if(!string.IsNullOrWhiteSpace(line)) {
                            b.HasData(
                            new { IsEnabled = true, Name = line, Id = index }
                            );
                            index++;
                        }
                        line = reader.ReadLine();
                    }
                }
            });
        }

        static void SeedMeters(this ModelBuilder builder) {
            builder.Entity<Meter>(b => {
                // Anonymous objects let HasData set properties such as foreign keys directly,
                // including ones the entity class may not expose as settable.
                b.HasData(
                    new {
                        IsEnabled = true,
                        IsFactory = true,
                        Id = BASE_ASSET_KEY,
                        ManufacturerId = 1L,
                        LatestVersionId = BASE_ASSET_KEY,
                        Created = cTime
                    }
                );
            });

            builder.Entity<MeterVersion>(b => {
                // Id equals ComponentId and the meter's LatestVersionId, linking the component and
                // its current version in both directions.
                b.HasData(
                    new {
                        ComponentId = BASE_ASSET_KEY,
                        Id = BASE_ASSET_KEY,//pk
                        Created = cTime,
                        CatalogNumber = "",
                        Model = "",
                        Standard = StandardsBody.IEC,
                        Frequency = 60d,
                        AccuracyClassLabel = "2",
                        DemandPeriod = TimeSpan.FromMinutes(15d),
                        MeterFormId = 9L,
                        Base = "S",
                        Kt = Meter.DEFAULT_KT,
                        IsTransformerRated = true,
                        Voltage = 120d,
                        Class = 20
                    }
                );
            });
        }

        static void SeedCts(this ModelBuilder builder) {
            builder.Entity<CurrentTransformer>(b => {
                b.HasData(
                    new {
                        IsEnabled = true,
                        IsFactory = true,
                        Id = BASE_ASSET_KEY,
                        ManufacturerId = 1L,
                        LatestVersionId = BASE_ASSET_KEY,
                        Created = cTime
                    }
                );
            });

            builder.Entity<CurrentTransformerVersion>(b => {
                // The expression 200.0 / 5.0 gives a ratio of 40, stored as a double.
                b.HasData(
                    new {
                        ComponentId = BASE_ASSET_KEY,
                        Id = BASE_ASSET_KEY,//pk
                        Created = cTime,
                        CatalogNumber = "",
                        Model = "",
                        Standard = StandardsBody.IEC,
                        Frequency = 60d,
                        AccuracyClassLabel = "0.3",
                        BurdenClassLabel = "0.2",
                        RatingFactor = 3.0,
                        NameplateRatio = 200.0 / 5.0
                    }
                );
            });
        }

        static void SeedPts(this ModelBuilder builder) {
            builder.Entity<PotentialTransformer>(b => {
                b.HasData(
                    new {
                        IsEnabled = true,
                        IsFactory = true,
                        Id = BASE_ASSET_KEY,
                        ManufacturerId = 1L,
                        LatestVersionId = BASE_ASSET_KEY,
                        Created = cTime
                    }
                );
            });

            builder.Entity<PotentialTransformerVersion>(b => {
                b.HasData(
                    new {
                        ComponentId = BASE_ASSET_KEY,
                        Id = BASE_ASSET_KEY,//pk
                        Created = cTime,
                        CatalogNumber = "",
                        Model = "",
                        Standard = StandardsBody.IEC,
                        Frequency = 60d,
                        AccuracyClassLabel = "0.3",
                        BurdenClassLabel = "W",
                        NameplateRatio = 2d,
                        RatedVoltage = 240d
                    }
                );
            });
        }

        static void SeedSites(this ModelBuilder builder) {
            builder.Entity<Site>(b => {
                // LatestVersionId 1 matches the Id of the SiteDescription seeded below, and both
                // rows share the same creation time.
                b.HasData(
                    new {
                        IsEnabled = true,
                        Id = BASE_SITE_ID,
                        Name = "ZALDEFEN",
                        SetupId = IntegratedSiteTestSetup.DEFAULT,
                        LatestVersionId = 1L,
                        Created = cTime
                    }
                );
            });

            builder.Entity<SiteDescription>(b => {
                // The customer and account text fields start empty, and the billing multiplier
                // starts at 1.0.
                b.HasData(
                    new {
                        SiteId = BASE_SITE_ID,
                        Id = 1L,
                        Created = cTime,
                        Customer = string.Empty,
                        Telephone = string.Empty,
                        AccountNumber = string.Empty,
                        MeterNumber = string.Empty,
                        BillingMultiplier = 1.0,
                        MeterFormId = 9L,
                        ServiceTypeId = 1009L,
                        ServiceDescriptionId = 9L
                    }
                );
            });
        }

    }
}
