/*
 * Scripts level 4, a blows level in game mode 2 with four balls alternating textures 0 and 1, 2
 * blows for completion and 4 for mastery. On each call runScript reapplies the textures, advances
 * TIME, and passes insertBall the spawn points and times from 1.5 to 3.5 seconds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace AkimboPaddles
{
    class Level4 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 4;
            completionballs = 2;
            blows = 0;
            completionblows = 2;
            masteryblows = 4;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            //define level properties
            level = 4;
            BALL[0].resetTexture(0);
            BALL[1].resetTexture(1);
            BALL[2].resetTexture(0);
            BALL[3].resetTexture(1);
            theme = 1;
            gamemode = 2;
            //advance and increment TIMER
            TIME += gameTime.ElapsedGameTime.Milliseconds;
            //create balls

            insertBall(BALL[0], new Vector2(250, 100), 1500);
            insertBall(BALL[1], new Vector2(300, 50), 2000);
            insertBall(BALL[2], new Vector2(500, 150), 2500);
            insertBall(BALL[3], new Vector2(200, 150), 3500);
           

            //finish
            int i;
            int counter = 0;
            // Once all four balls have appeared, empty stays true, since nothing in runScript
            // clears it.
            for (i = 0; i < totalballs; i++)
            {
                if (BALL[i].hasBeenPlaced())
                    counter++;
            }
            if (counter >= totalballs)
            {
                empty = true;
            }
            // Ends at 4 blows, or after all balls have appeared with fewer than two still active;
            // the blows count is returned.
            if (blows >= masteryblows||(activeballs<2&&empty))
            {
                complete = true;
                TIME = 0;
            }
            return blows;
        }
    }
}
