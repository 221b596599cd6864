/*
 * Each test opens a fresh SQLite file through TemporaryDatabase, migrates it to a chosen target,
 * writes rows with raw SQL and then migrates up or down, checking data and schema with queries.
 * Interpolated ExecuteSql and SqlQuery send the values as parameters, and scalar queries alias
 * their column as Value because EF Core maps a scalar SqlQuery result from a column of that name.
 */
namespace BriviBex.Tests;

using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Xunit;

public class MigrationTests
{
    /// <summary>
    /// Query columns bind to these parameters by name, and record equality lets one Assert.Equal
    /// compare every column.
    /// </summary>
    private sealed record UserRow(int AccessFailedCount, DateTimeOffset? LockoutEnd, bool PasswordChangeRequired);

    private sealed record ContentRow(bool IsHome, bool AllowDelete, bool RedirectEnabled, int RedirectStatusCode, string? RedirectUrl, long? RedirectContentId);

    [Fact]
    public void UpgradeKeepsRowsAndGivesThemEachMigrationsDefaults()
    {
        using var database = new TemporaryDatabase();
        // Stopping at ContentContextSettings leaves UserSecurity and every later migration
        // unapplied, so the rows below exist before those migrations add their columns.
        database.Migrate("ContentContextSettings");
        var db = database.Context.Database;
        var id = Guid.NewGuid();
        var url = "/media/logo.png";
        db.ExecuteSql($"INSERT INTO ncms_users (Id) VALUES ({id})");
        // This succeeds only if every column of ncms_contents at this stage has a default or
        // accepts null.
        db.ExecuteSql($"INSERT INTO ncms_contents DEFAULT VALUES");
        db.ExecuteSql($"INSERT INTO ncms_content_context_settings (Id) VALUES ({id})");
        // Here the table still has PublicUrl, and the later migrations must carry this value over
        // to Url.
        db.ExecuteSql($"INSERT INTO ncms_media_assets (Id, PublicUrl) VALUES ({id}, {url})");

        database.Migrate();

        Assert.Equal(new UserRow(0, null, false), db.SqlQuery<UserRow>($"SELECT AccessFailedCount, LockoutEnd, PasswordChangeRequired FROM ncms_users").Single());
        // Expected: not the home page, deletable, redirect off with status 302 and no target.
        Assert.Equal(
            new ContentRow(false, true, false, 302, null, null),
            db.SqlQuery<ContentRow>($"SELECT IsHome, AllowDelete, RedirectEnabled, RedirectStatusCode, RedirectUrl, RedirectContentId FROM ncms_contents").Single());
        Assert.False(db.SqlQuery<bool>($"SELECT UseIdSlug AS Value FROM ncms_content_context_settings").Single());
        Assert.Equal(url, db.SqlQuery<string>($"SELECT Url AS Value FROM ncms_media_assets").Single());
    }

    [Fact]
    public void LinkTablesRejectRepeatsRestrictRolesAndCascadeTheRest()
    {
        using var database = new TemporaryDatabase();
        database.Migrate();
        var db = database.Context.Database;
        Guid user = Guid.NewGuid(), role = Guid.NewGuid(), block = Guid.NewGuid(), template = Guid.NewGuid();
        db.ExecuteSql($"INSERT INTO ncms_users (Id) VALUES ({user})");
        db.ExecuteSql($"INSERT INTO ncms_roles (Id) VALUES ({role})");
        db.ExecuteSql($"INSERT INTO ncms_blocks (Id) VALUES ({block})");
        db.ExecuteSql($"INSERT INTO ncms_templates (Id) VALUES ({template})");
        db.ExecuteSql($"INSERT INTO ncms_user_roles (UserId, RoleId) VALUES ({user}, {role})");
        db.ExecuteSql($"INSERT INTO ncms_block_templates (BlockId, TemplateId) VALUES ({block}, {template})");
        db.ExecuteSql($"INSERT INTO ncms_user_block_permissions (UserId, BlockId) VALUES ({user}, {block})");

        // A repeated user-role pair is rejected, and a role that is still referenced cannot be
        // deleted.
        Assert.Throws<SqliteException>(() => db.ExecuteSql($"INSERT INTO ncms_user_roles (UserId, RoleId) VALUES ({user}, {role})"));
        Assert.Throws<SqliteException>(() => db.ExecuteSql($"DELETE FROM ncms_roles WHERE Id = {role}"));

        // Deleting the block cascades into both link tables that reference it but leaves the
        // template.
        db.ExecuteSql($"DELETE FROM ncms_blocks WHERE Id = {block}");
        Assert.Equal(0, db.SqlQuery<int>($"SELECT COUNT(*) AS Value FROM ncms_block_templates").Single());
        Assert.Equal(0, db.SqlQuery<int>($"SELECT COUNT(*) AS Value FROM ncms_user_block_permissions").Single());
        Assert.Equal(1, db.SqlQuery<int>($"SELECT COUNT(*) AS Value FROM ncms_templates").Single());

        db.ExecuteSql($"DELETE FROM ncms_users WHERE Id = {user}");
        Assert.Equal(0, db.SqlQuery<int>($"SELECT COUNT(*) AS Value FROM ncms_user_roles").Single());
        Assert.Equal(1, db.SqlQuery<int>($"SELECT COUNT(*) AS Value FROM ncms_roles").Single());
    }

    [Fact]
    public void RevertingDropsLaterColumnsAndRestoresPublicUrl()
    {
        using var database = new TemporaryDatabase();
        database.Migrate();
        var db = database.Context.Database;
        var url = "/media/logo.png";
        db.ExecuteSql($"INSERT INTO ncms_media_assets (Id, Url) VALUES ({Guid.NewGuid()}, {url})");
        db.ExecuteSql($"INSERT INTO ncms_contents (RedirectUrl) VALUES ({url})");

        // Reverting to InitialCreate runs every later Down, whose column drops go through
        // BriviBexSqliteMigrationsSqlGenerator.
        database.Migrate("InitialCreate");

        Assert.Equal(url, db.SqlQuery<string>($"SELECT PublicUrl AS Value FROM ncms_media_assets").Single());
        Assert.Equal(["Id", "TemplateId", "BlockId", "TemplateFieldId"], Columns(db, "ncms_contents"));
        Assert.Equal(["Id"], Columns(db, "ncms_users"));

        database.Migrate("0");

        var pattern = "ncms_%";
        // In LIKE, the underscore matches any single character, so this finds every table or index
        // whose name starts with ncms and one more character.
        Assert.Empty(db.SqlQuery<string>($"SELECT name AS Value FROM sqlite_master WHERE name LIKE {pattern}").ToList());
    }

    private static List<string> Columns(DatabaseFacade db, string table) =>
        db.SqlQuery<string>($"SELECT name AS Value FROM pragma_table_info({table})").ToList();
}
