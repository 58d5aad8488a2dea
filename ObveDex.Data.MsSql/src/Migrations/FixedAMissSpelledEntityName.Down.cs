/*
 * Rolls back this migration by dropping four tables one after another, in the order written.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    public partial class FixedAMissSpelledEntityName : Migration
    {

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each DropTable deletes the table together with all of its rows, so rolling back
            // loses any data stored in these four tables.
            migrationBuilder.DropTable(
                name: "PrmCtComponentTestDetail");

            migrationBuilder.DropTable(
                name: "ComponentTests");

            migrationBuilder.DropTable(
                name: "ComponentMasterTestRecords");

            migrationBuilder.DropTable(
                name: "ComponentTestGroups");
        }
    }
}
