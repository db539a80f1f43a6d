/*
 * Holds a start time and an end time as DateTimeOffset values.
 */
using System;

#nullable disable
namespace Drabevex.Api.ApiPublic;

internal class AccessValidityInterval
{
    public DateTimeOffset EndAt { get; set; }
    public DateTimeOffset StartedAt { get; set; }
}
