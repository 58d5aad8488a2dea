using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20240927160523_AddedMoredataToComponenetTest")]
    public partial class AddedMoredataToComponenetTest : Migration
    {
    }
}
