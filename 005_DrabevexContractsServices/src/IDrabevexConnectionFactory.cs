/*
 * Creates a DrabevexConnection for a host name, either bare or carrying a given set of cookies.
 */
using System.Net;
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface IDrabevexConnectionFactory
{
    DrabevexConnection Create(string hostName);
    DrabevexConnection CreateWithCookies(string hostName, IEnumerable<Cookie> cookies);
}
