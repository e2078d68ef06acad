/*
 * Builds 100 randomised crime scenes at start-up and runs them one at a time as a timed quiz.
 * Initialize fills each Crime and the parallel arrays indexed by scene number: body sprite, tint,
 * answer letters, a wound copied from one of the offered answers, and wound rotation. LoadContent
 * then loads textures named by those arrays. Each frame, Update polls input, lets Infos advance
 * its timer and pages, updates only the scene at index total_of_crime and scores one click on its
 * answers. The counters and timer that Update changes live in the Infos object, which Draw renders
 * beneath the current scene.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace LD32
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        /// <summary>
        /// The timer, counters and answer_result written by Update are what Infos displays; Infos
        /// also decides when gamestart becomes true.
        /// </summary>
        private Infos TEXT;
        /// <summary>
        /// Polled once per frame in Update and passed to Infos.Update, so Game1's scoring and
        /// Infos' page turning read the same click edge.
        /// </summary>
        private InputManager INPUT;

        /// <summary>
        /// Running tallies of right and wrong answers; after every scored click their sum is stored
        /// in total_of_crime.
        /// </summary>
        private int number_of_crime_solved, number_of_crime_unsolved;
        /// <summary>
        /// Number of scenes answered, which is also the index of the scene on screen. It reaches
        /// SCENE.Length (100) after the last answer, and each use as an index is guarded by a &lt;
        /// SCENE.Length check.
        /// </summary>
        private int total_of_crime;

        /// <summary>
        /// One generator for every random pick in Initialize, so all draws come from a single
        /// sequence.
        /// </summary>
        public System.Random rand = new System.Random();

        /// <summary>
        /// All 100 scenes exist from the start; the per-scene arrays below have the same length and
        /// share the index v.
        /// </summary>
        private Crime[] SCENE = new Crime[100];

        /// <summary>
        /// choosen_body holds 0 or 1 per scene, and choosen_body_sprite holds the matching asset
        /// name read by LoadContent.
        /// </summary>
        public int[] choosen_body = new int[100];
        public string[] choosen_body_sprite = new string[100];
        public int[] choosen_color_body = new int[100];
        public int[] choosen_rotation_body = new int[100];

        /// <summary>
        /// choosen_wound holds an answer index copied from the scene's own answers array, and
        /// choosen_wound_sprite holds the wound asset name for that index.
        /// </summary>
        public int[] choosen_wound = new int[100];
        public string[] choosen_wound_sprite = new string[100];
        public int[] choosen_rotation_wound = new int[100];
        /// <summary>
        /// Scratch value 0–2 that selects which of the three answers becomes the wound.
        /// </summary>
        public int choose_one_answer_for_wound;

        public string[] choosen_answer_sprite = new string[3];
        /// <summary>
        /// Set once a click is scored in the current frame; the outer scoring loop stops on it so
        /// one click is counted once.
        /// </summary>
        public bool answer_received;

        /// <summary>
        /// Requests a 1366×768 full-screen back buffer and shows the cursor, since answers are
        /// chosen with the mouse.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            graphics.PreferredBackBufferWidth = 1366;
            graphics.PreferredBackBufferHeight = 768;
            this.IsMouseVisible = true;

            graphics.IsFullScreen = true;
        }

        /// <summary>
        /// Fills the per-scene data in five passes over all scenes. Each pass relies only on
        /// earlier ones, and the wound pass needs the answer indices each Crime already holds.
        /// </summary>
        protected override void Initialize()
        {
            TEXT = new Infos();
            INPUT = new InputManager();

            // Creates each Crime and picks a body: rand.Next(0, 2) returns 0 or 1, so 0 gives
            // bodyA and 1 gives bodyB.
            for (int v = 0; v < SCENE.Length; v++)
            {
                SCENE[v] = new Crime();
                choosen_body[v] = rand.Next(0, 2);
                if (choosen_body[v] == 0)
                {
                    choosen_body_sprite[v] = "Crime Scene/bodyA";
                }
                else
                {
                    choosen_body_sprite[v] = "Crime Scene/bodyB";
                }
            }
            // rand.Next(0, 17) returns 0–16, and each of those 17 values has its own branch, so
            // every scene gets a tint; for example, 7 gives Crimson.
            for (int v = 0; v < SCENE.Length; v++)
            {
                choosen_color_body[v] = rand.Next(0, 17);
                if (choosen_color_body[v] == 0)
                {
                    SCENE[v].color_body = Color.AntiqueWhite;
                }
                else if (choosen_color_body[v] == 1)
                {
                    SCENE[v].color_body = Color.Aqua;
                }
                else if (choosen_color_body[v] == 2)
                {
                    SCENE[v].color_body = Color.BlueViolet;
                }
                else if (choosen_color_body[v] == 3)
                {
                    SCENE[v].color_body = Color.Brown;
                }
                else if (choosen_color_body[v] == 4)
                {
                    SCENE[v].color_body = Color.CadetBlue;
                }
                else if (choosen_color_body[v] == 5)
                {
                    SCENE[v].color_body = Color.Chartreuse;
                }
                else if (choosen_color_body[v] == 6)
                {
                    SCENE[v].color_body = Color.Coral;
                }
                else if (choosen_color_body[v] == 7)
                {
                    SCENE[v].color_body = Color.Crimson;
                }
                else if (choosen_color_body[v] == 8)
                {
                    SCENE[v].color_body = Color.Cyan;
                }
                else if (choosen_color_body[v] == 9)
                {
                    SCENE[v].color_body = Color.DarkCyan;
                }
                else if (choosen_color_body[v] == 10)
                {
                    SCENE[v].color_body = Color.DarkGreen;
                }
                else if (choosen_color_body[v] == 11)
                {
                    SCENE[v].color_body = Color.DarkOrange;
                }
                else if (choosen_color_body[v] == 12)
                {
                    SCENE[v].color_body = Color.DarkSlateBlue;
                }
                else if (choosen_color_body[v] == 13)
                {
                    SCENE[v].color_body = Color.DarkSeaGreen;
                }
                else if (choosen_color_body[v] == 14)
                {
                    SCENE[v].color_body = Color.DarkTurquoise;
                }
                else if (choosen_color_body[v] == 15)
                {
                    SCENE[v].color_body = Color.Fuchsia;
                }
                else if (choosen_color_body[v] == 16)
                {
                    SCENE[v].color_body = Color.Goldenrod;
                }
            }
            // Turns each of the scene's three answer indices into a letter, from 0 → "A" up to 20
            // → "U". An index outside 0–20 matches no branch and leaves the name unset. The letter
            // later names the answer texture and is compared with wound_name when scoring.
            for (int v = 0; v < SCENE.Length; v++)
            {
                for (int g = 0; g < 3; g++)
                {
                    if (SCENE[v].answers[g] == 0)
                    {
                        SCENE[v].ANSWER[g].name = "A";
                        choosen_answer_sprite[g] = "Crime Scene/answerA";
                    }
                    else if (SCENE[v].answers[g] == 1)
                    {
                        SCENE[v].ANSWER[g].name = "B";
                        choosen_answer_sprite[g] = "Crime Scene/answerB";
                    }
                    else if (SCENE[v].answers[g] == 2)
                    {
                        SCENE[v].ANSWER[g].name = "C";
                        choosen_answer_sprite[g] = "Crime Scene/answerC";
                    }
                    else if (SCENE[v].answers[g] == 3)
                    {
                        SCENE[v].ANSWER[g].name = "D";
                        choosen_answer_sprite[g] = "Crime Scene/answerD";
                    }
                    else if (SCENE[v].answers[g] == 4)
                    {
                        SCENE[v].ANSWER[g].name = "E";
                        choosen_answer_sprite[g] = "Crime Scene/answerE";
                    }
                    else if (SCENE[v].answers[g] == 5)
                    {
                        SCENE[v].ANSWER[g].name = "F";
                        choosen_answer_sprite[g] = "Crime Scene/answerF";
                    }
                    else if (SCENE[v].answers[g] == 6)
                    {
                        SCENE[v].ANSWER[g].name = "G";
                        choosen_answer_sprite[g] = "Crime Scene/answerG";
                    }
                    else if (SCENE[v].answers[g] == 7)
                    {
                        SCENE[v].ANSWER[g].name = "H";
                        choosen_answer_sprite[g] = "Crime Scene/answerH";
                    }
                    else if (SCENE[v].answers[g] == 8)
                    {
                        SCENE[v].ANSWER[g].name = "I";
                        choosen_answer_sprite[g] = "Crime Scene/answerI";
                    }
                    else if (SCENE[v].answers[g] == 9)
                    {
                        SCENE[v].ANSWER[g].name = "J";
                        choosen_answer_sprite[g] = "Crime Scene/answerJ";
                    }
                    else if (SCENE[v].answers[g] == 10)
                    {
                        SCENE[v].ANSWER[g].name = "K";
                        choosen_answer_sprite[g] = "Crime Scene/answerK";
                    }
                    else if (SCENE[v].answers[g] == 11)
                    {
                        SCENE[v].ANSWER[g].name = "L";
                        choosen_answer_sprite[g] = "Crime Scene/answerL";
                    }
                    else if (SCENE[v].answers[g] == 12)
                    {
                        SCENE[v].ANSWER[g].name = "M";
                        choosen_answer_sprite[g] = "Crime Scene/answerM";
                    }
                    else if (SCENE[v].answers[g] == 13)
                    {
                        SCENE[v].ANSWER[g].name = "N";
                        choosen_answer_sprite[g] = "Crime Scene/answerN";
                    }
                    else if (SCENE[v].answers[g] == 14)
                    {
                        SCENE[v].ANSWER[g].name = "O";
                        choosen_answer_sprite[g] = "Crime Scene/answerO";
                    }
                    else if (SCENE[v].answers[g] == 15)
                    {
                        SCENE[v].ANSWER[g].name = "P";
                        choosen_answer_sprite[g] = "Crime Scene/answerP";
                    }
                    else if (SCENE[v].answers[g] == 16)
                    {
                        SCENE[v].ANSWER[g].name = "Q";
                        choosen_answer_sprite[g] = "Crime Scene/answerQ";
                    }
                    else if (SCENE[v].answers[g] == 17)
                    {
                        SCENE[v].ANSWER[g].name = "R";
                        choosen_answer_sprite[g] = "Crime Scene/answerR";
                    }
                    else if (SCENE[v].answers[g] == 18)
                    {
                        SCENE[v].ANSWER[g].name = "S";
                        choosen_answer_sprite[g] = "Crime Scene/answerS";
                    }
                    else if (SCENE[v].answers[g] == 19)
                    {
                        SCENE[v].ANSWER[g].name = "T";
                        choosen_answer_sprite[g] = "Crime Scene/answerT";
                    }
                    else if (SCENE[v].answers[g] == 20)
                    {
                        SCENE[v].ANSWER[g].name = "U";
                        choosen_answer_sprite[g] = "Crime Scene/answerU";
                    }
                }
            }
            // Picks the wound from the answers already on offer, so at least one of the scene's
            // three answers shares the wound's letter. The letter table below is the same 0 → "A"
            // … 20 → "U" mapping used for answers, which lets Update compare names directly.
            for (int v = 0; v < SCENE.Length; v++)
            {
                for (int g = 0; g < 3; g++)
                {
                    // rand.Next(0, 3) returns 0, 1 or 2, selecting answers[0], [1] or [2]. The
                    // inner loop repeats this draw three times and the last one stands.
                    choose_one_answer_for_wound = rand.Next(0, 3);
                    if (choose_one_answer_for_wound == 0)
                    {
                        choosen_wound[v] = SCENE[v].answers[0];
                    }
                    else if (choose_one_answer_for_wound == 1)
                    {
                        choosen_wound[v] = SCENE[v].answers[1];
                    }
                    else if (choose_one_answer_for_wound == 2)
                    {
                        choosen_wound[v] = SCENE[v].answers[2];
                    }
                    // For example, if the pick copied index 3, the wound sprite is "Crime
                    // Scene/woundD" and wound_name is "D", matching the answer named "D".
                    if (choosen_wound[v] == 0)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundA";
                        SCENE[v].wound_name = "A";
                    }
                    else if (choosen_wound[v] == 1)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundB";
                        SCENE[v].wound_name = "B";
                    }
                    else if (choosen_wound[v] == 2)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundC";
                        SCENE[v].wound_name = "C";
                    }
                    else if (choosen_wound[v] == 3)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundD";
                        SCENE[v].wound_name = "D";
                    }
                    else if (choosen_wound[v] == 4)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundE";
                        SCENE[v].wound_name = "E";
                    }
                    else if (choosen_wound[v] == 5)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundF";
                        SCENE[v].wound_name = "F";
                    }
                    else if (choosen_wound[v] == 6)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundG";
                        SCENE[v].wound_name = "G";
                    }
                    else if (choosen_wound[v] == 7)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundH";
                        SCENE[v].wound_name = "H";
                    }
                    else if (choosen_wound[v] == 8)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundI";
                        SCENE[v].wound_name = "I";
                    }
                    else if (choosen_wound[v] == 9)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundJ";
                        SCENE[v].wound_name = "J";
                    }
                    else if (choosen_wound[v] == 10)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundK";
                        SCENE[v].wound_name = "K";
                    }
                    else if (choosen_wound[v] == 11)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundL";
                        SCENE[v].wound_name = "L";
                    }
                    else if (choosen_wound[v] == 12)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundM";
                        SCENE[v].wound_name = "M";
                    }
                    else if (choosen_wound[v] == 13)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundN";
                        SCENE[v].wound_name = "N";
                    }
                    else if (choosen_wound[v] == 14)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundO";
                        SCENE[v].wound_name = "O";
                    }
                    else if (choosen_wound[v] == 15)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundP";
                        SCENE[v].wound_name = "P";
                    }
                    else if (choosen_wound[v] == 16)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundQ";
                        SCENE[v].wound_name = "Q";
                    }
                    else if (choosen_wound[v] == 17)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundR";
                        SCENE[v].wound_name = "R";
                    }
                    else if (choosen_wound[v] == 18)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundS";
                        SCENE[v].wound_name = "S";
                    }
                    else if (choosen_wound[v] == 19)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundT";
                        SCENE[v].wound_name = "T";
                    }
                    else if (choosen_wound[v] == 20)
                    {
                        choosen_wound_sprite[v] = "Crime Scene/woundU";
                        SCENE[v].wound_name = "U";
                    }
                }
            }
            // Gives each wound a random quarter turn: rand.Next(0, 4) returns 0–3, stored as 0,
            // 90, 180 or 270 in rotation_wound_angle.
            for (int v = 0; v < SCENE.Length; v++)
            {
                choosen_rotation_wound[v] = rand.Next(0, 4);
                if (choosen_rotation_wound[v] == 0)
                {
                    SCENE[v].rotation_wound_angle = 0;
                }
                else if (choosen_rotation_wound[v] == 1)
                {
                    SCENE[v].rotation_wound_angle = 90;
                }
                else if (choosen_rotation_wound[v] == 2)
                {
                    SCENE[v].rotation_wound_angle = 180;
                }
                else if (choosen_rotation_wound[v] == 3)
                {
                    SCENE[v].rotation_wound_angle = 270;
                }
            }

            // Keep this call last: in XNA it runs LoadContent, which reads the sprite-name arrays
            // filled above.
            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Loads every scene's textures up front, one ContentManager load per name chosen in
            // Initialize.
            for (int v = 0; v < SCENE.Length; v++)
            {
                SCENE[v].SpritesForCrime(Content, choosen_body_sprite[v], choosen_wound_sprite[v]);
                for (int g = 0; g < 3; g++)
                {
                    // The asset name is rebuilt from the letter; for example, name "C" loads
                    // "Crime Scene/answerC". An unset name gives just "Crime Scene/answer".
                    SCENE[v].ANSWER[g].SpritesForAnswer(Content, "Crime Scene/answer" + SCENE[v].ANSWER[g].name);
                }
            }
            // Names are matched to FontForStats parameters by position: five fonts, then the area
            // and robot textures, then the "fired" font.
            TEXT.FontForStats(Content, "timer", "endtimer", "answerresult", "instructions", "Crime Scene/1px_area", "Crime Scene/robot_01", "fired");
        }

        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Each frame: poll input, advance the Infos timer and page state, update the current
        /// scene, then score at most one click.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
                this.Exit();

            // Must come before TEXT.Update, which keeps a reference to INPUT and reads its click
            // state in Infos.Draw.
            INPUT.Update(gameTime);
            TEXT.Update(gameTime, INPUT);

            // Scenes stay idle during the instruction pages until Infos sets gamestart.
            if (TEXT.gamestart == true)
            {
                // After the 100th answer, total_of_crime equals SCENE.Length, so no scene is
                // updated, and Draw skips it too.
                if (total_of_crime < SCENE.Length)
                {
                    SCENE[total_of_crime].Update(gameTime);
                }
            }

            // Cleared every frame; the outer loop's condition reads it to stop once a click has
            // been scored.
            answer_received = false;

            // The loop walks every scene, but only the hit test uses SCENE[v]; the name comparison
            // always uses the current scene. An Answer whose Update has not run keeps the default
            // empty Rectangle, which the 1×1 cursor rectangle never intersects.
            for (int v = 0; v < SCENE.Length && answer_received == false; v++)
            {
                for (int g = 0; g < 3; g++)
                {
                    // Counts only on the frame the left button goes down, while scenes remain and
                    // seconds is above 0, so clicks at 0 seconds are ignored.
                    if (INPUT.LeftClick == true && INPUT.colliderMouse.Intersects(SCENE[v].ANSWER[g].coll_answer) == true && total_of_crime < SCENE.Length && TEXT.seconds > 0)
                    {
                        // Correct when the clicked slot's letter equals the wound letter picked in
                        // Initialize for the current scene.
                        if (SCENE[total_of_crime].wound_name == SCENE[total_of_crime].ANSWER[g].name)
                        {
                            answer_received = true;

                            number_of_crime_solved++;
                            // A right answer adds a second; for example, 2 seconds left becomes 3.
                            TEXT.seconds++;
                            TEXT.count_crime_solved = number_of_crime_solved;
                            TEXT.answer_result = "CORRECT";

                            // solved + unsolved is the count of answered scenes and therefore the
                            // next scene's index: after 4 right and 1 wrong, scene 5 is shown.
                            total_of_crime = number_of_crime_solved + number_of_crime_unsolved;

                            System.Console.WriteLine("v");
                        }
                        else if (SCENE[total_of_crime].wound_name != SCENE[total_of_crime].ANSWER[g].name)
                        {
                            answer_received = true;

                            number_of_crime_unsolved++;
                            // A wrong answer costs a second; because scoring needs seconds > 0,
                            // this lowers the timer to 0 at most.
                            TEXT.seconds--;
                            TEXT.count_crime_unsolved = number_of_crime_unsolved;
                            TEXT.answer_result = "WRONG";

                            total_of_crime = number_of_crime_solved + number_of_crime_unsolved;

                            System.Console.WriteLine("f");
                        }
                    }
                    // Copies the count into Infos for display on every inner pass, whether or not
                    // a click was scored.
                    TEXT.total_count_crime = total_of_crime;
                }
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Infos is drawn first so its area and robot lie under the scene, since SpriteBatch draws
        /// in submission order by default.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Gray);

            spriteBatch.Begin();

            TEXT.Draw(spriteBatch);

            if (TEXT.gamestart == true)
            {
                // Same guard as Update: past the 100th answer, only Infos' screens remain.
                if (total_of_crime < SCENE.Length)
                {
                    SCENE[total_of_crime].Draw(spriteBatch);
                }
            }
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
