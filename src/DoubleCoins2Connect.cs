using UnityEngine;

/// <summary>
/// Second double-coins offer after Juicy Splash: Stack Jump's screen, showing twice the coins the
/// round won, e.g. 3 shows "+ 6".
/// </summary>
public class DoubleCoins2Connect : DoubleCoins2StackJump
{
    void Start()
    {
        brojKoinaBonus.text = "+ " + (LevelManager.THIS.CoinsWonREAL * 2).ToString();
    }
}
