/*
 * Supplies the EF Core migration snapshot for MsSqlNewDbContext by passing its ModelBuilder to
 * MsSqlDbContextModelSnapshot.Build.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using ObveDex.Data.MsSql;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations.MsSqlNewDb
{
    [DbContext(typeof(MsSqlNewDbContext))]
    partial class MsSqlNewDbContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// Editing that shared Build method changes this snapshot too, and with it the next
        /// migration generated for this context.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder);
    }
}
