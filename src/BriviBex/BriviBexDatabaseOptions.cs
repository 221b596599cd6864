namespace BriviBex;

using System;
using Microsoft.Extensions.DependencyInjection;

/// <summary>
/// The host's database configuration: a provider extension such as UseSqlite registers the
/// context on the host's service collection through it.
/// </summary>
public class BriviBexDatabaseOptions
{
    private readonly IServiceCollection services;

    /// <summary>
    /// Creates the options over the host's service collection.
    /// </summary>
    /// <param name="services">The collection the context is registered on.</param>
    public BriviBexDatabaseOptions(IServiceCollection services)
    {
        this.services = services;
    }

    /// <summary>
    /// Gets the name of the chosen Entity Framework Core provider, or null before one is chosen.
    /// </summary>
    public string? Provider { get; private set; }

    /// <summary>
    /// Gets the connection string of the chosen provider, or null before one is chosen.
    /// </summary>
    public string? ConnectionString { get; private set; }

    /// <summary>
    /// Records the provider and its connection string and registers the context.
    /// </summary>
    /// <param name="provider">Provider name.</param>
    /// <param name="connectionString">Connection string.</param>
    /// <param name="registerDbContext">Registers the context on the host's service collection.</param>
    /// <returns>These options, for chaining.</returns>
    public BriviBexDatabaseOptions UseEntityFrameworkCore(string provider, string connectionString, Action<IServiceCollection> registerDbContext)
    {
        Provider = provider;
        ConnectionString = connectionString;
        registerDbContext(services);
        return this;
    }
}
