/*
 * The two readers through which DocumentScraper takes its own strings and numbers. Their table
 * belonged to the original build and is not part of these sources, so neither reads anything: each
 * stops the run at its first read, naming the id. No id is given a value anywhere.
 */
using System;

namespace App.Automation
{
    internal static class StringResourceReader
    {
        internal static string ReadString(int id) => throw new NotSupportedException("String " + id + ": the protected table is not part of these sources.");
    }

    internal static class ResourceBlobReader
    {
        internal static int ReadInt32(int id) => throw new NotSupportedException("Number " + id + ": the protected table is not part of these sources.");
    }
}
