/*
 * Adds a nullable float Weight column to the ComponentTests table when applied, and removes it
 * again when rolled back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20240401151602_AddWeightedValueToPrmMeterTest")]
    public partial class AddWeightedValueToPrmMeterTest : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The database default of 1.0 fills Weight for rows inserted without a value for it,
            // while nullable still permits explicit NULLs.
            migrationBuilder.AddColumn<double>(
                name: "Weight",
                table: "ComponentTests",
                type: "float",
                nullable: true,
                defaultValue: 1.0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back deletes the column together with any weights stored in it.
            migrationBuilder.DropColumn(
                name: "Weight",
                table: "ComponentTests");
        }
    }
}
