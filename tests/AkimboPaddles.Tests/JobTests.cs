using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AkimboPaddles.Tests
{
    // one test a job of ../shared/JOBS.md, each driving the real Game1 from the title or the main menu
    [Collection("Game")]
    public class JobTests
    {
        readonly GameFixture g;

        public JobTests(GameFixture fixture)
        {
            g = fixture;
        }

        [Fact]
        public void Job01_StartAndTitle()
        {
            Assert.Equal(800, g.Game.GraphicsDevice.Viewport.Width);
            Assert.Equal(600, g.Game.GraphicsDevice.Viewport.Height);
            if (g.State == 0)
            {
                Assert.NotEqual(SoundState.Playing, g.Get<SoundEffectInstance>("blackwings").State);
                g.Press(Keys.Enter);
            }
            Assert.Equal(1, g.State);
            Assert.Equal(SoundState.Playing, g.Get<SoundEffectInstance>("blackwings").State);
        }
    }
}
