using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Tordenia.Data.Sqlite;

#nullable disable

namespace Tordenia.Data.Sqlite.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(SqliteDbContext))]
    [Migration("20230518164412_AddedImportIdToHarmonixWafeforms")]
    public partial class AddedImportIdToHarmonixWafeforms : Migration
    {
    }
}
