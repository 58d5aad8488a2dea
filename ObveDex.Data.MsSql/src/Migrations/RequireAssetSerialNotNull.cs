/*
 * Tightens six serial columns on the SiteDescriptions table from nullable to required with an
 * empty-string default, three phases each for current and potential transformers, and Down loosens
 * them again. The attributes bind the migration to MsSqlDbContext, and its identifier fixes its
 * place in the applied-migration order. Up and Down repeat one AlterColumn call per column and
 * keep the nvarchar(max) store type, so only nullability and the default change.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ObveDex.Data.MsSql.Migrations
{
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20250402120000_RequireAssetSerialNotNull")]
    public partial class RequireAssetSerialNotNull : Migration
    {
        /// <summary>
        /// Holds no state; all work happens in Up and Down when the migration runner applies or
        /// reverts the migration.
        /// </summary>
        public RequireAssetSerialNotNull()
        {
        }

        /// <summary>A site's CT and PT serials are never null: an empty serial is "" (existing NULLs become "").</summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Setting nullable to false with a defaultValue of "" gives the column a default, so
            // inserts that omit this column store "" instead of failing. The old* arguments
            // describe the previous nullable column, so the provider knows only nullability and
            // the default are changing.
            migrationBuilder.AlterColumn<string>(
                name: "CurrentTransformers_Phase1_Serial",
                table: "SiteDescriptions",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldNullable: true);

            // This is the same change as for phase 1. Each serial column needs its own call
            // because AlterColumn acts on one column.
            migrationBuilder.AlterColumn<string>(
                name: "CurrentTransformers_Phase2_Serial",
                table: "SiteDescriptions",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "CurrentTransformers_Phase3_Serial",
                table: "SiteDescriptions",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldNullable: true);

            // The potential-transformer serials get the identical treatment, so after Up none of
            // the six serial columns accepts NULL.
            migrationBuilder.AlterColumn<string>(
                name: "PotentialTransformers_Phase1_Serial",
                table: "SiteDescriptions",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "PotentialTransformers_Phase2_Serial",
                table: "SiteDescriptions",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "PotentialTransformers_Phase3_Serial",
                table: "SiteDescriptions",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldNullable: true);
        }

        /// <summary>
        /// Reverts nullability only. Rows whose NULL serial became "" in Up keep "" after Down, so
        /// after a rollback an originally empty serial can't be told apart from an originally
        /// missing one.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // oldDefaultValue records the "" default that Up added. No defaultValue is given here,
            // so the column ends up nullable with no default.
            migrationBuilder.AlterColumn<string>(
                name: "CurrentTransformers_Phase1_Serial",
                table: "SiteDescriptions",
                type: "nvarchar(max)",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldDefaultValue: "");

            migrationBuilder.AlterColumn<string>(
                name: "CurrentTransformers_Phase2_Serial",
                table: "SiteDescriptions",
                type: "nvarchar(max)",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldDefaultValue: "");

            migrationBuilder.AlterColumn<string>(
                name: "CurrentTransformers_Phase3_Serial",
                table: "SiteDescriptions",
                type: "nvarchar(max)",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldDefaultValue: "");

            migrationBuilder.AlterColumn<string>(
                name: "PotentialTransformers_Phase1_Serial",
                table: "SiteDescriptions",
                type: "nvarchar(max)",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldDefaultValue: "");

            migrationBuilder.AlterColumn<string>(
                name: "PotentialTransformers_Phase2_Serial",
                table: "SiteDescriptions",
                type: "nvarchar(max)",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldDefaultValue: "");

            // This is the last of the six calls. Keep the Down list matching Up column for column,
            // so that a revert restores every column Up changed.
            migrationBuilder.AlterColumn<string>(
                name: "PotentialTransformers_Phase3_Serial",
                table: "SiteDescriptions",
                type: "nvarchar(max)",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldDefaultValue: "");
        }
    }
}
