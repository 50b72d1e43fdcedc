/*
 * Checks the game rules that the jobs depend on by calling Level, Ball, paddle and Game1 methods
 * directly rather than through key presses. Each test starts from the main menu, takes the game's
 * own BALL array and paddles, and uses Start to make a level current and Run to advance its script
 * on the game thread. Private Game1 methods such as PaddleCatch or cleanupLevel are called through
 * the fixture's reflection helpers. Dispose removes every ball, puts the paddles back at their
 * saved angles and returns to state 1, so the next test, which shares the same Game1, starts
 * clean.
 */
using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace AkimboPaddles.Tests
{
    // the rules that the jobs rest on, each through the game's own objects
    [Collection("Game")]
    public class RuleTests : IDisposable
    {
        readonly GameFixture g;
        readonly Ball[] balls;
        readonly PaddleLeft left;
        readonly PaddleRight right;
        readonly float leftTheta, rightTheta;

        /// <summary>
        /// xUnit builds a new RuleTests for each test, so this runs before every test and saves the
        /// paddles' angles for Dispose.
        /// </summary>
        public RuleTests(GameFixture fixture)
        {
            g = fixture;
            g.MainMenu();
            balls = g.Get<Ball[]>("BALL");
            left = g.Get<PaddleLeft>("LEFT");
            right = g.Get<PaddleRight>("RIGHT");
            leftTheta = left.theta;
            rightTheta = right.theta;
        }

        public void Dispose()
        {
            foreach (Ball ball in balls) ball.remove();
            left.theta = leftTheta;
            right.theta = rightTheta;
            g.Set("gamestate", 1);
        }

        static Vector2 Velocity(Ball ball)
        {
            // Reads Ball's private velocity field; a ball just inserted reads Vector2.Zero.
            return (Vector2)typeof(Ball).GetField("velocity", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ball);
        }

        // a point on the paddles' circle, at PaddleLeft's and PaddleRight's own angle
        static Vector2 OnCircle(double theta, float radius = 500)
        {
            // The paddles' circle has centre (400, 50), with x measured leftward: theta = π/2 with
            // radius 500 gives (400, 550), straight below the centre.
            return new Vector2(400 - radius * (float)Math.Cos(theta), 50 + radius * (float)Math.Sin(theta));
        }

        Level Start(int n)
        {
            // Setting CURRENT_LEVEL makes Game1's own methods, called below by name, act on this
            // level.
            Level level = g.Get<LevelData>("LEVELS").getLevel(n);
            level.startScript();
            g.Set("CURRENT_LEVEL", level);
            return level;
        }

        void Run(Level level, int frames)
        {
            g.OnGameThread(() =>
            {
                for (int i = 0; i < frames; i++)
                {
                    // Each call advances the script by 16 ms, so 62.5 calls make one second.
                    level.runScript(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16)), balls, left, right, 0);
                }
            });
        }

        [Fact]
        public void IsFailed_TooFewBallsInModes0And1_TooManyLostInModes2And3()
        {
            // A Level0 fails on its second lost ball but not on its first.
            Level timed = new Level0();
            timed.startScript();
            timed.loseBall();
            Assert.False(timed.isFailed());
            timed.loseBall();
            Assert.True(timed.isFailed());

            // In gamemode 2 with two blows, two lost balls are tolerated and the third fails the
            // level.
            Level blows = new Level4();
            blows.startScript();
            blows.gamemode = 2;
            blows.addBlow();
            blows.addBlow();
            blows.loseBall();
            blows.loseBall();
            Assert.False(blows.isFailed());
            blows.loseBall();
            Assert.True(blows.isFailed());
        }

        [Fact]
        public void Scripts_CompleteOnTime_OnBlowsOrOneBallLeft_WhenEmptyAndNoBallActive_AndAtTheFirstLoss()
        {
            Level timed = Start(0);
            // 620 frames are 9.92 seconds and 630 are 10.08 seconds, so level 0's script completes
            // between them.
            Run(timed, 620);
            Assert.False(timed.isCompleted());
            Run(timed, 10);
            Assert.True(timed.isCompleted());
            // The levels insert into the same BALL array, so it is emptied before the next level
            // starts.
            foreach (Ball ball in balls) ball.remove();

            Level pairs = Start(4);
            // Reaching masteryblows completes the level on the very next frame.
            pairs.blows = pairs.masteryblows;
            Run(pairs, 1);
            Assert.True(pairs.isCompleted());
            pairs.startScript();
            Run(pairs, 250);
            Assert.True(pairs.empty);
            // Once the script is empty, the level completes only when a single active ball
            // remains.
            pairs.activeballs = 2;
            Run(pairs, 1);
            Assert.False(pairs.isCompleted());
            pairs.activeballs = 1;
            Run(pairs, 1);
            Assert.True(pairs.isCompleted());
            foreach (Ball ball in balls) ball.remove();

            // Level 15 is empty after 700 frames but completes only when no ball is active.
            Level burst = Start(15);
            Run(burst, 700);
            Assert.True(burst.empty);
            Assert.False(burst.isCompleted());
            burst.activeballs = 0;
            Run(burst, 1);
            Assert.True(burst.isCompleted());
            foreach (Ball ball in balls) ball.remove();

            // Level 24 runs 300 frames uncompleted and completes on the frame after its first lost
            // ball.
            Level endurance = Start(24);
            Run(endurance, 300);
            Assert.False(endurance.isCompleted());
            endurance.loseABall();
            Run(endurance, 1);
            Assert.True(endurance.isCompleted());
        }

        [Fact]
        public void Results_GiveMasteryForAllBallsKeptOrEnoughBlows()
        {
            g.Data = new Game1.GameData();
            Level kept = Start(1);
            Run(kept, 1);
            // State 100 with updated false lets the next Step record this level's results into
            // gameData.
            g.Set("gamestate", 100);
            g.Set("updated", false);
            kept.loseBall();
            g.Step();
            Assert.Equal(1, g.Data.L1);
            g.Set("updated", false);
            // Keeping masteryballs active raises L1 from 1 to 2; updated must be reset first,
            // since results are recorded only once per results screen.
            kept.activeballs = kept.masteryballs;
            g.Step();
            Assert.Equal(2, g.Data.L1);

            Level blows = Start(4);
            Run(blows, 1);
            g.Set("gamestate", 100);
            g.Set("updated", false);
            // completionblows earns 1 and masteryblows earns 2 for level 4.
            blows.blows = blows.completionblows;
            g.Step();
            Assert.Equal(1, g.Data.L4);
            g.Set("updated", false);
            blows.blows = blows.masteryblows;
            g.Step();
            Assert.Equal(2, g.Data.L4);
        }

        [Fact]
        public void UpdateGameData_KeepsTheBestResultAndTime_OncePerResults()
        {
            g.Data = new Game1.GameData();
            // Pairs of level and result: level 3 keeps 2 over a later 1, level 24 keeps 12 over a
            // later 5 and level 25 records 7.
            foreach (int[] result in new[] { new[] { 3, 2 }, new[] { 3, 1 }, new[] { 24, 12 }, new[] { 24, 5 }, new[] { 25, 7 } })
            {
                g.Set("updated", false);
                g.Call("updateGameData", result[0], result[1]);
            }
            Assert.Equal(2, g.Data.L3);
            Assert.Equal(12, g.Data.E1);
            Assert.Equal(7, g.Data.E2);
            // This call comes without resetting updated, and E2 stays 7.
            g.Call("updateGameData", 25, 9);
            Assert.Equal(7, g.Data.E2);
        }

        [Fact]
        public void CleanupLevel_RetriesOrLeaves_ForCampaignLevelSelectAndEndurance()
        {
            Level level = Start(2);
            Run(level, 100);
            Assert.Contains(balls, b => b.isInPlay());
            // In campaign, retrying lands on state 12, level 2's play state, removing every placed
            // ball and zeroing the level time; leaving goes to holdgamestate.
            g.Set("campaign", true);
            g.Set("holdgamestate", 13);
            g.Call("cleanupLevel", true);
            Assert.Equal(12, g.State);
            Assert.DoesNotContain(balls, b => b.hasBeenPlaced());
            Assert.Equal(0, level.getTime());
            g.Set("holdgamestate", 1);
            g.Call("cleanupLevel", false);
            Assert.Equal(1, g.State);

            // From level select, retrying goes to 10 + selectedstate, here 14; leaving goes to 5
            // in trial.
            g.Set("campaign", false);
            g.Set("selectedstate", 4);
            g.Call("cleanupLevel", true);
            Assert.Equal(14, g.State);
            g.Call("cleanupLevel", false);
            Assert.Equal(5, g.State);
            // Without trial, leaving a level-select level returns to level select (state 9).
            Guide.SimulateTrialMode = false;
            try
            {
                g.Call("cleanupLevel", false);
                Assert.Equal(9, g.State);
            }
            finally
            {
                Guide.SimulateTrialMode = true;
            }

            // For endurance level 25, both retrying and leaving go to state 7.
            Level endurance = Start(25);
            Run(endurance, 1);
            g.Call("cleanupLevel", true);
            Assert.Equal(7, g.State);
            g.Call("cleanupLevel", false);
            Assert.Equal(7, g.State);
        }

        [Fact]
        public void PaddleCatch_ThrowsBallsWithinTheAngleOfEitherPaddle_AndNoOthers()
        {
            Start(0);
            g.Set("Lrumble", 0f);
            // Balls 0.1 rad inside each paddle's angle are thrown at more than 7 pixels a frame;
            // balls 0.2 rad away keep zero velocity; the left catch sets Lrumble to 1.
            balls[0].insert(OnCircle(left.getTheta() + 0.1));
            balls[1].insert(OnCircle(right.getTheta() - 0.1));
            balls[2].insert(OnCircle(left.getTheta() + 0.2));
            balls[3].insert(OnCircle(right.getTheta() - 0.2));
            g.Call("PaddleCatch");
            Assert.True(Velocity(balls[0]).Length() > 7);
            Assert.True(Velocity(balls[1]).Length() > 7);
            Assert.Equal(Vector2.Zero, Velocity(balls[2]));
            Assert.Equal(Vector2.Zero, Velocity(balls[3]));
            Assert.Equal(1f, g.Get<float>("Lrumble"));
        }

        [Fact]
        public void BallsBurst_OnAPaddle_CountsABlow()
        {
            Level level = Start(15);
            // A ball at the left paddle's exact angle bursts and counts one blow; one 0.2 rad away
            // stays in play.
            balls[0].insert(OnCircle(left.getTheta()));
            balls[1].insert(OnCircle(left.getTheta() + 0.2));
            g.Call("BallsBurst");
            Assert.False(balls[0].isInPlay());
            Assert.True(balls[1].isInPlay());
            Assert.Equal(1, level.blows);
            Assert.Equal(29, level.activeballs);
        }

        [Fact]
        public void BallsAnnhiliate_OnlyBallsOfOneColour()
        {
            Level level = Start(4);
            // Both pairs lie 30 pixels apart, but only the pair of the same texture (1 and 1)
            // annihilates, adding 2 blows; the 1 and 2 pair stays.
            balls[0].insert(new Vector2(300, 200));
            balls[1].insert(new Vector2(330, 200));
            balls[2].insert(new Vector2(500, 200));
            balls[3].insert(new Vector2(530, 200));
            balls[0].resetTexture(1);
            balls[1].resetTexture(1);
            balls[2].resetTexture(1);
            balls[3].resetTexture(2);
            g.Call("BallsAnnhiliate");
            Assert.False(balls[0].isInPlay());
            Assert.False(balls[1].isInPlay());
            Assert.True(balls[2].isInPlay());
            Assert.True(balls[3].isInPlay());
            Assert.Equal(2, level.blows);
        }

        [Fact]
        public void Bumper_ThrowsUp_AndBallsPastRadius530AreLost()
        {
            Level level = Start(0);
            // One move starts the ball falling before bumperBounce; negative Y velocity means
            // upward on screen.
            balls[0].insert(new Vector2(400, 500));
            balls[0].move(new GameTime());
            g.Call("bumperBounce");
            Assert.True(Velocity(balls[0]).Y < 0);

            // At 1.2 rad, radius 520 stays in play and 540 is lost, taking activeballs to 2 and
            // ballsLost to 1.
            balls[1].insert(OnCircle(1.2, 520));
            balls[2].insert(OnCircle(1.2, 540));
            g.Call("checkForLosses");
            Assert.True(balls[1].isInPlay());
            Assert.False(balls[2].isInPlay());
            Assert.Equal(2, level.activeballs);
            Assert.Equal(1, level.ballsLost);
        }

        [Fact]
        public void Paddles_StopAtTheirAngleLimits()
        {
            double degree = Math.PI / 180;
            // A push of 100 in either direction is clamped in one move: the left paddle spans 50°
            // to 84° and the right 96° to 130°, both 34° wide and mirrored about 90° (50 + 130 =
            // 84 + 96 = 180).
            left.moveLeft(100);
            right.moveLeft(100);
            left.move(new GameTime());
            right.move(new GameTime());
            Assert.Equal(50 * degree, left.theta, 5);
            Assert.Equal(96 * degree, right.theta, 5);
            left.moveRight(100);
            right.moveRight(100);
            left.move(new GameTime());
            right.move(new GameTime());
            Assert.Equal(84 * degree, left.theta, 5);
            Assert.Equal(130 * degree, right.theta, 5);
        }

        [Fact]
        public void Balls_CollideWithin50InPlay_AndBounceAwayAtTheirSpeed()
        {
            // (100,100) to (130,140) is exactly 50 apart and collides; (100,151) is 51 apart and
            // doesn't; a ball out of play collides with nothing.
            balls[0].insert(new Vector2(100, 100));
            balls[1].insert(new Vector2(130, 140));
            balls[2].insert(new Vector2(100, 151));
            Assert.True(balls[0].collidesWith(balls[1]));
            Assert.False(balls[0].collidesWith(balls[2]));
            balls[1].leavePlay();
            Assert.False(balls[0].collidesWith(balls[1]));

            balls[1].insert(new Vector2(130, 140));
            // Spinning and moving the ball ten times sets the speed that bounce keeps.
            balls[0].setOmega(0.1f);
            for (int i = 0; i < 10; i++) balls[0].move(new GameTime());
            balls[0].setPOS(new Vector2(100, 100));
            balls[0].bounce(balls[1]);
            // (−0.42, −0.56) is 0.7 along the unit vector (−0.6, −0.8) from the other ball's
            // centre to this one; bounce halves omega from 0.1 to 0.05 and leaves the ball not
            // ready to bounce again.
            Assert.Equal(new Vector2(-0.42f, -0.56f), Velocity(balls[0]));
            Assert.Equal(0.05f, balls[0].getOmega(), 5);
            Assert.False(balls[0].isReadyToBounce());
        }
    }
}
