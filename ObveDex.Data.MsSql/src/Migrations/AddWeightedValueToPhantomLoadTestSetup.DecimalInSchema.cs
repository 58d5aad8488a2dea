/*
 * An Entity Framework Core migration that adds a nullable decimal WeightedValue column to the
 * PhantomLoadTestSetups table and removes it again when rolled back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20240401140413_AddWeightedValueToPhantomLoadTestSetup")]
    public partial class AddWeightedValueToPhantomLoadTestSetup : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows get no value on upgrade. decimal(38,15) allows 38 digits,
            // 15 of them after the point, which leaves 23 before it.
            migrationBuilder.AddColumn<decimal>(
                name: "WeightedValue",
                schema: ScrambleDatabaseSchema.DatabaseSchema,
                table: "PhantomLoadTestSetups",
                type: "decimal(38,15)",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any values stored in it.
            migrationBuilder.DropColumn(
                name: "WeightedValue",
                schema: ScrambleDatabaseSchema.DatabaseSchema,
                table: "PhantomLoadTestSetups");
        }
    }
}
