using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Xunit;

namespace LD32.Tests
{
    /// <summary>
    /// Each test runs the built game on the display in DISPLAY (Xvfb with openbox, as .ci/run
    /// starts them); most run it as a process, drive it with xdotool and read its stdout and the
    /// screen.
    /// </summary>
    public class PlayTests
    {
        static readonly byte[] Gray = { 128, 128, 128 }, Red = { 255, 0, 0 }, White = { 255, 255, 255 };

        [Fact]
        public void GameStartsFullscreenAndKeepsRunning()
        {
            using (RunningGame game = new RunningGame())
            {
                Thread.Sleep(2000);
                Assert.False(game.Process.HasExited);
                Assert.Equal(Gray, Screen(0, 0, 1, 1));
                Assert.Equal(Gray, Screen(1365, 767, 1, 1));
            }
        }

        [Fact]
        public void ClicksStepThroughTheFiveIntroPagesScoringNothing()
        {
            using (RunningGame game = new RunningGame())
            {
                for (int page = 0; page < 5; page++)
                {
                    Assert.Equal(Gray, Screen(545, 640, 1, 1));
                    Assert.True(ClickToNextPage(545, 640));
                }
                Assert.Equal(Red, Screen(545, 640, 1, 1));
                Assert.Empty(game.Lines);
            }
        }

        [Fact]
        public void ClickOnAnAnswerIsJudgedOnceAndPlayMovesOn()
        {
            using (RunningGame game = new RunningGame())
            {
                game.StartPlay();
                Click(612, 640);
                Assert.Empty(game.Lines);

                byte[] investigated = Screen(958, 440, 340, 28), solved = Screen(958, 500, 340, 28), unsolved = Screen(958, 530, 340, 28);
                Click(545, 640);
                string line = Assert.Single(game.WaitForLines(1));
                Assert.Contains(line, new[] { "v", "f" });
                Assert.NotEqual(investigated, Screen(958, 440, 340, 28));
                Assert.Equal(line == "v", !solved.AsSpan().SequenceEqual(Screen(958, 500, 340, 28)));
                Assert.Equal(line == "f", !unsolved.AsSpan().SequenceEqual(Screen(958, 530, 340, 28)));

                Click(545, 640);
                Assert.Equal(2, game.WaitForLines(2).Count);
            }
        }

        [Fact]
        public void EachSceneGetsABodyColourAndLoadsItsOwnAnswerImages()
        {
            using (Game1 game = new Game1())
            {
                game.RunOneFrame();
                Crime[] scenes = (Crime[])typeof(Game1).GetField("SCENE", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
                foreach (Crime scene in scenes)
                {
                    Assert.NotEqual(default(Color), scene.color_body);
                    Assert.All(scene.ANSWER, answer => Assert.Equal("Crime Scene/answer" + answer.name, answer.sprite_answer.Name));
                }
            }
        }

        [Fact]
        public void NoAnswerIsTakenOnceTheTimeHasRunOut()
        {
            using (RunningGame game = new RunningGame())
            {
                game.StartPlay();
                Thread.Sleep(4500);
                Click(545, 640);
                Assert.Empty(game.Lines);
            }
        }

        [Fact]
        public void AnswerUnderTheMouseIsTintedRed()
        {
            using (RunningGame game = new RunningGame())
            {
                game.StartPlay();
                Xdotool("mousemove 680 640");
                Thread.Sleep(300);
                Assert.Equal(White, Screen(545, 640, 1, 1));
                Assert.Equal(Red, Screen(680, 640, 1, 1));
                Assert.Equal(White, Screen(815, 640, 1, 1));
            }
        }

        [Fact]
        public void HoldingEscapeEndsTheGameWithExitCodeZero()
        {
            using (RunningGame game = new RunningGame())
            {
                Xdotool("keydown Escape");
                Thread.Sleep(150);
                Xdotool("keyup Escape");
                Assert.True(game.Process.WaitForExit(10000));
                Assert.Equal(0, game.Process.ExitCode);
            }
        }

        /// <summary>
        /// Holds the left button for about 150 ms, so that the game's once-a-frame read sees it.
        /// </summary>
        static void Click(int x, int y)
        {
            Xdotool("mousemove " + x + " " + y);
            Xdotool("mousedown 1");
            Thread.Sleep(150);
            Xdotool("mouseup 1");
            Thread.Sleep(250);
        }

        /// <summary>
        /// Infos.Draw turns the intro page on the click's edge, which Update sees; when the game
        /// catches up on a late frame with two Updates before one Draw, that edge is missed. So
        /// the page is clicked again, at most three times, until its text changes.
        /// </summary>
        static bool ClickToNextPage(int x, int y)
        {
            byte[] text = Screen(500, 120, 450, 420);
            for (int attempt = 0; attempt < 3; attempt++)
            {
                Click(x, y);
                if (!text.AsSpan().SequenceEqual(Screen(500, 120, 450, 420)))
                {
                    return true;
                }
            }
            return false;
        }

        static void Xdotool(string arguments)
        {
            Run("xdotool", arguments);
        }

        /// <summary>
        /// The screen's RGB bytes in a rectangle, read with ImageMagick's import.
        /// </summary>
        static byte[] Screen(int x, int y, int width, int height)
        {
            return Run("import", "-window root -crop " + width + "x" + height + "+" + x + "+" + y + " -depth 8 rgb:-");
        }

        static byte[] Run(string program, string arguments)
        {
            Assert.False(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")), "no DISPLAY: start Xvfb and openbox as .ci/run does");
            ProcessStartInfo info = new ProcessStartInfo(program, arguments) { RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            using (MemoryStream output = new MemoryStream())
            {
                process.StandardOutput.BaseStream.CopyTo(output);
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return output.ToArray();
            }
        }

        class RunningGame : IDisposable
        {
            public readonly Process Process;
            readonly List<string> lines = new List<string>();

            public RunningGame()
            {
                Xdotool("mousemove 100 700");
                ProcessStartInfo info = new ProcessStartInfo("dotnet", "LD32.dll") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardOutput = true };
                Process = Process.Start(info);
                Process.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
                Process.BeginOutputReadLine();
                // The window is up once the far corner of the screen shows the game's gray.
                for (int wait = 0; wait < 300 && !Screen(1365, 767, 1, 1).AsSpan().SequenceEqual(Gray); wait++)
                {
                    Thread.Sleep(100);
                }
                Thread.Sleep(500);
            }

            public List<string> Lines
            {
                get { lock (lines) return new List<string>(lines); }
            }

            /// <summary>
            /// Under Xvfb the line for a judged click sometimes comes in after Click's 250 ms
            /// pause, so this waits up to two seconds for the given number of lines.
            /// </summary>
            public List<string> WaitForLines(int count)
            {
                for (int wait = 0; wait < 20 && Lines.Count < count; wait++)
                {
                    Thread.Sleep(100);
                }
                return Lines;
            }

            /// <summary>
            /// Clicks beside the answer row through the five intro pages.
            /// </summary>
            public void StartPlay()
            {
                for (int page = 0; page < 5; page++)
                {
                    Assert.True(ClickToNextPage(100, 700));
                }
            }

            public void Dispose()
            {
                if (!Process.HasExited)
                {
                    Process.Kill(true);
                }
                Process.WaitForExit();
                Process.Dispose();
            }
        }
    }
}
