/*
 * Scripts an endurance level of thirty balls. startScript sets the counts and targets, and each
 * runScript call advances the clock, releases balls at fixed times from 0.5 to 11.2 seconds, and
 * marks the level complete once every ball is placed and none remain active. The value returned
 * each frame is the blow count. Since gamemode is 3, Level.isFailed allows 30 - 22 = 8 balls to
 * leave without a blow before failing.
 */
using Microsoft.Xna.Framework;

namespace AkimboPaddles
{
    class Level15 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 30;
            completionballs = 22;
            blows = 0;
            completionblows = 22;
            masteryblows = 28;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            // Level, theme and mode are assigned on every frame rather than in startScript, so
            // they hold their earlier values until the first runScript call.
            level = 15;
            theme = 0;
            gamemode = 3; //endurance mode
            // Milliseconds is the sub-second part of the frame's elapsed time, so each frame adds
            // 0 to 999.
            TIME += gameTime.ElapsedGameTime.Milliseconds; //count elapsed time

            //BALL INSERTION SCRIPT
            insertBall(BALL[0], new Vector2(500, 100), 500);
            insertBall(BALL[1], new Vector2(100, 50), 1000);
            insertBall(BALL[2], new Vector2(200, 150), 1500);
            insertBall(BALL[3], new Vector2(600, 150), 2000);
            insertBall(BALL[4], new Vector2(700, 50), 2500);
            insertBall(BALL[5], new Vector2(300, 250), 3000);
            insertBall(BALL[6], new Vector2(600, 100), 3500);
            insertBall(BALL[7], new Vector2(200, 50), 4000);
            insertBall(BALL[8], new Vector2(100, 150), 4400);
            insertBall(BALL[9], new Vector2(500, 150), 4500);
            insertBall(BALL[10], new Vector2(600, 100), 5200);
            insertBall(BALL[11], new Vector2(700, 50), 5600);
            insertBall(BALL[12], new Vector2(200, 150), 6000);
            insertBall(BALL[13], new Vector2(300, 150), 6400);
            insertBall(BALL[14], new Vector2(200, 50), 6800);
            insertBall(BALL[15], new Vector2(100, 100), 7200);
            insertBall(BALL[16], new Vector2(600, 100), 7600);
            insertBall(BALL[17], new Vector2(200, 100), 8000);
            insertBall(BALL[18], new Vector2(500, 100), 8300);
            insertBall(BALL[19], new Vector2(600, 100), 8600);
            insertBall(BALL[20], new Vector2(700, 100), 8900);
            insertBall(BALL[21], new Vector2(300, 100), 9200);
            insertBall(BALL[22], new Vector2(600, 100), 9500);
            insertBall(BALL[23], new Vector2(200, 100), 9900);
            insertBall(BALL[24], new Vector2(300, 100), 10200);
            insertBall(BALL[25], new Vector2(500, 100), 10400);
            insertBall(BALL[26], new Vector2(600, 100), 10600);
            insertBall(BALL[27], new Vector2(200, 100), 10800);
            insertBall(BALL[28], new Vector2(700, 100), 11000);
            insertBall(BALL[29], new Vector2(100, 100), 11200);

            int i;
            int total = 0;
            // Recomputed from scratch each frame, so empty turns true only once all thirty balls
            // report being placed.
            empty = false;
            for (i = 0; i < totalballs; i++)
            {
                if (BALL[i].hasBeenPlaced())
                {
                    total += 1;
                }
            }
            if (total >= totalballs)
            {
                empty = true;
            }

            // Zeroing TIME on completion also makes hasStarted report false.
            if((empty) && (activeballs < 1))
            {
                complete = true;
                TIME = 0;
            }
            return blows;
        }
    }
}
