/*
 * Adds a nullable bigint LegacyId column to both the WaveformFiles and HarmonicFiles tables, each
 * backed by a unique index that ignores NULLs, and Down removes both again in reverse dependency
 * order.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20230518164352_AddedImportIdToHarmonixWafeforms")]
    public partial class AddedImportIdToHarmonixWafeforms : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows that already exist need no value and keep NULL.
            migrationBuilder.AddColumn<long>(
                 name: "LegacyId",
                 table: "WaveformFiles",
                 type: "bigint",
                 nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "LegacyId",
                table: "HarmonicFiles",
                type: "bigint",
                nullable: true);

            // The filter lets any number of rows hold NULL while non-null values must be unique
            // per table: two NULL rows are accepted, but two rows with 42 fail.
            migrationBuilder.CreateIndex(
                name: "IX_WaveformFiles_LegacyId",
                table: "WaveformFiles",
                column: "LegacyId",
                unique: true,
                filter: "[LegacyId] IS NOT NULL");

            migrationBuilder.CreateIndex(
                name: "IX_HarmonicFiles_LegacyId",
                table: "HarmonicFiles",
                column: "LegacyId",
                unique: true,
                filter: "[LegacyId] IS NOT NULL");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Indexes go first because SQL Server refuses to drop a column an index still
            // references.
            migrationBuilder.DropIndex(
                name: "IX_WaveformFiles_LegacyId",
                table: "WaveformFiles");

            migrationBuilder.DropIndex(
                name: "IX_HarmonicFiles_LegacyId",
                table: "HarmonicFiles");

            // Dropping the columns discards every stored LegacyId value.
            migrationBuilder.DropColumn(
                name: "LegacyId",
                table: "WaveformFiles");

            migrationBuilder.DropColumn(
                name: "LegacyId",
                table: "HarmonicFiles");
        }
    }
}
