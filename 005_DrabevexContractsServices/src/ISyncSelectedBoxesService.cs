/*
 * Declares one cancellable asynchronous call that returns the sequence of BoxModel items to sync
 * for a given DrabevexHostKey.
 */
using Drabevex.Contracts.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Drabevex.Contracts.Services;

public interface ISyncSelectedBoxesService
{
    Task<IEnumerable<BoxModel>> GetBoxesToSync(DrabevexHostKey hostKey, CancellationToken ct);
}
