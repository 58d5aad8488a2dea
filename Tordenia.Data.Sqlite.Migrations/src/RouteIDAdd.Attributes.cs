#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Tordenia.Data.Sqlite.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(SqliteDbContext))]
    [Migration("20240717130818_RouteIDAdd")]
    public partial class RouteIDAdd : Migration
    {
    }
}
