/*
 * Declares a factory that creates an IUpdateClientWrapper from an optional address that defaults
 * to null.
 */
using System.Diagnostics.CodeAnalysis;

namespace Drabevex.Contracts.Services;

public interface IUpdateClientFactory
{
    IUpdateClientWrapper Create(string? address = null);
}
