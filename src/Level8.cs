/*
 * Scripts an alternate-mode level of six balls, each given a fixed texture, released from 1.5 to
 * 7.5 seconds. Each frame returns the blow count. The level completes at 6 blows, or at 4 blows
 * once all balls are out and at most one is still active. With gamemode 2, Level.isFailed allows
 * only 2 balls lost without a blow.
 */
using Microsoft.Xna.Framework;

namespace AkimboPaddles
{
    class Level8 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 6;
            completionballs = 4;
            blows = 0;
            completionblows = 4;
            masteryblows = 6;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            level = 8;
            // Called on every frame, not once in startScript.
            BALL[0].resetTexture(1);
            BALL[1].resetTexture(3);
            BALL[2].resetTexture(2);
            BALL[3].resetTexture(3);
            BALL[4].resetTexture(2);
            BALL[5].resetTexture(1);

            theme = 0;
            gamemode = 2; //alternate mode
            TIME += gameTime.ElapsedGameTime.Milliseconds; //count elapsed time

            //BALL INSERTION SCRIPT
            insertBall(BALL[0], new Vector2(250, 100), 1500);
            insertBall(BALL[1], new Vector2(300, 50), 2000);
            insertBall(BALL[2], new Vector2(500, 150), 2500);
            insertBall(BALL[3], new Vector2(200, 150), 3500);
            insertBall(BALL[4], new Vector2(300, 50), 5500);
            insertBall(BALL[5], new Vector2(450, 250), 7500);

            int i;
            int total = 0;
            // Unlike the other counting loops here, empty is not cleared first, so once set it
            // stays true until startScript or resetScript clears it.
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

            // For example, 4 blows, 1 dropped and 1 still active with all placed: 4 >= 4, empty
            // holds and 1 < 2, so the level completes.
            if(blows >= masteryblows || (blows >= completionblows && empty && activeballs < 2))
            {
                complete = true;
                TIME = 0;
            }
            return blows;
        }
    }
}
