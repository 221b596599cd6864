namespace BriviBex.Tests;

using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;

/// <summary>
/// Test helper: a new SQLite file in the temporary folder, registered through UseSqlite on a
/// ServiceCollection as a host does it, and deleted on dispose.
/// </summary>
internal sealed class TemporaryDatabase : IDisposable
{
    private readonly string path = Path.Combine(Path.GetTempPath(), $"brivibex-{Guid.NewGuid():N}.db");

    public TemporaryDatabase()
    {
        Options = new BriviBexDatabaseOptions(Services);
        Returned = Options.UseSqlite($"Data Source={path}");
        Provider = Services.BuildServiceProvider();
    }

    public ServiceCollection Services { get; } = new();

    public BriviBexDatabaseOptions Options { get; }

    public BriviBexDatabaseOptions Returned { get; }

    public ServiceProvider Provider { get; }

    public void Dispose()
    {
        Provider.Dispose();
        // Pooled connections keep the file and its WAL open.
        SqliteConnection.ClearAllPools();
        File.Delete(path);
    }
}
