using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20220729140358_BlankPowerMasterCompatability")]
    public partial class BlankPowerMasterCompatability : Migration
    {
    }
}
