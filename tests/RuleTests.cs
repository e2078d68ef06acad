/*
 * Tests the game's answer picking and its countdown by calling Crime and Infos directly, with no
 * window or display.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Xunit;

namespace LD32.Tests
{
    /// <summary>
    /// The rules the play rests on, called directly on the game's classes.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void EveryCrimeHoldsThreeDifferentAnswersFromZeroToTwenty()
        {
            // The answers are random, so a hundred fresh scenes are built to catch a rare repeat
            // or out-of-range value.
            for (int v = 0; v < 100; v++)
            {
                Crime scene = new Crime();
                Assert.Equal(3, new HashSet<int>(scene.answers).Count);
                Assert.All(scene.answers, a => Assert.InRange(a, 0, 20));
            }
        }

        [Fact]
        public void ClockTakesOneSecondPerThousandMillisecondsOnceThePlayHasStarted()
        {
            Infos text = new Infos();
            GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(600));
            text.Update(frame, new InputManager());
            text.Update(frame, new InputManager());
            Assert.Equal(3, text.seconds);

            // Before gamestart, two 600 ms frames leave seconds at 3. After it, 600 ms is not yet
            // a full second, but 1200 ms is, so seconds drops to 2.
            text.gamestart = true;
            text.Update(frame, new InputManager());
            Assert.Equal(3, text.seconds);
            text.Update(frame, new InputManager());
            Assert.Equal(2, text.seconds);
        }
    }
}
