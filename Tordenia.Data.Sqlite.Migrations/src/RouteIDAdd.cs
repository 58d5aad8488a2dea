/*
 * Extends the SQLite schema of the database behind SqliteDbContext through Entity Framework Core's
 * Up step, which the migrations runner applies once and then records under the migration id so
 * later runs skip it. It adds nullable columns to Sites and a required WeightValue to
 * PhantomLoadTestSettings, and drops the AUTOINCREMENT annotation from the Id columns of
 * PtRatioTestDetail and CtRatioTestDetail. It creates ComponentMasterTestRecords,
 * ComponentTestGroups, ComponentTests and PrmCtComponentTestDetail, each referenced table before
 * the tables that point at it. Seeded rows of PhantomLoadTestSettings and TestSetups are then
 * rewritten, and every new foreign-key column is indexed last.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Tordenia.Data.Sqlite.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(SqliteDbContext))]
    [Migration("20240717130818_RouteIDAdd")]
    public partial class RouteIDAdd : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing Sites rows simply get NULL and no default value is needed.
            // SQLite has no date type, so the DateTimeOffset is kept as TEXT, and any comparison
            // or ordering done in SQL works on that text form.
            migrationBuilder.AddColumn<DateTimeOffset>(
                name: "LastTestDate",
                table: "Sites",
                type: "TEXT",
                nullable: true);

            // RouteID is also nullable TEXT, so every existing site starts with no route and code
            // reading it has to handle null.
            migrationBuilder.AddColumn<string>(
                name: "RouteID",
                table: "Sites",
                type: "TEXT",
                nullable: true);

            // Only the annotation changes: the old definition carried Sqlite:Autoincrement and the
            // new one omits it, so Id stays INTEGER NOT NULL but loses AUTOINCREMENT. SQLite
            // cannot alter a column in place, so EF Core's SQLite provider rebuilds the table and
            // copies its rows across, which takes longer on a large table. Without AUTOINCREMENT
            // an INTEGER PRIMARY KEY still gets its value from the rowid, but the ids of deleted
            // rows at the top of the range can be handed out again.
            migrationBuilder.AlterColumn<long>(
                name: "Id",
                table: "PtRatioTestDetail",
                type: "INTEGER",
                nullable: false,
                oldClrType: typeof(long),
                oldType: "INTEGER")
                .OldAnnotation("Sqlite:Autoincrement", true);

            // WeightValue is NOT NULL, so SQLite needs the 0.0 default to fill rows that already
            // exist. The UpdateData calls further down then set the seeded rows with Id 1 to 12 to
            // 1.0, and any other existing row keeps 0.0.
            migrationBuilder.AddColumn<double>(
                name: "WeightValue",
                table: "PhantomLoadTestSettings",
                type: "REAL",
                nullable: false,
                defaultValue: 0.0);

            // Same annotation-only change as for PtRatioTestDetail, with the same table rebuild
            // and the same loss of AUTOINCREMENT's guarantee that ids are never reused.
            migrationBuilder.AlterColumn<long>(
                name: "Id",
                table: "CtRatioTestDetail",
                type: "INTEGER",
                nullable: false,
                oldClrType: typeof(long),
                oldType: "INTEGER")
                .OldAnnotation("Sqlite:Autoincrement", true);

            // Id carries no Autoincrement annotation, so as the single INTEGER primary key it
            // aliases the SQLite rowid and gets a value when a row is inserted with NULL for it.
            // TestRecordGuid is kept as nullable TEXT and both dates as text. The three component
            // ids are all nullable, so a record may point at any combination of a current
            // transformer, a meter and a potential transformer, or at none.
            migrationBuilder.CreateTable(
                name: "ComponentMasterTestRecords",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    TestRecordGuid = table.Column<string>(type: "TEXT", nullable: true),
                    CreateDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    ModifyDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Progress = table.Column<double>(type: "REAL", nullable: false),
                    ExceptionLog = table.Column<string>(type: "TEXT", nullable: true),
                    PTComponentId = table.Column<long>(type: "INTEGER", nullable: true),
                    CTComponenetId = table.Column<long>(type: "INTEGER", nullable: true),
                    MeterComponentId = table.Column<long>(type: "INTEGER", nullable: true),
                    ExecutionStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    LastCheckin = table.Column<DateTimeOffset>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ComponentMasterTestRecords", x => x.Id);
                    // Restrict means a CurrentTransformers row cannot be deleted while any master
                    // record names it in CTComponenetId. A NULL CTComponenetId is not checked
                    // against the principal table at all.
                    table.ForeignKey(
                        name: "FK_ComponentMasterTestRecords_CurrentTransformers_CTComponenetId",
                        column: x => x.CTComponenetId,
                        principalTable: "CurrentTransformers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Same Restrict rule for Meters through MeterComponentId.
                    table.ForeignKey(
                        name: "FK_ComponentMasterTestRecords_Meters_MeterComponentId",
                        column: x => x.MeterComponentId,
                        principalTable: "Meters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Same Restrict rule for PotentialTransformers through PTComponentId.
                    table.ForeignKey(
                        name: "FK_ComponentMasterTestRecords_PotentialTransformers_PTComponentId",
                        column: x => x.PTComponentId,
                        principalTable: "PotentialTransformers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // A group row holds only its Id and a required LastCheckin; the links to it live in
            // ComponentTests.
            migrationBuilder.CreateTable(
                name: "ComponentTestGroups",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    LastCheckin = table.Column<DateTimeOffset>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ComponentTestGroups", x => x.Id);
                });

            // All component test kinds share this one table. The required Discriminator column
            // names the CLR type of each row, which is EF Core's table-per-hierarchy mapping. Each
            // kind fills only its own columns, so every column except Id, Discriminator and
            // LastCheckin is nullable and a row leaves the others NULL. Booleans are stored as
            // INTEGER 0 or 1 and TimeSpan values as TEXT. The H columns come in triples, the bare
            // name plus a dl and a du form, for 2, 3, 4, 5 and then 10 to 50 in steps of 5.
            migrationBuilder.CreateTable(
                name: "ComponentTests",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Discriminator = table.Column<string>(type: "TEXT", nullable: false),
                    TestGroupId = table.Column<long>(type: "INTEGER", nullable: true),
                    PrmComponentTestGroupId = table.Column<long>(type: "INTEGER", nullable: true),
                    ErrCode = table.Column<int>(type: "INTEGER", nullable: true),
                    PrmComponentMasterTestRecordId = table.Column<long>(type: "INTEGER", nullable: true),
                    TestType = table.Column<int>(type: "INTEGER", nullable: true),
                    Errors = table.Column<string>(type: "TEXT", nullable: true),
                    PhaseCount = table.Column<byte>(type: "INTEGER", nullable: true),
                    ErrVarMax = table.Column<double>(type: "REAL", nullable: true),
                    ErrPhaseMax = table.Column<double>(type: "REAL", nullable: true),
                    ErrWeightMax = table.Column<double>(type: "REAL", nullable: true),
                    Completed = table.Column<bool>(type: "INTEGER", nullable: true),
                    NominalRatio = table.Column<int>(type: "INTEGER", nullable: true),
                    IsPassed = table.Column<bool>(type: "INTEGER", nullable: true),
                    Frequency = table.Column<double>(type: "REAL", nullable: true),
                    IsDemagnetized = table.Column<bool>(type: "INTEGER", nullable: true),
                    TestDate = table.Column<DateTimeOffset>(type: "TEXT", nullable: true),
                    TestingTimeSpan = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    SettlingTimeSpan = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    SampleCount = table.Column<int>(type: "INTEGER", nullable: true),
                    RatioError = table.Column<double>(type: "REAL", nullable: true),
                    PhaseError = table.Column<double>(type: "REAL", nullable: true),
                    Temperature = table.Column<double>(type: "REAL", nullable: true),
                    Burden_Resistive = table.Column<int>(type: "INTEGER", nullable: true),
                    IsReversed = table.Column<bool>(type: "INTEGER", nullable: true),
                    H2 = table.Column<double>(type: "REAL", nullable: true),
                    H2dl = table.Column<double>(type: "REAL", nullable: true),
                    H2du = table.Column<double>(type: "REAL", nullable: true),
                    H3 = table.Column<double>(type: "REAL", nullable: true),
                    H3dl = table.Column<double>(type: "REAL", nullable: true),
                    H3du = table.Column<double>(type: "REAL", nullable: true),
                    H4 = table.Column<double>(type: "REAL", nullable: true),
                    H4dl = table.Column<double>(type: "REAL", nullable: true),
                    H4du = table.Column<double>(type: "REAL", nullable: true),
                    H5 = table.Column<double>(type: "REAL", nullable: true),
                    H5dl = table.Column<double>(type: "REAL", nullable: true),
                    H5du = table.Column<double>(type: "REAL", nullable: true),
                    H10 = table.Column<double>(type: "REAL", nullable: true),
                    H10dl = table.Column<double>(type: "REAL", nullable: true),
                    H10du = table.Column<double>(type: "REAL", nullable: true),
                    H15 = table.Column<double>(type: "REAL", nullable: true),
                    H15dl = table.Column<double>(type: "REAL", nullable: true),
                    H15du = table.Column<double>(type: "REAL", nullable: true),
                    H20 = table.Column<double>(type: "REAL", nullable: true),
                    H20dl = table.Column<double>(type: "REAL", nullable: true),
                    H20du = table.Column<double>(type: "REAL", nullable: true),
                    H25 = table.Column<double>(type: "REAL", nullable: true),
                    H25dl = table.Column<double>(type: "REAL", nullable: true),
                    H25du = table.Column<double>(type: "REAL", nullable: true),
                    H30 = table.Column<double>(type: "REAL", nullable: true),
                    H30dl = table.Column<double>(type: "REAL", nullable: true),
                    H30du = table.Column<double>(type: "REAL", nullable: true),
                    H35 = table.Column<double>(type: "REAL", nullable: true),
                    H35dl = table.Column<double>(type: "REAL", nullable: true),
                    H35du = table.Column<double>(type: "REAL", nullable: true),
                    H40 = table.Column<double>(type: "REAL", nullable: true),
                    H40dl = table.Column<double>(type: "REAL", nullable: true),
                    H40du = table.Column<double>(type: "REAL", nullable: true),
                    H45 = table.Column<double>(type: "REAL", nullable: true),
                    H45dl = table.Column<double>(type: "REAL", nullable: true),
                    H45du = table.Column<double>(type: "REAL", nullable: true),
                    H50 = table.Column<double>(type: "REAL", nullable: true),
                    H50dl = table.Column<double>(type: "REAL", nullable: true),
                    H50du = table.Column<double>(type: "REAL", nullable: true),
                    Burden_PF = table.Column<double>(type: "REAL", nullable: true),
                    BurdenDesiredValue_PF = table.Column<double>(type: "REAL", nullable: true),
                    BurdenDesiredValue_Resistive = table.Column<int>(type: "INTEGER", nullable: true),
                    MeterForm = table.Column<int>(type: "INTEGER", nullable: true),
                    MeterElements = table.Column<int>(type: "INTEGER", nullable: true),
                    MeterWires = table.Column<int>(type: "INTEGER", nullable: true),
                    MeterClass = table.Column<int>(type: "INTEGER", nullable: true),
                    TestAmps = table.Column<int>(type: "INTEGER", nullable: true),
                    TestVolts = table.Column<int>(type: "INTEGER", nullable: true),
                    KhValue = table.Column<double>(type: "REAL", nullable: true),
                    LastCheckin = table.Column<DateTimeOffset>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Because all kinds share this table and its single INTEGER primary key, every
                    // test kind draws its ids from one rowid sequence, so an Id is unique across
                    // kinds.
                    table.PrimaryKey("PK_ComponentTests", x => x.Id);
                    // Restrict: a master record cannot be deleted while tests point at it through
                    // PrmComponentMasterTestRecordId, so its tests have to be deleted or detached
                    // first.
                    table.ForeignKey(
                        name: "FK_ComponentTests_ComponentMasterTestRecords_PrmComponentMasterTestRecordId",
                        column: x => x.PrmComponentMasterTestRecordId,
                        principalTable: "ComponentMasterTestRecords",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Two separate foreign keys reach ComponentTestGroups, this one through
                    // PrmComponentTestGroupId and the next through TestGroupId. A row may set
                    // either, both or neither, and each link on its own blocks deleting the group
                    // it names.
                    table.ForeignKey(
                        name: "FK_ComponentTests_ComponentTestGroups_PrmComponentTestGroupId",
                        column: x => x.PrmComponentTestGroupId,
                        principalTable: "ComponentTestGroups",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_ComponentTests_ComponentTestGroups_TestGroupId",
                        column: x => x.TestGroupId,
                        principalTable: "ComponentTestGroups",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Every column here is NOT NULL, so an insert has to supply the parent test id and all
            // five measurement values. Unlike the other new tables, it has no LastCheckin column.
            migrationBuilder.CreateTable(
                name: "PrmCtComponentTestDetail",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AVGRatio = table.Column<double>(type: "REAL", nullable: false),
                    PrmCTComponetTestId = table.Column<long>(type: "INTEGER", nullable: false),
                    LoadingCurrentRMS = table.Column<double>(type: "REAL", nullable: false),
                    RawErrorValue = table.Column<double>(type: "REAL", nullable: false),
                    LCMR_Amp = table.Column<double>(type: "REAL", nullable: false),
                    LCMR_Phase = table.Column<double>(type: "REAL", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PrmCtComponentTestDetail", x => x.Id);
                    // Cascade, unlike every other foreign key in this migration: deleting a
                    // ComponentTests row deletes its detail rows with it. Together with the
                    // Restrict link from tests to master records, deleting a master record still
                    // fails while it has tests, but deleting a test clears its details in the same
                    // statement.
                    table.ForeignKey(
                        name: "FK_PrmCtComponentTestDetail_ComponentTests_PrmCTComponetTestId",
                        column: x => x.PrmCTComponetTestId,
                        principalTable: "ComponentTests",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Sets WeightValue to 1.0 on the seeded row with Id 1, overriding the 0.0 default that
            // AddColumn gave it. It has to run after that AddColumn, because the column does not
            // exist before it. The next eleven calls do the same for Id 2 to 12.
            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 1L },
                columns: new[] { "WeightValue" },
                columnTypes: new[] { "REAL" },
                values: new object[] { 1.0 });

            // Each call issues one UPDATE keyed on a single Id, so rows 2 to 12 are changed
            // independently of one another.
            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 2L },
                columns: new[] { "WeightValue" },
                columnTypes: new[] { "REAL" },
                values: new object[] { 1.0 });

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 3L },
                columns: new[] { "WeightValue" },
                columnTypes: new[] { "REAL" },
                values: new object[] { 1.0 });

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 4L },
                columns: new[] { "WeightValue" },
                columnTypes: new[] { "REAL" },
                values: new object[] { 1.0 });

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 5L },
                columns: new[] { "WeightValue" },
                columnTypes: new[] { "REAL" },
                values: new object[] { 1.0 });

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 6L },
                columns: new[] { "WeightValue" },
                columnTypes: new[] { "REAL" },
                values: new object[] { 1.0 });

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 7L },
                columns: new[] { "WeightValue" },
                columnTypes: new[] { "REAL" },
                values: new object[] { 1.0 });

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 8L },
                columns: new[] { "WeightValue" },
                columnTypes: new[] { "REAL" },
                values: new object[] { 1.0 });

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 9L },
                columns: new[] { "WeightValue" },
                columnTypes: new[] { "REAL" },
                values: new object[] { 1.0 });

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 10L },
                columns: new[] { "WeightValue" },
                columnTypes: new[] { "REAL" },
                values: new object[] { 1.0 });

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 11L },
                columns: new[] { "WeightValue" },
                columnTypes: new[] { "REAL" },
                values: new object[] { 1.0 });

            // Id 12 is the last row updated. A PhantomLoadTestSettings row with any higher Id
            // keeps the 0.0 default.
            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 12L },
                columns: new[] { "WeightValue" },
                columnTypes: new[] { "REAL" },
                values: new object[] { 1.0 });

            // Clears DoPtRatioTest on TestSetups row 1. The false value is written as INTEGER 0,
            // matching how this schema stores booleans.
            migrationBuilder.UpdateData(
                table: "TestSetups",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 1L },
                columns: new[] { "DoPtRatioTest" },
                columnTypes: new[] { "INTEGER" },
                values: new object[] { false });

            // Row 2 has both DoPtBurdenMeasure and DoPtRatioTest cleared in one UPDATE. The
            // columns, columnTypes and values arrays pair up by position, so their order has to
            // stay matched.
            migrationBuilder.UpdateData(
                table: "TestSetups",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 2L },
                columns: new[] { "DoPtBurdenMeasure", "DoPtRatioTest" },
                columnTypes: new[] { "INTEGER", "INTEGER" },
                values: new object[] { false, false });

            // SQLite does not index foreign-key columns by itself, so each new foreign key gets an
            // index here. Without them, lookups from a component to its master records, and the
            // Restrict check when a component is deleted, would scan the whole child table.
            migrationBuilder.CreateIndex(
                name: "IX_ComponentMasterTestRecords_CTComponenetId",
                table: "ComponentMasterTestRecords",
                column: "CTComponenetId");

            // Same for the meter link, which the Restrict check on deleting a Meters row also
            // uses.
            migrationBuilder.CreateIndex(
                name: "IX_ComponentMasterTestRecords_MeterComponentId",
                table: "ComponentMasterTestRecords",
                column: "MeterComponentId");

            // Same for the potential transformer link.
            migrationBuilder.CreateIndex(
                name: "IX_ComponentMasterTestRecords_PTComponentId",
                table: "ComponentMasterTestRecords",
                column: "PTComponentId");

            // Serves lookups of a master record's tests and the Restrict check when a master
            // record is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_ComponentTests_PrmComponentMasterTestRecordId",
                table: "ComponentTests",
                column: "PrmComponentMasterTestRecordId");

            // The two group links are indexed separately, so each index helps only queries and
            // checks on its own column.
            migrationBuilder.CreateIndex(
                name: "IX_ComponentTests_PrmComponentTestGroupId",
                table: "ComponentTests",
                column: "PrmComponentTestGroupId");

            // Index for TestGroupId, the second link to ComponentTestGroups.
            migrationBuilder.CreateIndex(
                name: "IX_ComponentTests_TestGroupId",
                table: "ComponentTests",
                column: "TestGroupId");

            // Serves loading a test's detail rows and the Cascade delete, which has to find every
            // detail row of the deleted test.
            migrationBuilder.CreateIndex(
                name: "IX_PrmCtComponentTestDetail_PrmCTComponetTestId",
                table: "PrmCtComponentTestDetail",
                column: "PrmCTComponetTestId");
        }
    }
}
