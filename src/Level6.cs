/*
 * Scripts level 6, a 20-second timed level in game mode 0 and theme 3 with five balls, all five
 * for mastery and four for completion. On each call runScript advances TIME, passes spawn points
 * and times from 1.5 to 5.5 seconds to insertBall, and completes the level once TIME passes 20000
 * milliseconds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace AkimboPaddles
{
    class Level6:Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 5;
            completionballs = 4;
            masteryballs = 5;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            //define level properties
            level = 6;
            theme = 3;
            gamemode = 0;
            //advance and increment TIMER

            TIME += gameTime.ElapsedGameTime.Milliseconds;
            timeLimit = 20000;


            //create balls

            insertBall(BALL[0], new Vector2(250, 100), 1500);
            insertBall(BALL[1], new Vector2(300, 50), 2000);
            insertBall(BALL[2], new Vector2(500, 150), 2500);
            insertBall(BALL[3], new Vector2(200, 150), 3500);
            insertBall(BALL[4], new Vector2(300, 50), 5500);
            if (TIME > timeLimit)
            {
                complete = true;
                TIME = 0;
            }
            // Seconds left; for example, TIME 6000 returns 14.
            return (timeLimit - TIME) / 1000;
        }
    }
}
