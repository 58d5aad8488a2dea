using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    public partial class AddingLastTestDateAsMappedValue : Migration
    {
    }
}
