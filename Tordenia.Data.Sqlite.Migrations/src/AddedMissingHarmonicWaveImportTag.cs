/*
 * Adds two non-nullable boolean flag columns to the MeterTests table and removes them again on
 * rollback; Entity Framework Core runs Up when migrating forward past this migration and Down when
 * reverting it.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Tordenia.Data.Sqlite.Migrations
{
    [DbContext(typeof(SqliteDbContext))]
    [Migration("20230602144440_AddedMissingHarmonicWaveImportTag")]
    public partial class AddedMissingHarmonicWaveImportTag : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SQLite stores the flag as INTEGER, and the false default fills existing rows, which
            // a NOT NULL column added to a populated table needs.
            migrationBuilder.AddColumn<bool>(
                name: "HarmonicFileImportError",
                table: "MeterTests",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "WaveformFileImportError",
                table: "MeterTests",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting discards any import-error flags already recorded in these columns.
            migrationBuilder.DropColumn(
                name: "HarmonicFileImportError",
                table: "MeterTests");

            migrationBuilder.DropColumn(
                name: "WaveformFileImportError",
                table: "MeterTests");
        }
    }
}
