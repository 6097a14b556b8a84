/*
 * Shared string constants: the INI section used by both the config and language files, the parts
 * joined into lang_<locale>.ini file names, the data file and folder names, path separators and
 * messages.
 */
using System;

namespace pub_lib.utils
{
    class Constants
    {
        public const String DEFUALT_SECTION_NAME = "DEFUALT";
        public const String RES_DIR_NAME = "res";
        public const String RES_PREFIX = "lang";
        public const String RES_CONCAT_SIGN = "_";
        public const String RES_SUFFIX = ".ini";
        public const String CONFIG_FILE_NAME = "config.cfg";
        public const String DATA_DIR_NAME = "data";
        public const String LINUX_PATH_SPLIT = "/";
        public const String WINDOWS_PATH_SPLIT = "\\";
        public const String LANG_FILE_NOT_FOUND = "Language files not found";
        public const String AT = "@";
        public const String FOLDER_ICON_KEY_IN_IMAGElIST = "FOLDER";
    }
}
