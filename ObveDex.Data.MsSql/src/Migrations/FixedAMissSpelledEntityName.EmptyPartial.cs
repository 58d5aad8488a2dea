using ObveDex.Data.MsSql;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    public partial class FixedAMissSpelledEntityName : Migration
    {
    }
}
