using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Tordenia.Data.Sqlite;

#nullable disable

namespace Tordenia.Data.Sqlite.Migrations
{
    [DbContext(typeof(SqliteDbContext))]
    [Migration("20230502131348_AddedMeterNumberToSiteDescription")]
    public partial class AddedMeterNumberToSiteDescription : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "MeterNumber",
                table: "SiteDescriptions",
                type: "TEXT",
                nullable: true);

            migrationBuilder.UpdateData(
                table: "SiteDescriptions",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 1L },
                columns: new[] { "AccountNumber", "Customer", "MeterNumber", "Telephone" },
                columnTypes: new[] { "TEXT", "TEXT", "TEXT", "TEXT" },
                values: new object[] { "", "", "", "" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "MeterNumber",
                table: "SiteDescriptions");

            migrationBuilder.UpdateData(
                table: "SiteDescriptions",
                keyColumns: new[] { "Id" },
                keyColumnTypes: new[] { "INTEGER" },
                keyValues: new object[] { 1L },
                columns: new[] { "AccountNumber", "Customer", "Telephone" },
                columnTypes: new[] { "TEXT", "TEXT", "TEXT" },
                values: new object[] { null, null, null });
        }
    }
}
