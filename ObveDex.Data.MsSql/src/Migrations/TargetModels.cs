using Microsoft.EntityFrameworkCore;

namespace ObveDex.Data.MsSql.Migrations
{
    /*
     * The migrations' target model (their Designer files are gone): the model the migrations lead
     * to, which the data operations (InsertData, UpdateData, DeleteData) take their column types from.
     */
    partial class AddMta15zServices { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class AddSiteMergeHistory { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class AddTransformerTestGroupId { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class AddWeightedValueToPhantomLoadTestSetup { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class AddWeightedValueToPrmMeterTest { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class AddedCommentToCompTests { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class AddedImportIdToHarmonixWafeforms { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class AddedInitialHarmonixWafeforms { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class AddedMeterBase { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class AddedMeterNumberToSiteDescription { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class AddedMissingHarmonicWaveImportTag { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class AddedMoredataToComponenetTest { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class AddedRouteIDToSite { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class AddingLastTestDateAsMappedValue { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class BlankPowerMasterCompatability { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class FixedAMissSpelledEntityName { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class InitialCreate { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class PhantomLoadTestErrorLimits { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class RequireAssetSerialNotNull { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
    partial class ServiceAdd_S010F08_9_4WDELTA { protected override void BuildTargetModel(ModelBuilder modelBuilder) => MsSqlDbContextModelSnapshot.Build(modelBuilder); }
}
