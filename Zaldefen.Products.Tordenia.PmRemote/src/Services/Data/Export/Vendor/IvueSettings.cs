/*
 * Options of the Ivue vendor export (edited in IvueOptionsPanel): date format, decimal places,
 * header row, the phantom load sub-test labels matched to light/full load, and the service type.
 */
using System.Configuration;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Vendor
{
    public sealed partial class IvueSettings : ApplicationSettingsBase
    {
        public static IvueSettings Default { get; } = (IvueSettings)Synchronized(new IvueSettings());

        [UserScopedSetting, DefaultSettingValue("MM/dd/yyyy")]
        public string DateTimeFormat { get => (string)this[nameof(DateTimeFormat)]; set => this[nameof(DateTimeFormat)] = value; }

        [UserScopedSetting, DefaultSettingValue("3")]
        public int DefaultDecimalPlaces { get => (int)this[nameof(DefaultDecimalPlaces)]; set => this[nameof(DefaultDecimalPlaces)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IncludeHeaders { get => (bool)this[nameof(IncludeHeaders)]; set => this[nameof(IncludeHeaders)] = value; }

        [UserScopedSetting, DefaultSettingValue("Full Load")]
        public string PhantomLoadLabelFull { get => (string)this[nameof(PhantomLoadLabelFull)]; set => this[nameof(PhantomLoadLabelFull)] = value; }

        [UserScopedSetting, DefaultSettingValue("Light Load")]
        public string PhantomLoadLabelLight { get => (string)this[nameof(PhantomLoadLabelLight)]; set => this[nameof(PhantomLoadLabelLight)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ServiceType { get => (string)this[nameof(ServiceType)]; set => this[nameof(ServiceType)] = value; }
    }
}
