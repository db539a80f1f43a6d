/*
 * Declares two synchronous operations on a PlaceholderModel, one to dehydrate it and one to
 * hydrate it, and each returns a bool.
 */
using Drabevex.Contracts.Models;
using System.Diagnostics.CodeAnalysis;

namespace Drabevex.Services;

public interface IPlaceholderHydrationService
{
    bool DehydratePlaceholder(PlaceholderModel placeholder);
    bool HydratePlaceholder(PlaceholderModel placeholder);
}
