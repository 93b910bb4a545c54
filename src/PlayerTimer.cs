using UnityEngine;

/// <summary>
/// Holds the race state that the UI scripts share: the damage counter that CarDamage raises, and the
/// rank slot and positions that MyCurrentPos hands out and shows.
/// </summary>
public class PlayerTimer : MonoBehaviour {

    public static int _damage;
    public static int _currentPos;
    public static int _yourPos;
    public static int _player1Pos;
    public static int _player2Pos;
    public static int _player3Pos;
    public static int _playerCurrentPos;
    public static int _player1CurrentPos;
    public static int _player2CurrentPos;
    public static int _player3CurrentPos;
}
