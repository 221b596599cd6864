/*
 * Adds a non-null UseIdSlug flag to ncms_content_context_settings and drops it again on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace BriviBex.EntityFrameworkCore.Sqlite.Migrations;

[DbContext(typeof(BriviBexDbContext))]
[Migration("20260705120000_ContentContextIdSlug")]
public class ContentContextIdSlug : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Existing rows get 0 (false) from the default, which a non-null column added to a
        // populated table needs.
        migrationBuilder.AddColumn<bool>("UseIdSlug", "ncms_content_context_settings", "INTEGER", nullable: false, defaultValue: false);
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropColumn("UseIdSlug", "ncms_content_context_settings");
    }
}
