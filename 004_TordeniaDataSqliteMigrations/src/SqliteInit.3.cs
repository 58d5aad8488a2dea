using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Tordenia.Data.Sqlite.Migrations
{
    public partial class SqliteInit : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Creating this table needs ServiceDescription and ServiceType to exist already, since
            // both foreign keys point at their Id columns.
            migrationBuilder.CreateTable(
                name: "ServiceDescriptionServiceType",
                columns: table => new
                {
                    AnsiServiceDescriptionsId = table.Column<string>(type: "TEXT", nullable: false),
                    AnsiServiceTypesId = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The composite key lets a description link to many types and a type to many
                    // descriptions, but each pair only once; inserting the same pair twice fails.
                    table.PrimaryKey("PK_ServiceDescriptionServiceType", x => new { x.AnsiServiceDescriptionsId, x.AnsiServiceTypesId });
                    // Deleting a service description or service type removes its rows here, so no
                    // link outlives either side.
                    table.ForeignKey(
                        name: "FK_ServiceDescriptionServiceType_ServiceDescription_AnsiServiceDescriptionsId",
                        column: x => x.AnsiServiceDescriptionsId,
                        principalTable: "ServiceDescription",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_ServiceDescriptionServiceType_ServiceType_AnsiServiceTypesId",
                        column: x => x.AnsiServiceTypesId,
                        principalTable: "ServiceType",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });
        }
    }
}
