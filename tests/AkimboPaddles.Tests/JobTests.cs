/*
 * Drives the real Game1 through the shared GameFixture, one test per job: each test presses keys
 * or feeds gamepad states frame by frame, then asserts on the game's private fields such as
 * gamestate, menuselection, paused and gameData. Every test begins with MainMenu or PlayType,
 * which recover the game from wherever the previous test left it. Tests that need the full game
 * flip Guide.SimulateTrialMode to false and restore it in a finally block, since all tests share
 * the one Game1 and the one static Guide. The state numbers asserted here are the game's own: 10 +
 * n plays level n, 50 + n comes just before it and 100 shows results.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AkimboPaddles.Tests
{
    // one test a job of ../shared/JOBS.md, each driving the real Game1 from the title or the main menu
    [Collection("Game")]
    public class JobTests
    {
        readonly GameFixture g;

        /// <summary>
        /// xUnit builds a new JobTests for each test but hands every one the same GameFixture of
        /// the "Game" collection, so any field a test changes outlives that test unless it is set
        /// back.
        /// </summary>
        public JobTests(GameFixture fixture)
        {
            g = fixture;
        }

        [Fact]
        public void Job01_StartAndTitle()
        {
            // The viewport is read after the fixture's first RunOneFrame, so the window is already
            // 800 by 600 before any test steps a frame.
            Assert.Equal(800, g.Game.GraphicsDevice.Viewport.Width);
            Assert.Equal(600, g.Game.GraphicsDevice.Viewport.Height);
            g.MainMenu();

            // back on the title, as the program starts, with no music yet
            SoundEffectInstance music = g.Get<SoundEffectInstance>("blackwings");
            // Stopping the music and forcing state 0 recreates the title as the program starts;
            // Step keeps the title, so only the Enter press can be what starts "blackwings".
            music.Stop();
            g.Set("gamestate", 0);
            g.Step();
            Assert.Equal(0, g.State);
            g.Press(Keys.Enter);
            Assert.Equal(1, g.State);
            Assert.Equal(SoundState.Playing, music.State);
        }

        [Fact]
        public void Job02_MainMenu()
        {
            g.MainMenu();
            g.Press(Keys.Up);
            // Up from the first entry stays at 1, and four Downs from 1 stop at 4, so in trial the
            // cursor is clamped to four entries and doesn't wrap.
            Assert.Equal(1, g.Get<int>("menuselection"));
            g.Press(Keys.Down, Keys.Down, Keys.Down, Keys.Down);
            Assert.Equal(4, g.Get<int>("menuselection"));
            // The states the four trial-menu entries open, in order; each is left with Escape so
            // the next MainMenu starts from state 1.
            int[] opens = { 8, 2, 3, 5 };
            for (int entry = 1; entry <= 4; entry++)
            {
                g.MainMenu();
                for (int i = 1; i < entry; i++) g.Press(Keys.Down);
                g.Press(Keys.Enter);
                Assert.Equal(opens[entry - 1], g.State);
                g.Press(Keys.Escape);
            }
            // With trial mode off, Up, three Downs and Enter reach state 6, which none of the four
            // trial entries opened.
            Guide.SimulateTrialMode = false;
            try
            {
                g.MainMenu();
                g.Press(Keys.Up, Keys.Down, Keys.Down, Keys.Down, Keys.Enter);
                Assert.Equal(6, g.State);
                g.Press(Keys.Escape);
            }
            finally
            {
                Guide.SimulateTrialMode = true;
            }
            Assert.Equal(1, g.State);
        }

        [Fact]
        public void Job03_ControlsAndCredits()
        {
            // Both keys are tried, since leaving state 2 and leaving state 4 must work with either
            // Enter or Escape.
            foreach (Keys leave in new[] { Keys.Enter, Keys.Escape })
            {
                g.MainMenu();
                g.Press(Keys.Down, Keys.Enter);
                Assert.Equal(2, g.State);
                g.Press(leave);
                Assert.Equal(1, g.State);
                // This path reaches state 4 through options, and leaving it returns to options
                // (state 3), not to the main menu.
                g.Press(Keys.Down, Keys.Down, Keys.Enter, Keys.Down, Keys.Down, Keys.Enter);
                Assert.Equal(4, g.State);
                g.Press(leave);
                Assert.Equal(3, g.State);
                g.Press(Keys.Escape);
            }
        }

        [Fact]
        public void Job04_Options()
        {
            g.MainMenu();
            g.Press(Keys.Down, Keys.Down, Keys.Enter);
            Assert.Equal(3, g.State);
            // The first options entry toggles sound: one Enter turns soundOn off and stops the
            // menu music.
            g.Press(Keys.Enter);
            Assert.False(g.Get<bool>("soundOn"));
            Assert.NotEqual(SoundState.Playing, g.Get<SoundEffectInstance>("blackwings").State);
            // With sound off, reaching state 8 must not start "blow", which Job07 and Job12 show
            // playing there while sound is on.
            g.Press(Keys.Escape, Keys.Enter, Keys.Down, Keys.Down, Keys.Enter);
            Assert.Equal(8, g.State);
            Assert.NotEqual(SoundState.Playing, g.Get<SoundEffectInstance>("blow").State);
            // The second Enter on the sound entry turns it back on and restarts "blackwings"; the
            // next two entries toggle rumbleOn and open state 4.
            g.Press(Keys.Escape, Keys.Down, Keys.Down, Keys.Enter, Keys.Enter);
            Assert.True(g.Get<bool>("soundOn"));
            Assert.Equal(SoundState.Playing, g.Get<SoundEffectInstance>("blackwings").State);
            g.Press(Keys.Down, Keys.Enter);
            Assert.False(g.Get<bool>("rumbleOn"));
            g.Press(Keys.Enter);
            Assert.True(g.Get<bool>("rumbleOn"));
            g.Press(Keys.Down, Keys.Enter);
            Assert.Equal(4, g.State);
            g.Press(Keys.Escape, Keys.Down, Keys.Down, Keys.Down, Keys.Enter);
            Assert.Equal(1, g.State);
        }

        [Fact]
        public void Job05_Exit()
        {
            g.MainMenu();
            g.Press(Keys.Down, Keys.Down, Keys.Down, Keys.Enter);
            Assert.Equal(5, g.State);
            g.Press(Keys.Escape);
            Assert.Equal(1, g.State);
            // _shouldExit is found on MonoGame's Game class through the fixture's Field fallback;
            // it stays false after Escape from state 5 and becomes true only after the confirming
            // Enter.
            Assert.False(g.Get<bool>("_shouldExit"));
            g.Press(Keys.Down, Keys.Down, Keys.Down, Keys.Enter, Keys.Enter);
            Assert.True(g.Get<bool>("_shouldExit"));
            // The exit request and suppressed drawing are cleared by hand so the Game1 that later
            // tests share keeps updating and drawing.
            g.Set("_shouldExit", false);
            g.Set("_suppressDraw", false);
            g.Set("gamestate", 1);
        }

        [Fact]
        public void Job06_Campaign()
        {
            g.PlayType(1);
            // PlayType(1) picks campaign, which shows state 90 with "trolls" playing before level
            // 0's state 50.
            Assert.Equal(90, g.State);
            Assert.Equal(SoundState.Playing, g.Get<SoundEffectInstance>("trolls").State);
            g.Press(Keys.Enter);
            Assert.Equal(50, g.State);
            g.Press(Keys.Enter);
            Assert.Equal(10, g.State);
            // 700 frames are about 11.7 seconds of game time, enough for the fixture's aiming to
            // reach level 0's results (state 100).
            g.Play(700);
            Assert.Equal(100, g.State);
            g.Press(Keys.Enter);
            Assert.Equal(51, g.State);
            g.Press(Keys.Enter);
            Assert.Equal(11, g.State);
            // Space pauses, Escape and Enter quit; from a campaign level this leads back to the
            // main menu.
            g.Press(Keys.Space, Keys.Escape, Keys.Enter);
            Assert.Equal(1, g.State);

            // the intro that level 5's results lead to, and the results of level 23
            g.Set("gamestate", 56);
            // From state 56 in trial, Enter goes to state 5, the same state the main menu's fourth
            // entry opens, rather than to level 6.
            g.Press(Keys.Enter);
            Assert.Equal(5, g.State);
            // State 33 plays level 23; campaign is set by hand because the state is jumped to
            // directly rather than reached through PlayType.
            g.Set("gamestate", 33);
            g.Set("campaign", true);
            g.Step();
            // Setting complete directly skips playing the level; after level 23's results in
            // campaign, Enter returns to the main menu instead of another level.
            g.Level.complete = true;
            g.Step();
            Assert.Equal(100, g.State);
            g.Press(Keys.Enter);
            Assert.Equal(1, g.State);
        }

        [Fact]
        public void Job07_LevelSelect()
        {
            g.PlayType(2);
            Assert.Equal(9, g.State);
            // From the corner PlayType moves the cursor to, Right then Down give selectedstate 7,
            // so one Down moves six entries further than one Right.
            g.Press(Keys.Right, Keys.Down, Keys.Enter);
            Assert.Equal(7, g.Get<int>("selectedstate"));
            Assert.True(g.Get<bool>("levelChoosing"));
            // In trial, confirming level 7 is refused: the game stays in level select and plays
            // "blow".
            g.Press(Keys.Enter);
            Assert.Equal(9, g.State);
            Assert.Equal(SoundState.Playing, g.Get<SoundEffectInstance>("blow").State);
            g.Press(Keys.Escape);
            Assert.False(g.Get<bool>("levelChoosing"));
            Guide.SimulateTrialMode = false;
            try
            {
                // Without trial, the same choice runs state 57 then 17, and the level object
                // reports level 7 once 30 frames have passed.
                g.Press(Keys.Enter, Keys.Enter);
                Assert.Equal(57, g.State);
                g.Press(Keys.Enter);
                Assert.Equal(17, g.State);
                g.Step(30);
                Assert.Equal(7, g.Level.getLevel());
                // Quitting a level entered from level select returns to level select (state 9),
                // not the main menu.
                g.Press(Keys.Space, Keys.Escape, Keys.Enter);
                Assert.Equal(9, g.State);
            }
            finally
            {
                Guide.SimulateTrialMode = true;
            }
            // Back in trial, Up moves from 7 to 1, and level 1 is allowed: three Enters reach
            // state 11.
            g.Press(Keys.Up, Keys.Enter, Keys.Enter, Keys.Enter);
            Assert.Equal(11, g.State);
            // In trial, quitting a level from level select leads to state 5 instead of state 9.
            g.Press(Keys.Space, Keys.Escape, Keys.Enter);
            Assert.Equal(5, g.State);
            // Escape clears levelChoosing before it leaves state 9, which takes one more Escape.
            g.Press(Keys.Escape, Keys.Enter, Keys.Down, Keys.Enter, Keys.Escape);
            Assert.False(g.Get<bool>("levelChoosing"));
            Assert.Equal(9, g.State);
            g.Press(Keys.Escape);
            Assert.Equal(8, g.State);
            g.Press(Keys.Escape);
        }

        [Fact]
        public void Job08_PlayingALevel()
        {
            g.PlayType(1);
            g.Press(Keys.Enter, Keys.Enter);
            PaddleLeft left = g.Get<PaddleLeft>("LEFT");
            PaddleRight right = g.Get<PaddleRight>("RIGHT");
            float l = left.theta, r = right.theta;
            // D raises the left paddle's theta and the Left key lowers the right one's; A and
            // Right undo them, so after the second pair each has moved back past its earlier
            // change.
            g.Hold(Keys.D, 5);
            g.Hold(Keys.Left, 5);
            Assert.True(left.theta > l + 0.1f);
            Assert.True(right.theta < r - 0.1f);
            g.Hold(Keys.A, 5);
            g.Hold(Keys.Right, 5);
            Assert.True(left.theta < l + 0.1f);
            Assert.True(right.theta > r - 0.1f);

            Ball first = g.Get<Ball[]>("BALL")[0];
            Assert.False(first.isInPlay());
            // 95 frames of 166667 ticks are about 1.58 seconds, by which time level 0 has put its
            // first ball in play at x 250.
            g.Step(95);
            Assert.True(first.isInPlay());
            Assert.Equal(1, g.Level.checkBalls(g.Get<Ball[]>("BALL")));
            Assert.Equal(250, first.POS().X);
            Assert.InRange(first.POS().Y, 100, 150);
            Assert.InRange(g.Get<float>("DISPLAY"), 8f, 8.5f);

            // the ball falls onto the left paddle and is thrown back up
            float lowest = 0;
            bool thrown = false;
            // Screen y grows downward, so "lowest" holds the largest y seen; the ball counts as
            // thrown once it is in play and 20 pixels above that point, with Play(1) aiming the
            // paddles at it each frame.
            for (int i = 0; i < 200 && !thrown; i++)
            {
                float y = first.POS().Y;
                g.Play(1);
                lowest = System.Math.Max(lowest, y);
                thrown = first.isInPlay() && first.POS().Y < lowest - 20;
            }
            Assert.True(thrown);
            // After the catch, level 0 still reports 3 active balls.
            Assert.Equal(3, g.Level.activeballs);
            g.Press(Keys.Space, Keys.Escape, Keys.Enter);
            Assert.Equal(1, g.State);
        }

        [Fact]
        public void Job09_LevelResults()
        {
            // Fresh GameData makes L0 zero, so the result recorded below comes only from this run.
            g.Data = new Game1.GameData();
            g.PlayType(2);
            g.Press(Keys.Enter, Keys.Enter, Keys.Enter);
            Assert.Equal(10, g.State);
            g.Play(700);
            Assert.Equal(100, g.State);
            g.Step();
            int kept = g.Level.activeballs;
            // The extra Step lets the results screen record the result: 2 when at least 3 balls
            // were kept, otherwise 1.
            Assert.Equal(kept >= 3 ? 2 : 1, g.Data.L0);
            // No save is requested in trial mode, even after a level is finished.
            Assert.False(g.Get<bool>("GameSaveRequested"));
            g.Press(Keys.Enter);
            Assert.Equal(9, g.State);
            g.Press(Keys.Escape, Keys.Escape, Keys.Escape);
        }

        [Fact]
        public void Job10_LevelFailure()
        {
            // the left paddle turned away from where level 0's balls fall
            g.PlayType(1);
            g.Press(Keys.Enter, Keys.Enter);
            // Holding A for 20 frames turns the left paddle away from where level 0's balls fall,
            // so 500 frames end in failure (state 99).
            g.Hold(Keys.A, 20);
            g.Step(500);
            Assert.Equal(99, g.State);
            // Enter on the failure screen retries the level, and Escape leaves; in campaign that
            // goes to the main menu and from level select back to state 9.
            g.Press(Keys.Enter);
            Assert.Equal(10, g.State);
            g.Step(500);
            Assert.Equal(99, g.State);
            g.Press(Keys.Escape);
            Assert.Equal(1, g.State);

            g.PlayType(2);
            g.Press(Keys.Enter, Keys.Enter, Keys.Enter);
            g.Hold(Keys.A, 20);
            g.Step(500);
            Assert.Equal(99, g.State);
            g.Press(Keys.Escape);
            Assert.Equal(9, g.State);
            g.Press(Keys.Escape, Keys.Escape);
        }

        [Fact]
        public void Job11_Pause()
        {
            g.PlayType(1);
            g.Press(Keys.Enter, Keys.Enter);
            g.Step(30);
            // 30 frames first, so the level's time has moved off zero before pausing.
            g.Press(Keys.Space);
            Assert.True(g.Get<bool>("paused"));
            float time = g.Level.getTime();
            g.Step(30);
            // The time read while paused must not change over 30 frames.
            Assert.Equal(time, g.Level.getTime());
            g.Press(Keys.Enter);
            Assert.False(g.Get<bool>("paused"));
            // Space both pauses and unpauses, so two presses leave the game running.
            g.Press(Keys.Space, Keys.Space);
            Assert.False(g.Get<bool>("paused"));

            // Escape while paused opens pauseState 1, and a second Escape returns to the pause
            // screen, still paused.
            g.Press(Keys.Space, Keys.Escape);
            Assert.Equal(1, g.Get<int>("pauseState"));
            g.Press(Keys.Escape);
            Assert.Equal(0, g.Get<int>("pauseState"));
            Assert.True(g.Get<bool>("paused"));
            // X then Enter from the pause screen leave the game in level 0, unpaused, with its
            // time below the value read earlier, so the level's time was reset.
            g.Press(Keys.X, Keys.Enter);
            Assert.Equal(10, g.State);
            Assert.False(g.Get<bool>("paused"));
            Assert.True(g.Level.getTime() < time);
            g.Press(Keys.Space, Keys.Escape, Keys.Enter);
            Assert.Equal(1, g.State);
        }

        [Fact]
        public void Job12_EnduranceGames()
        {
            g.PlayType(3);
            // In trial, the third play type is refused: state 8 stays and "blow" plays.
            Assert.Equal(8, g.State);
            Assert.Equal(SoundState.Playing, g.Get<SoundEffectInstance>("blow").State);
            g.Press(Keys.Escape);
            Guide.SimulateTrialMode = false;
            try
            {
                // Fresh data so E1 and E2 start at zero and the later asserts see only this run's
                // results.
                g.Data = new Game1.GameData();
                g.PlayType(3);
                Assert.Equal(7, g.State);
                g.Press(Keys.Enter);
                Assert.Equal(101, g.State);
                g.Press(Keys.Enter);
                Assert.Equal(34, g.State);
                // Space during state 34 doesn't pause.
                g.Press(Keys.Space);
                Assert.False(g.Get<bool>("paused"));
                g.Step(600);
                Assert.Equal(100, g.State);
                g.Step();
                // 600 frames end the endurance level in results, and the next Step records a value
                // between 4 and 8 in E1.
                Assert.InRange(g.Data.E1, 4, 8);
                g.Press(Keys.Enter);
                Assert.Equal(7, g.State);
                // Down picks the second endurance entry, which plays in state 35 and records a
                // positive E2.
                g.Press(Keys.Down, Keys.Enter, Keys.Enter);
                Assert.Equal(35, g.State);
                g.Step(600);
                g.Press(Keys.Enter);
                Assert.Equal(7, g.State);
                Assert.True(g.Data.E2 > 0);
                g.Press(Keys.Escape, Keys.Escape);
            }
            finally
            {
                Guide.SimulateTrialMode = true;
            }
        }

        [Fact]
        public void Job13_SavedProgress()
        {
            // The fixture points XDG_DATA_HOME at SaveFolder, and StorageDevice.OpenContainer
            // appends the container name, so the save lands at this path.
            string file = Path.Combine(g.SaveFolder, "AkimboPaddles", "savedata1.sav");
            Guide.SimulateTrialMode = false;
            try
            {
                g.MainMenu();
                // A few frames on the menu without trial mode clear savesDisabled, which Job14
                // shows set in trial.
                g.Step(3);
                Assert.False(g.Get<bool>("savesDisabled"));
                g.Data = new Game1.GameData();
                g.PlayType(2);
                g.Press(Keys.Enter, Keys.Enter, Keys.Enter);
                g.Play(700);
                Assert.Equal(100, g.State);
                // Reaching results sets GameSaveRequested; the next Step writes the file and
                // clears the flag.
                Assert.True(g.Get<bool>("GameSaveRequested"));
                g.Step();
                Assert.False(g.Get<bool>("GameSaveRequested"));
                Assert.True(File.Exists(file));
                int level0 = g.Data.L0;
                Assert.True(level0 > 0);
                g.Press(Keys.Enter, Keys.Escape, Keys.Escape, Keys.Escape);

                // a fresh start: the title, no device and empty game data
                g.Set("gamestate", 0);
                // Clearing result and DEVICE and the data makes the title act as a new start that
                // must find the device and reload the save.
                g.Set("result", null);
                g.Set("DEVICE", null);
                g.Data = new Game1.GameData();
                g.Step();
                // At the title, before Enter, saving is disabled again.
                Assert.True(g.Get<bool>("savesDisabled"));
                g.Press(Keys.Enter);
                g.Step();
                Assert.Equal(1, g.State);
                // After Enter and one more Step the main menu shows L0 restored from the file
                // written above.
                Assert.Equal(level0, g.Data.L0);
            }
            finally
            {
                Guide.SimulateTrialMode = true;
            }
        }

        [Fact]
        public void Job14_TrialAndPurchase()
        {
            g.MainMenu();
            g.Step();
            // Trial mode comes from SimulateTrialMode, which every test restores to true.
            Assert.True(Guide.IsTrialMode);
            Assert.True(g.Get<bool>("savesDisabled"));
            g.PlayType(2);
            // A level chosen further along the level-select grid is refused in trial, leaving the
            // game in state 9.
            g.Press(Keys.Down, Keys.Down, Keys.Right, Keys.Enter, Keys.Enter);
            Assert.Equal(9, g.State);
            g.Press(Keys.Escape, Keys.Escape, Keys.Down, Keys.Down, Keys.Enter);
            Assert.Equal(8, g.State);
            g.Press(Keys.Escape, Keys.Down, Keys.Down, Keys.Down, Keys.Enter);
            Assert.Equal(5, g.State);

            // The Xbox field makes AcceptMenuInput read the gamepad set by Pad; the finally block
            // turns it off again so later tests use keys.
            g.Set("Xbox", true);
            try
            {
                // X on state 5 returns to the main menu, and trial mode stays on, since
                // IsTrialMode only reads SimulateTrialMode.
                g.Pad(Buttons.X);
                g.Call("AcceptMenuInput");
                Assert.Equal(1, g.State);
                Assert.True(Guide.IsTrialMode);
            }
            finally
            {
                g.Set("Xbox", false);
            }
        }

        [Fact]
        public void Job15_Gamepad()
        {
            g.MainMenu();
            g.Set("Xbox", true);
            try
            {
                // Pad sets LASTPAD to an empty state each time, so every call counts as a fresh
                // press even when the same button repeats.
                g.Pad(Buttons.DPadDown);
                g.Call("AcceptMenuInput");
                Assert.Equal(2, g.Get<int>("menuselection"));
                // A left stick pushed up (y = 1) moves the cursor up like the D-pad.
                g.Pad(0, new Vector2(0, 1));
                g.Call("AcceptMenuInput");
                Assert.Equal(1, g.Get<int>("menuselection"));
                g.Pad(Buttons.A);
                g.Call("AcceptMenuInput");
                Assert.Equal(8, g.State);
                g.Pad(Buttons.Back);
                g.Call("AcceptMenuInput");
                Assert.Equal(1, g.State);
                g.Pad(Buttons.Start);
                g.Call("AcceptMenuInput");
                g.Pad(Buttons.Start);
                g.Call("AcceptMenuInput");
                Assert.Equal(90, g.State);
                g.Pad(Buttons.A);
                // Two A presses in AcceptTransitionInput move from state 90 through 50 to level 0.
                g.Call("AcceptTransitionInput");
                g.Pad(Buttons.A);
                g.Call("AcceptTransitionInput");
                Assert.Equal(10, g.State);
                // The 100 frames that bring level 0's first ball into play run with Xbox off.
                g.Set("Xbox", false);
                g.Step(100);
                g.Set("Xbox", true);

                PaddleLeft left = g.Get<PaddleLeft>("LEFT");
                PaddleRight right = g.Get<PaddleRight>("RIGHT");
                // Half tilt left gives omega 0.02 and full tilt right gives −0.04, both matching
                // 0.04 per full tilt with the sign of the stick.
                g.Pad(0, new Vector2(0.5f, 0), new Vector2(-1, 0));
                g.Call("AcceptInput");
                Assert.Equal(0.02f, left.omega, 4);
                Assert.Equal(-0.04f, right.omega, 4);
                left.omega = right.omega = 0;

                // the ball falls onto the left paddle, which rumbles
                Ball first = g.Get<Ball[]>("BALL")[0];
                float x = first.POS().X - 400;
                // The same angle as the fixture's Target: for the first ball, x = 250 − 400 =
                // −150, √(250000 − 22500) / −150 ≈ −3.18, so theta ≈ 1.27 rad, about 72.5°, inside
                // the left paddle's 50° to 84°.
                left.theta = (float)-System.Math.Atan(System.Math.Sqrt(500 * 500 - x * x) / x);
                g.Set("Lrumble", 0f);
                // PaddleCatch and move are called directly, at most 150 times, until the catch
                // sets Lrumble.
                for (int i = 0; i < 150 && g.Get<float>("Lrumble") == 0; i++)
                {
                    g.Call("PaddleCatch");
                    first.move(new GameTime());
                }
                Assert.Equal(1f, g.Get<float>("Lrumble"));

                // Start pauses during play, B in the pause screen opens pauseState 1 and A from
                // there leaves to state 5 unpaused.
                g.Pad(Buttons.Start);
                g.Call("AcceptInput");
                Assert.True(g.Get<bool>("paused"));
                g.Pad(Buttons.B);
                g.Call("AcceptPauseInput");
                Assert.Equal(1, g.Get<int>("pauseState"));
                g.Pad(Buttons.A);
                g.Call("AcceptPauseInput");
                Assert.Equal(5, g.State);
                Assert.False(g.Get<bool>("paused"));
            }
            finally
            {
                g.Set("Xbox", false);
            }
        }
    }
}
