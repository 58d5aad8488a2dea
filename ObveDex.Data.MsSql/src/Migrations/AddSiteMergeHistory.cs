using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ObveDex.Data.MsSql.Migrations
{
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20240819141215_AddSiteMergeHistory")]
    public partial class AddSiteMergeHistory : Migration
    {
        /// <summary>The record of sites merged into others (the SQLite twin is SystemSyncHistory).</summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "SiteMergeHistory",
                columns: table => new
                {
                    ID = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    RemovedNamed = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    RemovedID = table.Column<long>(type: "bigint", nullable: false),
                    MergedID = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SiteMergeHistory", x => x.ID);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "SiteMergeHistory");
        }
    }
}
