/*
 * Renames ncms_media_assets.PublicUrl to Url, and back on rollback, keeping the stored values in
 * place.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace BriviBex.EntityFrameworkCore.Sqlite.Migrations;

[DbContext(typeof(BriviBexDbContext))]
[Migration("20260705133000_MediaAssetUrl")]
public class MediaAssetUrl : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // This is a rename rather than a drop and add, so existing URL values survive the change.
        migrationBuilder.RenameColumn("PublicUrl", "ncms_media_assets", "Url");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.RenameColumn("Url", "ncms_media_assets", "PublicUrl");
    }
}
