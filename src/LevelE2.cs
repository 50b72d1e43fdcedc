/*
 * Scripts an endurance level that reports itself as level 25, in game mode 1 and theme 0, where
 * balls drop in from above every 3 seconds and the level ends as soon as one is lost. startScript
 * zeroes ballsLost along with the usual flags and sets the mastery and completion ball counts to
 * 0. On each call runScript advances TIME, passes spawn points and times to insertBall, and
 * returns elapsed rather than remaining time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace AkimboPaddles
{
    class LevelE2 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 30;
            masteryballs = 0;
            completionballs = 0;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
            ballsLost = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            //define level properties
            level = 25;
            endurance = true;
            theme = 0;
            gamemode = 1;
            //advance and increment TIMER
            TIME += gameTime.ElapsedGameTime.Milliseconds;
            // timeLimit is 0 and plays no part in ending this level; only ballsLost does.
            timeLimit = 0;


            //create balls

            insertBall(BALL[0], new Vector2(150, -100), 3 * 1000);
            insertBall(BALL[1], new Vector2(600, -150), 6 * 1000);
            insertBall(BALL[2], new Vector2(300, -150), 9 * 1000);
            insertBall(BALL[3], new Vector2(550, -100), 12 * 1000);
            insertBall(BALL[4], new Vector2(200, -150), 15 * 1000);
            insertBall(BALL[5], new Vector2(480, -150), 18 * 1000);
            insertBall(BALL[6], new Vector2(150, -100), 21 * 1000);
            insertBall(BALL[7], new Vector2(600, -150), 24 * 1000);
            insertBall(BALL[8], new Vector2(300, -150), 27 * 1000);
            insertBall(BALL[9], new Vector2(550, -100), 30 * 1000);
            insertBall(BALL[10], new Vector2(150, -100), 33 * 1000);
            insertBall(BALL[11], new Vector2(600, -150), 36 * 1000);
            insertBall(BALL[12], new Vector2(300, -150), 39 * 1000);
            insertBall(BALL[13], new Vector2(550, -100), 42 * 1000);
            insertBall(BALL[14], new Vector2(200, -150), 45 * 1000);
            insertBall(BALL[15], new Vector2(480, -150), 48 * 1000);
            insertBall(BALL[16], new Vector2(150, -100), 51 * 1000);
            insertBall(BALL[17], new Vector2(600, -150), 54 * 1000);
            insertBall(BALL[18], new Vector2(300, -150), 57 * 1000);
            insertBall(BALL[19], new Vector2(550, -100), 60 * 1000);

            if (ballsLost > 0)
            {
                complete = true;
                TIME = 0;
            }
            // Elapsed seconds; for example, TIME 45000 returns 45. TIME resets to 0 once the first
            // ball is lost.
            return TIME / 1000;
        }
    }
}
