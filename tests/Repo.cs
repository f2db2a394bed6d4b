/*
 * Finds the repository root once, by walking up from the test binaries' folder to the nearest
 * directory holding Enterprise.sln, and joins paths under it. If no such directory exists, first
 * use fails with a type initialization error.
 */
using System;
using System.IO;

namespace Tests
{
    /// <summary>The repository's root: the folder above the tests that holds Enterprise.sln.</summary>
    static class Repo
    {
        public static readonly string Root = Find();

        static string Find()
        {
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "Enterprise.sln"))) return d.FullName;
            throw new DirectoryNotFoundException("Enterprise.sln");
        }

        public static string Path_(params string[] parts) => Path.Combine(Root, Path.Combine(parts));
    }
}
