using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AkimboPaddles
{
    /// <summary>
    /// A game component whose constructor, Initialize and Update add nothing beyond the base XNA
    /// GameComponent behaviour.
    /// </summary>
    public class Paddle : Microsoft.Xna.Framework.GameComponent
    {
        public Paddle(Game game)
            : base(game)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
        }


        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
    }
}
