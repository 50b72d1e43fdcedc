/*
 * Scripts a ten-ball accumulation level that ends by time rather than by balls. runScript releases
 * the balls on a schedule between 1.5 and 4.8 seconds, marks completion once TIME passes 20
 * seconds, and returns the seconds left for display. Level.isFailed fails the level as soon as
 * fewer than 6 balls remain active.
 */
using Microsoft.Xna.Framework;

namespace AkimboPaddles
{
    class Level17 : Level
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
            level = 17;
            theme = 1;
            gamemode = 0; //accumulation mode
            TIME += gameTime.ElapsedGameTime.Milliseconds; //count elapsed time
            timeLimit = 20000; //time limit to make it to mastery level

            //BALL INSERTION SCRIPT
            insertBall(BALL[0], new Vector2(550, -100), 1500);
            insertBall(BALL[1], new Vector2(100, -150), 3000);
            insertBall(BALL[2], new Vector2(300, -150), 4500);
            insertBall(BALL[3], new Vector2(600, -150), 3500);
            insertBall(BALL[4], new Vector2(500, -50), 2500);

            insertBall(BALL[5], new Vector2(260, -250), 3000);
            insertBall(BALL[6], new Vector2(540, -100), 3500);
            insertBall(BALL[7], new Vector2(300, -50), 4000);
            insertBall(BALL[8], new Vector2(250, -150), 4400);
            insertBall(BALL[9], new Vector2(570, -150), 4800);

            if (TIME > timeLimit)
            {
                complete = true;
                TIME = 0;
            }
            // For example, TIME 5000 gives 15; on the completing frame TIME was just zeroed, so it
            // returns 20.
            return (timeLimit - TIME) / 1000;
        }
    }
}
