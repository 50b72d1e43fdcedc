/*
 * Holds the shared state and rules of a scripted level. Subclasses fill the ball counts and
 * targets in startScript, then runScript is called every frame to advance TIME, place balls and
 * set complete. Balls leave play through addBlow, which counts a blow, or loseBall, which does
 * not, and isFailed derives failure from those counters. TIME doubles as the started flag:
 * hasStarted tests it, and end, resetScript and finishing scripts zero it.
 */
using Microsoft.Xna.Framework;

namespace AkimboPaddles
{
    class Level
    {
        public int completionblows;
        public int masteryblows;
        public int blows;
        public int gamemode;
        public float timeLimit;
        public float TIME;
        public bool failed, complete;
        public int totalballs;
        public  int activeballs;
        public int masteryballs;
        public int completionballs;
        public int theme;
        public int ballsLost;
        public int level;
        public bool endurance;
        public bool empty;

        public int getMode()
        {
            return gamemode;
        }

        /// <summary>
        /// A blow also removes the ball from the active count, so blows plus balls dropped through
        /// loseBall always equals totalballs minus activeballs.
        /// </summary>
        public void addBlow()
        {
            blows += 1;
            activeballs -= 1;
        }

        public float getTimeLimit()
        {
            return timeLimit;
        }

        public int getTheme()
        {
            return theme;
        }

        public bool isCompleted()
        {
            return complete;
        }

        public bool isFailed()
        {
            if (gamemode < 2) //if it's an accumulation or endurance level
            {
                if (activeballs < completionballs) //if the number of balls is less than that to complete
                {
                    return true;
                }
            }
            else if (totalballs - activeballs - blows > totalballs - completionballs) //if the number of successful passes has gone beyond the required
            {
                return true;
            }
            return failed;
        }

        public void loseABall()
        {
            ballsLost += 1;
        }

        public float getActiveBalls()
        {
            return activeballs;
        }

        public float getMasteryBalls()
        {
            return masteryballs;
        }

        public float getBlows()
        {
            return blows;
        }

        public float getMasteryBlows()
        {
            return masteryblows;
        }

        /// <summary>
        /// Scans a fixed 30 entries, so the array must hold at least 30 balls whatever totalballs
        /// is.
        /// </summary>
        public float checkBalls(Ball[] BALL) //check real number of balls, in case one gets stuck somewhere
        {
            float realnum = 0;
            for (int i = 0; i < 30; i++)
            {
                if (BALL[i].isInPlay())
                {
                    realnum += 1;
                }
            }
            return realnum;
        }

        public void end()
        {
            TIME = 0;
        }

        public virtual void  startScript()
        {
        }

        /// <summary>
        /// Restores the run counters but keeps totalballs and the targets, so activeballs refills
        /// from whatever the last startScript set.
        /// </summary>
        public void resetScript()
        {
            empty = false;
            blows = 0;            
            activeballs = totalballs;
            failed = false;
            complete = false;
            TIME = 0;
            ballsLost = 0;
        }

        public float getTime()
        {
            return TIME;
        }

        public int getLevel()
        {
            return level;
        }

        public bool isEndurance()
        {
            return endurance;
        }

        public void loseBall()
        {
            activeballs -= 1;
        }

        public bool hasStarted()
        {
            if (TIME > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public virtual float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            return 0;
        }

        /// <summary>
        /// Starts drawing the spiral 500 ms ahead and inserts at insertionTime. For example, with
        /// 1500 the spiral shows from TIME 1000 and insertion is attempted from 1500 on, each frame
        /// until the ball reports it has been placed.
        /// </summary>
        public void insertBall(Ball BALL, Vector2 position, float insertionTime)
        {
            if (!BALL.hasBeenPlaced())
            {
                if (TIME >= insertionTime)
                {
                    BALL.insert(position);
                }
                if (TIME >= insertionTime - 500)
                {
                    BALL.drawSpiral(position);
                }
            }
        }
    }
}
