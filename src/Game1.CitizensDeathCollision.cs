/*
 * Holds several gameplay routines of the partial Game1 class that share its fields: the citizen
 * dialogue table and the paused dialogue box that shows one entry, Bob's death sequence, tile
 * collision for 32 by 32 objects, and contact damage from enemies. The dialogue box works through
 * CitizenRef, CitConMode and GamePaused. SetupCitThoughts fills the table, DrawCitCon renders
 * entry CitizenRef, and ProcessCitCon clears both flags on a fresh key press. Collision depends on
 * call order: EstablishObjectPreviousPositions copies X and Y into PX and PY before objects move,
 * and CheckObjectCollision (through RunAICol for enemies) compares the new position with them.
 * CheckBobRunInto lowers Bob.Life, and ProcessDeath reacts once it reaches zero or below.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace Super_Mega_Bob
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        // below here, methods
        private void SetupCitThoughts()
        {
            // Fills indices 0 to 62, so CitizenThoughts needs at least 63 slots. The index is the
            // only key: names such as "Information Beacon" repeat, and DrawCitCon picks both the
            // text and the portrait in CitFrameArt by the same CitizenRef, so a reordered entry
            // shows with a different portrait.
            CitizenThoughts[0].Name = "Joe";
            CitizenThoughts[0].Thought = "Man, did you see the SIZE of that explosion? It was huge! But something about it seemed different. I can't see any fires on the horizon. It's almost like it was a beam of pure energy or something. But hey, what would I know? I'm just a quantum physicist.";
            CitizenThoughts[1].Name = "Information Beacon";
            CitizenThoughts[1].Thought = "Have you checked the game menu yet? Access the menu with the 'ESCAPE' key and take a browse around! Scraps, hats, and costumes are all an important part of gameplay. You can also equip and unequip certain upgrades. Some upgrades come with inherent risks, such as decreasing your life in exchange for valuable bonuses. Be wise!";
            CitizenThoughts[2].Name = "Ancient Inscription";
            CitizenThoughts[2].Thought = "Evil on the mountain, unlocked by the heart. Drink from the dark fountain, the tragedy will start.";
            CitizenThoughts[3].Name = "Sally";
            CitizenThoughts[3].Thought = "Red Realmgates in Highworld used to allow us to go explore the other biomes freely, but now ours here has been sealed by a dark evil. I don't know what's happening, but someone has done something terrible to our world!";
            CitizenThoughts[4].Name = "Patrick";
            CitizenThoughts[4].Thought = "Make sure to take advantage of the Berry Shop! It has lots of awesome upgrades you can use to fight the strange monsters which have taken over our biome. Be smart when saving money and scraps, too. Find levels you like and that are rich in resources, then run through them a few extra times to collect what you need. Upgrades are everything for you Bob!";
            CitizenThoughts[5].Name = "Memory of Starbrite";
            CitizenThoughts[5].Thought = "Bob first met Starbrite in school when they were both still quite young. From the moment he saw her, he knew she was special. So pure, innocent, and caring. Bob wasn't as smart as many of the other Orbites, and he always felt like he wasn't as good as the rest of them. But Starbrite was always kind to him, cheering him up with jokes and making nice gifts for him at Christmas or his birthday. He was too young to know how to fall in love, but he knew that Starbrite was his best friend, and that he would do anything for her.";
            CitizenThoughts[6].Name = "Phezz Fish";
            CitizenThoughts[6].Thought = "I would tell you there's a point in you trying to defeat evil, but I just don't see it. Good luck with that.";
            CitizenThoughts[7].Name = "Information Beacon";
            CitizenThoughts[7].Thought = "It's very important - and sometimes difficult - to gather scraps! Take note of levels you like that give you good scrap rewards and make sure to repeat them as often as necessary to save up for upgrades!";
            CitizenThoughts[8].Name = "Ancient Inscription";
            CitizenThoughts[8].Thought = "The lower worlds locked, the people distraught, your quest takes you now to yonder great Stormrock.";
            CitizenThoughts[9].Name = "Memory of Starbrite";
            CitizenThoughts[9].Thought = "One day during the Summer, Bob decided to do something special for Starbrite. So he took her through a Realmgate and went on a quiet picnic. He was still young, but he felt something. In one way he thought he wanted to sing, and in another he thought he would be sick. She was so beautiful with the sun striking her elegant face. It would take him a while before he realized that he was in love.";
            CitizenThoughts[10].Name = "Mega Dan";
            CitizenThoughts[10].Thought = "Hey buddy! It's dangerous to go alone, so take this bomb with you! You can drop a bomb by pressing LEFT SHIFT. Bombs deal some major damage to enemies, but more importantly they can destroy weak looking brown rocks and clear the path to awesome treasure or even the exit. Make sure to grab bombs when they're around, and only use them when you have to!";
            CitizenThoughts[11].Name = "Phezz Fish";
            CitizenThoughts[11].Thought = "I'm sorry, are you trying to accomplish something? Nobody's going to appreciate that, you know.";
            CitizenThoughts[12].Name = "Information Beacon";
            CitizenThoughts[12].Thought = "Sometimes you'll encounter mini-bosses! They can be dangerous, and you can't go to the next room until you have defeated them. Just make sure to keep moving and keep shooting!";
            CitizenThoughts[13].Name = "Memory of Starbrite";
            CitizenThoughts[13].Thought = "She was laughing as they skipped through the rain. Bob had been having so much fun with Starbrite that day! They finally found a dry place to sit and wait for the storm to pass. 'Bob,' she said, 'I just want you to know that you're my best friend. I'm so thankful for you!' Bob felt special when Starbrite said he, but he was left speechless. 'Friend?' he thought. 'What does it mean?'";
            CitizenThoughts[14].Name = "Mega Dan";
            CitizenThoughts[14].Thought = "Yo bro! I tell you what, all of the biomes have been in a real state of shock since that explosion. But keep it up! I'm confident that clearing these enemies will open the Red Realmgates in Highworld back up so that you can travel further. Let's find out what caused this mess!";
            CitizenThoughts[15].Name = "Ancient Inscription";
            CitizenThoughts[15].Thought = "An evil in the heart, seeking what is not its own; to make this thing depart takes a gift from the Heavenly Throne.";
            CitizenThoughts[16].Name = "Floatus Wisdomus";
            CitizenThoughts[16].Thought = "You have a long journey ahead! The inscriptions you have been reading would indicate that someone has unlocked a great evil in the ancient area known as Stormrock. You'll have to unlock several biomes before you reach Stormrock, but as you get closer maybe we'll start to understand what's going on.";
            CitizenThoughts[17].Name = "Information Beacon";
            CitizenThoughts[17].Thought = "It's important that you know how to use bombs! Place a bomb with LEFT SHIFT. When a bomb goes off, it sends out eight shards that can damage enemies or destroy brown, broken rocks you find throughout the biomes.";
            CitizenThoughts[18].Name = "Ancient Inscription";
            CitizenThoughts[18].Thought = "Red Realmgates locked by the greed of the mind, unbound they will be when the evil he binds.";
            CitizenThoughts[19].Name = "Memory of Starbrite";
            CitizenThoughts[19].Thought = "Bob was confused, about both Starbrite and his own feelings. His Summer of work in the desert was more than just literal. . . it was also figurative of his feelings. He was beginning to realize that he loved Starbrite, that he wanted to be more than just her friend. But would she ever feel the same way? Did she already and he just didn't know it? The questions were too much for Bob!";
            CitizenThoughts[20].Name = "Information Beacon";
            CitizenThoughts[20].Thought = "Are you struggling in this desert? The enemies are becoming stronger, and you may still need to buy upgrades! Make sure you take advantage of each upgrade store before moving into a new area.";
            CitizenThoughts[21].Name = "Mullet";
            CitizenThoughts[21].Thought = "Whoa man, like, all these explosions and machines and stuff have me all worried bro. I mean, where did these metal monstrosities come from dude? I say it's time to head to the hills and go organic, know what I mean?";
            CitizenThoughts[22].Name = "Krystal";
            CitizenThoughts[22].Thought = "I'm so glad you opened up the Realmgate! It's been scary not being able to move around anywhere, and the Desert is full of those awful contraptions. Besides that, Mullet and Bullet are a little weird to hang around.";
            CitizenThoughts[23].Name = "Bullet";
            CitizenThoughts[23].Thought = "I'm of the highest calibur! GET IT?!?! Booyah, you non-metal lifeform!";
            CitizenThoughts[24].Name = "Jane";
            CitizenThoughts[24].Thought = "Make sure to keep your bombs around! Sometimes you need them to get through a room, and they're handy for reaching treasure chests. They can also be a huge help in a boss battle!";
            CitizenThoughts[25].Name = "Memory of Buddy";
            CitizenThoughts[25].Thought = "Bob couldn't remember a time when he and Buddy had not been the best of friends. Even in Kindergarten they were almost inseperable. They loved playing games together, and they also spent a lot of time talking. When they were still very young they would pretend to be heroes and would go around their community finding small ways to help.";
            CitizenThoughts[26].Name = "Mega Dan";
            CitizenThoughts[26].Thought = "Don't forget to go back and clear stages that have scraps you need! Some times it's better to clear a level several times and get everything you need instead of always trying to push forward.";
            CitizenThoughts[27].Name = "Ancient Inscription";
            CitizenThoughts[27].Thought = "Demons of evil and inventions of dread, these will be defeated when the story is read.";
            CitizenThoughts[28].Name = "Loktar";
            CitizenThoughts[28].Thought = "I am Loktar! FEAR THIS!";
            CitizenThoughts[29].Name = "Information Beacon";
            CitizenThoughts[29].Thought = "Are you using hats and costumes effectively? Remember, you can switch hats and costumes at any time! It may be wise to start a level wearing a hat the increases life, but then switch it when your life becomes drained. Be creative!";
            CitizenThoughts[30].Name = "Memory of Starbrite";
            CitizenThoughts[30].Thought = "Some days Bob could barely stand the pain. Ever since he had started working in the Desert that Summer he had seen very little of Starbrite. When he did, he couldn't tel if she saw him as just a friend or something more. He dreamed of a day when they would always be together, but in his heart he feared it would never come.";
            CitizenThoughts[31].Name = "Memory of Buddy";
            CitizenThoughts[31].Thought = "Buddy had always been supportive of Bob, and he was the only way Bob made it through that long, difficult Summer working in the Desert. Buddy didn't know everything about Bob's feelings for Starbrite, but he knew enough to be a good friend and encourage Bob every chance he got. Bob didn't know how he could ever replace such a true and loyal friend, and he was thankful that Buddy was always at his side.";
            CitizenThoughts[32].Name = "Sign";
            CitizenThoughts[32].Thought = "WARNING: Do not place anything in the containment unit for this metallic beast. For he may wake to feed!";
            CitizenThoughts[33].Name = "Phezz Fish";
            CitizenThoughts[33].Thought = "Your friends will abandon you and the folks on those fancy internet forums will call you names. Just go ahead and give up.";
            CitizenThoughts[34].Name = "Information Beacon";
            CitizenThoughts[34].Thought = "Some of the extra levels are extremely difficult, so don't get into them if you're not ready. It may be better to go ahead a few biomes and gar up before going back and trying these extra challenges!";
            CitizenThoughts[35].Name = "Ancient Inscription";
            CitizenThoughts[35].Thought = "The darkness of Stormrock is not found with demons among the bones; it comes from a heart filled with desire for what is not its own.";
            CitizenThoughts[36].Name = "Loktar";
            CitizenThoughts[36].Thought = "The battles thus far have been naught but child's play! Now that you have come to the forest you shall experience true war. . . in the fashion of LOKTAR!";
            CitizenThoughts[37].Name = "Memory of Starbrite";
            CitizenThoughts[37].Thought = "Bob finally summoned the courage to ask Starbrite to go to the forest with him. They had a pleasant picnic and walk, but just doing things together wasn't enough for him anymore. He had to tell her that he loved her! But would he ever be able to muster the courage?";
            CitizenThoughts[38].Name = "Information Beacon";
            CitizenThoughts[38].Thought = "It's not always necessary to destroy all the enemies in a room. Sometimes its best to meet the room goal and then clear out!";
            CitizenThoughts[39].Name = "Memory of Buddy";
            CitizenThoughts[39].Thought = "Bob and Buddy had spent a lot of time exploring the forest. It was such a peaceful and adventrous place! They enjoyed hiking the trails and looking for new secrets together. It had actually been Buddy who first recommended that Bob bring Starbrite here and talk to her about his feelings. Bob was hesitant, but finally he realized that Buddy was right. Bob could think of no better friend than Buddy, and was so glad he was always there to help!";
            CitizenThoughts[40].Name = "Floatus Wisdomus";
            CitizenThoughts[40].Thought = "It's been a while, Bob. The inscriptions you've been reading are weaving quite the tale. These machines and the evil demons which have been unlocked upon our world are not the result of the actions of some dark master of evil. Someone in Highworld started this. . . the only question is how, and why. Keep pressing on! Rid the world of this evil and find out who did this terrible thing.";
            CitizenThoughts[41].Name = "Ancient Inscription";
            CitizenThoughts[41].Thought = "Those who love power will surely fall, but love for another surely conquers all.";
            CitizenThoughts[42].Name = "Mega Dan";
            CitizenThoughts[42].Thought = "I sure hope you've been putting those bombs to use! Treasure chests are extremely important if you want to gather a lot of scraps. As you get them, make sure to pick and choose your upgrades. Increases in rate and attakc can be especially useful, but don't forget about life. Without a maximum amount of life many levels become extremely difficult!";
            CitizenThoughts[43].Name = "Memory of Starbrite";
            CitizenThoughts[43].Thought = "Bob and Starbrite walked for a long time before he finally mustered the courage to talk to her about his feelings. 'Starbrite,' he said, 'I know we've always been good friends, and I always want things to stay that way. But the truth is, I feel more than just that. I. I love you.' Starbrite paused and was silent for a long while. At first she seemed schoked. Then a tear trickled down her cheek. 'I love you too!' she finally answered, overwhelmed with the purest joy!";
            CitizenThoughts[44].Name = "Phezz Fish";
            CitizenThoughts[44].Thought = "This place looks how you smell. Terrible.";
            CitizenThoughts[45].Name = "Ancient Inscription";
            CitizenThoughts[45].Thought = "This evil so great, which in darkness doth hide, will never be conquered by all of your pride. The deepest desire of the forsaken heart is, truly, the place where all this did start.";
            CitizenThoughts[46].Name = "Information Beacon";
            CitizenThoughts[46].Thought = "Remember, some upgrades can be equipped and unequipped. Have you check your menu recently? Press ESCAPE and look over what upgrades you ma need to unequip if they're getting in your way.";
            CitizenThoughts[47].Name = "Memory of Starbrite";
            CitizenThoughts[47].Thought = "Bob and Buddy had always liked the Marsh, but it just wasn't Starbrite's thing. Still, she was willing to go explore the area with Bob and his friend just because she loved him so much. Bob couldn't believe how lucky he was. He had the most wonderful girl in the world at his side, and his best friend was always with him. He was blessed!";
            CitizenThoughts[48].Name = "Mega Dan";
            CitizenThoughts[48].Thought = "If you're really struggling it may be a good idea to go back and collect scraps and upgrades before trying to move forward. This Marsh is not for the faint of heart!";
            CitizenThoughts[49].Name = "Memory of Buddy";
            CitizenThoughts[49].Thought = "Buddy was always the smartest of the three, and he knew a lot about the history of Highworld. He enjoyed going through the Marsh and reading all of the ancient inscriptions. Combined with his extensive library back home he knew a lot about the world, and would often try to explain the ancient legends to Bob. Of course, Bob had been too focused on Starbrite to listen. Sometimes Bob regretted not listening more to Buddy's wisdom.";
            CitizenThoughts[50].Name = "Floatus Wisdomus";
            CitizenThoughts[50].Thought = "If only Buddy were here, he might know even more about these inscriptions you keep reading. I think I'm beginning to understand, though. The evil of Stormrock can only be unlocked by the purest envy, the deepest kind of jealousy. Someone saw the happiness of Highworld and it angered them because they couldn't have it themselves. That's why they went to Stormrock and unleashed evil upon us. But who could have done such a thing? Surely they didn't live in Highworld themselves!";
            CitizenThoughts[51].Name = "Phezz Fish";
            CitizenThoughts[51].Thought = "Go ahead and just leave the industry, brother. It doesn't help to stick around. It really doesn't.";
            CitizenThoughts[52].Name = "Ancient Inscription";
            CitizenThoughts[52].Thought = "A hero will rise with both strength and power, and with great haste will the forces of evil devour. But neither his strength nor all of his might will be that great thing to end all our plight. Only a spirit most noble and true will break the firm grasp of all that is wrong, and with new vigor he'll sing this song: mercy, love, compassion, kindness.";
            CitizenThoughts[53].Name = "Floatus Wisdomus";
            CitizenThoughts[53].Thought = "You've made it, Bob. From here on out you're writing your own story. This is Stormrock, home of the Dark Palace. All I can tell you is that someone, filled with envy, came here and released the evil which has plagued Highworld. You are our hero, Bob! Go and find out what caused this.";
            CitizenThoughts[54].Name = "Information Beacon";
            CitizenThoughts[54].Thought = "Bosses always have a pattern they follow. Observe it carefully so you can learn how to defeat them!";
            CitizenThoughts[55].Name = "Ancient Inscription";
            CitizenThoughts[55].Thought = "Come to the Palace, tell us your wants! All of our evil will be summoned from your thoughts.";
            CitizenThoughts[56].Name = "Memory of Buddy";
            CitizenThoughts[56].Thought = "Buddy and Bob had never gone to Stormrock, and for good reason. It was a dangerous place, and everyone knew that the Dark Palace was a place of great wickedness and power. Buddy knew about it from his library, but he had never asked Bob to go there. He knew better.";
            CitizenThoughts[57].Name = "Memory of Starbrite";
            CitizenThoughts[57].Thought = "Bob was nervous. He had finally decided to ask Starbrite to marry him. Everything was so happy, so amazing in his life. How had all of this happened? These were supposed to be the happy days. Instead he was here, fighting the evil of Stormrock. Would he ever find Starbrite?";
            CitizenThoughts[58].Name = "Kelly";
            CitizenThoughts[58].Thought = "Hey Bob! I'm so glad you got the Realmgates working again, but I'm nervous about Starbrite. Do you think she's OK?";
            CitizenThoughts[59].Name = "Windsor";
            CitizenThoughts[59].Thought = "I sure hope you're serious about those speed upgrades! Moving fast is key to avoiding danger. Maybe one day you'll be like me. . . as fast as the wind!";
            CitizenThoughts[60].Name = "Loktar";
            CitizenThoughts[60].Thought = "I'm glad to see you're coming along as a warrior! The Marsh is no place for the weak.";
            CitizenThoughts[61].Name = "Mega Dan";
            CitizenThoughts[61].Thought = "Loktar and I grew up here in the Marsh. I guess that's why we turned out to be such tough dudes. But honestly. . . I don't think we hold a candle to you, Bob!";
            CitizenThoughts[62].Name = "Skullzer";
            CitizenThoughts[62].Thought = "It's just a costume, bro.";
        }

        /// <summary>
        /// Draws the dialogue box for entry CitizenRef at fixed screen positions: background,
        /// portrait, name, body text and the exit hint. It calls spriteBatch.Draw, so it must run
        /// between the sprite batch's Begin and End, and CitizenRef must be a valid index into both
        /// CitizenThoughts and CitFrameArt.
        /// </summary>
        private void DrawCitCon()
        {
            spriteBatch.Draw(CitConBG, new Vector2(162, 170), Color.White);
            spriteBatch.Draw(CitFrameArt[CitizenRef], new Vector2(180, 214), Color.White);
            spriteBatch.DrawString(PressStart, CitizenThoughts[CitizenRef].Name, new Vector2(252, 230), Color.White);
            // The thought goes through parseText with a width of 690 and the same PressStart font
            // before drawing, so the body text is drawn from its result rather than from the raw
            // string.
            spriteBatch.DrawString(PressStart, parseText(CitizenThoughts[CitizenRef].Thought, 690, PressStart), new Vector2(172, 290), Color.White);
            spriteBatch.DrawString(PressStart, "Press E to escape. . .", new Vector2(246, 556), Color.White);
        }

        /// <summary>
        /// Closes the dialogue box on a fresh press of the mapped E key, Escape or Enter. Each test
        /// needs the key down this frame and up in PreviousKeyboardState, so a key that is held
        /// from an earlier frame does not count until it is released and pressed again.
        /// </summary>
        private void ProcessCitCon()
        {
            if (((CurrentKeyboardState.IsKeyDown(keyMapping[Actions.EKey]) && PreviousKeyboardState.IsKeyUp(keyMapping[Actions.EKey])) ||
                (CurrentKeyboardState.IsKeyDown(Keys.Escape) && PreviousKeyboardState.IsKeyUp(Keys.Escape)) ||
                (CurrentKeyboardState.IsKeyDown(Keys.Enter) && PreviousKeyboardState.IsKeyUp(Keys.Enter))))
            {
                // Both flags are cleared together; clearing only CitConMode would leave the game
                // frozen with no box on screen.
                CitConMode = false;
                GamePaused = false;
            }
        }

        /// <summary>
        /// Runs the death sequence while Bob.Life is zero or below and does nothing otherwise. Each
        /// call adds the frame time to DeathTimer; every step of at least 75 ms raises DeathRed by
        /// 0.05 and sets off one explosion. When DeathRed reaches 1, about twenty steps or roughly
        /// 1.5 seconds in, the game either returns Bob to the home map or, in SurvivalMode, resets
        /// the run and switches GameMode to 1.
        /// </summary>
        private void ProcessDeath(GameTime gameTime)
        {
            // A new Random is built on every call; it only picks explosion positions.
            Random random = new Random();

            if (Bob.Life <= 0)
            {
                // GamePaused doubles as a first-frame guard: it is set just below, so the death
                // sound plays only on the first call. If the game was already paused when Life hit
                // zero, the sound is skipped.
                if (!GamePaused)
                    BobDeath.Play(SFXVolume, 0f, 0f);

                GamePaused = true;
                // ElapsedGameTime.Milliseconds is only the milliseconds part of the frame time,
                // which covers any normal frame length.
                DeathTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (DeathTimer >= 75)
                {
                    DeathRed += .05f;
                    // DeathTimer is set to 0 rather than reduced by 75, so time past 75 ms in a
                    // step is dropped. A 90 ms frame still counts as a single step.
                    DeathTimer = 0;
                    // Random.Next excludes its upper bound, so explosions land at X 0 to 991 and Y
                    // 0 to 735, the same playfield that CheckObjectCollision clamps to.
                    Explode(1, random.Next(0, 992), random.Next(0, 736));
                    Explosion1.Play(SFXVolume, 0f, 0f);
                }
                if (DeathRed >= 1f)
                {
                    if (!SurvivalMode)
                    {
                        // Return-to-home path: flash the screen white, refill life, leave the
                        // mission and clear live objects before loading map 0 and building the
                        // home map.
                        WhiteOut = 1f;
                        DeathRed = 0f;
                        Bob.Life = Bob.MaxLife;
                        MissionMode = false;
                        GamePaused = false;
                        // Scraps and Coins are cleared with the enemy count as the limit, so both
                        // arrays must have at least NumOfEnemies slots.
                        for (var i = 0; i < NumOfEnemies; i++)
                        {
                            Enemies[i].Active = false;
                            Scraps[i].Active = false;
                            Coins[i].Active = false;
                        }
                        LoadMapData(0);
                        OverworldDir = false;
                        GenerateHomeMap(false, true);
                        BossMission = false;
                    }
                    else
                    {
                        // Survival path: the run ends and GameMode 1 is entered after the
                        // variables are reset and the save slots are refreshed. GamePaused is not
                        // cleared in this branch.
                        ResetGameVariables(true);
                        DetermineSaveSlots();
                        GameMode = 1;
                        MissionClear = false;
                        GlobalTimer = 0;
                        DeathRed = 0f;
                        Bob.Life = Bob.MaxLife;
                        MissionMode = false;
                        for (var i = 0; i < NumOfEnemies; i++)
                        {
                            Enemies[i].Active = false;
                            Scraps[i].Active = false;
                            Coins[i].Active = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a 32 by 32 object out of solid tiles and returns its corrected position in X and
        /// Y. Z is always 100 and is never changed. The tile map is 31 columns wide: index = column
        /// + row * 31, and a column or row is a pixel value divided by 32. For example,
        /// the point (100, 70) gives 3 + 2 * 31 = 65. Any TileData value
        /// above 0 counts as solid. PX and PY must hold last frame's position, because the
        /// horizontal push-out depends on which column the object came from.
        /// </summary>
        private Vector3 CheckObjectCollision(GameObject Object)
        {
            // Z is fixed at 100 and nothing below reads or changes it.
            var toReturn = new Vector3(0f, 0f, 100f);

            toReturn.X = Object.X;
            toReturn.Y = Object.Y;
            bool HorizBrake = false;

            // Speed sets how far the vertical probes look past the top and bottom edges. It is
            // MaxXSpeed cut toward zero and capped at 4: a MaxXSpeed of 6.7 gives 4, and 2.9 gives
            // 2.
            int Speed = (int)Object.MaxXSpeed;
            if (Speed > 4)
                Speed = 4;

            // world boundaries
            if (toReturn.X + 32 > 991)
                toReturn.X = 991 - 31;
            else if (toReturn.X < 0)
                toReturn.X = 0;

            // The two clamps keep the box inside 992 by 736 pixels. X + 32 > 991 means X above
            // 959, which snaps to 960, so X runs from 0 to 960 and Y from 0 to 704. Example: X =
            // 965 becomes 960.
            if (toReturn.Y + 32 > 735)
                toReturn.Y = 735 - 31;
            else if (toReturn.Y < 0)
                toReturn.Y = 0;

            // The clamped values are written back to Object before the probes run, because the
            // probes read Object.X and Object.Y and not toReturn.
            Object.X = (int)toReturn.X;
            Object.Y = (int)toReturn.Y;

            // establish tile array box index locations
            int TLFar = (int)(Object.X + 4);
            int TLNear = (int)(Object.Y + 27);
            int TRFar = (int)(Object.PX + 4);
            int TRNear = (int)(Object.PY + 27);

            bool rX = false;
            bool lX = false;
            bool uY = false;
            bool dY = false;

            // TOP LEFT CORNER CHECK
            // AS OBJECT PAST VS FUTURE X's - CHECK RIGHT SIDE REBOUND
            int TLIndex = ((TLFar / 32) + (TLNear / 32) * 31);
            int TRIndex = ((TRFar / 32) + (TRNear / 32) * 31);

            // Each corner probe sits 4 pixels inside the box (offsets 4 and 27 of 0 to 31). With X
            // at most 960 the right probe reaches column 30, and with Y at most 704 the bottom
            // probe plus Speed 4 reaches row 22, so TileData is indexed up to 30 + 22 * 31 = 712.
            int TLFar2 = (int)(Object.X + 4);
            int TLNear2 = (int)(Object.Y + 4);
            int TRFar2 = (int)(Object.PX + 4);
            int TRNear1 = (int)(Object.PY + 4);

            int TLIndex2 = ((TLFar2 / 32) + (TLNear2 / 32) * 31);
            // TRIndex2 takes the previous column (PX) but the current row. A difference of exactly
            // 1 therefore means the object has just moved left from the next column into a solid
            // tile in the same row.
            int TRIndex2 = ((TRFar2 / 32) + (TLNear2 / 32) * 31);

            if (TileData[TLIndex2] > 0)
            {
                if (TRIndex2 - TLIndex2 == 1)
                {
                    // Snaps X to the left edge of the column the object came from. Example: X = 60
                    // and PX = 92 at Y = 40 give columns 2 and 3 in row 1, indices 33 and 34, so X
                    // becomes (34 % 31) * 32 = 96. The rX nudge at the end then makes it 92.
                    toReturn.X = (TRIndex2 % 31) * 32;
                    rX = true;
                    HorizBrake = true;
                }

                // Runs whenever the corner is solid, snap or not, and stores a raw X with no +4
                // inset. The vertical probe then tests the column of the snapped or clamped X.
                TLFar2 = (int)toReturn.X;
            }

            // Looks Speed pixels above the top-left probe. Since Y is at least 0 after the clamp
            // and Speed is at most 4, the probe row is not above row 0.
            int TLIndex3 = ((TLFar2 / 32) + ((TLNear2 - Speed) / 32) * 31);
            if (TileData[TLIndex3] > 0)
            {
                // (index + 31) / 31 works out to row + 1 for any column 0 to 30, so Y moves to the
                // top of the row below the solid tile. Example: a solid probe in row 2 sets Y to
                // 96.
                toReturn.Y = ((TLIndex3 + 31) / 31) * 32;
                uY = true;
            }

            int origY = (int)toReturn.Y;

            // After a horizontal snap, the left probe is run again at the original X on the
            // corrected Y. If that cell is now free, the vertical push alone cleared the overlap,
            // so the snap is undone and the object keeps its X and slides along the wall.
            if (HorizBrake == true)
            {
                TLFar2 = (int)Object.X + 4;
                TLIndex3 = ((TLFar2 / 32) + (origY / 32) * 31);
                TRIndex2 = (TRFar2 / 32) + (origY / 32) * 31;
                if (TileData[TLIndex3] > 0)
                {
                    if (TRIndex2 - TLIndex3 == 1)
                    {
                        toReturn.X = (TRIndex2 % 31) * 32;
                        rX = true;
                    }
                }
                else
                    toReturn.X = Object.X;
            }
            bool V2 = false;

            // TOP RIGHT CORNER CHECK
            TLFar = (int)Object.X + 27;
            TLNear = (int)Object.Y + 4;
            TRFar = (int)Object.PX + 27;
            TRNear = (int)Object.PY + 4;

            int TLIndex4 = ((TLFar / 32) + (TLNear / 32) * 31);
            // Mirror of the top-left check. Here the current column is one more than the previous
            // column, which means the object moved right into a solid tile. X snaps to the left
            // edge of the previous column, so X = 70 with PX = 60 gives columns 3 and 2 and X =
            // 64, which the lX nudge turns into 68.
            int TRIndex4 = ((TRFar / 32) + (TLNear / 32) * 31);
            if (TileData[TLIndex4] > 0)
            {
                if (TLIndex4 - TRIndex4 == 1)
                {
                    toReturn.X = ((TRIndex4 % 31)) * 32;
                    lX = true;
                    V2 = true;
                    // Unlike the top-left case, TLFar changes only when a snap happens, and it
                    // drops the +27 offset, so the upward probe below tests the column of the
                    // snapped X.
                    TLFar = (int)(toReturn.X);
                }
            }

            int TLIndex5 = ((TLFar / 32) + ((TLNear - Speed) / 32) * 31);
            if (TileData[TLIndex5] > 0)
            {
                toReturn.Y = ((TLIndex5 + 31) / 31) * 32;
                uY = true;
            }

            int origY2 = (int)toReturn.Y;

            // Same re-check as for the top-left corner. The horizontal snap survives only if the
            // original right probe is still solid on the corrected Y and the previous column is
            // still one to the left.
            if (V2 == true)
            {
                int origX = (int)Object.X + 27;
                TLIndex5 = ((origX / 32) + (origY2 / 32) * 31);
                TRIndex4 = ((TRFar / 32) + (TRNear / 32) * 31);

                if (TileData[TLIndex5] > 0)
                {
                    if (TLIndex5 - TRIndex4 == 1)
                    {
                        toReturn.X = ((TRIndex4 % 31)) * 32;
                        lX = true;
                    }
                }
                else
                    toReturn.X = Object.X;
            }
            bool V3 = false;

            // BOTTOM LEFT CORNER
            TLFar = (int)Object.X + 4;
            TLNear = (int)Object.Y + 27;
            TRFar = (int)Object.PX + 4;
            TRNear = (int)Object.PY + 27;

            // Bottom-left repeats the top-left horizontal test on the lower probe row (Y + 27). A
            // snap again means the object moved left into a solid tile.
            int TLIndex6 = ((TLFar / 32) + (TLNear / 32) * 31);
            int TRIndex6 = ((TRFar / 32) + (TLNear / 32) * 31);
            if (TileData[TLIndex6] > 0)
            {
                if (TRIndex6 - TLIndex6 == 1)
                {
                    toReturn.X = ((TRIndex6 % 31)) * 32;
                    rX = true;
                    V3 = true;
                }
                TLFar = (int)toReturn.X;
            }

            // Looks Speed pixels below the bottom-left probe. With Y at most 704 this reaches row
            // 22 at most.
            int TLIndex7 = ((TLFar / 32) + ((TLNear + Speed) / 32) * 31);
            if (TileData[TLIndex7] > 0)
            {
                // (index - 31) / 31 is the row above the solid one, so Y moves to the top of that
                // row. Example: Y = 40, probe 67 + 4 = 71 is row 2; if solid, Y becomes 32, and dY
                // later makes it 33.
                toReturn.Y = ((TLIndex7 - 31) / 31) * 32;
                dY = true;
            }

            int origY3 = (int)toReturn.Y;

            // Re-check for the bottom-left snap. The original X + 4 probe is tested on the row
            // holding the corrected bottom edge (Y + 27); if that cell is free the snap is undone.
            if (V3 == true)
            {
                int origX = (int)Object.X + 4;
                int Down = origY3 + 27;
                TLIndex7 = ((origX / 32) + (Down / 32) * 31);
                TRIndex6 = ((TRFar / 32) + (Down / 32) * 31);

                if (TileData[TLIndex7] > 0)
                {
                    if (TRIndex6 - TLIndex7 == 1)
                    {
                        toReturn.X = (TRIndex6 % 31) * 32;
                        rX = true;
                    }
                }
                else
                    toReturn.X = Object.X;
            }

            // BOTTOM RIGHT CORNER
            bool V4 = false;
            TLFar = (int)Object.X + 27;
            TLNear = (int)Object.Y + 27;
            TRFar = (int)Object.PX + 27;
            TRNear = (int)Object.PY + 27;

            // Bottom-right mirrors top-right: a difference of 1 means the object moved right into
            // a solid tile, and X snaps to the left edge of the previous column.
            int TLIndex8 = ((TLFar / 32) + (TLNear / 32) * 31);
            int TRIndex8 = ((TRFar / 32) + (TLNear / 32) * 31);
            if (TileData[TLIndex8] > 0)
            {
                if (TLIndex8 - TRIndex8 == 1)
                {
                    toReturn.X = ((TRIndex8 % 31)) * 32;
                    lX = true;
                    V4 = true;
                }
                // Unlike top-right, this runs whenever the corner is solid, and it keeps the +27
                // offset, so the downward probe uses the right edge of the corrected X.
                TLFar = (int)(toReturn.X + 27);
            }

            int TLIndex9 = ((TLFar / 32) + ((TLNear + Speed) / 32) * 31);
            if (TileData[TLIndex9] > 0)
            {
                toReturn.Y = ((TLIndex9 - 31) / 31) * 32;
                dY = true;
            }

            int origY4 = (int)toReturn.Y;

            // Re-check for the bottom-right snap on the corrected bottom row; if the cell is free,
            // X goes back to Object.X.
            if (V4 == true)
            {
                int origX = (int)(Object.X + 27);
                int Down = origY4 + 27;
                TLIndex9 = ((origX / 32) + (Down / 32) * 31);
                TRIndex8 = ((TRFar / 32) + (Down / 32) * 31);

                if (TileData[TLIndex9] > 0)
                {
                    if (TRIndex8 - TLIndex9 == 1)
                    {
                        toReturn.X = ((TRIndex8 % 31)) * 32;
                        lX = true;
                    }
                }
                else
                    toReturn.X = Object.X;
            }

            // Final nudges, one per flag that was set. Both Y nudges, or both X nudges, can apply
            // in the same call.
            if (dY == true)
                toReturn.Y += 1;

            if (uY == true)
                toReturn.Y -= 1;

            // The 4-pixel shifts offset the probe inset. In the top-left example a snap to 96
            // becomes 92, which puts the X + 4 probe at pixel 96, the first pixel of free column
            // 3. A right-side snap to 64 becomes 68, which puts the X + 27 probe at 95, the last
            // pixel of column 2.
            if (rX == true)
                toReturn.X -= 4;

            if (lX == true)
                toReturn.X += 4;

            //FINISH
            return toReturn;
        }

        /// <summary>
        /// Must run once per frame before anything moves. CheckObjectCollision reads PX and PY as
        /// the last frame's position, and stale values would make its previous-column test compare
        /// against the wrong cell. Inactive enemies are skipped, so they keep whatever PX and PY
        /// they last had.
        /// </summary>
        private void EstablishObjectPreviousPositions()
        {
            // Bob
            Bob.PX = Bob.X;
            Bob.PY = Bob.Y;
            // Enemies
            for (var i = 0; i < NumOfEnemies; i++)
            {
                if (Enemies[i].Active)
                {
                    Enemies[i].PX = Enemies[i].X;
                    Enemies[i].PY = Enemies[i].Y;
                }
            }
        }

        /// <summary>
        /// Resolves tile collision for every active enemy and writes back only X and Y, ignoring Z.
        /// The values are cast to int, so any fraction is dropped. PX and PY must already hold each
        /// enemy's position before this frame's move.
        /// </summary>
        private void RunAICol()
        {
            for (var i = 0; i < NumOfEnemies; i++)
            {
                if (Enemies[i].Active)
                {
                    var origPos = CheckObjectCollision(Enemies[i]);
                    Enemies[i].X = (int)origPos.X;
                    Enemies[i].Y = (int)origPos.Y;
                }
            }
        }

        /// <summary>
        /// Applies contact damage from the first active, fully opaque enemy that touches Bob. While
        /// Bob.DamageTimer is above zero, touching an enemy does nothing.
        /// </summary>
        private void CheckBobRunInto()
        {
            Random random = new Random();

            // Each call takes 0.05 off the timer. Since a hit sets it to 0.9, Bob is safe for
            // about 18 calls after each hit.
            if (Bob.DamageTimer > 0)
                Bob.DamageTimer -= .05f;

            for (var i = 0; i < NumOfEnemies; i++)
            {
                // Only enemies whose Alpha is exactly 1 can hurt Bob; an enemy at any other alpha
                // is passed over.
                if (Enemies[i].Active && Enemies[i].Alpha == 1)
                {
                    // Tests Bob's centre point (X + 16, Y + 16) against the enemy's 32 by 32 box
                    // widened by 5 pixels on each side, with strict comparisons. Example: an enemy
                    // at X = 100 hits when Bob's centre is between 95 and 137, so Bob.X is between
                    // 79 and 121, not inclusive.
                    if (Bob.X + 16 > Enemies[i].X - 5 && Bob.X + 16 < Enemies[i].X + 32 + 5 && Bob.Y + 16 > Enemies[i].Y - 5 && Bob.Y + 16 < Enemies[i].Y + 32 + 5)
                    {
                        if (Bob.DamageTimer <= 0)
                        {
                            // DamageTaken in SavedData counts hits, not life lost; each hit
                            // removes exactly 1 life, which may take Life to zero or below for
                            // ProcessDeath.
                            SavedData.DamageTaken++;

                            Bob.Life -= 1;
                            BobHurt.Play(SFXVolume, 0f, 0f);
                            PlaceQuickMessage((int)Bob.X + 16, (int)Bob.Y, Color.Red, "Life -1");

                            Bob.DamageTimer = .9f;
                            // Knockback: if Bob is not accelerating on an axis, a random direction
                            // is chosen. Next(0, 11) gives 0 to 10, and 0 to 5 (6 of 11 values)
                            // picks the negative direction. Otherwise the current direction is
                            // reversed. Both axes use MaxXSpeed as the size.
                            Bob.AccX = (Bob.AccX == 0) ? ((random.Next(0, 11) <= 5) ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : ((Bob.AccX > 0) ? -Bob.MaxXSpeed : Bob.MaxXSpeed);
                            Bob.AccY = (Bob.AccY == 0) ? ((random.Next(0, 11) <= 5) ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : ((Bob.AccY > 0) ? -Bob.MaxXSpeed : Bob.MaxXSpeed);
                        }
                        // Returns on the first overlapping enemy, even when the timer blocks
                        // damage, so any later enemies are not checked in this call and at most
                        // one hit lands per call.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the tutorial to its start: hidden, at step 0, with the timer cleared and all
        /// four requirement flags (indices 0 to 3) set to false.
        /// </summary>
        private void ResetTutorialVariables()
        {
            TutorialShow = false;
            TutorialStep = 0;
            TutorialTimer = 0;

            TutorialRequirements[0] = false;
            TutorialRequirements[1] = false;
            TutorialRequirements[2] = false;
            TutorialRequirements[3] = false;
        }
    }
}
