using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations.MsSqlNewDb
{
    /// <inheritdoc />
    public partial class ChangedFloatToDouble : Migration
    {
    }
}
