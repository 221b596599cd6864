/*
 * Adds a non-null IsHome flag to ncms_contents and drops it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace BriviBex.EntityFrameworkCore.Sqlite.Migrations;

[DbContext(typeof(BriviBexDbContext))]
[Migration("20260705123000_ContentHomePage")]
public class ContentHomePage : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The default of false stores 0 in every existing row, so no content row starts out marked
        // as home.
        migrationBuilder.AddColumn<bool>("IsHome", "ncms_contents", "INTEGER", nullable: false, defaultValue: false);
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropColumn("IsHome", "ncms_contents");
    }
}
