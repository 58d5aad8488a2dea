using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ObveDex.Data.MsSql;

namespace ObveDex.Data.MsSql.Migrations
{
    partial class MsSqlDbContextModelSnapshot : ModelSnapshot
    {
    }
}
