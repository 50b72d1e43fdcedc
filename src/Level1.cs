/*
 * Level 1 is a timed script: startScript sets four balls (mastery 4, completion 3) and clears the
 * flags and TIME, and each runScript call advances TIME, offers four balls to insertBall and
 * counts down a 15000 ms limit that ends the level as complete.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AkimboPaddles
{
    class Level1 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 4;
            masteryballs = 4;
            completionballs = 3;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            level = 1;
            theme = 3;
            gamemode = 0;
            TIME += gameTime.ElapsedGameTime.Milliseconds;
            timeLimit = 15000;

            insertBall(BALL[0], new Vector2(250, 100), 1500);
            insertBall(BALL[1], new Vector2(300, 150), 3000);
            insertBall(BALL[2], new Vector2(200, 150), 4500);
            // BALL[3] reuses BALL[2]'s position but comes later in the sequence, at 6500.
            insertBall(BALL[3], new Vector2(200, 150), 6500);

            if (TIME > timeLimit)
            {
                complete = true;
                TIME = 0;
            }
            // For example, TIME 9000 gives (15000 - 9000) / 1000 = 6 seconds left.
            return (timeLimit - TIME) / 1000;
        }
    }
}
