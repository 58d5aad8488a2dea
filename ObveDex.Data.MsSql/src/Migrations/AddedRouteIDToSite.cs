/*
 * Entity Framework Core migration that adds a nullable RouteID text column to Sites and sets test
 * flags to false on seeded TestSetups rows 1 and 2. Down drops the column and sets those flags to
 * true, so the two methods must stay mirror images.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20230921205448_Added-RouteID-To-Site")]
    public partial class AddedRouteIDToSite : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing Sites rows get NULL and need no default value.
            migrationBuilder.AddColumn<string>(
                name: "RouteID",
                table: "Sites",
                type: "nvarchar(max)",
                nullable: true);

            migrationBuilder.UpdateData(
                table: "TestSetups",
                keyColumn: "Id",
                keyValue: 1L,
                column: "DoPtRatioTest",
                value: false);

            // Row 2 changes two columns in one update; the columns and values arrays pair up by
            // position.
            migrationBuilder.UpdateData(
                table: "TestSetups",
                keyColumn: "Id",
                keyValue: 2L,
                columns: new[] { "DoPtBurdenMeasure", "DoPtRatioTest" },
                values: new object[] { false, false });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any RouteID values stored since Up ran.
            migrationBuilder.DropColumn(
                name: "RouteID",
                table: "Sites");

            migrationBuilder.UpdateData(
                table: "TestSetups",
                keyColumn: "Id",
                keyValue: 1L,
                column: "DoPtRatioTest",
                value: true);

            // Keeps the same column order as the row 2 update in Up.
            migrationBuilder.UpdateData(
                table: "TestSetups",
                keyColumn: "Id",
                keyValue: 2L,
                columns: new[] { "DoPtBurdenMeasure", "DoPtRatioTest" },
                values: new object[] { true, true });
        }
    }
}
