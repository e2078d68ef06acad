/*
 * Holds one crime scene: a body texture and a wound texture drawn rotated about a fixed screen
 * point, plus three Answer objects whose updates and draws it forwards. The constructor lays the
 * three answers out in a row and draws three distinct numbers from 0 to 20 into answers.
 * SpritesForCrime needs to run before Draw, since Draw renders the two textures it loads. Update
 * and Draw then pass each frame on to the answers in index order.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace LD32
{
    public class Crime
    {
        public Texture2D sprite_center;

        /// <summary>
        /// Screen point that both the body and wound textures are centred and rotated around in
        /// Draw.
        /// </summary>
        public Vector2 center_Area_victim;

        public Texture2D sprite_Body;
        public Color color_body;

        public Texture2D sprite_wound;
        public Vector2 pos_wound;
        public string wound_name;

        /// <summary>
        /// Both angles are in whole degrees; Draw converts them to radians.
        /// </summary>
        public int rotation_body_angle;
        public int rotation_wound_angle;

        /// <summary>
        /// Scratch value for the latest random pick in the constructor.
        /// </summary>
        public int choosen_answer;
        /// <summary>
        /// Counts how many answer slots have been filled; the constructor loop stops once it passes
        /// 2.
        /// </summary>
        public int max_answers;
        /// <summary>
        /// Each of these flags stands for one value from 0 to 20 and goes from 0 to 1 once that
        /// value is taken, which keeps the three picks distinct.
        /// </summary>
        public int max_answer_A;
        public int max_answer_B;
        public int max_answer_C;
        public int max_answer_D;
        public int max_answer_E;
        public int max_answer_F;
        public int max_answer_G;
        public int max_answer_H;
        public int max_answer_I;
        public int max_answer_J;
        public int max_answer_K;
        public int max_answer_L;
        public int max_answer_M;
        public int max_answer_N;
        public int max_answer_O;
        public int max_answer_P;
        public int max_answer_Q;
        public int max_answer_R;
        public int max_answer_S;
        public int max_answer_T;
        public int max_answer_U;

        public System.Random rand = new System.Random();

        /// <summary>
        /// Fixed at three entries, matching the three positions set in the constructor and the
        /// three calls in Update and Draw.
        /// </summary>
        public Answer[] ANSWER = new Answer[3];

        /// <summary>
        /// After construction each entry holds a different number in the range 0 to 20, in the
        /// order it was drawn.
        /// </summary>
        public int[] answers = new int[3];

        public Crime()
        {
            center_Area_victim = new Vector2(686, 297);

            for (int A = 0; A < ANSWER.Length; A++)
            {
                ANSWER[A] = new Answer();
            }

            // Same y for all three, with x stepping by 135, so the answers sit in one horizontal
            // row.
            ANSWER[0].pos_answer = new Vector2(485, 580);
            ANSWER[1].pos_answer = new Vector2(620, 580);
            ANSWER[2].pos_answer = new Vector2(755, 580);

            // Rejection sampling: a pick whose flag is already set falls through to the else
            // branch, which undoes the increment so the same slot is tried again. For example,
            // picks 7, 7, 12, 3 give answers {7, 12, 3}: the second 7 is rejected and slot 1 is
            // retried, and max_answers reaches 3 to end the loop.
            for (int i = 0; i < ANSWER.Length && max_answers <= 2; i++)
            {
                // The upper bound is exclusive, so this yields 0 to 20, one value per flag below.
                choosen_answer = rand.Next(0, 21);

                // Each branch accepts the pick only if its own flag is still 0, then marks it and
                // fills slot i.
                if (choosen_answer == 0 && max_answer_A == 0)
                {
                    max_answer_A++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 1 && max_answer_B == 0)
                {
                    max_answer_B++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 2 && max_answer_C == 0)
                {
                    max_answer_C++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 3 && max_answer_D == 0)
                {
                    max_answer_D++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 4 && max_answer_E == 0)
                {
                    max_answer_E++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 5 && max_answer_F == 0)
                {
                    max_answer_F++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 6 && max_answer_G == 0)
                {
                    max_answer_G++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 7 && max_answer_H == 0)
                {
                    max_answer_H++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 8 && max_answer_I == 0)
                {
                    max_answer_I++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 9 && max_answer_J == 0)
                {
                    max_answer_J++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 10 && max_answer_K == 0)
                {
                    max_answer_K++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 11 && max_answer_L == 0)
                {
                    max_answer_L++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 12 && max_answer_M == 0)
                {
                    max_answer_M++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 13 && max_answer_N == 0)
                {
                    max_answer_N++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 14 && max_answer_O == 0)
                {
                    max_answer_O++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 15 && max_answer_P == 0)
                {
                    max_answer_P++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 16 && max_answer_Q == 0)
                {
                    max_answer_Q++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 17 && max_answer_R == 0)
                {
                    max_answer_R++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 18 && max_answer_S == 0)
                {
                    max_answer_S++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 19 && max_answer_T == 0)
                {
                    max_answer_T++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else if (choosen_answer == 20 && max_answer_U == 0)
                {
                    max_answer_U++;
                    max_answers++;

                    answers[i] = choosen_answer;
                }

                else
                {
                    // Cancels the loop's i++ so the rejected slot is drawn again; the loop runs
                    // until three distinct values are found.
                    i--;
                }
            }
        }

        /// <summary>
        /// Loads both textures by asset name through the given ContentManager; Draw renders
        /// whatever these fields hold, so this call has to come first.
        /// </summary>
        public void SpritesForCrime(ContentManager Content, string sprite_Body_Required, string sprite_wound_Required)
        {
            sprite_Body = Content.Load<Texture2D>(sprite_Body_Required);
            sprite_wound = Content.Load<Texture2D>(sprite_wound_Required);
        }


        /// <summary>
        /// Passes the frame time to each of the three answers in turn.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            ANSWER[0].Update(gameTime);
            ANSWER[1].Update(gameTime);
            ANSWER[2].Update(gameTime);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The angles are in degrees and SpriteBatch takes radians. The origin (257, 257) puts
            // that texel on center_Area_victim, so the rotation happens around the victim centre.
            spriteBatch.Draw(sprite_Body, center_Area_victim, null, Color.White, MathHelper.ToRadians(rotation_body_angle), new Vector2(256f + 1f, 256f + 1f), 1f, SpriteEffects.None, 1f);
            // Uses the same point and origin as the body so the wound turns about the same centre,
            // tinted red where the body is drawn untinted.
            spriteBatch.Draw(sprite_wound, center_Area_victim, null, Color.Red, MathHelper.ToRadians(rotation_wound_angle), new Vector2(256f + 1f, 256f + 1f), 1f, SpriteEffects.None, 1f);

            // The answers are drawn after the body and wound, in index order.
            ANSWER[0].Draw(spriteBatch);
            ANSWER[1].Draw(spriteBatch);
            ANSWER[2].Draw(spriteBatch);
        }
    }
}
