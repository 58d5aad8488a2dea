using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using ObveDex.Data.MsSql;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations;

[DbContext(typeof(MsSqlDbContext))]
[Migration("20241125151833_AddedCommentToCompTests")]
public partial class AddedCommentToCompTests : Migration
{
    /// <summary>The comment a user adds to a component test.</summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.AddColumn<string>(
            name: "Comment",
            table: "ComponentTests",
            type: "nvarchar(max)",
            nullable: true);
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropColumn(
            name: "Comment",
            table: "ComponentTests");
    }
}
