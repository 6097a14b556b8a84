/*
 * Calls the helpers by name through reflection, so each case pins a public static method's exact
 * name and parameters, and a rename shows up only when the test runs. The Theory cases cover path
 * joining and trimming, program folders, starting programs, WinForms editing, and size, time and
 * id text. startNewProcessAndWait and rarSplit are checked on BatchMailSender.Utils alone. Files
 * the tests make get fresh Guid names in the temp folder or sit in tmp beside the executable, and
 * are removed in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// BatchMailSender.Utils and pub_lib.utils.Utils are separate code with the same rules: each case runs against both.
public class UtilsTests
{
    public static TheoryData<Type> BothUtils = new TheoryData<Type> { typeof(BatchMailSender.Utils), typeof(pub_lib.utils.Utils) };

    static readonly string appDir = Path.GetDirectoryName(Application.ExecutablePath);

    static T call<T>(Type utils, string name, params object[] args)
    {
        // Invoke with a null target works only for static methods. Void methods give null, which
        // call<object> accepts, and GetMethod throws if the name is overloaded.
        return (T)utils.GetMethod(name).Invoke(null, args);
    }

    [Theory]
    [MemberData(nameof(BothUtils))]
    public void JoinsCleansAndComparesPaths(Type utils)
    {
        Assert.Equal(@"C:\tmp\x\y", call<string>(utils, "concatWindowsPath", "C:/tmp/", "/x/y"));
        Assert.Equal("a/b/c", call<string>(utils, "concatLinuxPath", @"a\b\\", @"\c"));
        // A leading double slash must survive as a UNC share prefix instead of being merged into
        // one separator.
        Assert.Equal(@"\\server\share\res", call<string>(utils, "concatWindowsPath", "//server/share", "res"));
        Assert.Equal("a/b", call<string>(utils, "removeDupPathSplit", "a////b", "/"));
        // trimPrePathSPlit drops at most one leading backslash and then one leading slash, in that
        // order, so the first input loses both while the second keeps its backslash;
        // trimEndPathSPlit works the same way at the end.
        Assert.Equal("x", call<string>(utils, "trimPrePathSPlit", @"\/x"));
        Assert.Equal(@"\x", call<string>(utils, "trimPrePathSPlit", @"/\x"));
        Assert.Equal("a", call<string>(utils, "trimEndPathSPlit", @"a/\"));
        Assert.Equal(@"a\", call<string>(utils, "trimEndPathSPlit", @"a\/"));
        // Trailing separators of either kind are ignored, but case and the kind of separator
        // inside the path still count.
        Assert.True(call<bool>(utils, "isPathTheSame", @"C:\A\\", @"C:\A/"));
        Assert.False(call<bool>(utils, "isPathTheSame", @"C:\A", @"c:\a"));
        Assert.False(call<bool>(utils, "isPathTheSame", "a/b", @"a\b"));
        Assert.Equal("/home/u", call<string>(utils, "getLinuxDirPath", @"\home\u\f.txt"));
        Assert.Equal("/home/u", call<string>(utils, "getDir", "/home/u/f.txt"));
        Assert.Equal("f.txt", call<string>(utils, "getFileName", "/home/u/f.txt"));
    }

    [Theory]
    [MemberData(nameof(BothUtils))]
    public void FindsTheProgramFolders(Type utils)
    {
        Assert.Equal(appDir, call<string>(utils, "getAppDir"));
        Assert.Equal(call<string>(utils, "concatWindowsPath", appDir, "data"), call<string>(utils, "getDataDir"));
        Assert.Equal(Path.GetTempPath(), call<string>(utils, "getSysTempDir"));
    }

    [Theory]
    [MemberData(nameof(BothUtils))]
    public void StartsPrograms(Type utils)
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        try
        {
            // startNewProcess does not wait, so the loop polls for the file up to 100 times at 100
            // ms, ten seconds in all.
            call<object>(utils, "startNewProcess", "touch", file);
            for (int i = 0; i < 100 && !File.Exists(file); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(File.Exists(file));
            call<object>(utils, "openFileByExplorer", appDir);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void StartNewProcessAndWaitReturnsAfterTheChildEnds()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        try
        {
            // The child sleeps a second before it touches the file, so the check right after
            // passes only if the call waited for it to exit.
            BatchMailSender.Utils.startNewProcessAndWait("sh", "-c \"sleep 1; touch " + file + "\"");
            Assert.True(File.Exists(file));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Theory]
    [MemberData(nameof(BothUtils))]
    public void EditsListViewAndComboBox(Type utils)
    {
        Assert.Equal("new", call<string>(utils, "getEditedText", new LabelEditEventArgs(0, "new"), new ListViewItem("old")));
        // LabelEditEventArgs made without a label has a null Label, and the item's own text is
        // expected back.
        Assert.Equal("old", call<string>(utils, "getEditedText", new LabelEditEventArgs(0), new ListViewItem("old")));
        using (ComboBox comboBox = new ComboBox())
        {
            comboBox.Items.Add("a@example.org");
            comboBox.Text = "typed";
            call<object>(utils, "clearCombobox", comboBox);
            Assert.Empty(comboBox.Items);
            Assert.Equal("", comboBox.Text);
        }
    }

    [Theory]
    [MemberData(nameof(BothUtils))]
    public void ShowsSizesTimesAndIds(Type utils)
    {
        long[] sizes = { 1024, 1025, 1263, 1048576, 1048577, 1572864, 1073741824, 1073741825, 3221225472 };
        // 1024 stays in bytes with no unit, so a unit starts only above 1024 of the unit below.
        // 1263/1024 = 1.233 shows as 1.23K and 1572864 as 1.5M, so up to two decimals appear, with
        // trailing zeros dropped.
        string[] shown = { "1024", "1K", "1.23K", "1024K", "1M", "1.5M", "1024M", "1G", "3G" };
        Assert.Equal(shown, sizes.Select(size => call<string>(utils, "getFileSizeWithUnit", size)));
        DateTime start = new DateTime(2026, 1, 1);
        // One day, 2 h, 5 min and 3 s: the day folds into 26 hours, and no part gets zero padding.
        Assert.Equal("26:5:3", call<string>(utils, "getTimeOffsetStr", start, start + new TimeSpan(1, 2, 5, 3)));
        Assert.Equal(90.5, call<double>(utils, "getTimeOffsetInSeconds", start, start.AddSeconds(90.5)));
        string id = call<string>(utils, "genGuID");
        Assert.NotEqual(Guid.Empty, Guid.Parse(id));
        Assert.NotEqual(id, call<string>(utils, "genGuID"));
    }

    [Fact]
    public void RarSplitPutsTheVolumesInTmpBesideTheProgram()
    {
        string tmpDir = Path.Combine(appDir, "tmp");
        string source = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
        byte[] bytes = new byte[3000];
        new Random(1).NextBytes(bytes);
        File.WriteAllBytes(source, bytes);
        Directory.CreateDirectory(tmpDir);
        // A leftover volume from before; the list below must hold only this run's three volumes.
        File.WriteAllText(Path.Combine(tmpDir, "earlier.part1.rar"), "left over");
        try
        {
            string dir = BatchMailSender.Utils.rarSplit(1, "k", source);
            Assert.Equal(BatchMailSender.Utils.concatWindowsPath(appDir, "tmp"), dir);
            List<string> volumes = BatchMailSender.Utils.getFileListInDir(dir).OrderBy(path => path, StringComparer.Ordinal).ToList();
            string name = Path.GetFileNameWithoutExtension(source);
            Assert.Equal(new[] { name + ".part1.rar", name + ".part2.rar", name + ".part3.rar" }, volumes.Select(Path.GetFileName));
            // Joining the volume bytes in order must give the source back, so each volume holds a
            // plain slice of the file.
            Assert.Equal(bytes, volumes.SelectMany(File.ReadAllBytes));
        }
        finally
        {
            Directory.Delete(tmpDir, true);
            File.Delete(source);
        }
    }
}
