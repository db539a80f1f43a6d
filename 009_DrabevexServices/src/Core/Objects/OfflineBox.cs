/*
 * Plain record for a box kept offline: name, ID, type, size text and a syncing flag.
 */
using System;

namespace DRABEVEX.Services.Core.Objects
{
    public class OfflineBox
    {
        public string Name { get; set; }
        public string ID { get; set; }
        public string Type { get; set; }
        public string Size { get; set; }
        public bool isSyncing { get; set; }
    }
}
