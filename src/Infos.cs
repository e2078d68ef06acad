/*
 * Holds the HUD text, countdown and score counters, and drives the intro: five instruction pages
 * clicked through in turn, then the timed game and an end screen. Game1 writes the counters,
 * seconds and answer_result. Update ticks the countdown only while gamestart is true, and Draw
 * both renders and turns pages. Update must run before Draw, because Draw reads the InputManager
 * that Update stores.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace LD32
{
    public class Infos
    {
        /// <summary>
        /// Game1's InputManager, stored on each Update; it is null until the first Update, so Draw
        /// must not run before it.
        /// </summary>
        private InputManager Any_INPUT;

        public Texture2D sprite_Area;
        public Vector2 pos_area_victim;

        //each one is a build for the robot explanation
        public Texture2D robot;
        public Vector2 pos_robot = new Vector2(0, 0);

        //color for the black text
        private Color text = new Color(0, 0, 0);
        //color for the text of solved crimes
        private Color solved = new Color(0, 92, 171);
        //color for the text of unsolved crimes
        private Color unsolved = new Color(171, 100, 0);

        /// <summary>
        /// False while the instruction pages show; Draw sets it when the click count reaches 5.
        /// From then on, Update ticks the timer and Game1 updates and draws scenes.
        /// </summary>
        public bool gamestart;

        /// <summary>
        /// Milliseconds gathered toward the next whole second; it only grows while gamestart is
        /// true.
        /// </summary>
        private int counter;

        /// <summary>
        /// Written by Game1 after each answer and only displayed here.
        /// </summary>
        public int count_crime_solved, count_crime_unsolved, total_count_crime;

        //timer that decrement
        public int seconds = 3;

        //to count the number of insctructions on the robot screen
        public int instructions;

        //write detected answer
        public string answer_result = "NONE";

        //string for the robot explanation
        public string robot_comment = "Hello. \nNice to meet you \nDetective 42-A13.\n\nAccording to my program, \nI am NewCop, the future of the law\nand the end of detectives.";

        //write the time
        public SpriteFont write_timer;

        //write the end of time
        public SpriteFont write_end_timer;

        //write the robot comment
        public SpriteFont write_answer_result;

        //write the instructions
        public SpriteFont write_instructions;

        //write the end of game messages
        public SpriteFont write_fired;

        public Infos()
        {
            // Top-left of the area texture drawn each frame.
            pos_area_victim = new Vector2(426, 40);
        }

        /// <summary>
        /// Loads five SpriteFonts and two textures. The names are taken by position, so a caller
        /// must keep this parameter order.
        /// </summary>
        public void FontForStats(ContentManager Content, string write_timer_required, string write_end_timer_required, string write_answer_result_required, string write_instructions_required, string sprite_Area_Required, string robot_required, string write_fired_required)
        {
            write_timer = Content.Load<SpriteFont>(write_timer_required);
            write_end_timer = Content.Load<SpriteFont>(write_end_timer_required);
            write_answer_result = Content.Load<SpriteFont>(write_answer_result_required);
            write_instructions = Content.Load<SpriteFont>(write_instructions_required);
            write_fired = Content.Load<SpriteFont>(write_fired_required);
            
            sprite_Area = Content.Load<Texture2D>(sprite_Area_Required);
            robot = Content.Load<Texture2D>(robot_required);
        }

        public void Update(GameTime gameTime, InputManager LookAtAny_INPUT_required)
        {
            // Kept so Draw reads the same InputManager, and therefore the same click edge, that
            // Game1 just polled.
            Any_INPUT = LookAtAny_INPUT_required;

            if (gamestart == true)
            {
                // Adds the millisecond part of this frame's elapsed time, about 16 per frame at 60
                // updates a second.
                counter = counter + gameTime.ElapsedGameTime.Milliseconds;
            }

            //timer that decrement
            if (counter >= 1000) // 1000 ms == 1 second
            {
                // Resetting to 0 rather than subtracting 1000 drops the overshoot: with 16 ms
                // frames the counter reaches 1008 and restarts at 0, so each counted second runs a
                // little over 1000 ms.
                seconds--;

                counter = 0;
            }
        }

        /// <summary>
        /// Renders the area and robot, then the HUD or the current instruction page, then the robot
        /// comment; it also advances the instruction pages.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(sprite_Area, pos_area_victim, Color.White);
            spriteBatch.Draw(robot, pos_robot, Color.White);

            // Page turning happens in Draw. LeftClick is true only on the Update where the button
            // went down, so one click advances one page. The <= 5 bound and the gamestart check
            // stop the count once the game starts.
            if (Any_INPUT.LeftClick == true && gamestart == false && instructions <= 5)
            {
                instructions++;
            }

            if (gamestart == true)
            {

                // 1920 / 2 and 880 / 2 are integer divisions, placing the crime count at (960,
                // 440).
                spriteBatch.DrawString(write_end_timer, "INVESTIGATED CRIMES :" + total_count_crime, new Vector2(1920 / 2, 880 / 2), text);

                // seconds >= 0 keeps the live HUD up through 0. The end screen appears only after
                // Update takes seconds to -1, and it prints "0" instead of the negative value.
                if (seconds >= 0)
                {
                    spriteBatch.DrawString(write_end_timer, "TIME LEFT", new Vector2(960, 40), text);
                    spriteBatch.DrawString(write_timer, seconds.ToString(), new Vector2(960, 70), Color.Red);
                    spriteBatch.DrawString(write_end_timer, "CRIMES SOLVED : " + count_crime_solved.ToString(), new Vector2(960, 500), text);
                    spriteBatch.DrawString(write_end_timer, "CRIMES UNSOLVED : " + count_crime_unsolved.ToString(), new Vector2(960, 530), text);
                }
                else
                {
                    spriteBatch.DrawString(write_end_timer, "END OF TIME", new Vector2(960, 40), text);
                    spriteBatch.DrawString(write_timer, "0", new Vector2(960, 70), Color.Red);
                    spriteBatch.DrawString(write_end_timer, "CRIMES SOLVED : " + count_crime_solved.ToString(), new Vector2(960, 500), text);
                    spriteBatch.DrawString(write_end_timer, "CRIMES UNSOLVED : " + count_crime_unsolved.ToString(), new Vector2(960, 530), text);

                    spriteBatch.DrawString(write_fired, "FIRED", new Vector2(500, 120), Color.Red);

                    spriteBatch.DrawString(write_fired, "Thanks for playing my game ;)\nHit escape to quit and restart \nthe game for playing again.\n", new Vector2(960, 600), Color.Black);
                    spriteBatch.DrawString(write_fired, "Game made for compo submission of Ludum Dare 32\nby Alex Moreau http://portfolio.example\nFollow on twitter : https://twitter.com/sample_dev\nGamedev on Twitch : http://www.twitch.tv/sample_dev", new Vector2(960, 680), Color.Black);
                }
            }
            else if (instructions == 0)
            {
                // Page 0 shows before any click; each click moves to the next branch.
                spriteBatch.DrawString(write_instructions, "Dear Detective 42-A13, \n\nTHE COMPANY has a message for you:\n<< YOU ARE FIRED >>.\n\nBut we are humans* so THE COMPANY\ngive you a last chance.\n\n\n\n*The big box in front of you\nis not a human.\n\nNow CLICK to get instructions\nabout HOW NOT TO BE FIRED.", new Vector2(500, 120), Color.White);
            }
            else if (instructions == 1)
            {
                spriteBatch.DrawString(write_instructions, "We just have tested your ability\nto move your finger with the computer\nmouse in order to see if you are able \nto do your duty.\n\nBecause of your duty as a detective,\nthere is a 42.137 % chance you will \nhave to shoot a human.\n\nYour success means that you can kill\nany human effectively.\n\nNow CLICK to get instructions\nabout HOW NOT TO BE FIRED.", new Vector2(500, 120), Color.White);
            }
            else if (instructions == 2)
            {
                spriteBatch.DrawString(write_instructions, "Now, you are going to do the main\ntest to try to not be FIRED.\n\n100 digitally simulated pictures will \nbe displayed on the screen.\n\nEach one represents a victim of a \nmurder commited with an unconventional\nweapon.\n\nNow CLICK to get instructions\nabout HOW NOT TO BE FIRED.", new Vector2(500, 120), Color.White);
            }
            else if (instructions == 3)
            {
                spriteBatch.DrawString(write_instructions, "According to it's shape, you will have \n3 seconds to find out wich weapon \nhas been used to kill the victim.\n\nWe know that people are more focused \non their task when they are concerned.\n\nSo, to help you, we have included you\nas the victim of these 100 murders.\n\nNow CLICK to get instructions\nabout HOW NOT TO BE FIRED.", new Vector2(500, 120), Color.White);
            }
            else if (instructions == 4)
            {
                spriteBatch.DrawString(write_instructions, "Your goal is to make no error.\n\nIf you fail, even if you are used \nto it, you will be terminated&@!|\n[error.logfile]\n[CMD.erase + replaceBy = FIRED] \nand being replaced by NewCop.\n\nNow CLICK to begin the test.", new Vector2(500, 120), Color.White);
            }
            else if (instructions == 5)
            {
                // Reached in the same Draw call that counted the fifth click, so the game starts
                // with no blank frame after the last page.
                gamestart = true;
            }
            
            // Drawn in every state, over the robot texture at (75, 62); robot_comment is not
            // changed in this class.
            spriteBatch.DrawString(write_answer_result, robot_comment, new Vector2(75, 62), text);
        }
    }
}
