/*
 * Static, stateless helpers for path joining and trimming in backslash or slash style, process
 * launching, file listing, and size and duration formatting. rarSplit chains several of them. It
 * resolves the "tmp" folder beside the executable and creates or empties it. It then builds an
 * archive base name with concatWindowsPath and blocks until rar.exe has written its volumes there.
 * It returns that folder, whose files getFileListInDir can then list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace BatchMailSender
{
    class Utils
    {
        /// <summary>
        /// Starts another instance of the running executable with no arguments, without waiting for
        /// it.
        /// </summary>
        public static void dupApplication() {
            string exePath = Application.ExecutablePath;
            Process.Start(exePath);
        }
        public static string getSysTempDir() {
            return System.IO.Path.GetTempPath();
        }
        public static string getAppDir() {
            return getDir(Application.ExecutablePath);
        }
        public static string getDir(string filePath) {
            string dir = Path.GetDirectoryName(filePath);
            return dir;
        }
        public static string getFileName(string filePath) {
            string fileName = Path.GetFileName(filePath);
            return fileName;
        }
        /// <summary>
        /// Backslashes become slashes before joining, so "a\b" and "c" give "a/b/c".
        /// </summary>
        public static string concatLinuxPath(string path1, string path2) {
            path1 = path1.Replace("\\", "/");
            path2 = path2.Replace("\\", "/");
            return concatPath(path1, path2, "/");
        }
        public static string concatWindowsPath(string path1, string path2) {
            path1 = path1.Replace("/", "\\");
            path2 = path2.Replace("/", "\\");
            return concatPath(path1, path2, "\\");
        }
        public static string concatPath(string path1, string path2, string pathSplit) {
            // The separator is always inserted, and doubles are collapsed afterwards, e.g.
            // "C:\tmp\" and "x" become "C:\tmp\\x", then "C:\tmp\x". A leading double one of
            // path1, as in \\server\share, is kept.
            string str = path1 + pathSplit + path2;
            str = removeDupPathSplit(str, pathSplit);
            if (path1.StartsWith(pathSplit + pathSplit)) {
                str = pathSplit + str;
            }
            return str;
        }
        /// <summary>
        /// A single Replace pass can leave new pairs, so "a///b" becomes "a//b" first and only the
        /// loop reaches "a/b".
        /// </summary>
        public static string removeDupPathSplit(string path, string pathSplit) {
            string dup = pathSplit + pathSplit;
            while(path.Contains(dup)) {
                path = path.Replace(dup, pathSplit);
            }
            return path;
        }
        /// <summary>
        /// All leading backslashes go first, then all leading slashes, so "/\x" keeps its backslash
        /// and yields "\x".
        /// </summary>
        public static string trimPrePathSPlit(string filePath) {
            while(filePath.StartsWith("\\")) {
                filePath = filePath.Substring("\\".Length);
            }
            while(filePath.StartsWith("/")) {
                filePath = filePath.Substring("/".Length);
            }
            return filePath;
        }
        /// <summary>
        /// After trailing separators are trimmed the comparison is ordinal and case-sensitive:
        /// "C:\a\" equals "C:\a", but "c:\a" and "C:/a" do not.
        /// </summary>
        public static bool isPathTheSame(string path1, string path2) {
            path1 = trimEndPathSPlit(path1);
            path2 = trimEndPathSPlit(path2);
            if (path1 == path2) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The backslash loop runs before the slash loop, so "x/\" becomes "x" while "x\/" becomes
        /// "x\".
        /// </summary>
        public static string trimEndPathSPlit(string filePath) {
            while(filePath.EndsWith("\\")) {
                int len = filePath.Length - "\\".Length;
                filePath = filePath.Substring(0, len);
            }
            while(filePath.EndsWith("/")) {
                int len = filePath.Length - "/".Length;
                filePath = filePath.Substring(0, len);
            }
            return filePath;
        }
        /// <summary>
        /// For a root such as "C:\", GetDirectoryName returns null and the Replace call then
        /// throws.
        /// </summary>
        public static string getLinuxDirPath(string filePath) {
            string dir = getDir(filePath);
            dir = dir.Replace("\\", "/");
            return dir;
        }
        public static string getEditedText(LabelEditEventArgs e, ListViewItem selectedItem) {
            string editedText = selectedItem.Text;
            // if user does not edit item, then Label(edited item) is null
            if (e.Label != null) {
                editedText = e.Label;
            }
            return editedText;
        }
        public static void clearCombobox(ComboBox comboBox) {
            comboBox.Items.Clear();
            comboBox.Text = "";
        }
        public static string genGuID() {
            return Guid.NewGuid().ToString();
        }
        /// <summary>
        /// Does not wait for the process or dispose the Process object.
        /// </summary>
        public static void startNewProcess(string exePath, string arguments) {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = exePath;
            process.StartInfo.Arguments = arguments;
            process.Start();
        }
        public static void startNewProcessAndWait(string exePath, string arguments) {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = exePath;
            process.StartInfo.Arguments = arguments;
            process.StartInfo.CreateNoWindow = true;
            process.Start();

            // Blocks the calling thread until the child exits; called from a UI handler, the form
            // stops responding meanwhile.
            process.WaitForExit();
            process.Dispose();
        }
        // return split file dir path
        public static string rarSplit(int fileSize, string fileSizeUnit, string srcFilePath) {
            string tmpSplitFileDirPath = getSplitFileStoreDir();
            if (!Directory.Exists(tmpSplitFileDirPath)) {
                Directory.CreateDirectory(tmpSplitFileDirPath);
            }
            // Leaves the folder holding only this run's volumes; only top-level files are deleted,
            // and subfolders stay.
            deleteAllFilesInDir(tmpSplitFileDirPath);
            // The base name drops the extension, so "report.pdf" gives "<app>\tmp\report", and rar
            // appends its own volume names and extension.
            string rarTmpPath = Utils.concatWindowsPath(tmpSplitFileDirPath, Path.GetFileNameWithoutExtension(srcFilePath));

            // No directory is given, so rar.exe must be found through the process's normal
            // executable search.
            string exePath = "rar.exe";
            //如果不需要压缩：
            string arguments = @"a -m0 -v" + fileSize + fileSizeUnit + " \"" + rarTmpPath + "\" \"" + srcFilePath + "\"";
            // The arguments are "a" to add, -m0 to store without compression, and -v for the
            // volume size. For example, 10 and "m" give "-v10m".
            startNewProcessAndWait(exePath, arguments);

            return tmpSplitFileDirPath;
        }
        public static List<string> getFileListInDir(string dirPath) {
            List<string> files = new List<string>();
            DirectoryInfo folder = new DirectoryInfo(dirPath);
            // Lists only top-level files, in no order the code enforces.
            FileInfo[] fileInfo = folder.GetFiles();
            foreach (FileInfo file in fileInfo) {
                files.Add(file.FullName);
            }
            return files;
        }
        private static void deleteAllFilesInDir(string dirPath) {
            DirectoryInfo folder = new DirectoryInfo(dirPath);
            FileInfo[] fileInfo = folder.GetFiles();
            foreach (FileInfo file in fileInfo) {
                File.Delete(file.FullName);
            }
        }
        public static void openFileByExplorer(string filePath) {
            Process.Start("explorer.exe", filePath);
        }
        /// <summary>
        /// The result is positive when time2 is later than time1.
        /// </summary>
        public static double getTimeOffsetInSeconds(DateTime time1, DateTime time2) {
            return (time2 - time1).TotalSeconds;
        }
        public static string getTimeOffsetStr(DateTime time1, DateTime time2) {
            string str = "";
            TimeSpan ts = time2 - time1;
            // Whole days count in the hours and fields are not zero-padded, so 26 h 5 min 3 s gives
            // "26:5:3".
            str = (int)ts.TotalHours + ":" + ts.Minutes + ":" + ts.Seconds;
            return str;
        }
        /// <summary>
        /// Thresholds are strict, so 1024 bytes stays "1024", 1536 gives "1.5K" and exactly
        /// 1073741824 gives "1024M". Trailing zeros are not kept and the decimal mark follows the
        /// current culture.
        /// </summary>
        public static string getFileSizeWithUnit(long sizeInByte) {
            string str = "" + sizeInByte;
            const long GB_to_Byte = 1073741824;
            const long MB_to_Byte = 1048576;
            const long K_to_Byte = 1024;
            if (sizeInByte > GB_to_Byte) {
                str = keepTwoDigitsAfterDot((double)sizeInByte / GB_to_Byte) + "G";
            } else if (sizeInByte > MB_to_Byte) {
                str = keepTwoDigitsAfterDot((double)sizeInByte / MB_to_Byte) + "M";
            } else if (sizeInByte > K_to_Byte) {
                str = keepTwoDigitsAfterDot((double)sizeInByte / K_to_Byte) + "K";
            }
            return str;
        }
        private static double keepTwoDigitsAfterDot(double data) {
            // Math.Round without a mode rounds midpoints to even.
            return Math.Round(data, 2);
        }
        public static string getDataDir() {
            string appDir = Utils.getAppDir();
            string dataDir = Utils.concatWindowsPath(appDir, "data");
            return dataDir;
        }
        /// <summary>
        /// This is the folder rarSplit empties, so any other files placed here are deleted on the
        /// next split.
        /// </summary>
        public static string getSplitFileStoreDir() {
            string appDir = Utils.getAppDir();
            string tmpSplitFileContainDir = Utils.concatWindowsPath(appDir, "tmp");
            return tmpSplitFileContainDir;
        }
    }
}
