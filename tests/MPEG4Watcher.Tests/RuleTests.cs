/*
 * Tests the rules below the jobs directly, with no window: Config parsing of config.ini key by
 * key, the JobIO round trip of the jobs file, and the status messages from Verify. Read writes the
 * given text to Gui.ConfigFile, runs ReadConfig on a new Config, and deletes the file in a finally
 * block. Each case therefore starts from a fresh file and a fresh object.
 */
using System;
using System.IO;
using Xunit;

namespace MPEG4Watcher.Tests
{
    /// <summary>The rules under the jobs: reading config.ini, the jobs file, the folder checks.</summary>
    public class RuleTests
    {
        static Config Read(string config)
        {
            File.WriteAllText(Gui.ConfigFile, config);
            try
            {
                Config read = new Config();
                read.ReadConfig();
                return read;
            }
            finally
            {
                // The file is deleted even when ReadConfig throws, so a failed case leaves nothing
                // for the next one.
                File.Delete(Gui.ConfigFile);
            }
        }

        [Theory]
        [InlineData("TimeInterval=abc")]
        [InlineData("TimeInterval=10081")]
        [InlineData("TimeInterval")]
        public void BadTimeIntervalGivesThirty(string line)
        {
            // A valid 5 comes first, so a result of 30 shows that a later bad line resets the
            // interval and does not keep the 5. The bad lines are not a number, above 10080, or
            // missing the '=' and value.
            Assert.Equal(30, Read("TimeInterval=5\r\n" + line + "\r\n").GetTimeInterval);
        }

        [Fact]
        public void OnlyYesIsTrueAndMalformedErrorChecksStayOn()
        {
            // Case and spacing matter: Yes with a capital and "yes " with a trailing space both
            // read as false. Keys with no '=' leave StartCodeError and VopError true but
            // DeleteOrgFile false. IgnoreWord keeps only the text before a second '='. The value
            // 10080 is still accepted.
            Config config = Read("TimeInterval=10080\r\nLogChecking=Yes\r\nRecursiveSearch=yes\r\nMoveNonPacked=yes \r\n"
                + "StartCodeError\r\nVopError\r\nDeleteOrgFile\r\nIgnoreWord=sample=x\r\n");
            Assert.Equal(10080, config.GetTimeInterval);
            Assert.False(config.GetLogChecking);
            Assert.True(config.GetRecursiveSearch);
            Assert.False(config.GetMoveNonPacked);
            Assert.True(config.GetStartCodeError);
            Assert.True(config.GetVopError);
            Assert.False(config.GetDeleteOrgFile);
            Assert.Equal("sample", config.GetIgnoreWord);
        }

        [Fact]
        public void LegacyArchiveKeysAreReadAndTheLaterLineWins()
        {
            // The older UnpackRar and DeleteRar keys set the same flags as UnpackArchives and
            // DeleteArchives.
            Config config = Read("UnpackRar=yes\r\nDeleteRar=yes\r\n");
            Assert.True(config.GetUnpackArchive);
            Assert.True(config.GetDeleteArchive);
            // Old and new keys write the same flag, so the later line decides. UnpackArchives=no
            // after UnpackRar=yes gives false, and DeleteRar=no after DeleteArchives=yes gives
            // false.
            config = Read("UnpackRar=yes\r\nUnpackArchives=no\r\nDeleteArchives=yes\r\nDeleteRar=no\r\n");
            Assert.False(config.GetUnpackArchive);
            Assert.False(config.GetDeleteArchive);
        }

        [Fact]
        public void JobsFileRoundTrip()
        {
            File.Delete(Gui.JobsFile);
            // When no jobs file exists, ReadJobs returns null, not an empty array.
            Assert.Null(JobIO.ReadJobs());
            JobWizard job = new JobWizard();
            // The & and angle brackets must come back unchanged after being written and read as
            // XML text.
            job.JobName = "Films & <more>";
            job.JobDate = "2026-12-01";
            job.JobChecked = "no";
            job.FolderMonitor = "/in";
            job.FolderUnpack = "/out";
            job.RunProgram = "yes";
            job.ProgramToRun = "/bin/true";
            job.Commands = "%W %D";
            try
            {
                // The second job keeps its defaults, and it is read back as checked yes and run
                // program no.
                JobIO.SaveJobs(new[] { job, new JobWizard() });
                JobWizard[] read = JobIO.ReadJobs();
                Assert.Equal(2, read.Length);
                Assert.Equal(new[] { "Films & <more>", "2026-12-01", "no", "/in", "/out", "yes", "/bin/true", "%W %D" },
                    new[] { read[0].JobName, read[0].JobDate, read[0].JobChecked, read[0].FolderMonitor, read[0].FolderUnpack,
                        read[0].RunProgram, read[0].ProgramToRun, read[0].Commands });
                Assert.Equal("yes", read[1].JobChecked);
                Assert.Equal("no", read[1].RunProgram);
            }
            finally
            {
                File.Delete(Gui.JobsFile);
            }
        }

        [Fact]
        public void VerifyDirectoriesMessages()
        {
            string folder = Path.GetTempPath();
            Assert.False(Verify.VerifyDirectories(folder, folder));
            // StatusMessage is static and holds the text of the last call, so each assert reads
            // the message from the check just before it.
            Assert.Equal("Status: Input and output directory can not be the same!", Verify.StatusMessage);
            Assert.False(Verify.VerifyDirectories(folder, folder + "missing-" + Guid.NewGuid()));
            Assert.Equal("Status: Set input and output directories!", Verify.StatusMessage);
            // TrimEnd('/') drops the trailing slash that GetTempPath returns, so GetDirectoryName
            // gives the parent: /tmp/ becomes /tmp, whose parent is /.
            Assert.True(Verify.VerifyDirectories(folder, Path.GetDirectoryName(folder.TrimEnd('/'))));
            Assert.Equal("Status: You are good to go!", Verify.StatusMessage);
        }
    }
}
