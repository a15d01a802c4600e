// Stand-in for the app store's billing (a store service, not rebuilt): every purchase answers
// unpaid; only a test may mark a product paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Store
{
    public static class AppStore
    {
        private static readonly HashSet<string> paid = new HashSet<string>();

        public static void Purchase(string productId, Action<bool> onResult)
        {
            bool isPaid = paid.Contains(productId);
            Debug.Log("[AppStore] " + productId + (isPaid ? ": paid" : ": not paid"));
            onResult(isPaid);
        }

        /// <summary>For tests only.</summary>
        public static void SetPaidForTest(string productId, bool isPaid)
        {
            if (isPaid) paid.Add(productId);
            else paid.Remove(productId);
        }
    }
}
