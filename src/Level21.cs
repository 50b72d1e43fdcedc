/*
 * Level 21 runs in gamemode 3 with no time limit: startScript sets 30 balls and zeroes blows
 * against 28 for completion and 30 for mastery, and each runScript call advances TIME, offers all
 * 30 balls to insertBall on a denser schedule than Level 20, counts how many have been placed, and
 * marks the level complete once all are placed and activeballs is below 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AkimboPaddles
{
    class Level21 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 30;
            completionballs = 28;

            blows = 0;
            completionblows = 28;
            masteryblows = 30;

            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            level = 21;
            theme = 0;
            gamemode = 3;
            TIME += gameTime.ElapsedGameTime.Milliseconds;
            // The third argument runs from 100 to 5800, about half Level 20's span for the same 30
            // balls, with gaps as short as 100.
            insertBall(BALL[0], new Vector2(100, 0), 100);
            insertBall(BALL[1], new Vector2(200, 50), 300);
            insertBall(BALL[2], new Vector2(500, 100), 700);
            insertBall(BALL[3], new Vector2(600, 50), 1000);
            insertBall(BALL[4], new Vector2(700, 0), 1100);
            insertBall(BALL[5], new Vector2(300, 100), 1300);
            insertBall(BALL[6], new Vector2(200, 50), 1400);
            insertBall(BALL[7], new Vector2(100, 0), 1700);
            insertBall(BALL[8], new Vector2(200, 50), 1900);
            insertBall(BALL[9], new Vector2(600, 50), 2200);
            insertBall(BALL[10], new Vector2(500, 100), 2400);
            insertBall(BALL[11], new Vector2(600, 50), 2500);
            insertBall(BALL[12], new Vector2(300, 100), 2700);
            insertBall(BALL[13], new Vector2(200, 50), 3000);
            insertBall(BALL[14], new Vector2(700, 0), 3200);
            insertBall(BALL[15], new Vector2(600, 100), 3300);
            insertBall(BALL[16], new Vector2(100, 0), 3400);
            insertBall(BALL[17], new Vector2(200, 50), 3500);
            insertBall(BALL[18], new Vector2(500, 100), 3700);
            insertBall(BALL[19], new Vector2(600, 50), 3900);

            // The second group of ten, BALL[20] to BALL[29], continues the same rising sequence
            // from 4100.
            insertBall(BALL[20], new Vector2(100, 0), 4100);
            insertBall(BALL[21], new Vector2(200, 50), 4200);
            insertBall(BALL[22], new Vector2(300, 100), 4500);
            insertBall(BALL[23], new Vector2(500, 100), 4900);
            insertBall(BALL[24], new Vector2(600, 50), 5200);
            insertBall(BALL[25], new Vector2(700, 0), 5400);
            insertBall(BALL[26], new Vector2(600, 50), 5500);
            insertBall(BALL[27], new Vector2(200, 50), 5600);
            insertBall(BALL[28], new Vector2(100, 0), 5700);
            insertBall(BALL[29], new Vector2(500, 100), 5800);

            
            int x;
            int z = 0;
            // Cleared on every call before the recount, so empty holds only while every ball
            // reports placed.
            empty = false;
            // z counts balls where hasBeenPlaced() is true; the loop reads BALL[0] to
            // BALL[totalballs - 1].
            for (x = 0; x < totalballs; x++)
            {
                if (BALL[x].hasBeenPlaced()) z++;
            }
            // Only a full count of 30 sets empty; z can never exceed totalballs.
            if (z >= totalballs) empty = true;


            // Completion needs both every ball placed and activeballs under 1.
            if (empty && activeballs < 1)
            {
                complete = true;
                TIME = 0;
            }
            // blows is returned as the level's on-screen counter value.
            return blows;
        }
    }
}
