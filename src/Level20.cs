/*
 * Level 20 runs in gamemode 3 with no time limit: startScript sets 30 balls and zeroes blows
 * against a completion threshold of 28 and a mastery threshold of 30, and every runScript call
 * advances TIME, offers all 30 balls to insertBall, recounts the placed balls, and marks the level
 * complete once every ball is placed and activeballs has dropped below 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AkimboPaddles
{
    class Level20 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 30;
            completionballs = 28;

            // blows is reset here because runScript returns it as this level's counter.
            blows = 0;
            // Completion needs 28 of 30 here, a tighter margin than Level 11's 22.
            completionblows = 28;
            masteryblows = 30;

            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            level = 20;
            theme = 2;
            gamemode = 3;
            TIME += gameTime.ElapsedGameTime.Milliseconds;
            // Spawn points come from five fixed positions, (100,0), (200,50), (300,100),
            // (500,100), (600,50) and (700,0), with the third argument rising from 500 to 9200.
            insertBall(BALL[0],  new Vector2(700,0), 500);
            insertBall(BALL[1],  new Vector2(100,0), 800);
            insertBall(BALL[2],  new Vector2(200,50), 1100);
            insertBall(BALL[3],  new Vector2(600,50), 2000);
            insertBall(BALL[4],  new Vector2(500,100), 2100);
            insertBall(BALL[5],  new Vector2(300,100), 2500);
            insertBall(BALL[6],  new Vector2(600,50), 3500);
            insertBall(BALL[7],  new Vector2(200,50), 3700);
            insertBall(BALL[8],  new Vector2(700,0), 3900);
            insertBall(BALL[9],  new Vector2(100,0), 4000);
            insertBall(BALL[10],  new Vector2(600,50), 4100);
            insertBall(BALL[11],  new Vector2(200,50), 4300);
            insertBall(BALL[12],  new Vector2(700,0), 4700);
            insertBall(BALL[13],  new Vector2(300,100), 5000);
            insertBall(BALL[14],  new Vector2(600,50), 5200);
            insertBall(BALL[15],  new Vector2(500,100), 5500);
            insertBall(BALL[16],  new Vector2(200,50), 5800);
            insertBall(BALL[17],  new Vector2(300,100), 6000);
            insertBall(BALL[18],  new Vector2(200,50), 6300);
            insertBall(BALL[19],  new Vector2(600,50), 6600);
            insertBall(BALL[20],  new Vector2(700,0), 6900);
            insertBall(BALL[21],  new Vector2(100,0), 7200);
            insertBall(BALL[22],  new Vector2(600,50), 7500);
            insertBall(BALL[23],  new Vector2(200,50), 7900);
            insertBall(BALL[24],  new Vector2(300,100), 8200);
            insertBall(BALL[25],  new Vector2(500,100), 8400);
            insertBall(BALL[26],  new Vector2(600,50), 8600);
            insertBall(BALL[27],  new Vector2(200,50), 8800);
            insertBall(BALL[28],  new Vector2(100,0), 9000);
            insertBall(BALL[29],  new Vector2(700,0), 9200);

            
            int x;
            int z = 0;
            // Reset on every call so that a stale true from an earlier frame cannot survive.
            empty = false;
            // Only the first totalballs entries of BALL are checked, so the array must hold at
            // least 30.
            for (x = 0; x < totalballs; x++)
            {
                if (BALL[x].hasBeenPlaced()) z++;
            }
            // For example, 30 placed balls set empty, while 29 do not.
            if (z >= totalballs) empty = true;


            // The level ends only when every ball has been placed and none is still active; TIME
            // is then zeroed.
            if (empty && activeballs < 1)
            {
                complete = true;
                TIME = 0;
            }
            // Returns blows, which this file only zeroes in startScript.
            return blows;
        }
    }
}
