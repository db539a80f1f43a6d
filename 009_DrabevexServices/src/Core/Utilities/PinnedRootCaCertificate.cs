using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace DRABEVEX.Services.Core.Utilities
{
    /// <summary>
    /// Certificate check that accepts only certificates whose hash, or the hash of a certificate in their chain,
    /// is in the pinned list.
    /// </summary>
    public class PinnedRootCaCertificate
    {
        private readonly List<string> _rootSHA1Keys;

        public PinnedRootCaCertificate(List<string> rootSHA1Keys)
        {
            _rootSHA1Keys = rootSHA1Keys;
        }

       public bool Valid(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslpolicyerrors)
        {
            // Any chain or name error rejects the connection before the pin is checked.
            if (sslpolicyerrors != SslPolicyErrors.None)
                return false;

            // Upper-cased, so pinned hashes must be stored as upper-case hex without separators to
            // match.
            var key = certificate.GetCertHashString().ToUpper();
            if (_rootSHA1Keys.Contains(key))
                return true;
            if (chain == null)
                return false;
            foreach (X509ChainElement element in chain.ChainElements)
            {
                if (_rootSHA1Keys.Contains(element.Certificate.GetCertHashString().ToUpper()))
                    return true;
            }
            return false;
        }
    }
}
