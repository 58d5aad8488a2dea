/*
 * Adds a nullable integer LegacyId column to the WaveformFiles and HarmonicFiles tables, each with
 * a unique index. Down removes them in reverse order: indexes first, then columns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Tordenia.Data.Sqlite.Migrations
{
    [DbContext(typeof(SqliteDbContext))]
    [Migration("20230518164412_AddedImportIdToHarmonixWafeforms")]
    public partial class AddedImportIdToHarmonixWafeforms : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing rows get NULL and need no backfill value.
            migrationBuilder.AddColumn<long>(
                name: "LegacyId",
                table: "WaveformFiles",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "LegacyId",
                table: "HarmonicFiles",
                type: "INTEGER",
                nullable: true);

            // SQLite treats NULLs as distinct in a unique index, so many rows may leave LegacyId
            // unset, but two rows with the same non-null value are rejected.
            migrationBuilder.CreateIndex(
                name: "IX_WaveformFiles_LegacyId",
                table: "WaveformFiles",
                column: "LegacyId",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_HarmonicFiles_LegacyId",
                table: "HarmonicFiles",
                column: "LegacyId",
                unique: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each index is built on its table's LegacyId column, so both indexes are dropped
            // before the columns they cover.
            migrationBuilder.DropIndex(
                name: "IX_WaveformFiles_LegacyId",
                table: "WaveformFiles");

            migrationBuilder.DropIndex(
                name: "IX_HarmonicFiles_LegacyId",
                table: "HarmonicFiles");

            migrationBuilder.DropColumn(
                name: "LegacyId",
                table: "WaveformFiles");

            migrationBuilder.DropColumn(
                name: "LegacyId",
                table: "HarmonicFiles");
        }
    }
}
