using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ObveDex.Data.MsSql.Migrations;

[DbContext(typeof(MsSqlDbContext))]
[Migration("20230502131317_AddedMeterNumberToSiteDescription")]
public partial class AddedMeterNumberToSiteDescription : Migration
{
}
