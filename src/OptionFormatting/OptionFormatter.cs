namespace OptionFormatting
{
    using Startup;

    internal class OptionFormatter
    {
        public static string FormatOptions (
            bool first,
            bool second, bool third, bool fourth,
            bool fifth, bool sixth
        )
        {
            // Second is passed after third and fourth, not in declaration order; reordering these
            // arguments changes which option reaches each parameter.
            return Licensing.BigIntegerProvider.ComputeKeyCode(
                first,
                    third, fourth, second,
                    fifth, sixth
            );
        }

        public OptionFormatter()
        {
            Bootstrapper.Initialize();
        }
    }
}
