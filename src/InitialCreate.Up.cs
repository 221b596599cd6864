#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional
#pragma warning disable CA1861 // Avoid constant arrays as arguments
#pragma warning disable MA0006 // Use String.Contains(Char) instead of String.Contains(String) with single char

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace BriviBex.EntityFrameworkCore.Sqlite.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(BriviBexDbContext))]
    [Migration("20260629212445_InitialCreate")]
    public partial class InitialCreate : Migration
	    {
	        /// <inheritdoc />
	        protected override void Up(MigrationBuilder migrationBuilder)
	        {
	            // ncms_views references no other table, so it is created first; ncms_templates
	            // depends on it.
	            migrationBuilder.CreateTable(
	                name: "ncms_views",
	                columns: table => new
	                {
	                    Id = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    table.PrimaryKey("PK_ncms_views", x => x.Id);
	                });

	            // This comes after ncms_views because ViewId must point at an existing table when
	            // its constraint is declared.
	            migrationBuilder.CreateTable(
	                name: "ncms_templates",
	                columns: table => new
	                {
	                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
	                    ViewId = table.Column<Guid>(type: "TEXT", nullable: true)
	                },
	                constraints: table =>
	                {
	                    table.PrimaryKey("PK_ncms_templates", x => x.Id);
	                    // ViewId is nullable, so a template may have no view, and a null value is
	                    // not checked against ncms_views. With Cascade, deleting a view deletes
	                    // every template that points to it. That delete then carries on into the
	                    // template's sections, fields, contents and block links.
	                    table.ForeignKey(
	                        name: "FK_ncms_templates_ncms_views_ViewId",
	                        column: x => x.ViewId,
	                        principalTable: "ncms_views",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Cascade);
	                });

	            // TemplateId is required here, so every section row must name an existing template
	            // and is removed when that template is deleted.
	            migrationBuilder.CreateTable(
	                name: "ncms_template_sections",
	                columns: table => new
	                {
	                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
	                    TemplateId = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    table.PrimaryKey("PK_ncms_template_sections", x => x.Id);
	                    table.ForeignKey(
	                        name: "FK_ncms_template_sections_ncms_templates_TemplateId",
	                        column: x => x.TemplateId,
	                        principalTable: "ncms_templates",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Cascade);
	                });

	            // Fields have the same shape as sections, but this table must exist before
	            // ncms_contents because TemplateFieldId points at it.
	            migrationBuilder.CreateTable(
	                name: "ncms_template_fields",
	                columns: table => new
	                {
	                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
	                    TemplateId = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    table.PrimaryKey("PK_ncms_template_fields", x => x.Id);
	                    // Deleting a template removes its fields, and each field removal then
	                    // cascades into the ncms_contents rows that reference that field.
	                    table.ForeignKey(
	                        name: "FK_ncms_template_fields_ncms_templates_TemplateId",
	                        column: x => x.TemplateId,
	                        principalTable: "ncms_templates",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Cascade);
	                });

	            // ncms_blocks has no foreign keys. It must still come before ncms_contents and the
	            // two block join tables that reference it.
	            migrationBuilder.CreateTable(
	                name: "ncms_blocks",
	                columns: table => new
	                {
	                    Id = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    table.PrimaryKey("PK_ncms_blocks", x => x.Id);
	                });

	            // Id is a long stored as INTEGER with the SQLite autoincrement annotation, so the
	            // column becomes INTEGER PRIMARY KEY AUTOINCREMENT. SQLite assigns the value on
	            // insert and does not hand out a number used by a deleted row. All three link
	            // columns are nullable, so a content row may point at any mix of block, template
	            // and template field, including none.
	            migrationBuilder.CreateTable(
	                name: "ncms_contents",
	                columns: table => new
	                {
	                    Id = table.Column<long>(type: "INTEGER", nullable: false)
	                        .Annotation("Sqlite:Autoincrement", true),
	                    TemplateId = table.Column<Guid>(type: "TEXT", nullable: true),
	                    BlockId = table.Column<Guid>(type: "TEXT", nullable: true),
	                    TemplateFieldId = table.Column<Guid>(type: "TEXT", nullable: true)
	                },
	                constraints: table =>
	                {
	                    table.PrimaryKey("PK_ncms_contents", x => x.Id);
	                    // Deleting a block deletes every content row whose BlockId names it, and
	                    // those deletes go on into the rows' attributes.
	                    table.ForeignKey(
	                        name: "FK_ncms_contents_ncms_blocks_BlockId",
	                        column: x => x.BlockId,
	                        principalTable: "ncms_blocks",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Cascade);
	                    // A template's content rows can be reached both through this key and
	                    // through the template-field key below. Both paths end in a delete, so
	                    // removing a template clears them whichever path reaches them first.
	                    table.ForeignKey(
	                        name: "FK_ncms_contents_ncms_templates_TemplateId",
	                        column: x => x.TemplateId,
	                        principalTable: "ncms_templates",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Cascade);
	                    table.ForeignKey(
	                        name: "FK_ncms_contents_ncms_template_fields_TemplateFieldId",
	                        column: x => x.TemplateFieldId,
	                        principalTable: "ncms_template_fields",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Cascade);
	                });

	            // ContentId is a long stored as INTEGER so that it matches the autoincrement key
	            // of ncms_contents. Unlike the Guid keys elsewhere, it is not TEXT.
	            migrationBuilder.CreateTable(
	                name: "ncms_content_attributes",
	                columns: table => new
	                {
	                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
	                    ContentId = table.Column<long>(type: "INTEGER", nullable: false)
	                },
	                constraints: table =>
	                {
	                    table.PrimaryKey("PK_ncms_content_attributes", x => x.Id);
	                    // ContentId is required, so each attribute belongs to exactly one content
	                    // row. Deleting that row deletes its attributes, which makes this the end
	                    // of the template, field and block cascade chains.
	                    table.ForeignKey(
	                        name: "FK_ncms_content_attributes_ncms_contents_ContentId",
	                        column: x => x.ContentId,
	                        principalTable: "ncms_contents",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Cascade);
	                });

	            // Users, roles, setting groups, settings, module states and media assets are
	            // declared with no foreign keys. Users, roles, setting groups and blocks must
	            // exist before the join tables created after them.
	            migrationBuilder.CreateTable(
	                name: "ncms_users",
	                columns: table => new
	                {
	                    Id = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    table.PrimaryKey("PK_ncms_users", x => x.Id);
	                });

	            migrationBuilder.CreateTable(
	                name: "ncms_roles",
	                columns: table => new
	                {
	                    Id = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    table.PrimaryKey("PK_ncms_roles", x => x.Id);
	                });

	            migrationBuilder.CreateTable(
	                name: "ncms_setting_groups",
	                columns: table => new
	                {
	                    Id = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    table.PrimaryKey("PK_ncms_setting_groups", x => x.Id);
	                });

	            // ncms_settings gets no column or key that links it to ncms_setting_groups in this
	            // schema.
	            migrationBuilder.CreateTable(
	                name: "ncms_settings",
	                columns: table => new
	                {
	                    Id = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    table.PrimaryKey("PK_ncms_settings", x => x.Id);
	                });

	            migrationBuilder.CreateTable(
	                name: "ncms_module_states",
	                columns: table => new
	                {
	                    Id = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    table.PrimaryKey("PK_ncms_module_states", x => x.Id);
	                });

	            // PublicUrl is a nullable TEXT column, so an asset row can be stored without any
	            // URL.
	            migrationBuilder.CreateTable(
	                name: "ncms_media_assets",
	                columns: table => new
	                {
	                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
	                    PublicUrl = table.Column<string>(type: "TEXT", nullable: true)
	                },
	                constraints: table =>
	                {
	                    table.PrimaryKey("PK_ncms_media_assets", x => x.Id);
	                });

	            // This join table links blocks to templates; it has no Id column of its own.
	            migrationBuilder.CreateTable(
	                name: "ncms_block_templates",
	                columns: table => new
	                {
	                    BlockId = table.Column<Guid>(type: "TEXT", nullable: false),
	                    TemplateId = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    // The key is the pair (BlockId, TemplateId), so a block can list a given
	                    // template only once. Inserting the same pair again fails on the primary
	                    // key.
	                    table.PrimaryKey("PK_ncms_block_templates", x => new { x.BlockId, x.TemplateId });
	                    // Both sides cascade, so deleting a block or a template removes only the
	                    // link rows, never the row on the other side.
	                    table.ForeignKey(
	                        name: "FK_ncms_block_templates_ncms_blocks_BlockId",
	                        column: x => x.BlockId,
	                        principalTable: "ncms_blocks",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Cascade);
	                    table.ForeignKey(
	                        name: "FK_ncms_block_templates_ncms_templates_TemplateId",
	                        column: x => x.TemplateId,
	                        principalTable: "ncms_templates",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Cascade);
	                });

	            // The user-role join table stores one row per assignment of a role to a user.
	            migrationBuilder.CreateTable(
	                name: "ncms_user_roles",
	                columns: table => new
	                {
	                    UserId = table.Column<Guid>(type: "TEXT", nullable: false),
	                    RoleId = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    // The composite key (UserId, RoleId) rejects a duplicate assignment of the
	                    // same role to the same user.
	                    table.PrimaryKey("PK_ncms_user_roles", x => new { x.UserId, x.RoleId });
	                    // Restrict makes the database refuse to delete a role while any user row
	                    // still links to it. The links must be removed first, or the delete fails
	                    // with a foreign key error.
	                    table.ForeignKey(
                        name: "FK_ncms_user_roles_ncms_roles_RoleId",
                        column: x => x.RoleId,
                        principalTable: "ncms_roles",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Restrict);
	                    // The user side cascades, so deleting a user clears its role links.
	                    // Removing those links in this way is one route to making a role
	                    // deletable.
	                    table.ForeignKey(
	                        name: "FK_ncms_user_roles_ncms_users_UserId",
	                        column: x => x.UserId,
	                        principalTable: "ncms_users",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Cascade);
	                });

	            // Per-user permissions on setting groups are stored as plain pairs with no extra
	            // columns.
	            migrationBuilder.CreateTable(
	                name: "ncms_user_setting_group_permissions",
	                columns: table => new
	                {
	                    UserId = table.Column<Guid>(type: "TEXT", nullable: false),
	                    SettingGroupId = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    // Each user and setting group pair can appear once; a second insert of the
	                    // same pair fails on the key.
	                    table.PrimaryKey("PK_ncms_user_setting_group_permissions", x => new { x.UserId, x.SettingGroupId });
	                    // Deleting a setting group removes every user's permission row for it, and
	                    // deleting a user removes all of that user's rows.
	                    table.ForeignKey(
	                        name: "FK_ncms_user_setting_group_permissions_ncms_setting_groups_SettingGroupId",
	                        column: x => x.SettingGroupId,
	                        principalTable: "ncms_setting_groups",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Cascade);
	                    table.ForeignKey(
	                        name: "FK_ncms_user_setting_group_permissions_ncms_users_UserId",
	                        column: x => x.UserId,
	                        principalTable: "ncms_users",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Cascade);
	                });

		            // The user-block permission table is created last because it needs both
		            // ncms_blocks and ncms_users to exist.
		            migrationBuilder.CreateTable(
		                name: "ncms_user_block_permissions",
		                columns: table => new
		                {
		                    UserId = table.Column<Guid>(type: "TEXT", nullable: false),
		                    BlockId = table.Column<Guid>(type: "TEXT", nullable: false)
		                },
		                constraints: table =>
		                {
		                    // Uniqueness is per (UserId, BlockId) pair, so a user holds at most
		                    // one permission row for any given block.
		                    table.PrimaryKey("PK_ncms_user_block_permissions", x => new { x.UserId, x.BlockId });
		                    // Deleting a block drops all permission rows on it, alongside its
		                    // content rows and template links.
		                    table.ForeignKey(
		                        name: "FK_ncms_user_block_permissions_ncms_blocks_BlockId",
		                        column: x => x.BlockId,
		                        principalTable: "ncms_blocks",
		                        principalColumn: "Id",
		                        onDelete: ReferentialAction.Cascade);
		                    // Deleting a user also drops the user's block permissions, just as it
		                    // does the user's roles and setting group permissions.
		                    table.ForeignKey(
		                        name: "FK_ncms_user_block_permissions_ncms_users_UserId",
		                        column: x => x.UserId,
		                        principalTable: "ncms_users",
		                        principalColumn: "Id",
		                        onDelete: ReferentialAction.Cascade);
		                });
		        }
		    }
		}
