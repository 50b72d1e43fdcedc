/*
 * Scripts level 13, game mode 2, whose goal is counted in blows rather than time: startScript
 * zeroes blows and sets 6 for completion and 8 for mastery out of 8 balls. On each call runScript
 * reassigns every ball's texture theme, advances TIME, and gives insertBall the eight spawn points
 * and millisecond times. It then checks for the end and returns the blows count instead of a
 * countdown.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace AkimboPaddles
{
    class Level13 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 8;
            completionballs = 6;
            blows = 0;
            completionblows = 6;
            masteryblows = 8;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            //define level properties
            level = 13;
            BALL[0].resetTexture(3);
            BALL[1].resetTexture(0);
            BALL[2].resetTexture(1);
            BALL[3].resetTexture(2);
            BALL[4].resetTexture(0);
            BALL[5].resetTexture(1);
            BALL[6].resetTexture(3);
            BALL[7].resetTexture(2);
            theme = 1;
            gamemode = 2;
            //advance and increment TIMER
            TIME += gameTime.ElapsedGameTime.Milliseconds;
            //create balls
            insertBall(BALL[0], new Vector2(550, 100), 1500);
            insertBall(BALL[1], new Vector2(100, 50), 2000);
            insertBall(BALL[2], new Vector2(500, 150), 2500);
            insertBall(BALL[3], new Vector2(300, 150), 3500);
            insertBall(BALL[4], new Vector2(600, 50), 5500);
            insertBall(BALL[5], new Vector2(470, 250), 6500);
            insertBall(BALL[6], new Vector2(200, 50), 7500);
            insertBall(BALL[7], new Vector2(570, 250), 8500);


            //finish
            int i;
            int counter = 0;
            // empty turns true only when each of the first totalballs balls reports hasBeenPlaced,
            // which stays set after a ball falls out of play.
            for (i = 0; i < totalballs; i++)
            {
                if (BALL[i].hasBeenPlaced())
                    counter++;
            }
            if (counter >= totalballs)
            {
                empty = true;
            }
            // Finishes on reaching 8 blows, or once all balls have appeared and fewer than two
            // remain active; the timer resets either way.
            if (blows >= masteryblows || (activeballs < 2 && empty))
            {
                complete = true;
                TIME = 0;
            }
            return blows;
        }
    }
}
