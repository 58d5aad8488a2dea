/*
 * Reverts the initial SQLite schema for SqliteDbContext by undoing it in two phases. Down first
 * removes ten foreign keys on CurrentTransformers, Meters, PotentialTransformers, SiteDescriptions
 * and Sites, then drops thirty-one tables. EF Core runs it when the database is migrated back past
 * the id in the Migration attribute. Dropping the constraints up front means no drop below fails
 * because another table still holds a foreign key into the table being removed.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Tordenia.Data.Sqlite.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(SqliteDbContext))]
    [Migration("20230420000000_SqliteInit")]
    public partial class SqliteInit : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // These three keys link each asset table to ComponentManufacturers. Removing them lets
            // ComponentManufacturers be dropped before CurrentTransformers, Meters and
            // PotentialTransformers, as the order below does.
            migrationBuilder.DropForeignKey(
                name: "FK_CurrentTransformers_ComponentManufacturers_ManufacturerId",
                table: "CurrentTransformers");

            migrationBuilder.DropForeignKey(
                name: "FK_Meters_ComponentManufacturers_ManufacturerId",
                table: "Meters");

            migrationBuilder.DropForeignKey(
                name: "FK_PotentialTransformers_ComponentManufacturers_ManufacturerId",
                table: "PotentialTransformers");

            // The LatestVersionId keys point from an asset table to its version table. Because
            // they are removed here, the version tables (CurrentTransformerVersions,
            // MeterVersions, PotentialTransformerVersions) can be dropped ahead of the tables that
            // referenced them.
            migrationBuilder.DropForeignKey(
                name: "FK_CurrentTransformers_CurrentTransformerVersions_LatestVersionId",
                table: "CurrentTransformers");

            // SiteDescriptions carries one key per phase (Phase1, Phase2, Phase3) into
            // CurrentTransformerVersions. All three must go before that table is dropped.
            migrationBuilder.DropForeignKey(
                name: "FK_SiteDescriptions_CurrentTransformerVersions_CurrentTransformers_Phase1_AssetId",
                table: "SiteDescriptions");

            migrationBuilder.DropForeignKey(
                name: "FK_SiteDescriptions_CurrentTransformerVersions_CurrentTransformers_Phase2_AssetId",
                table: "SiteDescriptions");

            migrationBuilder.DropForeignKey(
                name: "FK_SiteDescriptions_CurrentTransformerVersions_CurrentTransformers_Phase3_AssetId",
                table: "SiteDescriptions");

            // Sites points at SiteDescriptions through LatestVersionId. SiteDescriptions is
            // dropped before Sites, which would fail while this key existed.
            migrationBuilder.DropForeignKey(
                name: "FK_Sites_SiteDescriptions_LatestVersionId",
                table: "Sites");

            migrationBuilder.DropForeignKey(
                name: "FK_Meters_MeterVersions_LatestVersionId",
                table: "Meters");

            migrationBuilder.DropForeignKey(
                name: "FK_PotentialTransformers_PotentialTransformerVersions_LatestVersionId",
                table: "PotentialTransformers");

            // Table drops run from the most dependent outward. Measure, detail, test and join
            // tables come first, then the test groups and MasterTestRecords, and the manufacturer,
            // asset, version, class and setup tables last.
            migrationBuilder.DropTable(
                name: "CtBurdenMeasures");

            migrationBuilder.DropTable(
                name: "CtRatioTestDetail");

            migrationBuilder.DropTable(
                name: "MeterTests");

            migrationBuilder.DropTable(
                name: "PhantomLoadTestSettings");

            migrationBuilder.DropTable(
                name: "PtBurdenMeasures");

            migrationBuilder.DropTable(
                name: "PtRatioTestDetail");

            // ServiceDescriptionServiceType links ServiceDescription and ServiceType. It is
            // removed before either of them.
            migrationBuilder.DropTable(
                name: "ServiceDescriptionServiceType");

            migrationBuilder.DropTable(
                name: "CtRatioTests");

            migrationBuilder.DropTable(
                name: "CustomerDemandIntervalTestGroup");

            migrationBuilder.DropTable(
                name: "PhantomLoadTestGroup");

            migrationBuilder.DropTable(
                name: "PtRatioTests");

            migrationBuilder.DropTable(
                name: "MasterTestRecords");

            // ComponentManufacturers can be dropped ahead of the asset tables only because their
            // manufacturer foreign keys were removed at the start of Down.
            migrationBuilder.DropTable(
                name: "ComponentManufacturers");

            migrationBuilder.DropTable(
                name: "CurrentTransformerVersions");

            migrationBuilder.DropTable(
                name: "CurrentTransformerAccuracyClasses");

            migrationBuilder.DropTable(
                name: "CurrentTransformerBurdenClasses");

            migrationBuilder.DropTable(
                name: "CurrentTransformers");

            migrationBuilder.DropTable(
                name: "SiteDescriptions");

            migrationBuilder.DropTable(
                name: "ServiceDescription");

            migrationBuilder.DropTable(
                name: "Sites");

            migrationBuilder.DropTable(
                name: "ServiceType");

            migrationBuilder.DropTable(
                name: "TestSetups");

            migrationBuilder.DropTable(
                name: "PhantomLoadSetups");

            migrationBuilder.DropTable(
                name: "MeterVersions");

            migrationBuilder.DropTable(
                name: "MeterAccuracyClasses");

            migrationBuilder.DropTable(
                name: "MeterForms");

            migrationBuilder.DropTable(
                name: "Meters");

            migrationBuilder.DropTable(
                name: "PotentialTransformerVersions");

            migrationBuilder.DropTable(
                name: "PotentialTransformerAccuracyClasses");

            migrationBuilder.DropTable(
                name: "PotentialTransformerBurdenClasses");

            // PotentialTransformers is the last table removed. After this call none of the
            // thirty-one tables remain.
            migrationBuilder.DropTable(
                name: "PotentialTransformers");
        }
    }
}
