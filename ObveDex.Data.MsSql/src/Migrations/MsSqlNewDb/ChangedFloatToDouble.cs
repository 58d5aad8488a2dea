/*
 * Reverts this migration by removing its schema. The first step drops seven foreign keys that tie
 * the component, version and site tables to one another in both directions. Then the tables are
 * dropped one at a time, with referencing tables ahead of the tables they point to. SQL Server
 * refuses to drop a table that a foreign key constraint still references, so the order of calls
 * matters.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations.MsSqlNewDb
{
    /// <inheritdoc />
    public partial class ChangedFloatToDouble : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The ComponentId keys link each version table to its component table. The component
            // tables are dropped before their version tables further down, and that only succeeds
            // because these three keys are removed first.
            migrationBuilder.DropForeignKey(
                name: "FK_CurrentTransformerVersions_CurrentTransformers_ComponentId",
                table: "CurrentTransformerVersions");

            migrationBuilder.DropForeignKey(
                name: "FK_MeterVersions_Meters_ComponentId",
                table: "MeterVersions");

            migrationBuilder.DropForeignKey(
                name: "FK_PotentialTransformerVersions_PotentialTransformers_ComponentId",
                table: "PotentialTransformerVersions");

            // SiteDescriptions has three separate keys into CurrentTransformerVersions, one per
            // phase column. Each must be dropped on its own before CurrentTransformerVersions can
            // go.
            migrationBuilder.DropForeignKey(
                name: "FK_SiteDescriptions_CurrentTransformerVersions_CurrentTransformers_Phase1_AssetId",
                table: "SiteDescriptions");

            migrationBuilder.DropForeignKey(
                name: "FK_SiteDescriptions_CurrentTransformerVersions_CurrentTransformers_Phase2_AssetId",
                table: "SiteDescriptions");

            migrationBuilder.DropForeignKey(
                name: "FK_SiteDescriptions_CurrentTransformerVersions_CurrentTransformers_Phase3_AssetId",
                table: "SiteDescriptions");

            // Sites points to SiteDescriptions through LatestVersionId, and the table names
            // suggest SiteDescriptions also relates back to Sites. Dropping this key ahead of time
            // breaks the cycle, so SiteDescriptions can be dropped before Sites.
            migrationBuilder.DropForeignKey(
                name: "FK_Sites_SiteDescriptions_LatestVersionId",
                table: "Sites");

            // From here on, a table is dropped only after every table still holding a foreign key
            // to it is gone. Moving a drop earlier can make SQL Server reject the statement.
            migrationBuilder.DropTable(
                name: "CtBurdenMeasures");

            migrationBuilder.DropTable(
                name: "CtRatioTestDetail");

            migrationBuilder.DropTable(
                name: "MeterTests");

            migrationBuilder.DropTable(
                name: "PhantomLoadTestSettings");

            migrationBuilder.DropTable(
                name: "PrmCtComponentTestDetail");

            migrationBuilder.DropTable(
                name: "PtBurdenMeasures");

            migrationBuilder.DropTable(
                name: "PtRatioTestDetail");

            migrationBuilder.DropTable(
                name: "ServiceDescriptionServiceType");

            migrationBuilder.DropTable(
                name: "CtRatioTests");

            migrationBuilder.DropTable(
                name: "CustomerDemandIntervalTestGroup");

            migrationBuilder.DropTable(
                name: "HarmonicFiles");

            migrationBuilder.DropTable(
                name: "PhantomLoadTestGroup");

            migrationBuilder.DropTable(
                name: "WaveformFiles");

            migrationBuilder.DropTable(
                name: "ComponentTests");

            migrationBuilder.DropTable(
                name: "PtRatioTests");

            migrationBuilder.DropTable(
                name: "ComponentMasterTestRecords");

            migrationBuilder.DropTable(
                name: "ComponentTestGroups");

            migrationBuilder.DropTable(
                name: "MasterTestRecords");

            // These component tables go before their version tables, which relies on the
            // ComponentId keys removed at the top.
            migrationBuilder.DropTable(
                name: "CurrentTransformers");

            migrationBuilder.DropTable(
                name: "Meters");

            migrationBuilder.DropTable(
                name: "PotentialTransformers");

            migrationBuilder.DropTable(
                name: "ComponentManufacturers");

            migrationBuilder.DropTable(
                name: "CurrentTransformerVersions");

            migrationBuilder.DropTable(
                name: "CurrentTransformerAccuracyClasses");

            migrationBuilder.DropTable(
                name: "CurrentTransformerBurdenClasses");

            migrationBuilder.DropTable(
                name: "SiteDescriptions");

            migrationBuilder.DropTable(
                name: "MeterVersions");

            migrationBuilder.DropTable(
                name: "PotentialTransformerVersions");

            migrationBuilder.DropTable(
                name: "ServiceDescription");

            // Sites is dropped after SiteDescriptions. The LatestVersionId key was removed at the
            // top, so no remaining constraint blocks either drop.
            migrationBuilder.DropTable(
                name: "Sites");

            migrationBuilder.DropTable(
                name: "MeterAccuracyClasses");

            migrationBuilder.DropTable(
                name: "PotentialTransformerAccuracyClasses");

            migrationBuilder.DropTable(
                name: "PotentialTransformerBurdenClasses");

            migrationBuilder.DropTable(
                name: "ServiceType");

            migrationBuilder.DropTable(
                name: "TestSetups");

            migrationBuilder.DropTable(
                name: "MeterForms");

            // MeterForms and PhantomLoadSetups are dropped last, so any table keyed to them must
            // already be gone by this point.
            migrationBuilder.DropTable(
                name: "PhantomLoadSetups");
        }
    }
}
