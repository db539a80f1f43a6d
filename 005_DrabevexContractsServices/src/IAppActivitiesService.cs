/*
 * Records app activities and announces additions through AppActivityAdded. The stored activities
 * come back as an immutable queue that callers cannot alter.
 */
using System.Collections.Immutable;
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface IAppActivitiesService
{
    event AppActivityAddedEventHandler AppActivityAdded;
    void AddAppActivity(AppActivity activity);
    ImmutableQueue<AppActivity> GetAppActivities();
}
