/*
 * Checks that UseSqlite and the design-time factory each build a SQLite context that sees exactly
 * the listed migrations.
 */
namespace BriviBex.Tests;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

public class SqliteOptionsTests
{
    /// <summary>
    /// GetMigrations yields ids in ascending order, the order the migrator applies them, so a new
    /// migration needs its id added here in place.
    /// </summary>
    private static readonly string[] Migrations =
    [
        "20260629212445_InitialCreate",
        "20260701000000_ContentContextSettings",
        "20260705090000_UserSecurity",
        "20260705120000_ContentContextIdSlug",
        "20260705123000_ContentHomePage",
        "20260705124500_ContentAllowDelete",
        "20260705130000_ContentRedirect",
        "20260705133000_MediaAssetUrl",
    ];

    [Fact]
    public void UseSqliteRegistersOneScopedSqliteContextWithTheseMigrations()
    {
        using var database = new TemporaryDatabase();
        // UseSqlite hands back the options it was called on, for chaining.
        Assert.Same(database.Options, database.Returned);

        using var first = database.Provider.CreateScope();
        using var second = database.Provider.CreateScope();
        var context = first.ServiceProvider.GetRequiredService<BriviBexDbContext>();
        // The context is scoped: the same scope returns one instance, and another scope returns a
        // different one.
        Assert.Same(context, first.ServiceProvider.GetRequiredService<BriviBexDbContext>());
        Assert.NotSame(context, second.ServiceProvider.GetRequiredService<BriviBexDbContext>());
        Assert.True(context.Database.IsSqlite());
        // Comparing arrays checks both the set and the order of migration ids.
        Assert.Equal(Migrations, context.Database.GetMigrations());
    }

    [Fact]
    public void DesignTimeFactoryCreatesSqliteContextOnTheMigrationsFile()
    {
        using var context = new SqliteDesignTimeDbContextFactory().CreateDbContext([]);

        Assert.True(context.Database.IsSqlite());
        // Given no arguments, the factory points at this fixed file name.
        Assert.Equal("Data Source=brivibex-migrations.db", context.Database.GetConnectionString());
        // The tools revert through this generator too.
        Assert.IsType<BriviBexSqliteMigrationsSqlGenerator>(context.GetService<IMigrationsSqlGenerator>());
        Assert.Equal(Migrations, context.Database.GetMigrations());
    }
}
