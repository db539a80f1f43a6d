/*
 * Builds a WCF client for the update service. The address is resolved and its path is replaced
 * with the storage container name. A basic HTTP binding is built with buffered transfer, text
 * encoding and size limits taken from BufferSize, and it uses transport security only for https.
 * The channel created for IDrabeVex is wrapped in UpdateClientWrapper and returned to the caller
 * as IUpdateClientWrapper.
 */
using RenbeVio.Cloud.Interfaces.DataModel;

using Drabevex.Contracts.Services;

using System;
using System.ServiceModel;

namespace Drabevex.Updater
{
    public sealed class UpdateClientFactory : IUpdateClientFactory
    {
        internal const string BaseAddressCloudService_Production = @"https://cloudapp.updates.example";
        internal const string BaseAddressCloudService_Staging = @"https://cloudapp-dev.updates.example";
        internal const string BaseAddressCloudService_Local = @"http://localhost:5055";

        internal const string StorageContainerName = @"drabevex";
        /// <summary>
        /// 1024 * 1024 * 16 = 16,777,216 bytes (16 MiB). The same value caps the buffer, the buffer
        /// pool, the received message size and the reader's array length, so a larger response is
        /// rejected by the binding.
        /// </summary>
        private const int BufferSize = 1024 * 1024 * 16;

        public IUpdateClientWrapper Create(string? address = default)
        {
            // A null address falls back to the DRABEVEX_UPDATE_ADDRESS environment variable, else to
            // production; an empty string is passed on to UriBuilder as given.
            address = address ?? Environment.GetEnvironmentVariable("DRABEVEX_UPDATE_ADDRESS") ?? BaseAddressCloudService_Production;
            var uriBuilder = new UriBuilder(address)
            {
                Path = StorageContainerName
            };
            var uri = uriBuilder.ToString();

            var binding = new BasicHttpBinding
            {
                TransferMode = TransferMode.Buffered,
                MaxBufferSize = BufferSize,
                MaxBufferPoolSize = BufferSize,
                MaxReceivedMessageSize = BufferSize,
                MessageEncoding = WSMessageEncoding.Text,
                ReaderQuotas = new()
                {
                    MaxArrayLength = BufferSize
                },
                UseDefaultWebProxy = true,
            };
            // The local http address therefore runs without TLS, while the https hosts get
            // transport security; the next line means no client credential is sent in either case.
            binding.Security.Mode = uriBuilder.Scheme == "https" ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            var endpointAddress = new EndpointAddress(uri);
            var channelFactory = new ChannelFactory<IDrabeVex>(binding, endpointAddress);
            var channel = channelFactory.CreateChannel();

            return new UpdateClientWrapper(channel);
        }
    }
}
