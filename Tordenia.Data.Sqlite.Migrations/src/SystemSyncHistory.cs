/*
 * Moves the schema forward and back as one migration step: Up adds optional links from
 * ComponentTests rows to MeterVersions and ServiceType rows and creates a SiteMergeHistory table,
 * and Down undoes each of these. The attributes tie the migration to SqliteDbContext. Down runs
 * its steps in roughly reverse order, so no column is removed while a key or index still uses it.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Tordenia.Data.Sqlite.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(SqliteDbContext))]
    [Migration("20241010125804_SystemSyncHistory")]
    public partial class SystemSyncHistory : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both new columns are nullable, so existing ComponentTests rows get null and still
            // pass the foreign key checks added below.
            migrationBuilder.AddColumn<long>(
                name: "MeterVersionId",
                table: "ComponentTests",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "ServiceTypeId",
                table: "ComponentTests",
                type: "INTEGER",
                nullable: true);

            // SQLite fills ID by autoincrement. SiteId and MergeSiteId are required but have no
            // foreign keys, so no table checks their values.
            migrationBuilder.CreateTable(
                name: "SiteMergeHistory",
                columns: table => new
                {
                    ID = table.Column<long>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    SiteMergeId = table.Column<string>(type: "TEXT", nullable: true),
                    SiteId = table.Column<long>(type: "INTEGER", nullable: false),
                    MergeSiteId = table.Column<long>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SiteMergeHistory", x => x.ID);
                });

            // There is one index for each new foreign key column, so lookups and key checks on
            // these columns can use an index.
            migrationBuilder.CreateIndex(
                name: "IX_ComponentTests_MeterVersionId",
                table: "ComponentTests",
                column: "MeterVersionId");

            migrationBuilder.CreateIndex(
                name: "IX_ComponentTests_ServiceTypeId",
                table: "ComponentTests",
                column: "ServiceTypeId");

            // With Restrict, deleting a MeterVersions or ServiceType row fails while any test row
            // still refers to it.
            migrationBuilder.AddForeignKey(
                name: "FK_ComponentTests_MeterVersions_MeterVersionId",
                table: "ComponentTests",
                column: "MeterVersionId",
                principalTable: "MeterVersions",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_ComponentTests_ServiceType_ServiceTypeId",
                table: "ComponentTests",
                column: "ServiceTypeId",
                principalTable: "ServiceType",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign keys are dropped first, before the indexes and columns they rely on.
            migrationBuilder.DropForeignKey(
                name: "FK_ComponentTests_MeterVersions_MeterVersionId",
                table: "ComponentTests");

            migrationBuilder.DropForeignKey(
                name: "FK_ComponentTests_ServiceType_ServiceTypeId",
                table: "ComponentTests");

            migrationBuilder.DropTable(
                name: "SiteMergeHistory");

            migrationBuilder.DropIndex(
                name: "IX_ComponentTests_MeterVersionId",
                table: "ComponentTests");

            migrationBuilder.DropIndex(
                name: "IX_ComponentTests_ServiceTypeId",
                table: "ComponentTests");

            // The columns go last. Their stored values are lost and are not restored if Up runs
            // again.
            migrationBuilder.DropColumn(
                name: "MeterVersionId",
                table: "ComponentTests");

            migrationBuilder.DropColumn(
                name: "ServiceTypeId",
                table: "ComponentTests");
        }
    }
}
