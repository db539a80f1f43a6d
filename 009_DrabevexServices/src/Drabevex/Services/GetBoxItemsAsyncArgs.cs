/*
 * Pairs a BoxItemCollectionEx, exposed as Pair, with an Exception to report one box-items request;
 * the constructor sets both.
 */
using System;
using DRABEVEX.Services.Core.Objects;

namespace DRABEVEX.Services.Drabevex.Services
{
    public class GetBoxItemsAsyncArgs
    {
        public BoxItemCollectionEx Pair { get; set; }
        public Exception Error { get; set; }

        public GetBoxItemsAsyncArgs(BoxItemCollectionEx pair, Exception error)
        {
            this.Pair = pair;
            this.Error = error;
        }
    }
}
