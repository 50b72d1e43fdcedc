using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AkimboPaddles
{
    /// <summary>
    /// The left paddle: it sits on a circle of radius 500 centred at (400, 50), where theta picks
    /// its place, and moveLeft or moveRight queue one angular step that move applies, clamps to
    /// 50–84 degrees and then clears. Two Gear objects follow the paddle along the arc, and Draw
    /// renders both gears and then the paddle sprite, rotated to follow the arc.
    /// </summary>
    public class PaddleLeft : Microsoft.Xna.Framework.DrawableGameComponent
    {
        protected const int WIDTH = 200, HEIGHT = 60;
        protected Texture2D texture;
        protected Rectangle spriteRectangle;
        protected Vector2 position;
        protected Vector2 camera;

        private Gear gear1;
        private Gear gear2;

        protected Vector2 screensize;

        /// <summary>
        /// omega is the pending change to theta in radians; move adds it once and then resets it to
        /// zero.
        /// </summary>
        public float omega = 0;

        protected bool holdingBall = false;

        /// <summary>
        /// The starting angle is 45 degrees, below the 50 degree minimum, so the first move call
        /// raises it to 50.
        /// </summary>
        public float theta = (float)Math.PI / 4f;


        public PaddleLeft(Game game, ref Texture2D theTexture, ref Texture2D gear, Vector2 SCREEN)
            : base(game)
        {
            texture = theTexture;
            screensize = SCREEN;

            // This screen-based position applies only until the first move call, which replaces it
            // using fixed constants.
            position = new Vector2(screensize.X / 2 - screensize.X / 2.2f * (float)Math.Cos(theta), screensize.Y / 2.8f + screensize.X / 2.2f * (float)Math.Sin(theta));
            position.X -= 100;
            position.Y -= 30;

            spriteRectangle = new Rectangle(0, 0, WIDTH, HEIGHT);

            gear1 = new Gear(game, ref gear, SCREEN);
            gear2 = new Gear(game, ref gear, SCREEN);
        }

        public void moveLeft(double vel)
        {
            // Only the last moveLeft or moveRight before move counts, since each assigns omega;
            // vel 1 gives -0.04 rad.
            omega = -0.04f * (float)(vel);
        }

        public void moveRight(double vel)
        {
            omega = 0.04f * (float)(vel);
        }

        public float getTheta()
        {
            return theta;
        }

        public Vector2 POS()
        {
            return position;
        }

        public void attachBall(bool ballAttached)
        {
            holdingBall = ballAttached;
        }

        public bool holding()
        {
            return holdingBall;
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Must be called explicitly each frame, because it is not the Update override.
        /// </summary>
        public void move(GameTime gameTime)
        {
            base.Update(gameTime);

            theta += omega;
            if (theta < 50 * (float)Math.PI / 180)
            {
                theta = 50 * (float)Math.PI / 180;
            }
            if (theta > 84 * (float)Math.PI / 180)
            {
                theta = 84 * (float)Math.PI / 180;
            }

            omega = 0;

            // At theta 50° this gives about (78.6, 433.0); at 84° about (347.7, 547.3); lowering
            // theta lowers x.
            position.X = 400 - 500 * (float)Math.Cos(theta);
            position.Y = 50 + 500 * (float)Math.Sin(theta);
            // The gears sit 0.08 rad either side of the paddle on the same circle and turn ten
            // times faster than theta, in the opposite direction.
            gear1.setPOS(new Vector2(400 - 500 * (float)Math.Cos(theta - 0.08), 50 + 500 * (float)Math.Sin(theta - 0.08)));
            gear1.setTheta(-theta * 10);

            gear2.setPOS(new Vector2(400 - 500 * (float)Math.Cos(theta + 0.08), 50 + 500 * (float)Math.Sin(theta + 0.08)));
            gear2.setTheta(-theta * 10);
        }


        public override void Draw(GameTime gameTime)
        {
            // A SpriteBatch must be registered in Game.Services, and its Begin already called,
            // before Draw runs.
            SpriteBatch spriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));

            gear1.Draw(gameTime);
            gear2.Draw(gameTime);
            // Rotation -theta + π/2 is zero at theta 90°; origin (100, 30) centres the 200×60
            // sprite, and scale 0.5 draws it at 100×30.
            spriteBatch.Draw(texture, position, null, Color.White, -theta + (float)Math.PI / 2, new Vector2(WIDTH / 2, HEIGHT / 2), 0.5f, SpriteEffects.None, 0);

            base.Draw(gameTime);
        }
    }
}
