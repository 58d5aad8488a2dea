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
        static readonly DateTimeOffset cTime = new DateTimeOffset(new DateTime(2021, 1, 1));//actual time when this was first seeded.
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
                using(var reader = new StreamReader(assembly.GetManifestResourceStream(fileName))) {
                    b.HasData(
                        new { IsCommitted = false, Name = "ZALDEFEN", ComponentManufacturerKey = (long)1 }
                    );
                    var line = reader.ReadLine();
                    long index = 2;
                    while(line != null) {
                        if(!string.IsNullOrWhiteSpace(line)) {
                            b.HasData(
                            new { IsCommitted = true, Name = line, ComponentManufacturerKey = index }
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
                b.HasData(
                    new {
                        IsCommitted = true,
                        IsReference = true,
                        ComponentKey = BASE_ASSET_KEY,
                        SiteKey = 1L,
                        CreateTime = cTime
                    }
                );
            });

            builder.Entity<MeterVersion>(b => {
                b.HasData(
                    new {
                        ComponentKey = BASE_ASSET_KEY,//pk
                        ComponentRevision = BASE_ASSET_KEY,//pk
                        CreateTime = cTime,
                        ComponentSerialNumber = "",
                        ComponentName = "",
                        StandardsBody = StandardsBody.IEC_62053,
                        Frequency = 60d,
                        Class = "2",
                        AveragingPeriod = TimeSpan.FromMinutes(15d),
                        NumberOfDials = 9L,
                        Kh = 1.8,
                        IsReactive = true,
                        StartCurrent = 120d,
                        TestAmperage = 20
                    }
                );
            });
        }

        static void SeedCts(this ModelBuilder builder) {
            builder.Entity<CurrentTransformer>(b => {
                b.HasData(
                    new {
                        IsCommitted = true,
                        IsReference = true,
                        ComponentKey = BASE_ASSET_KEY,
                        SiteKey = 1L,
                        CreateTime = cTime
                    }
                );
            });

            builder.Entity<CurrentTransformerVersion>(b => {
                b.HasData(
                    new {
                        ComponentKey = BASE_ASSET_KEY,//pk
                        ComponentRevision = BASE_ASSET_KEY,//pk
                        CreateTime = cTime,
                        ComponentSerialNumber = "",
                        ComponentName = "",
                        StandardsBody = StandardsBody.IEC_62053,
                        Frequency = 60d,
                        Class = "0.3",
                        Ratio = "0.2",
                        SecondaryRating = 3.0,
                        PrimaryRating = 200.0
                    }
                );
            });
        }

        static void SeedPts(this ModelBuilder builder) {
            builder.Entity<PotentialTransformer>(b => {
                b.HasData(
                    new {
                        IsCommitted = true,
                        IsReference = true,
                        ComponentKey = BASE_ASSET_KEY,
                        SiteKey = 1L,
                        CreateTime = cTime
                    }
                );
            });

            builder.Entity<PotentialTransformerVersion>(b => {
                b.HasData(
                    new {
                        ComponentKey = BASE_ASSET_KEY,//pk
                        ComponentRevision = BASE_ASSET_KEY,//pk
                        CreateTime = cTime,
                        ComponentSerialNumber = "",
                        ComponentName = "",
                        StandardsBody = StandardsBody.IEC_62053,
                        Frequency = 60d,
                        Class = "0.3",
                        Ratio = "W",
                        SecondaryRating = 2d,
                        PrimaryRating = 240d
                    }
                );
            });
        }

        static void SeedSites(this ModelBuilder builder) {
            builder.Entity<Site>(b => {
                b.HasData(
                    new {
                        IsCommitted = true,
                        SiteKey = 1L,
                        Name = "ZALDEFEN",
                        CurrentSiteDescriptionKey = IntegratedSiteTestSetup.DEFAULT,
                        CreateTime = cTime
                    }
                );
            });

            builder.Entity<SiteDescription>(b => {
                b.HasData(
                    new {
                        SiteKey = 1L,
                        SiteDescriptionKey = 1L,
                        CreateTime = cTime,
                        LocationName = string.Empty,
                        LocationAddress = string.Empty,
                        GPSCoordinates = string.Empty,
                        LocationTimeOffsetHours = 1.0,
                        DefaultMeterInfo_AveragingPeriod = 9L,
                        DefaultMeterInfo_VaWConstant = 1026L,
                        MeteringConfiguration = (long)ObveDex.Model.ConnectionType.WyeThreeElement,
                        Kh = 1.8,
                        StationName = string.Empty
                    }
                );
            });
        }

    }
}
