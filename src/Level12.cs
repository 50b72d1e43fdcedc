/*
 * Scripts level 12, a 20-second timed level in game mode 0 and theme 2. startScript resets the
 * state for 8 balls, with 7 for mastery and 5 for completion. On each call runScript adds elapsed
 * milliseconds to TIME, hands each ball a spawn point and a time from 0.5 to 10 seconds to
 * insertBall, and marks the level complete once 20000 milliseconds have passed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace AkimboPaddles
{
    class Level12 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 8;
            masteryballs = 7;
            completionballs = 5;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            //define level properties
            level = 12;
            theme = 2;
            gamemode = 0;
            //advance and increment TIMER
            TIME += gameTime.ElapsedGameTime.Milliseconds;
            timeLimit = 20000;


            //create balls

            insertBall(BALL[0], new Vector2(250, 100), 0.5f * 1000);
            insertBall(BALL[1], new Vector2(600, 150), 2 * 1000);
            insertBall(BALL[2], new Vector2(100, 150), 4.5f * 1000);
            insertBall(BALL[3], new Vector2(470, 100), 5.5f * 1000);
            insertBall(BALL[4], new Vector2(300, 150), 6 * 1000);
            insertBall(BALL[5], new Vector2(500, 150), 7.5f * 1000);
            insertBall(BALL[6], new Vector2(250, 100), 8.5f * 1000);
            insertBall(BALL[7], new Vector2(300, 150), 10 * 1000);
  
            if (TIME > timeLimit)
            {
                complete = true;
                TIME = 0;
            }
            // Seconds left; for example, TIME 5000 returns 15.
            return (timeLimit - TIME) / 1000;
        }
    }
}
