using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using BriviBex.EntityFrameworkCore;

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
	            migrationBuilder.CreateTable(
	                name: "ncms_block_templates",
	                columns: table => new
	                {
	                    BlockId = table.Column<Guid>(type: "TEXT", nullable: false),
	                    TemplateId = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    // The composite key allows a block to be linked to a given template only
	                    // once. Inserting the same pair again fails instead of adding a duplicate
	                    // row.
	                    table.PrimaryKey("PK_ncms_block_templates", x => new { x.BlockId, x.TemplateId });
	                    // Deleting a block or a template removes only the link rows. The other
	                    // side of the link is left in place.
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

	            migrationBuilder.CreateTable(
	                name: "ncms_user_roles",
	                columns: table => new
	                {
	                    UserId = table.Column<Guid>(type: "TEXT", nullable: false),
	                    RoleId = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    // Each user-role pair is stored at most once; a repeated pair is rejected.
	                    table.PrimaryKey("PK_ncms_user_roles", x => new { x.UserId, x.RoleId });
	                    // Restrict, unlike every other key here: a role still assigned to any user
	                    // cannot be deleted until its ncms_user_roles rows are removed. Deleting a
	                    // user, by contrast, removes that user's rows through the cascade below.
	                    table.ForeignKey(
                        name: "FK_ncms_user_roles_ncms_roles_RoleId",
                        column: x => x.RoleId,
                        principalTable: "ncms_roles",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Restrict);
	                    table.ForeignKey(
	                        name: "FK_ncms_user_roles_ncms_users_UserId",
	                        column: x => x.UserId,
	                        principalTable: "ncms_users",
	                        principalColumn: "Id",
	                        onDelete: ReferentialAction.Cascade);
	                });

	            migrationBuilder.CreateTable(
	                name: "ncms_user_setting_group_permissions",
	                columns: table => new
	                {
	                    UserId = table.Column<Guid>(type: "TEXT", nullable: false),
	                    SettingGroupId = table.Column<Guid>(type: "TEXT", nullable: false)
	                },
	                constraints: table =>
	                {
	                    // There is one row per user and setting group, and it holds no other
	                    // columns, so the row's presence is the whole record.
	                    table.PrimaryKey("PK_ncms_user_setting_group_permissions", x => new { x.UserId, x.SettingGroupId });
	                    // Deleting either the setting group or the user drops the matching
	                    // permission rows.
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

		            migrationBuilder.CreateTable(
		                name: "ncms_user_block_permissions",
		                columns: table => new
		                {
		                    UserId = table.Column<Guid>(type: "TEXT", nullable: false),
		                    BlockId = table.Column<Guid>(type: "TEXT", nullable: false)
		                },
		                constraints: table =>
		                {
		                    // Each user-block pair is stored at most once, as in the other link
		                    // tables.
		                    table.PrimaryKey("PK_ncms_user_block_permissions", x => new { x.UserId, x.BlockId });
		                    // Deleting a block removes user permissions on it, just as it removes
		                    // the block's template links.
		                    table.ForeignKey(
		                        name: "FK_ncms_user_block_permissions_ncms_blocks_BlockId",
		                        column: x => x.BlockId,
		                        principalTable: "ncms_blocks",
		                        principalColumn: "Id",
		                        onDelete: ReferentialAction.Cascade);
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
