/*
 * Adds a non-null AllowDelete flag to ncms_contents and removes it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace BriviBex.EntityFrameworkCore.Sqlite.Migrations;

[DbContext(typeof(BriviBexDbContext))]
[Migration("20260705124500_ContentAllowDelete")]
public class ContentAllowDelete : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The bool is stored as a SQLite INTEGER, and the default of true writes 1 into every
        // existing row.
        migrationBuilder.AddColumn<bool>("AllowDelete", "ncms_contents", "INTEGER", nullable: false, defaultValue: true);
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropColumn("AllowDelete", "ncms_contents");
    }
}
