/*
 * Lets callers hand proxy settings to a service; the property is write-only.
 */
using DRABEVEX.Services.Core.Configuration;

namespace DRABEVEX.Services.Core.Interfaces
{
    public interface IService
    {
        ProxySettings ProxySettings { set; }
    }
}
