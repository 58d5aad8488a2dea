using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations.MsSqlNewDb
{
    [DbContext(typeof(MsSqlNewDbContext))]
    [Migration("20240130181044_ChangedFloatToDouble")]
    public partial class ChangedFloatToDouble : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "ServiceDescriptionServiceType",
                columns: table => new
                {
                    AnsiServiceDescriptionsId = table.Column<long>(type: "bigint", nullable: false),
                    AnsiServiceTypesId = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ServiceDescriptionServiceType", x => new { x.AnsiServiceDescriptionsId, x.AnsiServiceTypesId });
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
