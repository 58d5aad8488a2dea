/*
 * One column of a table as the integrity checks see it: its name and its SQL type name (as
 * INFORMATION_SCHEMA.COLUMNS gives it, and as the ideal-schema JSON stores it).
 */
namespace ObveDex.Data.Integrity
{
    public class ColumnInfo
    {
        public string ColumnName { get; set; }

        public string ColumnType { get; set; }
    }
}
