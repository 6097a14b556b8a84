/*
 * Singleton that supplies localized strings from an INI language file in the res folder. The file
 * is chosen lazily on the first getValue call from the OS install UI culture. It tries the full
 * culture name, then the language part alone, then a default file, and throws if none of them
 * exists.
 */
using System;
using System.IO;
using System.Globalization;
using pub_lib.exceptions;

namespace pub_lib.utils
{
    public class Resources
    {
        /// <summary>
        /// Created when the class is first used; the private constructor keeps this the only
        /// instance.
        /// </summary>
        static Resources resouces = new Resources();

        INIFile iniFile = null;
        Resources()
        {
        }

        public static  Resources getInstance()
        {
            return resouces;
        }

        void initINIFile()
        {
            String localeStr = getSysLocaleStr();


            String resourceFile = getLanguageFilePath(localeStr);
            iniFile = new INIFile(resourceFile);
        }

        public String getValue(String key)
        {
            // If locating the file throws, iniFile stays null and the next call searches again.
            if (iniFile == null)
            {
                initINIFile();
            }

            String v = iniFile.IniReadValue(Constants.DEFUALT_SECTION_NAME, key);

            return v;
        }

        //acquires language file path
        String getLanguageFilePath(String localeStr)
        {

            String appDir = Utils.getAppDir();
            String resDirPath = Utils.concatWindowsPath(appDir, Constants.RES_DIR_NAME);
            // For culture zh-CN this gives lang_zh-CN.ini; the fallbacks below then try
            // lang_zh.ini and finally lang.ini.
            String iniFileName = Constants.RES_PREFIX + Constants.RES_CONCAT_SIGN + localeStr + Constants.RES_SUFFIX;
            String finalFile = Utils.concatWindowsPath(resDirPath, iniFileName);

            if (File.Exists(finalFile))
            {
                return finalFile;
            }
            else {
                String localeSubStr = getSysLangStr(localeStr);
                iniFileName = Constants.RES_PREFIX + Constants.RES_CONCAT_SIGN + localeSubStr + Constants.RES_SUFFIX;
                finalFile = Utils.concatWindowsPath(resDirPath, iniFileName);
                if (File.Exists(finalFile))
                {
                    return finalFile;
                }
                else
                {
                    iniFileName = Constants.RES_PREFIX + Constants.RES_SUFFIX;
                    finalFile = Utils.concatWindowsPath(resDirPath, iniFileName);
                    if (File.Exists(finalFile))
                    {
                        return finalFile;
                    }
                    else {
                        // The message names only the last path tried, which is the default
                        // lang.ini.
                        throw new ResouceFileNotFoundException(Constants.LANG_FILE_NOT_FOUND
                            + ":" + finalFile);
                    }
                }
            }

        }

       /**
        * acquires system language string
        * */
        String getSysLangStr(String localeStr)
        {
            const String splitSign = "-";
            // The name is split at the first hyphen, so en-US gives en, and a name with no hyphen
            // is returned unchanged.
            int firstSplitIndex = localeStr.IndexOf(splitSign);
            if (firstSplitIndex < 0)
            {
                return localeStr;
            }
            String localeSubStr = localeStr.Substring(0, firstSplitIndex);
            return localeSubStr;
        }

        /**
         * acquires system locale string
         * */
        String getSysLocaleStr()
        {
            // InstalledUICulture is the culture of the operating system installation, not the
            // current thread's or user's UI culture.
            return CultureInfo.InstalledUICulture.Name;
        }

    }
}
