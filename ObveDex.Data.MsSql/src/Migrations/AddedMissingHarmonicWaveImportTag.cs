/*
 * Entity Framework Core schema migration that adds two non-nullable SQL Server bit columns to the
 * MeterTests table and removes them again on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20230602144413_AddedMissingHarmonicWaveImportTag")]
    public partial class AddedMissingHarmonicWaveImportTag : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Since the column is non-nullable, defaultValue false gives rows already in the table
            // a value when the column is added.
            migrationBuilder.AddColumn<bool>(
                name: "HarmonicFileImportError",
                table: "MeterTests",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "WaveformFileImportError",
                table: "MeterTests",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Dropping the columns discards their stored flags; running Up again resets every row to
        /// false.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "HarmonicFileImportError",
                table: "MeterTests");

            migrationBuilder.DropColumn(
                name: "WaveformFileImportError",
                table: "MeterTests");
        }
    }
}
