namespace BriviBex;

using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;

/// <summary>
/// Drops a column with SQLite's own ALTER TABLE ... DROP COLUMN. The base generator can drop one
/// only by rebuilding the table from the migration's target model, and these migrations carry no
/// model, so their Down methods would otherwise fail.
/// </summary>
internal sealed class BriviBexSqliteMigrationsSqlGenerator : SqliteMigrationsSqlGenerator
{
    /// <summary>
    /// Creates the generator over EF Core's migration services.
    /// </summary>
    /// <param name="dependencies">Services of the SQL generator.</param>
    /// <param name="migrationsAnnotations">Provider annotations for migrations.</param>
    public BriviBexSqliteMigrationsSqlGenerator(
        MigrationsSqlGeneratorDependencies dependencies,
        IRelationalAnnotationProvider migrationsAnnotations)
        : base(dependencies, migrationsAnnotations)
    {
    }

    /// <inheritdoc />
    protected override void Generate(DropColumnOperation operation, IModel? model, MigrationCommandListBuilder builder, bool terminate = true)
    {
        builder
            .Append("ALTER TABLE ")
            .Append(Dependencies.SqlGenerationHelper.DelimitIdentifier(operation.Table, operation.Schema))
            .Append(" DROP COLUMN ")
            .Append(Dependencies.SqlGenerationHelper.DelimitIdentifier(operation.Name));

        if (terminate)
        {
            builder.AppendLine(Dependencies.SqlGenerationHelper.StatementTerminator);
            EndStatement(builder);
        }
    }
}
