/*
 * The two call forwarders of DocumentScraper whose target is not known: each takes a string and
 * gives a string, and neither has a plain twin in these sources, so what they do to it is not
 * known here and each ends the run.
 */
using System;

namespace App.Automation
{
    internal static class SharedHolder047
    {
        internal static string Call(string text) => throw new NotSupportedException("SharedHolder047: its work is not part of these sources.");
    }

    internal static class ProtectedSingleton141
    {
        internal static string Invoke(string text) => throw new NotSupportedException("ProtectedSingleton141: its work is not part of these sources.");
    }
}
