/*
 * Adds an extension reporting whether an exception is a Newtonsoft.Json JsonReaderException or a
 * subclass; null yields false.
 */
using System;
using Newtonsoft.Json;

namespace GARMEVIO.CoreApi.Client
{
    public static class JsonExtensions
    {
        public static bool IsJsonReaderException(this Exception ex)
        {
            if (ex is JsonReaderException)
            {
                return true;
            }

            return false;
        }
    }
}
