using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20240717130818_AddingLastTestDateAsMappedValue")]
    public partial class AddingLastTestDateAsMappedValue : Migration
    {
        /// <summary>A site's last test date, stored instead of worked out from its records (as the SQLite RouteIDAdd does).</summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<DateTimeOffset>(
                name: "LastTestDate",
                table: "Sites",
                type: "datetimeoffset",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "LastTestDate",
                table: "Sites");
        }
    }
}
