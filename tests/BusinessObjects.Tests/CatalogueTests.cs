/*
 * Tests the loader and the lookup methods against small XML catalogues. Each test loads its own
 * XML through Load, which writes it to a temporary file, points Globals.Database at that file and
 * calls Utility.LoadDb. The sample data holds deliberate edge cases: commas in names, a disc in an
 * unknown binder and a file on an unknown disc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace CD_Beaver.BusinessObjects.Tests
{
    // Globals is static: every test lives in this one class, so none runs in parallel with another.
    public class CatalogueTests
    {
        /// <summary>
        /// The tests expect commas in names to read back as semicolons, so the file's disc
        /// attribute written with a semicolon matches the first disc. Lost and ghost.txt point at a
        /// binder and a disc that are not listed, and the tests expect both to be dropped.
        /// </summary>
        private const string Sample =
            "<database>" +
            "<binders><binder name=\"Music\"/><binder name=\"Work\"/></binders>" +
            "<discs>" +
            "<disc name=\"Jazz, Vol 1\" binder=\"Music\" sleeve=\"1\" size=\"700\" label=\"JZ\" comments=\"\"/>" +
            "<disc name=\"Backup\" binder=\"Work\" sleeve=\"2\" size=\"4700\" label=\"BK\" comments=\"weekly\"/>" +
            "<disc name=\"Lost\" binder=\"Nowhere\" sleeve=\"3\" size=\"1\" label=\"\" comments=\"\"/>" +
            "</discs>" +
            "<files>" +
            "<file name=\"take, 1.mp3\" disc=\"Jazz; Vol 1\" size=\"5\" created=\"2009-05-01T10:00:00\" modified=\"2009-05-02T10:00:00\" path=\"/jazz\"/>" +
            "<file name=\"ghost.txt\" disc=\"Missing\" size=\"1\" created=\"2009-05-01T10:00:00\" modified=\"2009-05-01T10:00:00\" path=\"/\"/>" +
            "</files>" +
            "</database>";

        // A second disc named Backup in the same sleeve of Work.
        private static readonly string TwoBackups = Sample.Replace("</discs>",
            "<disc name=\"Backup\" binder=\"Work\" sleeve=\"2\" size=\"1\" label=\"\" comments=\"\"/></discs>");

        /// <summary>
        /// The temporary file is deleted even if loading throws, and whatever was loaded stays in
        /// Globals after the file is gone.
        /// </summary>
        private static void Load(string xml)
        {
            string path = System.IO.Path.GetTempFileName();
            try
            {
                System.IO.File.WriteAllText(path, xml);
                Globals.Database = path;
                Utility.LoadDb();
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void LoadDb_FillsTheListsJoinedBothWays()
        {
            Load(Sample);

            Assert.Equal(new[] { "Music", "Work" }, Globals.Binders.Select(b => b.Name));
            // Lost is missing here because its binder, Nowhere, is not listed.
            Assert.Equal(new[] { "Jazz; Vol 1", "Backup" }, Globals.Discs.Select(d => d.Name));
            File file = Assert.Single(Globals.Files);
            Assert.Equal("take; 1.mp3", file.Name);
            Assert.Equal(new DateTime(2009, 5, 2, 10, 0, 0), file.Modified);

            Binder music = Globals.Binders[0];
            Disc jazz = Globals.Discs[0];
            // Every link is checked in both directions with Assert.Same, so the loader must share
            // the same objects rather than copies.
            Assert.Same(jazz, Assert.Single(music.Discs));
            Assert.Same(file, Assert.Single(music.Files));
            Assert.Same(music, jazz.Binder);
            Assert.Same(file, Assert.Single(jazz.Files));
            Assert.Same(jazz, file.Disc);
            Assert.Same(music, file.Binder);
            // Work has a disc but no files, so its Files list must be empty rather than null.
            Assert.Empty(Globals.Binders[1].Files);
        }

        [Fact]
        public void LoadDb_MissingAttributeThrowsAndKeepsTheListsLoadedBefore()
        {
            Load(Sample);
            List<Disc> before = Globals.Discs;

            // With Backup's label removed, the load fails with NullReferenceException, and the
            // list object from the earlier load must still be in Globals.
            Assert.Throws<NullReferenceException>(() => Load(Sample.Replace(" label=\"BK\"", "")));
            Assert.Same(before, Globals.Discs);
        }

        [Fact]
        public void GetBinderByName_ReturnsTheBinderOrThrows()
        {
            Load(Sample);

            Assert.Equal("Backup", Assert.Single(Binder.GetBinderByName("Work").Discs).Name);
            // Nowhere occurs only as the binder of a dropped disc, never as a binder, so the
            // lookup throws.
            Assert.Throws<InvalidOperationException>(() => Binder.GetBinderByName("Nowhere"));
        }

        [Fact]
        public void BinderExists_TellsWhetherTheNameIsTaken()
        {
            Load(Sample);

            Assert.True(Binder.Exists("Music"));
            Assert.False(Binder.Exists("Nowhere"));

            // A duplicate binder name still counts as existing.
            Load(Sample.Replace("</binders>", "<binder name=\"Music\"/></binders>"));
            Assert.True(Binder.Exists("Music"));
        }

        [Fact]
        public void SleeveOccupied_IsTakenOnlyInTheDiscsBinder()
        {
            Load(Sample);

            Assert.True(Binder.SleeveOccupied("2", "Work"));
            // Sleeves are counted per binder: sleeve 2 is taken in Work but free in Music.
            Assert.False(Binder.SleeveOccupied("2", "Music"));

            // Two discs in one sleeve must still report the sleeve as occupied rather than fail on
            // the duplicate.
            Load(TwoBackups);
            Assert.True(Binder.SleeveOccupied("2", "Work"));
        }

        [Fact]
        public void DiscExists_TellsWhetherTheNameIsTaken()
        {
            Load(Sample);

            Assert.True(Disc.Exists("Backup"));
            // Lost was dropped at load, so its name counts as free.
            Assert.False(Disc.Exists("Lost"));

            Load(TwoBackups);
            Assert.True(Disc.Exists("Backup"));
        }
    }
}
