/*
 * Adds the ncms_content_context_settings table, holding only a Guid Id stored as TEXT as its
 * primary key, and drops it again on revert, so later migrations can alter the table.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace BriviBex.EntityFrameworkCore.Sqlite.Migrations;

[DbContext(typeof(BriviBexDbContext))]
[Migration("20260701000000_ContentContextSettings")]
public class ContentContextSettings : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // InitialCreate does not make this table, yet ContentContextIdSlug adds a column to it.
        migrationBuilder.CreateTable(
            name: "ncms_content_context_settings",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_ncms_content_context_settings", x => x.Id);
            });
    }

    /// <summary>
    /// Dropping the table discards its rows, and reverting to "0" must leave no ncms table behind.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropTable(
            name: "ncms_content_context_settings");
    }
}
