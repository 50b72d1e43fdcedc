/*
 * Scripts level 23, a 30-second timed level in game mode 1 and theme 3 with ten balls, 6 needed
 * for mastery and 4 for completion. On each call runScript adds elapsed milliseconds to TIME and
 * hands every ball a spawn point and time to insertBall.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace AkimboPaddles
{
    class Level23 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 10;
            masteryballs = 6;
            completionballs = 4;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            //define level properties
            level = 23;
            theme = 3;
            gamemode = 1;
            //advance and increment TIMER
            TIME += gameTime.ElapsedGameTime.Milliseconds;
            timeLimit = 30000;


            //create balls

            insertBall(BALL[0], new Vector2(150, -100), 0.5f * 1000);
            insertBall(BALL[1], new Vector2(600, -100), 1 * 1000);
            insertBall(BALL[2], new Vector2(300, -100), 2 * 1000);
            insertBall(BALL[3], new Vector2(550, -100), 3 * 1000);
            insertBall(BALL[4], new Vector2(200, -100), 3.5f * 1000);
            insertBall(BALL[5], new Vector2(480, -100), 4 * 1000);
            insertBall(BALL[6], new Vector2(150, -100), 5 * 1000);
            insertBall(BALL[7], new Vector2(600, -100), 6 * 1000);
            insertBall(BALL[8], new Vector2(300, -100), 7 * 1000);
            insertBall(BALL[9], new Vector2(550, -100), 8 * 1000);
  
            if (TIME > timeLimit)
            {
                complete = true;
                TIME = 0;
            }
            // Seconds remaining: 30 at the start and 10 once TIME reaches 20000. Past 30000 the
            // level completes and TIME resets to 0.
            return (timeLimit - TIME) / 1000;
        }
    }
}
