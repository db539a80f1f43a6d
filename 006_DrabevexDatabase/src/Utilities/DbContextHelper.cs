/*
 * Runs a caller's delegate against a DbContext resolved from a new dependency-injection scope, in
 * four forms: action, function, task, and task with result. The scope is disposed when each method
 * returns, so the delegate must not keep the context after that.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Drabevex.Database.Utilities;

public static class DbContextHelper
{

    public static void ExecuteActionInDbContextScope<TService>(IServiceScopeFactory serviceScopeFactory, Action<TService> dbAction)
    where TService : DbContext
    {
        // setup a server scope
        using var scope = serviceScopeFactory.CreateScope();
        // GetRequiredService throws if TService is not registered, before the delegate runs.
        var dbService = scope.ServiceProvider.GetRequiredService<TService>();

        dbAction(dbService);
    }

    public static TResult? ExecuteFuncInDbContextScope<TService, TResult>(IServiceScopeFactory serviceScopeFactory, Func<TService, TResult?> dbFunc)
    where TService : DbContext
    {
        // setup a server scope
        using var scope = serviceScopeFactory.CreateScope();
        var dbService = scope.ServiceProvider.GetRequiredService<TService>();

        return dbFunc(dbService);
    }

    public static async Task ExecuteTaskInDbContextScope<TService>(IServiceScopeFactory serviceScopeFactory, Func<TService, Task> dbFunc)
    where TService : DbContext
    {
        // setup a server scope
        using var scope = serviceScopeFactory.CreateScope();
        var dbService = scope.ServiceProvider.GetRequiredService<TService>();

        // Awaiting inside the using keeps the scope alive until the task completes; returning the
        // task unawaited would dispose the context while it is still in use.
        await dbFunc(dbService);
    }
    
    public static async Task<TResult?> ExecuteTaskWithReturnTypeInDbContextScope<TService, TResult>(IServiceScopeFactory serviceScopeFactory, Func<TService, Task<TResult?>> dbFunc)
    where TService : DbContext
    {
        // setup a server scope
        using var scope = serviceScopeFactory.CreateScope();
        var dbService = scope.ServiceProvider.GetRequiredService<TService>();

        return await dbFunc(dbService);
    }
}
