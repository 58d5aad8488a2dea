using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20230517182257_AddedInitialHarmonixWafeforms")]
    public partial class AddedInitialHarmonixWafeforms : Migration
    {
    }
}
