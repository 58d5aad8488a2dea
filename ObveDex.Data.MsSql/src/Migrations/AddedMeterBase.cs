/*
 * EF Core migration that adds a nullable text column Base to MeterVersions, defaulting to 'S',
 * then runs raw SQL so every existing row holds 'S'; Down removes the column.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20250326152928_AddedMeterBase")]
    public partial class AddedMeterBase : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Aggiunge la colonna Base
            migrationBuilder.AddColumn<string>("Base", "MeterVersions", type: "nvarchar(max)", nullable: true, defaultValue: "S");

            // Forza tutti i valori di Base a 'S'
            migrationBuilder.Sql("UPDATE MeterVersions SET [Base] = 'S' WHERE [Base] IS NULL OR [Base] <> 'S'");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored Base value, so running Up again resets all
            // rows to 'S'.
            migrationBuilder.DropColumn(
                name: "Base",
                table: "MeterVersions");
        }
    }
}
