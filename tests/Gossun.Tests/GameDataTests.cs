/*
 * Checks the stage tables in StageData and that HighScore saves and restores its text value,
 * pointing XDG_CONFIG_HOME at a fresh folder or at something unusable for the length of each
 * storage test.
 */
using System;
using System.IO;
using Gossun.Def;
using Xunit;

namespace Gossun.Tests
{
    public class GameDataTests
    {
        [Fact]
        public void ShippedStageFileHoldsThreeStages()
        {
            Assert.Equal(3, StageData.Stagedatas.Count);
            Data first = StageData.Stagedatas[0].data[0];
            Assert.Equal(YukkuriType.reimu, first.type);
            Assert.Equal(-40, first.x);
            Assert.Equal(300, first.y);
            Assert.Equal(YukkuriType.dosmarisa, StageData.Stagedatas[2].data[0].type);
        }

        [Fact]
        public void NewHighScoreIsWrittenAndReadBack()
        {
            // Mono keeps isolated storage under XDG_CONFIG_HOME: a new folder is a first launch
            string store = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(store);
            WithConfigHome(store, () =>
            {
                // An empty store gives the starting value "10,000".
                Assert.Equal("10,000", HighScore.ReadHighScore());
                HighScore._highestScore = "12,345";
                HighScore.WriteOutHighScore();
                // Cleared so the "12,345" read next can only come from what was written.
                HighScore._highestScore = null;
                Assert.Equal("12,345", HighScore.ReadHighScore());
            });
            // The file landed inside the redirected folder, not in the real user store.
            Assert.NotEmpty(Directory.GetFiles(store, HighScore._fileName, SearchOption.AllDirectories));
            Directory.Delete(store, true);
        }

        [Fact]
        public void HighScoreIsKeptForTheSessionWhenStorageIsUnavailable()
        {
            // a file where the storage folder should be
            WithConfigHome(typeof(GameDataTests).Assembly.Location, () =>
            {
                HighScore.ReadHighScore();
                HighScore._highestScore = "23,456";
                HighScore.WriteOutHighScore();
                // Saving could not reach storage, yet the value set this session still comes back.
                Assert.Equal("23,456", HighScore.ReadHighScore());
            });
        }

        private static void WithConfigHome(string path, Action action)
        {
            // The old value is put back in finally even when an assertion fails, so later tests
            // see the real setting; a null old value removes the variable again.
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", path);
            try { action(); }
            finally { Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old); }
        }
    }
}
