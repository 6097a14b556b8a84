/*
 * xUnit tests for the pub_lib helpers, each driving one helper through its public calls. The
 * config and resource tests make data and res folders beside the test executable and delete them
 * in finally. The resource test expects no res folder when it starts, and the config test reads
 * back only what it wrote. The INI test works on a temp file with a fresh Guid name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using pub_lib.exceptions;
using pub_lib.utils;
using Xunit;

public class PubLibTests
{
    /// <summary>
    /// Folder of the running executable; the tests expect ConfigSet to write under data here and
    /// Resources to read under res here.
    /// </summary>
    static readonly string appDir = Path.GetDirectoryName(Application.ExecutablePath);

    [Fact]
    public void AesDecryptsWhatItEncryptsOnlyWithTheSameKey()
    {
        // Non-ASCII text checks that multibyte characters survive the round trip.
        string text = "Grüße, 你好";
        string secret = AESEncrypter.AESEncrypt(text, "0123456789abcdef");
        Assert.NotEqual(text, secret);
        Assert.Equal(text, AESEncrypter.AESDecrypt(secret, "0123456789abcdef"));
        // A wrong key is expected to give null, not an exception.
        Assert.Null(AESEncrypter.AESDecrypt(secret, "fedcba9876543210"));
    }

    [Fact]
    public void ConfigSetKeepsSettingsInDataConfigCfg()
    {
        string dataDir = Path.Combine(appDir, "data");
        try
        {
            // A base ConfigSet and an AppConfigSet write, and fresh ConfigSets read back. All of
            // them must therefore share data/config.cfg, and the later 'last' must replace
            // 'first'.
            new ConfigSet().setConfig("smtp", "first");
            ConfigSet config = new AppConfigSet();
            config.setConfig("port", "25");
            config.setConfig("smtp", "last");
            Assert.Equal("last", new ConfigSet().getConfig("smtp"));
            Assert.Equal("25", new ConfigSet().getConfig("port"));
            Assert.True(File.Exists(Path.Combine(dataDir, "config.cfg")));
        }
        finally
        {
            Directory.Delete(dataDir, true);
        }
    }

    [Fact]
    public void IniFileReadsAndWritesAsWindowsDoes()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
        // Holds a comment before any section, a key with spaces around it, a commented-out key, a
        // blank line and a second section, one for each case findKey treats apart.
        File.WriteAllLines(path, new[] { "; note", "[Mail]", " Host = smtp.local ", ";port=1", "", "[Other]", "host=other" });
        try
        {
            INIFile iniFile = new INIFile(path);
            Assert.Equal("smtp.local", iniFile.IniReadValue("mail", "HOST"));
            Assert.Equal("", iniFile.IniReadValue("Mail", "port"));
            Assert.Equal("", iniFile.IniReadValue("None", "host"));
            Assert.Equal("", new INIFile(path + ".missing").IniReadValue("Mail", "host"));
            iniFile.IniWriteValue("MAIL", "port", "25");
            iniFile.IniWriteValue("mail", "Host", "smtp.new");
            iniFile.IniWriteValue("New", "key", "value");
            string[] expected = { "; note", "[Mail]", "Host=smtp.new", ";port=1", "port=25", "", "[Other]", "host=other", "[New]", "key=value" };
            Assert.Equal(expected, File.ReadAllLines(path));
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void ResourcesReadTheCulturesLanguageFile()
    {
        string resDir = Path.Combine(appDir, "res");
        // No res folder exists yet, so the lookup must throw.
        Assert.Throws<ResouceFileNotFoundException>(() => Resources.getInstance().getValue("greeting"));
        Directory.CreateDirectory(resDir);
        try
        {
            File.WriteAllLines(Path.Combine(resDir, "lang.ini"), new[] { "[DEFUALT]", "greeting=default" });
            // Both files give the same key, and the one named after the installed UI culture must
            // win over lang.ini.
            string cultureFile = "lang_" + CultureInfo.InstalledUICulture.Name + ".ini";
            File.WriteAllLines(Path.Combine(resDir, cultureFile), new[] { "[DEFUALT]", "greeting=culture" });
            // getInstance is called again once the files exist, so the failed first lookup must
            // not keep the resources from loading.
            Assert.Equal("culture", Resources.getInstance().getValue("greeting"));
        }
        finally
        {
            Directory.Delete(resDir, true);
        }
    }

    [Fact]
    public void IPAddrComparerSortsByValue()
    {
        List<string> addresses = new List<string> { "192.168.1.1", "10.0.0.10", "9.8.7.6", "10.0.0.9" };
        addresses.Sort(new IPAddrComparer());
        Assert.Equal(new[] { "9.8.7.6", "10.0.0.9", "10.0.0.10", "192.168.1.1" }, addresses);
        Assert.Equal(0, new IPAddrComparer().Compare("10.0.0.9", "10.0.0.9"));
    }

    [Fact]
    public void LogHelperLogsMessagesAndExceptions()
    {
        MemoryAppender appender = new MemoryAppender();
        // Attaches an in-memory appender to the repository of LogHelper's assembly so the events
        // it logs can be read back.
        BasicConfigurator.Configure(LogManager.GetRepository(typeof(LogHelper).Assembly), appender);
        LogHelper.WriteLog(typeof(PubLibTests), "sent");
        LogHelper.WriteLog(typeof(PubLibTests), new InvalidOperationException("failed"));
        LoggingEvent[] events = appender.GetEvents();
        Assert.Equal(typeof(PubLibTests).FullName, events[0].LoggerName);
        Assert.Equal("sent", events[0].RenderedMessage);
        Assert.Equal("failed", events[1].ExceptionObject.Message);
    }
}
