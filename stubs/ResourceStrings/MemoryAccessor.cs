// Stand-in for the obfuscator's runtime string accessor. The program's own strings are hidden
// behind block numbers; this stand-in decodes nothing: every hidden string is string.Empty.
// ValidateKeyBlock is a branch predicate whose value each call site needs is fixed by the table
// below.
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ResourceStrings
{
    internal static class MemoryAccessor
    {
        private static readonly HashSet<int> TrueBlocks = new HashSet<int>
        {
            676, 680, 688, 928, 936, 1216, 1956, 1960, 1964, 1968, 3040, 3044, 3048, 3236
        };

        public static string DecryptStringBlock(int block)
        {
            return string.Empty;
        }

        public static string GetString2(int block)
        {
            return string.Empty;
        }

        /// <summary>
        /// True for the blocks in the table, false for every other block.
        /// </summary>
        public static bool ValidateKeyBlock(int block)
        {
            return TrueBlocks.Contains(block);
        }

        /// <summary>
        /// The folder of the given assembly (or of this program when it is not an assembly).
        /// </summary>
        public static object GetAssemblyPath(object assembly)
        {
            Assembly target = assembly as Assembly ?? typeof(MemoryAccessor).Assembly;
            return Path.GetDirectoryName(target.Location);
        }
    }
}
