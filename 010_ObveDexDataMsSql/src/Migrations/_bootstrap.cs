using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
namespace ObveDex.Data.MsSql.Migrations {
 partial class AddMta15zServices { protected override void Up(MigrationBuilder m) {} }
 partial class AddSiteMergeHistory { protected override void Up(MigrationBuilder m) {} }
 partial class AddedCommentToCompTests { protected override void Up(MigrationBuilder m) {} }
 partial class AddedInitialHarmonixWafeforms { protected override void Up(MigrationBuilder m) {} }
 partial class AddingLastTestDateAsMappedValue { protected override void Up(MigrationBuilder m) {} }
 partial class BlankPowerMasterCompatability { protected override void Up(MigrationBuilder m) {} }
 partial class InitialCreate { protected override void Up(MigrationBuilder m) {} }
 partial class RequireAssetSerialNotNull { protected override void Up(MigrationBuilder m) {} }
 partial class MsSqlDbContextModelSnapshot { protected override void BuildModel(ModelBuilder m) {} }
}
namespace ObveDex.Data.MsSql.Migrations.MsSqlNewDb { partial class MsSqlNewDbContextModelSnapshot { protected override void BuildModel(ModelBuilder m) {} } }
