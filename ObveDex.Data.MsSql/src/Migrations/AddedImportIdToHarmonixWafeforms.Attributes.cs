using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
	[DbContext(typeof(MsSqlDbContext))]
	[Migration("20230518164352_AddedImportIdToHarmonixWafeforms")]
	public partial class AddedImportIdToHarmonixWafeforms : Migration
	{
	}
}
