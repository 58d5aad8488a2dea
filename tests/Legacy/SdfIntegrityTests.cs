using System.Data.SqlServerCe;
using ObveDex.Data.Integrity;

namespace Tests.Legacy;

public class SdfIntegrityTests
{
    // The .sdf schema check finds a column the file lacks, and its fix adds the column.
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

    // The .sdf data check reports a site saved without a service type file name.
    [Fact]
    public void Data_check_reports_a_site_without_service_type_file()
    {
        var file = LegacySdfTests.BlankSdf();
        try
        {
            using (var connection = new SqlCeConnection("Data Source=" + file))
            using (var insert = new SqlCeCommand("INSERT INTO SiteDescription (SiteDescription_Key, SiteID, Telephone) VALUES (7, 'S7', '')", connection))
            {
                connection.Open();
                insert.ExecuteNonQuery();
            }

            var result = new SdfDatabaseDataIntegrityValidator().Validate(new FileInfo(file));

            var issue = Assert.IsType<MissingDataIssue>(Assert.Single(result.DataIssues, x => x.BrokenColumnName == "SiteDescription.ServiceTypeFileName"));
            Assert.Equal(7, issue.KeyValue);
        }
        finally
        {
            File.Delete(file);
        }
    }
}
