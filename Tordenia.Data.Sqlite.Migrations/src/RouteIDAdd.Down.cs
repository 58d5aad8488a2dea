/*
 * Reverses the RouteIDAdd schema change on SQLite. It drops the four component-test tables and
 * removes three columns. It puts the autoincrement annotation back on two detail-table keys and
 * rewrites two seeded TestSetups rows.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Tordenia.Data.Sqlite;

#nullable disable

namespace Tordenia.Data.Sqlite.Migrations
{
    public partial class RouteIDAdd : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The four tables are dropped one by one, before any column or seed changes.
            migrationBuilder.DropTable(
                name: "PrmCtComponentTestDetail");

            migrationBuilder.DropTable(
                name: "ComponentTests");

            migrationBuilder.DropTable(
                name: "ComponentMasterTestRecords");

            migrationBuilder.DropTable(
                name: "ComponentTestGroups");

            // LastTestDate and RouteID are removed from Sites, so any values stored in them are
            // lost on rollback.
            migrationBuilder.DropColumn(
                name: "LastTestDate",
                table: "Sites");

            migrationBuilder.DropColumn(
                name: "RouteID",
                table: "Sites");

            migrationBuilder.DropColumn(
                name: "WeightValue",
                table: "PhantomLoadTestSettings");

            // Type and nullability are INTEGER and non-null on both sides. The only change is the
            // Sqlite:Autoincrement annotation, which this step adds back.
            migrationBuilder.AlterColumn<long>(
                name: "Id",
                table: "PtRatioTestDetail",
                type: "INTEGER",
                nullable: false,
                oldClrType: typeof(long),
                oldType: "INTEGER")
                .Annotation("Sqlite:Autoincrement", true);

            migrationBuilder.AlterColumn<long>(
                name: "Id",
                table: "CtRatioTestDetail",
                type: "INTEGER",
                nullable: false,
                oldClrType: typeof(long),
                oldType: "INTEGER")
                .Annotation("Sqlite:Autoincrement", true);

            // Seed row Id 1, a long key and hence 1L, gets DoPtRatioTest set to true, stored as
            // INTEGER.
            migrationBuilder.UpdateData(
                table: "TestSetups",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 1L },
                columns: new[] { "DoPtRatioTest" },
                columnTypes: new[] { "INTEGER" },
                values: new object[] { true });

            // Seed row Id 2 gets both flags set to true in one update. The column, type and value
            // arrays pair up by position.
            migrationBuilder.UpdateData(
                table: "TestSetups",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 2L },
                columns: new[] { "DoPtBurdenMeasure", "DoPtRatioTest" },
                columnTypes: new[] { "INTEGER", "INTEGER" },
                values: new object[] { true, true });
        }
    }
}
