namespace BriviBex;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.DependencyInjection;

/// <summary>
/// Only the EF Core migration tooling constructs this at design time, so it needs no host service
/// provider; it points at a local file so migrations can be generated without the host's connection
/// string.
/// </summary>
internal sealed class SqliteDesignTimeDbContextFactory : IDesignTimeDbContextFactory<BriviBexDbContext>
{
    public BriviBexDbContext CreateDbContext(string[] args)
    {
        return new BriviBexDbContext(
            new DbContextOptionsBuilder<BriviBexDbContext>()
                .UseSqlite(
                    "Data Source=brivibex-migrations.db",
                    sqlite => sqlite.MigrationsAssembly(typeof(BriviBexSqliteOptionsExtensions).Assembly.FullName))
                .ReplaceService<IMigrationsSqlGenerator, BriviBexSqliteMigrationsSqlGenerator>()
                .Options);
    }
}

/// <summary>
/// Provides an option for configuring DbContext to use SQLite.
/// </summary>
public static class BriviBexSqliteOptionsExtensions
{
    /// <summary>
    /// Registers a single Entity Framework Core DbContext for generated BriviBex entities.
    /// </summary>
    /// <param name="database">BriviBex database configuration options.</param>
    /// <param name="connectionString">Connection string.</param>
    /// <returns>Database configuration for chaining.</returns>
    public static BriviBexDatabaseOptions UseSqlite(this BriviBexDatabaseOptions database, string connectionString)
    {
        // Context and options are both scoped, so each scope gets its own context.
        return database.UseEntityFrameworkCore(
            "Sqlite",
            connectionString,
            services => services.AddDbContext<BriviBexDbContext>(
                options => options.UseSqlite(
                    connectionString,
                    sqlite => sqlite.MigrationsAssembly(typeof(BriviBexSqliteOptionsExtensions).Assembly.FullName))
                    .ReplaceService<IMigrationsSqlGenerator, BriviBexSqliteMigrationsSqlGenerator>(),
                ServiceLifetime.Scoped,
                ServiceLifetime.Scoped));
    }
}
