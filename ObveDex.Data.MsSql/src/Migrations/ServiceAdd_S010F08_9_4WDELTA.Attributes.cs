using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using ObveDex.Data.MsSql;

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20230315140658_ServiceAdd_S010F08_9_4WDELTA")]
    public partial class ServiceAdd_S010F08_9_4WDELTA : Migration
    {
    }
}
