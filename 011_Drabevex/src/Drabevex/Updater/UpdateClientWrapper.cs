/*
 * Adapts a service update client to the application's contracts: GetLatestUpdateFileInfo queries
 * it and copies the result into contract models, and Dispose disposes it once if it is
 * IDisposable, after which queries throw.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.System;
namespace Drabevex.Updater
{
    using UpdateClient = RenbeVio.Cloud.Interfaces.DataModel.IDrabeVex;
    using ServiceUpdateFileInfo = RenbeVio.Cloud.Interfaces.DataModel.UpdateFileInfo;
    using ServiceUpdateResult = RenbeVio.Cloud.Interfaces.DataModel.UpdateResult;
    internal class UpdateClientWrapper : IUpdateClientWrapper
    {
        private readonly UpdateClient _drabevexUpdateClient;
        private bool _disposed;
        public UpdateClientWrapper(UpdateClient drabevexUpdateClient)
        {
            _drabevexUpdateClient = drabevexUpdateClient;
        }
        public UpdateFileInfoResult GetLatestUpdateFileInfo(Version version, string? tenant)
        {
            ObjectDisposedException.ThrowIf(_disposed, this);

            // The file info arrives through an out parameter, separate from the result object, and
            // either one may be null.
            var updateResult = _drabevexUpdateClient.GetLatestUpdateFileInfo(out ServiceUpdateFileInfo? fileInfo, 33, version, tenant);
            // A null result gives ResultSuccessful false and an empty Message; a null file info
            // gives a null UpdateFileInfo even when the result reports success.
            var retVal = new UpdateFileInfoResult
            {
                ResultSuccessful = updateResult != null && updateResult.ResultSuccessful,
                Message = updateResult?.Message ?? string.Empty,
                UpdateFileInfo = fileInfo == null ? null : new UpdateFileInfoModel
                {
                    DisplayName = fileInfo.DisplayName,
                    FileSize = fileInfo.FileSize,
                    SHA256 = fileInfo.SHA256,
                    Version = VersionUtilities.ToVersion(fileInfo.Version),
                    DownloadUrl = fileInfo.DownloadUrl,
                    Timestamp = fileInfo.FileTimeStamp
                }
            };
            return retVal;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // Clients that do not implement IDisposable are left alone; only the flag changes.
            if (_drabevexUpdateClient is IDisposable disposable)
            {
                disposable.Dispose();
            }
            // Set last, so a repeated Dispose returns early without disposing the client again.
            _disposed = true;
        }
    }
}
