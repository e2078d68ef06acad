/*
 * Polls the mouse on each Update and keeps the previous and current states, so its properties can
 * report edges rather than levels.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace LD32
{
    public class InputManager
    {
        public KeyboardState newKeyState;
        public KeyboardState oldKeyState;

        public MouseState newMouseState;
        public MouseState oldMouseState;

        public Vector2 positionMouse;

        /// <summary>
        /// A 1×1 rectangle at the cursor, so hit tests are Rectangle.Intersects calls against
        /// answer rectangles.
        /// </summary>
        public Rectangle colliderMouse;

        public bool mouseIsUsed = false;

        public bool Hold { get { return newMouseState.LeftButton == ButtonState.Pressed && oldMouseState.LeftButton == ButtonState.Pressed; } }

        public bool LeftRelease { get { return newMouseState.LeftButton == ButtonState.Released && oldMouseState.LeftButton == ButtonState.Pressed; } }
        /// <summary>
        /// True for one Update per press, because the next Update copies the pressed state into
        /// oldMouseState.
        /// </summary>
        public bool LeftClick { get { return oldMouseState.LeftButton == ButtonState.Released && newMouseState.LeftButton == ButtonState.Pressed; } }

        public bool Press_R_once { get { return oldKeyState.IsKeyUp(Keys.R) && newKeyState.IsKeyDown(Keys.R); } }

        public void Update(GameTime gametime)
        {
            // Shifting new into old before reading Mouse.GetState is what makes the properties
            // compare two consecutive updates.
            oldMouseState = newMouseState;
            newMouseState = Mouse.GetState();

            positionMouse = new Vector2(newMouseState.X, newMouseState.Y);
            colliderMouse = new Rectangle((int)positionMouse.X, (int)positionMouse.Y, 1, 1);

        }

        public void Draw(SpriteBatch spriteBatch)
        {

        }
    }
}
