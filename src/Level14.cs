/*
 * Scripts level 14, game mode 3, with 24 balls released 300 to 700 milliseconds apart, from 0.5 to
 * 10.2 seconds. startScript zeroes blows and sets 18 for completion and 24 for mastery. On each
 * call runScript advances TIME, passes each ball's spawn point and time to insertBall, and returns
 * blows.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace AkimboPaddles
{
    class Level14 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 24;
            completionballs = 18;
            blows = 0;
            completionblows = 18;
            masteryblows = 24;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            //define properties
            level = 14;
            theme = 2;
            gamemode = 3;
            TIME += gameTime.ElapsedGameTime.Milliseconds;
            //create balls

            insertBall(BALL[0], new Vector2(550, 100), 0.5f * 1000);
            insertBall(BALL[1], new Vector2(100, 50), 1 * 1000);
            insertBall(BALL[2], new Vector2(200, 150), 1.5f * 1000);
            insertBall(BALL[3], new Vector2(300, 150), 2 * 1000);
            insertBall(BALL[4], new Vector2(700, 50), 2.5f * 1000);
            insertBall(BALL[5], new Vector2(460, 250), 3 * 1000);
            insertBall(BALL[6], new Vector2(340, 100), 3.5f * 1000);
            insertBall(BALL[7], new Vector2(300, 50), 4 * 1000);
            insertBall(BALL[8], new Vector2(550, 150), 4.4f * 1000);
            insertBall(BALL[9], new Vector2(200, 150), 4.8f * 1000);
            insertBall(BALL[10], new Vector2(550, 100), 5.2f * 1000);
            insertBall(BALL[11], new Vector2(200, 50), 5.6f * 1000);
            insertBall(BALL[12], new Vector2(660, 150), 6.0f * 1000);
            insertBall(BALL[13], new Vector2(300, 150), 6.4f * 1000);
            insertBall(BALL[14], new Vector2(600, 50), 6.8f * 1000);
            insertBall(BALL[15], new Vector2(100, 250), 7.2f * 1000);
            insertBall(BALL[16], new Vector2(250, 100), 7.6f * 1000);
            insertBall(BALL[17], new Vector2(300, 50), 8.0f * 1000);
            insertBall(BALL[18], new Vector2(500, 150), 8.3f * 1000);
            insertBall(BALL[19], new Vector2(600, 150), 8.6f * 1000);
            insertBall(BALL[20], new Vector2(160, 100), 8.9f * 1000);
            insertBall(BALL[21], new Vector2(300, 50), 9.2f * 1000);
            insertBall(BALL[22], new Vector2(500, 150), 9.5f * 1000);
            insertBall(BALL[23], new Vector2(700, 150), 10.2f * 1000);

            int i;
            int counter = 0;
            // empty is cleared before the recount, so it holds only on calls where all 24 balls
            // report hasBeenPlaced.
            empty = false;
            for (i = 0; i < totalballs; i++)
            {
                if (BALL[i].hasBeenPlaced())
                    counter++;
            }
            if (counter >= totalballs)
            {
                empty = true;
            }
            // Unlike the blow levels that stop at the mastery count, this one ends only when every
            // ball has appeared and none are active; blows never end it early.
            if (empty && activeballs < 1)
            {
                complete = true;
                TIME = 0;
            }
            return blows;
        }
    }
}
