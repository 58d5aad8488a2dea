/*
 * Declares an explicit public parameterless constructor for this EF Core migration, which performs
 * no setup.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable enable
namespace ObveDex.Data.MsSql.Migrations
{
    public partial class AddMta15zServices : Migration
    {
        public AddMta15zServices()
        {
        }
    }
}
