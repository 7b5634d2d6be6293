/*
 * Declares a nested value type holding six public integer high scores, grouped as A1 to A3 and B1
 * to B3, which together make up the game's saved data.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Storage;

namespace LCDdungeon2
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        //data that will be saved
        public struct SaveGameData
        {
            /// <summary>
            /// These are plain public fields with no constructor, so a default SaveGameData starts
            /// with all six scores at zero.
            /// </summary>
            public int savedHighScoreA1;
            public int savedHighScoreA2;
            public int savedHighScoreA3;
            public int savedHighScoreB1;
            public int savedHighScoreB2;
            public int savedHighScoreB3;
        }
    }
}
