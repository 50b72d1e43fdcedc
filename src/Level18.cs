/*
 * Runs a timed accumulation level of ten balls over 25 seconds. Balls enter above the top edge
 * between 1.5 and 4.8 seconds, and the level completes when TIME exceeds the limit. Keeping at
 * least 6 balls active avoids failure under Level.isFailed.
 */
using Microsoft.Xna.Framework;

namespace AkimboPaddles
{
    class Level18 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 10;
            masteryballs = 8;
            completionballs = 6;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            level = 18;
            theme = 0;
            gamemode = 0; //accumulation mode
            TIME += gameTime.ElapsedGameTime.Milliseconds; //count elapsed time
            // Set on every frame, so the limit comes from this line rather than from startScript.
            timeLimit = 25000; //time limit to make it to mastery level

            //BALL INSERTION SCRIPT
            insertBall(BALL[0], new Vector2(450, -100), 1500);
            insertBall(BALL[1], new Vector2(200, -150), 3000);
            insertBall(BALL[2], new Vector2(500, -150), 3500);
            insertBall(BALL[3], new Vector2(100, -150), 4500);
            insertBall(BALL[4], new Vector2(300, -50), 2500);

            insertBall(BALL[5], new Vector2(560, -250), 3000);
            insertBall(BALL[6], new Vector2(440, -100), 3500);
            insertBall(BALL[7], new Vector2(300, -50), 4000);
            insertBall(BALL[8], new Vector2(550, -150), 4400);
            insertBall(BALL[9], new Vector2(470, -150), 4800);

            if (TIME > timeLimit)
            {
                complete = true;
                TIME = 0;
            }
            // Seconds remaining, for example (25000 - 10000) / 1000 = 15. It never goes below 0,
            // since any TIME past the limit is zeroed just above.
            return (timeLimit - TIME) / 1000;
        }
    }
}
