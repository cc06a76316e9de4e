// Stand-in for the obfuscator's metadata resolver: the program names some types by their
// metadata token in the original build. This map gives the type each such token stood for.
using System;
using System.Collections.Generic;

namespace Metadata
{
    internal static class MetadataResolver
    {
        private static readonly Dictionary<int, Type> Types = new Dictionary<int, Type>
        {
            { 33554954, typeof(Licensing.BigIntegerProvider.FirmwareTableHeader) }
        };

        public static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return Types[token].TypeHandle;
        }
    }
}
