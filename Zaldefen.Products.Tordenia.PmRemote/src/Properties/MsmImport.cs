/*
 * Where the Meter Site Manager (MSM) executable is looked for, and the oldest MSM version the
 * importer accepts. A located executable is saved as MsmManualLocation.
 */
using System.Configuration;

namespace Zaldefen.Products.Tordenia.PmRemote.Properties
{
    public sealed partial class MsmImport : ApplicationSettingsBase
    {
        public static MsmImport Default { get; } = (MsmImport)Synchronized(new MsmImport());

        [UserScopedSetting, DefaultSettingValue("2.0")]
        public string MinimumMsmVersion { get => (string)this[nameof(MinimumMsmVersion)]; set => this[nameof(MinimumMsmVersion)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string MsmManualLocation { get => (string)this[nameof(MsmManualLocation)]; set => this[nameof(MsmManualLocation)] = value; }

        [ApplicationScopedSetting, DefaultSettingValue("MSM")]
        public string MsmSubdirDefault => (string)this[nameof(MsmSubdirDefault)];

        [ApplicationScopedSetting, DefaultSettingValue("MSM.exe")]
        public string MsmExecutableDefault => (string)this[nameof(MsmExecutableDefault)];
    }
}
