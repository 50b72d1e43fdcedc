/*
 * Level 11 runs in gamemode 3, which has no time limit: startScript sets 30 balls and zeroes blows
 * against thresholds of 22 for completion and 30 for mastery, and each runScript call advances
 * TIME, offers all 30 balls to insertBall, then checks whether every ball has been placed and none
 * are still active before marking the level complete.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AkimboPaddles
{
    class Level11 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 30;
            completionballs = 22;

            // blows starts at zero here and runScript returns it, so this level reports a count
            // rather than a timer.
            blows = 0;
            completionblows = 22;
            masteryblows = 30;

            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            level = 11;
            theme = 3;
            gamemode = 3;
            TIME += gameTime.ElapsedGameTime.Milliseconds;
            // The third argument runs from 500 to 10900, in steps of 500 at first and 100 to 400
            // near the end.
            insertBall(BALL[0], new Vector2(100, 100), 500);
            insertBall(BALL[1], new Vector2(700, 50), 1000);
            insertBall(BALL[2], new Vector2(200, 150), 1500);
            insertBall(BALL[3], new Vector2(600, 150), 2000);
            insertBall(BALL[4], new Vector2(300, 50), 2500);
            insertBall(BALL[5], new Vector2(500, 250), 3000);
            insertBall(BALL[6], new Vector2(200, 100), 3500);
            insertBall(BALL[7], new Vector2(460, 50), 4000);
            insertBall(BALL[8], new Vector2(300, 150), 4400);
            insertBall(BALL[9], new Vector2(500, 150), 4800);
            insertBall(BALL[10], new Vector2(150, 100), 5200);
            insertBall(BALL[11], new Vector2(600, 50), 5600);
            insertBall(BALL[12], new Vector2(500, 150), 6000);
            insertBall(BALL[13], new Vector2(100, 150), 6400);
            insertBall(BALL[14], new Vector2(300, 50), 6800);
            insertBall(BALL[15], new Vector2(450, 250), 7200);
            insertBall(BALL[16], new Vector2(250, 100), 7600);
            insertBall(BALL[17], new Vector2(600, 50), 8000);
            insertBall(BALL[18], new Vector2(500, 150), 8300);
            insertBall(BALL[19], new Vector2(200, 150), 8600);
            insertBall(BALL[20], new Vector2(450, 100), 8900);
            insertBall(BALL[21], new Vector2(300, 50), 9200);
            insertBall(BALL[22], new Vector2(500, 150), 9500);
            insertBall(BALL[23], new Vector2(200, 150), 9800);
            insertBall(BALL[24], new Vector2(100, 50), 9900);
            insertBall(BALL[25], new Vector2(460, 50), 10000);
            insertBall(BALL[26], new Vector2(250, 100), 10100);
            insertBall(BALL[27], new Vector2(100, 50), 10300);
            insertBall(BALL[28], new Vector2(500, 50), 10600);
            insertBall(BALL[29], new Vector2(600, 50), 10900);


            int x;
            int z = 0;
            // empty is cleared on every call and recomputed, so it reflects only the current state
            // of the balls.
            empty = false;
            // Counts balls whose hasBeenPlaced() is true among the first totalballs entries, so
            // BALL must hold at least 30 entries.
            for (x = 0; x < totalballs; x++)
            {
                if (BALL[x].hasBeenPlaced()) z++;
            }
            // With 30 balls, empty becomes true only when all 30 report placed; 29 leaves it
            // false.
            if (z >= totalballs) empty = true;


            // Both conditions are needed: all balls placed and activeballs below 1, a field this
            // file sets only in startScript.
            if (empty && activeballs < 1)
            {
                complete = true;
                TIME = 0;
            }
            // The return value is blows and not a time, unlike the timed levels.
            return blows;
        }
    }
}
