/*
 * Schema migration whose Up step builds four related SQL Server tables for component test data and
 * indexes their foreign-key columns. Tables are created parent-first: master test records first,
 * which point at existing CurrentTransformers, Meters and PotentialTransformers rows. Test groups
 * come next, then individual component tests that reference both, then per-test detail rows. Every
 * link but the last uses Restrict, so a referenced row cannot be deleted while something points to
 * it; detail rows instead disappear with their test. The DbContext attribute ties the migration to
 * MsSqlDbContext, and the Migration attribute supplies the identifier by which EF Core orders and
 * records applied migrations.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20231113193658_FixedAMissSpelledEntityName")]
    public partial class FixedAMissSpelledEntityName : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // ComponentMasterTestRecords is created first because ComponentTests points to it. Its
            // three component-id columns are nullable, so a record may reference any combination
            // of a current transformer, a potential transformer and a meter, or none; a null value
            // is not checked against any principal table. DateCreated and DateModified use
            // datetime2, which holds no offset, whereas ClockTime uses datetimeoffset and is
            // required.
            migrationBuilder.CreateTable(
                name: "ComponentMasterTestRecords",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    UserName = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    DateCreated = table.Column<DateTime>(type: "datetime2", nullable: false),
                    DateModified = table.Column<DateTime>(type: "datetime2", nullable: false),
                    TestDate = table.Column<double>(type: "float", nullable: false),
                    AmbientTemperature = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    CTComponenetId = table.Column<long>(type: "bigint", nullable: true),
                    PTComponentId = table.Column<long>(type: "bigint", nullable: true),
                    MeterComponentId = table.Column<long>(type: "bigint", nullable: true),
                    Id2 = table.Column<int>(type: "int", nullable: false),
                    ClockTime = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false)
                },
                constraints: table =>
                {
                    // The key is the bigint Id alone; Id2 is an ordinary required int column and
                    // plays no part in the key or any constraint.
                    table.PrimaryKey("PK_ComponentMasterTestRecords", x => x.Id);
                    // The three principal tables named in these foreign keys are not created here,
                    // so they must already exist when this migration runs, or creating the
                    // constraint fails. With Restrict, deleting a CurrentTransformers row is
                    // refused while any master record's CTComponenetId still holds its Id.
                    table.ForeignKey(
                        name: "FK_ComponentMasterTestRecords_CurrentTransformers_CTComponenetId",
                        column: x => x.CTComponenetId,
                        principalTable: "CurrentTransformers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Same rule for meters: a Meters row referenced through MeterComponentId
                    // cannot be deleted until that reference is cleared or the record is removed.
                    table.ForeignKey(
                        name: "FK_ComponentMasterTestRecords_Meters_MeterComponentId",
                        column: x => x.MeterComponentId,
                        principalTable: "Meters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Potential transformers follow the same Restrict rule through PTComponentId.
                    table.ForeignKey(
                        name: "FK_ComponentMasterTestRecords_PotentialTransformers_PTComponentId",
                        column: x => x.PTComponentId,
                        principalTable: "PotentialTransformers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // ComponentTestGroups has no foreign keys of its own and must exist before
            // ComponentTests, which references it twice.
            migrationBuilder.CreateTable(
                name: "ComponentTestGroups",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    DateCreated = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false)
                },
                constraints: table =>
                {
                    // Only Id and a required DateCreated are stored, so a group row carries
                    // nothing beyond its identity and timestamp.
                    table.PrimaryKey("PK_ComponentTestGroups", x => x.Id);
                });

            // ComponentTests holds one row per test reading. Apart from Id, DateModified and
            // ClockTime, every column is nullable, so a row can be inserted with just those three
            // set and the measurement fields filled later. DateModified is stored as nvarchar(max)
            // text rather than as a date type.
            migrationBuilder.CreateTable(
                name: "ComponentTests",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    DateModified = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    PrmComponentMasterTestRecordId = table.Column<long>(type: "bigint", nullable: true),
                    PrmComponentTestGroupId = table.Column<long>(type: "bigint", nullable: true),
                    PrmLowLoadTest = table.Column<int>(type: "int", nullable: true),
                    TestGroupId = table.Column<long>(type: "bigint", nullable: true),
                    PrmSt = table.Column<int>(type: "int", nullable: true),
                    PrmVs = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    LoadPercent = table.Column<byte>(type: "tinyint", nullable: true),
                    Cos = table.Column<double>(type: "float", nullable: true),
                    Power = table.Column<double>(type: "float", nullable: true),
                    Aph = table.Column<double>(type: "float", nullable: true),
                    Selected = table.Column<bool>(type: "bit", nullable: true),
                    Status = table.Column<int>(type: "int", nullable: true),
                    TestReadingStarted = table.Column<bool>(type: "bit", nullable: true),
                    TimeSpentSeconds = table.Column<double>(type: "float", nullable: true),
                    DataLogging = table.Column<bool>(type: "bit", nullable: true),
                    DateCreated = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: true),
                    StartTime = table.Column<TimeSpan>(type: "time", nullable: true),
                    EndTime = table.Column<TimeSpan>(type: "time", nullable: true),
                    PrmTestVerdict = table.Column<int>(type: "int", nullable: true),
                    Vph = table.Column<double>(type: "float", nullable: true),
                    VphAngle = table.Column<double>(type: "float", nullable: true),
                    CalculatedPower = table.Column<double>(type: "float", nullable: true),
                    IndicatedPower = table.Column<int>(type: "int", nullable: true),
                    MeterThreePhase = table.Column<bool>(type: "bit", nullable: true),
                    CalculatedVA = table.Column<double>(type: "float", nullable: true),
                    Iph = table.Column<double>(type: "float", nullable: true),
                    IphAngle = table.Column<double>(type: "float", nullable: true),
                    CalculatedCos = table.Column<double>(type: "float", nullable: true),
                    CalculatedPhi = table.Column<double>(type: "float", nullable: true),
                    SpeedOfWheel = table.Column<double>(type: "float", nullable: true),
                    Kw = table.Column<double>(type: "float", nullable: true),
                    CtWl = table.Column<double>(type: "float", nullable: true),
                    CtWh = table.Column<double>(type: "float", nullable: true),
                    CtVarl = table.Column<double>(type: "float", nullable: true),
                    CtVarh = table.Column<double>(type: "float", nullable: true),
                    CtVah = table.Column<double>(type: "float", nullable: true),
                    MtWl = table.Column<double>(type: "float", nullable: true),
                    MtWh = table.Column<double>(type: "float", nullable: true),
                    MtVarl = table.Column<double>(type: "float", nullable: true),
                    MtVarh = table.Column<double>(type: "float", nullable: true),
                    MtVah = table.Column<double>(type: "float", nullable: true),
                    PrmMPercentError = table.Column<double>(type: "float", nullable: true),
                    TagA = table.Column<double>(type: "float", nullable: true),
                    TagB = table.Column<double>(type: "float", nullable: true),
                    TagC = table.Column<double>(type: "float", nullable: true),
                    ResidualPower = table.Column<double>(type: "float", nullable: true),
                    WhTest = table.Column<double>(type: "float", nullable: true),
                    WhStd = table.Column<double>(type: "float", nullable: true),
                    VahTest = table.Column<double>(type: "float", nullable: true),
                    VahStd = table.Column<double>(type: "float", nullable: true),
                    ErrorPercentage = table.Column<double>(type: "float", nullable: true),
                    EnergiseVoltage = table.Column<double>(type: "float", nullable: true),
                    ErrorLimitHigh = table.Column<double>(type: "float", nullable: true),
                    ErrorLimitLow = table.Column<double>(type: "float", nullable: true),
                    EnergiseAmperage = table.Column<double>(type: "float", nullable: true),
                    MeterW_1 = table.Column<double>(type: "float", nullable: true),
                    MeterW_2 = table.Column<double>(type: "float", nullable: true),
                    MeterVarh_1 = table.Column<double>(type: "float", nullable: true),
                    MeterVarh_2 = table.Column<double>(type: "float", nullable: true),
                    MeterVah_1 = table.Column<double>(type: "float", nullable: true),
                    MeterVah_2 = table.Column<double>(type: "float", nullable: true),
                    MeterWAvg = table.Column<double>(type: "float", nullable: true),
                    MeterVarhAvg = table.Column<double>(type: "float", nullable: true),
                    MeterVahAvg = table.Column<double>(type: "float", nullable: true),
                    TvStdVRated = table.Column<double>(type: "float", nullable: true),
                    Ta = table.Column<int>(type: "int", nullable: true),
                    Oil = table.Column<int>(type: "int", nullable: true),
                    PrmIp = table.Column<int>(type: "int", nullable: true),
                    Id2 = table.Column<int>(type: "int", nullable: true),
                    TvStd_R = table.Column<int>(type: "int", nullable: true),
                    TvStd_Y = table.Column<int>(type: "int", nullable: true),
                    TvStd_B = table.Column<int>(type: "int", nullable: true),
                    ClockTime = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false)
                },
                constraints: table =>
                {
                    // The key is Id alone; Id2 here is a plain nullable int, unlike the required
                    // Id2 in the master record table.
                    table.PrimaryKey("PK_ComponentTests", x => x.Id);
                    // A test may belong to a master record. Restrict means a master record with
                    // tests still pointing at it cannot be deleted, so those tests must be removed
                    // or detached first.
                    table.ForeignKey(
                        name: "FK_ComponentTests_ComponentMasterTestRecords_PrmComponentMasterTestRecordId",
                        column: x => x.PrmComponentMasterTestRecordId,
                        principalTable: "ComponentMasterTestRecords",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Two separate foreign keys, on PrmComponentTestGroupId and TestGroupId, both
                    // point at ComponentTestGroups and may hold different groups or be null
                    // independently. Both use Restrict. SQL Server rejects multiple cascade paths
                    // from one table to another, so making both of these cascade would make this
                    // table creation fail.
                    table.ForeignKey(
                        name: "FK_ComponentTests_ComponentTestGroups_PrmComponentTestGroupId",
                        column: x => x.PrmComponentTestGroupId,
                        principalTable: "ComponentTestGroups",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Deleting a group is refused while either column of any test still holds its
                    // Id.
                    table.ForeignKey(
                        name: "FK_ComponentTests_ComponentTestGroups_TestGroupId",
                        column: x => x.TestGroupId,
                        principalTable: "ComponentTestGroups",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // PrmCtComponentTestDetail is created last because it depends on ComponentTests. All
            // its columns are required, so each detail row must name an existing test through
            // PrmCTComponetTestId and supply every magnitude value.
            migrationBuilder.CreateTable(
                name: "PrmCtComponentTestDetail",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    RMagInitial = table.Column<double>(type: "float", nullable: false),
                    PrmCTComponetTestId = table.Column<long>(type: "bigint", nullable: false),
                    RMagM1 = table.Column<double>(type: "float", nullable: false),
                    RMagM2 = table.Column<double>(type: "float", nullable: false),
                    YMagInitial = table.Column<double>(type: "float", nullable: false),
                    YMagM1 = table.Column<double>(type: "float", nullable: false)
                },
                constraints: table =>
                {
                    // Keyed on its own Id, so one test can own several detail rows; nothing here
                    // makes PrmCTComponetTestId unique.
                    table.PrimaryKey("PK_PrmCtComponentTestDetail", x => x.Id);
                    // Unlike the other links, this one cascades: deleting a ComponentTests row
                    // also deletes its detail rows. A master record or group still cannot be
                    // deleted with tests attached, because those links are Restrict, so the
                    // cascade never reaches beyond this table.
                    table.ForeignKey(
                        name: "FK_PrmCtComponentTestDetail_ComponentTests_PrmCTComponetTestId",
                        column: x => x.PrmCTComponetTestId,
                        principalTable: "ComponentTests",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // SQL Server does not index foreign-key columns automatically, so each foreign key
            // gets its own non-unique index, named after its table and column. These indexes serve
            // joins from the dependent side and the lookups SQL Server makes when a principal row
            // is deleted. They are created only after all four tables exist.
            migrationBuilder.CreateIndex(
                name: "IX_ComponentMasterTestRecords_CTComponenetId",
                table: "ComponentMasterTestRecords",
                column: "CTComponenetId");

            // Nulls are allowed in the indexed column; records without a meter simply share the
            // null key.
            migrationBuilder.CreateIndex(
                name: "IX_ComponentMasterTestRecords_MeterComponentId",
                table: "ComponentMasterTestRecords",
                column: "MeterComponentId");

            // Supports the Restrict check when a PotentialTransformers row is deleted, avoiding a
            // scan of all master records.
            migrationBuilder.CreateIndex(
                name: "IX_ComponentMasterTestRecords_PTComponentId",
                table: "ComponentMasterTestRecords",
                column: "PTComponentId");

            // Lets all tests of one master record be found without scanning ComponentTests.
            migrationBuilder.CreateIndex(
                name: "IX_ComponentTests_PrmComponentMasterTestRecordId",
                table: "ComponentTests",
                column: "PrmComponentMasterTestRecordId");

            // Each of the two group links gets its own index, since a single-column index on one
            // column does not serve lookups on the other.
            migrationBuilder.CreateIndex(
                name: "IX_ComponentTests_PrmComponentTestGroupId",
                table: "ComponentTests",
                column: "PrmComponentTestGroupId");

            // Backs the Restrict check on TestGroupId when a group is deleted, just as the
            // previous index does for PrmComponentTestGroupId.
            migrationBuilder.CreateIndex(
                name: "IX_ComponentTests_TestGroupId",
                table: "ComponentTests",
                column: "TestGroupId");

            // Non-unique, matching the one-to-many link between a test and its detail rows. The
            // cascade delete also uses it to find the detail rows to remove.
            migrationBuilder.CreateIndex(
                name: "IX_PrmCtComponentTestDetail_PrmCTComponetTestId",
                table: "PrmCtComponentTestDetail",
                column: "PrmCTComponetTestId");
        }
    }
}
