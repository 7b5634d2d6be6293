using LCDdungeon2;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Crawler.Tests
{
    public class MenuTests
    {
        [Fact]
        public void StartShowsLogoThenCreditsThenTitleAndPlaysTheTheme()
        {
            using (Driver d = new Driver())
            {
                d.Frames(1);
                Assert.Equal(0, d.Screen);
                d.Frames(300);
                Assert.Equal(3, d.Screen);
                d.Frames(301);
                Assert.Equal(1, d.Screen);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
            }
        }
    }
}
