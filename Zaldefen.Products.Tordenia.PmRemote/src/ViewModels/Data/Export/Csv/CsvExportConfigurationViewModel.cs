/*
 * Builds the CSV export settings screen and writes exported records using those settings. The
 * non-generic base holds the column list, the select and move commands, and two static
 * per-export-type maps: excluded property names and column positions. Both maps are loaded from
 * application settings once and saved back whenever focus is released. The generic subclass finds
 * the export type's columns by reflection, then orders and enables them from the saved maps. When
 * writing, it converts each source record to the export type and maps only included columns, in
 * list order, onto a CsvHelper writer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;
using CsvHelper.TypeConversion;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Newtonsoft.Json;
using Zaldefen.Avalonia.Util;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    public abstract class CsvExportConfigurationViewModel : ObservableObject, ITestDataExportService.IConfigurable
    {
        /// <summary>
        /// Static and non-public properties are searched too; the column filter in UpdateColumnList
        /// decides which of them become columns.
        /// </summary>
        internal protected const BindingFlags PROP_SEARCH_FLAGS =
            BindingFlags.Instance |
            BindingFlags.Static |
            BindingFlags.Public |
            BindingFlags.NonPublic;

        private readonly IRelayCommand releaseFocusCommand;
        private readonly IRelayCommand moveColumnUpCommand;
        private readonly IRelayCommand moveColumnDnCommand;

        public ItemSelectViewModel<PropertyColumn> Columns { get; } = new ItemSelectViewModel<PropertyColumn>();
        public ICommand SelectAllColumnsCommand { get; }
        public ICommand SelectNoneColumnsCommand { get; }
        public ICommand MoveColumnUpCommand => moveColumnUpCommand;
        public ICommand MoveColumnDnCommand => moveColumnDnCommand;
        public ICommand ReleaseFocusCommand => releaseFocusCommand;

        private bool includeHeader = true;

        public bool IncludeHeader
        {
            get => includeHeader;
            set => SetProperty(ref includeHeader, value);
        }

        /// <summary>
        /// Runs once, before any instance exists. If a stored setting is empty or fails to
        /// deserialize, the warning is traced and that map stays an empty dictionary, so no saved
        /// choices are applied.
        /// </summary>
        static CsvExportConfigurationViewModel()
        {
            disabledColumns = new Dictionary<string, HashSet<string>>();
            columnSort = new Dictionary<string, Dictionary<string, int>>();
            try
            {
                if (!string.IsNullOrEmpty(Properties.CsvSettings.Default.EnabledColumnSettings))
                {
                    disabledColumns = JsonConvert.DeserializeObject<Dictionary<string, HashSet<string>>>(
                        Properties.CsvSettings.Default.EnabledColumnSettings);
                }
            }
            catch (Exception ex) { Trace.TraceWarning(ex.ToString()); }

            try
            {
                if (!string.IsNullOrEmpty(Properties.CsvSettings.Default.ColumnSortOrderings))
                {
                    columnSort = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, int>>>(
                        Properties.CsvSettings.Default.ColumnSortOrderings);
                }
            }
            catch (Exception ex) { Trace.TraceWarning(ex.ToString()); }
        }


        /// <summary>
        /// Columns is filled before the move commands exist and before the selection handler is
        /// attached, so filling it raises nothing through these commands.
        /// </summary>
        protected CsvExportConfigurationViewModel(IEnumerable<PropertyColumn> columns)
        {
            releaseFocusCommand = new RelayCommand(ReleaseFocus, CanReleaseFocus);
	        SelectAllColumnsCommand = new RelayCommand(SelectAllColumns);
	        SelectNoneColumnsCommand = new RelayCommand(SelectNoneColumns); 
	        Columns.Init(columns);
            moveColumnUpCommand = new RelayCommand(MoveColumnUp, CanMoveColumnUp);
            moveColumnDnCommand = new RelayCommand(MoveColumnDn, CanMoveColumnDn);

            Columns.SelectionChanged += Columns_SelectionChanged;
        }

        /// <summary>
        /// Whether a column can move depends on the selected index, so both move commands must
        /// re-check CanExecute after every selection change.
        /// </summary>
        private void Columns_SelectionChanged(object sender, PropertyColumn e)
        {
            this.SafeInvoke(() =>
            {
                moveColumnUpCommand.NotifyCanExecuteChanged();
                moveColumnDnCommand.NotifyCanExecuteChanged();
            });
        }

        /// <summary>
        /// The header row follows IncludeHeader as it is when the writer is created, so a change
        /// during a write has no effect.
        /// </summary>
        protected virtual CsvConfiguration GetCsvConfig()
        {
            var cfg = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = IncludeHeader,
            };

            return cfg;
        }

        /// <summary>
        /// Options are registered by exact type, so the nullable variants need their own entries;
        /// "o" is the round-trip ISO 8601 date format.
        /// </summary>
        protected virtual void ConfigureCsvContext(CsvContext csvCtx)
        {
            var dateTimeCfg = new TypeConverterOptions
            {
                Formats = new[] { "o" },
            };

            csvCtx.TypeConverterOptionsCache.AddOptions<DateTime>(dateTimeCfg);
            csvCtx.TypeConverterOptionsCache.AddOptions<DateTimeOffset>(dateTimeCfg);
            csvCtx.TypeConverterOptionsCache.AddOptions<DateTime?>(dateTimeCfg);
            csvCtx.TypeConverterOptionsCache.AddOptions<DateTimeOffset?>(dateTimeCfg);
        }

        protected virtual bool CanReleaseFocus() => true;

        protected virtual void ReleaseFocus() => ReleaseFocusRequested?.Invoke(this, EventArgs.Empty);

        private bool CanMoveColumnUp()
        {
            // No selection is a negative index, and the first row has nothing above it; both
            // disable the command.
            return Columns.SelectedIndex > 0;
        }

        private void MoveColumnUp()
        {
            // The selected column trades places with the one above it.
            Columns.Swap(Columns.SelectedIndex - 1, Columns.SelectedIndex);
        }

        private bool CanMoveColumnDn()
        {
            // With 5 columns, indexes 0 to 3 can move down; index 4 is last and a negative index
            // means no selection.
            return Columns.SelectedIndex >= 0 && Columns.SelectedIndex < Columns.Count - 1;
        }

        private void MoveColumnDn()
        {
            Columns.Swap(Columns.SelectedIndex, Columns.SelectedIndex + 1);
        }

        private void SelectAllColumns()
        {
            foreach (var column in Columns)
                column.Include = true;
        }

        private void SelectNoneColumns()
        {
            foreach (var column in Columns)
                column.Include = false;
        }

        public event EventHandler ReleaseFocusRequested;

        /// <summary>
        /// The map stores excluded names, not included ones. For a type seen before, the existing
        /// set is cleared and refilled in place, so anyone already holding that set sees the new
        /// contents. The map is then saved to settings.
        /// </summary>
        protected static void SetDefaultColumnsToEnabled<T>(IEnumerable<PropertyColumn> properties)
        {
            var type = typeof(T).FullName;
            bool found;
            HashSet<string> disabledProperties;
            lock (disabledColumns)
            {
                found = disabledColumns.TryGetValue(type, out disabledProperties);
                if (!found)
                {
                    disabledProperties = new HashSet<string>(
                        properties
                            .Where(x => !x.Include)
                            .Select(x => x.PropertyName));
                    disabledColumns.Add(type, disabledProperties);
                }
            }

            if (found)
            {
                lock (disabledProperties)
                {
                    disabledProperties.Clear();
                    disabledProperties.UnionWith(
                        properties
                            .Where(x => !x.Include)
                            .Select(x => x.PropertyName));
                }
            }

            PersistEnabledSettings();
        }

        /// <summary>
        /// When no choices are saved for the type, each column keeps its current Include value.
        /// Otherwise a column is included unless its property name is in the saved excluded set, so
        /// properties added to the type since the last save start out included.
        /// </summary>
        protected static void EnableDefaultColumns<T>(ItemSelectViewModel<PropertyColumn> properties)
        {
            var type = typeof(T).FullName;
            bool found;
            HashSet<string> disabledProperties;
            lock (disabledColumns)
                found = disabledColumns.TryGetValue(type, out disabledProperties);

            if (found)
            {
                lock (disabledProperties)
                {
                    foreach (var pair in properties)
                        pair.Include = !disabledProperties.Contains(pair.PropertyName);
                }
            }
        }

        /// <summary>
        /// The returned key gives saved columns their stored position and every other column
        /// int.MaxValue. Because OrderBy is stable, unsaved columns follow the saved ones in their
        /// default order. Example: saved {B:0, A:1} with defaults A, B, C gives B, A, C.
        /// </summary>
        protected static Func<PropertyColumn, int> GetSortOrdering<T>()
        {
            var type = typeof(T).FullName;
            lock (columnSort)
            {
                if (columnSort.TryGetValue(type, out var ordering))
                    return x => ordering.TryGetValue(x.PropertyName, out var val) ? val : int.MaxValue;
            }

            return x => Int32.MaxValue;
        }

        /// <summary>
        /// Positions are numbered 0, 1, 2 in the order given, and a repeated name keeps its last
        /// position. A new dictionary replaces the old one, so keys already returned by
        /// GetSortOrdering keep the ordering they captured.
        /// </summary>
        protected static void SetSortOrdering<T>(IEnumerable<PropertyColumn> properties)
        {
            var type = typeof(T).FullName;
            var sortOrder = new Dictionary<string, int>();
            var n = 0;
            foreach (var x in properties.Select(x => x.PropertyName))
            {
                sortOrder[x] = n;
                ++n;
            }

            lock (columnSort)
            {
                columnSort[type] = sortOrder;
            }

            PersistSortOrdering();
        }

        /// <summary>
        /// Both save methods lock the shared settings object so the assignment and the Save call
        /// are not interleaved with the other setting's save.
        /// </summary>
        private static void PersistSortOrdering()
        {
            lock (Properties.CsvSettings.Default)
            {
                Properties.CsvSettings.Default.ColumnSortOrderings = JsonConvert.SerializeObject(columnSort);
                Properties.CsvSettings.Default.Save();
            }
        }

        private static void PersistEnabledSettings()
        {
            lock (Properties.CsvSettings.Default)
            {
                Properties.CsvSettings.Default.EnabledColumnSettings = JsonConvert.SerializeObject(disabledColumns);
                Properties.CsvSettings.Default.Save();
            }
        }

        /// <summary>
        /// Both maps are keyed by the export type's full name and hold property names; columnSort
        /// maps each name to its saved position.
        /// </summary>
        readonly static Dictionary<string, HashSet<string>> disabledColumns;
        readonly static Dictionary<string, Dictionary<string, int>> columnSort;

        /// <summary>
        /// One exportable property of the export type: ColumnName is the CSV header text,
        /// PropertyName is the key used in the saved maps, and PropertyInfo supplies the value when
        /// records are written.
        /// </summary>
        public class PropertyColumn : ObservableObject
        {
            private string columnName;

            [JsonProperty]
            public string ColumnName
            {
                get => columnName;
                set => SetProperty(ref columnName, value);
            }

            private string propertyName;

            [JsonProperty]
            public string PropertyName
            {
                get => propertyName;
                set => SetProperty(ref propertyName, value);
            }

            private bool include;

            [JsonProperty]
            public bool Include
            {
                get => include;
                set => SetProperty(ref include, value);
            }

            [JsonIgnore]
            public string PropertyType => PropertyInfo.PropertyType.Name;

            [JsonIgnore]
            internal PropertyInfo PropertyInfo { get; set; }
        }
    }

    /// <summary>
    /// TData is the source record type and TExport the row type actually written; the columns come
    /// from TExport's properties.
    /// </summary>
    public abstract class CsvExportConfigurationViewModel<TData, TExport> : CsvExportConfigurationViewModel
        where TExport : class, new()
    {
        private static readonly List<PropertyColumn> defaultColumnOrdering;

        protected static IReadOnlyList<PropertyColumn> DefaultColumns => defaultColumnOrdering;

        /// <summary>
        /// Each closed generic type gets its own column list, built once here from TExport.
        /// </summary>
        static CsvExportConfigurationViewModel()
        {
            defaultColumnOrdering = new List<PropertyColumn>();
            UpdateColumnList();
        }

        /// <summary>
        /// The columns arrive already in saved order, and the saved include flags are applied to
        /// them afterwards.
        /// </summary>
        protected CsvExportConfigurationViewModel()
            : base(DefaultColumns.OrderBy(GetSortOrdering<TExport>()))
        {
            EnableDefaultColumns<TExport>(Columns);
        }

        /// <summary>
        /// Include flags and column order are saved before the event is raised, so the settings are
        /// stored by the time any handler runs.
        /// </summary>
        protected override void ReleaseFocus()
        {
            SetDefaultColumnsToEnabled<TExport>(Columns);
            SetSortOrdering<TExport>(Columns);
            base.ReleaseFocus();
        }

        /// <summary>
        /// leaveOpen keeps the caller's writer open after the CsvWriter is disposed. The count goes
        /// up as CsvHelper pulls each converted record, so it holds the number of records actually
        /// written.
        /// </summary>
        public int WriteData(TextWriter writer, IEnumerable<TData> data)
        {
            using var csv = new CsvWriter(writer, GetCsvConfig(), leaveOpen: true);
            ConfigureCsvContext(csv.Context);
            int count = 0;
            csv.WriteRecords(
                ConvertRecords(data)
                    .Select(x =>
                    {
                        ++count;
                        return x;
                    })
                );

            Trace.WriteLine($"Exported {count} {typeof(TExport)} records.");
            return count;
        }

        /// <summary>
        /// Items that are not TData, nulls included, are dropped by OfType before conversion.
        /// </summary>
        public int WriteData<SData>(TextWriter writer, IEnumerable<SData> data)
        {
            return WriteData(writer, data.OfType<TData>());
        }

        /// <summary>
        /// Same steps as WriteData, except that records are written asynchronously.
        /// </summary>
        public async Task<int> WriteDataAsync(TextWriter writer, IEnumerable<TData> data)
        {
            using var csv = new CsvWriter(writer, GetCsvConfig(), leaveOpen: true);
            ConfigureCsvContext(csv.Context);
            int count = 0;
            await csv.WriteRecordsAsync(
                ConvertRecords(data)
                    .Select(x =>
                    {
                        ++count;
                        return x;
                    })
                );
            Trace.WriteLine($"Exported {count} {typeof(TExport)} records.");
            return count;
        }

        public async Task<int> WriteDataAsync<SData>(TextWriter writer, IEnumerable<SData> data)
        {
            return await WriteDataAsync(writer, data.OfType<TData>());
        }

        /// <summary>
        /// The class map is built from Columns at the time of the call, so the current include
        /// flags and order decide the file's columns.
        /// </summary>
        protected override void ConfigureCsvContext(CsvContext csvCtx)
        {
            base.ConfigureCsvContext(csvCtx);
            csvCtx.RegisterClassMap(new PropertyMapper(Columns));
        }

        protected TExport CopyToExportModel(TData data)
        {
            var obj = new TExport();
            return CopyToExportModel(data, obj);
        }

        /// <summary>
        /// The base copy writes nothing into the new object, so export rows keep TExport's defaults
        /// unless a subclass copies the fields.
        /// </summary>
        protected virtual TExport CopyToExportModel(TData from, TExport to)
        {
            return to;
        }

        /// <summary>
        /// Rows come out null only if a CopyToExportModel override returns null, and such rows are
        /// skipped.
        /// </summary>
        protected virtual IEnumerable<TExport> ConvertRecords(IEnumerable<TData> data)
        {
            return data
                .Select(CopyToExportModel)
                .Where(x => x != null);
        }

        /// <summary>
        /// Columns already in the list get their PropertyInfo refreshed and are removed from the
        /// candidates. Only properties not seen before are sorted and appended, so existing
        /// positions never change.
        /// </summary>
        protected static void UpdateColumnList()
        {
            // A readable instance property qualifies when its getter is public or when it carries a
            // CsvHelper Name or Index attribute. That attribute lets a non-public property opt in.
            bool PropertyFilter(PropertyInfo pInfo)
            {
                if (!pInfo.CanRead)
                    return false;

                if (pInfo.GetMethod?.IsStatic ?? false)
                    return false;

                if (pInfo.GetMethod?.IsPublic ?? false)
                    return true;

                if (pInfo.GetCustomAttributes<NameAttribute>().Any())
                    return true;

                if (pInfo.GetCustomAttributes<IndexAttribute>().Any())
                    return true;

                return false;
            }

            // Properties are keyed by name; two properties with the same name would make this
            // dictionary constructor throw.
            var properties = new Dictionary<string, PropertyInfo>(
                        typeof(TExport)
                            .GetProperties(PROP_SEARCH_FLAGS)
                            .Where(PropertyFilter)
                            .Select(x => new KeyValuePair<string, PropertyInfo>(x.Name, x)));

            // A property with an Index attribute sorts before one without, because a missing index
            // counts as int.MaxValue; for example, Index 0 comes before an unindexed property.
            // Ties fall to column name, then NameIndex, then declaring type, where a property from
            // a derived class comes after one from its base class.
            int PropertyOrdering(PropertyColumn x, PropertyColumn y)
            {
                var t1PropInfo = x.PropertyInfo;
                var t2PropInfo = y.PropertyInfo;

                var t1Idx = t1PropInfo.GetCustomAttribute<IndexAttribute>()?.Index ?? int.MaxValue;
                var t2Idx = t2PropInfo.GetCustomAttribute<IndexAttribute>()?.Index ?? int.MaxValue;

                if (t1Idx != t2Idx)
                    return t1Idx.CompareTo(t2Idx);

                var t1Class = t1PropInfo.DeclaringType;
                var t2Class = t2PropInfo.DeclaringType;

                if (x.ColumnName != y.ColumnName)
                    return x.ColumnName.CompareTo(y.ColumnName);

                t1Idx = t1PropInfo.GetCustomAttribute<NameIndexAttribute>()?.NameIndex ?? int.MaxValue;
                t2Idx = t2PropInfo.GetCustomAttribute<NameIndexAttribute>()?.NameIndex ?? int.MaxValue;

                if (t1Idx != t2Idx)
                    return t1Idx.CompareTo(t2Idx);

                if (t1Class != t2Class)
                    return t1Class.IsSubclassOf(t2Class) ? 1 : -1;

                if (x.PropertyName != y.PropertyName)
                    return x.ColumnName.CompareTo(y.ColumnName);

                return 0;
            }

            foreach (var x in defaultColumnOrdering)
            {
                if (properties.TryGetValue(x.PropertyName, out var newProperty))
                {
                    x.PropertyInfo = newProperty;
                    properties.Remove(x.PropertyName);
                }
            }

            var newColumns = new List<PropertyColumn>();
            foreach (var prop in properties.Values)
            {
                // A newly found property is included by default, and its property name is also
                // used as its header text.
                var column = new PropertyColumn
                {
                    ColumnName = prop.Name,
                    PropertyName = prop.Name,
                    Include = true,
                    PropertyInfo = prop,
                };
                newColumns.Add(column);
            }

            newColumns.Sort(PropertyOrdering);
            defaultColumnOrdering.AddRange(newColumns);
        }

        /// <summary>
        /// Only included columns are mapped, with consecutive indexes in list order, so the file's
        /// column order matches the user's order even when some columns are skipped.
        /// </summary>
        internal class PropertyMapper : ClassMap<TExport>
        {
            private readonly static Type tClass = typeof(TExport);

            public PropertyMapper(IEnumerable<PropertyColumn> properties)
            {
                int idx = 0;
                foreach (var p in properties.Where(x => x.Include))
                {
                    // Each column is a single CSV field at position idx, written under the
                    // column's header name.
                    Map(tClass, p.PropertyInfo, false)
                        .Name(p.ColumnName)
                        .Index(idx, -1);
                    ++idx;
                }
            }
        }
    }
}
