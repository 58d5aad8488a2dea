using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using ObveDex.Data.MsSql;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    [DbContext(typeof(MsSqlDbContext))]
    partial class MsSqlDbContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder) => Build(modelBuilder);

        /// <summary>The model as the migrations leave it (MsSqlNewDbContext has the same model).</summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.15")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            modelBuilder.Entity("ObveDex.Data.Entities.Componants.PrmComponentMasterTestRecord", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<string>("AnalyzerSN")
                        .HasColumnType("nvarchar(max)");

                    b.Property<long?>("CTComponenetId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("CalibrationDate")
                        .HasColumnType("datetime2");

                    b.Property<string>("Comment")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("ComponentSN")
                        .HasColumnType("nvarchar(max)");

                    b.Property<int>("ComponentType")
                        .HasColumnType("int");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<long?>("MeterComponentId")
                        .HasColumnType("bigint");

                    b.Property<double>("OverallKt")
                        .HasColumnType("float");

                    b.Property<long?>("PTComponentId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("TestDate")
                        .HasColumnType("datetime2");

                    b.HasKey("Id");

                    b.HasIndex("CTComponenetId");

                    b.HasIndex("MeterComponentId");

                    b.HasIndex("PTComponentId");

                    b.ToTable("ComponentMasterTestRecords");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Componants.PrmComponentTest", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<string>("Comment")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("ComponenetTestType")
                        .IsRequired()
                        .HasMaxLength(21)
                        .HasColumnType("nvarchar(21)");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<long?>("PrmComponentMasterTestRecordId")
                        .HasColumnType("bigint");

                    b.Property<long?>("PrmComponentTestGroupId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("PrmComponentMasterTestRecordId");

                    b.HasIndex("PrmComponentTestGroupId");

                    b.ToTable("ComponentTests");

                    b.HasDiscriminator<string>("ComponenetTestType").HasValue("PrmComponentTest");

                    b.UseTphMappingStrategy();
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Componants.PrmComponentTestGroup", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.HasKey("Id");

                    b.ToTable("ComponentTestGroups");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Database.SiteMergeInfo", b =>
                {
                    b.Property<long>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<long>("ID"));

                    b.Property<long>("MergedID")
                        .HasColumnType("bigint");

                    b.Property<long>("RemovedID")
                        .HasColumnType("bigint");

                    b.Property<string>("RemovedNamed")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("ID");

                    b.ToTable("SiteMergeHistory");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.ComponentManufacturer", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("bit");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("nvarchar(450)");

                    b.HasKey("Id");

                    b.HasIndex("Name")
                        .IsUnique();

                    b.ToTable("ComponentManufacturers");

                    b.HasData(
                        new
                        {
                            Id = 1L,
                            IsEnabled = true,
                            Name = "ZALDEFEN"
                        },
                        new
                        {
                            Id = 2L,
                            IsEnabled = true,
                            Name = "ABB"
                        },
                        new
                        {
                            Id = 3L,
                            IsEnabled = true,
                            Name = "Aclara"
                        },
                        new
                        {
                            Id = 4L,
                            IsEnabled = true,
                            Name = "Elster"
                        },
                        new
                        {
                            Id = 5L,
                            IsEnabled = true,
                            Name = "General Electric"
                        },
                        new
                        {
                            Id = 6L,
                            IsEnabled = true,
                            Name = "Itron"
                        },
                        new
                        {
                            Id = 7L,
                            IsEnabled = true,
                            Name = "Landis+Gyr"
                        },
                        new
                        {
                            Id = 8L,
                            IsEnabled = true,
                            Name = "Schneider Electric"
                        },
                        new
                        {
                            Id = 9L,
                            IsEnabled = true,
                            Name = "Sensus"
                        },
                        new
                        {
                            Id = 10L,
                            IsEnabled = true,
                            Name = "Siemens"
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.CtAccuracyClass", b =>
                {
                    b.Property<string>("Label")
                        .HasMaxLength(8)
                        .HasColumnType("nvarchar(8)");

                    b.Property<double>("LoVariance")
                        .HasColumnType("float");

                    b.Property<int>("LowCurrentRange")
                        .HasColumnType("int");

                    b.Property<double>("Variance")
                        .HasColumnType("float");

                    b.HasKey("Label");

                    b.ToTable("CurrentTransformerAccuracyClasses");

                    b.HasData(
                        new
                        {
                            Label = "1.2",
                            LoVariance = 0.024,
                            LowCurrentRange = 10,
                            Variance = 0.012
                        },
                        new
                        {
                            Label = "0.6",
                            LoVariance = 0.012,
                            LowCurrentRange = 10,
                            Variance = 0.0060000000000000001
                        },
                        new
                        {
                            Label = "0.3",
                            LoVariance = 0.0060000000000000001,
                            LowCurrentRange = 10,
                            Variance = 0.0030000000000000001
                        },
                        new
                        {
                            Label = "0.3S",
                            LoVariance = 0.0030000000000000001,
                            LowCurrentRange = 5,
                            Variance = 0.0030000000000000001
                        },
                        new
                        {
                            Label = "0.15",
                            LoVariance = 0.0030000000000000001,
                            LowCurrentRange = 5,
                            Variance = 0.0015
                        },
                        new
                        {
                            Label = "0.15S",
                            LoVariance = 0.0015,
                            LowCurrentRange = 5,
                            Variance = 0.0015
                        },
                        new
                        {
                            Label = "2.4",
                            LoVariance = 0.048000000000000001,
                            LowCurrentRange = 10,
                            Variance = 0.024
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.CtBurdenClass", b =>
                {
                    b.Property<string>("Label")
                        .HasMaxLength(8)
                        .HasColumnType("nvarchar(8)");

                    b.Property<double>("Impedance")
                        .HasColumnType("float");

                    b.Property<double>("PowerFactor")
                        .HasColumnType("float");

                    b.Property<double>("VoltAmps")
                        .HasColumnType("float");

                    b.HasKey("Label");

                    b.ToTable("CurrentTransformerBurdenClasses");

                    b.HasData(
                        new
                        {
                            Label = "0.1",
                            Impedance = 0.10000000000000001,
                            PowerFactor = 0.90000000000000002,
                            VoltAmps = 2.5
                        },
                        new
                        {
                            Label = "0.2",
                            Impedance = 0.20000000000000001,
                            PowerFactor = 0.90000000000000002,
                            VoltAmps = 5.0
                        },
                        new
                        {
                            Label = "0.3",
                            Impedance = 0.29999999999999999,
                            PowerFactor = 0.90000000000000002,
                            VoltAmps = 7.5
                        },
                        new
                        {
                            Label = "0.5",
                            Impedance = 0.5,
                            PowerFactor = 0.90000000000000002,
                            VoltAmps = 12.5
                        },
                        new
                        {
                            Label = "0.9",
                            Impedance = 0.90000000000000002,
                            PowerFactor = 0.90000000000000002,
                            VoltAmps = 22.5
                        },
                        new
                        {
                            Label = "1",
                            Impedance = 1.0,
                            PowerFactor = 0.90000000000000002,
                            VoltAmps = 25.0
                        },
                        new
                        {
                            Label = "1.8",
                            Impedance = 1.8,
                            PowerFactor = 0.90000000000000002,
                            VoltAmps = 45.0
                        },
                        new
                        {
                            Label = "2",
                            Impedance = 2.0,
                            PowerFactor = 0.90000000000000002,
                            VoltAmps = 50.0
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.CurrentTransformer", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<byte[]>("ConcurrencyToken")
                        .IsConcurrencyToken()
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("rowversion");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("bit");

                    b.Property<bool>("IsFactory")
                        .HasColumnType("bit");

                    b.Property<long?>("LatestVersionId")
                        .HasColumnType("bigint");

                    b.Property<long>("ManufacturerId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("LatestVersionId");

                    b.HasIndex("ManufacturerId");

                    b.ToTable("CurrentTransformers");

                    b.HasData(
                        new
                        {
                            Id = 10000L,
                            Created = new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                            IsEnabled = true,
                            IsFactory = true,
                            LatestVersionId = 10000L,
                            ManufacturerId = 1L
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.CurrentTransformerVersion", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<string>("AccuracyClassLabel")
                        .IsRequired()
                        .HasColumnType("nvarchar(8)");

                    b.Property<string>("BurdenClassLabel")
                        .IsRequired()
                        .HasColumnType("nvarchar(8)");

                    b.Property<string>("CatalogNumber")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<long>("ComponentId")
                        .HasColumnType("bigint");

                    b.Property<byte[]>("ConcurrencyToken")
                        .IsConcurrencyToken()
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("rowversion");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<double>("Frequency")
                        .HasColumnType("float");

                    b.Property<string>("Model")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<double>("NameplateRatio")
                        .HasColumnType("float");

                    b.Property<double>("RatingFactor")
                        .HasColumnType("float");

                    b.Property<int>("Standard")
                        .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("AccuracyClassLabel");

                    b.HasIndex("BurdenClassLabel");

                    b.HasIndex("ComponentId");

                    b.ToTable("CurrentTransformerVersions");

                    b.HasData(
                        new
                        {
                            Id = 10000L,
                            AccuracyClassLabel = "0.3",
                            BurdenClassLabel = "0.2",
                            CatalogNumber = "",
                            ComponentId = 10000L,
                            Created = new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                            Frequency = 60.0,
                            Model = "",
                            NameplateRatio = 40.0,
                            RatingFactor = 3.0,
                            Standard = 1
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.Meter", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<byte[]>("ConcurrencyToken")
                        .IsConcurrencyToken()
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("rowversion");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("bit");

                    b.Property<bool>("IsFactory")
                        .HasColumnType("bit");

                    b.Property<long?>("LatestVersionId")
                        .HasColumnType("bigint");

                    b.Property<long>("ManufacturerId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("LatestVersionId");

                    b.HasIndex("ManufacturerId");

                    b.ToTable("Meters");

                    b.HasData(
                        new
                        {
                            Id = 10000L,
                            Created = new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                            IsEnabled = true,
                            IsFactory = true,
                            LatestVersionId = 10000L,
                            ManufacturerId = 1L
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.MeterAccuracyClass", b =>
                {
                    b.Property<string>("Label")
                        .HasMaxLength(8)
                        .HasColumnType("nvarchar(8)");

                    b.Property<double>("Variance")
                        .HasColumnType("float");

                    b.HasKey("Label");

                    b.ToTable("MeterAccuracyClasses");

                    b.HasData(
                        new
                        {
                            Label = "2",
                            Variance = 0.02
                        },
                        new
                        {
                            Label = "1",
                            Variance = 0.01
                        },
                        new
                        {
                            Label = "0.5",
                            Variance = 0.0050000000000000001
                        },
                        new
                        {
                            Label = "0.2",
                            Variance = 0.002
                        },
                        new
                        {
                            Label = "0.1",
                            Variance = 0.001
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.MeterVersion", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<string>("AccuracyClassLabel")
                        .IsRequired()
                        .HasColumnType("nvarchar(8)");

                    b.Property<string>("Base")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("CatalogNumber")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<int>("Class")
                        .HasColumnType("int");

                    b.Property<long>("ComponentId")
                        .HasColumnType("bigint");

                    b.Property<byte[]>("ConcurrencyToken")
                        .IsConcurrencyToken()
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("rowversion");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<TimeSpan>("DemandPeriod")
                        .HasColumnType("time");

                    b.Property<double>("Frequency")
                        .HasColumnType("float");

                    b.Property<bool>("IsTransformerRated")
                        .HasColumnType("bit");

                    b.Property<double>("Kt")
                        .HasColumnType("float");

                    b.Property<long>("MeterFormId")
                        .HasColumnType("bigint");

                    b.Property<string>("Model")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<int>("Standard")
                        .HasColumnType("int");

                    b.Property<double>("Voltage")
                        .HasColumnType("float");

                    b.HasKey("Id");

                    b.HasIndex("AccuracyClassLabel");

                    b.HasIndex("ComponentId");

                    b.HasIndex("MeterFormId");

                    b.ToTable("MeterVersions");

                    b.HasData(
                        new
                        {
                            Id = 10000L,
                            AccuracyClassLabel = "2",
                            Base = "S",
                            CatalogNumber = "",
                            Class = 20,
                            ComponentId = 10000L,
                            Created = new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                            DemandPeriod = new TimeSpan(0, 0, 15, 0, 0),
                            Frequency = 60.0,
                            IsTransformerRated = true,
                            Kt = 1.8,
                            MeterFormId = 9L,
                            Model = "",
                            Standard = 1,
                            Voltage = 120.0
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.PotentialTransformer", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<byte[]>("ConcurrencyToken")
                        .IsConcurrencyToken()
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("rowversion");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("bit");

                    b.Property<bool>("IsFactory")
                        .HasColumnType("bit");

                    b.Property<long?>("LatestVersionId")
                        .HasColumnType("bigint");

                    b.Property<long>("ManufacturerId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("LatestVersionId");

                    b.HasIndex("ManufacturerId");

                    b.ToTable("PotentialTransformers");

                    b.HasData(
                        new
                        {
                            Id = 10000L,
                            Created = new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                            IsEnabled = true,
                            IsFactory = true,
                            LatestVersionId = 10000L,
                            ManufacturerId = 1L
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.PotentialTransformerVersion", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<string>("AccuracyClassLabel")
                        .IsRequired()
                        .HasColumnType("nvarchar(8)");

                    b.Property<string>("BurdenClassLabel")
                        .IsRequired()
                        .HasColumnType("nvarchar(2)");

                    b.Property<string>("CatalogNumber")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<long>("ComponentId")
                        .HasColumnType("bigint");

                    b.Property<byte[]>("ConcurrencyToken")
                        .IsConcurrencyToken()
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("rowversion");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<double>("Frequency")
                        .HasColumnType("float");

                    b.Property<string>("Model")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<double>("NameplateRatio")
                        .HasColumnType("float");

                    b.Property<double>("RatedVoltage")
                        .HasColumnType("float");

                    b.Property<int>("Standard")
                        .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("AccuracyClassLabel");

                    b.HasIndex("BurdenClassLabel");

                    b.HasIndex("ComponentId");

                    b.ToTable("PotentialTransformerVersions");

                    b.HasData(
                        new
                        {
                            Id = 10000L,
                            AccuracyClassLabel = "0.3",
                            BurdenClassLabel = "W",
                            CatalogNumber = "",
                            ComponentId = 10000L,
                            Created = new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                            Frequency = 60.0,
                            Model = "",
                            NameplateRatio = 2.0,
                            RatedVoltage = 240.0,
                            Standard = 1
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.PtAccuracyClass", b =>
                {
                    b.Property<string>("Label")
                        .HasMaxLength(8)
                        .HasColumnType("nvarchar(8)");

                    b.Property<double>("Variance")
                        .HasColumnType("float");

                    b.HasKey("Label");

                    b.ToTable("PotentialTransformerAccuracyClasses");

                    b.HasData(
                        new
                        {
                            Label = "1.2",
                            Variance = 0.012
                        },
                        new
                        {
                            Label = "0.6",
                            Variance = 0.0060000000000000001
                        },
                        new
                        {
                            Label = "0.3",
                            Variance = 0.0030000000000000001
                        },
                        new
                        {
                            Label = "0.15",
                            Variance = 0.0015
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.PtBurdenClass", b =>
                {
                    b.Property<string>("Label")
                        .HasMaxLength(2)
                        .HasColumnType("nvarchar(2)");

                    b.Property<double>("HiVoltageImpedance")
                        .HasColumnType("float");

                    b.Property<double>("LoVoltageImpedance")
                        .HasColumnType("float");

                    b.Property<double>("PowerFactor")
                        .HasColumnType("float");

                    b.Property<double>("VoltAmps")
                        .HasColumnType("float");

                    b.HasKey("Label");

                    b.ToTable("PotentialTransformerBurdenClasses");

                    b.HasData(
                        new
                        {
                            Label = "W",
                            HiVoltageImpedance = 1152.0,
                            LoVoltageImpedance = 384.0,
                            PowerFactor = 0.10000000000000001,
                            VoltAmps = 12.5
                        },
                        new
                        {
                            Label = "X",
                            HiVoltageImpedance = 576.0,
                            LoVoltageImpedance = 192.0,
                            PowerFactor = 0.69999999999999996,
                            VoltAmps = 25.0
                        },
                        new
                        {
                            Label = "M",
                            HiVoltageImpedance = 411.0,
                            LoVoltageImpedance = 137.0,
                            PowerFactor = 0.20000000000000001,
                            VoltAmps = 35.0
                        },
                        new
                        {
                            Label = "Y",
                            HiVoltageImpedance = 192.0,
                            LoVoltageImpedance = 64.0,
                            PowerFactor = 0.84999999999999998,
                            VoltAmps = 75.0
                        },
                        new
                        {
                            Label = "Z",
                            HiVoltageImpedance = 72.0,
                            LoVoltageImpedance = 24.0,
                            PowerFactor = 0.84999999999999998,
                            VoltAmps = 200.0
                        },
                        new
                        {
                            Label = "ZZ",
                            HiVoltageImpedance = 36.0,
                            LoVoltageImpedance = 12.0,
                            PowerFactor = 0.84999999999999998,
                            VoltAmps = 400.0
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Services.MeterForm", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<string>("CustomName")
                        .HasColumnType("nvarchar(max)");

                    b.Property<bool>("SupportsAnsi")
                        .HasColumnType("bit");

                    b.Property<bool>("SupportsIec")
                        .HasColumnType("bit");

                    b.HasKey("Id");

                    b.ToTable("MeterForms");

                    b.HasData(
                        new
                        {
                            Id = 1L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 2L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 3L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 4L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 5L,
                            SupportsAnsi = true,
                            SupportsIec = true
                        },
                        new
                        {
                            Id = 6L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 8L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 9L,
                            SupportsAnsi = true,
                            SupportsIec = true
                        },
                        new
                        {
                            Id = 10L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 11L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 12L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 13L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 14L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 15L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 16L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 17L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 25L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 26L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 29L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 35L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 36L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 39L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 45L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 46L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 56L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 66L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 76L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        },
                        new
                        {
                            Id = 48L,
                            SupportsAnsi = true,
                            SupportsIec = false
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Services.ServiceDescription", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<string>("CustomName")
                        .HasColumnType("nvarchar(max)");

                    b.Property<long?>("IecServiceTypeId")
                        .HasColumnType("bigint");

                    b.Property<bool>("IsTransformerRated")
                        .HasColumnType("bit");

                    b.Property<string>("LegacyId")
                        .IsRequired()
                        .HasColumnType("nvarchar(450)");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.HasIndex("IecServiceTypeId");

                    b.HasIndex("LegacyId")
                        .IsUnique();

                    b.ToTable("ServiceDescription");

                    b.HasData(
                        new
                        {
                            Id = 1L,
                            IsTransformerRated = false,
                            LegacyId = "S000F01",
                            Name = "1S 1PH"
                        },
                        new
                        {
                            Id = 2L,
                            IsTransformerRated = false,
                            LegacyId = "S000F02",
                            Name = "2S 1PH-3W"
                        },
                        new
                        {
                            Id = 3L,
                            IsTransformerRated = true,
                            LegacyId = "S000F03",
                            Name = "3S 1PH TR"
                        },
                        new
                        {
                            Id = 4L,
                            IsTransformerRated = true,
                            LegacyId = "S000F04",
                            Name = "4S 1PH-3W TR"
                        },
                        new
                        {
                            Id = 5L,
                            IecServiceTypeId = 2005L,
                            IsTransformerRated = true,
                            LegacyId = "S000F05",
                            Name = "5S 3W-NETWORK TR"
                        },
                        new
                        {
                            Id = 6L,
                            IsTransformerRated = true,
                            LegacyId = "S000F06",
                            Name = "6S 4W-WYE TR"
                        },
                        new
                        {
                            Id = 8L,
                            IsTransformerRated = true,
                            LegacyId = "S000F08",
                            Name = "8S 4W-DELTA TR"
                        },
                        new
                        {
                            Id = 9L,
                            IecServiceTypeId = 2009L,
                            IsTransformerRated = true,
                            LegacyId = "S000F09",
                            Name = "9S 4W-WYE TR"
                        },
                        new
                        {
                            Id = 10L,
                            IsTransformerRated = true,
                            LegacyId = "S000F10",
                            Name = "10S 4W-WYE TR"
                        },
                        new
                        {
                            Id = 11L,
                            IsTransformerRated = true,
                            LegacyId = "S000F11",
                            Name = "11S 4W-DELTA TR"
                        },
                        new
                        {
                            Id = 12L,
                            IsTransformerRated = false,
                            LegacyId = "S000F12",
                            Name = "12S 3W-NETWORK"
                        },
                        new
                        {
                            Id = 13L,
                            IsTransformerRated = false,
                            LegacyId = "S000F13",
                            Name = "13S 3W-NETWORK"
                        },
                        new
                        {
                            Id = 14L,
                            IsTransformerRated = false,
                            LegacyId = "S000F14",
                            Name = "14S 4W-WYE"
                        },
                        new
                        {
                            Id = 15L,
                            IsTransformerRated = false,
                            LegacyId = "S000F15",
                            Name = "15S 4W-DELTA"
                        },
                        new
                        {
                            Id = 16L,
                            IsTransformerRated = false,
                            LegacyId = "S000F16",
                            Name = "16S 4W-WYE"
                        },
                        new
                        {
                            Id = 17L,
                            IsTransformerRated = false,
                            LegacyId = "S000F17",
                            Name = "17S 4W-DELTA"
                        },
                        new
                        {
                            Id = 25L,
                            IsTransformerRated = false,
                            LegacyId = "S000F25",
                            Name = "25S 3W-NETWORK"
                        },
                        new
                        {
                            Id = 26L,
                            IsTransformerRated = true,
                            LegacyId = "S000F26",
                            Name = "26S 3W-NETWORK TR"
                        },
                        new
                        {
                            Id = 29L,
                            IsTransformerRated = true,
                            LegacyId = "S000F29",
                            Name = "29S 4W-WYE TR"
                        },
                        new
                        {
                            Id = 35L,
                            IsTransformerRated = true,
                            LegacyId = "S000F35",
                            Name = "35S 3W-NETWORK TR"
                        },
                        new
                        {
                            Id = 36L,
                            IsTransformerRated = true,
                            LegacyId = "S000F36",
                            Name = "36S 4W-WYE TR"
                        },
                        new
                        {
                            Id = 39L,
                            IsTransformerRated = true,
                            LegacyId = "S000F39",
                            Name = "39S 4W-WYE TR"
                        },
                        new
                        {
                            Id = 45L,
                            IsTransformerRated = true,
                            LegacyId = "S000F45",
                            Name = "45S 3W-NETWORK TR"
                        },
                        new
                        {
                            Id = 46L,
                            IsTransformerRated = true,
                            LegacyId = "S000F46",
                            Name = "46S 4W-WYE TR"
                        },
                        new
                        {
                            Id = 56L,
                            IsTransformerRated = true,
                            LegacyId = "S000F56",
                            Name = "56S 3W-NETWORK TR"
                        },
                        new
                        {
                            Id = 66L,
                            IsTransformerRated = true,
                            LegacyId = "S000F66",
                            Name = "66S 3W-NETWORK TR"
                        },
                        new
                        {
                            Id = 76L,
                            IsTransformerRated = true,
                            LegacyId = "S000F76",
                            Name = "76S 4W-WYE TR"
                        },
                        new
                        {
                            Id = 1001L,
                            IsTransformerRated = false,
                            LegacyId = "Z001F01",
                            Name = "Form 1S 1PH (MTA15Z)"
                        },
                        new
                        {
                            Id = 1002L,
                            IsTransformerRated = true,
                            LegacyId = "Z002F10",
                            Name = "Form 10S 4W-WYE (MTA15Z)"
                        },
                        new
                        {
                            Id = 1003L,
                            IsTransformerRated = true,
                            LegacyId = "Z003F11",
                            Name = "Form 11S 4W-DELTA (MTA15Z)"
                        },
                        new
                        {
                            Id = 1004L,
                            IsTransformerRated = false,
                            LegacyId = "Z004F12",
                            Name = "Form 12S 3W-NETWORK (MTA15Z)"
                        },
                        new
                        {
                            Id = 1005L,
                            IsTransformerRated = false,
                            LegacyId = "Z005F13",
                            Name = "Form 13S 3W-NETWORK (MTA15Z)"
                        },
                        new
                        {
                            Id = 1006L,
                            IsTransformerRated = false,
                            LegacyId = "Z006F14",
                            Name = "Form 14S 4W-WYE (MTA15Z)"
                        },
                        new
                        {
                            Id = 1007L,
                            IsTransformerRated = false,
                            LegacyId = "Z007F15",
                            Name = "Form 15S 4W-DELTA (MTA15Z)"
                        },
                        new
                        {
                            Id = 1008L,
                            IsTransformerRated = false,
                            LegacyId = "Z008F16",
                            Name = "Form 16S 4W-WYE (MTA15Z)"
                        },
                        new
                        {
                            Id = 1009L,
                            IsTransformerRated = false,
                            LegacyId = "Z009F17",
                            Name = "Form 17S 4W-DELTA (MTA15Z)"
                        },
                        new
                        {
                            Id = 1010L,
                            IsTransformerRated = false,
                            LegacyId = "Z010F02",
                            Name = "Form 2S 1PH-3W (MTA15Z)"
                        },
                        new
                        {
                            Id = 1011L,
                            IsTransformerRated = false,
                            LegacyId = "Z011F25",
                            Name = "Form 25S 3W-NETWORK (MTA15Z)"
                        },
                        new
                        {
                            Id = 1012L,
                            IsTransformerRated = true,
                            LegacyId = "Z012F26",
                            Name = "Form 26S 3W-NETWORK (MTA15Z)"
                        },
                        new
                        {
                            Id = 1013L,
                            IsTransformerRated = true,
                            LegacyId = "Z013F29",
                            Name = "Form 29S 4W-WYE (MTA15Z)"
                        },
                        new
                        {
                            Id = 1014L,
                            IsTransformerRated = true,
                            LegacyId = "Z014F03",
                            Name = "Form 3S 1PH (MTA15Z)"
                        },
                        new
                        {
                            Id = 1015L,
                            IsTransformerRated = true,
                            LegacyId = "Z015F35",
                            Name = "Form 35S 3W-NETWORK (MTA15Z)"
                        },
                        new
                        {
                            Id = 1016L,
                            IsTransformerRated = true,
                            LegacyId = "Z016F06",
                            Name = "Form 6S 4W-WYE (MTA15Z)"
                        },
                        new
                        {
                            Id = 1017L,
                            IsTransformerRated = true,
                            LegacyId = "Z017F39",
                            Name = "Form 39S 4W-WYE (MTA15Z)"
                        },
                        new
                        {
                            Id = 1018L,
                            IsTransformerRated = true,
                            LegacyId = "Z018F04",
                            Name = "Form 4S 1PH-3W (MTA15Z)"
                        },
                        new
                        {
                            Id = 1019L,
                            IsTransformerRated = true,
                            LegacyId = "Z019F45",
                            Name = "Form 45S 3W-NETWORK (MTA15Z)"
                        },
                        new
                        {
                            Id = 1020L,
                            IsTransformerRated = true,
                            LegacyId = "Z020F46",
                            Name = "Form 46S 4W-WYE (MTA15Z)"
                        },
                        new
                        {
                            Id = 1021L,
                            IsTransformerRated = true,
                            LegacyId = "Z021F05",
                            Name = "Form 5S 3W-NETWORK (MTA15Z)"
                        },
                        new
                        {
                            Id = 1022L,
                            IsTransformerRated = true,
                            LegacyId = "Z022F56",
                            Name = "Form 56S 3W-NETWORK (MTA15Z)"
                        },
                        new
                        {
                            Id = 1023L,
                            IsTransformerRated = true,
                            LegacyId = "Z023F05",
                            Name = "Form 5S 3W-NETWORK 240V (MTA15Z)"
                        },
                        new
                        {
                            Id = 1024L,
                            IsTransformerRated = true,
                            LegacyId = "Z024F06",
                            Name = "Form 6S 4W-WYE 240V (MTA15Z)"
                        },
                        new
                        {
                            Id = 1025L,
                            IsTransformerRated = true,
                            LegacyId = "Z025F66",
                            Name = "Form 66S 3W-NETWORK (MTA15Z)"
                        },
                        new
                        {
                            Id = 1026L,
                            IsTransformerRated = true,
                            LegacyId = "Z026F76",
                            Name = "Form 76S 4W-WYE (MTA15Z)"
                        },
                        new
                        {
                            Id = 1027L,
                            IsTransformerRated = true,
                            LegacyId = "Z027F08",
                            Name = "Form 8S 4W-DELTA (MTA15Z)"
                        },
                        new
                        {
                            Id = 1028L,
                            IsTransformerRated = true,
                            LegacyId = "Z028F09",
                            Name = "Form 9S 4W-WYE (MTA15Z)"
                        },
                        new
                        {
                            Id = 1029L,
                            IsTransformerRated = true,
                            LegacyId = "Z029F09",
                            Name = "Form 9S 4W-WYE 240V (MTA15Z)"
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Services.ServiceType", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<string>("AnsiName")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("CustomName")
                        .HasColumnType("nvarchar(max)");

                    b.Property<long>("MeterFormId")
                        .HasColumnType("bigint");

                    b.Property<int>("Standard")
                        .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("MeterFormId");

                    b.ToTable("ServiceType");

                    b.HasData(
                        new
                        {
                            Id = 1001L,
                            AnsiName = "1PH",
                            CustomName = "",
                            MeterFormId = 1L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1002L,
                            AnsiName = "1PH-3W",
                            CustomName = "",
                            MeterFormId = 2L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1003L,
                            AnsiName = "1PH",
                            CustomName = "",
                            MeterFormId = 3L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1004L,
                            AnsiName = "1PH-3W",
                            CustomName = "",
                            MeterFormId = 4L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1005L,
                            AnsiName = "3W-NETWORK",
                            CustomName = "",
                            MeterFormId = 5L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1006L,
                            AnsiName = "4W-WYE",
                            CustomName = "",
                            MeterFormId = 6L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1008L,
                            AnsiName = "4W-DELTA",
                            CustomName = "",
                            MeterFormId = 8L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1009L,
                            AnsiName = "4W-WYE",
                            CustomName = "",
                            MeterFormId = 9L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1010L,
                            AnsiName = "4W-WYE",
                            CustomName = "",
                            MeterFormId = 10L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1011L,
                            AnsiName = "4W-DELTA",
                            CustomName = "",
                            MeterFormId = 11L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1012L,
                            AnsiName = "3W-NETWORK",
                            CustomName = "",
                            MeterFormId = 12L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1013L,
                            AnsiName = "3W-NETWORK",
                            CustomName = "",
                            MeterFormId = 13L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1014L,
                            AnsiName = "4W-WYE",
                            CustomName = "",
                            MeterFormId = 14L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1015L,
                            AnsiName = "4W-DELTA",
                            CustomName = "",
                            MeterFormId = 15L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1016L,
                            AnsiName = "4W-WYE",
                            CustomName = "",
                            MeterFormId = 16L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1017L,
                            AnsiName = "4W-DELTA",
                            CustomName = "",
                            MeterFormId = 17L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1025L,
                            AnsiName = "3W-NETWORK",
                            CustomName = "",
                            MeterFormId = 25L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1026L,
                            AnsiName = "3W-NETWORK",
                            CustomName = "",
                            MeterFormId = 26L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1029L,
                            AnsiName = "4W-WYE",
                            CustomName = "",
                            MeterFormId = 29L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1035L,
                            AnsiName = "3W-NETWORK",
                            CustomName = "",
                            MeterFormId = 35L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1036L,
                            AnsiName = "4W-WYE",
                            CustomName = "",
                            MeterFormId = 36L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1039L,
                            AnsiName = "4W-WYE",
                            CustomName = "",
                            MeterFormId = 39L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1045L,
                            AnsiName = "3W-NETWORK",
                            CustomName = "",
                            MeterFormId = 45L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1046L,
                            AnsiName = "4W-WYE",
                            CustomName = "",
                            MeterFormId = 46L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1056L,
                            AnsiName = "3W-NETWORK",
                            CustomName = "",
                            MeterFormId = 56L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1066L,
                            AnsiName = "3W-NETWORK",
                            CustomName = "",
                            MeterFormId = 66L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 1076L,
                            AnsiName = "4W-WYE",
                            CustomName = "",
                            MeterFormId = 76L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 2005L,
                            AnsiName = "3P3W",
                            CustomName = "",
                            MeterFormId = 5L,
                            Standard = 1
                        },
                        new
                        {
                            Id = 2009L,
                            AnsiName = "3P4W",
                            CustomName = "",
                            MeterFormId = 9L,
                            Standard = 1
                        },
                        new
                        {
                            Id = 3001L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 1L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3010L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 10L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3011L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 11L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3012L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 12L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3013L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 13L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3014L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 14L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3015L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 15L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3016L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 16L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3017L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 17L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3002L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 2L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3025L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 25L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3026L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 26L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3029L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 29L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3003L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 3L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3035L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 35L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3006L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 6L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3039L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 39L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3004L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 4L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3045L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 45L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3046L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 46L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3005L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 5L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3056L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 56L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3066L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 66L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3076L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 76L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3008L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 8L,
                            Standard = 0
                        },
                        new
                        {
                            Id = 3009L,
                            AnsiName = "MTA15Z",
                            CustomName = "",
                            MeterFormId = 9L,
                            Standard = 0
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Site", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<byte[]>("ConcurrencyToken")
                        .IsConcurrencyToken()
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("rowversion");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("bit");

                    b.Property<DateTimeOffset?>("LastTestDate")
                        .HasColumnType("datetimeoffset");

                    b.Property<long?>("LatestVersionId")
                        .HasColumnType("bigint");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("nvarchar(450)");

                    b.Property<DateTimeOffset?>("NextTestDate")
                        .HasColumnType("datetimeoffset");

                    b.Property<string>("RouteID")
                        .HasColumnType("nvarchar(max)");

                    b.Property<long?>("SetupId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("LatestVersionId");

                    b.HasIndex("Name")
                        .IsUnique();

                    b.HasIndex("SetupId");

                    b.ToTable("Sites");

                    b.HasData(
                        new
                        {
                            Id = 1L,
                            Created = new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                            IsEnabled = true,
                            LatestVersionId = 1L,
                            Name = "ZALDEFEN",
                            SetupId = 1L
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.SiteDescription", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<string>("AccountNumber")
                        .HasColumnType("nvarchar(max)");

                    b.Property<double>("BillingMultiplier")
                        .HasColumnType("float");

                    b.Property<byte[]>("ConcurrencyToken")
                        .IsConcurrencyToken()
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("rowversion");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<string>("Customer")
                        .HasColumnType("nvarchar(max)");

                    b.Property<double?>("ManualKt")
                        .HasColumnType("float");

                    b.Property<double?>("ManualOverallKt")
                        .HasColumnType("float");

                    b.Property<long>("MeterFormId")
                        .HasColumnType("bigint");

                    b.Property<string>("MeterNumber")
                        .HasColumnType("nvarchar(max)");

                    b.Property<long>("ServiceDescriptionId")
                        .HasColumnType("bigint");

                    b.Property<long>("ServiceTypeId")
                        .HasColumnType("bigint");

                    b.Property<long>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<string>("Telephone")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.HasIndex("MeterFormId");

                    b.HasIndex("ServiceDescriptionId");

                    b.HasIndex("ServiceTypeId");

                    b.HasIndex("SiteId");

                    b.ToTable("SiteDescriptions");

                    b.HasData(
                        new
                        {
                            Id = 1L,
                            AccountNumber = "",
                            BillingMultiplier = 1.0,
                            Created = new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                            Customer = "",
                            MeterFormId = 9L,
                            MeterNumber = "",
                            ServiceDescriptionId = 9L,
                            ServiceTypeId = 1009L,
                            SiteId = 1L,
                            Telephone = ""
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.Files.HarmonicFile", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<byte[]>("Data")
                        .HasColumnType("varbinary(max)");

                    b.Property<long?>("LegacyId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("LegacyId")
                        .IsUnique()
                        .HasFilter("[LegacyId] IS NOT NULL");

                    b.ToTable("HarmonicFiles");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.Files.WaveformFile", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<byte[]>("Data")
                        .HasColumnType("varbinary(max)");

                    b.Property<long?>("LegacyId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("LegacyId")
                        .IsUnique()
                        .HasFilter("[LegacyId] IS NOT NULL");

                    b.ToTable("WaveformFiles");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MasterTestRecord", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<string>("AnalyzerSerial")
                        .HasColumnType("nvarchar(max)");

                    b.Property<DateTimeOffset>("CalibrationDate")
                        .HasColumnType("datetimeoffset");

                    b.Property<string>("Comment")
                        .HasColumnType("nvarchar(max)");

                    b.Property<byte[]>("ConcurrencyToken")
                        .IsConcurrencyToken()
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("rowversion");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<bool>("IsLegacy")
                        .HasColumnType("bit");

                    b.Property<long?>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<long?>("SiteVersionId")
                        .HasColumnType("bigint");

                    b.Property<string>("Technician1")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Technician2")
                        .HasColumnType("nvarchar(max)");

                    b.Property<DateTimeOffset>("Timestamp")
                        .HasColumnType("datetimeoffset");

                    b.HasKey("Id");

                    b.HasIndex("SiteId");

                    b.HasIndex("SiteVersionId");

                    b.ToTable("MasterTestRecords");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<long?>("MasterTestRecordId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("MasterTestRecordId");

                    b.ToTable("CustomerDemandIntervalTestGroup");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.MeterTest", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("time");

                    b.Property<int>("EnergyMode")
                        .HasColumnType("int");

                    b.Property<int>("ExternalPulseCount")
                        .HasColumnType("int");

                    b.Property<DateTimeOffset>("Finished")
                        .HasColumnType("datetimeoffset");

                    b.Property<Guid?>("HarmonicFileId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<bool>("HarmonicFileImportError")
                        .HasColumnType("bit");

                    b.Property<int>("IMode")
                        .HasColumnType("int");

                    b.Property<double>("ISys")
                        .HasColumnType("float");

                    b.Property<double>("Kt")
                        .HasColumnType("float");

                    b.Property<long?>("MasterTestRecordId")
                        .HasColumnType("bigint");

                    b.Property<double>("NeutralCurrent")
                        .HasColumnType("float");

                    b.Property<double>("NeutralVoltage")
                        .HasColumnType("float");

                    b.Property<int>("PFMode")
                        .HasColumnType("int");

                    b.Property<bool>("Passed")
                        .HasColumnType("bit");

                    b.Property<double>("PercentRegistration")
                        .HasColumnType("float");

                    b.Property<double>("PfSys")
                        .HasColumnType("float");

                    b.Property<double>("PulsesActual")
                        .HasColumnType("float");

                    b.Property<double>("PulsesExpected")
                        .HasColumnType("float");

                    b.Property<TimeSpan>("TestTime")
                        .HasColumnType("time");

                    b.Property<string>("TestType")
                        .IsRequired()
                        .HasMaxLength(34)
                        .HasColumnType("nvarchar(34)");

                    b.Property<bool>("UseInternalPulser")
                        .HasColumnType("bit");

                    b.Property<int>("VMode")
                        .HasColumnType("int");

                    b.Property<double>("VSys")
                        .HasColumnType("float");

                    b.Property<int>("VaMode")
                        .HasColumnType("int");

                    b.Property<double>("VaSys")
                        .HasColumnType("float");

                    b.Property<int>("VarMode")
                        .HasColumnType("int");

                    b.Property<double>("VarSys")
                        .HasColumnType("float");

                    b.Property<int>("VarSysMode")
                        .HasColumnType("int");

                    b.Property<int>("WattMode")
                        .HasColumnType("int");

                    b.Property<double>("WattSys")
                        .HasColumnType("float");

                    b.Property<Guid?>("WaveformFileId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<bool>("WaveformFileImportError")
                        .HasColumnType("bit");

                    b.HasKey("Id");

                    b.HasIndex("HarmonicFileId");

                    b.HasIndex("MasterTestRecordId");

                    b.HasIndex("WaveformFileId");

                    b.ToTable("MeterTests");

                    b.HasDiscriminator<string>("TestType").HasValue("MeterTest");

                    b.UseTphMappingStrategy();
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<long?>("MasterTestRecordId")
                        .HasColumnType("bigint");

                    b.Property<long?>("SetupId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("MasterTestRecordId");

                    b.HasIndex("SetupId");

                    b.ToTable("PhantomLoadTestGroup");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.Setups.IntegratedSiteTestSetup", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<byte[]>("ConcurrencyToken")
                        .IsConcurrencyToken()
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("rowversion");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<double>("CtMaxBurden")
                        .HasColumnType("float");

                    b.Property<int>("CtTestMode")
                        .HasColumnType("int");

                    b.Property<TimeSpan>("DemandInterval")
                        .HasColumnType("time");

                    b.Property<bool>("DoCtBurdenMeasure")
                        .HasColumnType("bit");

                    b.Property<bool>("DoCtRatioTest")
                        .HasColumnType("bit");

                    b.Property<bool>("DoCustomerLoadTest")
                        .HasColumnType("bit");

                    b.Property<bool>("DoDemandTest")
                        .HasColumnType("bit");

                    b.Property<bool>("DoOverallTest")
                        .HasColumnType("bit");

                    b.Property<bool>("DoPhantomLoadTest")
                        .HasColumnType("bit");

                    b.Property<bool>("DoPtBurdenMeasure")
                        .HasColumnType("bit");

                    b.Property<bool>("DoPtRatioTest")
                        .HasColumnType("bit");

                    b.Property<int>("EnergyTestMode")
                        .HasColumnType("int");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("bit");

                    b.Property<bool>("IsFactory")
                        .HasColumnType("bit");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<long?>("PhantomLoadSetupId")
                        .HasColumnType("bigint");

                    b.Property<double>("PtMaxBurden")
                        .HasColumnType("float");

                    b.Property<int>("PtTestMode")
                        .HasColumnType("int");

                    b.Property<bool>("SyncToTimeClock")
                        .HasColumnType("bit");

                    b.Property<int>("TestRevs")
                        .HasColumnType("int");

                    b.Property<TimeSpan>("TestTime")
                        .HasColumnType("time");

                    b.HasKey("Id");

                    b.HasIndex("PhantomLoadSetupId");

                    b.ToTable("TestSetups");

                    b.HasData(
                        new
                        {
                            Id = 1L,
                            Created = new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                            CtMaxBurden = 0.0,
                            CtTestMode = 1,
                            DemandInterval = new TimeSpan(0, 0, 15, 0, 0),
                            DoCtBurdenMeasure = false,
                            DoCtRatioTest = true,
                            DoCustomerLoadTest = true,
                            DoDemandTest = false,
                            DoOverallTest = true,
                            DoPhantomLoadTest = false,
                            DoPtBurdenMeasure = false,
                            DoPtRatioTest = false,
                            EnergyTestMode = 26,
                            IsEnabled = true,
                            IsFactory = true,
                            Name = "Default 1",
                            PtMaxBurden = 0.0,
                            PtTestMode = 1,
                            SyncToTimeClock = false,
                            TestRevs = 0,
                            TestTime = new TimeSpan(0, 0, 0, 30, 0)
                        },
                        new
                        {
                            Id = 2L,
                            Created = new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                            CtMaxBurden = 0.0,
                            CtTestMode = 1,
                            DemandInterval = new TimeSpan(0, 0, 15, 0, 0),
                            DoCtBurdenMeasure = true,
                            DoCtRatioTest = true,
                            DoCustomerLoadTest = true,
                            DoDemandTest = false,
                            DoOverallTest = true,
                            DoPhantomLoadTest = false,
                            DoPtBurdenMeasure = false,
                            DoPtRatioTest = false,
                            EnergyTestMode = 26,
                            IsEnabled = true,
                            IsFactory = true,
                            Name = "Default 2",
                            PtMaxBurden = 0.0,
                            PtTestMode = 1,
                            SyncToTimeClock = false,
                            TestRevs = 0,
                            TestTime = new TimeSpan(0, 0, 0, 30, 0)
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.Setups.PhantomLoadSetup", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<byte[]>("ConcurrencyToken")
                        .IsConcurrencyToken()
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("rowversion");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<bool>("IsEnabled")
                        .HasColumnType("bit");

                    b.Property<bool>("IsFactory")
                        .HasColumnType("bit");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.ToTable("PhantomLoadSetups");

                    b.HasData(
                        new
                        {
                            Id = 1L,
                            Created = new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                            IsEnabled = true,
                            IsFactory = true,
                            Name = "ANSI 2.5 AMP FL, PF, LL"
                        },
                        new
                        {
                            Id = 2L,
                            Created = new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                            IsEnabled = true,
                            IsFactory = true,
                            Name = "ANSI 5.0 AMP FL, PF, LL"
                        },
                        new
                        {
                            Id = 3L,
                            Created = new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                            IsEnabled = true,
                            IsFactory = true,
                            Name = "ANSI 30 AMP FL, PF, LL"
                        },
                        new
                        {
                            Id = 4L,
                            Created = new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)),
                            IsEnabled = true,
                            IsFactory = true,
                            Name = "ANSI 50 AMP FL, PF, LL"
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.TransformerTests.CtBurdenMeasure", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<long?>("MasterTestRecordId")
                        .HasColumnType("bigint");

                    b.Property<long?>("TestGroupId")
                        .HasColumnType("bigint");

                    b.Property<int>("WireDiameterUnits")
                        .HasColumnType("int");

                    b.Property<int>("WireLengthUnits")
                        .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("MasterTestRecordId");

                    b.ToTable("CtBurdenMeasures");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.TransformerTests.CtRatioTestMaster", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<long?>("MasterTestRecordId")
                        .HasColumnType("bigint");

                    b.Property<byte>("Phase")
                        .HasColumnType("tinyint");

                    b.Property<long?>("TestGroupId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("MasterTestRecordId");

                    b.ToTable("CtRatioTests");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.TransformerTests.PtBurdenMeasure", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<long?>("MasterTestRecordId")
                        .HasColumnType("bigint");

                    b.Property<long?>("TestGroupId")
                        .HasColumnType("bigint");

                    b.Property<int>("WireDiameterUnits")
                        .HasColumnType("int");

                    b.Property<int>("WireLengthUnits")
                        .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("MasterTestRecordId");

                    b.ToTable("PtBurdenMeasures");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.TransformerTests.PtRatioTestMaster", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<DateTimeOffset>("Created")
                        .HasColumnType("datetimeoffset");

                    b.Property<long?>("MasterTestRecordId")
                        .HasColumnType("bigint");

                    b.Property<byte>("Phase")
                        .HasColumnType("tinyint");

                    b.Property<long?>("TestGroupId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("MasterTestRecordId");

                    b.ToTable("PtRatioTests");
                });

            modelBuilder.Entity("ServiceDescriptionServiceType", b =>
                {
                    b.Property<long>("AnsiServiceDescriptionsId")
                        .HasColumnType("bigint");

                    b.Property<long>("AnsiServiceTypesId")
                        .HasColumnType("bigint");

                    b.HasKey("AnsiServiceDescriptionsId", "AnsiServiceTypesId");

                    b.HasIndex("AnsiServiceTypesId");

                    b.ToTable("ServiceDescriptionServiceType");

                    b.HasData(
                        new
                        {
                            AnsiServiceDescriptionsId = 1L,
                            AnsiServiceTypesId = 1001L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 2L,
                            AnsiServiceTypesId = 1002L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 3L,
                            AnsiServiceTypesId = 1003L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 4L,
                            AnsiServiceTypesId = 1004L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 5L,
                            AnsiServiceTypesId = 1005L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 6L,
                            AnsiServiceTypesId = 1006L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 8L,
                            AnsiServiceTypesId = 1008L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 9L,
                            AnsiServiceTypesId = 1009L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 10L,
                            AnsiServiceTypesId = 1010L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 11L,
                            AnsiServiceTypesId = 1011L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 12L,
                            AnsiServiceTypesId = 1012L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 13L,
                            AnsiServiceTypesId = 1013L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 14L,
                            AnsiServiceTypesId = 1014L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 15L,
                            AnsiServiceTypesId = 1015L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 16L,
                            AnsiServiceTypesId = 1016L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 17L,
                            AnsiServiceTypesId = 1017L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 25L,
                            AnsiServiceTypesId = 1025L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 26L,
                            AnsiServiceTypesId = 1026L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 29L,
                            AnsiServiceTypesId = 1029L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 35L,
                            AnsiServiceTypesId = 1035L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 36L,
                            AnsiServiceTypesId = 1036L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 39L,
                            AnsiServiceTypesId = 1039L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 45L,
                            AnsiServiceTypesId = 1045L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 46L,
                            AnsiServiceTypesId = 1046L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 56L,
                            AnsiServiceTypesId = 1056L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 66L,
                            AnsiServiceTypesId = 1066L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 76L,
                            AnsiServiceTypesId = 1076L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1001L,
                            AnsiServiceTypesId = 3001L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1002L,
                            AnsiServiceTypesId = 3010L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1003L,
                            AnsiServiceTypesId = 3011L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1004L,
                            AnsiServiceTypesId = 3012L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1005L,
                            AnsiServiceTypesId = 3013L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1006L,
                            AnsiServiceTypesId = 3014L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1007L,
                            AnsiServiceTypesId = 3015L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1008L,
                            AnsiServiceTypesId = 3016L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1009L,
                            AnsiServiceTypesId = 3017L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1010L,
                            AnsiServiceTypesId = 3002L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1011L,
                            AnsiServiceTypesId = 3025L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1012L,
                            AnsiServiceTypesId = 3026L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1013L,
                            AnsiServiceTypesId = 3029L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1014L,
                            AnsiServiceTypesId = 3003L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1015L,
                            AnsiServiceTypesId = 3035L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1016L,
                            AnsiServiceTypesId = 3006L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1017L,
                            AnsiServiceTypesId = 3039L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1018L,
                            AnsiServiceTypesId = 3004L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1019L,
                            AnsiServiceTypesId = 3045L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1020L,
                            AnsiServiceTypesId = 3046L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1021L,
                            AnsiServiceTypesId = 3005L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1022L,
                            AnsiServiceTypesId = 3056L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1023L,
                            AnsiServiceTypesId = 3005L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1024L,
                            AnsiServiceTypesId = 3006L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1025L,
                            AnsiServiceTypesId = 3066L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1026L,
                            AnsiServiceTypesId = 3076L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1027L,
                            AnsiServiceTypesId = 3008L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1028L,
                            AnsiServiceTypesId = 3009L
                        },
                        new
                        {
                            AnsiServiceDescriptionsId = 1029L,
                            AnsiServiceTypesId = 3009L
                        });
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Componants.PrmCTComponetTest", b =>
                {
                    b.HasBaseType("ObveDex.Data.Entities.Componants.PrmComponentTest");

                    b.HasDiscriminator().HasValue("PrmCTComponetTest");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Componants.PrmMeterComponentTest", b =>
                {
                    b.HasBaseType("ObveDex.Data.Entities.Componants.PrmComponentTest");

                    b.Property<int>("ComponentType")
                        .HasColumnType("int");

                    b.Property<double?>("DriveCurrent")
                        .HasColumnType("float");

                    b.Property<bool>("DriveDeliver")
                        .HasColumnType("bit");

                    b.Property<bool>("DrivePfLead")
                        .HasColumnType("bit");

                    b.Property<double>("DrivePowerFactor")
                        .HasColumnType("float");

                    b.Property<int>("DriveRotation")
                        .HasColumnType("int");

                    b.Property<double?>("DriveVoltage")
                        .HasColumnType("float");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("time");

                    b.Property<int>("EnergyMode")
                        .HasColumnType("int");

                    b.Property<int>("ExternalPulseCount")
                        .HasColumnType("int");

                    b.Property<DateTimeOffset>("Finished")
                        .HasColumnType("datetimeoffset");

                    b.Property<int>("IMode")
                        .HasColumnType("int");

                    b.Property<double>("ISys")
                        .HasColumnType("float");

                    b.Property<double>("Kt")
                        .HasColumnType("float");

                    b.Property<string>("Label")
                        .HasColumnType("nvarchar(max)");

                    b.Property<long?>("MeterVersionId")
                        .HasColumnType("bigint");

                    b.Property<double>("NeutralCurrent")
                        .HasColumnType("float");

                    b.Property<double>("NeutralVoltage")
                        .HasColumnType("float");

                    b.Property<int>("PFMode")
                        .HasColumnType("int");

                    b.Property<bool>("Passed")
                        .HasColumnType("bit");

                    b.Property<double>("PercentRegistration")
                        .HasColumnType("float");

                    b.Property<double>("PfSys")
                        .HasColumnType("float");

                    b.Property<byte>("Phases")
                        .HasColumnType("tinyint");

                    b.Property<double>("PulsesActual")
                        .HasColumnType("float");

                    b.Property<double>("PulsesExpected")
                        .HasColumnType("float");

                    b.Property<long?>("ServiceTypeId")
                        .HasColumnType("bigint");

                    b.Property<long?>("TestGroupId")
                        .HasColumnType("bigint");

                    b.Property<int>("TestIndex")
                        .HasColumnType("int");

                    b.Property<TimeSpan>("TestTime")
                        .HasColumnType("time");

                    b.Property<bool>("UseInternalPulser")
                        .HasColumnType("bit");

                    b.Property<int>("VMode")
                        .HasColumnType("int");

                    b.Property<double>("VSys")
                        .HasColumnType("float");

                    b.Property<int>("VaMode")
                        .HasColumnType("int");

                    b.Property<double>("VaSys")
                        .HasColumnType("float");

                    b.Property<int>("VarMode")
                        .HasColumnType("int");

                    b.Property<double>("VarSys")
                        .HasColumnType("float");

                    b.Property<int>("VarSysMode")
                        .HasColumnType("int");

                    b.Property<int>("WattMode")
                        .HasColumnType("int");

                    b.Property<double>("WattSys")
                        .HasColumnType("float");

                    b.Property<double>("Weight")
                        .HasColumnType("float");

                    b.HasIndex("MeterVersionId");

                    b.HasIndex("ServiceTypeId");

                    b.HasIndex("TestGroupId");

                    b.HasDiscriminator().HasValue("PrmMeterComponentTest");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.BasicMeterTest", b =>
                {
                    b.HasBaseType("ObveDex.Data.Entities.Tests.MeterTests.MeterTest");

                    b.HasDiscriminator().HasValue("BasicMeterTest");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTest", b =>
                {
                    b.HasBaseType("ObveDex.Data.Entities.Tests.MeterTests.MeterTest");

                    b.Property<int>("IntervalIndex")
                        .HasColumnType("int");

                    b.Property<long>("TestGroupId")
                        .HasColumnType("bigint");

                    b.HasIndex("TestGroupId");

                    b.HasDiscriminator().HasValue("CustomerDemandIntervalTest");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.CustomerLoadTest", b =>
                {
                    b.HasBaseType("ObveDex.Data.Entities.Tests.MeterTests.MeterTest");

                    b.HasDiscriminator().HasValue("CustomerLoadTest");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.OverallTest", b =>
                {
                    b.HasBaseType("ObveDex.Data.Entities.Tests.MeterTests.MeterTest");

                    b.Property<double>("VaHours")
                        .HasColumnType("float");

                    b.Property<double>("VarHours")
                        .HasColumnType("float");

                    b.Property<double>("WattHours")
                        .HasColumnType("float");

                    b.HasDiscriminator().HasValue("OverallTest");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTest", b =>
                {
                    b.HasBaseType("ObveDex.Data.Entities.Tests.MeterTests.MeterTest");

                    b.Property<double>("DriveCurrent")
                        .HasColumnType("float");

                    b.Property<bool>("DriveDeliver")
                        .HasColumnType("bit");

                    b.Property<bool>("DrivePfLead")
                        .HasColumnType("bit");

                    b.Property<double>("DrivePowerFactor")
                        .HasColumnType("float");

                    b.Property<int>("DriveRotation")
                        .HasColumnType("int");

                    b.Property<double?>("DriveVoltage")
                        .HasColumnType("float");

                    b.Property<string>("Label")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<byte>("Phases")
                        .HasColumnType("tinyint");

                    b.Property<long>("TestGroupId")
                        .HasColumnType("bigint");

                    b.Property<int>("TestIndex")
                        .HasColumnType("int");

                    b.HasIndex("TestGroupId");

                    b.ToTable("MeterTests", t =>
                        {
                            t.Property("TestGroupId")
                                .HasColumnName("PhantomLoadTest_TestGroupId");
                        });

                    b.HasDiscriminator().HasValue("PhantomLoadTest");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Componants.PrmComponentMasterTestRecord", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Sites.Components.CurrentTransformer", "CTComponenet")
                        .WithMany()
                        .HasForeignKey("CTComponenetId");

                    b.HasOne("ObveDex.Data.Entities.Sites.Components.Meter", "MeterComponent")
                        .WithMany()
                        .HasForeignKey("MeterComponentId");

                    b.HasOne("ObveDex.Data.Entities.Sites.Components.PotentialTransformer", "PTComponent")
                        .WithMany()
                        .HasForeignKey("PTComponentId");

                    b.Navigation("CTComponenet");

                    b.Navigation("MeterComponent");

                    b.Navigation("PTComponent");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Componants.PrmComponentTest", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Componants.PrmComponentMasterTestRecord", null)
                        .WithMany("ComponentTests")
                        .HasForeignKey("PrmComponentMasterTestRecordId");

                    b.HasOne("ObveDex.Data.Entities.Componants.PrmComponentTestGroup", null)
                        .WithMany("Tests")
                        .HasForeignKey("PrmComponentTestGroupId");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.ComponentManufacturer", b =>
                {
                    b.OwnsOne("Zaldefen.Common.Model.Address", "Address", b1 =>
                        {
                            b1.Property<long>("ComponentManufacturerId")
                                .HasColumnType("bigint");

                            b1.Property<string>("City")
                                .HasColumnType("nvarchar(max)");

                            b1.Property<string>("Country")
                                .HasColumnType("nvarchar(max)");

                            b1.Property<string>("Line1")
                                .HasColumnType("nvarchar(max)");

                            b1.Property<string>("Line2")
                                .HasColumnType("nvarchar(max)");

                            b1.Property<string>("State")
                                .HasColumnType("nvarchar(max)");

                            b1.Property<string>("Zip")
                                .HasColumnType("nvarchar(max)");

                            b1.HasKey("ComponentManufacturerId");

                            b1.ToTable("ComponentManufacturers");

                            b1.WithOwner()
                                .HasForeignKey("ComponentManufacturerId");
                        });

                    b.Navigation("Address");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.CurrentTransformer", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Sites.Components.CurrentTransformerVersion", "LatestVersion")
                        .WithMany()
                        .HasForeignKey("LatestVersionId");

                    b.HasOne("ObveDex.Data.Entities.Sites.Components.ComponentManufacturer", "Manufacturer")
                        .WithMany()
                        .HasForeignKey("ManufacturerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("LatestVersion");

                    b.Navigation("Manufacturer");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.CurrentTransformerVersion", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Sites.Components.CtAccuracyClass", "AccuracyClass")
                        .WithMany()
                        .HasForeignKey("AccuracyClassLabel")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ObveDex.Data.Entities.Sites.Components.CtBurdenClass", "BurdenClass")
                        .WithMany()
                        .HasForeignKey("BurdenClassLabel")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ObveDex.Data.Entities.Sites.Components.CurrentTransformer", "Component")
                        .WithMany("Versions")
                        .HasForeignKey("ComponentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("AccuracyClass");

                    b.Navigation("BurdenClass");

                    b.Navigation("Component");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.Meter", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Sites.Components.MeterVersion", "LatestVersion")
                        .WithMany()
                        .HasForeignKey("LatestVersionId");

                    b.HasOne("ObveDex.Data.Entities.Sites.Components.ComponentManufacturer", "Manufacturer")
                        .WithMany()
                        .HasForeignKey("ManufacturerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("LatestVersion");

                    b.Navigation("Manufacturer");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.MeterVersion", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Sites.Components.MeterAccuracyClass", "AccuracyClass")
                        .WithMany()
                        .HasForeignKey("AccuracyClassLabel")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ObveDex.Data.Entities.Sites.Components.Meter", "Component")
                        .WithMany("Versions")
                        .HasForeignKey("ComponentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ObveDex.Data.Entities.Sites.Services.MeterForm", "MeterForm")
                        .WithMany()
                        .HasForeignKey("MeterFormId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("AccuracyClass");

                    b.Navigation("Component");

                    b.Navigation("MeterForm");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.PotentialTransformer", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Sites.Components.PotentialTransformerVersion", "LatestVersion")
                        .WithMany()
                        .HasForeignKey("LatestVersionId");

                    b.HasOne("ObveDex.Data.Entities.Sites.Components.ComponentManufacturer", "Manufacturer")
                        .WithMany()
                        .HasForeignKey("ManufacturerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("LatestVersion");

                    b.Navigation("Manufacturer");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.PotentialTransformerVersion", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Sites.Components.PtAccuracyClass", "AccuracyClass")
                        .WithMany()
                        .HasForeignKey("AccuracyClassLabel")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ObveDex.Data.Entities.Sites.Components.PtBurdenClass", "BurdenClass")
                        .WithMany()
                        .HasForeignKey("BurdenClassLabel")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ObveDex.Data.Entities.Sites.Components.PotentialTransformer", "Component")
                        .WithMany("Versions")
                        .HasForeignKey("ComponentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("AccuracyClass");

                    b.Navigation("BurdenClass");

                    b.Navigation("Component");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Services.ServiceDescription", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Sites.Services.ServiceType", "IecServiceType")
                        .WithMany()
                        .HasForeignKey("IecServiceTypeId");

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<ObveDex.Model.MeteredPhase>", "CtPrimaryLabels", b1 =>
                        {
                            b1.Property<long>("ServiceDescriptionId")
                                .HasColumnType("bigint");

                            b1.Property<byte>("Phase1")
                                .HasColumnType("tinyint");

                            b1.Property<byte>("Phase2")
                                .HasColumnType("tinyint");

                            b1.Property<byte>("Phase3")
                                .HasColumnType("tinyint");

                            b1.HasKey("ServiceDescriptionId");

                            b1.ToTable("ServiceDescription");

                            b1.WithOwner()
                                .HasForeignKey("ServiceDescriptionId");

                            b1.HasData(
                                new
                                {
                                    ServiceDescriptionId = 1L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 2L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 3L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 4L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 5L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 6L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 8L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 9L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 10L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 11L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 12L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 13L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 14L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 15L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 16L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 17L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 25L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 26L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 29L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 35L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 36L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 39L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 45L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 46L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 56L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 66L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 76L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1001L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1002L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1003L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1004L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1005L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1006L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1007L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1008L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1009L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1010L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1011L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1012L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1013L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1014L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1015L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1016L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1017L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1018L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1019L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1020L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1021L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1022L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1023L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1024L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1025L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1026L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1027L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1028L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1029L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                });
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<ObveDex.Model.MeteredPhase>", "CtSecondaryLabels", b1 =>
                        {
                            b1.Property<long>("ServiceDescriptionId")
                                .HasColumnType("bigint");

                            b1.Property<byte>("Phase1")
                                .HasColumnType("tinyint");

                            b1.Property<byte>("Phase2")
                                .HasColumnType("tinyint");

                            b1.Property<byte>("Phase3")
                                .HasColumnType("tinyint");

                            b1.HasKey("ServiceDescriptionId");

                            b1.ToTable("ServiceDescription");

                            b1.WithOwner()
                                .HasForeignKey("ServiceDescriptionId");

                            b1.HasData(
                                new
                                {
                                    ServiceDescriptionId = 1L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 2L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 3L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 4L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 5L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 6L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 8L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 9L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 10L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 11L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 12L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 13L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 14L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 15L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 16L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 17L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 25L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 26L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 29L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 35L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 36L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 39L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 45L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 46L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 56L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 66L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 76L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1001L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1002L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1003L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1004L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1005L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1006L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1007L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1008L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1009L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1010L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1011L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1012L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1013L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1014L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1015L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1016L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1017L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1018L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1019L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1020L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1021L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1022L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1023L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1024L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1025L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1026L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1027L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1028L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1029L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                });
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseVectorMapping", "DriveCurrent", b1 =>
                        {
                            b1.Property<long>("ServiceDescriptionId")
                                .HasColumnType("bigint");

                            b1.HasKey("ServiceDescriptionId");

                            b1.ToTable("ServiceDescription");

                            b1.WithOwner()
                                .HasForeignKey("ServiceDescriptionId");

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase1", b2 =>
                                {
                                    b2.Property<long>("PhaseVectorMappingServiceDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.ToTable("ServiceDescription");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.HasData(
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 2L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 3L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 4L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 5L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 6L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 8L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 9L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 10L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 11L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 12L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 13L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 14L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 15L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 16L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 17L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 25L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 26L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 29L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 35L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 36L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 39L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 45L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 46L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 56L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 66L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 76L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1001L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1002L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1003L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1004L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1005L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1006L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1007L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1008L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1009L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1010L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1011L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1012L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1013L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1014L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1015L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1016L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1017L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1018L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1019L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1020L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1021L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1022L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1023L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1024L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1025L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1026L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1027L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1028L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1029L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        });
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase2", b2 =>
                                {
                                    b2.Property<long>("PhaseVectorMappingServiceDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.ToTable("ServiceDescription");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.HasData(
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 2L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 3L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 4L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 5L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 6L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 8L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 9L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 10L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 11L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 12L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 13L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 14L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 15L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 16L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 17L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 25L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 26L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 29L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 35L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 36L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 39L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 45L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 46L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 56L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 66L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 76L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1001L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1002L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1003L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1004L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1005L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1006L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1007L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1008L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1009L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1010L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1011L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1012L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1013L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1014L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1015L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1016L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1017L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1018L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1019L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1020L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1021L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1022L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1023L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1024L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1025L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1026L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1027L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1028L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1029L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        });
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase3", b2 =>
                                {
                                    b2.Property<long>("PhaseVectorMappingServiceDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.ToTable("ServiceDescription");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.HasData(
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 2L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 3L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 4L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 5L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 6L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 8L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 9L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 10L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 11L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 12L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 13L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 14L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 15L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 16L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 17L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 25L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 26L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 29L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 35L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 36L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 39L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 45L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 46L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 56L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 66L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 76L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1001L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1002L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1003L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1004L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1005L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1006L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1007L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1008L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1009L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1010L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1011L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1012L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1013L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1014L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1015L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1016L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1017L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1018L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1019L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1020L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1021L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1022L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1023L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1024L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1025L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1026L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1027L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1028L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1029L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        });
                                });

                            b1.Navigation("Phase1")
                                .IsRequired();

                            b1.Navigation("Phase2")
                                .IsRequired();

                            b1.Navigation("Phase3")
                                .IsRequired();

                            b1.HasData(
                                new
                                {
                                    ServiceDescriptionId = 1L
                                },
                                new
                                {
                                    ServiceDescriptionId = 2L
                                },
                                new
                                {
                                    ServiceDescriptionId = 3L
                                },
                                new
                                {
                                    ServiceDescriptionId = 4L
                                },
                                new
                                {
                                    ServiceDescriptionId = 5L
                                },
                                new
                                {
                                    ServiceDescriptionId = 6L
                                },
                                new
                                {
                                    ServiceDescriptionId = 8L
                                },
                                new
                                {
                                    ServiceDescriptionId = 9L
                                },
                                new
                                {
                                    ServiceDescriptionId = 10L
                                },
                                new
                                {
                                    ServiceDescriptionId = 11L
                                },
                                new
                                {
                                    ServiceDescriptionId = 12L
                                },
                                new
                                {
                                    ServiceDescriptionId = 13L
                                },
                                new
                                {
                                    ServiceDescriptionId = 14L
                                },
                                new
                                {
                                    ServiceDescriptionId = 15L
                                },
                                new
                                {
                                    ServiceDescriptionId = 16L
                                },
                                new
                                {
                                    ServiceDescriptionId = 17L
                                },
                                new
                                {
                                    ServiceDescriptionId = 25L
                                },
                                new
                                {
                                    ServiceDescriptionId = 26L
                                },
                                new
                                {
                                    ServiceDescriptionId = 29L
                                },
                                new
                                {
                                    ServiceDescriptionId = 35L
                                },
                                new
                                {
                                    ServiceDescriptionId = 36L
                                },
                                new
                                {
                                    ServiceDescriptionId = 39L
                                },
                                new
                                {
                                    ServiceDescriptionId = 45L
                                },
                                new
                                {
                                    ServiceDescriptionId = 46L
                                },
                                new
                                {
                                    ServiceDescriptionId = 56L
                                },
                                new
                                {
                                    ServiceDescriptionId = 66L
                                },
                                new
                                {
                                    ServiceDescriptionId = 76L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1001L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1002L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1003L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1004L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1005L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1006L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1007L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1008L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1009L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1010L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1011L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1012L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1013L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1014L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1015L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1016L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1017L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1018L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1019L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1020L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1021L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1022L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1023L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1024L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1025L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1026L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1027L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1028L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1029L
                                });
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseVectorMapping", "DriveVoltage", b1 =>
                        {
                            b1.Property<long>("ServiceDescriptionId")
                                .HasColumnType("bigint");

                            b1.HasKey("ServiceDescriptionId");

                            b1.ToTable("ServiceDescription");

                            b1.WithOwner()
                                .HasForeignKey("ServiceDescriptionId");

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase1", b2 =>
                                {
                                    b2.Property<long>("PhaseVectorMappingServiceDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.ToTable("ServiceDescription");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.HasData(
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 2L,
                                            Magnitude = 240.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 3L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 4L,
                                            Magnitude = 240.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 5L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 6L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 8L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 9L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 10L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 11L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 12L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 13L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 14L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 15L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 16L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 17L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 25L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 26L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 29L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 35L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 36L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 39L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 45L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 46L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 56L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 66L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 76L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1001L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1002L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1003L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1004L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1005L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1006L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1007L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1008L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1009L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1010L,
                                            Magnitude = 240.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1011L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1012L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1013L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1014L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1015L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1016L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1017L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1018L,
                                            Magnitude = 240.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1019L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1020L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1021L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1022L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1023L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1024L,
                                            Magnitude = 240.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1025L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1026L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1027L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1028L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1029L,
                                            Magnitude = 240.0,
                                            Phase = 0.0
                                        });
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase2", b2 =>
                                {
                                    b2.Property<long>("PhaseVectorMappingServiceDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.ToTable("ServiceDescription");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.HasData(
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 2L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 3L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 4L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 5L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 6L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 8L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 9L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 10L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 11L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 12L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 13L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 14L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 15L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 16L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 17L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 25L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 26L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 29L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 35L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 36L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 39L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 45L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 46L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 56L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 66L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 76L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1001L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1002L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1003L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1004L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1005L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1006L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1007L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1008L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1009L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1010L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1011L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1012L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1013L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1014L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1015L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1016L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1017L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1018L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1019L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1020L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1021L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1022L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1023L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1024L,
                                            Magnitude = 240.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1025L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1026L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1027L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1028L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1029L,
                                            Magnitude = 240.0,
                                            Phase = 240.0
                                        });
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase3", b2 =>
                                {
                                    b2.Property<long>("PhaseVectorMappingServiceDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.ToTable("ServiceDescription");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.HasData(
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 2L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 3L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 4L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 5L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 6L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 8L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 9L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 10L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 11L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 12L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 13L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 14L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 15L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 16L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 17L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 25L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 26L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 29L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 35L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 36L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 39L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 45L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 46L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 56L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 66L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 76L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1001L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1002L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1003L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1004L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1005L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1006L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1007L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1008L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1009L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1010L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1011L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1012L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1013L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1014L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1015L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1016L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1017L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1018L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1019L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1020L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1021L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1022L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1023L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1024L,
                                            Magnitude = 240.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1025L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1026L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1027L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1028L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1029L,
                                            Magnitude = 240.0,
                                            Phase = 120.0
                                        });
                                });

                            b1.Navigation("Phase1")
                                .IsRequired();

                            b1.Navigation("Phase2")
                                .IsRequired();

                            b1.Navigation("Phase3")
                                .IsRequired();

                            b1.HasData(
                                new
                                {
                                    ServiceDescriptionId = 1L
                                },
                                new
                                {
                                    ServiceDescriptionId = 2L
                                },
                                new
                                {
                                    ServiceDescriptionId = 3L
                                },
                                new
                                {
                                    ServiceDescriptionId = 4L
                                },
                                new
                                {
                                    ServiceDescriptionId = 5L
                                },
                                new
                                {
                                    ServiceDescriptionId = 6L
                                },
                                new
                                {
                                    ServiceDescriptionId = 8L
                                },
                                new
                                {
                                    ServiceDescriptionId = 9L
                                },
                                new
                                {
                                    ServiceDescriptionId = 10L
                                },
                                new
                                {
                                    ServiceDescriptionId = 11L
                                },
                                new
                                {
                                    ServiceDescriptionId = 12L
                                },
                                new
                                {
                                    ServiceDescriptionId = 13L
                                },
                                new
                                {
                                    ServiceDescriptionId = 14L
                                },
                                new
                                {
                                    ServiceDescriptionId = 15L
                                },
                                new
                                {
                                    ServiceDescriptionId = 16L
                                },
                                new
                                {
                                    ServiceDescriptionId = 17L
                                },
                                new
                                {
                                    ServiceDescriptionId = 25L
                                },
                                new
                                {
                                    ServiceDescriptionId = 26L
                                },
                                new
                                {
                                    ServiceDescriptionId = 29L
                                },
                                new
                                {
                                    ServiceDescriptionId = 35L
                                },
                                new
                                {
                                    ServiceDescriptionId = 36L
                                },
                                new
                                {
                                    ServiceDescriptionId = 39L
                                },
                                new
                                {
                                    ServiceDescriptionId = 45L
                                },
                                new
                                {
                                    ServiceDescriptionId = 46L
                                },
                                new
                                {
                                    ServiceDescriptionId = 56L
                                },
                                new
                                {
                                    ServiceDescriptionId = 66L
                                },
                                new
                                {
                                    ServiceDescriptionId = 76L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1001L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1002L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1003L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1004L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1005L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1006L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1007L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1008L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1009L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1010L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1011L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1012L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1013L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1014L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1015L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1016L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1017L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1018L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1019L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1020L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1021L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1022L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1023L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1024L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1025L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1026L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1027L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1028L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1029L
                                });
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseVectorMapping", "MeterCurrent", b1 =>
                        {
                            b1.Property<long>("ServiceDescriptionId")
                                .HasColumnType("bigint");

                            b1.HasKey("ServiceDescriptionId");

                            b1.ToTable("ServiceDescription");

                            b1.WithOwner()
                                .HasForeignKey("ServiceDescriptionId");

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase1", b2 =>
                                {
                                    b2.Property<long>("PhaseVectorMappingServiceDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.ToTable("ServiceDescription");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.HasData(
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 2L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 3L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 4L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 5L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 6L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 8L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 9L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 10L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 11L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 12L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 13L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 14L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 15L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 16L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 17L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 25L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 26L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 29L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 35L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 36L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 39L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 45L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 46L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 56L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 66L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 76L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1001L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1002L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1003L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1004L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1005L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1006L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1007L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1008L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1009L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1010L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1011L,
                                            Magnitude = 30.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1012L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1013L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1014L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1015L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1016L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1017L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1018L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1019L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1020L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1021L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1022L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1023L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1024L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1025L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1026L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1027L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1028L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1029L,
                                            Magnitude = 2.5,
                                            Phase = 0.0
                                        });
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase2", b2 =>
                                {
                                    b2.Property<long>("PhaseVectorMappingServiceDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.ToTable("ServiceDescription");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.HasData(
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 2L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 3L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 4L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 5L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 6L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 8L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 9L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 10L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 11L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 12L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 13L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 14L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 15L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 16L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 17L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 25L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 26L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 29L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 35L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 36L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 39L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 45L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 46L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 56L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 66L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 76L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1001L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1002L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1003L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1004L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1005L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1006L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1007L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1008L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1009L,
                                            Magnitude = 30.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1010L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1011L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1012L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1013L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1014L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1015L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1016L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1017L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1018L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1019L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1020L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1021L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1022L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1023L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1024L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1025L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1026L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1027L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1028L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1029L,
                                            Magnitude = 2.5,
                                            Phase = 240.0
                                        });
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase3", b2 =>
                                {
                                    b2.Property<long>("PhaseVectorMappingServiceDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.ToTable("ServiceDescription");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.HasData(
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 2L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 3L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 4L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 5L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 6L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 8L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 9L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 10L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 11L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 12L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 13L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 14L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 15L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 16L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 17L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 25L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 26L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 29L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 35L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 36L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 39L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 45L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 46L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 56L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 66L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 76L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1001L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1002L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1003L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1004L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1005L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1006L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1007L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1008L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1009L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1010L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1011L,
                                            Magnitude = 30.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1012L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1013L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1014L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1015L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1016L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1017L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1018L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1019L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1020L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1021L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1022L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1023L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1024L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1025L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1026L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1027L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1028L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1029L,
                                            Magnitude = 2.5,
                                            Phase = 120.0
                                        });
                                });

                            b1.Navigation("Phase1")
                                .IsRequired();

                            b1.Navigation("Phase2")
                                .IsRequired();

                            b1.Navigation("Phase3")
                                .IsRequired();

                            b1.HasData(
                                new
                                {
                                    ServiceDescriptionId = 1L
                                },
                                new
                                {
                                    ServiceDescriptionId = 2L
                                },
                                new
                                {
                                    ServiceDescriptionId = 3L
                                },
                                new
                                {
                                    ServiceDescriptionId = 4L
                                },
                                new
                                {
                                    ServiceDescriptionId = 5L
                                },
                                new
                                {
                                    ServiceDescriptionId = 6L
                                },
                                new
                                {
                                    ServiceDescriptionId = 8L
                                },
                                new
                                {
                                    ServiceDescriptionId = 9L
                                },
                                new
                                {
                                    ServiceDescriptionId = 10L
                                },
                                new
                                {
                                    ServiceDescriptionId = 11L
                                },
                                new
                                {
                                    ServiceDescriptionId = 12L
                                },
                                new
                                {
                                    ServiceDescriptionId = 13L
                                },
                                new
                                {
                                    ServiceDescriptionId = 14L
                                },
                                new
                                {
                                    ServiceDescriptionId = 15L
                                },
                                new
                                {
                                    ServiceDescriptionId = 16L
                                },
                                new
                                {
                                    ServiceDescriptionId = 17L
                                },
                                new
                                {
                                    ServiceDescriptionId = 25L
                                },
                                new
                                {
                                    ServiceDescriptionId = 26L
                                },
                                new
                                {
                                    ServiceDescriptionId = 29L
                                },
                                new
                                {
                                    ServiceDescriptionId = 35L
                                },
                                new
                                {
                                    ServiceDescriptionId = 36L
                                },
                                new
                                {
                                    ServiceDescriptionId = 39L
                                },
                                new
                                {
                                    ServiceDescriptionId = 45L
                                },
                                new
                                {
                                    ServiceDescriptionId = 46L
                                },
                                new
                                {
                                    ServiceDescriptionId = 56L
                                },
                                new
                                {
                                    ServiceDescriptionId = 66L
                                },
                                new
                                {
                                    ServiceDescriptionId = 76L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1001L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1002L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1003L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1004L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1005L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1006L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1007L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1008L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1009L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1010L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1011L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1012L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1013L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1014L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1015L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1016L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1017L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1018L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1019L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1020L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1021L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1022L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1023L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1024L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1025L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1026L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1027L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1028L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1029L
                                });
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<ObveDex.Model.MeteredPhase>", "MeterCurrentLabels", b1 =>
                        {
                            b1.Property<long>("ServiceDescriptionId")
                                .HasColumnType("bigint");

                            b1.Property<byte>("Phase1")
                                .HasColumnType("tinyint");

                            b1.Property<byte>("Phase2")
                                .HasColumnType("tinyint");

                            b1.Property<byte>("Phase3")
                                .HasColumnType("tinyint");

                            b1.HasKey("ServiceDescriptionId");

                            b1.ToTable("ServiceDescription");

                            b1.WithOwner()
                                .HasForeignKey("ServiceDescriptionId");

                            b1.HasData(
                                new
                                {
                                    ServiceDescriptionId = 1L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 2L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 3L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 4L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 5L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 6L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 8L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 9L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 10L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 11L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 12L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 13L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 14L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 15L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 16L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 17L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 25L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 26L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 29L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 35L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 36L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 39L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 45L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 46L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 56L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 66L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 76L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1001L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1002L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1003L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1004L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1005L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1006L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1007L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1008L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1009L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1010L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1011L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1012L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1013L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1014L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1015L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1016L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1017L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1018L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1019L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1020L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1021L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1022L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1023L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1024L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1025L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1026L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1027L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1028L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                },
                                new
                                {
                                    ServiceDescriptionId = 1029L,
                                    Phase1 = (byte)160,
                                    Phase2 = (byte)176,
                                    Phase3 = (byte)192
                                });
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseVectorMapping", "MeterVoltage", b1 =>
                        {
                            b1.Property<long>("ServiceDescriptionId")
                                .HasColumnType("bigint");

                            b1.HasKey("ServiceDescriptionId");

                            b1.ToTable("ServiceDescription");

                            b1.WithOwner()
                                .HasForeignKey("ServiceDescriptionId");

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase1", b2 =>
                                {
                                    b2.Property<long>("PhaseVectorMappingServiceDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.ToTable("ServiceDescription");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.HasData(
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 2L,
                                            Magnitude = 240.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 3L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 4L,
                                            Magnitude = 240.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 5L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 6L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 8L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 9L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 10L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 11L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 12L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 13L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 14L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 15L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 16L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 17L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 25L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 26L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 29L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 35L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 36L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 39L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 45L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 46L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 56L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 66L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 76L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1001L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1002L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1003L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1004L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1005L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1006L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1007L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1008L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1009L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1010L,
                                            Magnitude = 240.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1011L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1012L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1013L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1014L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1015L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1016L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1017L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1018L,
                                            Magnitude = 240.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1019L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1020L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1021L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1022L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1023L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1024L,
                                            Magnitude = 240.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1025L,
                                            Magnitude = 240.0,
                                            Phase = 30.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1026L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1027L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1028L,
                                            Magnitude = 120.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1029L,
                                            Magnitude = 240.0,
                                            Phase = 0.0
                                        });
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase2", b2 =>
                                {
                                    b2.Property<long>("PhaseVectorMappingServiceDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.ToTable("ServiceDescription");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.HasData(
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 2L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 3L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 4L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 5L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 6L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 8L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 9L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 10L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 11L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 12L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 13L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 14L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 15L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 16L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 17L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 25L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 26L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 29L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 35L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 36L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 39L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 45L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 46L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 56L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 66L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 76L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1001L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1002L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1003L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1004L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1005L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1006L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1007L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1008L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1009L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1010L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1011L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1012L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1013L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1014L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1015L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1016L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1017L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1018L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1019L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1020L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1021L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1022L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1023L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1024L,
                                            Magnitude = 240.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1025L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1026L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1027L,
                                            Magnitude = 208.0,
                                            Phase = 270.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1028L,
                                            Magnitude = 120.0,
                                            Phase = 240.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1029L,
                                            Magnitude = 240.0,
                                            Phase = 240.0
                                        });
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase3", b2 =>
                                {
                                    b2.Property<long>("PhaseVectorMappingServiceDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.ToTable("ServiceDescription");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseVectorMappingServiceDescriptionId");

                                    b2.HasData(
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 2L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 3L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 4L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 5L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 6L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 8L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 9L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 10L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 11L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 12L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 13L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 14L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 15L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 16L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 17L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 25L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 26L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 29L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 35L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 36L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 39L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 45L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 46L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 56L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 66L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 76L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1001L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1002L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1003L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1004L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1005L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1006L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1007L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1008L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1009L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1010L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1011L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1012L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1013L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1014L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1015L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1016L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1017L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1018L,
                                            Magnitude = 0.0,
                                            Phase = 0.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1019L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1020L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1021L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1022L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1023L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1024L,
                                            Magnitude = 240.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1025L,
                                            Magnitude = 240.0,
                                            Phase = 90.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1026L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1027L,
                                            Magnitude = 120.0,
                                            Phase = 180.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1028L,
                                            Magnitude = 120.0,
                                            Phase = 120.0
                                        },
                                        new
                                        {
                                            PhaseVectorMappingServiceDescriptionId = 1029L,
                                            Magnitude = 240.0,
                                            Phase = 120.0
                                        });
                                });

                            b1.Navigation("Phase1")
                                .IsRequired();

                            b1.Navigation("Phase2")
                                .IsRequired();

                            b1.Navigation("Phase3")
                                .IsRequired();

                            b1.HasData(
                                new
                                {
                                    ServiceDescriptionId = 1L
                                },
                                new
                                {
                                    ServiceDescriptionId = 2L
                                },
                                new
                                {
                                    ServiceDescriptionId = 3L
                                },
                                new
                                {
                                    ServiceDescriptionId = 4L
                                },
                                new
                                {
                                    ServiceDescriptionId = 5L
                                },
                                new
                                {
                                    ServiceDescriptionId = 6L
                                },
                                new
                                {
                                    ServiceDescriptionId = 8L
                                },
                                new
                                {
                                    ServiceDescriptionId = 9L
                                },
                                new
                                {
                                    ServiceDescriptionId = 10L
                                },
                                new
                                {
                                    ServiceDescriptionId = 11L
                                },
                                new
                                {
                                    ServiceDescriptionId = 12L
                                },
                                new
                                {
                                    ServiceDescriptionId = 13L
                                },
                                new
                                {
                                    ServiceDescriptionId = 14L
                                },
                                new
                                {
                                    ServiceDescriptionId = 15L
                                },
                                new
                                {
                                    ServiceDescriptionId = 16L
                                },
                                new
                                {
                                    ServiceDescriptionId = 17L
                                },
                                new
                                {
                                    ServiceDescriptionId = 25L
                                },
                                new
                                {
                                    ServiceDescriptionId = 26L
                                },
                                new
                                {
                                    ServiceDescriptionId = 29L
                                },
                                new
                                {
                                    ServiceDescriptionId = 35L
                                },
                                new
                                {
                                    ServiceDescriptionId = 36L
                                },
                                new
                                {
                                    ServiceDescriptionId = 39L
                                },
                                new
                                {
                                    ServiceDescriptionId = 45L
                                },
                                new
                                {
                                    ServiceDescriptionId = 46L
                                },
                                new
                                {
                                    ServiceDescriptionId = 56L
                                },
                                new
                                {
                                    ServiceDescriptionId = 66L
                                },
                                new
                                {
                                    ServiceDescriptionId = 76L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1001L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1002L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1003L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1004L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1005L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1006L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1007L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1008L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1009L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1010L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1011L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1012L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1013L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1014L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1015L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1016L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1017L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1018L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1019L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1020L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1021L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1022L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1023L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1024L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1025L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1026L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1027L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1028L
                                },
                                new
                                {
                                    ServiceDescriptionId = 1029L
                                });
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<ObveDex.Model.MeteredPhase>", "MeterVoltageLabels", b1 =>
                        {
                            b1.Property<long>("ServiceDescriptionId")
                                .HasColumnType("bigint");

                            b1.Property<byte>("Phase1")
                                .HasColumnType("tinyint");

                            b1.Property<byte>("Phase2")
                                .HasColumnType("tinyint");

                            b1.Property<byte>("Phase3")
                                .HasColumnType("tinyint");

                            b1.HasKey("ServiceDescriptionId");

                            b1.ToTable("ServiceDescription");

                            b1.WithOwner()
                                .HasForeignKey("ServiceDescriptionId");

                            b1.HasData(
                                new
                                {
                                    ServiceDescriptionId = 1L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 2L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 3L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 4L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 5L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 6L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 8L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 9L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 10L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 11L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 12L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 13L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 14L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 15L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 16L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 17L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 25L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 26L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 29L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 35L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 36L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 39L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 45L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 46L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 56L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 66L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 76L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1001L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1002L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1003L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1004L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1005L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1006L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1007L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1008L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1009L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1010L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1011L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1012L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1013L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1014L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1015L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1016L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1017L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1018L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1019L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1020L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1021L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1022L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1023L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1024L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1025L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1026L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1027L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1028L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1029L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                });
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<ObveDex.Model.MeteredPhase>", "PtPrimaryLabels", b1 =>
                        {
                            b1.Property<long>("ServiceDescriptionId")
                                .HasColumnType("bigint");

                            b1.Property<byte>("Phase1")
                                .HasColumnType("tinyint");

                            b1.Property<byte>("Phase2")
                                .HasColumnType("tinyint");

                            b1.Property<byte>("Phase3")
                                .HasColumnType("tinyint");

                            b1.HasKey("ServiceDescriptionId");

                            b1.ToTable("ServiceDescription");

                            b1.WithOwner()
                                .HasForeignKey("ServiceDescriptionId");

                            b1.HasData(
                                new
                                {
                                    ServiceDescriptionId = 1L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 2L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 3L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 4L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 5L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 6L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 8L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 9L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 10L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 11L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 12L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 13L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 14L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 15L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 16L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 17L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 25L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 26L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 29L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 35L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 36L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 39L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 45L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 46L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 56L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 66L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 76L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1001L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1002L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1003L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1004L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1005L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1006L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1007L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1008L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1009L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1010L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1011L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1012L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1013L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1014L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1015L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1016L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1017L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1018L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1019L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1020L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1021L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1022L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1023L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1024L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1025L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1026L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1027L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1028L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1029L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                });
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<ObveDex.Model.MeteredPhase>", "PtSecondaryLabels", b1 =>
                        {
                            b1.Property<long>("ServiceDescriptionId")
                                .HasColumnType("bigint");

                            b1.Property<byte>("Phase1")
                                .HasColumnType("tinyint");

                            b1.Property<byte>("Phase2")
                                .HasColumnType("tinyint");

                            b1.Property<byte>("Phase3")
                                .HasColumnType("tinyint");

                            b1.HasKey("ServiceDescriptionId");

                            b1.ToTable("ServiceDescription");

                            b1.WithOwner()
                                .HasForeignKey("ServiceDescriptionId");

                            b1.HasData(
                                new
                                {
                                    ServiceDescriptionId = 1L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 2L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 3L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 4L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 5L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 6L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 8L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 9L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 10L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 11L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 12L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 13L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 14L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 15L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 16L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 17L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 25L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 26L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 29L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 35L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 36L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 39L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 45L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 46L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 56L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 66L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 76L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1001L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1002L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1003L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1004L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1005L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1006L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1007L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1008L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1009L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1010L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1011L,
                                    Phase1 = (byte)0,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1012L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1013L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1014L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1015L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1016L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1017L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1018L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)0
                                },
                                new
                                {
                                    ServiceDescriptionId = 1019L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1020L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1021L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1022L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1023L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1024L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1025L,
                                    Phase1 = (byte)171,
                                    Phase2 = (byte)0,
                                    Phase3 = (byte)203
                                },
                                new
                                {
                                    ServiceDescriptionId = 1026L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1027L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1028L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                },
                                new
                                {
                                    ServiceDescriptionId = 1029L,
                                    Phase1 = (byte)161,
                                    Phase2 = (byte)177,
                                    Phase3 = (byte)193
                                });
                        });

                    b.Navigation("CtPrimaryLabels")
                        .IsRequired();

                    b.Navigation("CtSecondaryLabels")
                        .IsRequired();

                    b.Navigation("DriveCurrent")
                        .IsRequired();

                    b.Navigation("DriveVoltage")
                        .IsRequired();

                    b.Navigation("IecServiceType");

                    b.Navigation("MeterCurrent")
                        .IsRequired();

                    b.Navigation("MeterCurrentLabels")
                        .IsRequired();

                    b.Navigation("MeterVoltage")
                        .IsRequired();

                    b.Navigation("MeterVoltageLabels")
                        .IsRequired();

                    b.Navigation("PtPrimaryLabels")
                        .IsRequired();

                    b.Navigation("PtSecondaryLabels")
                        .IsRequired();
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Services.ServiceType", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Sites.Services.MeterForm", "MeterForm")
                        .WithMany("ServiceTypes")
                        .HasForeignKey("MeterFormId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("MeterForm");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Site", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Sites.SiteDescription", "LatestVersion")
                        .WithMany()
                        .HasForeignKey("LatestVersionId");

                    b.HasOne("ObveDex.Data.Entities.Tests.Setups.IntegratedSiteTestSetup", "Setup")
                        .WithMany()
                        .HasForeignKey("SetupId");

                    b.OwnsOne("Zaldefen.Common.Model.Address", "Address", b1 =>
                        {
                            b1.Property<long>("SiteId")
                                .HasColumnType("bigint");

                            b1.Property<string>("City")
                                .HasColumnType("nvarchar(max)");

                            b1.Property<string>("Country")
                                .HasColumnType("nvarchar(max)");

                            b1.Property<string>("Line1")
                                .HasColumnType("nvarchar(max)");

                            b1.Property<string>("Line2")
                                .HasColumnType("nvarchar(max)");

                            b1.Property<string>("State")
                                .HasColumnType("nvarchar(max)");

                            b1.Property<string>("Zip")
                                .HasColumnType("nvarchar(max)");

                            b1.HasKey("SiteId");

                            b1.ToTable("Sites");

                            b1.WithOwner()
                                .HasForeignKey("SiteId");
                        });

                    b.Navigation("Address");

                    b.Navigation("LatestVersion");

                    b.Navigation("Setup");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.SiteDescription", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Sites.Services.MeterForm", "MeterForm")
                        .WithMany()
                        .HasForeignKey("MeterFormId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ObveDex.Data.Entities.Sites.Services.ServiceDescription", "ServiceDescription")
                        .WithMany()
                        .HasForeignKey("ServiceDescriptionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ObveDex.Data.Entities.Sites.Services.ServiceType", "ServiceType")
                        .WithMany()
                        .HasForeignKey("ServiceTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ObveDex.Data.Entities.Sites.Site", "Site")
                        .WithMany("Versions")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<ObveDex.Data.Common.SerializedAsset<ObveDex.Data.Entities.Sites.Components.CurrentTransformerVersion>>", "CurrentTransformers", b1 =>
                        {
                            b1.Property<long>("SiteDescriptionId")
                                .HasColumnType("bigint");

                            b1.HasKey("SiteDescriptionId");

                            b1.ToTable("SiteDescriptions");

                            b1.WithOwner()
                                .HasForeignKey("SiteDescriptionId");

                            b1.OwnsOne("ObveDex.Data.Common.SerializedAsset<ObveDex.Data.Entities.Sites.Components.CurrentTransformerVersion>", "Phase1", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMappingSiteDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<long?>("AssetId")
                                        .HasColumnType("bigint");

                                    b2.Property<string>("Serial")
                                        .IsRequired()
                                        .ValueGeneratedOnAdd()
                                        .HasColumnType("nvarchar(max)")
                                        .HasDefaultValue("");

                                    b2.HasKey("PhaseValueMappingSiteDescriptionId");

                                    b2.HasIndex("AssetId");

                                    b2.ToTable("SiteDescriptions");

                                    b2.HasOne("ObveDex.Data.Entities.Sites.Components.CurrentTransformerVersion", "Asset")
                                        .WithMany()
                                        .HasForeignKey("AssetId");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMappingSiteDescriptionId");

                                    b2.Navigation("Asset");
                                });

                            b1.OwnsOne("ObveDex.Data.Common.SerializedAsset<ObveDex.Data.Entities.Sites.Components.CurrentTransformerVersion>", "Phase2", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMappingSiteDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<long?>("AssetId")
                                        .HasColumnType("bigint");

                                    b2.Property<string>("Serial")
                                        .IsRequired()
                                        .ValueGeneratedOnAdd()
                                        .HasColumnType("nvarchar(max)")
                                        .HasDefaultValue("");

                                    b2.HasKey("PhaseValueMappingSiteDescriptionId");

                                    b2.HasIndex("AssetId");

                                    b2.ToTable("SiteDescriptions");

                                    b2.HasOne("ObveDex.Data.Entities.Sites.Components.CurrentTransformerVersion", "Asset")
                                        .WithMany()
                                        .HasForeignKey("AssetId");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMappingSiteDescriptionId");

                                    b2.Navigation("Asset");
                                });

                            b1.OwnsOne("ObveDex.Data.Common.SerializedAsset<ObveDex.Data.Entities.Sites.Components.CurrentTransformerVersion>", "Phase3", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMappingSiteDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<long?>("AssetId")
                                        .HasColumnType("bigint");

                                    b2.Property<string>("Serial")
                                        .IsRequired()
                                        .ValueGeneratedOnAdd()
                                        .HasColumnType("nvarchar(max)")
                                        .HasDefaultValue("");

                                    b2.HasKey("PhaseValueMappingSiteDescriptionId");

                                    b2.HasIndex("AssetId");

                                    b2.ToTable("SiteDescriptions");

                                    b2.HasOne("ObveDex.Data.Entities.Sites.Components.CurrentTransformerVersion", "Asset")
                                        .WithMany()
                                        .HasForeignKey("AssetId");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMappingSiteDescriptionId");

                                    b2.Navigation("Asset");
                                });

                            b1.Navigation("Phase1")
                                .IsRequired();

                            b1.Navigation("Phase2")
                                .IsRequired();

                            b1.Navigation("Phase3")
                                .IsRequired();
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<ObveDex.Data.Common.SerializedAsset<ObveDex.Data.Entities.Sites.Components.PotentialTransformerVersion>>", "PotentialTransformers", b1 =>
                        {
                            b1.Property<long>("SiteDescriptionId")
                                .HasColumnType("bigint");

                            b1.HasKey("SiteDescriptionId");

                            b1.ToTable("SiteDescriptions");

                            b1.WithOwner()
                                .HasForeignKey("SiteDescriptionId");

                            b1.OwnsOne("ObveDex.Data.Common.SerializedAsset<ObveDex.Data.Entities.Sites.Components.PotentialTransformerVersion>", "Phase1", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMappingSiteDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<long?>("AssetId")
                                        .HasColumnType("bigint");

                                    b2.Property<string>("Serial")
                                        .IsRequired()
                                        .ValueGeneratedOnAdd()
                                        .HasColumnType("nvarchar(max)")
                                        .HasDefaultValue("");

                                    b2.HasKey("PhaseValueMappingSiteDescriptionId");

                                    b2.HasIndex("AssetId");

                                    b2.ToTable("SiteDescriptions");

                                    b2.HasOne("ObveDex.Data.Entities.Sites.Components.PotentialTransformerVersion", "Asset")
                                        .WithMany()
                                        .HasForeignKey("AssetId");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMappingSiteDescriptionId");

                                    b2.Navigation("Asset");
                                });

                            b1.OwnsOne("ObveDex.Data.Common.SerializedAsset<ObveDex.Data.Entities.Sites.Components.PotentialTransformerVersion>", "Phase2", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMappingSiteDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<long?>("AssetId")
                                        .HasColumnType("bigint");

                                    b2.Property<string>("Serial")
                                        .IsRequired()
                                        .ValueGeneratedOnAdd()
                                        .HasColumnType("nvarchar(max)")
                                        .HasDefaultValue("");

                                    b2.HasKey("PhaseValueMappingSiteDescriptionId");

                                    b2.HasIndex("AssetId");

                                    b2.ToTable("SiteDescriptions");

                                    b2.HasOne("ObveDex.Data.Entities.Sites.Components.PotentialTransformerVersion", "Asset")
                                        .WithMany()
                                        .HasForeignKey("AssetId");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMappingSiteDescriptionId");

                                    b2.Navigation("Asset");
                                });

                            b1.OwnsOne("ObveDex.Data.Common.SerializedAsset<ObveDex.Data.Entities.Sites.Components.PotentialTransformerVersion>", "Phase3", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMappingSiteDescriptionId")
                                        .HasColumnType("bigint");

                                    b2.Property<long?>("AssetId")
                                        .HasColumnType("bigint");

                                    b2.Property<string>("Serial")
                                        .IsRequired()
                                        .ValueGeneratedOnAdd()
                                        .HasColumnType("nvarchar(max)")
                                        .HasDefaultValue("");

                                    b2.HasKey("PhaseValueMappingSiteDescriptionId");

                                    b2.HasIndex("AssetId");

                                    b2.ToTable("SiteDescriptions");

                                    b2.HasOne("ObveDex.Data.Entities.Sites.Components.PotentialTransformerVersion", "Asset")
                                        .WithMany()
                                        .HasForeignKey("AssetId");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMappingSiteDescriptionId");

                                    b2.Navigation("Asset");
                                });

                            b1.Navigation("Phase1")
                                .IsRequired();

                            b1.Navigation("Phase2")
                                .IsRequired();

                            b1.Navigation("Phase3")
                                .IsRequired();
                        });

                    b.OwnsOne("ObveDex.Data.Common.SerializedAsset<ObveDex.Data.Entities.Sites.Components.MeterVersion>", "Meter", b1 =>
                        {
                            b1.Property<long>("SiteDescriptionId")
                                .HasColumnType("bigint");

                            b1.Property<long?>("AssetId")
                                .HasColumnType("bigint");

                            b1.Property<string>("Serial")
                                .IsRequired()
                                .ValueGeneratedOnAdd()
                                .HasColumnType("nvarchar(max)")
                                .HasDefaultValue("");

                            b1.HasKey("SiteDescriptionId");

                            b1.HasIndex("AssetId");

                            b1.ToTable("SiteDescriptions");

                            b1.HasOne("ObveDex.Data.Entities.Sites.Components.MeterVersion", "Asset")
                                .WithMany()
                                .HasForeignKey("AssetId");

                            b1.WithOwner()
                                .HasForeignKey("SiteDescriptionId");

                            b1.Navigation("Asset");
                        });

                    b.Navigation("CurrentTransformers")
                        .IsRequired();

                    b.Navigation("Meter");

                    b.Navigation("MeterForm");

                    b.Navigation("PotentialTransformers")
                        .IsRequired();

                    b.Navigation("ServiceDescription");

                    b.Navigation("ServiceType");

                    b.Navigation("Site");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MasterTestRecord", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Sites.Site", "Site")
                        .WithMany("MasterTestRecords")
                        .HasForeignKey("SiteId");

                    b.HasOne("ObveDex.Data.Entities.Sites.SiteDescription", "SiteVersion")
                        .WithMany()
                        .HasForeignKey("SiteVersionId");

                    b.Navigation("Site");

                    b.Navigation("SiteVersion");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Tests.MasterTestRecord", "MasterTestRecord")
                        .WithMany("CustomerDemandIntervalTests")
                        .HasForeignKey("MasterTestRecordId");

                    b.Navigation("MasterTestRecord");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.MeterTest", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Tests.Files.HarmonicFile", "HarmonicFile")
                        .WithMany()
                        .HasForeignKey("HarmonicFileId");

                    b.HasOne("ObveDex.Data.Entities.Tests.MasterTestRecord", "MasterTestRecord")
                        .WithMany("MeterTests")
                        .HasForeignKey("MasterTestRecordId");

                    b.HasOne("ObveDex.Data.Entities.Tests.Files.WaveformFile", "WaveformFile")
                        .WithMany()
                        .HasForeignKey("WaveformFileId");

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<ObveDex.Data.Common.DbMagPhase>", "Current", b1 =>
                        {
                            b1.Property<long>("MeterTestId")
                                .HasColumnType("bigint");

                            b1.HasKey("MeterTestId");

                            b1.ToTable("MeterTests");

                            b1.WithOwner()
                                .HasForeignKey("MeterTestId");

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase1", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMapping<DbMagPhase>MeterTestId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseValueMapping<DbMagPhase>MeterTestId");

                                    b2.ToTable("MeterTests");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMapping<DbMagPhase>MeterTestId");
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase2", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMapping<DbMagPhase>MeterTestId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseValueMapping<DbMagPhase>MeterTestId");

                                    b2.ToTable("MeterTests");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMapping<DbMagPhase>MeterTestId");
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase3", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMapping<DbMagPhase>MeterTestId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseValueMapping<DbMagPhase>MeterTestId");

                                    b2.ToTable("MeterTests");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMapping<DbMagPhase>MeterTestId");
                                });

                            b1.Navigation("Phase1")
                                .IsRequired();

                            b1.Navigation("Phase2")
                                .IsRequired();

                            b1.Navigation("Phase3")
                                .IsRequired();
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Frequency", b1 =>
                        {
                            b1.Property<long>("MeterTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("MeterTestId");

                            b1.ToTable("MeterTests");

                            b1.WithOwner()
                                .HasForeignKey("MeterTestId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Ithd", b1 =>
                        {
                            b1.Property<long>("MeterTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("MeterTestId");

                            b1.ToTable("MeterTests");

                            b1.WithOwner()
                                .HasForeignKey("MeterTestId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "PowerFactor", b1 =>
                        {
                            b1.Property<long>("MeterTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("MeterTestId");

                            b1.ToTable("MeterTests");

                            b1.WithOwner()
                                .HasForeignKey("MeterTestId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Va", b1 =>
                        {
                            b1.Property<long>("MeterTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("MeterTestId");

                            b1.ToTable("MeterTests");

                            b1.WithOwner()
                                .HasForeignKey("MeterTestId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Var", b1 =>
                        {
                            b1.Property<long>("MeterTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("MeterTestId");

                            b1.ToTable("MeterTests");

                            b1.WithOwner()
                                .HasForeignKey("MeterTestId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<ObveDex.Data.Common.DbMagPhase>", "Voltage", b1 =>
                        {
                            b1.Property<long>("MeterTestId")
                                .HasColumnType("bigint");

                            b1.HasKey("MeterTestId");

                            b1.ToTable("MeterTests");

                            b1.WithOwner()
                                .HasForeignKey("MeterTestId");

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase1", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMapping<DbMagPhase>MeterTestId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseValueMapping<DbMagPhase>MeterTestId");

                                    b2.ToTable("MeterTests");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMapping<DbMagPhase>MeterTestId");
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase2", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMapping<DbMagPhase>MeterTestId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseValueMapping<DbMagPhase>MeterTestId");

                                    b2.ToTable("MeterTests");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMapping<DbMagPhase>MeterTestId");
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase3", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMapping<DbMagPhase>MeterTestId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseValueMapping<DbMagPhase>MeterTestId");

                                    b2.ToTable("MeterTests");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMapping<DbMagPhase>MeterTestId");
                                });

                            b1.Navigation("Phase1")
                                .IsRequired();

                            b1.Navigation("Phase2")
                                .IsRequired();

                            b1.Navigation("Phase3")
                                .IsRequired();
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Vthd", b1 =>
                        {
                            b1.Property<long>("MeterTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("MeterTestId");

                            b1.ToTable("MeterTests");

                            b1.WithOwner()
                                .HasForeignKey("MeterTestId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Watts", b1 =>
                        {
                            b1.Property<long>("MeterTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("MeterTestId");

                            b1.ToTable("MeterTests");

                            b1.WithOwner()
                                .HasForeignKey("MeterTestId");
                        });

                    b.Navigation("Current")
                        .IsRequired();

                    b.Navigation("Frequency")
                        .IsRequired();

                    b.Navigation("HarmonicFile");

                    b.Navigation("Ithd")
                        .IsRequired();

                    b.Navigation("MasterTestRecord");

                    b.Navigation("PowerFactor")
                        .IsRequired();

                    b.Navigation("Va")
                        .IsRequired();

                    b.Navigation("Var")
                        .IsRequired();

                    b.Navigation("Voltage")
                        .IsRequired();

                    b.Navigation("Vthd")
                        .IsRequired();

                    b.Navigation("Watts")
                        .IsRequired();

                    b.Navigation("WaveformFile");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Tests.MasterTestRecord", "MasterTestRecord")
                        .WithMany("PhantomLoadTests")
                        .HasForeignKey("MasterTestRecordId");

                    b.HasOne("ObveDex.Data.Entities.Tests.Setups.PhantomLoadSetup", "Setup")
                        .WithMany()
                        .HasForeignKey("SetupId");

                    b.Navigation("MasterTestRecord");

                    b.Navigation("Setup");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.Setups.IntegratedSiteTestSetup", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Tests.Setups.PhantomLoadSetup", "PhantomLoadSetup")
                        .WithMany()
                        .HasForeignKey("PhantomLoadSetupId");

                    b.Navigation("PhantomLoadSetup");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.Setups.PhantomLoadSetup", b =>
                {
                    b.OwnsMany("ObveDex.Data.Entities.Tests.Setups.PhantomLoadTestSettings", "Tests", b1 =>
                        {
                            b1.Property<long>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("bigint");

                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<long>("Id"));

                            b1.Property<double>("Current")
                                .HasColumnType("float");

                            b1.Property<bool>("Deliver")
                                .HasColumnType("bit");

                            b1.Property<int>("EnergyMode")
                                .HasColumnType("int");

                            b1.Property<string>("Label")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)");

                            b1.Property<double>("MeterTestErrorLimits")
                                .HasColumnType("float");

                            b1.Property<bool>("PfLead")
                                .HasColumnType("bit");

                            b1.Property<long>("PhantomLoadSetupId")
                                .HasColumnType("bigint");

                            b1.Property<byte>("Phases")
                                .HasColumnType("tinyint");

                            b1.Property<double>("PowerFactor")
                                .HasColumnType("float");

                            b1.Property<int>("Pulses")
                                .HasColumnType("int");

                            b1.Property<int>("Rotation")
                                .HasColumnType("int");

                            b1.Property<int>("TestIndex")
                                .HasColumnType("int");

                            b1.Property<TimeSpan>("Time")
                                .HasColumnType("time");

                            b1.Property<double?>("Voltage")
                                .HasColumnType("float");

                            b1.Property<double>("WeightValue")
                                .HasColumnType("float");

                            b1.HasKey("Id");

                            b1.HasIndex("PhantomLoadSetupId");

                            b1.ToTable("PhantomLoadTestSettings");

                            b1.WithOwner()
                                .HasForeignKey("PhantomLoadSetupId");

                            b1.HasData(
                                new
                                {
                                    Id = 1L,
                                    Current = 2.5,
                                    Deliver = true,
                                    EnergyMode = 26,
                                    Label = "FL",
                                    MeterTestErrorLimits = 1.0,
                                    PfLead = false,
                                    PhantomLoadSetupId = 1L,
                                    Phases = (byte)7,
                                    PowerFactor = 1.0,
                                    Pulses = 10,
                                    Rotation = 0,
                                    TestIndex = 1,
                                    Time = new TimeSpan(0, 0, 0, 30, 0),
                                    Voltage = 120.0,
                                    WeightValue = 1.0
                                },
                                new
                                {
                                    Id = 2L,
                                    Current = 2.5,
                                    Deliver = true,
                                    EnergyMode = 26,
                                    Label = "FL PF",
                                    MeterTestErrorLimits = 1.0,
                                    PfLead = false,
                                    PhantomLoadSetupId = 1L,
                                    Phases = (byte)7,
                                    PowerFactor = 0.5,
                                    Pulses = 10,
                                    Rotation = 0,
                                    TestIndex = 2,
                                    Time = new TimeSpan(0, 0, 0, 30, 0),
                                    Voltage = 120.0,
                                    WeightValue = 1.0
                                },
                                new
                                {
                                    Id = 3L,
                                    Current = 0.25,
                                    Deliver = true,
                                    EnergyMode = 26,
                                    Label = "LL",
                                    MeterTestErrorLimits = 1.0,
                                    PfLead = false,
                                    PhantomLoadSetupId = 1L,
                                    Phases = (byte)7,
                                    PowerFactor = 1.0,
                                    Pulses = 10,
                                    Rotation = 0,
                                    TestIndex = 3,
                                    Time = new TimeSpan(0, 0, 0, 30, 0),
                                    Voltage = 120.0,
                                    WeightValue = 1.0
                                },
                                new
                                {
                                    Id = 4L,
                                    Current = 5.0,
                                    Deliver = true,
                                    EnergyMode = 26,
                                    Label = "FL",
                                    MeterTestErrorLimits = 1.0,
                                    PfLead = false,
                                    PhantomLoadSetupId = 2L,
                                    Phases = (byte)7,
                                    PowerFactor = 1.0,
                                    Pulses = 10,
                                    Rotation = 0,
                                    TestIndex = 1,
                                    Time = new TimeSpan(0, 0, 0, 30, 0),
                                    Voltage = 120.0,
                                    WeightValue = 1.0
                                },
                                new
                                {
                                    Id = 5L,
                                    Current = 5.0,
                                    Deliver = true,
                                    EnergyMode = 26,
                                    Label = "FL PF",
                                    MeterTestErrorLimits = 1.0,
                                    PfLead = false,
                                    PhantomLoadSetupId = 2L,
                                    Phases = (byte)7,
                                    PowerFactor = 0.5,
                                    Pulses = 10,
                                    Rotation = 0,
                                    TestIndex = 2,
                                    Time = new TimeSpan(0, 0, 0, 30, 0),
                                    Voltage = 120.0,
                                    WeightValue = 1.0
                                },
                                new
                                {
                                    Id = 6L,
                                    Current = 0.5,
                                    Deliver = true,
                                    EnergyMode = 26,
                                    Label = "LL",
                                    MeterTestErrorLimits = 1.0,
                                    PfLead = false,
                                    PhantomLoadSetupId = 2L,
                                    Phases = (byte)7,
                                    PowerFactor = 1.0,
                                    Pulses = 10,
                                    Rotation = 0,
                                    TestIndex = 3,
                                    Time = new TimeSpan(0, 0, 0, 30, 0),
                                    Voltage = 120.0,
                                    WeightValue = 1.0
                                },
                                new
                                {
                                    Id = 7L,
                                    Current = 30.0,
                                    Deliver = true,
                                    EnergyMode = 26,
                                    Label = "FL",
                                    MeterTestErrorLimits = 1.0,
                                    PfLead = false,
                                    PhantomLoadSetupId = 3L,
                                    Phases = (byte)7,
                                    PowerFactor = 1.0,
                                    Pulses = 10,
                                    Rotation = 0,
                                    TestIndex = 1,
                                    Time = new TimeSpan(0, 0, 0, 30, 0),
                                    Voltage = 120.0,
                                    WeightValue = 1.0
                                },
                                new
                                {
                                    Id = 8L,
                                    Current = 30.0,
                                    Deliver = true,
                                    EnergyMode = 26,
                                    Label = "FL PF",
                                    MeterTestErrorLimits = 1.0,
                                    PfLead = false,
                                    PhantomLoadSetupId = 3L,
                                    Phases = (byte)7,
                                    PowerFactor = 0.5,
                                    Pulses = 10,
                                    Rotation = 0,
                                    TestIndex = 2,
                                    Time = new TimeSpan(0, 0, 0, 30, 0),
                                    Voltage = 120.0,
                                    WeightValue = 1.0
                                },
                                new
                                {
                                    Id = 9L,
                                    Current = 3.0,
                                    Deliver = true,
                                    EnergyMode = 26,
                                    Label = "LL",
                                    MeterTestErrorLimits = 1.0,
                                    PfLead = false,
                                    PhantomLoadSetupId = 3L,
                                    Phases = (byte)7,
                                    PowerFactor = 1.0,
                                    Pulses = 10,
                                    Rotation = 0,
                                    TestIndex = 3,
                                    Time = new TimeSpan(0, 0, 0, 30, 0),
                                    Voltage = 120.0,
                                    WeightValue = 1.0
                                },
                                new
                                {
                                    Id = 10L,
                                    Current = 50.0,
                                    Deliver = true,
                                    EnergyMode = 26,
                                    Label = "FL",
                                    MeterTestErrorLimits = 1.0,
                                    PfLead = false,
                                    PhantomLoadSetupId = 4L,
                                    Phases = (byte)7,
                                    PowerFactor = 1.0,
                                    Pulses = 10,
                                    Rotation = 0,
                                    TestIndex = 1,
                                    Time = new TimeSpan(0, 0, 0, 30, 0),
                                    Voltage = 120.0,
                                    WeightValue = 1.0
                                },
                                new
                                {
                                    Id = 11L,
                                    Current = 50.0,
                                    Deliver = true,
                                    EnergyMode = 26,
                                    Label = "FL PF",
                                    MeterTestErrorLimits = 1.0,
                                    PfLead = false,
                                    PhantomLoadSetupId = 4L,
                                    Phases = (byte)7,
                                    PowerFactor = 0.5,
                                    Pulses = 10,
                                    Rotation = 0,
                                    TestIndex = 2,
                                    Time = new TimeSpan(0, 0, 0, 30, 0),
                                    Voltage = 120.0,
                                    WeightValue = 1.0
                                },
                                new
                                {
                                    Id = 12L,
                                    Current = 5.0,
                                    Deliver = true,
                                    EnergyMode = 26,
                                    Label = "LL",
                                    MeterTestErrorLimits = 1.0,
                                    PfLead = false,
                                    PhantomLoadSetupId = 4L,
                                    Phases = (byte)7,
                                    PowerFactor = 1.0,
                                    Pulses = 10,
                                    Rotation = 0,
                                    TestIndex = 3,
                                    Time = new TimeSpan(0, 0, 0, 30, 0),
                                    Voltage = 120.0,
                                    WeightValue = 1.0
                                });
                        });

                    b.Navigation("Tests");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.TransformerTests.CtBurdenMeasure", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Tests.MasterTestRecord", "MasterTestRecord")
                        .WithMany("CtBurdenMeasures")
                        .HasForeignKey("MasterTestRecordId");

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Burden", b1 =>
                        {
                            b1.Property<long>("CtBurdenMeasureId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("CtBurdenMeasureId");

                            b1.ToTable("CtBurdenMeasures");

                            b1.WithOwner()
                                .HasForeignKey("CtBurdenMeasureId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Current", b1 =>
                        {
                            b1.Property<long>("CtBurdenMeasureId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("CtBurdenMeasureId");

                            b1.ToTable("CtBurdenMeasures");

                            b1.WithOwner()
                                .HasForeignKey("CtBurdenMeasureId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Voltage", b1 =>
                        {
                            b1.Property<long>("CtBurdenMeasureId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("CtBurdenMeasureId");

                            b1.ToTable("CtBurdenMeasures");

                            b1.WithOwner()
                                .HasForeignKey("CtBurdenMeasureId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "WireDiameter", b1 =>
                        {
                            b1.Property<long>("CtBurdenMeasureId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("CtBurdenMeasureId");

                            b1.ToTable("CtBurdenMeasures");

                            b1.WithOwner()
                                .HasForeignKey("CtBurdenMeasureId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double?>", "WireLength", b1 =>
                        {
                            b1.Property<long>("CtBurdenMeasureId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("CtBurdenMeasureId");

                            b1.ToTable("CtBurdenMeasures");

                            b1.WithOwner()
                                .HasForeignKey("CtBurdenMeasureId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double?>", "WireResistance", b1 =>
                        {
                            b1.Property<long>("CtBurdenMeasureId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("CtBurdenMeasureId");

                            b1.ToTable("CtBurdenMeasures");

                            b1.WithOwner()
                                .HasForeignKey("CtBurdenMeasureId");
                        });

                    b.Navigation("Burden");

                    b.Navigation("Current");

                    b.Navigation("MasterTestRecord");

                    b.Navigation("Voltage");

                    b.Navigation("WireDiameter");

                    b.Navigation("WireLength");

                    b.Navigation("WireResistance");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.TransformerTests.CtRatioTestMaster", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Tests.MasterTestRecord", "MasterTestRecord")
                        .WithMany("CtRatioTests")
                        .HasForeignKey("MasterTestRecordId");

                    b.OwnsMany("ObveDex.Data.Entities.Tests.TransformerTests.CtRatioTestDetail", "Details", b1 =>
                        {
                            b1.Property<long>("Id")
                                .HasColumnType("bigint");

                            b1.Property<double>("Burden")
                                .HasColumnType("float");

                            b1.Property<long>("CtRatioTestMasterId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Ohms")
                                .HasColumnType("float");

                            b1.Property<double>("PhaseShift")
                                .HasColumnType("float");

                            b1.Property<double>("Primary")
                                .HasColumnType("float");

                            b1.Property<double>("Secondary")
                                .HasColumnType("float");

                            b1.HasKey("Id");

                            b1.HasIndex("CtRatioTestMasterId");

                            b1.ToTable("CtRatioTestDetail");

                            b1.WithOwner()
                                .HasForeignKey("CtRatioTestMasterId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.SerializedAsset<string>", "PrimaryProbe", b1 =>
                        {
                            b1.Property<long>("CtRatioTestMasterId")
                                .HasColumnType("bigint");

                            b1.Property<string>("Asset")
                                .HasColumnType("nvarchar(max)");

                            b1.Property<string>("Serial")
                                .HasColumnType("nvarchar(max)");

                            b1.HasKey("CtRatioTestMasterId");

                            b1.ToTable("CtRatioTests");

                            b1.WithOwner()
                                .HasForeignKey("CtRatioTestMasterId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.SerializedAsset<string>", "SecondaryProbe", b1 =>
                        {
                            b1.Property<long>("CtRatioTestMasterId")
                                .HasColumnType("bigint");

                            b1.Property<string>("Asset")
                                .HasColumnType("nvarchar(max)");

                            b1.Property<string>("Serial")
                                .HasColumnType("nvarchar(max)");

                            b1.HasKey("CtRatioTestMasterId");

                            b1.ToTable("CtRatioTests");

                            b1.WithOwner()
                                .HasForeignKey("CtRatioTestMasterId");
                        });

                    b.Navigation("Details");

                    b.Navigation("MasterTestRecord");

                    b.Navigation("PrimaryProbe")
                        .IsRequired();

                    b.Navigation("SecondaryProbe")
                        .IsRequired();
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.TransformerTests.PtBurdenMeasure", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Tests.MasterTestRecord", "MasterTestRecord")
                        .WithMany("PtBurdenMeasures")
                        .HasForeignKey("MasterTestRecordId");

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Burden", b1 =>
                        {
                            b1.Property<long>("PtBurdenMeasureId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("PtBurdenMeasureId");

                            b1.ToTable("PtBurdenMeasures");

                            b1.WithOwner()
                                .HasForeignKey("PtBurdenMeasureId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Current", b1 =>
                        {
                            b1.Property<long>("PtBurdenMeasureId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("PtBurdenMeasureId");

                            b1.ToTable("PtBurdenMeasures");

                            b1.WithOwner()
                                .HasForeignKey("PtBurdenMeasureId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Voltage", b1 =>
                        {
                            b1.Property<long>("PtBurdenMeasureId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("PtBurdenMeasureId");

                            b1.ToTable("PtBurdenMeasures");

                            b1.WithOwner()
                                .HasForeignKey("PtBurdenMeasureId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "WireDiameter", b1 =>
                        {
                            b1.Property<long>("PtBurdenMeasureId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("PtBurdenMeasureId");

                            b1.ToTable("PtBurdenMeasures");

                            b1.WithOwner()
                                .HasForeignKey("PtBurdenMeasureId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double?>", "WireLength", b1 =>
                        {
                            b1.Property<long>("PtBurdenMeasureId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("PtBurdenMeasureId");

                            b1.ToTable("PtBurdenMeasures");

                            b1.WithOwner()
                                .HasForeignKey("PtBurdenMeasureId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double?>", "WireResistance", b1 =>
                        {
                            b1.Property<long>("PtBurdenMeasureId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("PtBurdenMeasureId");

                            b1.ToTable("PtBurdenMeasures");

                            b1.WithOwner()
                                .HasForeignKey("PtBurdenMeasureId");
                        });

                    b.Navigation("Burden");

                    b.Navigation("Current");

                    b.Navigation("MasterTestRecord");

                    b.Navigation("Voltage");

                    b.Navigation("WireDiameter");

                    b.Navigation("WireLength");

                    b.Navigation("WireResistance");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.TransformerTests.PtRatioTestMaster", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Tests.MasterTestRecord", "MasterTestRecord")
                        .WithMany("PtRatioTests")
                        .HasForeignKey("MasterTestRecordId");

                    b.OwnsMany("ObveDex.Data.Entities.Tests.TransformerTests.PtRatioTestDetail", "Details", b1 =>
                        {
                            b1.Property<long>("Id")
                                .HasColumnType("bigint");

                            b1.Property<double>("Burden")
                                .HasColumnType("float");

                            b1.Property<double>("PhaseShift")
                                .HasColumnType("float");

                            b1.Property<double>("Primary")
                                .HasColumnType("float");

                            b1.Property<long>("PtRatioTestMasterId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Secondary")
                                .HasColumnType("float");

                            b1.HasKey("Id");

                            b1.HasIndex("PtRatioTestMasterId");

                            b1.ToTable("PtRatioTestDetail");

                            b1.WithOwner()
                                .HasForeignKey("PtRatioTestMasterId");
                        });

                    b.OwnsOne("SerializedAsset", "PrimaryProbe", b1 =>
                        {
                            b1.Property<long>("PtRatioTestMasterId")
                                .HasColumnType("bigint");

                            b1.Property<string>("Asset")
                                .HasColumnType("nvarchar(max)");

                            b1.Property<string>("Serial")
                                .HasColumnType("nvarchar(max)");

                            b1.HasKey("PtRatioTestMasterId");

                            b1.ToTable("PtRatioTests");

                            b1.WithOwner()
                                .HasForeignKey("PtRatioTestMasterId");
                        });

                    b.Navigation("Details");

                    b.Navigation("MasterTestRecord");

                    b.Navigation("PrimaryProbe")
                        .IsRequired();
                });

            modelBuilder.Entity("ServiceDescriptionServiceType", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Sites.Services.ServiceDescription", null)
                        .WithMany()
                        .HasForeignKey("AnsiServiceDescriptionsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ObveDex.Data.Entities.Sites.Services.ServiceType", null)
                        .WithMany()
                        .HasForeignKey("AnsiServiceTypesId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Componants.PrmCTComponetTest", b =>
                {
                    b.OwnsMany("ObveDex.Data.Entities.Tests.TransformerTests.PrmCtComponentTestDetail", "Details", b1 =>
                        {
                            b1.Property<long>("Id")
                                .HasColumnType("bigint");

                            b1.Property<double>("Burden")
                                .HasColumnType("float");

                            b1.Property<double>("Ohms")
                                .HasColumnType("float");

                            b1.Property<double>("PhaseShift")
                                .HasColumnType("float");

                            b1.Property<double>("Primary")
                                .HasColumnType("float");

                            b1.Property<long>("PrmCTComponetTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Secondary")
                                .HasColumnType("float");

                            b1.HasKey("Id");

                            b1.HasIndex("PrmCTComponetTestId");

                            b1.ToTable("PrmCtComponentTestDetail");

                            b1.WithOwner()
                                .HasForeignKey("PrmCTComponetTestId");
                        });

                    b.Navigation("Details");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Componants.PrmMeterComponentTest", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Sites.Components.MeterVersion", "MeterVersion")
                        .WithMany()
                        .HasForeignKey("MeterVersionId");

                    b.HasOne("ObveDex.Data.Entities.Sites.Services.ServiceType", "ServiceType")
                        .WithMany()
                        .HasForeignKey("ServiceTypeId");

                    b.HasOne("ObveDex.Data.Entities.Componants.PrmComponentTestGroup", "TestGroup")
                        .WithMany()
                        .HasForeignKey("TestGroupId");

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<ObveDex.Data.Common.DbMagPhase>", "Current", b1 =>
                        {
                            b1.Property<long>("PrmMeterComponentTestId")
                                .HasColumnType("bigint");

                            b1.HasKey("PrmMeterComponentTestId");

                            b1.ToTable("ComponentTests");

                            b1.WithOwner()
                                .HasForeignKey("PrmMeterComponentTestId");

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase1", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId");

                                    b2.ToTable("ComponentTests");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId");
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase2", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId");

                                    b2.ToTable("ComponentTests");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId");
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase3", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId");

                                    b2.ToTable("ComponentTests");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId");
                                });

                            b1.Navigation("Phase1")
                                .IsRequired();

                            b1.Navigation("Phase2")
                                .IsRequired();

                            b1.Navigation("Phase3")
                                .IsRequired();
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Frequency", b1 =>
                        {
                            b1.Property<long>("PrmMeterComponentTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("PrmMeterComponentTestId");

                            b1.ToTable("ComponentTests");

                            b1.WithOwner()
                                .HasForeignKey("PrmMeterComponentTestId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Ithd", b1 =>
                        {
                            b1.Property<long>("PrmMeterComponentTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("PrmMeterComponentTestId");

                            b1.ToTable("ComponentTests");

                            b1.WithOwner()
                                .HasForeignKey("PrmMeterComponentTestId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "PowerFactor", b1 =>
                        {
                            b1.Property<long>("PrmMeterComponentTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("PrmMeterComponentTestId");

                            b1.ToTable("ComponentTests");

                            b1.WithOwner()
                                .HasForeignKey("PrmMeterComponentTestId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Va", b1 =>
                        {
                            b1.Property<long>("PrmMeterComponentTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("PrmMeterComponentTestId");

                            b1.ToTable("ComponentTests");

                            b1.WithOwner()
                                .HasForeignKey("PrmMeterComponentTestId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Var", b1 =>
                        {
                            b1.Property<long>("PrmMeterComponentTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("PrmMeterComponentTestId");

                            b1.ToTable("ComponentTests");

                            b1.WithOwner()
                                .HasForeignKey("PrmMeterComponentTestId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<ObveDex.Data.Common.DbMagPhase>", "Voltage", b1 =>
                        {
                            b1.Property<long>("PrmMeterComponentTestId")
                                .HasColumnType("bigint");

                            b1.HasKey("PrmMeterComponentTestId");

                            b1.ToTable("ComponentTests");

                            b1.WithOwner()
                                .HasForeignKey("PrmMeterComponentTestId");

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase1", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId");

                                    b2.ToTable("ComponentTests");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId");
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase2", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId");

                                    b2.ToTable("ComponentTests");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId");
                                });

                            b1.OwnsOne("ObveDex.Data.Common.DbMagPhase", "Phase3", b2 =>
                                {
                                    b2.Property<long>("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId")
                                        .HasColumnType("bigint");

                                    b2.Property<double>("Magnitude")
                                        .HasColumnType("float");

                                    b2.Property<double>("Phase")
                                        .HasColumnType("float");

                                    b2.HasKey("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId");

                                    b2.ToTable("ComponentTests");

                                    b2.WithOwner()
                                        .HasForeignKey("PhaseValueMapping<DbMagPhase>PrmMeterComponentTestId");
                                });

                            b1.Navigation("Phase1")
                                .IsRequired();

                            b1.Navigation("Phase2")
                                .IsRequired();

                            b1.Navigation("Phase3")
                                .IsRequired();
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Vthd", b1 =>
                        {
                            b1.Property<long>("PrmMeterComponentTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("PrmMeterComponentTestId");

                            b1.ToTable("ComponentTests");

                            b1.WithOwner()
                                .HasForeignKey("PrmMeterComponentTestId");
                        });

                    b.OwnsOne("ObveDex.Data.Common.PhaseValueMapping<double>", "Watts", b1 =>
                        {
                            b1.Property<long>("PrmMeterComponentTestId")
                                .HasColumnType("bigint");

                            b1.Property<double>("Phase1")
                                .HasColumnType("float");

                            b1.Property<double>("Phase2")
                                .HasColumnType("float");

                            b1.Property<double>("Phase3")
                                .HasColumnType("float");

                            b1.HasKey("PrmMeterComponentTestId");

                            b1.ToTable("ComponentTests");

                            b1.WithOwner()
                                .HasForeignKey("PrmMeterComponentTestId");
                        });

                    b.Navigation("Current")
                        .IsRequired();

                    b.Navigation("Frequency");

                    b.Navigation("Ithd");

                    b.Navigation("MeterVersion");

                    b.Navigation("PowerFactor");

                    b.Navigation("ServiceType");

                    b.Navigation("TestGroup");

                    b.Navigation("Va");

                    b.Navigation("Var");

                    b.Navigation("Voltage")
                        .IsRequired();

                    b.Navigation("Vthd");

                    b.Navigation("Watts");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTest", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup", "TestGroup")
                        .WithMany("Tests")
                        .HasForeignKey("TestGroupId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("TestGroup");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTest", b =>
                {
                    b.HasOne("ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup", "TestGroup")
                        .WithMany("Tests")
                        .HasForeignKey("TestGroupId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("TestGroup");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Componants.PrmComponentMasterTestRecord", b =>
                {
                    b.Navigation("ComponentTests");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Componants.PrmComponentTestGroup", b =>
                {
                    b.Navigation("Tests");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.CurrentTransformer", b =>
                {
                    b.Navigation("Versions");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.Meter", b =>
                {
                    b.Navigation("Versions");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Components.PotentialTransformer", b =>
                {
                    b.Navigation("Versions");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Services.MeterForm", b =>
                {
                    b.Navigation("ServiceTypes");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Sites.Site", b =>
                {
                    b.Navigation("MasterTestRecords");

                    b.Navigation("Versions");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MasterTestRecord", b =>
                {
                    b.Navigation("CtBurdenMeasures");

                    b.Navigation("CtRatioTests");

                    b.Navigation("CustomerDemandIntervalTests");

                    b.Navigation("MeterTests");

                    b.Navigation("PhantomLoadTests");

                    b.Navigation("PtBurdenMeasures");

                    b.Navigation("PtRatioTests");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.CustomerDemandIntervalTestGroup", b =>
                {
                    b.Navigation("Tests");
                });

            modelBuilder.Entity("ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup", b =>
                {
                    b.Navigation("Tests");
                });
#pragma warning restore 612, 618
        }
    }
}
