/*
 * Up creates the first schema of the local database and Down removes it again. It creates eight
 * tables: settings, users, per-path sync states, placeholders with their file hashes, and the
 * boxes, folders and files of each account. Boxes, folders and files share a composite key of host
 * name, user id and item id. Cascading foreign keys chain files to folders and folders to boxes,
 * so deleting a box row also removes its folders and their files. Up creates each referenced table
 * before the tables that point at it, and Down drops referencing tables before the tables they
 * reference.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Drabevex.Database.Migrations
{
    /// <inheritdoc />
    public partial class InitDatabase : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Key alone is the primary key, so each key holds a single row whatever its
            // ObjectType. A read that also filters on ObjectType finds nothing when the stored
            // type name differs. Values are kept serialized as text.
            migrationBuilder.CreateTable(
                name: "AppSettings",
                columns: table => new
                {
                    Key = table.Column<string>(type: "TEXT", nullable: false),
                    ObjectType = table.Column<string>(type: "TEXT", nullable: false),
                    Value = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AppSettings", x => x.Key);
                });

            // DateTime and DateTimeOffset values go into TEXT columns, while bool, int and long
            // values go into INTEGER columns.
            migrationBuilder.CreateTable(
                name: "Boxes",
                columns: table => new
                {
                    DrabevexId = table.Column<string>(type: "TEXT", nullable: false),
                    HostName = table.Column<string>(type: "TEXT", nullable: false),
                    UserId = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    OriginalName = table.Column<string>(type: "TEXT", nullable: true),
                    BoxType = table.Column<int>(type: "INTEGER", nullable: false),
                    ExpiresAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    LastContentChangedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Bytes = table.Column<long>(type: "INTEGER", nullable: false),
                    RootFolderId = table.Column<string>(type: "TEXT", nullable: false),
                    SelectedForSync = table.Column<bool>(type: "INTEGER", nullable: false),
                    AccessValidityIntervalStartAt = table.Column<DateTimeOffset>(type: "TEXT", nullable: true),
                    AccessValidityIntervalEndAt = table.Column<DateTimeOffset>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // An item id is unique only within one host and user, so the key combines all
                    // three columns. The same DrabevexId under two accounts gives two separate
                    // rows.
                    table.PrimaryKey("PK_Boxes", x => new { x.HostName, x.UserId, x.DrabevexId });
                });

            // Holds one sync state per relative path, keyed by the path itself. The table has no
            // foreign key to Placeholders, so its rows are kept and deleted independently.
            migrationBuilder.CreateTable(
                name: "ItemSyncStates",
                columns: table => new
                {
                    RelativePath = table.Column<string>(type: "TEXT", nullable: false),
                    SyncState = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ItemSyncStates", x => x.RelativePath);
                });

            // Placeholders are keyed by Identifier. ParentId is nullable and has no foreign key,
            // so the schema does not require the parent row to exist.
            migrationBuilder.CreateTable(
                name: "Placeholders",
                columns: table => new
                {
                    Identifier = table.Column<string>(type: "TEXT", nullable: false),
                    RelativePathToTarget = table.Column<string>(type: "TEXT", nullable: false),
                    FileSize = table.Column<long>(type: "INTEGER", nullable: false),
                    ParentId = table.Column<string>(type: "TEXT", nullable: true),
                    PlaceholderTargetType = table.Column<int>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    LastContentChangedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    NeedsSync = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Placeholders", x => x.Identifier);
                });

            // Users are keyed by host and user. The box, folder and file tables carry the same two
            // columns but have no foreign key to this table, so deleting a user row leaves the
            // account's items in place.
            migrationBuilder.CreateTable(
                name: "Users",
                columns: table => new
                {
                    HostName = table.Column<string>(type: "TEXT", nullable: false),
                    UserId = table.Column<string>(type: "TEXT", nullable: false),
                    UserName = table.Column<string>(type: "TEXT", nullable: false),
                    UserNickName = table.Column<string>(type: "TEXT", nullable: false),
                    SsoUrl = table.Column<string>(type: "TEXT", nullable: false),
                    SsoUrlLogout = table.Column<string>(type: "TEXT", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Users", x => new { x.HostName, x.UserId });
                });

            migrationBuilder.CreateTable(
                name: "Folders",
                columns: table => new
                {
                    DrabevexId = table.Column<string>(type: "TEXT", nullable: false),
                    HostName = table.Column<string>(type: "TEXT", nullable: false),
                    UserId = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    DrabevexBoxId = table.Column<string>(type: "TEXT", nullable: false),
                    ParentFolderId = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    ModifiedAt = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Folders", x => new { x.HostName, x.UserId, x.DrabevexId });
                    // The foreign key reuses HostName and UserId from the folder's own key. A
                    // folder can therefore only reference a box of the same account, and deleting
                    // that box deletes the folder.
                    table.ForeignKey(
                        name: "FK_Folders_Boxes_HostName_UserId_DrabevexBoxId",
                        columns: x => new { x.HostName, x.UserId, x.DrabevexBoxId },
                        principalTable: "Boxes",
                        principalColumns: new[] { "HostName", "UserId", "DrabevexId" },
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "PlaceholderFiles",
                columns: table => new
                {
                    Identifier = table.Column<string>(type: "TEXT", nullable: false),
                    FileHash = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PlaceholderFiles", x => x.Identifier);
                    // PlaceholderFiles shares its primary key with Placeholders and references it,
                    // so a placeholder has at most one hash row. Inserting a hash needs an
                    // existing placeholder with that identifier, and deleting the placeholder
                    // removes its hash.
                    table.ForeignKey(
                        name: "FK_PlaceholderFiles_Placeholders_Identifier",
                        column: x => x.Identifier,
                        principalTable: "Placeholders",
                        principalColumn: "Identifier",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "Files",
                columns: table => new
                {
                    DrabevexId = table.Column<string>(type: "TEXT", nullable: false),
                    HostName = table.Column<string>(type: "TEXT", nullable: false),
                    UserId = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    ParentFolderId = table.Column<string>(type: "TEXT", nullable: false),
                    Size = table.Column<long>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    ModifiedAt = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Files", x => new { x.HostName, x.UserId, x.DrabevexId });
                    // ParentFolderId is required and references the full folder key under the same
                    // account. Every file row must therefore sit in an existing folder, and the
                    // cascade completes the chain from box to folders to files.
                    table.ForeignKey(
                        name: "FK_Files_Folders_HostName_UserId_ParentFolderId",
                        columns: x => new { x.HostName, x.UserId, x.ParentFolderId },
                        principalTable: "Folders",
                        principalColumns: new[] { "HostName", "UserId", "DrabevexId" },
                        onDelete: ReferentialAction.Cascade);
                });

            // Indexes on the foreign key columns let lookups by parent folder or by box, and the
            // cascade deletes, use an index instead of scanning the table.
            migrationBuilder.CreateIndex(
                name: "IX_Files_HostName_UserId_ParentFolderId",
                table: "Files",
                columns: new[] { "HostName", "UserId", "ParentFolderId" });

            migrationBuilder.CreateIndex(
                name: "IX_Folders_HostName_UserId_DrabevexBoxId",
                table: "Folders",
                columns: new[] { "HostName", "UserId", "DrabevexBoxId" });

            // Because this index is unique, two placeholders cannot point at the same relative
            // path, and inserting a second row with an existing RelativePathToTarget fails. A
            // lookup by relative path therefore returns at most one row.
            migrationBuilder.CreateIndex(
                name: "IX_Placeholders_RelativePathToTarget",
                table: "Placeholders",
                column: "RelativePathToTarget",
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dependent tables are dropped before the tables they reference: Files before Folders
            // before Boxes, and PlaceholderFiles before Placeholders. Tables without foreign keys
            // can go anywhere in the sequence.
            migrationBuilder.DropTable(
                name: "AppSettings");

            migrationBuilder.DropTable(
                name: "Files");

            migrationBuilder.DropTable(
                name: "ItemSyncStates");

            migrationBuilder.DropTable(
                name: "PlaceholderFiles");

            migrationBuilder.DropTable(
                name: "Users");

            migrationBuilder.DropTable(
                name: "Folders");

            migrationBuilder.DropTable(
                name: "Placeholders");

            migrationBuilder.DropTable(
                name: "Boxes");
        }
    }
}
