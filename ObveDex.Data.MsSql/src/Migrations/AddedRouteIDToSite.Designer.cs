using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using ObveDex.Data.MsSql;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20230921205448_Added-RouteID-To-Site")]
    public partial class AddedRouteIDToSite : Migration
    {
    }
}
