// Stand-in for the obfuscator's start-up hook, which the program's constructors call first.
// It has nothing to prepare here: it does nothing and may be called any number of times.
namespace Startup
{
    internal static class Bootstrapper
    {
        public static void Initialize()
        {
        }
    }
}
