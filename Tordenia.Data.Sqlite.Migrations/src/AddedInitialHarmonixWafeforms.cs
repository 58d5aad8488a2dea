/*
 * Links meter tests to optional harmonic and waveform file records in the SQLite schema, and
 * removes that link again on rollback. Up adds two nullable Guid reference columns to MeterTests
 * and creates two identically shaped file tables. It then indexes those columns and ties each to
 * its table's Id with a foreign key. Down undoes these steps in reverse dependency order:
 * constraints first, then tables, indexes and columns.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Tordenia.Data.Sqlite;

#nullable disable

namespace Tordenia.Data.Sqlite.Migrations
{
    [DbContext(typeof(SqliteDbContext))]
    [Migration("20230517182317_AddedInitialHarmonixWafeforms")]
    public partial class AddedInitialHarmonixWafeforms : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing MeterTests rows get null here and no default
            // value is needed. SQLite stores the Guid as TEXT.
            migrationBuilder.AddColumn<Guid>(
                name: "HarmonicFileId",
                table: "MeterTests",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "WaveformFileId",
                table: "MeterTests",
                type: "TEXT",
                nullable: true);

            // Each file row keeps its payload in a nullable BLOB. Created is a DateTimeOffset
            // stored as TEXT, since SQLite has no native date type.
            migrationBuilder.CreateTable(
                name: "HarmonicFiles",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "TEXT", nullable: false),
                    Binary = table.Column<byte[]>(type: "BLOB", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_HarmonicFiles", x => x.Id);
                });

            // Mirrors HarmonicFiles column for column, so both file kinds share one layout.
            migrationBuilder.CreateTable(
                name: "WaveformFiles",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "TEXT", nullable: false),
                    Binary = table.Column<byte[]>(type: "BLOB", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WaveformFiles", x => x.Id);
                });

            // Indexing the referencing column lets a file's meter tests be found without a full
            // scan of MeterTests.
            migrationBuilder.CreateIndex(
                name: "IX_MeterTests_HarmonicFileId",
                table: "MeterTests",
                column: "HarmonicFileId");

            migrationBuilder.CreateIndex(
                name: "IX_MeterTests_WaveformFileId",
                table: "MeterTests",
                column: "WaveformFileId");

            // Restrict makes deleting a HarmonicFiles row fail while any meter test still points
            // at it. A null HarmonicFileId references nothing and is always allowed.
            migrationBuilder.AddForeignKey(
                name: "FK_MeterTests_HarmonicFiles_HarmonicFileId",
                table: "MeterTests",
                column: "HarmonicFileId",
                principalTable: "HarmonicFiles",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // Applies the same Restrict rule to WaveformFiles rows.
            migrationBuilder.AddForeignKey(
                name: "FK_MeterTests_WaveformFiles_WaveformFileId",
                table: "MeterTests",
                column: "WaveformFileId",
                principalTable: "WaveformFiles",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign keys go first because they reference the tables dropped next.
            migrationBuilder.DropForeignKey(
                name: "FK_MeterTests_HarmonicFiles_HarmonicFileId",
                table: "MeterTests");

            migrationBuilder.DropForeignKey(
                name: "FK_MeterTests_WaveformFiles_WaveformFileId",
                table: "MeterTests");

            migrationBuilder.DropTable(
                name: "HarmonicFiles");

            migrationBuilder.DropTable(
                name: "WaveformFiles");

            // The indexes are removed before the columns they cover.
            migrationBuilder.DropIndex(
                name: "IX_MeterTests_HarmonicFileId",
                table: "MeterTests");

            migrationBuilder.DropIndex(
                name: "IX_MeterTests_WaveformFileId",
                table: "MeterTests");

            migrationBuilder.DropColumn(
                name: "HarmonicFileId",
                table: "MeterTests");

            migrationBuilder.DropColumn(
                name: "WaveformFileId",
                table: "MeterTests");
        }
    }
}
