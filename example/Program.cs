// Usage: dotnet run --project example -- [connection string] [target migration]
// Migrates the database to the target (none given: the latest; "0": none) and prints the
// migrations applied to it.
using System;
using BriviBex;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.DependencyInjection;

var services = new ServiceCollection();
new BriviBexDatabaseOptions(services).UseSqlite(args.Length > 0 ? args[0] : "Data Source=brivibex.db");

using var provider = services.BuildServiceProvider();
using var scope = provider.CreateScope();
var context = scope.ServiceProvider.GetRequiredService<BriviBexDbContext>();
context.GetService<IMigrator>().Migrate(args.Length > 1 ? args[1] : null);
foreach (var id in context.Database.GetAppliedMigrations())
{
    Console.WriteLine(id);
}
