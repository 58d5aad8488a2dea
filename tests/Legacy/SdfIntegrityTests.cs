using System.Data.SqlServerCe;
using ObveDex.Data.Integrity;

namespace Tests.Legacy;

public class SdfIntegrityTests
{
    // J12: the .sdf schema check finds a column the file lacks, and its fix adds the column.
    [Fact]
    public void Schema_check_finds_a_missing_column_and_the_fix_adds_it()
    {
        var file = LegacySdfTests.BlankSdf();
        try
        {
            using (var connection = new SqlCeConnection("Data Source=" + file))
            using (var drop = new SqlCeCommand("ALTER TABLE Meter DROP COLUMN Style", connection))
            {
                connection.Open();
                drop.ExecuteNonQuery();
            }
            var validator = new SdfDatbaseSchemaIntegrityValidator();

            var result = validator.Validate(new FileInfo(file));

            Assert.Equal(IntegrityLevel.Bad, result.IntegrityLevel);
            var issue = Assert.IsType<MissingColumnTableIssue>(Assert.Single(result.SchemaIssues));
            Assert.Equal(("Meter", "Style"), (issue.TableName, issue.MissingColumnInfo.ColumnName));

            validator.FixIssueRange(result.SchemaIssues, new FileInfo(file));

            Assert.Empty(validator.Validate(new FileInfo(file)).SchemaIssues);
        }
        finally
        {
            File.Delete(file);
        }
    }
}
