/*
 * Subclass of ConfigSet that adds nothing and reads and writes the same config file.
 */
namespace pub_lib.utils
{
    class AppConfigSet : ConfigSet
    {
        public AppConfigSet()
        {
        }
    }
}
