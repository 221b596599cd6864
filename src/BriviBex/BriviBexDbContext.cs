namespace BriviBex;

using Microsoft.EntityFrameworkCore;

/// <summary>
/// The BriviBex database context. It declares no entity sets: the migrations build the schema.
/// </summary>
public class BriviBexDbContext : DbContext
{
    /// <summary>
    /// Creates the context over the given options.
    /// </summary>
    /// <param name="options">Options naming the provider, connection and migrations assembly.</param>
    public BriviBexDbContext(DbContextOptions<BriviBexDbContext> options)
        : base(options)
    {
    }
}
