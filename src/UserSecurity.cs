/*
 * Adds three account-security columns to ncms_users and drops all three on rollback.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace BriviBex.EntityFrameworkCore.Sqlite.Migrations;

[DbContext(typeof(BriviBexDbContext))]
[Migration("20260705090000_UserSecurity")]
public class UserSecurity : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Existing users start at 0 through the default, which the non-null column requires.
        migrationBuilder.AddColumn<int>("AccessFailedCount", "ncms_users", "INTEGER", nullable: false, defaultValue: 0);
        // DateTimeOffset is stored as SQLite TEXT, and with no default the existing rows get NULL.
        migrationBuilder.AddColumn<DateTimeOffset>("LockoutEnd", "ncms_users", "TEXT", nullable: true);
        // The default of false writes 0 into existing rows.
        migrationBuilder.AddColumn<bool>("PasswordChangeRequired", "ncms_users", "INTEGER", nullable: false, defaultValue: false);
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropColumn("AccessFailedCount", "ncms_users");
        migrationBuilder.DropColumn("LockoutEnd", "ncms_users");
        migrationBuilder.DropColumn("PasswordChangeRequired", "ncms_users");
    }
}
