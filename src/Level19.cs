/*
 * Runs a 30-second accumulation level where ten balls fall in two columns: five at x 200, then
 * five at x 600. Each ball is released 300 ms after the previous one, from 1.5 to 4.2 seconds.
 * Completion depends on time alone, and the return value is the seconds left.
 */
using Microsoft.Xna.Framework;

namespace AkimboPaddles
{
    class Level19 :Level
    {
        public override void startScript()
        {
            empty = false;
            // Level.isFailed fails this level once fewer than 6 of the 10 balls are active.
            totalballs = 10;
            masteryballs = 10;
            completionballs = 6;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            level = 19;
            theme = 2;
            gamemode = 0; //accumulation mode
            TIME += gameTime.ElapsedGameTime.Milliseconds; //count elapsed time
            timeLimit = 30000; //time limit to make it to mastery level

            //BALL INSERTION SCRIPT
            insertBall(BALL[0], new Vector2(200, -1100), 1500);
            insertBall(BALL[1], new Vector2(200, -1100), 1800);
            insertBall(BALL[2], new Vector2(200, -1100), 2100);
            insertBall(BALL[3], new Vector2(200, -1100),2400);
            insertBall(BALL[4], new Vector2(200, -1100), 2700);

            insertBall(BALL[5], new Vector2(600, -1100), 3000);
            insertBall(BALL[6], new Vector2(600, -1100), 3300);
            insertBall(BALL[7], new Vector2(600, -1100), 3600);
            insertBall(BALL[8], new Vector2(600, -1100), 3900);
            insertBall(BALL[9], new Vector2(600, -1100), 4200);

    // Checked after insertion, so a frame that crosses 30000 ms still runs the insert calls before
    // the clock resets.
    if (TIME > timeLimit)
    {
        complete = true;
        TIME = 0;
    }
            return (timeLimit - TIME) / 1000;
        }

    }
}
