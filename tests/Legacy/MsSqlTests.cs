using Microsoft.EntityFrameworkCore;
using ObveDex.Data.MsSql;
using ObveDex.Data.MsSql.Services;

namespace Tests.Legacy;

public class MsSqlTests
{
    // The SQL Server provider builds its context; its migrations lead to the model (no SQL Server runs here, nothing connects).
    [Fact]
    public void Sql_server_factory_builds_its_context_and_the_migrations_match_the_model()
    {
        var factory = new MsSqlDbProviderFactory { ServerAddress = "127.0.0.1", Port = 1433, UseDefaultPort = false, Database = "Jalviria", UseWindowsAuth = false, Username = "pm", Password = "secret" };
        using var ctx = factory.GetConnection();
        var sql = Assert.IsType<MsSqlDbContext>(ctx);
        Assert.Contains("127.0.0.1,1433", sql.ConnectionString);
        Assert.Equal("20211215141333_InitialCreate", ctx.Database.GetMigrations().First());
        Assert.False(ctx.Database.HasPendingModelChanges());
    }
}
