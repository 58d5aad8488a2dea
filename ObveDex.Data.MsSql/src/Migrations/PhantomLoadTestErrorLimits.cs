/*
 * Changes the MeterTestErrorLimits column of the PhantomLoadTestSettings table between an integer
 * type and a floating-point type, and rewrites the value in the twelve rows keyed 1 through 12. Up
 * widens the column to a non-nullable float and then stores 1.0 in each of those rows. Down
 * narrows it back to a non-nullable int and stores 1. Each direction alters the column before
 * touching any row, so the values written match the column type in force at that moment. The
 * attributes tie the migration to MsSqlDbContext and give the identifier EF Core records once it
 * has been applied.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20220222222002_PhantomLoadTestErrorLimits")]
    public partial class PhantomLoadTestErrorLimits : Migration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this migration. The column change comes
        /// first. Each of the twelve updates after it issues one UPDATE keyed on Id, so an Id that
        /// is not in the table changes nothing.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing int values convert to float without loss, so a stored 1 becomes 1.0.
            // Passing nullable false keeps the column rejecting NULL after the type change.
            migrationBuilder.AlterColumn<double>(
                name: "MeterTestErrorLimits",
                table: "PhantomLoadTestSettings",
                type: "float",
                nullable: false,
                oldClrType: typeof(int),
                oldType: "int");

            // The key values are long literals. This is the first of twelve identical updates and
            // sets row 1 to 1.0. Rows 2 to 12 follow the same pattern, and rows with any other Id
            // keep the values they had after conversion.
            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 1L,
                column: "MeterTestErrorLimits",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 2L,
                column: "MeterTestErrorLimits",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 3L,
                column: "MeterTestErrorLimits",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 4L,
                column: "MeterTestErrorLimits",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 5L,
                column: "MeterTestErrorLimits",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 6L,
                column: "MeterTestErrorLimits",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 7L,
                column: "MeterTestErrorLimits",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 8L,
                column: "MeterTestErrorLimits",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 9L,
                column: "MeterTestErrorLimits",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 10L,
                column: "MeterTestErrorLimits",
                value: 1.0);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 11L,
                column: "MeterTestErrorLimits",
                value: 1.0);

            // Row 12 closes the forward set, and Down repeats the same twelve keys, so both
            // directions touch exactly the same rows.
            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 12L,
                column: "MeterTestErrorLimits",
                value: 1.0);
        }

        /// <summary>
        /// Undoes Up when the database is rolled back below this migration. It restores the int
        /// column first and then the integer values in the twelve keyed rows.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Narrowing from float to int makes SQL Server drop any fractional part, so 1.75 in a
            // row outside the keyed set would come back as 1. A stored value too large for int
            // makes the conversion fail.
            migrationBuilder.AlterColumn<int>(
                name: "MeterTestErrorLimits",
                table: "PhantomLoadTestSettings",
                type: "int",
                nullable: false,
                oldClrType: typeof(double),
                oldType: "float");

            // Writes the int literal 1 rather than 1.0 because the column is already int again at
            // this point. Rows 1 to 12 are reset to 1 whatever value they held while the column
            // was float.
            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 1L,
                column: "MeterTestErrorLimits",
                value: 1);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 2L,
                column: "MeterTestErrorLimits",
                value: 1);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 3L,
                column: "MeterTestErrorLimits",
                value: 1);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 4L,
                column: "MeterTestErrorLimits",
                value: 1);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 5L,
                column: "MeterTestErrorLimits",
                value: 1);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 6L,
                column: "MeterTestErrorLimits",
                value: 1);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 7L,
                column: "MeterTestErrorLimits",
                value: 1);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 8L,
                column: "MeterTestErrorLimits",
                value: 1);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 9L,
                column: "MeterTestErrorLimits",
                value: 1);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 10L,
                column: "MeterTestErrorLimits",
                value: 1);

            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 11L,
                column: "MeterTestErrorLimits",
                value: 1);

            // Final reset, for row 12, matching the last row that Up touched.
            migrationBuilder.UpdateData(
                table: "PhantomLoadTestSettings",
                keyColumn: "Id",
                keyValue: 12L,
                column: "MeterTestErrorLimits",
                value: 1);
        }
    }
}
