/*
 * Builds a CSV report that maps stored ids to readable names for every box whose host is
 * authenticated, and writes it to the reports folder. For each box it walks the folder tree
 * through the database service, depth first. It adds rows for directories and files, then one for
 * the root folder and one for the box. Each row holds id, name, parent id, type, host and user id.
 * Authentication is checked once per host key and cached. Any exception is logged and ends the run
 * without writing the file.
 */
using Drabevex.Contracts.Services;
using Drabevex.Ui.Contracts;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Drabevex.Ui.Commands
{
    public class GenerateReportIdsToRealnameAsCsvCommand : DelegateCommand, IGenerateReportIdsToRealnameAsCsvCommand
    {
        public GenerateReportIdsToRealnameAsCsvCommand(
            ILogger logger,
            IAppSettingsService appSettingsService,
            IDrabevexDbAccessService drabevexDbAccessService,
            IAuthenticationService authenticationService,
            ICsvWriterService csvWriterService)
            : base(async () =>
                   {
                       try
                       {
                           logger.LogInformation("Start generate CSV report for ids and realname ...");

                           // Creates the reports folder on demand, so the first run works on a
                           // fresh install.
                           if (!Directory.Exists(appSettingsService.ReportsFolder))
                           {
                               Directory.CreateDirectory(appSettingsService.ReportsFolder);
                           }

                           // write header, the names must be the names from models properties!!!!
                           var header = new[] { "Id", "Name", "ParentId", "Type", "Host", "UserId" };

                           var data = new List<IEnumerable<string>>();
                           var allBoxes = await drabevexDbAccessService.GetAllBoxes();

                           // handle authentication only once!
                           var dicCheckedBoxHostKeys = new Dictionary<Drabevex.Contracts.Models.DrabevexHostKey, bool>();

                           // Row order per box, for example a box B with root R holding folder D
                           // holding file F: F (parent D), D (parent R), R (parent B), B (empty
                           // parent).
                           foreach (var box in allBoxes)
                           {
                               var isAuthenticated = false;

                               // Boxes sharing a host key reuse the first result, so each host is
                               // asked only once per run, and unauthenticated hosts skip all their
                               // boxes.
                               if (dicCheckedBoxHostKeys.TryGetValue(box.DrabevexHostKey, out var b))
                               {
                                   isAuthenticated = b;    // from dictionary
                               }
                               else
                               {
                                   isAuthenticated = await authenticationService.IsAuthenticated(box.DrabevexHostKey, CancellationToken.None);
                                   dicCheckedBoxHostKeys.Add(box.DrabevexHostKey, isAuthenticated);
                               }

                               if (!isAuthenticated)
                               {
                                   continue;
                               }

                               await AddFoldersAndFiles(drabevexDbAccessService, data, box.RootFolderId, box.DrabevexHostKey);
                               // The root folder has no name of its own, so its name is empty and
                               // its parent is the box id, which links the tree to the box row.
                               AddData(data, box.RootFolderId, string.Empty, box.DrabevexId, "ROOT", box.DrabevexHostKey.HostName, box.DrabevexHostKey.UserId);
                               AddData(data, box.DrabevexId, box.OriginalName, string.Empty, "BOX", box.DrabevexHostKey.HostName, box.DrabevexHostKey.UserId);
                           }

                           var filePath = Path.Join(appSettingsService.ReportsFolder, appSettingsService.GetReportNameCSV());
                           // The write callback ignores the encoding it is given and always writes
                           // UTF-8, replacing any existing file at that path; fields are separated
                           // by commas.
                           await csvWriterService.Write(
                               header,
                               data,
                               filePath,
                               async (string filePath, string content, System.Text.Encoding encoding) => { await File.WriteAllTextAsync(filePath, content, System.Text.Encoding.UTF8); },
                               ',');

                           logger.LogInformation("... generate CSV report for ids and realname was written to '{File}'.", filePath);
                       }
                       catch (Exception ex)
                       {
                           logger.LogExceptionWithScope(ex, $"Error during generate CSV report for ids and realname.");
                       }
                   })
        { }

        /// <summary>
        /// Recursive iterate over contents of all subfolders to get human readable informations.
        /// </summary>
        private static async Task AddFoldersAndFiles(IDrabevexDbAccessService drabevexDbAccessService, List<IEnumerable<string>> data, string folderId, Drabevex.Contracts.Models.DrabevexHostKey drabevexHostKey)
        {
            // Folder ids are resolved per host key, because the same id alone is not enough to
            // look up the contents.
            var (dirs, files) = await drabevexDbAccessService.GetSubFolderAndFilesOfParentFolder(folderId, drabevexHostKey);

            foreach (var dir in dirs)
            {
                // Recursion happens before the directory's own row is added, so a directory's
                // contents always appear above it in the report.
                await AddFoldersAndFiles(drabevexDbAccessService, data, dir.DrabevexId, dir.DrabevexHostKey);
                AddData(data, dir.DrabevexId, dir.Name, folderId, "DIR", dir.DrabevexHostKey.HostName, dir.DrabevexHostKey.UserId);
            }

            foreach (var file in files)
            {
                AddData(data, file.DrabevexId, file.Name, folderId, "FILE", file.DrabevexHostKey.HostName, file.DrabevexHostKey.UserId);
            }
        }

        private static void AddData(List<IEnumerable<string>> data, string id, string name, string parentId, string type, string host, string userId)
        {
            // The value order must follow the header columns: Id, Name, ParentId, Type, Host,
            // UserId.
            data.Add([id, name, parentId, type, host, userId]);
        }
    }
}
