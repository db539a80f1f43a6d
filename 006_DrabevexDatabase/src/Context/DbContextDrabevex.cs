/*
 * Entity Framework Core context over a SQLite database that exposes the Drabevex tables as DbSets
 * and configures the connection, no-tracking queries and filtered EF logging. After migrations,
 * DoPostMigrationWork walks the names of newly applied migrations and runs the step mapped to each
 * one. Each step with work to do uses raw SQL through DoSqliteTransaction, on a separate
 * connection and in its own transaction. One step derives Boxes.OriginalName by stripping a
 * trailing " - <DrabevexId>" from Name, and another sets SelectedForSync on every box. The
 * configuration service supplies both the connection string and the database directory.
 */
using System.Collections.Frozen;
using System.Data.Common;
using System.Text.RegularExpressions;
using Drabevex.Branding;
using Drabevex.Contracts.Constants;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.Database.Entities;
using Drabevex.Database.Services;
using Drabevex.Utilities.System;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;

namespace Drabevex.Database.Context;

/// <summary>
/// Both the logger and the configuration service come from the primary constructor. A null logger
/// is allowed because every log call goes through the null-conditional operator.
/// </summary>
public class DbContextDrabevex(ILogger? logger, IDbContextConfigurationService contextConfigurationService) : DbContext, IDbContextDrabevex
{
    private readonly ILogger? _logger = logger;
    private readonly IDbContextConfigurationService _contextConfigurationService = contextConfigurationService;

    /// <summary>
    /// Lets the context be built without injection: it gets no logger, and its configuration
    /// service is made from default BrandingService and EnvironmentVariableService instances.
    /// </summary>
    public DbContextDrabevex() : this(null,
        new DbContextConfigurationService(
            new BrandingService(),
            new EnvironmentVariableService())
    )
    { }

    public DbSet<BoxEntity> Boxes { get; set; }
    public DbSet<FolderEntity> Folders { get; set; }
    public DbSet<FileEntity> Files { get; set; }
    public DbSet<PlaceholderEntity> Placeholders { get; set; }
    public DbSet<ItemSyncStateEntity> ItemSyncStates { get; set; }
    public DbSet<AppSettingEntity> AppSettings { get; set; }
    public DbSet<UserEntity> Users { get; set; }
    public DbSet<PlaceholderFileEntity> PlaceholderFiles { get; set; }

    /// <summary>
    /// Performs post-migration work if any migrations were newly executed
    /// </summary>
    /// <param name="newlyAppliedMigrations">List of migration names that were newly applied in this execution</param>
    /// <param name="lastMigrationName">Post-migration work stops after this migration.</param>
    internal void DoPostMigrationWork(IEnumerable<string> newlyAppliedMigrations, string? lastMigrationName = null)
    {
        // An empty sequence means no migration ran, so no step is invoked and only an information
        // line is logged.
        if (!newlyAppliedMigrations.Any())
        {
            _logger?.LogInformation("No migrations applied, skipping post migration work.");
            return;
        }

        DoPostMigrationWork_RawSql_WithoutEntityFramework(newlyAppliedMigrations, lastMigrationName);
    }

    /// <summary>
    /// The ":memory:" check skips creating a directory for an in-memory SQLite database, which has
    /// no file. For a file database, SQLite cannot create the file if its folder is missing.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // Ensure database directory exists when connection string is configured
        if (!_contextConfigurationService.GetDbConnectionString().Contains(":memory:"))
        {
            var dbDir = _contextConfigurationService.GetDbDirectoryPath();
            if (!Directory.Exists(dbDir))
                Directory.CreateDirectory(dbDir);
        }

        string connectionString = _contextConfigurationService.GetDbConnectionString();

        // NoTracking makes queries return untracked entities, so changed results must be attached
        // or updated explicitly before SaveChanges persists them. LogTo only forwards the listed
        // event ids at Debug level or above to the callback.
        optionsBuilder
            .UseSqlite(connectionString)
            .UseQueryTrackingBehavior(QueryTrackingBehavior.NoTracking)
            // Log EF debug messages to a dedicated logger for DB debugging
            .LogTo(msg =>
            {
                string cleaned = CleanEFLogMessage(msg);

                // Always show important EF operation logs as debug info, not as trace
                // This helps distinguish between migration execution and bulk migration checks
                string[] importantEvents = [
                    nameof(RelationalEventId.MigrationApplying),
                    nameof(RelationalEventId.MigrationGeneratingDownScript),
                    nameof(RelationalEventId.MigrationGeneratingUpScript),
                    nameof(RelationalEventId.MigrationsNotApplied)
                ];

                // Matches by substring. A message whose text contains one of the four migration
                // event names is logged as information, and every other forwarded event is logged
                // as trace.
                bool isImportantEvent = importantEvents.Any(msg.Contains);

                if (isImportantEvent)
                    _logger?.LogInformation("{Message}", cleaned);
                else
                    _logger?.LogTrace("{Message}", cleaned);
            },
            [
                RelationalEventId.ConnectionOpened,
                RelationalEventId.ConnectionClosed,
                RelationalEventId.CommandExecuted,
                // Add additional events to track migration process
                RelationalEventId.MigrationApplying,
                RelationalEventId.MigrationGeneratingDownScript,
                RelationalEventId.MigrationGeneratingUpScript,
                RelationalEventId.MigrationsNotApplied
            ],
            LogLevel.Debug);
    }

    /// <summary>
    /// With this unique index, saving a second placeholder whose RelativePathToTarget equals an
    /// existing one fails in the database.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // unique-index for `RelativePathToTarget`
        modelBuilder.Entity<PlaceholderEntity>()
            .HasIndex(u => u.RelativePathToTarget)
            .IsUnique();
    }

    /// <summary>
    /// Removes the timestamp prefix and the log level prefix from EF log entries 
    /// </summary>
    private static string CleanEFLogMessage(string message)
    {
        // Matches lines like: dbug: 2025-08-17 10:17:09.968
        const string pattern = @"^\s*(dbug|info|warn):\s*\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}";
        // Multiline makes ^ match at the start of each line, so the level-and-timestamp prefix is
        // removed from every line of a multi-line message. The timeout bounds how long matching
        // may take.
        string cleaned = Regex.Replace(message, pattern, "", RegexOptions.Multiline, ApplicationConstants.DEFAULT_REGEX_TIMEOUT);
        return "__DB-EF__ " + cleaned.Trim();
    }

    /// <summary>
    /// RUN ORDER is not guaranteed
    /// </summary>
    private void DoPostMigrationWork_RawSql_WithoutEntityFramework(IEnumerable<string> appliedMigrations, string? lastMigrationName)
    {
        // Steps run in the order the caller's sequence yields the names.
        foreach (string migrationName in appliedMigrations)
        {
            _logger?.LogInformation("Post Migration ///: {MigrationName}", migrationName);

            // Maps each known migration name to its post-migration step. Migrations with no data
            // to fix point at NothingToMigrate.
            FrozenDictionary<string, Action> migrationWorkMap = new Dictionary<string, Action>
            {
                ["20240613070400_EmptyDatabase"] = NothingToMigrate,
                ["20240903091500_InitDatabase"] = NothingToMigrate,
                ["20250716121348_AddOriginalNameToBox"] = DoPostMigrationWork_20250716121348_AddOriginalNameToBox,
                ["20250923084221_AddNeedsSyncToPlaceholder"] = NothingToMigrate,
                ["20251009120713_AddPlaceholderFileTable"] = NothingToMigrate,
                ["20251229125754_AddSelectedForSync"] = DoPostMigrationWork_20251229125754_AddSelectedForSync,
                ["20260519120337_AddAccessValidityInterval"] = NothingToMigrate,
            }.ToFrozenDictionary();

            // Add migration work only if we have a handler for this migration
            if (!migrationWorkMap.TryGetValue(migrationName, out var postMigrationWork))
            {
                // An unknown name is logged as a warning and replaced by a no-op, so the loop goes
                // on to the next migration instead of failing.
                _logger?.LogWarning("Post Migration - not found for {MigrationName}", migrationName);
                postMigrationWork = () => { };
            }

            postMigrationWork.Invoke();

            _logger?.LogInformation("Post Migration \\\\\\: {MigrationName}", migrationName);

            // The comparison runs after the named migration's step, so that step still executes.
            // Matching ignores case, and a null lastMigrationName lets every name be processed.
            if ((lastMigrationName != null) && migrationName.Equals(lastMigrationName, StringComparison.InvariantCultureIgnoreCase))
                return;
        }
    }

    /// <summary>
    /// Opens its own SqliteConnection from the context's connection string rather than using the
    /// context's connection. It passes the same transaction to the callback so that every command
    /// the callback creates can join it.
    /// </summary>
    private void DoSqliteTransaction(Action<SqliteConnection, SqliteTransaction> doInnerMigrationAsTransaction)
    {
        using SqliteConnection connection = new(Database.GetConnectionString());
        connection.Open();

        using SqliteTransaction trx = connection.BeginTransaction();

        try
        {
            doInnerMigrationAsTransaction(connection, trx);
            trx.Commit();
        }
        catch
        {
            // On any exception the transaction is rolled back, so none of the callback's updates
            // persist, and the exception is then rethrown to the caller.
            trx.Rollback();
            throw;
        }
    }

    private static void NothingToMigrate() { }

    private void DoPostMigrationWork_20250716121348_AddOriginalNameToBox()
    {
        DoSqliteTransaction((connection, transaction) =>
        {
            // _..1 Get previous box data as entities.
            List<BoxEntity_20250716121348_AddOriginalNameToBox> boxes = [];

            using SqliteCommand commandSelect_Boxes = connection.CreateCommand();
            commandSelect_Boxes.Transaction = transaction;
            commandSelect_Boxes.CommandText = """
                        SELECT
                            DrabevexId,
                            HostName,
                            UserId,
                            Name,
                            OriginalName
                        FROM Boxes
                        """;

            // The reader is disposed before any UPDATE runs, so the updates never interleave with
            // the open SELECT. Columns 0 to 3 are read as non-null strings, and only OriginalName
            // may be NULL.
            using (SqliteDataReader reader = commandSelect_Boxes.ExecuteReader())
            {
                while (reader.Read())
                    boxes.Add(new BoxEntity_20250716121348_AddOriginalNameToBox
                    {
                        DrabevexId = reader.GetString(0),
                        HostName = reader.GetString(1),
                        UserId = reader.GetString(2),
                        Name = reader.GetString(3),
                        OriginalName = reader.IsDBNull(4) ? null : reader.GetString(4)
                    });
            }

            // _..2 Update OriginalName for each box based on the new logic
            foreach (BoxEntity_20250716121348_AddOriginalNameToBox box in boxes)
            {
                // Escaping makes any regex metacharacters in the id match literally. Example: Name
                // "Reports - a1.b2" with DrabevexId "a1.b2" gives the pattern " - a1\.b2$" and the
                // OriginalName "Reports". A Name without that trailing suffix is written back
                // unchanged.
                string drabevexIdEscaped = Regex.Escape(box.DrabevexId);
                string pattern = "" + " - " + drabevexIdEscaped + "$";
                box.OriginalName = Regex.Replace(box.Name, pattern, "", RegexOptions.None, ApplicationConstants.DEFAULT_REGEX_TIMEOUT);

                using SqliteCommand commandUpdate = connection.CreateCommand();
                commandUpdate.Transaction = transaction;
                // The WHERE clause uses the full composite key of Boxes, so only the row the value
                // was computed for is changed.
                commandUpdate.CommandText = """

                        UPDATE Boxes 
                        SET OriginalName = @OriginalName
                        WHERE DrabevexId = @DrabevexId
                                AND HostName = @HostName
                                AND UserId = @UserId
                        """;
                commandUpdate.Parameters.AddWithValue("@OriginalName", box.OriginalName);
                commandUpdate.Parameters.AddWithValue("@DrabevexId", box.DrabevexId);
                commandUpdate.Parameters.AddWithValue("@HostName", box.HostName);
                commandUpdate.Parameters.AddWithValue("@UserId", box.UserId);
                commandUpdate.ExecuteNonQuery();
            }
        });
    }

    /// <summary>
    /// Writes true into SelectedForSync for every row in Boxes, because the statement has no WHERE
    /// clause.
    /// </summary>
    private void DoPostMigrationWork_20251229125754_AddSelectedForSync()
    {
        DoSqliteTransaction((connection, transaction) =>
        {
            // EF-migration failed to set the default value for all columns, so need to do it here

            using SqliteCommand commandUpdate_Boxes = connection.CreateCommand();
            commandUpdate_Boxes.Transaction = transaction;
            // The column and parameter names come from nameof, so they follow the SelectedForSync
            // property name.
            commandUpdate_Boxes.CommandText = $"""

                    UPDATE Boxes
                    SET {nameof(BoxEntity.SelectedForSync)} = @{nameof(BoxEntity.SelectedForSync)}
                    """;
            commandUpdate_Boxes.Parameters.AddWithValue($"@{nameof(BoxEntity.SelectedForSync)}", true);
            commandUpdate_Boxes.ExecuteNonQuery();
        });
    }

    /// <summary>
    /// Holds the five Boxes columns read by the AddOriginalNameToBox step, independent of the
    /// current BoxEntity shape.
    /// </summary>
    internal class BoxEntity_20250716121348_AddOriginalNameToBox
    {
        public required string DrabevexId { get; set; }
        public required string HostName { get; set; }
        public required string UserId { get; set; }
        public required string Name { get; set; }
        public required string OriginalName { get; set; }
    }
}
