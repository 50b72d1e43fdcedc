using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace AkimboPaddles
{
    /// <summary>
    /// This is a game component that implements IUpdateable.
    /// </summary>
    public class Level : Microsoft.Xna.Framework.GameComponent
    {
        protected const int NUMBALLS = 22;
        protected int level, theme, SCREENWIDTH, SCREENHEIGHT, gamemode;
        protected int totalballs, completionballs, masteryballs, ballsLost, blows;
        protected int completionblows, masteryblows;
        protected int activeballs;
        protected float TIME, timeLimit;
        protected bool complete, failed;
        protected Game game;
        public SpriteFont Font1;
        protected Ball item;
        protected bool empty;
        protected bool endurance;
        

        protected Rectangle frameSize;

        public Level(Game g)
            : base(g)
        {
            game = g;
            empty = false;
            endurance = false;
        }
        public Level()
            : base(null)
        {
        }




        public virtual void startScript()
        {
            //runs when the level is first initialized
        }
        public virtual float runScript(GameTime gameTime, Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT, float counterDisplay)
        {
            //runs every frame.
            return 0;
        }
        public int getLevel()
        {
            return level;
        }
        public void handleCollisions(Ball[] BALL, PaddleLeft LEFT, PaddleRight RIGHT)
        {
            
            int i;
            for (i = 0; i < NUMBALLS; i++)
            {
                if (RIGHT.collidesWith(BALL[i]))
                {
                    if(RIGHT.toggled() && BALL[i].isReadyToBounce())
                    {
                        BALL[i].bounce();
                        BALL[i].prepareforBounce();
                    }
                    else if(BALL[i].isReadyToBounce())
                    {

                        BALL[i].Release(RIGHT.getTheta(), RIGHT.getPower(), 2);
                        BALL[i].prepareforBounce();
                        blows++;
                        activeballs--;

                        Wav.spin.CreateInstance().Play();
                    }
                }
                if (LEFT.collidesWith(BALL[i]))
                {
                    if(LEFT.toggled() && BALL[i].isReadyToBounce())
                    {
                        BALL[i].bounce();
                        BALL[i].prepareforBounce();
                    }
                    else if(BALL[i].isReadyToBounce())
                    {
                        BALL[i].Release(LEFT.getTheta(), LEFT.getPower(), 1);
                        BALL[i].prepareforBounce();
                        blows++;
                        activeballs--;
                        
                        Wav.spin.CreateInstance().Play();
                    }
                }
            }
            for (int n = 0; n < NUMBALLS; n++)
            {
                for (int j = 0; j < NUMBALLS; j++)
                {
                    if (BALL[n].isInPlay() && BALL[j].isInPlay())
                    {
                        if (n != j)
                        {
                            if (BALL[n].collidesWith(BALL[j]))
                            {
                                BALL[n].bounce(BALL[j]);
                                BALL[j].prepareforBounce();
                                BALL[n].prepareforBounce();
                                Wav.creak.CreateInstance().Play();

                                if (!endurance)
                                {
                                    if (blows + ballsLost > masteryblows && !empty)
                                    {
                                        blows = 99999;
                                    }
                                    if (blows + ballsLost >= completionblows && failed == true)
                                    {
                                        blows = completionblows + 0;
                                        complete = true;
                                    }
                                }
                            }
                        }
                    }
                }
                if ((BALL[n].POS().X >= SCREENWIDTH || BALL[n].POS().X <= 0) && BALL[n].isInPlay())
                {
                    
                    if (endurance && BALL[n].POS().X >= SCREENWIDTH)
                    {
                        theme++;
                    }
                    if (endurance && BALL[n].POS().X <= 0)
                    {
                        theme--;
                    }
                    if (theme < 0)
                    {
                        theme = 3;
                    }
                    if (theme > 3)
                    {
                        theme = 0;
                    }

                    BALL[n].hitWall();
                    Wav.fall.CreateInstance().Play();
                    BALL[n].prepareforBounce();
                    BALL[n].resetTexture(theme);
                }
                if (BALL[n].POS().Y >= 600)
                {
                    
                    BALL[n].leavePlay();
                    if (gamemode == 3 && BALL[n].hasBeenPlaced())
                    {
                        
                        ballsLost++;
                        if(activeballs>0)
                        activeballs--;

                        if (!endurance)
                        {
                            if (ballsLost > totalballs - completionballs || (activeballs < 1 && empty))
                            {
                                blows = 9999999;
                                complete = true;

                            }
                            else if ((blows + ballsLost >= completionblows && empty == true) || (empty == true && activeballs < 1))
                            {
                                blows = completionblows + 0;
                                complete = true;
                                TIME = 0;
                            }
                            else if (Math.Min(masteryblows, totalballs - masteryballs) <= ballsLost)
                            {
                                blows = 9999999;
                            }
                        }

                    }
                    Wav.bell.CreateInstance().Play();
                }
            }
        }
        public bool isEmpty()
        {
            return empty;
        }


        public void draw(SpriteBatch spriteBatch, Vector2 SCREENSIZE, SpriteFont Font1, SpriteFont Font2, float counterDisplay)
        {
            SCREENWIDTH = (int)SCREENSIZE.X;
            SCREENHEIGHT = (int)SCREENSIZE.Y;
            if (endurance)
            {
                theme = Math.Abs(theme%4);
                if(theme == 0)
                {
                    frameSize.X = 0;
                }
                else if (theme == 1)
                {
                    frameSize.X = 125;
                }
                else if(theme == 2)
                {
                    frameSize.X = 250;
                }
                else if(theme == 3)
                {
                    frameSize.X = 375;
                }
            }
            else
            {
                theme = level % 4;
                if(level == 0)
                {
                    theme = 0;
                }
                if (theme == 0)
                {
                    frameSize.X = 525;
                }
                else if (theme == 1)
                {
                    frameSize.X = 650;
                }
                else if (theme == 2)
                {
                    frameSize.X = 775;
                }
                else if (theme == 3)
                {
                    frameSize.X = 900;
                }
            }

            frameSize.Y = 0;
            frameSize.Width = 125;
            frameSize.Height = 600;



            //draw grid:
            spriteBatch.Draw(
                    Loader.grid,
                    new Vector2(0,0),
                    frameSize,
                Microsoft.Xna.Framework.Graphics.Color.White,
                0,
                    new Vector2(0,0),
                1,
                    SpriteEffects.None,
                0);
            spriteBatch.DrawString(Font1, "" + (TIME / 1000 + "                           ").Substring(0, 5), new Vector2(30, 10), Color.Black);
            
            if (empty)
            {
                spriteBatch.DrawString(Font1, "-blows:" + (blows + (27 - totalballs) + ballsLost) + "      ", new Vector2(30, 580), Microsoft.Xna.Framework.Graphics.Color.Black);
                if (endurance)
                {
                    spriteBatch.DrawString(Font1, "Lost: " + ballsLost, new Vector2(730, 580), Microsoft.Xna.Framework.Graphics.Color.Black);
                }
            }
            else
            {
                spriteBatch.DrawString(Font1, "-blows:" + (blows + ballsLost) + "      ", new Vector2(30, 580), Microsoft.Xna.Framework.Graphics.Color.Black);

                if (endurance)
                {
                    spriteBatch.DrawString(Font1, "Placed: " + activeballs, new Vector2(730, 580), Microsoft.Xna.Framework.Graphics.Color.Black);
                }
            }
            if (blows + ballsLost >= completionblows && !endurance && completionblows!=0 && completionblows!=masteryblows)
            {
                spriteBatch.DrawString(Font1, "Victory...", new Vector2(235, 230), Color.Black,0.3f,Vector2.Zero,3,SpriteEffects.None,0);
            }
            else if (activeballs < 1 && !endurance && !(completionblows!=0 && completionblows != masteryblows) && level!=24)
            {
                if (empty)
                {
                    spriteBatch.DrawString(Font1, "Victory...", new Vector2(235, 230), Color.Black, 0.3f, Vector2.Zero, 3, SpriteEffects.None, 0);
                }
                else
                {
                    spriteBatch.DrawString(Font1, "Defeat...", new Vector2(245, 230), Color.Black, 0.3f, Vector2.Zero, 3, SpriteEffects.None, 0);
                }
            }
            
            
            if (counterDisplay != -1 && level == 0)
            {
                spriteBatch.DrawString(Font1, (""+counterDisplay), new Vector2(660, 80), Microsoft.Xna.Framework.Graphics.Color.Black, -.15708f, new Vector2(14, 260), 1.75f, SpriteEffects.None, 0);
            }
            
        }



        public void insertBall(Ball selectedBall, Vector2 insertPosition, float insertTime)
        {
            if (selectedBall.hasBeenPlaced() == false
                && TIME >= insertTime
                && TIME <= insertTime + 300)
            {
                selectedBall.insert(insertPosition);
            }
        }
    }
}
