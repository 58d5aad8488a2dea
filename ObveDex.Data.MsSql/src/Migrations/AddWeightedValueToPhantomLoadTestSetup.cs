/*
 * Adds a required double-precision WeightValue column to the PhantomLoadTestSettings table and
 * gives it 1.0 everywhere. Up first creates the column with a default of 1.0, then writes 1.0 into
 * the rows keyed Id 1 through 12. Down removes the column, so reverting loses every weight stored
 * after this step.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20240401140413_AddWeightedValueToPhantomLoadTestSetup")]
    public partial class AddWeightedValueToPhantomLoadTestSetup : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Declaring the column non-nullable needs the 1.0 default: rows already in the table
            // receive it when the column is added, instead of the add failing for lack of a value.
            // The SQL Server "float" type maps to C# double.
            migrationBuilder.AddColumn<double>(
                name: "WeightValue",
                table: "PhantomLoadTestSettings",
                type: "float",
                nullable: false,
                defaultValue: 1.0);

            // These updates depend on the AddColumn above having already run, because they target
            // the new column. Each one writes the same 1.0 the default already supplied, so the
            // stored value stays 1.0 for that key.
            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 1L,
                column: "WeightValue",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 2L,
                column: "WeightValue",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 3L,
                column: "WeightValue",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 4L,
                column: "WeightValue",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 5L,
                column: "WeightValue",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 6L,
                column: "WeightValue",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 7L,
                column: "WeightValue",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 8L,
                column: "WeightValue",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 9L,
                column: "WeightValue",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 10L,
                column: "WeightValue",
                value: 1.0);

            // The keys run without gaps, one UpdateData per Id, from 1 to 12.
            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 11L,
                column: "WeightValue",
                value: 1.0);

            // This is the last of the twelve row updates. Rows with any other Id keep only the
            // column default.
            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 12L,
                column: "WeightValue",
                value: 1.0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column also discards the values set by the UpdateData calls, so Down
            // has no separate data step to undo them.
            migrationBuilder.DropColumn(
                name: "WeightValue",
                table: "PhantomLoadTestSettings");
        }
    }
}
