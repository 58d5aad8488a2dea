using Microsoft.EntityFrameworkCore.Migrations;

namespace ObveDex.Data.MsSql.Migrations
{
    public partial class AddTransformerTestGroupId : Migration
    {
    }
}
