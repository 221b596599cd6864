namespace BriviBex.Tests;

using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.DependencyInjection;

/// <summary>
/// Test helper: a new SQLite file in the temporary folder, registered through UseSqlite on a
/// ServiceCollection as a host does it, and deleted on dispose.
/// </summary>
internal sealed class TemporaryDatabase : IDisposable
{
    private readonly string path = Path.Combine(Path.GetTempPath(), $"brivibex-{Guid.NewGuid():N}.db");
    private IServiceScope? scope;

    public TemporaryDatabase()
    {
        var services = new ServiceCollection();
        Options = new BriviBexDatabaseOptions(services);
        Returned = Options.UseSqlite($"Data Source={path}");
        Provider = services.BuildServiceProvider();
    }

    public BriviBexDatabaseOptions Options { get; }

    public BriviBexDatabaseOptions Returned { get; }

    public ServiceProvider Provider { get; }

    /// <summary>The context of one scope, made on first use.</summary>
    public BriviBexDbContext Context => (scope ??= Provider.CreateScope()).ServiceProvider.GetRequiredService<BriviBexDbContext>();

    /// <summary>Migrates through EF Core's migrator, as the example does; null is the latest.</summary>
    public void Migrate(string? target = null) => Context.GetService<IMigrator>().Migrate(target);

    public void Dispose()
    {
        scope?.Dispose();
        Provider.Dispose();
        // Pooled connections keep the file and its WAL open.
        SqliteConnection.ClearAllPools();
        File.Delete(path);
    }
}
