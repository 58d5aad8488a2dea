#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Tordenia.Data.Sqlite.Migrations
{
    public partial class SqliteInit : Migration
    {
    }
}
