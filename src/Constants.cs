using UnityEngine;
using UnityEngine.iOS;
using System.Security.Cryptography;

public enum LIMIT
{
    MOVES,
    TIME
}
public enum Target
{

    SCORE,
    COLLECT,
    ITEMS,
    BLOCKS,
    CAGES,
    BOMBS
}
/// <summary>
/// None = 0 keeps the default value meaning no item.
/// </summary>
public enum CollectItems
{
    None = 0,
    Item1 = 1,
    Item2 = 2,
    Item3 = 3,
    Item4 = 4,
    Item5 = 5,
    Item6 = 6
}
public enum Ingredients
{
    None = 0,
    Ingredient1 = 1,
    Ingredient2 = 2,
    Ingredient3 = 3,
    Ingredient4 = 4
}

/// <summary>
/// The values equal the star count, so they can be cast to int directly.
/// </summary>
public enum CollectStars
{
    STAR_1 = 1,
    STARS_2 = 2,
    STARS_3 = 3,
}

public enum GameState
{
    Map,
    PrepareGame,
    PrepareBoosts,
    Playing,
    Highscore,
    GameOver,
    Pause,
    PreWinAnimations,
    Win,
    WaitForPopup,
    WaitAfterClose,
    BlockedGame,
    Tutorial,
    PreTutorial,
    WaitForPotion,
    PreFailed,
    PreFailedBomb,
    RegenLevel
}

public enum ItemsTypes
{
    NONE,
    VERTICAL_STRIPPED,
    HORIZONTAL_STRIPPED,
    PACKAGE,
    CHOCOBOMB,
    INGREDIENT,
    BOMB
}

public enum SquareTypes
{
    NONE,
    EMPTY,
    BLOCK,
    WIREBLOCK,
    SOLIDBLOCK,
    DOUBLESOLIDBLOCK,
    DOUBLEBLOCK,
    UNDESTROYABLE,
    THRIVING
}

public enum FindSeparating
{
    NONE,
    HORIZONTAL,
    VERTICAL
}

/// <summary>
/// The explicit values 0 to 2 let these be stored and read back as ints.
/// </summary>
public enum TipPrefs
{
    FLOATING = 0, INTEGER = 1, STRINGTYPE = 2
}
