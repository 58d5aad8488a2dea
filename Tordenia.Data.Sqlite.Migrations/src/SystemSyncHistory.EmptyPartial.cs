using Microsoft.EntityFrameworkCore.Migrations;
using Tordenia.Data.Sqlite;

#nullable disable

namespace Tordenia.Data.Sqlite.Migrations
{
    /// <inheritdoc />
    public partial class SystemSyncHistory : Migration
    {
    }
}
