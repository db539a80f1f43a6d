/*
 * Pairs a list of PrivacyBox objects with an Exception to report a box-list request; the
 * constructor takes the list first, then the error.
 */
using System;
using System.Collections.Generic;
using DRABEVEX.Services.Core.Objects;

namespace DRABEVEX.Services.Drabevex.Services
{
    public class GetAllBoxesAsyncArgs
    {
        public Exception Error { get; set; }
        public List<PrivacyBox> Boxes { get; set; }

        public GetAllBoxesAsyncArgs(List<PrivacyBox> boxes, Exception error)
        {
            this.Error = error;
            this.Boxes = boxes;
        }
    }
}
