/*
 * Fills entries 0 through 43 of the EnemyClasses table with fixed per-template values: life, speed
 * caps, accelerations, an AIType selector, an Art index, shot settings, two ScrapType values and a
 * few flags. SetupEnemyClasses only assigns literal constants to fields of entries that must
 * already exist. It allocates nothing, reads nothing and returns nothing, so EnemyClasses needs at
 * least 44 entries, and non-null ones if the element type is a class, or the first bad index
 * throws. Fields a template does not assign keep whatever the entry already held. Every template
 * sets Art to its own index, while several templates share one AIType value with different stats.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Steamworks;

namespace Super_Mega_Bob
{
    /// <summary>
    /// This is the main game class for Super Mega Bob.
    /// </summary>
    public partial class Game1 : Game
    {
        /// <summary>
        /// Writes templates in ascending index order, but no assignment reads another field, so the
        /// order between templates carries no meaning. A second call writes the same literals again
        /// and leaves the same result. If an index throws partway through, the templates before it
        /// are already written and the ones after it are untouched.
        /// </summary>
        private void SetupEnemyClasses()
        {
            // Enemy template 0
            this.EnemyClasses[0].Life = 20;
            // Template 0. Wherever a template sets them, MaxXSpeed always equals MaxYSpeed and
            // AccX always equals AccY, so caps and accelerations are symmetric on both axes.
            // Worked example: from zero, a cap of 2 is 2 / 0.25 = 8 increments of AccX.
            this.EnemyClasses[0].MaxXSpeed = 2f;
            this.EnemyClasses[0].MaxYSpeed = 2f;
            this.EnemyClasses[0].AccX = 0.25f;
            this.EnemyClasses[0].AccY = 0.25f;
            // Art tracks the template index in all 44 templates, but AIType follows the index only
            // up to template 10. From template 11 onward, values are reused, so anything keyed on
            // one AIType value reaches every template that shares it.
            this.EnemyClasses[0].AIType = 0;
            this.EnemyClasses[0].Art = 0;
            this.EnemyClasses[0].ShotSpeed = 3f;
            this.EnemyClasses[0].ShotTime = 800;
            this.EnemyClasses[0].ShotDuration = 600;
            // The ScrapType pair 1 and 2 is shared by templates 0 through 7. Later templates move
            // to higher values, up to 17, and some set both fields to the same number.
            this.EnemyClasses[0].ScrapType1 = 1;
            this.EnemyClasses[0].ScrapType2 = 2;
            // ShotPower is 1 for most templates. It is 2 for the invincible templates and template
            // 43, and 3 for templates 30 and 37.
            this.EnemyClasses[0].ShotPower = 1;

            // Enemy template 1
            this.EnemyClasses[1].Life = 20;
            // Template 1 matches template 0 in every stat and differs only in AIType and Art, so
            // retuning one does not carry over to the other.
            this.EnemyClasses[1].MaxXSpeed = 2f;
            this.EnemyClasses[1].MaxYSpeed = 2f;
            this.EnemyClasses[1].AccX = 0.25f;
            this.EnemyClasses[1].AccY = 0.25f;
            this.EnemyClasses[1].AIType = 1;
            this.EnemyClasses[1].Art = 1;
            this.EnemyClasses[1].ShotSpeed = 3f;
            this.EnemyClasses[1].ShotTime = 800;
            this.EnemyClasses[1].ShotDuration = 600;
            this.EnemyClasses[1].ScrapType1 = 1;
            this.EnemyClasses[1].ScrapType2 = 2;
            this.EnemyClasses[1].ShotPower = 1;

            // Enemy template 2
            this.EnemyClasses[2].Life = 50;
            // Template 2 is the only template whose caps and accelerations are all explicitly 0.
            // It still has shot settings: ShotSpeed 2, ShotTime 1000, and a ShotDuration of 1250
            // that is longer than its ShotTime.
            this.EnemyClasses[2].MaxXSpeed = 0f;
            this.EnemyClasses[2].MaxYSpeed = 0f;
            this.EnemyClasses[2].AccX = 0f;
            this.EnemyClasses[2].AccY = 0f;
            this.EnemyClasses[2].AIType = 2;
            this.EnemyClasses[2].Art = 2;
            this.EnemyClasses[2].ShotSpeed = 2f;
            this.EnemyClasses[2].ShotTime = 1000;
            this.EnemyClasses[2].ShotDuration = 1250;
            this.EnemyClasses[2].ScrapType1 = 1;
            this.EnemyClasses[2].ScrapType2 = 2;
            this.EnemyClasses[2].ShotPower = 1;

            // Enemy template 3
            this.EnemyClasses[3].Life = 38;
            // Template 3 lowers the cap to 1 while keeping AccX at 0.25, so it reaches its cap in
            // 1 / 0.25 = 4 increments instead of 8.
            this.EnemyClasses[3].MaxXSpeed = 1f;
            this.EnemyClasses[3].MaxYSpeed = 1f;
            this.EnemyClasses[3].AccX = 0.25f;
            this.EnemyClasses[3].AccY = 0.25f;
            this.EnemyClasses[3].AIType = 3;
            this.EnemyClasses[3].Art = 3;
            this.EnemyClasses[3].ShotSpeed = 3f;
            // This is the first explicit ShotType in the table. Templates 0 to 2, 4 to 9, 16, 18
            // to 22, 24, 41 and 42 never assign ShotType, so they keep the entry's earlier value.
            // Writing 0 here only changes something if that earlier value was not 0.
            this.EnemyClasses[3].ShotType = 0;
            this.EnemyClasses[3].ShotTime = 800;
            this.EnemyClasses[3].ShotDuration = 600;
            this.EnemyClasses[3].ScrapType1 = 1;
            this.EnemyClasses[3].ScrapType2 = 2;
            this.EnemyClasses[3].ShotPower = 1;

            // Enemy template 4
            this.EnemyClasses[4].Life = 30;
            // Template 4 is template 0 with Life 30 instead of 20, apart from its own AIType and
            // Art.
            this.EnemyClasses[4].MaxXSpeed = 2f;
            this.EnemyClasses[4].MaxYSpeed = 2f;
            this.EnemyClasses[4].AccX = 0.25f;
            this.EnemyClasses[4].AccY = 0.25f;
            this.EnemyClasses[4].AIType = 4;
            this.EnemyClasses[4].Art = 4;
            this.EnemyClasses[4].ShotSpeed = 3f;
            this.EnemyClasses[4].ShotTime = 800;
            this.EnemyClasses[4].ShotDuration = 600;
            this.EnemyClasses[4].ScrapType1 = 1;
            this.EnemyClasses[4].ScrapType2 = 2;
            this.EnemyClasses[4].ShotPower = 1;

            // Enemy template 5
            this.EnemyClasses[5].Life = 25;
            // Template 5 shares cap 3 with template 6 but has ShotSpeed 4 and ShotTime 600 with
            // ShotDuration 1000. AIType 5 is reused by templates 25, 34 and 39.
            this.EnemyClasses[5].MaxXSpeed = 3f;
            this.EnemyClasses[5].MaxYSpeed = 3f;
            this.EnemyClasses[5].AccX = 0.25f;
            this.EnemyClasses[5].AccY = 0.25f;
            this.EnemyClasses[5].AIType = 5;
            this.EnemyClasses[5].Art = 5;
            this.EnemyClasses[5].ShotSpeed = 4f;
            this.EnemyClasses[5].ShotTime = 600;
            this.EnemyClasses[5].ShotDuration = 1000;
            this.EnemyClasses[5].ScrapType1 = 1;
            this.EnemyClasses[5].ScrapType2 = 2;
            this.EnemyClasses[5].ShotPower = 1;

            // Enemy template 6
            this.EnemyClasses[6].Life = 58;
            // Template 6 has Life 58 and cap 3, and its shot settings are the same as template
            // 0's.
            this.EnemyClasses[6].MaxXSpeed = 3f;
            this.EnemyClasses[6].MaxYSpeed = 3f;
            this.EnemyClasses[6].AccX = 0.25f;
            this.EnemyClasses[6].AccY = 0.25f;
            this.EnemyClasses[6].AIType = 6;
            this.EnemyClasses[6].Art = 6;
            this.EnemyClasses[6].ShotSpeed = 3f;
            this.EnemyClasses[6].ShotTime = 800;
            this.EnemyClasses[6].ShotDuration = 600;
            this.EnemyClasses[6].ScrapType1 = 1;
            this.EnemyClasses[6].ScrapType2 = 2;
            this.EnemyClasses[6].ShotPower = 1;

            // Enemy template 7
            this.EnemyClasses[7].Life = 49;
            // Template 7 has Life 49, cap 1 and ShotDuration 700 instead of 600. AIType 7 is
            // reused by templates 13, 27 and 40.
            this.EnemyClasses[7].MaxXSpeed = 1f;
            this.EnemyClasses[7].MaxYSpeed = 1f;
            this.EnemyClasses[7].AccX = 0.25f;
            this.EnemyClasses[7].AccY = 0.25f;
            this.EnemyClasses[7].AIType = 7;
            this.EnemyClasses[7].Art = 7;
            this.EnemyClasses[7].ShotSpeed = 3f;
            this.EnemyClasses[7].ShotTime = 800;
            this.EnemyClasses[7].ShotDuration = 700;
            this.EnemyClasses[7].ScrapType1 = 1;
            this.EnemyClasses[7].ScrapType2 = 2;
            this.EnemyClasses[7].ShotPower = 1;

            // Enemy template 8
            this.EnemyClasses[8].Life = 20;
            // Template 8 begins the invincible group, which also includes templates 9, 16, 21, 22,
            // 24, 41 and 42. Each sets Invincible true, Life 20, ShotSpeed 0 and ShotPower 2. None
            // of them sets AccX, AccY, ShotDuration, ShotType or either ScrapType, and templates 8
            // and 9 also leave both caps unset, so those fields come from the entry's earlier
            // contents.
            this.EnemyClasses[8].AIType = 8;
            this.EnemyClasses[8].Art = 8;
            this.EnemyClasses[8].ShotSpeed = 0f;
            // Templates 8 and 9 use ShotTime 3000. The later invincible templates use 1500
            // (templates 16, 21 and 22), 2000 (template 24) and 13000 (templates 41 and 42).
            this.EnemyClasses[8].ShotTime = 3000;
            // Invincible is only ever assigned true, and every other template leaves the field
            // alone, so a true already present in a non-invincible entry would stay.
            this.EnemyClasses[8].Invincible = true;
            this.EnemyClasses[8].ShotPower = 2;

            // Enemy template 9
            this.EnemyClasses[9].Life = 20;
            // Template 9 copies template 8 apart from AIType and Art.
            this.EnemyClasses[9].AIType = 9;
            this.EnemyClasses[9].Art = 9;
            this.EnemyClasses[9].ShotSpeed = 0f;
            this.EnemyClasses[9].ShotTime = 3000;
            this.EnemyClasses[9].Invincible = true;
            this.EnemyClasses[9].ShotPower = 2;

            // Enemy template 10
            this.EnemyClasses[10].Life = 95;
            // Template 10 has Life 95, cap 3 and the same shot values as template 5 (ShotSpeed 4,
            // ShotTime 600, ShotDuration 1000). It differs by moving to ScrapTypes 3 and 4 and by
            // setting ShotType 0 explicitly.
            this.EnemyClasses[10].MaxXSpeed = 3f;
            this.EnemyClasses[10].MaxYSpeed = 3f;
            this.EnemyClasses[10].AccX = 0.25f;
            this.EnemyClasses[10].AccY = 0.25f;
            this.EnemyClasses[10].AIType = 10;
            this.EnemyClasses[10].Art = 10;
            this.EnemyClasses[10].ShotSpeed = 4f;
            this.EnemyClasses[10].ShotTime = 600;
            this.EnemyClasses[10].ShotDuration = 1000;
            this.EnemyClasses[10].ScrapType1 = 3;
            this.EnemyClasses[10].ScrapType2 = 4;
            this.EnemyClasses[10].ShotPower = 1;
            this.EnemyClasses[10].ShotType = 0;

            // Enemy template 11
            this.EnemyClasses[11].Life = 140;
            // Templates 11 and 12 are identical in every stat: Life 140, cap 2, ShotType 1 and
            // ScrapTypes 3 and 4. They differ only in Art and AIType; template 11 takes AIType 1
            // from template 1, and template 12 takes AIType 0 from template 0.
            this.EnemyClasses[11].MaxXSpeed = 2f;
            this.EnemyClasses[11].MaxYSpeed = 2f;
            this.EnemyClasses[11].AccX = 0.25f;
            this.EnemyClasses[11].AccY = 0.25f;
            this.EnemyClasses[11].AIType = 1;
            this.EnemyClasses[11].Art = 11;
            this.EnemyClasses[11].ShotSpeed = 3f;
            this.EnemyClasses[11].ShotTime = 600;
            this.EnemyClasses[11].ShotDuration = 1000;
            this.EnemyClasses[11].ShotType = 1;
            this.EnemyClasses[11].ScrapType1 = 3;
            this.EnemyClasses[11].ScrapType2 = 4;
            this.EnemyClasses[11].ShotPower = 1;

            // Enemy template 12
            this.EnemyClasses[12].Life = 140;
            this.EnemyClasses[12].MaxXSpeed = 2f;
            this.EnemyClasses[12].MaxYSpeed = 2f;
            this.EnemyClasses[12].AccX = 0.25f;
            this.EnemyClasses[12].AccY = 0.25f;
            // AIType 0 is shared by templates 0, 12 and 31.
            this.EnemyClasses[12].AIType = 0;
            this.EnemyClasses[12].Art = 12;
            this.EnemyClasses[12].ShotSpeed = 3f;
            this.EnemyClasses[12].ShotTime = 600;
            this.EnemyClasses[12].ShotDuration = 1000;
            this.EnemyClasses[12].ShotType = 1;
            this.EnemyClasses[12].ScrapType1 = 3;
            this.EnemyClasses[12].ScrapType2 = 4;
            this.EnemyClasses[12].ShotPower = 1;

            // Enemy template 13
            this.EnemyClasses[13].Life = 200;
            // Template 13 has Life 200 and the AIType of template 7, combined with ShotType 1 and
            // the 600 and 1000 timing of template 11.
            this.EnemyClasses[13].MaxXSpeed = 2f;
            this.EnemyClasses[13].MaxYSpeed = 2f;
            this.EnemyClasses[13].AccX = 0.25f;
            this.EnemyClasses[13].AccY = 0.25f;
            this.EnemyClasses[13].AIType = 7;
            this.EnemyClasses[13].Art = 13;
            this.EnemyClasses[13].ShotSpeed = 3f;
            this.EnemyClasses[13].ShotTime = 600;
            this.EnemyClasses[13].ShotDuration = 1000;
            this.EnemyClasses[13].ShotType = 1;
            this.EnemyClasses[13].ScrapType1 = 3;
            this.EnemyClasses[13].ScrapType2 = 4;
            this.EnemyClasses[13].ShotPower = 1;

            // Enemy template 14
            this.EnemyClasses[14].Life = 250;
            this.EnemyClasses[14].MaxXSpeed = 2f;
            this.EnemyClasses[14].MaxYSpeed = 2f;
            this.EnemyClasses[14].AccX = 0.25f;
            this.EnemyClasses[14].AccY = 0.25f;
            // Template 14 is the only template with AIType 11, and the first whose ScrapType2 is
            // 5.
            this.EnemyClasses[14].AIType = 11;
            this.EnemyClasses[14].Art = 14;
            this.EnemyClasses[14].ShotSpeed = 3f;
            this.EnemyClasses[14].ShotTime = 800;
            this.EnemyClasses[14].ShotDuration = 1000;
            this.EnemyClasses[14].ShotType = 1;
            this.EnemyClasses[14].ScrapType1 = 3;
            this.EnemyClasses[14].ScrapType2 = 5;
            this.EnemyClasses[14].ShotPower = 1;

            // Enemy template 15
            this.EnemyClasses[15].Life = 500;
            this.EnemyClasses[15].MaxXSpeed = 2f;
            this.EnemyClasses[15].MaxYSpeed = 2f;
            this.EnemyClasses[15].AccX = 0.25f;
            this.EnemyClasses[15].AccY = 0.25f;
            // Template 15 has Life 500, uses AIType 12 only here, and pairs ShotSpeed 4 with
            // ShotDuration 1300 and ScrapTypes 5 and 6.
            this.EnemyClasses[15].AIType = 12;
            this.EnemyClasses[15].Art = 15;
            this.EnemyClasses[15].ShotSpeed = 4f;
            this.EnemyClasses[15].ShotTime = 800;
            this.EnemyClasses[15].ShotDuration = 1300;
            this.EnemyClasses[15].ShotType = 1;
            this.EnemyClasses[15].ScrapType1 = 5;
            this.EnemyClasses[15].ScrapType2 = 6;
            this.EnemyClasses[15].ShotPower = 1;

            // Enemy template 16
            this.EnemyClasses[16].Life = 20;
            this.EnemyClasses[16].AIType = 13;
            this.EnemyClasses[16].Art = 16;
            this.EnemyClasses[16].ShotSpeed = 0f;
            this.EnemyClasses[16].ShotTime = 1500;
            this.EnemyClasses[16].Invincible = true;
            this.EnemyClasses[16].ShotPower = 2;
            // Template 16 is invincible like templates 8 and 9, but it sets caps of 1 without any
            // acceleration, so its AccX and AccY are whatever the entry held. Assignment order
            // within a template does not matter, so the caps coming last changes nothing.
            this.EnemyClasses[16].MaxXSpeed = 1f;
            this.EnemyClasses[16].MaxYSpeed = 1f;

            // Enemy template 17
            this.EnemyClasses[17].Life = 450;
            this.EnemyClasses[17].MaxXSpeed = 2f;
            this.EnemyClasses[17].MaxYSpeed = 2f;
            this.EnemyClasses[17].AccX = 0.25f;
            this.EnemyClasses[17].AccY = 0.25f;
            // Template 17 has ShotTime 125, far below the 600 to 800 of most templates, with
            // ShotDuration 1300. AIType 14 is also used by templates 23 and 38, and its ScrapType
            // pair of 7 and 7 matches template 26.
            this.EnemyClasses[17].AIType = 14;
            this.EnemyClasses[17].Art = 17;
            this.EnemyClasses[17].ShotSpeed = 4f;
            this.EnemyClasses[17].ShotTime = 125;
            this.EnemyClasses[17].ShotDuration = 1300;
            this.EnemyClasses[17].ShotType = 1;
            this.EnemyClasses[17].ShotPower = 1;
            this.EnemyClasses[17].ScrapType1 = 7;
            this.EnemyClasses[17].ScrapType2 = 7;

            // Enemy template 18
            this.EnemyClasses[18].Life = 300;
            // Template 18 has cap 4, ShotSpeed 5 and ShotTime 120, the second smallest ShotTime
            // after the 100 of template 33. It sets no ShotType.
            this.EnemyClasses[18].MaxXSpeed = 4f;
            this.EnemyClasses[18].MaxYSpeed = 4f;
            this.EnemyClasses[18].AccX = 0.25f;
            this.EnemyClasses[18].AccY = 0.25f;
            this.EnemyClasses[18].AIType = 15;
            this.EnemyClasses[18].Art = 18;
            this.EnemyClasses[18].ShotSpeed = 5f;
            this.EnemyClasses[18].ShotTime = 120;
            this.EnemyClasses[18].ShotDuration = 1000;
            this.EnemyClasses[18].ScrapType1 = 6;
            this.EnemyClasses[18].ScrapType2 = 6;
            this.EnemyClasses[18].ShotPower = 1;

            // Enemy template 19
            this.EnemyClasses[19].Life = 500;
            // Template 19 has ShotTime 3500, the largest among templates with a nonzero ShotSpeed,
            // with ShotDuration 2000 and ScrapTypes 6 and 7.
            this.EnemyClasses[19].MaxXSpeed = 1f;
            this.EnemyClasses[19].MaxYSpeed = 1f;
            this.EnemyClasses[19].AccX = 0.25f;
            this.EnemyClasses[19].AccY = 0.25f;
            this.EnemyClasses[19].AIType = 16;
            this.EnemyClasses[19].Art = 19;
            this.EnemyClasses[19].ShotSpeed = 4f;
            this.EnemyClasses[19].ShotTime = 3500;
            this.EnemyClasses[19].ShotDuration = 2000;
            this.EnemyClasses[19].ScrapType1 = 6;
            this.EnemyClasses[19].ScrapType2 = 7;
            this.EnemyClasses[19].ShotPower = 1;

            // Enemy template 20
            this.EnemyClasses[20].Life = 500;
            // Template 20 shares Life 500, cap 1 and ShotSpeed 4 with template 19, but has
            // ShotTime 600 and a ScrapType pair of 8 and 8.
            this.EnemyClasses[20].MaxXSpeed = 1f;
            this.EnemyClasses[20].MaxYSpeed = 1f;
            this.EnemyClasses[20].AccX = 0.25f;
            this.EnemyClasses[20].AccY = 0.25f;
            this.EnemyClasses[20].AIType = 17;
            this.EnemyClasses[20].Art = 20;
            this.EnemyClasses[20].ShotSpeed = 4f;
            this.EnemyClasses[20].ShotTime = 600;
            this.EnemyClasses[20].ShotDuration = 2000;
            this.EnemyClasses[20].ScrapType1 = 8;
            this.EnemyClasses[20].ScrapType2 = 8;
            this.EnemyClasses[20].ShotPower = 1;

            // Enemy template 21
            this.EnemyClasses[21].Life = 20;
            // Templates 21 and 22 are identical invincible entries apart from Art and AIType,
            // which are 18 and 19.
            this.EnemyClasses[21].AIType = 18;
            this.EnemyClasses[21].Art = 21;
            this.EnemyClasses[21].ShotSpeed = 0f;
            this.EnemyClasses[21].ShotTime = 1500;
            this.EnemyClasses[21].Invincible = true;
            this.EnemyClasses[21].ShotPower = 2;
            this.EnemyClasses[21].MaxXSpeed = 1f;
            this.EnemyClasses[21].MaxYSpeed = 1f;

            // Enemy template 22
            this.EnemyClasses[22].Life = 20;
            this.EnemyClasses[22].AIType = 19;
            this.EnemyClasses[22].Art = 22;
            this.EnemyClasses[22].ShotSpeed = 0f;
            this.EnemyClasses[22].ShotTime = 1500;
            this.EnemyClasses[22].Invincible = true;
            this.EnemyClasses[22].ShotPower = 2;
            this.EnemyClasses[22].MaxXSpeed = 1f;
            this.EnemyClasses[22].MaxYSpeed = 1f;

            // Enemy template 23
            this.EnemyClasses[23].Life = 1500;
            // Template 23 has Life 1500 and AIType 14 like template 17, with ShotType 2. Template
            // 38 repeats every other value with Life 3000 and ScrapTypes 15 and 10.
            this.EnemyClasses[23].MaxXSpeed = 2f;
            this.EnemyClasses[23].MaxYSpeed = 2f;
            this.EnemyClasses[23].AccX = 0.25f;
            this.EnemyClasses[23].AccY = 0.25f;
            this.EnemyClasses[23].AIType = 14;
            this.EnemyClasses[23].Art = 23;
            this.EnemyClasses[23].ShotSpeed = 5f;
            this.EnemyClasses[23].ShotTime = 250;
            this.EnemyClasses[23].ShotDuration = 3000;
            this.EnemyClasses[23].ShotType = 2;
            this.EnemyClasses[23].ShotPower = 1;
            this.EnemyClasses[23].ScrapType1 = 9;
            this.EnemyClasses[23].ScrapType2 = 9;

            // Enemy template 24
            this.EnemyClasses[24].Life = 20;
            // Template 24 is invincible, uses AIType 20 only here, and has ShotTime 2000.
            this.EnemyClasses[24].AIType = 20;
            this.EnemyClasses[24].Art = 24;
            this.EnemyClasses[24].ShotSpeed = 0f;
            this.EnemyClasses[24].ShotTime = 2000;
            this.EnemyClasses[24].Invincible = true;
            this.EnemyClasses[24].ShotPower = 2;
            this.EnemyClasses[24].MaxXSpeed = 1f;
            this.EnemyClasses[24].MaxYSpeed = 1f;

            // Enemy template 25
            this.EnemyClasses[25].Life = 2000;
            // Template 25 has Life 2000, cap 4, AIType 5 like template 5, and ScrapTypes 10 and
            // 10.
            this.EnemyClasses[25].MaxXSpeed = 4f;
            this.EnemyClasses[25].MaxYSpeed = 4f;
            this.EnemyClasses[25].AccX = 0.25f;
            this.EnemyClasses[25].AccY = 0.25f;
            this.EnemyClasses[25].AIType = 5;
            this.EnemyClasses[25].Art = 25;
            this.EnemyClasses[25].ShotSpeed = 5f;
            this.EnemyClasses[25].ShotTime = 750;
            this.EnemyClasses[25].ShotDuration = 1500;
            this.EnemyClasses[25].ShotType = 1;
            this.EnemyClasses[25].ShotPower = 1;
            this.EnemyClasses[25].ScrapType1 = 10;
            this.EnemyClasses[25].ScrapType2 = 10;

            // Enemy template 26
            this.EnemyClasses[26].Life = 200;
            this.EnemyClasses[26].MaxXSpeed = 4f;
            this.EnemyClasses[26].MaxYSpeed = 4f;
            this.EnemyClasses[26].AccX = 0.25f;
            this.EnemyClasses[26].AccY = 0.25f;
            // Template 26 is the only template with AIType 21. It pairs Life 200 with cap 4,
            // ShotSpeed 5 and ShotTime 350.
            this.EnemyClasses[26].AIType = 21;
            this.EnemyClasses[26].Art = 26;
            this.EnemyClasses[26].ShotSpeed = 5f;
            this.EnemyClasses[26].ShotTime = 350;
            this.EnemyClasses[26].ShotDuration = 1500;
            this.EnemyClasses[26].ShotType = 0;
            this.EnemyClasses[26].ShotPower = 1;
            this.EnemyClasses[26].ScrapType1 = 7;
            this.EnemyClasses[26].ScrapType2 = 7;

            // Enemy template 27
            this.EnemyClasses[27].Life = 3000;
            // Template 27 has Life 3000 and AIType 7. Template 40 uses the same AIType and
            // identical shot values with Life 5000 and cap 3 instead of 2.
            this.EnemyClasses[27].MaxXSpeed = 2f;
            this.EnemyClasses[27].MaxYSpeed = 2f;
            this.EnemyClasses[27].AccX = 0.25f;
            this.EnemyClasses[27].AccY = 0.25f;
            this.EnemyClasses[27].AIType = 7;
            this.EnemyClasses[27].Art = 27;
            this.EnemyClasses[27].ShotSpeed = 5f;
            this.EnemyClasses[27].ShotTime = 750;
            this.EnemyClasses[27].ShotDuration = 1500;
            this.EnemyClasses[27].ShotType = 2;
            this.EnemyClasses[27].ShotPower = 1;
            this.EnemyClasses[27].ScrapType1 = 11;
            this.EnemyClasses[27].ScrapType2 = 11;

            // Enemy template 28
            this.EnemyClasses[28].Life = 1500;
            this.EnemyClasses[28].MaxXSpeed = 3f;
            this.EnemyClasses[28].MaxYSpeed = 3f;
            this.EnemyClasses[28].AccX = 0.25f;
            this.EnemyClasses[28].AccY = 0.25f;
            this.EnemyClasses[28].AIType = 22;
            this.EnemyClasses[28].Art = 28;
            this.EnemyClasses[28].ShotSpeed = 5f;
            this.EnemyClasses[28].ShotTime = 2500;
            this.EnemyClasses[28].ShotDuration = 1500;
            this.EnemyClasses[28].ShotType = 0;
            this.EnemyClasses[28].ShotPower = 1;
            this.EnemyClasses[28].ScrapType1 = 9;
            this.EnemyClasses[28].ScrapType2 = 11;
            // BounceMagnitude is assigned only in templates 28 and 29, both to 200. Every other
            // template keeps the earlier value of that field.
            this.EnemyClasses[28].BounceMagnitude = 200;

            // Enemy template 29
            this.EnemyClasses[29].Life = 1500;
            this.EnemyClasses[29].MaxXSpeed = 3f;
            this.EnemyClasses[29].MaxYSpeed = 3f;
            this.EnemyClasses[29].AccX = 0.25f;
            this.EnemyClasses[29].AccY = 0.25f;
            // Template 29 matches template 28 in all stats except AIType (23 instead of 22), Art,
            // and ScrapTypes (12 and 12 instead of 9 and 11).
            this.EnemyClasses[29].AIType = 23;
            this.EnemyClasses[29].Art = 29;
            this.EnemyClasses[29].ShotSpeed = 5f;
            this.EnemyClasses[29].ShotTime = 2500;
            this.EnemyClasses[29].ShotDuration = 1500;
            this.EnemyClasses[29].ShotType = 0;
            this.EnemyClasses[29].ShotPower = 1;
            this.EnemyClasses[29].ScrapType1 = 12;
            this.EnemyClasses[29].ScrapType2 = 12;
            this.EnemyClasses[29].BounceMagnitude = 200;

            // Enemy template 30
            this.EnemyClasses[30].Life = 6000;
            this.EnemyClasses[30].MaxXSpeed = 2f;
            this.EnemyClasses[30].MaxYSpeed = 2f;
            this.EnemyClasses[30].AccX = 0.25f;
            this.EnemyClasses[30].AccY = 0.25f;
            // Templates 30 and 37 share AIType 24, ShotTime 1100, ShotDuration 6000 and ShotPower
            // 3, the highest ShotPower in the table. They differ in Life (6000 against 10000) and
            // in ScrapTypes.
            this.EnemyClasses[30].AIType = 24;
            this.EnemyClasses[30].Art = 30;
            this.EnemyClasses[30].ShotSpeed = 3f;
            this.EnemyClasses[30].ShotTime = 1100;
            this.EnemyClasses[30].ShotDuration = 6000;
            this.EnemyClasses[30].ShotType = 0;
            this.EnemyClasses[30].ShotPower = 3;
            this.EnemyClasses[30].ScrapType1 = 9;
            this.EnemyClasses[30].ScrapType2 = 12;

            // Enemy template 31
            this.EnemyClasses[31].Life = 2500;
            this.EnemyClasses[31].MaxXSpeed = 3f;
            this.EnemyClasses[31].MaxYSpeed = 3f;
            this.EnemyClasses[31].AccX = 0.25f;
            this.EnemyClasses[31].AccY = 0.25f;
            // Templates 31 and 32 reuse AITypes 0 and 1 from templates 0 and 1, with Life 2500,
            // cap 3 and ShotType 2. They differ only in AIType, Art and ScrapTypes (13 and 1
            // against 14 and 2).
            this.EnemyClasses[31].AIType = 0;
            this.EnemyClasses[31].Art = 31;
            this.EnemyClasses[31].ShotSpeed = 5f;
            this.EnemyClasses[31].ShotTime = 700;
            this.EnemyClasses[31].ShotDuration = 6000;
            this.EnemyClasses[31].ShotType = 2;
            this.EnemyClasses[31].ShotPower = 1;
            this.EnemyClasses[31].ScrapType1 = 13;
            this.EnemyClasses[31].ScrapType2 = 1;

            // Enemy template 32
            this.EnemyClasses[32].Life = 2500;
            this.EnemyClasses[32].MaxXSpeed = 3f;
            this.EnemyClasses[32].MaxYSpeed = 3f;
            this.EnemyClasses[32].AccX = 0.25f;
            this.EnemyClasses[32].AccY = 0.25f;
            this.EnemyClasses[32].AIType = 1;
            this.EnemyClasses[32].Art = 32;
            this.EnemyClasses[32].ShotSpeed = 5f;
            this.EnemyClasses[32].ShotTime = 700;
            this.EnemyClasses[32].ShotDuration = 6000;
            this.EnemyClasses[32].ShotType = 2;
            this.EnemyClasses[32].ShotPower = 1;
            this.EnemyClasses[32].ScrapType1 = 14;
            this.EnemyClasses[32].ScrapType2 = 2;

            // Enemy template 33
            this.EnemyClasses[33].Life = 4300;
            this.EnemyClasses[33].MaxXSpeed = 3f;
            this.EnemyClasses[33].MaxYSpeed = 3f;
            this.EnemyClasses[33].AccX = 0.25f;
            this.EnemyClasses[33].AccY = 0.25f;
            // Template 33 reuses AIType 2 from template 2 but with cap 3 instead of 0. Its
            // ShotTime of 100 is the smallest in the table.
            this.EnemyClasses[33].AIType = 2;
            this.EnemyClasses[33].Art = 33;
            this.EnemyClasses[33].ShotSpeed = 5f;
            this.EnemyClasses[33].ShotTime = 100;
            this.EnemyClasses[33].ShotDuration = 6000;
            this.EnemyClasses[33].ShotType = 1;
            this.EnemyClasses[33].ShotPower = 1;
            this.EnemyClasses[33].ScrapType1 = 15;
            this.EnemyClasses[33].ScrapType2 = 3;

            // Enemy template 34
            this.EnemyClasses[34].Life = 2000;
            // Template 34 has cap 9, the largest in the table; from zero at AccX 0.25 that is 9 /
            // 0.25 = 36 increments. Template 39 repeats its AIType, shot values and ScrapTypes
            // with Life 4000 and cap 4.
            this.EnemyClasses[34].MaxXSpeed = 9f;
            this.EnemyClasses[34].MaxYSpeed = 9f;
            this.EnemyClasses[34].AccX = 0.25f;
            this.EnemyClasses[34].AccY = 0.25f;
            this.EnemyClasses[34].AIType = 5;
            this.EnemyClasses[34].Art = 34;
            this.EnemyClasses[34].ShotSpeed = 5.5f;
            this.EnemyClasses[34].ShotTime = 300;
            this.EnemyClasses[34].ShotDuration = 6000;
            this.EnemyClasses[34].ShotType = 2;
            this.EnemyClasses[34].ShotPower = 1;
            this.EnemyClasses[34].ScrapType1 = 16;
            this.EnemyClasses[34].ScrapType2 = 4;

            // Enemy template 35
            this.EnemyClasses[35].Life = 3200;
            this.EnemyClasses[35].MaxXSpeed = 3f;
            this.EnemyClasses[35].MaxYSpeed = 3f;
            this.EnemyClasses[35].AccX = 0.25f;
            this.EnemyClasses[35].AccY = 0.25f;
            // Template 35 reuses AIType 3 from template 3, pairing ShotSpeed 3 with ShotTime 400
            // and ShotType 2.
            this.EnemyClasses[35].AIType = 3;
            this.EnemyClasses[35].Art = 35;
            this.EnemyClasses[35].ShotSpeed = 3f;
            this.EnemyClasses[35].ShotTime = 400;
            this.EnemyClasses[35].ShotDuration = 6000;
            this.EnemyClasses[35].ShotType = 2;
            this.EnemyClasses[35].ShotPower = 1;
            this.EnemyClasses[35].ScrapType1 = 17;
            this.EnemyClasses[35].ScrapType2 = 5;

            // Enemy template 36
            this.EnemyClasses[36].Life = 2500;
            this.EnemyClasses[36].MaxXSpeed = 4f;
            this.EnemyClasses[36].MaxYSpeed = 4f;
            this.EnemyClasses[36].AccX = 0.25f;
            this.EnemyClasses[36].AccY = 0.25f;
            this.EnemyClasses[36].AIType = 10;
            this.EnemyClasses[36].Art = 36;
            // ShotSpeed 3.5 here and 5.5 in templates 34 and 39 are the only fractional
            // ShotSpeeds. Template 36 reuses AIType 10 from template 10.
            this.EnemyClasses[36].ShotSpeed = 3.5f;
            this.EnemyClasses[36].ShotTime = 800;
            this.EnemyClasses[36].ShotDuration = 6000;
            this.EnemyClasses[36].ShotType = 1;
            this.EnemyClasses[36].ShotPower = 1;
            this.EnemyClasses[36].ScrapType1 = 13;
            this.EnemyClasses[36].ScrapType2 = 7;

            // Enemy template 37
            this.EnemyClasses[37].Life = 10000;
            this.EnemyClasses[37].MaxXSpeed = 2f;
            this.EnemyClasses[37].MaxYSpeed = 2f;
            this.EnemyClasses[37].AccX = 0.25f;
            this.EnemyClasses[37].AccY = 0.25f;
            this.EnemyClasses[37].AIType = 24;
            this.EnemyClasses[37].Art = 37;
            this.EnemyClasses[37].ShotSpeed = 3f;
            this.EnemyClasses[37].ShotTime = 1100;
            this.EnemyClasses[37].ShotDuration = 6000;
            this.EnemyClasses[37].ShotType = 0;
            this.EnemyClasses[37].ShotPower = 3;
            this.EnemyClasses[37].ScrapType1 = 14;
            this.EnemyClasses[37].ScrapType2 = 9;

            // Enemy template 38
            this.EnemyClasses[38].Life = 3000;
            this.EnemyClasses[38].MaxXSpeed = 2f;
            this.EnemyClasses[38].MaxYSpeed = 2f;
            this.EnemyClasses[38].AccX = 0.25f;
            this.EnemyClasses[38].AccY = 0.25f;
            // Template 38 reuses AIType 14, shared with templates 17 and 23.
            this.EnemyClasses[38].AIType = 14;
            this.EnemyClasses[38].Art = 38;
            this.EnemyClasses[38].ShotSpeed = 5f;
            this.EnemyClasses[38].ShotTime = 250;
            this.EnemyClasses[38].ShotDuration = 3000;
            this.EnemyClasses[38].ShotType = 2;
            this.EnemyClasses[38].ShotPower = 1;
            this.EnemyClasses[38].ScrapType1 = 15;
            this.EnemyClasses[38].ScrapType2 = 10;

            // Enemy template 39
            this.EnemyClasses[39].Life = 4000;
            this.EnemyClasses[39].MaxXSpeed = 4f;
            this.EnemyClasses[39].MaxYSpeed = 4f;
            this.EnemyClasses[39].AccX = 0.25f;
            this.EnemyClasses[39].AccY = 0.25f;
            this.EnemyClasses[39].AIType = 5;
            this.EnemyClasses[39].Art = 39;
            this.EnemyClasses[39].ShotSpeed = 5.5f;
            this.EnemyClasses[39].ShotTime = 300;
            this.EnemyClasses[39].ShotDuration = 6000;
            this.EnemyClasses[39].ShotType = 2;
            this.EnemyClasses[39].ShotPower = 1;
            this.EnemyClasses[39].ScrapType1 = 16;
            this.EnemyClasses[39].ScrapType2 = 4;

            // Enemy template 40
            this.EnemyClasses[40].Life = 5000;
            this.EnemyClasses[40].MaxXSpeed = 3f;
            this.EnemyClasses[40].MaxYSpeed = 3f;
            this.EnemyClasses[40].AccX = 0.25f;
            this.EnemyClasses[40].AccY = 0.25f;
            this.EnemyClasses[40].AIType = 7;
            this.EnemyClasses[40].Art = 40;
            this.EnemyClasses[40].ShotSpeed = 5f;
            this.EnemyClasses[40].ShotTime = 750;
            this.EnemyClasses[40].ShotDuration = 1500;
            this.EnemyClasses[40].ShotType = 2;
            this.EnemyClasses[40].ShotPower = 1;
            this.EnemyClasses[40].ScrapType1 = 17;
            this.EnemyClasses[40].ScrapType2 = 12;

            // Enemy template 41
            this.EnemyClasses[41].Life = 20;
            // Templates 41 and 42 are invincible with ShotTime 13000, the largest value in the
            // table. AITypes 25 and 26 appear only in these two templates.
            this.EnemyClasses[41].AIType = 25;
            this.EnemyClasses[41].Art = 41;
            this.EnemyClasses[41].ShotSpeed = 0f;
            this.EnemyClasses[41].ShotTime = 13000;
            this.EnemyClasses[41].Invincible = true;
            this.EnemyClasses[41].ShotPower = 2;
            this.EnemyClasses[41].MaxXSpeed = 1f;
            this.EnemyClasses[41].MaxYSpeed = 1f;

            // Enemy template 42
            this.EnemyClasses[42].Life = 20;
            this.EnemyClasses[42].AIType = 26;
            this.EnemyClasses[42].Art = 42;
            this.EnemyClasses[42].ShotSpeed = 0f;
            this.EnemyClasses[42].ShotTime = 13000;
            this.EnemyClasses[42].Invincible = true;
            this.EnemyClasses[42].ShotPower = 2;
            this.EnemyClasses[42].MaxXSpeed = 1f;
            this.EnemyClasses[42].MaxYSpeed = 1f;

            // Enemy template 43
            this.EnemyClasses[43].Life = 14500;
            // Template 43 has Life 14500, the largest in the table, and is the only template with
            // AIType 27. It is also the only non-invincible template with ShotPower 2, and its
            // ShotSpeed of 6 is the highest set anywhere.
            this.EnemyClasses[43].MaxXSpeed = 3f;
            this.EnemyClasses[43].MaxYSpeed = 3f;
            this.EnemyClasses[43].AccX = 0.25f;
            this.EnemyClasses[43].AccY = 0.25f;
            this.EnemyClasses[43].AIType = 27;
            this.EnemyClasses[43].Art = 43;
            this.EnemyClasses[43].ShotSpeed = 6f;
            this.EnemyClasses[43].ShotTime = 750;
            this.EnemyClasses[43].ShotDuration = 3000;
            this.EnemyClasses[43].ShotType = 2;
            this.EnemyClasses[43].ShotPower = 2;
            this.EnemyClasses[43].ScrapType1 = 17;
            this.EnemyClasses[43].ScrapType2 = 15;
        }
    }
}
