using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ObveDex.Data.MsSql.Migrations
{
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20240819141215_AddSiteMergeHistory")]
    public partial class AddSiteMergeHistory : Migration
    {
    }
}
