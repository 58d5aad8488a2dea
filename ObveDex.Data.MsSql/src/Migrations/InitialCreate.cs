using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    /*
     * The first SQL Server schema, written from the model: every table the model has, less what the
     * later migrations add (test group ids, meter number, harmonic/waveform files and their import
     * flags, route id, last test date, phantom load weights, meter base, component tests, site merge
     * history), with the column types the later migrations change from (int error limits, nullable
     * CT/PT serials, required customer/telephone/account number).
     */
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "ComponentManufacturers",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Name = table.Column<string>(type: "nvarchar(450)", nullable: false),
                    IsEnabled = table.Column<bool>(type: "bit", nullable: false),
                    Address_Line1 = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Address_Line2 = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Address_City = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Address_State = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Address_Zip = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Address_Country = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ComponentManufacturers", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "CurrentTransformerAccuracyClasses",
                columns: table => new
                {
                    Label = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: false),
                    LoVariance = table.Column<double>(type: "float", nullable: false),
                    LowCurrentRange = table.Column<int>(type: "int", nullable: false),
                    Variance = table.Column<double>(type: "float", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CurrentTransformerAccuracyClasses", x => x.Label);
                });

            migrationBuilder.CreateTable(
                name: "CurrentTransformerBurdenClasses",
                columns: table => new
                {
                    Label = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: false),
                    Impedance = table.Column<double>(type: "float", nullable: false),
                    VoltAmps = table.Column<double>(type: "float", nullable: false),
                    PowerFactor = table.Column<double>(type: "float", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CurrentTransformerBurdenClasses", x => x.Label);
                });

            migrationBuilder.CreateTable(
                name: "MeterAccuracyClasses",
                columns: table => new
                {
                    Label = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: false),
                    Variance = table.Column<double>(type: "float", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MeterAccuracyClasses", x => x.Label);
                });

            migrationBuilder.CreateTable(
                name: "MeterForms",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    SupportsIec = table.Column<bool>(type: "bit", nullable: false),
                    SupportsAnsi = table.Column<bool>(type: "bit", nullable: false),
                    CustomName = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MeterForms", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "PhantomLoadSetups",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Name = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    IsFactory = table.Column<bool>(type: "bit", nullable: false),
                    IsEnabled = table.Column<bool>(type: "bit", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    ConcurrencyToken = table.Column<byte[]>(type: "rowversion", rowVersion: true, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PhantomLoadSetups", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "PotentialTransformerAccuracyClasses",
                columns: table => new
                {
                    Label = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: false),
                    Variance = table.Column<double>(type: "float", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PotentialTransformerAccuracyClasses", x => x.Label);
                });

            migrationBuilder.CreateTable(
                name: "PotentialTransformerBurdenClasses",
                columns: table => new
                {
                    Label = table.Column<string>(type: "nvarchar(2)", maxLength: 2, nullable: false),
                    HiVoltageImpedance = table.Column<double>(type: "float", nullable: false),
                    LoVoltageImpedance = table.Column<double>(type: "float", nullable: false),
                    VoltAmps = table.Column<double>(type: "float", nullable: false),
                    PowerFactor = table.Column<double>(type: "float", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PotentialTransformerBurdenClasses", x => x.Label);
                });

            migrationBuilder.CreateTable(
                name: "ServiceType",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    CustomName = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    MeterFormId = table.Column<long>(type: "bigint", nullable: false),
                    Standard = table.Column<int>(type: "int", nullable: false),
                    AnsiName = table.Column<string>(type: "nvarchar(max)", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ServiceType", x => x.Id);
                    table.ForeignKey(
                        name: "FK_ServiceType_MeterForms_MeterFormId",
                        column: x => x.MeterFormId,
                        principalTable: "MeterForms",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "PhantomLoadTestSettings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    TestIndex = table.Column<int>(type: "int", nullable: false),
                    Label = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    Voltage = table.Column<double>(type: "float", nullable: true),
                    Current = table.Column<double>(type: "float", nullable: false),
                    PfLead = table.Column<bool>(type: "bit", nullable: false),
                    Pulses = table.Column<int>(type: "int", nullable: false),
                    Time = table.Column<TimeSpan>(type: "time", nullable: false),
                    Rotation = table.Column<int>(type: "int", nullable: false),
                    Phases = table.Column<byte>(type: "tinyint", nullable: false),
                    PowerFactor = table.Column<double>(type: "float", nullable: false),
                    EnergyMode = table.Column<int>(type: "int", nullable: false),
                    Deliver = table.Column<bool>(type: "bit", nullable: false),
                    MeterTestErrorLimits = table.Column<int>(type: "int", nullable: false),
                    PhantomLoadSetupId = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PhantomLoadTestSettings", x => x.Id);
                    table.ForeignKey(
                        name: "FK_PhantomLoadTestSettings_PhantomLoadSetups_PhantomLoadSetupId",
                        column: x => x.PhantomLoadSetupId,
                        principalTable: "PhantomLoadSetups",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "TestSetups",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Name = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    IsFactory = table.Column<bool>(type: "bit", nullable: false),
                    DoCustomerLoadTest = table.Column<bool>(type: "bit", nullable: false),
                    TestTime = table.Column<TimeSpan>(type: "time", nullable: false),
                    TestRevs = table.Column<int>(type: "int", nullable: false),
                    EnergyTestMode = table.Column<int>(type: "int", nullable: false),
                    DoDemandTest = table.Column<bool>(type: "bit", nullable: false),
                    DemandInterval = table.Column<TimeSpan>(type: "time", nullable: false),
                    SyncToTimeClock = table.Column<bool>(type: "bit", nullable: false),
                    DoOverallTest = table.Column<bool>(type: "bit", nullable: false),
                    DoCtRatioTest = table.Column<bool>(type: "bit", nullable: false),
                    CtMaxBurden = table.Column<double>(type: "float", nullable: false),
                    DoPtRatioTest = table.Column<bool>(type: "bit", nullable: false),
                    PtMaxBurden = table.Column<double>(type: "float", nullable: false),
                    DoCtBurdenMeasure = table.Column<bool>(type: "bit", nullable: false),
                    DoPtBurdenMeasure = table.Column<bool>(type: "bit", nullable: false),
                    DoPhantomLoadTest = table.Column<bool>(type: "bit", nullable: false),
                    CtTestMode = table.Column<int>(type: "int", nullable: false),
                    PtTestMode = table.Column<int>(type: "int", nullable: false),
                    PhantomLoadSetupId = table.Column<long>(type: "bigint", nullable: true),
                    IsEnabled = table.Column<bool>(type: "bit", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    ConcurrencyToken = table.Column<byte[]>(type: "rowversion", rowVersion: true, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TestSetups", x => x.Id);
                    table.ForeignKey(
                        name: "FK_TestSetups_PhantomLoadSetups_PhantomLoadSetupId",
                        column: x => x.PhantomLoadSetupId,
                        principalTable: "PhantomLoadSetups",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateTable(
                name: "ServiceDescription",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    LegacyId = table.Column<string>(type: "nvarchar(450)", nullable: false),
                    Name = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    CustomName = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    IecServiceTypeId = table.Column<long>(type: "bigint", nullable: true),
                    IsTransformerRated = table.Column<bool>(type: "bit", nullable: false),
                    MeterVoltageLabels_Phase1 = table.Column<byte>(type: "tinyint", nullable: false),
                    MeterVoltageLabels_Phase2 = table.Column<byte>(type: "tinyint", nullable: false),
                    MeterVoltageLabels_Phase3 = table.Column<byte>(type: "tinyint", nullable: false),
                    MeterCurrentLabels_Phase1 = table.Column<byte>(type: "tinyint", nullable: false),
                    MeterCurrentLabels_Phase2 = table.Column<byte>(type: "tinyint", nullable: false),
                    MeterCurrentLabels_Phase3 = table.Column<byte>(type: "tinyint", nullable: false),
                    CtPrimaryLabels_Phase1 = table.Column<byte>(type: "tinyint", nullable: false),
                    CtPrimaryLabels_Phase2 = table.Column<byte>(type: "tinyint", nullable: false),
                    CtPrimaryLabels_Phase3 = table.Column<byte>(type: "tinyint", nullable: false),
                    CtSecondaryLabels_Phase1 = table.Column<byte>(type: "tinyint", nullable: false),
                    CtSecondaryLabels_Phase2 = table.Column<byte>(type: "tinyint", nullable: false),
                    CtSecondaryLabels_Phase3 = table.Column<byte>(type: "tinyint", nullable: false),
                    PtPrimaryLabels_Phase1 = table.Column<byte>(type: "tinyint", nullable: false),
                    PtPrimaryLabels_Phase2 = table.Column<byte>(type: "tinyint", nullable: false),
                    PtPrimaryLabels_Phase3 = table.Column<byte>(type: "tinyint", nullable: false),
                    PtSecondaryLabels_Phase1 = table.Column<byte>(type: "tinyint", nullable: false),
                    PtSecondaryLabels_Phase2 = table.Column<byte>(type: "tinyint", nullable: false),
                    PtSecondaryLabels_Phase3 = table.Column<byte>(type: "tinyint", nullable: false),
                    MeterVoltage_Phase1_Magnitude = table.Column<double>(type: "float", nullable: false),
                    MeterVoltage_Phase1_Phase = table.Column<double>(type: "float", nullable: false),
                    MeterVoltage_Phase2_Magnitude = table.Column<double>(type: "float", nullable: false),
                    MeterVoltage_Phase2_Phase = table.Column<double>(type: "float", nullable: false),
                    MeterVoltage_Phase3_Magnitude = table.Column<double>(type: "float", nullable: false),
                    MeterVoltage_Phase3_Phase = table.Column<double>(type: "float", nullable: false),
                    MeterCurrent_Phase1_Magnitude = table.Column<double>(type: "float", nullable: false),
                    MeterCurrent_Phase1_Phase = table.Column<double>(type: "float", nullable: false),
                    MeterCurrent_Phase2_Magnitude = table.Column<double>(type: "float", nullable: false),
                    MeterCurrent_Phase2_Phase = table.Column<double>(type: "float", nullable: false),
                    MeterCurrent_Phase3_Magnitude = table.Column<double>(type: "float", nullable: false),
                    MeterCurrent_Phase3_Phase = table.Column<double>(type: "float", nullable: false),
                    DriveVoltage_Phase1_Magnitude = table.Column<double>(type: "float", nullable: false),
                    DriveVoltage_Phase1_Phase = table.Column<double>(type: "float", nullable: false),
                    DriveVoltage_Phase2_Magnitude = table.Column<double>(type: "float", nullable: false),
                    DriveVoltage_Phase2_Phase = table.Column<double>(type: "float", nullable: false),
                    DriveVoltage_Phase3_Magnitude = table.Column<double>(type: "float", nullable: false),
                    DriveVoltage_Phase3_Phase = table.Column<double>(type: "float", nullable: false),
                    DriveCurrent_Phase1_Magnitude = table.Column<double>(type: "float", nullable: false),
                    DriveCurrent_Phase1_Phase = table.Column<double>(type: "float", nullable: false),
                    DriveCurrent_Phase2_Magnitude = table.Column<double>(type: "float", nullable: false),
                    DriveCurrent_Phase2_Phase = table.Column<double>(type: "float", nullable: false),
                    DriveCurrent_Phase3_Magnitude = table.Column<double>(type: "float", nullable: false),
                    DriveCurrent_Phase3_Phase = table.Column<double>(type: "float", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ServiceDescription", x => x.Id);
                    table.ForeignKey(
                        name: "FK_ServiceDescription_ServiceType_IecServiceTypeId",
                        column: x => x.IecServiceTypeId,
                        principalTable: "ServiceType",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateTable(
                name: "ServiceDescriptionServiceType",
                columns: table => new
                {
                    AnsiServiceDescriptionsId = table.Column<long>(type: "bigint", nullable: false),
                    AnsiServiceTypesId = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ServiceDescriptionServiceType", x => new { x.AnsiServiceDescriptionsId, x.AnsiServiceTypesId });
                    table.ForeignKey(
                        name: "FK_ServiceDescriptionServiceType_ServiceDescription_AnsiServiceDescriptionsId",
                        column: x => x.AnsiServiceDescriptionsId,
                        principalTable: "ServiceDescription",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_ServiceDescriptionServiceType_ServiceType_AnsiServiceTypesId",
                        column: x => x.AnsiServiceTypesId,
                        principalTable: "ServiceType",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "CtBurdenMeasures",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    MasterTestRecordId = table.Column<long>(type: "bigint", nullable: true),
                    Voltage_Phase1 = table.Column<double>(type: "float", nullable: true),
                    Voltage_Phase2 = table.Column<double>(type: "float", nullable: true),
                    Voltage_Phase3 = table.Column<double>(type: "float", nullable: true),
                    Current_Phase1 = table.Column<double>(type: "float", nullable: true),
                    Current_Phase2 = table.Column<double>(type: "float", nullable: true),
                    Current_Phase3 = table.Column<double>(type: "float", nullable: true),
                    Burden_Phase1 = table.Column<double>(type: "float", nullable: true),
                    Burden_Phase2 = table.Column<double>(type: "float", nullable: true),
                    Burden_Phase3 = table.Column<double>(type: "float", nullable: true),
                    WireResistance_Phase1 = table.Column<double>(type: "float", nullable: true),
                    WireResistance_Phase2 = table.Column<double>(type: "float", nullable: true),
                    WireResistance_Phase3 = table.Column<double>(type: "float", nullable: true),
                    WireLength_Phase1 = table.Column<double>(type: "float", nullable: true),
                    WireLength_Phase2 = table.Column<double>(type: "float", nullable: true),
                    WireLength_Phase3 = table.Column<double>(type: "float", nullable: true),
                    WireDiameter_Phase1 = table.Column<double>(type: "float", nullable: true),
                    WireDiameter_Phase2 = table.Column<double>(type: "float", nullable: true),
                    WireDiameter_Phase3 = table.Column<double>(type: "float", nullable: true),
                    WireLengthUnits = table.Column<int>(type: "int", nullable: false),
                    WireDiameterUnits = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CtBurdenMeasures", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "CtRatioTestDetail",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Ohms = table.Column<double>(type: "float", nullable: false),
                    CtRatioTestMasterId = table.Column<long>(type: "bigint", nullable: false),
                    Burden = table.Column<double>(type: "float", nullable: false),
                    Primary = table.Column<double>(type: "float", nullable: false),
                    Secondary = table.Column<double>(type: "float", nullable: false),
                    PhaseShift = table.Column<double>(type: "float", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CtRatioTestDetail", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "CtRatioTests",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    SecondaryProbe_Serial = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    SecondaryProbe_Asset = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    MasterTestRecordId = table.Column<long>(type: "bigint", nullable: true),
                    Phase = table.Column<byte>(type: "tinyint", nullable: false),
                    PrimaryProbe_Serial = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    PrimaryProbe_Asset = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CtRatioTests", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "CurrentTransformers",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    ConcurrencyToken = table.Column<byte[]>(type: "rowversion", rowVersion: true, nullable: true),
                    IsFactory = table.Column<bool>(type: "bit", nullable: false),
                    IsEnabled = table.Column<bool>(type: "bit", nullable: false),
                    ManufacturerId = table.Column<long>(type: "bigint", nullable: false),
                    LatestVersionId = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CurrentTransformers", x => x.Id);
                    table.ForeignKey(
                        name: "FK_CurrentTransformers_ComponentManufacturers_ManufacturerId",
                        column: x => x.ManufacturerId,
                        principalTable: "ComponentManufacturers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "CurrentTransformerVersions",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    RatingFactor = table.Column<double>(type: "float", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    ConcurrencyToken = table.Column<byte[]>(type: "rowversion", rowVersion: true, nullable: true),
                    ComponentId = table.Column<long>(type: "bigint", nullable: false),
                    Model = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    CatalogNumber = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    Standard = table.Column<int>(type: "int", nullable: false),
                    Frequency = table.Column<double>(type: "float", nullable: false),
                    AccuracyClassLabel = table.Column<string>(type: "nvarchar(8)", nullable: false),
                    BurdenClassLabel = table.Column<string>(type: "nvarchar(8)", nullable: false),
                    NameplateRatio = table.Column<double>(type: "float", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CurrentTransformerVersions", x => x.Id);
                    table.ForeignKey(
                        name: "FK_CurrentTransformerVersions_CurrentTransformerAccuracyClasses_AccuracyClassLabel",
                        column: x => x.AccuracyClassLabel,
                        principalTable: "CurrentTransformerAccuracyClasses",
                        principalColumn: "Label",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_CurrentTransformerVersions_CurrentTransformerBurdenClasses_BurdenClassLabel",
                        column: x => x.BurdenClassLabel,
                        principalTable: "CurrentTransformerBurdenClasses",
                        principalColumn: "Label",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_CurrentTransformerVersions_CurrentTransformers_ComponentId",
                        column: x => x.ComponentId,
                        principalTable: "CurrentTransformers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "CustomerDemandIntervalTestGroup",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    MasterTestRecordId = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CustomerDemandIntervalTestGroup", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "MasterTestRecords",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    SiteId = table.Column<long>(type: "bigint", nullable: true),
                    SiteVersionId = table.Column<long>(type: "bigint", nullable: true),
                    IsLegacy = table.Column<bool>(type: "bit", nullable: false),
                    Timestamp = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    Technician1 = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Technician2 = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Comment = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    AnalyzerSerial = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    CalibrationDate = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    ConcurrencyToken = table.Column<byte[]>(type: "rowversion", rowVersion: true, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MasterTestRecords", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "PhantomLoadTestGroup",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    SetupId = table.Column<long>(type: "bigint", nullable: true),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    MasterTestRecordId = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PhantomLoadTestGroup", x => x.Id);
                    table.ForeignKey(
                        name: "FK_PhantomLoadTestGroup_MasterTestRecords_MasterTestRecordId",
                        column: x => x.MasterTestRecordId,
                        principalTable: "MasterTestRecords",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_PhantomLoadTestGroup_PhantomLoadSetups_SetupId",
                        column: x => x.SetupId,
                        principalTable: "PhantomLoadSetups",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateTable(
                name: "PtBurdenMeasures",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    MasterTestRecordId = table.Column<long>(type: "bigint", nullable: true),
                    Voltage_Phase1 = table.Column<double>(type: "float", nullable: true),
                    Voltage_Phase2 = table.Column<double>(type: "float", nullable: true),
                    Voltage_Phase3 = table.Column<double>(type: "float", nullable: true),
                    Current_Phase1 = table.Column<double>(type: "float", nullable: true),
                    Current_Phase2 = table.Column<double>(type: "float", nullable: true),
                    Current_Phase3 = table.Column<double>(type: "float", nullable: true),
                    Burden_Phase1 = table.Column<double>(type: "float", nullable: true),
                    Burden_Phase2 = table.Column<double>(type: "float", nullable: true),
                    Burden_Phase3 = table.Column<double>(type: "float", nullable: true),
                    WireResistance_Phase1 = table.Column<double>(type: "float", nullable: true),
                    WireResistance_Phase2 = table.Column<double>(type: "float", nullable: true),
                    WireResistance_Phase3 = table.Column<double>(type: "float", nullable: true),
                    WireLength_Phase1 = table.Column<double>(type: "float", nullable: true),
                    WireLength_Phase2 = table.Column<double>(type: "float", nullable: true),
                    WireLength_Phase3 = table.Column<double>(type: "float", nullable: true),
                    WireDiameter_Phase1 = table.Column<double>(type: "float", nullable: true),
                    WireDiameter_Phase2 = table.Column<double>(type: "float", nullable: true),
                    WireDiameter_Phase3 = table.Column<double>(type: "float", nullable: true),
                    WireLengthUnits = table.Column<int>(type: "int", nullable: false),
                    WireDiameterUnits = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PtBurdenMeasures", x => x.Id);
                    table.ForeignKey(
                        name: "FK_PtBurdenMeasures_MasterTestRecords_MasterTestRecordId",
                        column: x => x.MasterTestRecordId,
                        principalTable: "MasterTestRecords",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateTable(
                name: "PtRatioTests",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    MasterTestRecordId = table.Column<long>(type: "bigint", nullable: true),
                    Phase = table.Column<byte>(type: "tinyint", nullable: false),
                    PrimaryProbe_Serial = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    PrimaryProbe_Asset = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PtRatioTests", x => x.Id);
                    table.ForeignKey(
                        name: "FK_PtRatioTests_MasterTestRecords_MasterTestRecordId",
                        column: x => x.MasterTestRecordId,
                        principalTable: "MasterTestRecords",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateTable(
                name: "MeterTests",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Voltage_Phase1_Magnitude = table.Column<double>(type: "float", nullable: false),
                    Voltage_Phase1_Phase = table.Column<double>(type: "float", nullable: false),
                    Voltage_Phase2_Magnitude = table.Column<double>(type: "float", nullable: false),
                    Voltage_Phase2_Phase = table.Column<double>(type: "float", nullable: false),
                    Voltage_Phase3_Magnitude = table.Column<double>(type: "float", nullable: false),
                    Voltage_Phase3_Phase = table.Column<double>(type: "float", nullable: false),
                    Current_Phase1_Magnitude = table.Column<double>(type: "float", nullable: false),
                    Current_Phase1_Phase = table.Column<double>(type: "float", nullable: false),
                    Current_Phase2_Magnitude = table.Column<double>(type: "float", nullable: false),
                    Current_Phase2_Phase = table.Column<double>(type: "float", nullable: false),
                    Current_Phase3_Magnitude = table.Column<double>(type: "float", nullable: false),
                    Current_Phase3_Phase = table.Column<double>(type: "float", nullable: false),
                    PowerFactor_Phase1 = table.Column<double>(type: "float", nullable: false),
                    PowerFactor_Phase2 = table.Column<double>(type: "float", nullable: false),
                    PowerFactor_Phase3 = table.Column<double>(type: "float", nullable: false),
                    Watts_Phase1 = table.Column<double>(type: "float", nullable: false),
                    Watts_Phase2 = table.Column<double>(type: "float", nullable: false),
                    Watts_Phase3 = table.Column<double>(type: "float", nullable: false),
                    Va_Phase1 = table.Column<double>(type: "float", nullable: false),
                    Va_Phase2 = table.Column<double>(type: "float", nullable: false),
                    Va_Phase3 = table.Column<double>(type: "float", nullable: false),
                    Var_Phase1 = table.Column<double>(type: "float", nullable: false),
                    Var_Phase2 = table.Column<double>(type: "float", nullable: false),
                    Var_Phase3 = table.Column<double>(type: "float", nullable: false),
                    Vthd_Phase1 = table.Column<double>(type: "float", nullable: false),
                    Vthd_Phase2 = table.Column<double>(type: "float", nullable: false),
                    Vthd_Phase3 = table.Column<double>(type: "float", nullable: false),
                    Ithd_Phase1 = table.Column<double>(type: "float", nullable: false),
                    Ithd_Phase2 = table.Column<double>(type: "float", nullable: false),
                    Ithd_Phase3 = table.Column<double>(type: "float", nullable: false),
                    PercentRegistration = table.Column<double>(type: "float", nullable: false),
                    Passed = table.Column<bool>(type: "bit", nullable: false),
                    Finished = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    Duration = table.Column<TimeSpan>(type: "time", nullable: false),
                    TestTime = table.Column<TimeSpan>(type: "time", nullable: false),
                    EnergyMode = table.Column<int>(type: "int", nullable: false),
                    PulsesActual = table.Column<double>(type: "float", nullable: false),
                    PulsesExpected = table.Column<double>(type: "float", nullable: false),
                    Kt = table.Column<double>(type: "float", nullable: false),
                    ExternalPulseCount = table.Column<int>(type: "int", nullable: false),
                    UseInternalPulser = table.Column<bool>(type: "bit", nullable: false),
                    VSys = table.Column<double>(type: "float", nullable: false),
                    ISys = table.Column<double>(type: "float", nullable: false),
                    NeutralVoltage = table.Column<double>(type: "float", nullable: false),
                    NeutralCurrent = table.Column<double>(type: "float", nullable: false),
                    PfSys = table.Column<double>(type: "float", nullable: false),
                    WattSys = table.Column<double>(type: "float", nullable: false),
                    VaSys = table.Column<double>(type: "float", nullable: false),
                    VarSys = table.Column<double>(type: "float", nullable: false),
                    Frequency_Phase1 = table.Column<double>(type: "float", nullable: false),
                    Frequency_Phase2 = table.Column<double>(type: "float", nullable: false),
                    Frequency_Phase3 = table.Column<double>(type: "float", nullable: false),
                    VMode = table.Column<int>(type: "int", nullable: false),
                    IMode = table.Column<int>(type: "int", nullable: false),
                    WattMode = table.Column<int>(type: "int", nullable: false),
                    VaMode = table.Column<int>(type: "int", nullable: false),
                    VarMode = table.Column<int>(type: "int", nullable: false),
                    VarSysMode = table.Column<int>(type: "int", nullable: false),
                    PFMode = table.Column<int>(type: "int", nullable: false),
                    TestType = table.Column<string>(type: "nvarchar(34)", maxLength: 34, nullable: false),
                    TestGroupId = table.Column<long>(type: "bigint", nullable: true),
                    IntervalIndex = table.Column<int>(type: "int", nullable: true),
                    WattHours = table.Column<double>(type: "float", nullable: true),
                    VaHours = table.Column<double>(type: "float", nullable: true),
                    VarHours = table.Column<double>(type: "float", nullable: true),
                    PhantomLoadTest_TestGroupId = table.Column<long>(type: "bigint", nullable: true),
                    TestIndex = table.Column<int>(type: "int", nullable: true),
                    Label = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    DriveVoltage = table.Column<double>(type: "float", nullable: true),
                    DriveCurrent = table.Column<double>(type: "float", nullable: true),
                    DrivePfLead = table.Column<bool>(type: "bit", nullable: true),
                    DriveRotation = table.Column<int>(type: "int", nullable: true),
                    DriveDeliver = table.Column<bool>(type: "bit", nullable: true),
                    Phases = table.Column<byte>(type: "tinyint", nullable: true),
                    DrivePowerFactor = table.Column<double>(type: "float", nullable: true),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    MasterTestRecordId = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MeterTests", x => x.Id);
                    table.ForeignKey(
                        name: "FK_MeterTests_CustomerDemandIntervalTestGroup_TestGroupId",
                        column: x => x.TestGroupId,
                        principalTable: "CustomerDemandIntervalTestGroup",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_MeterTests_MasterTestRecords_MasterTestRecordId",
                        column: x => x.MasterTestRecordId,
                        principalTable: "MasterTestRecords",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_MeterTests_PhantomLoadTestGroup_PhantomLoadTest_TestGroupId",
                        column: x => x.PhantomLoadTest_TestGroupId,
                        principalTable: "PhantomLoadTestGroup",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "PtRatioTestDetail",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    PtRatioTestMasterId = table.Column<long>(type: "bigint", nullable: false),
                    Burden = table.Column<double>(type: "float", nullable: false),
                    Primary = table.Column<double>(type: "float", nullable: false),
                    Secondary = table.Column<double>(type: "float", nullable: false),
                    PhaseShift = table.Column<double>(type: "float", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PtRatioTestDetail", x => x.Id);
                    table.ForeignKey(
                        name: "FK_PtRatioTestDetail_PtRatioTests_PtRatioTestMasterId",
                        column: x => x.PtRatioTestMasterId,
                        principalTable: "PtRatioTests",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "Meters",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    ConcurrencyToken = table.Column<byte[]>(type: "rowversion", rowVersion: true, nullable: true),
                    IsFactory = table.Column<bool>(type: "bit", nullable: false),
                    IsEnabled = table.Column<bool>(type: "bit", nullable: false),
                    ManufacturerId = table.Column<long>(type: "bigint", nullable: false),
                    LatestVersionId = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Meters", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Meters_ComponentManufacturers_ManufacturerId",
                        column: x => x.ManufacturerId,
                        principalTable: "ComponentManufacturers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "MeterVersions",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    MeterFormId = table.Column<long>(type: "bigint", nullable: false),
                    Kt = table.Column<double>(type: "float", nullable: false),
                    IsTransformerRated = table.Column<bool>(type: "bit", nullable: false),
                    Voltage = table.Column<double>(type: "float", nullable: false),
                    Class = table.Column<int>(type: "int", nullable: false),
                    DemandPeriod = table.Column<TimeSpan>(type: "time", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    ConcurrencyToken = table.Column<byte[]>(type: "rowversion", rowVersion: true, nullable: true),
                    ComponentId = table.Column<long>(type: "bigint", nullable: false),
                    Model = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    CatalogNumber = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    Standard = table.Column<int>(type: "int", nullable: false),
                    Frequency = table.Column<double>(type: "float", nullable: false),
                    AccuracyClassLabel = table.Column<string>(type: "nvarchar(8)", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MeterVersions", x => x.Id);
                    table.ForeignKey(
                        name: "FK_MeterVersions_MeterAccuracyClasses_AccuracyClassLabel",
                        column: x => x.AccuracyClassLabel,
                        principalTable: "MeterAccuracyClasses",
                        principalColumn: "Label",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_MeterVersions_MeterForms_MeterFormId",
                        column: x => x.MeterFormId,
                        principalTable: "MeterForms",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_MeterVersions_Meters_ComponentId",
                        column: x => x.ComponentId,
                        principalTable: "Meters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "PotentialTransformers",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    ConcurrencyToken = table.Column<byte[]>(type: "rowversion", rowVersion: true, nullable: true),
                    IsFactory = table.Column<bool>(type: "bit", nullable: false),
                    IsEnabled = table.Column<bool>(type: "bit", nullable: false),
                    ManufacturerId = table.Column<long>(type: "bigint", nullable: false),
                    LatestVersionId = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PotentialTransformers", x => x.Id);
                    table.ForeignKey(
                        name: "FK_PotentialTransformers_ComponentManufacturers_ManufacturerId",
                        column: x => x.ManufacturerId,
                        principalTable: "ComponentManufacturers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "PotentialTransformerVersions",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    RatedVoltage = table.Column<double>(type: "float", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    ConcurrencyToken = table.Column<byte[]>(type: "rowversion", rowVersion: true, nullable: true),
                    ComponentId = table.Column<long>(type: "bigint", nullable: false),
                    Model = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    CatalogNumber = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    Standard = table.Column<int>(type: "int", nullable: false),
                    Frequency = table.Column<double>(type: "float", nullable: false),
                    AccuracyClassLabel = table.Column<string>(type: "nvarchar(8)", nullable: false),
                    BurdenClassLabel = table.Column<string>(type: "nvarchar(2)", nullable: false),
                    NameplateRatio = table.Column<double>(type: "float", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PotentialTransformerVersions", x => x.Id);
                    table.ForeignKey(
                        name: "FK_PotentialTransformerVersions_PotentialTransformerAccuracyClasses_AccuracyClassLabel",
                        column: x => x.AccuracyClassLabel,
                        principalTable: "PotentialTransformerAccuracyClasses",
                        principalColumn: "Label",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_PotentialTransformerVersions_PotentialTransformerBurdenClasses_BurdenClassLabel",
                        column: x => x.BurdenClassLabel,
                        principalTable: "PotentialTransformerBurdenClasses",
                        principalColumn: "Label",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_PotentialTransformerVersions_PotentialTransformers_ComponentId",
                        column: x => x.ComponentId,
                        principalTable: "PotentialTransformers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "SiteDescriptions",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    SiteId = table.Column<long>(type: "bigint", nullable: false),
                    Customer = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    Telephone = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    AccountNumber = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    BillingMultiplier = table.Column<double>(type: "float", nullable: false),
                    MeterFormId = table.Column<long>(type: "bigint", nullable: false),
                    ServiceTypeId = table.Column<long>(type: "bigint", nullable: false),
                    ServiceDescriptionId = table.Column<long>(type: "bigint", nullable: false),
                    ManualKt = table.Column<double>(type: "float", nullable: true),
                    ManualOverallKt = table.Column<double>(type: "float", nullable: true),
                    Meter_Serial = table.Column<string>(type: "nvarchar(max)", nullable: true, defaultValue: ""),
                    Meter_AssetId = table.Column<long>(type: "bigint", nullable: true),
                    CurrentTransformers_Phase1_Serial = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    CurrentTransformers_Phase1_AssetId = table.Column<long>(type: "bigint", nullable: true),
                    CurrentTransformers_Phase2_Serial = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    CurrentTransformers_Phase2_AssetId = table.Column<long>(type: "bigint", nullable: true),
                    CurrentTransformers_Phase3_Serial = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    CurrentTransformers_Phase3_AssetId = table.Column<long>(type: "bigint", nullable: true),
                    PotentialTransformers_Phase1_Serial = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    PotentialTransformers_Phase1_AssetId = table.Column<long>(type: "bigint", nullable: true),
                    PotentialTransformers_Phase2_Serial = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    PotentialTransformers_Phase2_AssetId = table.Column<long>(type: "bigint", nullable: true),
                    PotentialTransformers_Phase3_Serial = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    PotentialTransformers_Phase3_AssetId = table.Column<long>(type: "bigint", nullable: true),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    ConcurrencyToken = table.Column<byte[]>(type: "rowversion", rowVersion: true, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SiteDescriptions", x => x.Id);
                    table.ForeignKey(
                        name: "FK_SiteDescriptions_CurrentTransformerVersions_CurrentTransformers_Phase1_AssetId",
                        column: x => x.CurrentTransformers_Phase1_AssetId,
                        principalTable: "CurrentTransformerVersions",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_SiteDescriptions_CurrentTransformerVersions_CurrentTransformers_Phase2_AssetId",
                        column: x => x.CurrentTransformers_Phase2_AssetId,
                        principalTable: "CurrentTransformerVersions",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_SiteDescriptions_CurrentTransformerVersions_CurrentTransformers_Phase3_AssetId",
                        column: x => x.CurrentTransformers_Phase3_AssetId,
                        principalTable: "CurrentTransformerVersions",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_SiteDescriptions_MeterForms_MeterFormId",
                        column: x => x.MeterFormId,
                        principalTable: "MeterForms",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_SiteDescriptions_MeterVersions_Meter_AssetId",
                        column: x => x.Meter_AssetId,
                        principalTable: "MeterVersions",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_SiteDescriptions_PotentialTransformerVersions_PotentialTransformers_Phase1_AssetId",
                        column: x => x.PotentialTransformers_Phase1_AssetId,
                        principalTable: "PotentialTransformerVersions",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_SiteDescriptions_PotentialTransformerVersions_PotentialTransformers_Phase2_AssetId",
                        column: x => x.PotentialTransformers_Phase2_AssetId,
                        principalTable: "PotentialTransformerVersions",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_SiteDescriptions_PotentialTransformerVersions_PotentialTransformers_Phase3_AssetId",
                        column: x => x.PotentialTransformers_Phase3_AssetId,
                        principalTable: "PotentialTransformerVersions",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_SiteDescriptions_ServiceDescription_ServiceDescriptionId",
                        column: x => x.ServiceDescriptionId,
                        principalTable: "ServiceDescription",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_SiteDescriptions_ServiceType_ServiceTypeId",
                        column: x => x.ServiceTypeId,
                        principalTable: "ServiceType",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "Sites",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Name = table.Column<string>(type: "nvarchar(450)", nullable: false),
                    IsEnabled = table.Column<bool>(type: "bit", nullable: false),
                    LatestVersionId = table.Column<long>(type: "bigint", nullable: true),
                    Address_Line1 = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Address_Line2 = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Address_City = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Address_State = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Address_Zip = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Address_Country = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    SetupId = table.Column<long>(type: "bigint", nullable: true),
                    NextTestDate = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: true),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    ConcurrencyToken = table.Column<byte[]>(type: "rowversion", rowVersion: true, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Sites", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Sites_SiteDescriptions_LatestVersionId",
                        column: x => x.LatestVersionId,
                        principalTable: "SiteDescriptions",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_Sites_TestSetups_SetupId",
                        column: x => x.SetupId,
                        principalTable: "TestSetups",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateIndex(
                name: "IX_ComponentManufacturers_Name",
                table: "ComponentManufacturers",
                column: "Name",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_CtBurdenMeasures_MasterTestRecordId",
                table: "CtBurdenMeasures",
                column: "MasterTestRecordId");

            migrationBuilder.CreateIndex(
                name: "IX_CtRatioTestDetail_CtRatioTestMasterId",
                table: "CtRatioTestDetail",
                column: "CtRatioTestMasterId");

            migrationBuilder.CreateIndex(
                name: "IX_CtRatioTests_MasterTestRecordId",
                table: "CtRatioTests",
                column: "MasterTestRecordId");

            migrationBuilder.CreateIndex(
                name: "IX_CurrentTransformers_LatestVersionId",
                table: "CurrentTransformers",
                column: "LatestVersionId");

            migrationBuilder.CreateIndex(
                name: "IX_CurrentTransformers_ManufacturerId",
                table: "CurrentTransformers",
                column: "ManufacturerId");

            migrationBuilder.CreateIndex(
                name: "IX_CurrentTransformerVersions_AccuracyClassLabel",
                table: "CurrentTransformerVersions",
                column: "AccuracyClassLabel");

            migrationBuilder.CreateIndex(
                name: "IX_CurrentTransformerVersions_BurdenClassLabel",
                table: "CurrentTransformerVersions",
                column: "BurdenClassLabel");

            migrationBuilder.CreateIndex(
                name: "IX_CurrentTransformerVersions_ComponentId",
                table: "CurrentTransformerVersions",
                column: "ComponentId");

            migrationBuilder.CreateIndex(
                name: "IX_CustomerDemandIntervalTestGroup_MasterTestRecordId",
                table: "CustomerDemandIntervalTestGroup",
                column: "MasterTestRecordId");

            migrationBuilder.CreateIndex(
                name: "IX_MasterTestRecords_SiteId",
                table: "MasterTestRecords",
                column: "SiteId");

            migrationBuilder.CreateIndex(
                name: "IX_MasterTestRecords_SiteVersionId",
                table: "MasterTestRecords",
                column: "SiteVersionId");

            migrationBuilder.CreateIndex(
                name: "IX_Meters_LatestVersionId",
                table: "Meters",
                column: "LatestVersionId");

            migrationBuilder.CreateIndex(
                name: "IX_Meters_ManufacturerId",
                table: "Meters",
                column: "ManufacturerId");

            migrationBuilder.CreateIndex(
                name: "IX_MeterTests_MasterTestRecordId",
                table: "MeterTests",
                column: "MasterTestRecordId");

            migrationBuilder.CreateIndex(
                name: "IX_MeterTests_PhantomLoadTest_TestGroupId",
                table: "MeterTests",
                column: "PhantomLoadTest_TestGroupId");

            migrationBuilder.CreateIndex(
                name: "IX_MeterTests_TestGroupId",
                table: "MeterTests",
                column: "TestGroupId");

            migrationBuilder.CreateIndex(
                name: "IX_MeterVersions_AccuracyClassLabel",
                table: "MeterVersions",
                column: "AccuracyClassLabel");

            migrationBuilder.CreateIndex(
                name: "IX_MeterVersions_ComponentId",
                table: "MeterVersions",
                column: "ComponentId");

            migrationBuilder.CreateIndex(
                name: "IX_MeterVersions_MeterFormId",
                table: "MeterVersions",
                column: "MeterFormId");

            migrationBuilder.CreateIndex(
                name: "IX_PhantomLoadTestGroup_MasterTestRecordId",
                table: "PhantomLoadTestGroup",
                column: "MasterTestRecordId");

            migrationBuilder.CreateIndex(
                name: "IX_PhantomLoadTestGroup_SetupId",
                table: "PhantomLoadTestGroup",
                column: "SetupId");

            migrationBuilder.CreateIndex(
                name: "IX_PhantomLoadTestSettings_PhantomLoadSetupId",
                table: "PhantomLoadTestSettings",
                column: "PhantomLoadSetupId");

            migrationBuilder.CreateIndex(
                name: "IX_PotentialTransformers_LatestVersionId",
                table: "PotentialTransformers",
                column: "LatestVersionId");

            migrationBuilder.CreateIndex(
                name: "IX_PotentialTransformers_ManufacturerId",
                table: "PotentialTransformers",
                column: "ManufacturerId");

            migrationBuilder.CreateIndex(
                name: "IX_PotentialTransformerVersions_AccuracyClassLabel",
                table: "PotentialTransformerVersions",
                column: "AccuracyClassLabel");

            migrationBuilder.CreateIndex(
                name: "IX_PotentialTransformerVersions_BurdenClassLabel",
                table: "PotentialTransformerVersions",
                column: "BurdenClassLabel");

            migrationBuilder.CreateIndex(
                name: "IX_PotentialTransformerVersions_ComponentId",
                table: "PotentialTransformerVersions",
                column: "ComponentId");

            migrationBuilder.CreateIndex(
                name: "IX_PtBurdenMeasures_MasterTestRecordId",
                table: "PtBurdenMeasures",
                column: "MasterTestRecordId");

            migrationBuilder.CreateIndex(
                name: "IX_PtRatioTestDetail_PtRatioTestMasterId",
                table: "PtRatioTestDetail",
                column: "PtRatioTestMasterId");

            migrationBuilder.CreateIndex(
                name: "IX_PtRatioTests_MasterTestRecordId",
                table: "PtRatioTests",
                column: "MasterTestRecordId");

            migrationBuilder.CreateIndex(
                name: "IX_ServiceDescription_IecServiceTypeId",
                table: "ServiceDescription",
                column: "IecServiceTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_ServiceDescription_LegacyId",
                table: "ServiceDescription",
                column: "LegacyId",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_ServiceDescriptionServiceType_AnsiServiceTypesId",
                table: "ServiceDescriptionServiceType",
                column: "AnsiServiceTypesId");

            migrationBuilder.CreateIndex(
                name: "IX_ServiceType_MeterFormId",
                table: "ServiceType",
                column: "MeterFormId");

            migrationBuilder.CreateIndex(
                name: "IX_SiteDescriptions_CurrentTransformers_Phase1_AssetId",
                table: "SiteDescriptions",
                column: "CurrentTransformers_Phase1_AssetId");

            migrationBuilder.CreateIndex(
                name: "IX_SiteDescriptions_CurrentTransformers_Phase2_AssetId",
                table: "SiteDescriptions",
                column: "CurrentTransformers_Phase2_AssetId");

            migrationBuilder.CreateIndex(
                name: "IX_SiteDescriptions_CurrentTransformers_Phase3_AssetId",
                table: "SiteDescriptions",
                column: "CurrentTransformers_Phase3_AssetId");

            migrationBuilder.CreateIndex(
                name: "IX_SiteDescriptions_Meter_AssetId",
                table: "SiteDescriptions",
                column: "Meter_AssetId");

            migrationBuilder.CreateIndex(
                name: "IX_SiteDescriptions_MeterFormId",
                table: "SiteDescriptions",
                column: "MeterFormId");

            migrationBuilder.CreateIndex(
                name: "IX_SiteDescriptions_PotentialTransformers_Phase1_AssetId",
                table: "SiteDescriptions",
                column: "PotentialTransformers_Phase1_AssetId");

            migrationBuilder.CreateIndex(
                name: "IX_SiteDescriptions_PotentialTransformers_Phase2_AssetId",
                table: "SiteDescriptions",
                column: "PotentialTransformers_Phase2_AssetId");

            migrationBuilder.CreateIndex(
                name: "IX_SiteDescriptions_PotentialTransformers_Phase3_AssetId",
                table: "SiteDescriptions",
                column: "PotentialTransformers_Phase3_AssetId");

            migrationBuilder.CreateIndex(
                name: "IX_SiteDescriptions_ServiceDescriptionId",
                table: "SiteDescriptions",
                column: "ServiceDescriptionId");

            migrationBuilder.CreateIndex(
                name: "IX_SiteDescriptions_ServiceTypeId",
                table: "SiteDescriptions",
                column: "ServiceTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_SiteDescriptions_SiteId",
                table: "SiteDescriptions",
                column: "SiteId");

            migrationBuilder.CreateIndex(
                name: "IX_Sites_LatestVersionId",
                table: "Sites",
                column: "LatestVersionId");

            migrationBuilder.CreateIndex(
                name: "IX_Sites_Name",
                table: "Sites",
                column: "Name",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Sites_SetupId",
                table: "Sites",
                column: "SetupId");

            migrationBuilder.CreateIndex(
                name: "IX_TestSetups_PhantomLoadSetupId",
                table: "TestSetups",
                column: "PhantomLoadSetupId");

            migrationBuilder.AddForeignKey(
                name: "FK_CtBurdenMeasures_MasterTestRecords_MasterTestRecordId",
                table: "CtBurdenMeasures",
                column: "MasterTestRecordId",
                principalTable: "MasterTestRecords",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_CtRatioTestDetail_CtRatioTests_CtRatioTestMasterId",
                table: "CtRatioTestDetail",
                column: "CtRatioTestMasterId",
                principalTable: "CtRatioTests",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_CtRatioTests_MasterTestRecords_MasterTestRecordId",
                table: "CtRatioTests",
                column: "MasterTestRecordId",
                principalTable: "MasterTestRecords",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_CurrentTransformers_CurrentTransformerVersions_LatestVersionId",
                table: "CurrentTransformers",
                column: "LatestVersionId",
                principalTable: "CurrentTransformerVersions",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_CustomerDemandIntervalTestGroup_MasterTestRecords_MasterTestRecordId",
                table: "CustomerDemandIntervalTestGroup",
                column: "MasterTestRecordId",
                principalTable: "MasterTestRecords",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_MasterTestRecords_SiteDescriptions_SiteVersionId",
                table: "MasterTestRecords",
                column: "SiteVersionId",
                principalTable: "SiteDescriptions",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_MasterTestRecords_Sites_SiteId",
                table: "MasterTestRecords",
                column: "SiteId",
                principalTable: "Sites",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_Meters_MeterVersions_LatestVersionId",
                table: "Meters",
                column: "LatestVersionId",
                principalTable: "MeterVersions",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_PotentialTransformers_PotentialTransformerVersions_LatestVersionId",
                table: "PotentialTransformers",
                column: "LatestVersionId",
                principalTable: "PotentialTransformerVersions",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_SiteDescriptions_Sites_SiteId",
                table: "SiteDescriptions",
                column: "SiteId",
                principalTable: "Sites",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.InsertData(
                table: "ComponentManufacturers",
                columns: new[] { "Id", "IsEnabled", "Name" },
                values: new object[] { 1L, true, "ZALDEFEN" });

            migrationBuilder.InsertData(
                table: "ComponentManufacturers",
                columns: new[] { "Id", "IsEnabled", "Name" },
                values: new object[] { 2L, true, "ABB" });

            migrationBuilder.InsertData(
                table: "ComponentManufacturers",
                columns: new[] { "Id", "IsEnabled", "Name" },
                values: new object[] { 3L, true, "Aclara" });

            migrationBuilder.InsertData(
                table: "ComponentManufacturers",
                columns: new[] { "Id", "IsEnabled", "Name" },
                values: new object[] { 4L, true, "Elster" });

            migrationBuilder.InsertData(
                table: "ComponentManufacturers",
                columns: new[] { "Id", "IsEnabled", "Name" },
                values: new object[] { 5L, true, "General Electric" });

            migrationBuilder.InsertData(
                table: "ComponentManufacturers",
                columns: new[] { "Id", "IsEnabled", "Name" },
                values: new object[] { 6L, true, "Itron" });

            migrationBuilder.InsertData(
                table: "ComponentManufacturers",
                columns: new[] { "Id", "IsEnabled", "Name" },
                values: new object[] { 7L, true, "Landis+Gyr" });

            migrationBuilder.InsertData(
                table: "ComponentManufacturers",
                columns: new[] { "Id", "IsEnabled", "Name" },
                values: new object[] { 8L, true, "Schneider Electric" });

            migrationBuilder.InsertData(
                table: "ComponentManufacturers",
                columns: new[] { "Id", "IsEnabled", "Name" },
                values: new object[] { 9L, true, "Sensus" });

            migrationBuilder.InsertData(
                table: "ComponentManufacturers",
                columns: new[] { "Id", "IsEnabled", "Name" },
                values: new object[] { 10L, true, "Siemens" });

            migrationBuilder.InsertData(
                table: "CurrentTransformerAccuracyClasses",
                columns: new[] { "Label", "LoVariance", "LowCurrentRange", "Variance" },
                values: new object[] { "1.2", 0.024, 10, 0.012 });

            migrationBuilder.InsertData(
                table: "CurrentTransformerAccuracyClasses",
                columns: new[] { "Label", "LoVariance", "LowCurrentRange", "Variance" },
                values: new object[] { "0.6", 0.012, 10, 0.0060000000000000001 });

            migrationBuilder.InsertData(
                table: "CurrentTransformerAccuracyClasses",
                columns: new[] { "Label", "LoVariance", "LowCurrentRange", "Variance" },
                values: new object[] { "0.3", 0.0060000000000000001, 10, 0.0030000000000000001 });

            migrationBuilder.InsertData(
                table: "CurrentTransformerAccuracyClasses",
                columns: new[] { "Label", "LoVariance", "LowCurrentRange", "Variance" },
                values: new object[] { "0.3S", 0.0030000000000000001, 5, 0.0030000000000000001 });

            migrationBuilder.InsertData(
                table: "CurrentTransformerAccuracyClasses",
                columns: new[] { "Label", "LoVariance", "LowCurrentRange", "Variance" },
                values: new object[] { "0.15", 0.0030000000000000001, 5, 0.0015 });

            migrationBuilder.InsertData(
                table: "CurrentTransformerAccuracyClasses",
                columns: new[] { "Label", "LoVariance", "LowCurrentRange", "Variance" },
                values: new object[] { "0.15S", 0.0015, 5, 0.0015 });

            migrationBuilder.InsertData(
                table: "CurrentTransformerAccuracyClasses",
                columns: new[] { "Label", "LoVariance", "LowCurrentRange", "Variance" },
                values: new object[] { "2.4", 0.048000000000000001, 10, 0.024 });

            migrationBuilder.InsertData(
                table: "CurrentTransformerBurdenClasses",
                columns: new[] { "Label", "Impedance", "PowerFactor", "VoltAmps" },
                values: new object[] { "0.1", 0.10000000000000001, 0.90000000000000002, 2.5 });

            migrationBuilder.InsertData(
                table: "CurrentTransformerBurdenClasses",
                columns: new[] { "Label", "Impedance", "PowerFactor", "VoltAmps" },
                values: new object[] { "0.2", 0.20000000000000001, 0.90000000000000002, 5.0 });

            migrationBuilder.InsertData(
                table: "CurrentTransformerBurdenClasses",
                columns: new[] { "Label", "Impedance", "PowerFactor", "VoltAmps" },
                values: new object[] { "0.3", 0.29999999999999999, 0.90000000000000002, 7.5 });

            migrationBuilder.InsertData(
                table: "CurrentTransformerBurdenClasses",
                columns: new[] { "Label", "Impedance", "PowerFactor", "VoltAmps" },
                values: new object[] { "0.5", 0.5, 0.90000000000000002, 12.5 });

            migrationBuilder.InsertData(
                table: "CurrentTransformerBurdenClasses",
                columns: new[] { "Label", "Impedance", "PowerFactor", "VoltAmps" },
                values: new object[] { "0.9", 0.90000000000000002, 0.90000000000000002, 22.5 });

            migrationBuilder.InsertData(
                table: "CurrentTransformerBurdenClasses",
                columns: new[] { "Label", "Impedance", "PowerFactor", "VoltAmps" },
                values: new object[] { "1", 1.0, 0.90000000000000002, 25.0 });

            migrationBuilder.InsertData(
                table: "CurrentTransformerBurdenClasses",
                columns: new[] { "Label", "Impedance", "PowerFactor", "VoltAmps" },
                values: new object[] { "1.8", 1.8, 0.90000000000000002, 45.0 });

            migrationBuilder.InsertData(
                table: "CurrentTransformerBurdenClasses",
                columns: new[] { "Label", "Impedance", "PowerFactor", "VoltAmps" },
                values: new object[] { "2", 2.0, 0.90000000000000002, 50.0 });

            migrationBuilder.InsertData(
                table: "CurrentTransformers",
                columns: new[] { "Id", "Created", "IsEnabled", "IsFactory", "LatestVersionId", "ManufacturerId" },
                values: new object[] { 10000L, new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)), true, true, null, 1L });

            migrationBuilder.InsertData(
                table: "CurrentTransformerVersions",
                columns: new[] { "Id", "AccuracyClassLabel", "BurdenClassLabel", "CatalogNumber", "ComponentId", "Created", "Frequency", "Model", "NameplateRatio", "RatingFactor", "Standard" },
                values: new object[] { 10000L, "0.3", "0.2", "", 10000L, new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)), 60.0, "", 40.0, 3.0, 1 });

            migrationBuilder.InsertData(
                table: "Meters",
                columns: new[] { "Id", "Created", "IsEnabled", "IsFactory", "LatestVersionId", "ManufacturerId" },
                values: new object[] { 10000L, new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)), true, true, null, 1L });

            migrationBuilder.InsertData(
                table: "MeterAccuracyClasses",
                columns: new[] { "Label", "Variance" },
                values: new object[] { "2", 0.02 });

            migrationBuilder.InsertData(
                table: "MeterAccuracyClasses",
                columns: new[] { "Label", "Variance" },
                values: new object[] { "1", 0.01 });

            migrationBuilder.InsertData(
                table: "MeterAccuracyClasses",
                columns: new[] { "Label", "Variance" },
                values: new object[] { "0.5", 0.0050000000000000001 });

            migrationBuilder.InsertData(
                table: "MeterAccuracyClasses",
                columns: new[] { "Label", "Variance" },
                values: new object[] { "0.2", 0.002 });

            migrationBuilder.InsertData(
                table: "MeterAccuracyClasses",
                columns: new[] { "Label", "Variance" },
                values: new object[] { "0.1", 0.001 });

            migrationBuilder.InsertData(
                table: "PotentialTransformers",
                columns: new[] { "Id", "Created", "IsEnabled", "IsFactory", "LatestVersionId", "ManufacturerId" },
                values: new object[] { 10000L, new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)), true, true, null, 1L });

            migrationBuilder.InsertData(
                table: "PotentialTransformerAccuracyClasses",
                columns: new[] { "Label", "Variance" },
                values: new object[] { "1.2", 0.012 });

            migrationBuilder.InsertData(
                table: "PotentialTransformerAccuracyClasses",
                columns: new[] { "Label", "Variance" },
                values: new object[] { "0.6", 0.0060000000000000001 });

            migrationBuilder.InsertData(
                table: "PotentialTransformerAccuracyClasses",
                columns: new[] { "Label", "Variance" },
                values: new object[] { "0.3", 0.0030000000000000001 });

            migrationBuilder.InsertData(
                table: "PotentialTransformerAccuracyClasses",
                columns: new[] { "Label", "Variance" },
                values: new object[] { "0.15", 0.0015 });

            migrationBuilder.InsertData(
                table: "PotentialTransformerBurdenClasses",
                columns: new[] { "Label", "HiVoltageImpedance", "LoVoltageImpedance", "PowerFactor", "VoltAmps" },
                values: new object[] { "W", 1152.0, 384.0, 0.10000000000000001, 12.5 });

            migrationBuilder.InsertData(
                table: "PotentialTransformerBurdenClasses",
                columns: new[] { "Label", "HiVoltageImpedance", "LoVoltageImpedance", "PowerFactor", "VoltAmps" },
                values: new object[] { "X", 576.0, 192.0, 0.69999999999999996, 25.0 });

            migrationBuilder.InsertData(
                table: "PotentialTransformerBurdenClasses",
                columns: new[] { "Label", "HiVoltageImpedance", "LoVoltageImpedance", "PowerFactor", "VoltAmps" },
                values: new object[] { "M", 411.0, 137.0, 0.20000000000000001, 35.0 });

            migrationBuilder.InsertData(
                table: "PotentialTransformerBurdenClasses",
                columns: new[] { "Label", "HiVoltageImpedance", "LoVoltageImpedance", "PowerFactor", "VoltAmps" },
                values: new object[] { "Y", 192.0, 64.0, 0.84999999999999998, 75.0 });

            migrationBuilder.InsertData(
                table: "PotentialTransformerBurdenClasses",
                columns: new[] { "Label", "HiVoltageImpedance", "LoVoltageImpedance", "PowerFactor", "VoltAmps" },
                values: new object[] { "Z", 72.0, 24.0, 0.84999999999999998, 200.0 });

            migrationBuilder.InsertData(
                table: "PotentialTransformerBurdenClasses",
                columns: new[] { "Label", "HiVoltageImpedance", "LoVoltageImpedance", "PowerFactor", "VoltAmps" },
                values: new object[] { "ZZ", 36.0, 12.0, 0.84999999999999998, 400.0 });

            migrationBuilder.InsertData(
                table: "PotentialTransformerVersions",
                columns: new[] { "Id", "AccuracyClassLabel", "BurdenClassLabel", "CatalogNumber", "ComponentId", "Created", "Frequency", "Model", "NameplateRatio", "RatedVoltage", "Standard" },
                values: new object[] { 10000L, "0.3", "W", "", 10000L, new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)), 60.0, "", 2.0, 240.0, 1 });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 1L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 2L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 3L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 4L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 5L, null, true, true });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 6L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 8L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 9L, null, true, true });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 10L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 11L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 12L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 13L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 14L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 15L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 16L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 17L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 25L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 26L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 29L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 35L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 36L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 39L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 45L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 46L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 56L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 66L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 76L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterForms",
                columns: new[] { "Id", "CustomName", "SupportsAnsi", "SupportsIec" },
                values: new object[] { 48L, null, true, false });

            migrationBuilder.InsertData(
                table: "MeterVersions",
                columns: new[] { "Id", "AccuracyClassLabel", "CatalogNumber", "Class", "ComponentId", "Created", "DemandPeriod", "Frequency", "IsTransformerRated", "Kt", "MeterFormId", "Model", "Standard", "Voltage" },
                values: new object[] { 10000L, "2", "", 20, 10000L, new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)), new TimeSpan(0, 0, 15, 0, 0), 60.0, true, 1.8, 9L, "", 1, 120.0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1001L, "1PH", "", 1L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1002L, "1PH-3W", "", 2L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1003L, "1PH", "", 3L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1004L, "1PH-3W", "", 4L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1005L, "3W-NETWORK", "", 5L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1006L, "4W-WYE", "", 6L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1008L, "4W-DELTA", "", 8L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1009L, "4W-WYE", "", 9L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1010L, "4W-WYE", "", 10L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1011L, "4W-DELTA", "", 11L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1012L, "3W-NETWORK", "", 12L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1013L, "3W-NETWORK", "", 13L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1014L, "4W-WYE", "", 14L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1015L, "4W-DELTA", "", 15L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1016L, "4W-WYE", "", 16L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1017L, "4W-DELTA", "", 17L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1025L, "3W-NETWORK", "", 25L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1026L, "3W-NETWORK", "", 26L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1029L, "4W-WYE", "", 29L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1035L, "3W-NETWORK", "", 35L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1036L, "4W-WYE", "", 36L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1039L, "4W-WYE", "", 39L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1045L, "3W-NETWORK", "", 45L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1046L, "4W-WYE", "", 46L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1056L, "3W-NETWORK", "", 56L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1066L, "3W-NETWORK", "", 66L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 1076L, "4W-WYE", "", 76L, 0 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 2005L, "3P3W", "", 5L, 1 });

            migrationBuilder.InsertData(
                table: "ServiceType",
                columns: new[] { "Id", "AnsiName", "CustomName", "MeterFormId", "Standard" },
                values: new object[] { 2009L, "3P4W", "", 9L, 1 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 1L, null, null, false, "S000F01", "1S 1PH", (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, 30.0, 0.0, 0.0, 0.0, 0.0, 0.0, 120.0, 0.0, 0.0, 0.0, 0.0, 0.0, 30.0, 0.0, 0.0, 0.0, 0.0, 0.0, (byte)160, (byte)0, (byte)0, 120.0, 0.0, 0.0, 0.0, 0.0, 0.0, (byte)161, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 2L, null, null, false, "S000F02", "2S 1PH-3W", (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, 30.0, 0.0, 0.0, 0.0, 0.0, 0.0, 240.0, 0.0, 0.0, 0.0, 0.0, 0.0, 30.0, 0.0, 0.0, 0.0, 0.0, 0.0, (byte)160, (byte)0, (byte)0, 240.0, 0.0, 0.0, 0.0, 0.0, 0.0, (byte)171, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 3L, null, null, true, "S000F03", "3S 1PH TR", (byte)160, (byte)0, (byte)0, (byte)160, (byte)0, (byte)0, 2.5, 0.0, 0.0, 0.0, 0.0, 0.0, 120.0, 0.0, 0.0, 0.0, 0.0, 0.0, 2.5, 0.0, 0.0, 0.0, 0.0, 0.0, (byte)160, (byte)0, (byte)0, 120.0, 0.0, 0.0, 0.0, 0.0, 0.0, (byte)161, (byte)0, (byte)0, (byte)161, (byte)0, (byte)0, (byte)161, (byte)0, (byte)0 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 4L, null, null, true, "S000F04", "4S 1PH-3W TR", (byte)160, (byte)0, (byte)0, (byte)160, (byte)0, (byte)0, 2.5, 0.0, 0.0, 0.0, 0.0, 0.0, 240.0, 0.0, 0.0, 0.0, 0.0, 0.0, 2.5, 0.0, 0.0, 0.0, 0.0, 0.0, (byte)160, (byte)0, (byte)0, 240.0, 0.0, 0.0, 0.0, 0.0, 0.0, (byte)171, (byte)0, (byte)0, (byte)171, (byte)0, (byte)0, (byte)171, (byte)0, (byte)0 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 5L, null, 2005L, true, "S000F05", "5S 3W-NETWORK TR", (byte)160, (byte)0, (byte)192, (byte)160, (byte)0, (byte)192, 2.5, 0.0, 0.0, 0.0, 2.5, 120.0, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, 2.5, 0.0, 0.0, 0.0, 2.5, 120.0, (byte)160, (byte)0, (byte)192, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, (byte)171, (byte)0, (byte)203, (byte)171, (byte)0, (byte)203, (byte)171, (byte)0, (byte)203 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 6L, null, null, true, "S000F06", "6S 4W-WYE TR", (byte)160, (byte)176, (byte)192, (byte)160, (byte)176, (byte)192, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, (byte)160, (byte)176, (byte)192, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 8L, null, null, true, "S000F08", "8S 4W-DELTA TR", (byte)160, (byte)176, (byte)192, (byte)160, (byte)176, (byte)192, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, 120.0, 0.0, 208.0, 270.0, 120.0, 180.0, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, (byte)160, (byte)176, (byte)192, 120.0, 0.0, 208.0, 270.0, 120.0, 180.0, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 9L, null, 2009L, true, "S000F09", "9S 4W-WYE TR", (byte)160, (byte)176, (byte)192, (byte)160, (byte)176, (byte)192, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, (byte)160, (byte)176, (byte)192, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 10L, null, null, true, "S000F10", "10S 4W-WYE TR", (byte)160, (byte)176, (byte)192, (byte)160, (byte)176, (byte)192, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, (byte)160, (byte)176, (byte)192, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 11L, null, null, true, "S000F11", "11S 4W-DELTA TR", (byte)160, (byte)176, (byte)192, (byte)160, (byte)176, (byte)192, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, 120.0, 0.0, 208.0, 270.0, 120.0, 180.0, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, (byte)160, (byte)176, (byte)192, 120.0, 0.0, 208.0, 270.0, 120.0, 180.0, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 12L, null, null, false, "S000F12", "12S 3W-NETWORK", (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, 30.0, 0.0, 0.0, 0.0, 30.0, 120.0, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, 30.0, 0.0, 0.0, 0.0, 30.0, 120.0, (byte)160, (byte)0, (byte)192, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, (byte)171, (byte)0, (byte)203, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 13L, null, null, false, "S000F13", "13S 3W-NETWORK", (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, 30.0, 0.0, 0.0, 0.0, 30.0, 120.0, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, 30.0, 0.0, 0.0, 0.0, 30.0, 120.0, (byte)160, (byte)0, (byte)192, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, (byte)171, (byte)0, (byte)203, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 14L, null, null, false, "S000F14", "14S 4W-WYE", (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, 30.0, 0.0, 30.0, 240.0, 30.0, 120.0, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, 30.0, 0.0, 30.0, 240.0, 30.0, 120.0, (byte)160, (byte)176, (byte)192, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, (byte)161, (byte)177, (byte)193, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 15L, null, null, false, "S000F15", "15S 4W-DELTA", (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, 30.0, 0.0, 30.0, 240.0, 30.0, 120.0, 120.0, 0.0, 208.0, 270.0, 120.0, 180.0, 30.0, 0.0, 30.0, 240.0, 30.0, 120.0, (byte)160, (byte)176, (byte)192, 120.0, 0.0, 208.0, 270.0, 120.0, 180.0, (byte)161, (byte)177, (byte)193, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 16L, null, null, false, "S000F16", "16S 4W-WYE", (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, 30.0, 0.0, 30.0, 240.0, 30.0, 120.0, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, 30.0, 0.0, 30.0, 240.0, 30.0, 120.0, (byte)160, (byte)176, (byte)192, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, (byte)161, (byte)177, (byte)193, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 17L, null, null, false, "S000F17", "17S 4W-DELTA", (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, 30.0, 0.0, 30.0, 240.0, 30.0, 120.0, 120.0, 0.0, 208.0, 270.0, 120.0, 180.0, 30.0, 0.0, 30.0, 240.0, 30.0, 120.0, (byte)160, (byte)176, (byte)192, 120.0, 0.0, 208.0, 270.0, 120.0, 180.0, (byte)161, (byte)177, (byte)193, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 25L, null, null, false, "S000F25", "25S 3W-NETWORK", (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, 30.0, 0.0, 0.0, 0.0, 30.0, 120.0, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, 30.0, 0.0, 0.0, 0.0, 30.0, 120.0, (byte)160, (byte)0, (byte)192, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, (byte)171, (byte)0, (byte)203, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 26L, null, null, true, "S000F26", "26S 3W-NETWORK TR", (byte)160, (byte)0, (byte)192, (byte)160, (byte)0, (byte)192, 2.5, 0.0, 0.0, 0.0, 2.5, 120.0, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, 2.5, 0.0, 0.0, 0.0, 2.5, 120.0, (byte)160, (byte)0, (byte)192, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, (byte)171, (byte)0, (byte)203, (byte)171, (byte)0, (byte)203, (byte)171, (byte)0, (byte)203 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 29L, null, null, true, "S000F29", "29S 4W-WYE TR", (byte)160, (byte)176, (byte)192, (byte)160, (byte)176, (byte)192, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, (byte)160, (byte)176, (byte)192, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 35L, null, null, true, "S000F35", "35S 3W-NETWORK TR", (byte)160, (byte)0, (byte)192, (byte)160, (byte)0, (byte)192, 2.5, 0.0, 0.0, 0.0, 2.5, 120.0, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, 2.5, 0.0, 0.0, 0.0, 2.5, 120.0, (byte)160, (byte)0, (byte)192, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, (byte)171, (byte)0, (byte)203, (byte)171, (byte)0, (byte)203, (byte)171, (byte)0, (byte)203 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 36L, null, null, true, "S000F36", "36S 4W-WYE TR", (byte)160, (byte)176, (byte)192, (byte)160, (byte)176, (byte)192, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, (byte)160, (byte)176, (byte)192, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 39L, null, null, true, "S000F39", "39S 4W-WYE TR", (byte)160, (byte)176, (byte)192, (byte)160, (byte)176, (byte)192, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, (byte)160, (byte)176, (byte)192, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 45L, null, null, true, "S000F45", "45S 3W-NETWORK TR", (byte)160, (byte)0, (byte)192, (byte)160, (byte)0, (byte)192, 2.5, 0.0, 0.0, 0.0, 2.5, 120.0, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, 2.5, 0.0, 0.0, 0.0, 2.5, 120.0, (byte)160, (byte)0, (byte)192, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, (byte)171, (byte)0, (byte)203, (byte)171, (byte)0, (byte)203, (byte)171, (byte)0, (byte)203 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 46L, null, null, true, "S000F46", "46S 4W-WYE TR", (byte)160, (byte)176, (byte)192, (byte)160, (byte)176, (byte)192, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, (byte)160, (byte)176, (byte)192, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 56L, null, null, true, "S000F56", "56S 3W-NETWORK TR", (byte)160, (byte)0, (byte)192, (byte)160, (byte)0, (byte)192, 2.5, 0.0, 0.0, 0.0, 2.5, 120.0, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, 2.5, 0.0, 0.0, 0.0, 2.5, 120.0, (byte)160, (byte)0, (byte)192, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, (byte)171, (byte)0, (byte)203, (byte)171, (byte)0, (byte)203, (byte)171, (byte)0, (byte)203 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 66L, null, null, true, "S000F66", "66S 3W-NETWORK TR", (byte)160, (byte)0, (byte)192, (byte)160, (byte)0, (byte)192, 2.5, 0.0, 0.0, 0.0, 2.5, 120.0, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, 2.5, 0.0, 0.0, 0.0, 2.5, 120.0, (byte)160, (byte)0, (byte)192, 240.0, 30.0, 0.0, 0.0, 240.0, 90.0, (byte)171, (byte)0, (byte)203, (byte)171, (byte)0, (byte)203, (byte)171, (byte)0, (byte)203 });

            migrationBuilder.InsertData(
                table: "ServiceDescription",
                columns: new[] { "Id", "CustomName", "IecServiceTypeId", "IsTransformerRated", "LegacyId", "Name", "CtPrimaryLabels_Phase1", "CtPrimaryLabels_Phase2", "CtPrimaryLabels_Phase3", "CtSecondaryLabels_Phase1", "CtSecondaryLabels_Phase2", "CtSecondaryLabels_Phase3", "DriveCurrent_Phase1_Magnitude", "DriveCurrent_Phase1_Phase", "DriveCurrent_Phase2_Magnitude", "DriveCurrent_Phase2_Phase", "DriveCurrent_Phase3_Magnitude", "DriveCurrent_Phase3_Phase", "DriveVoltage_Phase1_Magnitude", "DriveVoltage_Phase1_Phase", "DriveVoltage_Phase2_Magnitude", "DriveVoltage_Phase2_Phase", "DriveVoltage_Phase3_Magnitude", "DriveVoltage_Phase3_Phase", "MeterCurrent_Phase1_Magnitude", "MeterCurrent_Phase1_Phase", "MeterCurrent_Phase2_Magnitude", "MeterCurrent_Phase2_Phase", "MeterCurrent_Phase3_Magnitude", "MeterCurrent_Phase3_Phase", "MeterCurrentLabels_Phase1", "MeterCurrentLabels_Phase2", "MeterCurrentLabels_Phase3", "MeterVoltage_Phase1_Magnitude", "MeterVoltage_Phase1_Phase", "MeterVoltage_Phase2_Magnitude", "MeterVoltage_Phase2_Phase", "MeterVoltage_Phase3_Magnitude", "MeterVoltage_Phase3_Phase", "MeterVoltageLabels_Phase1", "MeterVoltageLabels_Phase2", "MeterVoltageLabels_Phase3", "PtPrimaryLabels_Phase1", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3", "PtSecondaryLabels_Phase1", "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3" },
                values: new object[] { 76L, null, null, true, "S000F76", "76S 4W-WYE TR", (byte)160, (byte)176, (byte)192, (byte)160, (byte)176, (byte)192, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, 2.5, 0.0, 2.5, 240.0, 2.5, 120.0, (byte)160, (byte)176, (byte)192, 120.0, 0.0, 120.0, 240.0, 120.0, 120.0, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193, (byte)161, (byte)177, (byte)193 });

            migrationBuilder.InsertData(
                table: "PhantomLoadSetups",
                columns: new[] { "Id", "ConcurrencyToken", "Created", "IsEnabled", "IsFactory", "Name" },
                values: new object[] { 1L, null, new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)), true, true, "ANSI 2.5 AMP FL, PF, LL" });

            migrationBuilder.InsertData(
                table: "PhantomLoadSetups",
                columns: new[] { "Id", "ConcurrencyToken", "Created", "IsEnabled", "IsFactory", "Name" },
                values: new object[] { 2L, null, new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)), true, true, "ANSI 5.0 AMP FL, PF, LL" });

            migrationBuilder.InsertData(
                table: "PhantomLoadSetups",
                columns: new[] { "Id", "ConcurrencyToken", "Created", "IsEnabled", "IsFactory", "Name" },
                values: new object[] { 3L, null, new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)), true, true, "ANSI 30 AMP FL, PF, LL" });

            migrationBuilder.InsertData(
                table: "PhantomLoadSetups",
                columns: new[] { "Id", "ConcurrencyToken", "Created", "IsEnabled", "IsFactory", "Name" },
                values: new object[] { 4L, null, new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)), true, true, "ANSI 50 AMP FL, PF, LL" });

            migrationBuilder.InsertData(
                table: "TestSetups",
                columns: new[] { "Id", "Created", "CtMaxBurden", "CtTestMode", "DemandInterval", "DoCtBurdenMeasure", "DoCtRatioTest", "DoCustomerLoadTest", "DoDemandTest", "DoOverallTest", "DoPhantomLoadTest", "DoPtBurdenMeasure", "DoPtRatioTest", "EnergyTestMode", "IsEnabled", "IsFactory", "Name", "PtMaxBurden", "PtTestMode", "SyncToTimeClock", "TestRevs", "TestTime" },
                values: new object[] { 1L, new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)), 0.0, 1, new TimeSpan(0, 0, 15, 0, 0), false, true, true, false, true, false, false, false, 26, true, true, "Default 1", 0.0, 1, false, 0, new TimeSpan(0, 0, 0, 30, 0) });

            migrationBuilder.InsertData(
                table: "TestSetups",
                columns: new[] { "Id", "Created", "CtMaxBurden", "CtTestMode", "DemandInterval", "DoCtBurdenMeasure", "DoCtRatioTest", "DoCustomerLoadTest", "DoDemandTest", "DoOverallTest", "DoPhantomLoadTest", "DoPtBurdenMeasure", "DoPtRatioTest", "EnergyTestMode", "IsEnabled", "IsFactory", "Name", "PtMaxBurden", "PtTestMode", "SyncToTimeClock", "TestRevs", "TestTime" },
                values: new object[] { 2L, new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)), 0.0, 1, new TimeSpan(0, 0, 15, 0, 0), true, true, true, false, true, false, false, false, 26, true, true, "Default 2", 0.0, 1, false, 0, new TimeSpan(0, 0, 0, 30, 0) });

            migrationBuilder.InsertData(
                table: "Sites",
                columns: new[] { "Id", "Created", "IsEnabled", "LatestVersionId", "Name", "SetupId" },
                values: new object[] { 1L, new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)), true, null, "ZALDEFEN", 1L });

            migrationBuilder.InsertData(
                table: "SiteDescriptions",
                columns: new[] { "Id", "AccountNumber", "BillingMultiplier", "Created", "Customer", "MeterFormId", "ServiceDescriptionId", "ServiceTypeId", "SiteId", "Telephone" },
                values: new object[] { 1L, "", 1.0, new DateTimeOffset(new DateTime(2021, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), new TimeSpan(0, 0, 0, 0, 0)), "", 9L, 9L, 1009L, 1L, "" });

            migrationBuilder.InsertData(
                table: "PhantomLoadTestSettings",
                columns: new[] { "Id", "Current", "Deliver", "EnergyMode", "Label", "MeterTestErrorLimits", "PfLead", "PhantomLoadSetupId", "Phases", "PowerFactor", "Pulses", "Rotation", "TestIndex", "Time", "Voltage" },
                values: new object[] { 1L, 2.5, true, 26, "FL", 1.0, false, 1L, (byte)7, 1.0, 10, 0, 1, new TimeSpan(0, 0, 0, 30, 0), 120.0 });

            migrationBuilder.InsertData(
                table: "PhantomLoadTestSettings",
                columns: new[] { "Id", "Current", "Deliver", "EnergyMode", "Label", "MeterTestErrorLimits", "PfLead", "PhantomLoadSetupId", "Phases", "PowerFactor", "Pulses", "Rotation", "TestIndex", "Time", "Voltage" },
                values: new object[] { 2L, 2.5, true, 26, "FL PF", 1.0, false, 1L, (byte)7, 0.5, 10, 0, 2, new TimeSpan(0, 0, 0, 30, 0), 120.0 });

            migrationBuilder.InsertData(
                table: "PhantomLoadTestSettings",
                columns: new[] { "Id", "Current", "Deliver", "EnergyMode", "Label", "MeterTestErrorLimits", "PfLead", "PhantomLoadSetupId", "Phases", "PowerFactor", "Pulses", "Rotation", "TestIndex", "Time", "Voltage" },
                values: new object[] { 3L, 0.25, true, 26, "LL", 1.0, false, 1L, (byte)7, 1.0, 10, 0, 3, new TimeSpan(0, 0, 0, 30, 0), 120.0 });

            migrationBuilder.InsertData(
                table: "PhantomLoadTestSettings",
                columns: new[] { "Id", "Current", "Deliver", "EnergyMode", "Label", "MeterTestErrorLimits", "PfLead", "PhantomLoadSetupId", "Phases", "PowerFactor", "Pulses", "Rotation", "TestIndex", "Time", "Voltage" },
                values: new object[] { 4L, 5.0, true, 26, "FL", 1.0, false, 2L, (byte)7, 1.0, 10, 0, 1, new TimeSpan(0, 0, 0, 30, 0), 120.0 });

            migrationBuilder.InsertData(
                table: "PhantomLoadTestSettings",
                columns: new[] { "Id", "Current", "Deliver", "EnergyMode", "Label", "MeterTestErrorLimits", "PfLead", "PhantomLoadSetupId", "Phases", "PowerFactor", "Pulses", "Rotation", "TestIndex", "Time", "Voltage" },
                values: new object[] { 5L, 5.0, true, 26, "FL PF", 1.0, false, 2L, (byte)7, 0.5, 10, 0, 2, new TimeSpan(0, 0, 0, 30, 0), 120.0 });

            migrationBuilder.InsertData(
                table: "PhantomLoadTestSettings",
                columns: new[] { "Id", "Current", "Deliver", "EnergyMode", "Label", "MeterTestErrorLimits", "PfLead", "PhantomLoadSetupId", "Phases", "PowerFactor", "Pulses", "Rotation", "TestIndex", "Time", "Voltage" },
                values: new object[] { 6L, 0.5, true, 26, "LL", 1.0, false, 2L, (byte)7, 1.0, 10, 0, 3, new TimeSpan(0, 0, 0, 30, 0), 120.0 });

            migrationBuilder.InsertData(
                table: "PhantomLoadTestSettings",
                columns: new[] { "Id", "Current", "Deliver", "EnergyMode", "Label", "MeterTestErrorLimits", "PfLead", "PhantomLoadSetupId", "Phases", "PowerFactor", "Pulses", "Rotation", "TestIndex", "Time", "Voltage" },
                values: new object[] { 7L, 30.0, true, 26, "FL", 1.0, false, 3L, (byte)7, 1.0, 10, 0, 1, new TimeSpan(0, 0, 0, 30, 0), 120.0 });

            migrationBuilder.InsertData(
                table: "PhantomLoadTestSettings",
                columns: new[] { "Id", "Current", "Deliver", "EnergyMode", "Label", "MeterTestErrorLimits", "PfLead", "PhantomLoadSetupId", "Phases", "PowerFactor", "Pulses", "Rotation", "TestIndex", "Time", "Voltage" },
                values: new object[] { 8L, 30.0, true, 26, "FL PF", 1.0, false, 3L, (byte)7, 0.5, 10, 0, 2, new TimeSpan(0, 0, 0, 30, 0), 120.0 });

            migrationBuilder.InsertData(
                table: "PhantomLoadTestSettings",
                columns: new[] { "Id", "Current", "Deliver", "EnergyMode", "Label", "MeterTestErrorLimits", "PfLead", "PhantomLoadSetupId", "Phases", "PowerFactor", "Pulses", "Rotation", "TestIndex", "Time", "Voltage" },
                values: new object[] { 9L, 3.0, true, 26, "LL", 1.0, false, 3L, (byte)7, 1.0, 10, 0, 3, new TimeSpan(0, 0, 0, 30, 0), 120.0 });

            migrationBuilder.InsertData(
                table: "PhantomLoadTestSettings",
                columns: new[] { "Id", "Current", "Deliver", "EnergyMode", "Label", "MeterTestErrorLimits", "PfLead", "PhantomLoadSetupId", "Phases", "PowerFactor", "Pulses", "Rotation", "TestIndex", "Time", "Voltage" },
                values: new object[] { 10L, 50.0, true, 26, "FL", 1.0, false, 4L, (byte)7, 1.0, 10, 0, 1, new TimeSpan(0, 0, 0, 30, 0), 120.0 });

            migrationBuilder.InsertData(
                table: "PhantomLoadTestSettings",
                columns: new[] { "Id", "Current", "Deliver", "EnergyMode", "Label", "MeterTestErrorLimits", "PfLead", "PhantomLoadSetupId", "Phases", "PowerFactor", "Pulses", "Rotation", "TestIndex", "Time", "Voltage" },
                values: new object[] { 11L, 50.0, true, 26, "FL PF", 1.0, false, 4L, (byte)7, 0.5, 10, 0, 2, new TimeSpan(0, 0, 0, 30, 0), 120.0 });

            migrationBuilder.InsertData(
                table: "PhantomLoadTestSettings",
                columns: new[] { "Id", "Current", "Deliver", "EnergyMode", "Label", "MeterTestErrorLimits", "PfLead", "PhantomLoadSetupId", "Phases", "PowerFactor", "Pulses", "Rotation", "TestIndex", "Time", "Voltage" },
                values: new object[] { 12L, 5.0, true, 26, "LL", 1.0, false, 4L, (byte)7, 1.0, 10, 0, 3, new TimeSpan(0, 0, 0, 30, 0), 120.0 });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 1L, 1001L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 2L, 1002L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 3L, 1003L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 4L, 1004L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 5L, 1005L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 6L, 1006L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 8L, 1008L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 9L, 1009L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 10L, 1010L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 11L, 1011L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 12L, 1012L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 13L, 1013L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 14L, 1014L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 15L, 1015L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 16L, 1016L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 17L, 1017L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 25L, 1025L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 26L, 1026L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 29L, 1029L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 35L, 1035L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 36L, 1036L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 39L, 1039L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 45L, 1045L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 46L, 1046L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 56L, 1056L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 66L, 1066L });

            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 76L, 1076L });

            migrationBuilder.UpdateData(
                table: "CurrentTransformers",
                keyColumn: "Id",
                keyValue: 10000L,
                column: "LatestVersionId",
                value: 10000L);

            migrationBuilder.UpdateData(
                table: "Meters",
                keyColumn: "Id",
                keyValue: 10000L,
                column: "LatestVersionId",
                value: 10000L);

            migrationBuilder.UpdateData(
                table: "PotentialTransformers",
                keyColumn: "Id",
                keyValue: 10000L,
                column: "LatestVersionId",
                value: 10000L);

            migrationBuilder.UpdateData(
                table: "Sites",
                keyColumn: "Id",
                keyValue: 1L,
                column: "LatestVersionId",
                value: 1L);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_CurrentTransformerVersions_CurrentTransformers_ComponentId",
                table: "CurrentTransformerVersions");

            migrationBuilder.DropForeignKey(
                name: "FK_MeterVersions_Meters_ComponentId",
                table: "MeterVersions");

            migrationBuilder.DropForeignKey(
                name: "FK_PotentialTransformerVersions_PotentialTransformers_ComponentId",
                table: "PotentialTransformerVersions");

            migrationBuilder.DropForeignKey(
                name: "FK_SiteDescriptions_MeterVersions_Meter_AssetId",
                table: "SiteDescriptions");

            migrationBuilder.DropForeignKey(
                name: "FK_ServiceDescription_ServiceType_IecServiceTypeId",
                table: "ServiceDescription");

            migrationBuilder.DropForeignKey(
                name: "FK_SiteDescriptions_ServiceType_ServiceTypeId",
                table: "SiteDescriptions");

            migrationBuilder.DropForeignKey(
                name: "FK_SiteDescriptions_CurrentTransformerVersions_CurrentTransformers_Phase1_AssetId",
                table: "SiteDescriptions");

            migrationBuilder.DropForeignKey(
                name: "FK_SiteDescriptions_CurrentTransformerVersions_CurrentTransformers_Phase2_AssetId",
                table: "SiteDescriptions");

            migrationBuilder.DropForeignKey(
                name: "FK_SiteDescriptions_CurrentTransformerVersions_CurrentTransformers_Phase3_AssetId",
                table: "SiteDescriptions");

            migrationBuilder.DropForeignKey(
                name: "FK_Sites_SiteDescriptions_LatestVersionId",
                table: "Sites");

            migrationBuilder.DropTable(
                name: "CtBurdenMeasures");

            migrationBuilder.DropTable(
                name: "CtRatioTestDetail");

            migrationBuilder.DropTable(
                name: "MeterTests");

            migrationBuilder.DropTable(
                name: "PhantomLoadTestSettings");

            migrationBuilder.DropTable(
                name: "PtBurdenMeasures");

            migrationBuilder.DropTable(
                name: "PtRatioTestDetail");

            migrationBuilder.DropTable(
                name: "ServiceDescriptionServiceType");

            migrationBuilder.DropTable(
                name: "CtRatioTests");

            migrationBuilder.DropTable(
                name: "CustomerDemandIntervalTestGroup");

            migrationBuilder.DropTable(
                name: "PhantomLoadTestGroup");

            migrationBuilder.DropTable(
                name: "PtRatioTests");

            migrationBuilder.DropTable(
                name: "MasterTestRecords");

            migrationBuilder.DropTable(
                name: "CurrentTransformers");

            migrationBuilder.DropTable(
                name: "Meters");

            migrationBuilder.DropTable(
                name: "PotentialTransformers");

            migrationBuilder.DropTable(
                name: "ComponentManufacturers");

            migrationBuilder.DropTable(
                name: "MeterVersions");

            migrationBuilder.DropTable(
                name: "MeterAccuracyClasses");

            migrationBuilder.DropTable(
                name: "ServiceType");

            migrationBuilder.DropTable(
                name: "CurrentTransformerVersions");

            migrationBuilder.DropTable(
                name: "CurrentTransformerAccuracyClasses");

            migrationBuilder.DropTable(
                name: "CurrentTransformerBurdenClasses");

            migrationBuilder.DropTable(
                name: "SiteDescriptions");

            migrationBuilder.DropTable(
                name: "MeterForms");

            migrationBuilder.DropTable(
                name: "PotentialTransformerVersions");

            migrationBuilder.DropTable(
                name: "ServiceDescription");

            migrationBuilder.DropTable(
                name: "Sites");

            migrationBuilder.DropTable(
                name: "PotentialTransformerAccuracyClasses");

            migrationBuilder.DropTable(
                name: "PotentialTransformerBurdenClasses");

            migrationBuilder.DropTable(
                name: "TestSetups");

            migrationBuilder.DropTable(
                name: "PhantomLoadSetups");
        }
    }
}
