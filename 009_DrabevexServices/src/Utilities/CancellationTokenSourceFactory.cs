/*
 * Creates cancellation token sources behind an interface, either plain ones or ones that cancel
 * themselves once the given timeout has passed.
 */
using System;
using System.Threading;
using Drabevex.Contracts.Services;

namespace Drabevex.Services.Utilities;

public class CancellationTokenSourceFactory : ICancellationTokenSourceFactory
{
  public CancellationTokenSource Create()
  {
    return new CancellationTokenSource();
  }

  public CancellationTokenSource Create(TimeSpan timeout)
  {
    return new CancellationTokenSource(timeout);
  }
}
