/*
 * EF Core migration that adds a nullable bigint TestGroupId column to four tables: PtRatioTests,
 * PtBurdenMeasures, CtRatioTests and CtBurdenMeasures. Up applies the change and Down reverses it,
 * so the two methods must keep naming the same columns and tables.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20221212154712_AddTransformerTestGroupId")]
    public partial class AddTransformerTestGroupId : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Making the column nullable lets it be added to tables that already hold rows, which
            // receive NULL instead of needing a default value.
            migrationBuilder.AddColumn<long>(
                name: "TestGroupId",
                table: "PtRatioTests",
                type: "bigint",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "TestGroupId",
                table: "PtBurdenMeasures",
                type: "bigint",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "TestGroupId",
                table: "CtRatioTests",
                type: "bigint",
                nullable: true);

            // Every table gets the same name, type and nullability, so TestGroupId has one shape
            // across all four.
            migrationBuilder.AddColumn<long>(
                name: "TestGroupId",
                table: "CtBurdenMeasures",
                type: "bigint",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting drops the columns outright, so any TestGroupId values written since Up ran
            // are lost.
            migrationBuilder.DropColumn(
                name: "TestGroupId",
                table: "PtRatioTests");

            migrationBuilder.DropColumn(
                name: "TestGroupId",
                table: "PtBurdenMeasures");

            migrationBuilder.DropColumn(
                name: "TestGroupId",
                table: "CtRatioTests");

            migrationBuilder.DropColumn(
                name: "TestGroupId",
                table: "CtBurdenMeasures");
        }
    }
}
