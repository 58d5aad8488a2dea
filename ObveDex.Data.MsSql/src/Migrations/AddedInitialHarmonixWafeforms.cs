using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20230517182257_AddedInitialHarmonixWafeforms")]
    public partial class AddedInitialHarmonixWafeforms : Migration
    {
        /// <summary>
        /// Harmonic and waveform files of a meter test (the SQLite twin adds the same); their
        /// legacy ids come with AddedImportIdToHarmonixWafeforms.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<Guid>(
                name: "HarmonicFileId",
                table: "MeterTests",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "WaveformFileId",
                table: "MeterTests",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "HarmonicFiles",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    Data = table.Column<byte[]>(type: "varbinary(max)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_HarmonicFiles", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "WaveformFiles",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    Created = table.Column<DateTimeOffset>(type: "datetimeoffset", nullable: false),
                    Data = table.Column<byte[]>(type: "varbinary(max)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WaveformFiles", x => x.Id);
                });

            migrationBuilder.CreateIndex(
                name: "IX_MeterTests_HarmonicFileId",
                table: "MeterTests",
                column: "HarmonicFileId");

            migrationBuilder.CreateIndex(
                name: "IX_MeterTests_WaveformFileId",
                table: "MeterTests",
                column: "WaveformFileId");

            migrationBuilder.AddForeignKey(
                name: "FK_MeterTests_HarmonicFiles_HarmonicFileId",
                table: "MeterTests",
                column: "HarmonicFileId",
                principalTable: "HarmonicFiles",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_MeterTests_WaveformFiles_WaveformFileId",
                table: "MeterTests",
                column: "WaveformFileId",
                principalTable: "WaveformFiles",
                principalColumn: "Id");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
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
