using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using AkimboPaddles;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AkimboPaddles.Tests
{
    /// <summary>
    /// Every class marked [Collection("Game")] shares the one GameFixture instance that xUnit
    /// builds for this collection.
    /// </summary>
    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }

    // One Game1 for the whole run, owned by one thread, since its GL context and OpenAL allow
    // only one game a process. Keys go through MonoGame's own keyboard list, and each frame runs
    // Update, BeginDraw, Draw and EndDraw at 60 frames a second, as Game.Tick would.
    public sealed class GameFixture
    {
        /// <summary>
        /// Includes NonPublic and Static so that private fields of Game1 and MonoGame, such as
        /// Keyboard._keys, can be reached.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        /// <summary>
        /// 166667 ticks is 16.6667 ms, one sixtieth of a second. ElapsedGameTime.Milliseconds reads
        /// 16, so level timers gain 16 ms a frame and 60 frames count 960 ms.
        /// </summary>
        readonly TimeSpan frame = TimeSpan.FromTicks(166667);
        TimeSpan total;
        List<Keys> keys;

        public Game1 Game;
        public readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "akimbo-tests-" + Guid.NewGuid().ToString("N"));

        public GameFixture()
        {
            // Set before the game is built. Job13 looks for the save file under this folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SaveFolder);
            Thread thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
            // The consuming loop never ends, as nothing completes the queue; a background thread
            // lets the process exit regardless.
            thread.IsBackground = true;
            thread.Start();
            OnGameThread(() =>
            {
                Game = new Game1();
                // RunOneFrame initializes the game before any test drives it frame by frame.
                Game.RunOneFrame();
                // Throws here if MonoGame's private field is renamed or absent.
                keys = (List<Keys>)typeof(Keyboard).GetField("_keys", Any).GetValue(null);
            });
        }

        /// <summary>
        /// Blocks until the action has run on the game thread. Calling it from inside such an
        /// action would wait on its own queue forever.
        /// </summary>
        public void OnGameThread(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    done.Set();
                });
                done.Wait();
            }
            // Rethrown on the caller's thread so that failed assertions inside the action fail the
            // test, with the original as the inner exception.
            if (error != null) throw new Exception("on the game thread", error);
        }

        public void Step(int frames = 1)
        {
            OnGameThread(() =>
            {
                // A frames value of zero or less runs nothing.
                for (int i = 0; i < frames; i++)
                {
                    total += frame;
                    GameTime time = new GameTime(total, frame);
                    Call("Update", time);
                    Call("BeginDraw");
                    Call("Draw", time);
                    Call("EndDraw");
                }
            });
        }

        // presses and releases each key in turn, a frame down and a frame up
        public void Press(params Keys[] sequence)
        {
            foreach (Keys key in sequence)
            {
                keys.Add(key);
                Step();
                keys.Remove(key);
                Step();
            }
        }

        /// <summary>
        /// Adds the key even if it is already down. Remove then takes out only one copy, so a key
        /// set by Down stays down.
        /// </summary>
        public void Hold(Keys key, int frames)
        {
            keys.Add(key);
            Step(frames);
            keys.Remove(key);
        }

        public void Down(Keys key, bool down)
        {
            // Unlike Hold, this never adds a duplicate. It takes effect at the next Step.
            if (down && !keys.Contains(key)) keys.Add(key);
            if (!down) keys.Remove(key);
        }

        // hands the game's input methods a gamepad whose button or sticks were just pressed
        public void Pad(Buttons button, Vector2 leftStick = default(Vector2), Vector2 rightStick = default(Vector2))
        {
            // Only fields are set here; no frame runs, and the caller invokes the input method
            // itself.
            Set("LASTPAD", new GamePadState());
            Set("PAD", new GamePadState(leftStick, rightStick, 0, 0, button));
        }

        public object Call(string method, params object[] args)
        {
            // Looks the method up by name alone, so an overloaded name throws
            // AmbiguousMatchException.
            return typeof(Game1).GetMethod(method, Any).Invoke(Game, args);
        }

        public T Get<T>(string field)
        {
            return (T)Field(field).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            Field(field).SetValue(Game, value);
        }

        static FieldInfo Field(string name)
        {
            // Falls back to Game's own fields, such as _shouldExit. A name found on neither
            // returns null, and Get or Set then throws.
            return typeof(Game1).GetField(name, Any) ?? typeof(Microsoft.Xna.Framework.Game).GetField(name, Any);
        }

        public int State
        {
            get { return Get<int>("gamestate"); }
        }

        internal Level Level
        {
            get { return Get<Level>("CURRENT_LEVEL"); }
        }

        public Game1.GameData Data
        {
            get { return Get<Game1.GameData>("gameData"); }
            set { Set("gameData", value); }
        }

        // where a player starts: the main menu, with the cursor on its first entry
        public void MainMenu()
        {
            keys.Clear();
            Set("Xbox", false);
            // Only states other than the title (0) and the main menu (1) need resetting.
            if (State != 0 && State != 1)
            {
                // a test that failed midway left the game elsewhere
                foreach (Ball ball in Get<Ball[]>("BALL")) ball.remove();
                if (Level != null) Level.resetScript();
                Set("paused", false);
                Set("pauseState", 0);
                Set("levelChoosing", false);
                Set("gamestate", 1);
            }
            Step();
            // From the title, Enter leads to the main menu.
            if (State == 0) Press(Keys.Enter);
            Assert.Equal(1, State);
            Set("menuselection", 1);
        }

        // from the main menu: play type, then campaign, level select or endurance
        public void PlayType(int entry)
        {
            MainMenu();
            Press(Keys.Enter);
            for (int i = 1; i < entry; i++) Press(Keys.Down);
            Press(Keys.Enter);
            if (State == 9) Press(Keys.Up, Keys.Up, Keys.Up, Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.Left);
        }

        // plays the current level with both paddles turned toward the ball that falls closest to them
        public void Play(int frames)
        {
            // Stops early once the state leaves 10–49, the range of playing states, e.g. on
            // results (100) or failure (99).
            for (int i = 0; i < frames && State > 9 && State < 50; i++)
            {
                PaddleLeft left = Get<PaddleLeft>("LEFT");
                PaddleRight right = Get<PaddleRight>("RIGHT");
                Aim(left.theta, Target(true), Keys.A, Keys.D);
                Aim(right.theta, Target(false), Keys.Left, Keys.Right);
                Step();
            }
            foreach (Keys key in new[] { Keys.A, Keys.D, Keys.Left, Keys.Right }) Down(key, false);
        }

        void Aim(float theta, double target, Keys decrease, Keys increase)
        {
            // A 0.02 rad dead band keeps the paddle from flicking back and forth around its
            // target. NaN releases both keys.
            Down(decrease, !double.IsNaN(target) && target < theta - 0.02);
            Down(increase, !double.IsNaN(target) && target > theta + 0.02);
        }

        // PaddleCatch's own angle of the point where a ball, falling straight, meets the paddles' circle
        double Target(bool leftSide)
        {
            // lowest keeps the largest Y seen, which is the ball lowest on the screen.
            double best = double.NaN, lowest = double.MinValue;
            foreach (Ball ball in Get<Ball[]>("BALL"))
            {
                float x = ball.POS().X - 400, y = ball.POS().Y - 50;
                // Beyond |x| 500, a falling ball never meets the circle of radius 500 centred at
                // (400, 50).
                if (!ball.isInPlay() || (x < 0) != leftSide || Math.Abs(x) >= 500 || y <= lowest) continue;
                lowest = y;
                // For a ball at X 250: x = −150, √(250000 − 22500) ≈ 477, and −atan(477 / −150) ≈
                // 1.266 rad (72.5°), where the left paddle sits at X 250. On the right, X 550
                // gives π − 1.266 ≈ 1.875 rad.
                double meet = -Math.Atan(Math.Sqrt(500 * 500 - x * x) / x);
                best = leftSide ? meet : Math.PI + meet;
            }
            return best;
        }
    }
}
