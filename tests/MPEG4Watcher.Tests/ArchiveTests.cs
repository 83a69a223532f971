/*
 * These tests exercise archive handling through the running main form. Each test puts RAR volumes
 * or ZIP files into the job's watch folder and runs a check, or calls Rar directly. It then
 * inspects which videos appear in the watch and unpack folders, what the log says, and which
 * archives remain. Extracted movies stay packed in the watch folder, and their unpacked copies go
 * to the unpack folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace MPEG4Watcher.Tests
{
    public class ArchiveTests
    {
        /// <summary>
        /// Adds a single RAR, a two-volume RAR set and a ZIP, which make three archives or sets in
        /// all.
        /// </summary>
        static void CopyArchives(Gui gui)
        {
            Gui.Copy("single.rar", gui.Watch, "single.rar");
            Gui.Copy("Trip.part1.rar", gui.Watch, "Trip.part1.rar");
            Gui.Copy("Trip.part2.rar", gui.Watch, "Trip.part2.rar");
            Gui.Copy("Holiday.zip", gui.Watch, "Holiday.zip");
        }

        [Fact]
        public void CheckNowUnpacksArchivesAndDeletesThem()
        {
            using (Gui gui = new Gui())
            {
                CopyArchives(gui);
                // This file has the .rar name but holds only text, so opening it as an archive
                // must fail.
                File.WriteAllText(Path.Combine(gui.Watch, "broken.rar"), "no archive");
                gui.StartWithJob("UnpackArchives=yes\r\nDeleteArchives=yes\r\nMoveNonPacked=yes\r\n");

                Gui.Click(gui.Form, "buttCheckNow");

                // Extraction writes each movie into the watch folder still packed, and the check
                // then writes an unpacked copy to the unpack folder.
                foreach (string movie in new[] { "movie.avi", "Trip.avi", "Holiday.avi" })
                {
                    Assert.True(UnpackTests.IsPacked(Path.Combine(gui.Watch, movie)), movie);
                    Assert.False(UnpackTests.IsPacked(Path.Combine(gui.Unpack, movie)), movie);
                }
                // Among the non-video files, only the broken archive is left, so both Trip volumes
                // were deleted along with the other good archives.
                Assert.Equal(new[] { "broken.rar" }, Directory.GetFiles(gui.Watch, "*.*").Select(Path.GetFileName)
                    .Where(f => !f.EndsWith(".avi")));
                // The run must log exactly one "Error". Run alone, the second Trip volume would
                // log one too (see LaterVolumeLeavesItsFileToTheFirst), so it must not be unpacked
                // as an archive of its own.
                Assert.Single(Regex.Matches(gui.Log, "Error"));
                Assert.Contains("Error :", gui.Log);
            }
        }

        [Fact]
        public void ArchivesStayAndEntriesAreNotExtractedTwice()
        {
            using (Gui gui = new Gui())
            {
                CopyArchives(gui);
                gui.StartWithJob("UnpackArchives=yes\r\nDeleteArchives=no\r\nMoveNonPacked=yes\r\n");
                Gui.Click(gui.Form, "buttCheckNow");
                // The count is 3: one "-unpacking" for the single RAR, one for the Trip set as a
                // whole and one for the ZIP.
                int unpacked = Regex.Matches(gui.Log, "-unpacking").Count;
                Assert.Equal(3, unpacked);

                // With the extracted movie removed, a second extraction would show up as this file
                // coming back.
                File.Delete(Path.Combine(gui.Watch, "movie.avi"));
                Gui.Click(gui.Form, "buttCheckNow");

                // The archives are kept, yet the second check unpacks nothing more.
                Assert.Equal(unpacked, Regex.Matches(gui.Log, "-unpacking").Count);
                Assert.DoesNotContain("Error", gui.Log);
                Assert.False(File.Exists(Path.Combine(gui.Watch, "movie.avi")));
                // The 4 kept files are single.rar, both Trip volumes and Holiday.zip.
                Assert.Equal(4, Directory.GetFiles(gui.Watch, "*.rar").Length + Directory.GetFiles(gui.Watch, "*.zip").Length);
            }
        }

        [Fact]
        public void ZipGivesOnlyVideoEntriesInsideItsFolder()
        {
            using (Gui gui = new Gui())
            {
                // Each of the three entries holds the bytes of packed.avi: one has a text name,
                // one has a path that climbs out of the folder, and one has a .divx name.
                string zip = Path.Combine(gui.Watch, "mixed.zip");
                using (ZipOutputStream stream = new ZipOutputStream(File.Create(zip)))
                {
                    foreach (string name in new[] { "notes.txt", "../outside.avi", "inside.divx" })
                    {
                        stream.PutNextEntry(new ZipEntry(name));
                        byte[] data = File.ReadAllBytes(Path.Combine(Gui.DataDir, "packed.avi"));
                        stream.Write(data, 0, data.Length);
                    }
                }
                gui.StartWithJob("UnpackArchives=yes\r\n");
                Gui.Click(gui.Form, "buttCheckNow");

                Assert.True(File.Exists(Path.Combine(gui.Watch, "inside.divx")));
                Assert.True(File.Exists(Path.Combine(gui.Unpack, "inside.divx")));
                // Only video names are extracted, so the text entry stays in the archive.
                Assert.False(File.Exists(Path.Combine(gui.Watch, "notes.txt")));
                // Resolved as written, "../outside.avi" would land in Dir, the parent of Watch.
                Assert.False(File.Exists(Path.Combine(gui.Dir, "outside.avi")));
            }
        }

        [Fact]
        public void LaterVolumeLeavesItsFileToTheFirst()
        {
            using (Gui gui = new Gui())
            {
                CopyArchives(gui);
                gui.Start(null);
                // Start(null) writes neither config nor jobs, so Rar runs directly, outside any
                // check.
                Rar rar = new Rar(gui.Form);

                // Opened alone, the second volume holds only the later part of Trip.avi. Extract
                // refuses that entry, an error is logged and no file is written.
                rar.UnpackRarFile(Path.Combine(gui.Watch, "Trip.part2.rar"), gui.Unpack);
                Assert.Contains("Error :", gui.Log);
                Assert.False(File.Exists(Path.Combine(gui.Watch, "Trip.avi")));

                // The first volume reads on into part2, so the output is byte for byte the
                // original.
                rar.UnpackRarFile(Path.Combine(gui.Watch, "Trip.part1.rar"), gui.Unpack);
                Assert.Equal(File.ReadAllBytes(Path.Combine(Gui.DataDir, "packed.avi")), File.ReadAllBytes(Path.Combine(gui.Watch, "Trip.avi")));
            }
        }

        [Fact]
        public void DeleteRarFilesTakesWholeVolumeSets()
        {
            using (Gui gui = new Gui())
            {
                gui.Start(null);
                // Each listed first volume takes its set: a.part01.rar takes part02 and part03,
                // b.rar takes b.r00, b.r01 and b.s00, and c.rar stands alone. The files are empty
                // because only their names matter.
                string[] sets = { "a.part01.rar", "a.part02.rar", "a.part03.rar", "b.rar", "b.r00", "b.r01", "b.s00", "c.rar" };
                // a.part1.rar has a different number width from a.part01.rar, and d.rar is never
                // listed, so none of these may be deleted.
                string[] others = { "a.part1.rar", "d.rar", "d.r00" };
                foreach (string name in sets.Concat(others))
                    File.WriteAllText(Path.Combine(gui.Watch, name), "");
                Rar rar = new Rar(gui.Form);
                // Reflection fills rarsToDelete with first-volume paths, as a check would have
                // done.
                Gui.SetField(rar, "rarsToDelete", new ArrayList { Path.Combine(gui.Watch, "a.part01.rar"), Path.Combine(gui.Watch, "b.rar"), Path.Combine(gui.Watch, "c.rar") });

                rar.DeleteRarFiles();

                // Both sides are sorted because the order of a directory listing is not fixed.
                Assert.Equal(others.OrderBy(n => n), Directory.GetFiles(gui.Watch).Select(Path.GetFileName).OrderBy(n => n));
            }
        }
    }
}
