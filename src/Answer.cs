/*
 * An on-screen answer tile. Update rebuilds its 120×120 hit rectangle from pos_answer and tints
 * the tile red while the cursor is over it, using the tile's own InputManager to read the mouse.
 * Draw stretches the texture into that rectangle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace LD32
{
    public class Answer
    {
        public Vector2 pos_answer;
        public Rectangle coll_answer;

        public Texture2D sprite_answer;
        public Color rollOver;

        public string name;

        private InputManager INPUT = new InputManager();

        public bool correct;

        public void SpritesForAnswer(ContentManager Content, string sprite_answer_Required)
        {
            sprite_answer = Content.Load<Texture2D>(sprite_answer_Required);
        }

        public void Update(GameTime gameTime)
        {
            INPUT.Update(gameTime);

            // Draw uses this rectangle as its destination, so Update must run first or the tile
            // has zero size.
            coll_answer = new Rectangle((int)pos_answer.X, (int)pos_answer.Y, 120, 120);

            if (INPUT.colliderMouse.Intersects(coll_answer))
            {
                rollOver = new Color(255, 0, 0);
            }
            else
            {
                rollOver = Color.White;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(sprite_answer, coll_answer, rollOver);
        }
    }
}
