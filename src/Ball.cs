/*
 * Simulates and draws one ball as a DrawableGameComponent that keeps its position, velocity, spin
 * angle and flags for being placed, in play or caught. Levels put it on the field with insert.
 * Each move call applies gravity, spin and the off-bottom check. bounce, hitWall, Catch and
 * Release change its velocity from outside, and collidesWith and isReadyToBounce gate ball-to-ball
 * bounces, whose cooldown move counts down. Draw renders it only while it is in play, using the
 * texture chosen by the theme in the constructor or in resetTexture.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace AkimboPaddles
{
    /// <summary>
    /// This is a game component that implements IUpdateable.
    /// </summary>
    public class Ball : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// The source region is 100 by 100 and both draw calls scale it by 0.5, so the sprite is 50
        /// pixels across, the same as the centre distance tested in collidesWith.
        /// </summary>
        protected const int WIDTH = 100, HEIGHT = 100;
        protected Texture2D texture, textureT0, textureT1, textureT2, textureT3, textureT4, spiral;
        protected Rectangle spriteRectangle;

        protected Vector2 position, velocity, accel;
        protected bool caught;
        protected Vector2 screensize;

        public float theta;
        public float omega;

        private bool inPlay;
        public int theme;

        /// <summary>
        /// Counts down once per move. bounce(Ball) sets it to 8, and isReadyToBounce is true again
        /// only at zero or below, so a ball that has just bounced off another is not ready for the
        /// next 8 moves.
        /// </summary>
        private int bounceTimeOut;
        private bool placed;
        private SpriteFont Font1;

        float globaltheta;
        /// <summary>
        /// Picks the texture for themes 0 to 3; any other theme leaves texture unassigned until
        /// resetTexture runs. The ball starts at (1000, 1000), the same parking spot leavePlay and
        /// remove use.
        /// </summary>
        public Ball(Game game, ref Texture2D T0, ref Texture2D T1, ref Texture2D T2, ref Texture2D T3, ref Texture2D T4, int newTheme, ref Texture2D theSpiral, Vector2 SCREEN, int n, SpriteFont font)
            : base(game)
        {
            textureT0 = T0;
            textureT1 = T1;
            textureT2 = T2;
            textureT3 = T3;
            textureT4 = T4;
            theme = newTheme;
            if (theme == 0)
            {
                texture = textureT0;
            }
            else if (theme == 1)
            {
                texture = textureT1;
            }
            else if (theme == 2)
            {
                texture = textureT2;
            }
            else if (theme == 3)
            {
                texture = textureT3;
            }
            spiral = theSpiral;
            screensize = SCREEN;
            position = new Vector2(1000, 1000);
            Font1 = font;

            spriteRectangle = new Rectangle(0, 0, WIDTH, HEIGHT);
        }

        public void prepareforBounce()
        {
            bounceTimeOut--;
        }
        public void bounce()
        {
            // Makes the vertical velocity negative, so the ball heads upward against move's
            // positive-Y gravity; the horizontal part is kept.
            velocity.Y = -Math.Abs(velocity.Y);
        }
        public void bounce(Ball target)
        {
            // Only this ball takes the averaged spin; the target keeps its omega unless bounce is
            // also called on it.
            setOmega((getOmega() + target.getOmega()) / 2);
            bounceTimeOut = 8;
            Vector2 distance = new Vector2(POS().X - target.POS().X, POS().Y - target.POS().Y);
            float distancemag = (float)Math.Pow(
                    Math.Pow(distance.X, 2) +
                    Math.Pow(distance.Y, 2), 0.5);
            float magV = (float)Math.Pow(
                    Math.Pow(velocity.X, 2) +
                    Math.Pow(velocity.Y, 2), 0.5);
            // Keeps the current speed but aims it along the line from the target's centre to this
            // one. Example: 30 right and 40 below the target (distance 50) at speed 5 gives
            // velocity (3, 4).
            velocity.X = distance.X * (magV / distancemag);
            velocity.Y = distance.Y * (magV / distancemag);
        }
        public bool isReadyToBounce()
        {
            if (bounceTimeOut > 0)
                return false;
            return true;
        }
        public int getTheme()
        {
            return theme;
        }
        /// <summary>
        /// Theme 4 is accepted here. For a value outside 0 to 4 the theme is stored but the current
        /// texture stays.
        /// </summary>
        public void resetTexture(int newTheme)
        {
            theme = newTheme;
            if (theme == 0)
            {
                texture = textureT0;
            }
            else if (theme == 1)
            {
                texture = textureT1;
            }
            else if (theme == 2)
            {
                texture = textureT2;
            }
            else if (theme == 3)
            {
                texture = textureT3;
            }
            else if (theme == 4)
            {
                texture = textureT4;
            }
        }
        public override void Initialize()
        {
            base.Initialize();
        }

        public void Catch()
        {
            caught = true;
        }
        public void stop()
        {
            omega = 0;
            theta = 0;
        }
        public float getOmega()
        {
            return omega;
        }
        public void setOmega(float set)
        {
            omega = set;
        }

        public void Release(double paddleTheta, float power, int paddle)
        {
            caught = false;
            Vector2 fromCirclecenter;
            fromCirclecenter.X = POS().X - 400;
            fromCirclecenter.Y = POS().Y - 50;
            double collisionTheta = -Math.Atan((fromCirclecenter.Y / fromCirclecenter.X));
            // atan covers only a half-turn, so for paddle 1 the angle is turned by pi to face the
            // other side.
            if (paddle == 1)
            {
                collisionTheta = Math.PI + collisionTheta;
            }

            // T equals 3*collisionTheta - 2*paddleTheta, which triples the ball's offset from the
            // paddle angle. Example: paddleTheta 0 and collisionTheta 0.2 give T = 0.6, so with
            // power 1 the velocity is about (6.6, -4.5).
            double T = paddleTheta + 3 * (-paddleTheta + collisionTheta);
            velocity.X = (float)(power * 8 * Math.Cos(T));
            velocity.Y = (float)(-power * 8 * Math.Sin(T));
            // side is +1 left of x = 400, -1 right of it, and 0 exactly at 400, where no spin is
            // added.
            int side = -Math.Sign(position.X - 400);
            Random p = new Random();

            // Adds between 0.05 and 0.1 of spin toward side; move later clamps omega to ±0.2.
            omega += ((float)(p.NextDouble() / 2) + .5f) * 0.1f * side;

        }

        public bool hasBeenPlaced()
        {
            return placed;
        }
        public bool isInPlay()
        {
            return inPlay;
        }
        /// <summary>
        /// Sets placed, which leavePlay does not clear, so levels still count the ball after it
        /// drops out.
        /// </summary>
        public void insert(Vector2 pos)
        {
            position = new Vector2(pos.X, pos.Y);
            velocity = new Vector2(0, 0);
            inPlay = true;
            placed = true;
        }
        public void leavePlay()
        {
            inPlay = false;
            position = new Vector2(1000, 1000);
        }

        /// <summary>
        /// Unlike leavePlay, this also clears placed, so the ball counts as never inserted.
        /// </summary>
        public void remove()
        {
            placed = false;
            position = new Vector2(1000, 1000);
            inPlay = false;
        }
        /// <summary>
        /// Turns by a fixed 0.1 radians, independent of omega.
        /// </summary>
        public void rotate()
        {
            theta += .1f;
        }

        public Vector2 POS()
        {
            return position;
        }
        public void setPOS(Vector2 set)
        {
            position=set;
        }
        public double X()
        {
            return position.X;
        }
        public double Y()
        {
            return position.Y;
        }

        /// <summary>
        /// Velocity changes before position, so from rest the ball falls 0.07, then 0.14, then 0.21
        /// pixels on successive calls. A caught ball gets zero velocity and no gravity, so it stays
        /// where it is.
        /// </summary>
        public void move(GameTime gameTime)
        {
            prepareforBounce();
            if (caught == false)
            {
                accel.Y = 0.07f;
            }
            else
            {
                accel.Y = 0;
                velocity.X = 0;
                velocity.Y = 0;

            }


            velocity = velocity + accel;
            position = position + velocity;
            if (omega > 0.2)
            {
                omega = 0.2f;
            }
            if (omega < -0.2)
            {
                omega = -0.2f;
            }
            theta += omega;
            Vector2 fromCirclecenter = new Vector2(0, 0);
            fromCirclecenter.X = POS().X - 400;
            fromCirclecenter.Y = POS().Y - 50;
            globaltheta = (-(float)Math.Atan((fromCirclecenter.Y / fromCirclecenter.X)));
            // Right of x = 400 the angle is shifted by pi, giving each side its own range despite
            // atan's half-turn.
            if (fromCirclecenter.X > 0)
            {
                globaltheta = (float)Math.PI + globaltheta;
            }
            // Falling below y = 600 takes the ball out of play and parks it, but placed stays set.
            if (position.Y > 600)
                leavePlay();

            base.Update(gameTime);
        }
        public void reset()
        {
            // Clears the flags and motion but keeps position, caught, theme and spin.
            placed = false;
            inPlay = false;
            accel.X = 0;
            accel.Y = 0;
            velocity.X = 0;
            velocity.Y = 0;
        }
        public void setTheme(int newtheme)
        {
            // Only the number changes; unlike resetTexture, the texture is not swapped.
            theme = newtheme;
        }
        public void hitWall()
        {
            velocity.X = -velocity.X;
            // Steps once with the reversed velocity in the same call, so the ball starts moving
            // away from the wall before the next move.
            position.X = position.X + velocity.X;
        }

        public bool collidesWith(Ball target)
        {
            // A ball out of play never collides, including one parked at (1000, 1000).
            if (!inPlay || !target.isInPlay())
                return false;
            float distance = (float)Math.Pow(
    Math.Pow(POS().X - target.POS().X, 2) +
    Math.Pow(POS().Y - target.POS().Y, 2), 0.5);
            // 50 is two 25-pixel radii of the half-scale sprites, and touching counts as a
            // collision.
            if (distance <= 50)
                return true;
            return false;
        }
        public override void Draw(GameTime gameTime)
        {
            if (inPlay)
            {
                // Draw never calls Begin or End, so the SpriteBatch taken from Game.Services must
                // already have been begun by the caller.
                SpriteBatch spriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));

                // Origin (49, 49) sits near the centre of the 100x100 source, so the sprite
                // rotates by theta about its middle.
                spriteBatch.Draw(
                texture,
                position,
                spriteRectangle,
                Color.White,
                theta,
                new Vector2(WIDTH / 2 - 1, HEIGHT / 2 - 1),
                .5f,
                SpriteEffects.None,
                0f);

                base.Draw(gameTime);
            }
        }

        public void drawSpiral(Vector2 pos)
        {
            // Begins and ends its own batch, so it must be called outside any other Begin/End
            // pair. It draws at pos, not at the ball, but rotates with the ball's theta.
            SpriteBatch spriteBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));
            spriteBatch.Begin();
            spriteBatch.Draw(
                spiral,
                pos,
                spriteRectangle,
                Color.White,
                theta,
                new Vector2(WIDTH / 2 -1, HEIGHT / 2 -1),
                .5f,
                SpriteEffects.None,
                0f);
            spriteBatch.End();
        }
    }
}
