using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using ObveDex.Data.MsSql;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    public partial class AddWeightedValueToPrmMeterTest : Migration
    {
    }
}
