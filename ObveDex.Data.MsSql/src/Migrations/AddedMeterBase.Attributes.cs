#region

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using ObveDex.Common;
using ObveDex.Common.Infrastructure.WebExtensions;
using ObveDex.Data.MsSql.DbInfrastructure;

#endregion

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20250326152928_AddedMeterBase")]
    public partial class AddedMeterBase : Migration
    { }
}
