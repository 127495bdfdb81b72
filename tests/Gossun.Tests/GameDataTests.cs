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
            HighScore.ReadHighScore();
            HighScore._highestScore = "12,345";
            HighScore.WriteOutHighScore();
            HighScore._highestScore = null;
            Assert.Equal("12,345", HighScore.ReadHighScore());
        }
    }
}
