using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Tordenia.Data.Sqlite;

#nullable disable

namespace Tordenia.Data.Sqlite.Migrations
{
    [DbContext(typeof(SqliteDbContext))]
    [Migration("20230517182317_AddedInitialHarmonixWafeforms")]
    public partial class AddedInitialHarmonixWafeforms : Migration
    {
    }
}
