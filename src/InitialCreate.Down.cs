/*
 * Reverses the initial migration by dropping seventeen tables, one DropTable call each, in the
 * fixed order below; Entity Framework Core runs Down when the database is migrated back past this
 * migration.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace BriviBex.EntityFrameworkCore.Sqlite.Migrations;

/// <inheritdoc />
public partial class InitialCreate : Migration
{
    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Keep this sequence when editing: if one table references another, the referencing table
        // must be dropped first, because with foreign keys enforced SQLite deletes the rows on
        // drop, and that delete fails if rows elsewhere still point to them.
        migrationBuilder.DropTable(
            name: "ncms_block_templates");

        migrationBuilder.DropTable(
            name: "ncms_media_assets");

        migrationBuilder.DropTable(
            name: "ncms_module_states");

        migrationBuilder.DropTable(
            name: "ncms_settings");

        migrationBuilder.DropTable(
            name: "ncms_user_block_permissions");

        migrationBuilder.DropTable(
            name: "ncms_user_roles");

        migrationBuilder.DropTable(
            name: "ncms_user_setting_group_permissions");

        migrationBuilder.DropTable(
            name: "ncms_content_attributes");

        migrationBuilder.DropTable(
            name: "ncms_roles");

        migrationBuilder.DropTable(
            name: "ncms_setting_groups");

        migrationBuilder.DropTable(
            name: "ncms_users");

        migrationBuilder.DropTable(
            name: "ncms_contents");

        migrationBuilder.DropTable(
            name: "ncms_template_fields");

        migrationBuilder.DropTable(
            name: "ncms_blocks");

        migrationBuilder.DropTable(
            name: "ncms_template_sections");

        migrationBuilder.DropTable(
            name: "ncms_templates");

        // This is the final drop, after which none of the seventeen tables remain.
        migrationBuilder.DropTable(
            name: "ncms_views");
    }
}
