/*
 * Serializable data holder with one string property, iRecycleBin.
 */
using System;

namespace ExchangeClient
{
    [Serializable]
    public class LiceseModel
    {
        public string iRecycleBin { get; set; }
    }
}
