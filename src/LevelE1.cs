/*
 * An endurance level: startScript sets 30 total balls with mastery and completion counts of zero
 * and clears ballsLost, and every runScript call advances TIME, offers twenty balls to insertBall
 * every 3000 units from 3000 to 60000, ends the level as soon as ballsLost is above zero, and
 * returns elapsed seconds instead of time remaining.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AkimboPaddles
{
    class LevelE1 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 30;
            masteryballs = 0;
            completionballs = 0;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;

            // ballsLost must start at zero, because any positive value ends the level on the next
            // runScript call.
            ballsLost = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            level = 24;
            // endurance is set on every call, alongside level, theme and gamemode.
            endurance = true;

            theme = 0;
            gamemode = 0;
            TIME += gameTime.ElapsedGameTime.Milliseconds;
            // timeLimit is 0 and is never compared here; the level ends on ballsLost instead of on
            // time.
            timeLimit = 0;

            // Spawn positions have negative Y, unlike the other levels, and repeat a six-point
            // pattern of x values.
            insertBall(BALL[0], new Vector2(150, -100), 3000);
            insertBall(BALL[1], new Vector2(600, -150), 6000);
            insertBall(BALL[2], new Vector2(300, -150), 9000);
            insertBall(BALL[3], new Vector2(550, -100), 12000);
            insertBall(BALL[4], new Vector2(200, -150), 15000);
            insertBall(BALL[5], new Vector2(480, -150), 18000);
            insertBall(BALL[6], new Vector2(150, -100), 21000);
            insertBall(BALL[7], new Vector2(600, -150), 24000);
            insertBall(BALL[8], new Vector2(300, -150), 27000);
            insertBall(BALL[9], new Vector2(550, -100), 30000);
            insertBall(BALL[10], new Vector2(150, -100), 33000);
            insertBall(BALL[11], new Vector2(600, -150), 36000);
            insertBall(BALL[12], new Vector2(300, -150), 39000);
            insertBall(BALL[13], new Vector2(550, -100), 42000);
            insertBall(BALL[14], new Vector2(200, -150), 45000);
            insertBall(BALL[15], new Vector2(480, -150), 48000);
            insertBall(BALL[16], new Vector2(150, -100), 51000);
            insertBall(BALL[17], new Vector2(600, -150), 54000);
            insertBall(BALL[18], new Vector2(300, -150), 57000);
            insertBall(BALL[19], new Vector2(550, -100), 60000);

           

            // One lost ball is enough to end the run.
            if (ballsLost > 0)
            {
                complete = true;
                TIME = 0;
            }
            // Counts up: TIME 27000 returns 27; on the ending frame TIME was just zeroed, so it
            // returns 0.
            return TIME/1000;
        }
    }
}
