/*
 * Adds four redirect columns to ncms_contents plus an index on RedirectContentId; Down undoes the
 * same steps, removing the index before the columns.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace BriviBex.EntityFrameworkCore.Sqlite.Migrations;

[DbContext(typeof(BriviBexDbContext))]
[Migration("20260705130000_ContentRedirect")]
public class ContentRedirect : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The column is nullable with no default, so existing rows hold NULL; only an index is
        // created for it, with no foreign key.
        migrationBuilder.AddColumn<long>("RedirectContentId", "ncms_contents", "INTEGER", nullable: true);
        migrationBuilder.AddColumn<bool>("RedirectEnabled", "ncms_contents", "INTEGER", nullable: false, defaultValue: false);
        // Existing rows get 302 from the default, while RedirectEnabled is set to 0 for them.
        migrationBuilder.AddColumn<int>("RedirectStatusCode", "ncms_contents", "INTEGER", nullable: false, defaultValue: 302);
        migrationBuilder.AddColumn<string>("RedirectUrl", "ncms_contents", "TEXT", maxLength: 1024, nullable: true);
        migrationBuilder.CreateIndex("IX_ncms_contents_RedirectContentId", "ncms_contents", "RedirectContentId");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // The index is dropped first because it still references RedirectContentId.
        migrationBuilder.DropIndex("IX_ncms_contents_RedirectContentId", "ncms_contents");
        migrationBuilder.DropColumn("RedirectContentId", "ncms_contents");
        migrationBuilder.DropColumn("RedirectEnabled", "ncms_contents");
        migrationBuilder.DropColumn("RedirectStatusCode", "ncms_contents");
        migrationBuilder.DropColumn("RedirectUrl", "ncms_contents");
    }
}
