/*
 * Holds one process-wide set of HTTP proxy options: whether a proxy is used, its host and port,
 * and optional credentials. Instance creates the object lazily under a lock on first read. Its
 * setter lets callers replace the shared object outright, after which later reads return the
 * replacement.
 */
namespace DRABEVEX.Services.Core.Configuration
{
    /// <summary>
    /// Http proxy configuration
    /// </summary>
    public class ProxySettings
    {
        private static readonly object _instanceLocker = new object();
        private static ProxySettings _instance = null;
        private ProxySettings()
        {

        }

        public static ProxySettings Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_instanceLocker)
                    {
                        // Checked again inside the lock so that two threads which both saw null
                        // still create only one instance.
                        if (_instance == null)
                        {
                            _instance = new ProxySettings();
                        }
                    }
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }


        public bool IsProxyAttached { get; set; }

        public string ProxyAddress { get; set; }

        public int ProxyPort { get; set; }

        public bool IsProxyPasswordRequired { get; set; }

        public string ProxyUsername { get; set; }

        public string ProxyPassword { get; set; }
    }
}
