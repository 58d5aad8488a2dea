#nullable disable

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using ObveDex.Data.MsSql;

#nullable enable

namespace ObveDex.Data.MsSql.Migrations
{
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20240927160523_AddedMoredataToComponenetTest")]
    public partial class AddedMoredataToComponenetTest : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<long>(
                name: "MeterVersionId",
                table: "ComponentTests",
                type: "bigint",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "ServiceTypeId",
                table: "ComponentTests",
                type: "bigint",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_ComponentTests_MeterVersionId",
                table: "ComponentTests",
                column: "MeterVersionId");

            migrationBuilder.CreateIndex(
                name: "IX_ComponentTests_ServiceTypeId",
                table: "ComponentTests",
                column: "ServiceTypeId");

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

            migrationBuilder.DropForeignKey(
                name: "FK_ComponentTests_MeterVersions_MeterVersionId",
                table: "ComponentTests");

            migrationBuilder.DropForeignKey(
                name: "FK_ComponentTests_ServiceType_ServiceTypeId",
                table: "ComponentTests");

            migrationBuilder.DropIndex(
                name: "IX_ComponentTests_MeterVersionId",
                table: "ComponentTests");

            migrationBuilder.DropIndex(
                name: "IX_ComponentTests_ServiceTypeId",
                table: "ComponentTests");

            migrationBuilder.DropColumn(
                name: "MeterVersionId",
                table: "ComponentTests");

            migrationBuilder.DropColumn(
                name: "ServiceTypeId",
                table: "ComponentTests");
        }
    }
}
