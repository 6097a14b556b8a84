/*
 * Static helpers for a Windows Forms program that start processes, build and compare path strings,
 * format time spans and byte counts, and clear a combo box. The class keeps no state, so its
 * methods can be called in any order. Path joining all goes through one routine: the Linux and
 * Windows variants first rewrite every separator to their own, then join and collapse doubled
 * separators. The data folder is found by joining "data" onto the running executable's folder with
 * backslashes.
 */
using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

namespace pub_lib.utils
{
    class Utils
    {


        /// <summary>
        /// Starts a second copy of the running executable with no arguments and does not wait for
        /// it.
        /// </summary>
        public static void dupApplication()
        {

            String fileName = Application.ExecutablePath;

            System.Diagnostics.Process.Start(fileName);
        }


        public static String getSysTempDir()
        {

            return System.IO.Path.GetTempPath() ;
        }


        public static String getAppDir()
        {
            String dir = getDir(Application.ExecutablePath);

            return dir;
        }


        public static string getDir(string filePath)
        {
            string dir = Path.GetDirectoryName(filePath);
            return dir;
        }

        public static string getFileName(string filePath)
        {
            string fileName = Path.GetFileName(filePath);
            return fileName;
        }


        /// <summary>
        /// Backslashes in both parts become forward slashes before joining, so "a\b" and "c" gives
        /// "a/b/c".
        /// </summary>
        public static string concatLinuxPath(string path1, string path2)
        {

            path1 = path1.Replace(@"\", "/");
            path2 = path2.Replace(@"\", "/");


            return concatPath(path1, path2, "/");
        }


        public static string concatWindowsPath(string path1, string path2)
        {
            path1 = path1.Replace("/", @"\");
            path2 = path2.Replace("/", @"\");

            return concatPath(path1, path2, @"\");
        }


        public static string concatPath(string path1, string path2, string pathSplit)
        {
            // A separator is always inserted and then any doubled one is collapsed, so "a\" plus
            // "\b" gives "a\b". A leading double one of path1, as in \\server\share, is kept.
            string concatPath = path1 + pathSplit + path2;


            concatPath = removeDupPathSplit(concatPath, pathSplit);
            if (path1.StartsWith(pathSplit + pathSplit))
            {
                concatPath = pathSplit + concatPath;
            }

            return concatPath;

        }
        /// <summary>
        /// Replace runs in a loop because one pass turns "///" into "//". Every run of separators
        /// ends as one, including a leading one. pathSplit must not be empty, since String.Replace
        /// throws on an empty old value.
        /// </summary>
        public static string removeDupPathSplit(string path, string pathSplit)
        {
            while (path.Contains(pathSplit + pathSplit))
            {
                path = path.Replace(pathSplit + pathSplit, pathSplit);
            }


            return path;

        }

        /// <summary>
        /// Leading backslashes are removed before leading slashes, so "\/\a" ends as "\a".
        /// </summary>
        public static string trimPrePathSPlit(string filePath)
        {
            while (filePath.StartsWith(@"\"))
            {
                filePath = filePath.Substring(@"\".Length);

            }
            while (filePath.StartsWith(@"/"))
            {
                filePath = filePath.Substring(@"/".Length);

            }

            return filePath;
        }


        /// <summary>
        /// The comparison is ordinal and case-sensitive, and separators are not normalized. "C:\a\"
        /// equals "C:\a", but it does not equal "C:/a" or "c:\a".
        /// </summary>
        public static bool isPathTheSame(string path1, string path2)
        {
            path1 = trimEndPathSPlit(path1);
            path2 = trimEndPathSPlit(path2);

            if (path1 == path2)
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Trailing backslashes are removed before trailing slashes, so "a/\" becomes "a" but "a\/"
        /// becomes "a\".
        /// </summary>
        public static string trimEndPathSPlit(string filePath)
        {
            while (filePath.EndsWith(@"\"))
            {
                int newLength = filePath.Length - @"\".Length;
                filePath = filePath.Substring(0, newLength);

            }
            while (filePath.EndsWith(@"/"))
            {
                int newLength = filePath.Length - @"/".Length;
                filePath = filePath.Substring(0, newLength);

            }

            return filePath;
        }

        /// <summary>
        /// Path.GetDirectoryName returns null for a root such as "C:\", and Replace would then
        /// throw.
        /// </summary>
        public static string getLinuxDirPath(string filePath)
        {
            string dir = getDir(filePath);
            dir = dir.Replace(@"\", "/");

            return dir;
        }

        /// <summary>
        /// e.Label is null when the user cancels the edit, and the item's current text is returned
        /// in that case.
        /// </summary>
        public static string getEditedText(LabelEditEventArgs e, ListViewItem selectedItem)
        {

            string editedText = selectedItem.Text;

            if (e.Label != null)
            {
                editedText = e.Label;

            }

            return editedText;
        }



        public static void clearCombobox(ComboBox comboBox)
        {

            comboBox.Items.Clear();
            comboBox.Text = "";

        }

        public static String genGuID()
        {
            return Guid.NewGuid().ToString();
        }







        /// <summary>
        /// Returns once the process has started and does not wait for it to exit.
        /// </summary>
        public static void startNewProcess(String exePath, String arguments)
        {

            Process process = new Process();

            process.StartInfo.FileName = exePath;
            process.StartInfo.Arguments = arguments;

            process.Start();



        }




        public static void openFileByExplorer(String filePath)
        {

            System.Diagnostics.Process.Start("explorer.exe", filePath);
        }







        /// <summary>
        /// The result is positive when time2 is later: 10:00:00 to 10:01:30 gives 90.
        /// </summary>
        public static double getTimeOffsetInSeconds(DateTime time1, DateTime time2)
        {
            return (time2 - time1).TotalSeconds;

        }


        public static string getTimeOffsetStr(DateTime time1, DateTime time2)
        {
            string timeOffsetStr = "";
            TimeSpan span = time2 - time1;

            // Whole days count in the hours: 26 hours gives "26:0:0". Parts are not zero-padded,
            // and a negative span gives negative parts.
            timeOffsetStr = (int)span.TotalHours + ":" + span.Minutes + ":" + span.Seconds;



            return timeOffsetStr;
        }






        /// <summary>
        /// The thresholds are strict, so exactly 1024 bytes prints "1024" with no unit, and 1536
        /// prints "1.5K". The value is formatted with the current culture, and 1073741825 bytes
        /// rounds to "1G".
        /// </summary>
        public static String getFileSizeWithUnit(long sizeInByte)
        {
            String sizeStr = "" + sizeInByte;

            if (sizeInByte > 1024 * 1024 * 1024)
            {
                sizeStr = keepTwoDigitsAfterDot(sizeInByte / (1024.0 * 1024 * 1024)) + "G";
            }
            else if (sizeInByte > 1024 * 1024)
            {
                sizeStr = keepTwoDigitsAfterDot(sizeInByte / (1024.0 * 1024)) + "M";
            }
            else if (sizeInByte > 1024)
            {
                sizeStr = keepTwoDigitsAfterDot(sizeInByte / 1024.0) + "K";
            }


            return sizeStr;
        }

        private static double keepTwoDigitsAfterDot(double data)
        {

            return Math.Round(data, 2);

        }


        /// <summary>
        /// Gives "&lt;exe folder&gt;\data". The folder is not checked or created here.
        /// </summary>
        public static string getDataDir()
        {

            string appDir= getAppDir();

            string dataDir= concatWindowsPath(appDir, @"data");
            return dataDir;
        }

    }



    public struct EmbeddedIconInfo
    {

        /// <summary>
        /// 资源所在的Dll名
        /// </summary>
        public string FileName;

        /// <summary>
        /// 资源所在的下标
        /// </summary>
        public int IconIndex;
    }




}
