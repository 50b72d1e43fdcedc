/*
 * Level 10 is a timed script in gamemode 1: startScript sets six balls, with 5 needed for mastery
 * and 4 for completion, and every runScript call advances TIME, offers all six balls to insertBall
 * at values from 500 to 4000, and marks the level complete once TIME passes 15000 ms.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AkimboPaddles
{
    class Level10 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 6;
            
            masteryballs = 5;
            completionballs = 4;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            level = 10;
            theme = 1;
            gamemode = 1;
            TIME += gameTime.ElapsedGameTime.Milliseconds;
            timeLimit = 15000;

            // Balls alternate between the left (x 150–300) and right (x 480–600) sides as the
            // third argument climbs.
            insertBall(BALL[0], new Vector2(150, 100), 500);
            insertBall(BALL[1], new Vector2(600, 150), 1000);
            insertBall(BALL[2], new Vector2(300, 150), 2000);
            insertBall(BALL[3], new Vector2(550, 100), 3000);
            insertBall(BALL[4], new Vector2(200, 150), 3500);
            insertBall(BALL[5], new Vector2(480, 150), 4000);


            if (TIME > timeLimit)
            {
                complete = true;
                TIME = 0;
            }
            // The returned value counts down in seconds; at TIME 15000 it is 0.
            return (timeLimit - TIME) / 1000;
        }
    }
}
