/*
 * Level 0 as a timed script: startScript resets the ball counts, the flags and TIME, then
 * runScript, called repeatedly, adds each frame's milliseconds to TIME, offers three balls to
 * insertBall and returns the seconds left before the 10000 ms limit sets complete.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AkimboPaddles
{
    class Level0 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 3;
            masteryballs = 3;
            completionballs = 2;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            level = 0;
            theme = 2;
            gamemode = 0;
            TIME += gameTime.ElapsedGameTime.Milliseconds;
            timeLimit = 10000;

            // These calls run on every runScript call, not once, with the third argument rising
            // 1500, 3000, 4500.
            insertBall(BALL[0], new Vector2(250, 100), 1500);
            insertBall(BALL[1], new Vector2(300, 150), 3000);
            insertBall(BALL[2], new Vector2(200, 150), 4500);

            if (TIME > timeLimit)
            {
                complete = true;
                TIME = 0;
            }
            // With TIME at 4000 this returns 6; on the frame that passes the limit TIME was just
            // zeroed, so it returns 10.
            return (timeLimit - TIME) / 1000;
        }
    }
}
