/*
 * Scripts a 20-second level with six balls released between 1.5 and 7.5 seconds. It completes on
 * time alone, and each frame returns the seconds remaining. Because gamemode is 1, Level.isFailed
 * treats it like accumulation and fails once fewer than 3 balls are active.
 */
using Microsoft.Xna.Framework;

namespace AkimboPaddles
{
    class Level7 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 6;
            masteryballs = 4;
            completionballs = 3;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            level = 7;
            theme = 2;
            gamemode = 1; //endurance mode
            TIME += gameTime.ElapsedGameTime.Milliseconds; //count elapsed time
            timeLimit = 20000; //time limit to make it to mastery level

            //BALL INSERTION SCRIPT
            insertBall(BALL[0], new Vector2(250, 100), 1500);
            insertBall(BALL[1], new Vector2(300, 50), 2000);
            insertBall(BALL[2], new Vector2(500, 150), 2500);
            insertBall(BALL[3], new Vector2(200, 150), 3500);
            insertBall(BALL[4], new Vector2(300, 50), 5500);
            insertBall(BALL[5], new Vector2(350, 250), 7500);

            // Strictly greater, so TIME of exactly 20000 ms returns 0 seconds left rather than
            // completing.
            if(TIME>timeLimit)
            {
                complete = true;
                TIME = 0;
            }
            return (timeLimit - TIME) / 1000;
        }
    }
}
