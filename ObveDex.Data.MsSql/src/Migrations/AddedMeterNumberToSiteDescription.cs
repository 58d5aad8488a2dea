/*
 * Adds a nullable MeterNumber text column to SiteDescriptions and sets the row with Id 1 to empty
 * strings in four columns, and Down reverses both steps.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20230502131317_AddedMeterNumberToSiteDescription")]
    public partial class AddedMeterNumberToSiteDescription : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column must exist before the UpdateData below, which writes MeterNumber; being
            // nullable, existing rows keep null here.
            migrationBuilder.AddColumn<string>(
                name: "MeterNumber",
                table: "SiteDescriptions",
                type: "nvarchar(max)",
                nullable: true);

            // Only the row whose Id is 1 is touched.
            migrationBuilder.UpdateData(
                table: "SiteDescriptions",
                keyColumn: "Id",
                keyValue: 1L,
                columns: new[] { "AccountNumber", "Customer", "MeterNumber", "Telephone" },
                values: new object[] { "", "", "", "" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any stored meter numbers.
            migrationBuilder.DropColumn(
                name: "MeterNumber",
                table: "SiteDescriptions");

            // MeterNumber is absent from this list because it was dropped just above.
            migrationBuilder.UpdateData(
                table: "SiteDescriptions",
                keyColumn: "Id",
                keyValue: 1L,
                columns: new[] { "AccountNumber", "Customer", "Telephone" },
                values: new object[] { null, null, null });
        }
    }
}
