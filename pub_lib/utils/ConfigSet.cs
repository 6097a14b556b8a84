/*
 * Reads and writes key/value settings in an INI-style file named config.cfg inside the
 * application's data folder. Every key is stored in the single section named by
 * DEFUALT_SECTION_NAME.
 */
using System;

namespace pub_lib.utils
{
    public class ConfigSet
    {
        String configFilePath;
        INIFile iniFile = null;
        public ConfigSet()
        {
            // The path is resolved once here and reused by every later read and write.
            configFilePath = getConfigFilePath();
            iniFile = new INIFile(configFilePath);
        }

        String getConfigFilePath()
        {
            String appDir = Utils.getAppDir();
            String dataDirPath = Utils.concatWindowsPath(appDir, Constants.DATA_DIR_NAME);
            String finalFile = Utils.concatWindowsPath(dataDirPath, Constants.CONFIG_FILE_NAME);
            return finalFile;
        }

        public void setConfig(String key, String value)
        {
            iniFile.IniWriteValue(Constants.DEFUALT_SECTION_NAME, key, value);
        }

        public String getConfig(String key)
        {
            // This reads from the same section that setConfig writes to, so a key written there
            // can be read back here.
            String v = iniFile.IniReadValue(Constants.DEFUALT_SECTION_NAME, key);

            return v;
        }

    }
}
