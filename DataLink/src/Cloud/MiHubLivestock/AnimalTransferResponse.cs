/*
 * Outcome of one integration request: an overall result and message plus per-animal errors and
 * successes.
 */
using System.Collections.Generic;

namespace DataLink.Cloud.MiHubLivestock
{
    public class AnimalTransferResponse
    {
        public string Message { get; set; }
        public AnimalTransferResult AnimalTransferResult;
        public Dictionary<string, string> AnimalErrors { get; set; }  
        public Dictionary<string, string> AnimalSuccesses { get; set; }
    }
}
