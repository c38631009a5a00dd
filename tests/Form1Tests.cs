/*
 * Tests drive Form1 through a subclass that records each distinct window position and pumps
 * messages until enough moves have happened or time runs out. They check the opening bounds, the
 * first step, the turn at the screen's bottom-right, pausing and resuming on clicks, and quitting
 * on 'a' or 'A'.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Idiot_selg
{
    public class Form1Tests
    {
        // Form1 as the user meets it, with its protected click and key handlers in reach and
        // every place the window moves to recorded.
        class TestForm : Form1
        {
            public List<Point> Moves = new List<Point>();

            public TestForm()
            {
                // Seeding with the starting location keeps the list non-empty for the check below,
                // and makes Moves[1] the first position after it.
                Moves.Add(Location);
                // Only positions that differ from the last one are recorded, so repeated events at
                // the same spot don't count as moves.
                LocationChanged += (s, e) => { if (Moves[Moves.Count - 1] != Location) Moves.Add(Location); };
            }

            public void ClickWindow() => OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));

            public void PressKey(char c) => OnKeyPress(new KeyPressEventArgs(c));

            // Runs the message loop until the window has been at count places, or for seconds.
            public void Wait(int count, double seconds = 30)
            {
                DateTime end = DateTime.Now.AddSeconds(seconds);
                while (Moves.Count < count && DateTime.Now < end)
                {
                    // Timer ticks and location events reach the form only while messages are
                    // pumped on this thread.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1);
                }
            }
        }

        [Fact]
        public void OpensAt100And100AndMovesRightAndDownOnceLoaded()
        {
            using (var form = new TestForm())
            {
                Assert.Equal(new Rectangle(100, 100, 300, 200), form.Bounds);
                form.Show();
                form.Wait(2);
                Assert.Equal(new Point(120, 120), form.Moves[1]);
            }
        }

        [Fact]
        public void TurnsBackAtTheBottomRightOfThePrimaryScreen()
        {
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            // With a 300 by 200 window, this leaves 10 pixels to the right and bottom edges.
            var corner = new Point(screen.Width - 310, screen.Height - 210);
            using (var form = new TestForm { Location = corner })
            {
                form.Show();
                form.Wait(4);
                // Moves[1] is the corner set by the initializer, so the range holds the next two
                // positions: one step of 20 past the corner, then back to it.
                Assert.Equal(new[] { corner + new Size(20, 20), corner }, form.Moves.GetRange(2, 2));
            }
        }

        [Fact]
        public void ClickStopsItAndTheNextClickMovesItAt5To14PixelsATick()
        {
            using (var form = new TestForm())
            {
                form.Show();
                form.Wait(2);
                form.ClickWindow();
                int stoppedAt = form.Moves.Count;
                // Half a second with no new position shows the click stopped it.
                form.Wait(stoppedAt + 1, 0.5);
                Assert.Equal(stoppedAt, form.Moves.Count);
                form.ClickWindow();
                form.Wait(stoppedAt + 1);
                Size step = (Size)form.Moves[stoppedAt] - (Size)form.Moves[stoppedAt - 1];
                Assert.InRange(Math.Abs(step.Width), 5, 14);
                Assert.InRange(Math.Abs(step.Height), 5, 14);
            }
        }

        [Theory]
        [InlineData('a')]
        [InlineData('A')]
        public void AEndsTheProgramAndOtherKeysDoNot(char quit)
        {
            var form = new TestForm();
            bool quitPressed = false, timedOut = false;
            form.LocationChanged += (s, e) =>
            {
                // Count 2 is the first move, which gets the other key 'b'. Count 4 means it kept
                // moving after 'b', so the quit key follows.
                char key = form.Moves.Count == 2 ? 'b' : quit;
                if (form.Moves.Count == 2 || form.Moves.Count == 4) form.BeginInvoke((Action)(() => form.PressKey(key)));
                quitPressed |= form.Moves.Count == 4;
            };
            // If the quit key never ends the loop, this closes the form after 30 seconds and marks
            // the test as timed out.
            using (var bound = new Timer { Interval = 30000, Enabled = true })
            {
                bound.Tick += (s, e) => { timedOut = true; form.Close(); };
                Application.Run(form);
            }
            Assert.True(quitPressed);
            Assert.False(timedOut);
        }
    }
}
