/*
 * Scripts level 3, a 15-second timed level in game mode 1 and theme 1 with four balls, all four
 * for mastery and three for completion. On each call runScript advances TIME, passes spawn points
 * and times from 1.5 to 3.5 seconds to insertBall, and completes the level after 15000
 * milliseconds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace AkimboPaddles
{
    class Level3 : Level
    {
        public override void startScript()
        {
            empty = false;
            totalballs = 4;
            masteryballs = 4;
            completionballs = 3;
            activeballs = totalballs;
            complete = false;
            failed = false;
            TIME = 0;
        }
        public override float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            //define level properties
            level = 3;
            theme = 1;
            gamemode = 1;
            //advance and increment TIMER
            TIME += gameTime.ElapsedGameTime.Milliseconds;
            timeLimit = 15000;
            
            
            //create balls
            
            insertBall(BALL[0], new Vector2(250,100),1.5f*1000);
            insertBall(BALL[1], new Vector2(300,50),2*1000);
            insertBall(BALL[2], new Vector2(500,150),2.5f*1000);
            insertBall(BALL[3], new Vector2(200,150),3.5f*1000);
  
            if(TIME>timeLimit){
                complete = true;
                TIME = 0;
            }
            // Seconds left; for example, TIME 3000 returns 12.
            return (timeLimit-TIME)/1000;
        }
    }
}
