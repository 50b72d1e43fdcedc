/*
 * Draws one rotating sprite as a game component. Texture and screen size are stored at
 * construction, and position and angle are set from outside through setPOS, setTheta or the public
 * theta field. Draw renders the sprite each frame, and Update computes no motion of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;

namespace AkimboPaddles
{
    public class Gear : DrawableGameComponent
    {
        protected const int WIDTH = 100; //sprite width
        protected const int HEIGHT = 100; //sprite height

        protected Texture2D texture; //texture holding all images
        protected Rectangle spriteRectangle; //specific image frame determined by width/height
        protected Vector2 position; //x-y position of sprite
        protected Vector2 velocity; //velocity of sprite
        protected Vector2 accel; //acceleration of sprite
        protected bool caught;
        protected Vector2 screensize;
        public float theta; //current angle of circle
        public float omega; //angular velocity of circle

        public Gear(Game game, ref Texture2D theTexture, Vector2 SCREEN)
            : base(game)
        {
            texture = theTexture;
            screensize = SCREEN;
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        public void setPOS(Vector2 set)
        {
            position = set;
        }

        public void setTheta(float set)
        {
            theta = set;
        }

        /// <summary>
        /// Needs a SpriteBatch registered in Game.Services that the caller has already begun, since
        /// SpriteBatch.Draw throws outside a Begin/End pair.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = (SpriteBatch)Game.Services.GetService(
                                                    typeof(SpriteBatch));
            // Origin (50, 50) is the centre of the 100 by 100 frame, so theta spins the sprite
            // about its middle and position marks that centre; scale 0.5 draws it at 50 by 50.
            spriteBatch.Draw(texture, position, null, Color.White, theta, new Vector2(50, 50), 0.5f, SpriteEffects.None, 0);

            base.Draw(gameTime);
        }
    }
}
