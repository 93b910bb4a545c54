/*
 * Tracks race places as trigger colliders pass an object tagged "Start", with the GameObject's
 * name picking which of four counters is raised. A car that has crossed more often than the other
 * counters in its instance takes the next slot from the shared PlayerTimer._currentPos, which then
 * advances. That place is capped at 4 and written to the car's label, and a follow-up ranking
 * method orders the other three cars from the same counters. The slot counter wraps from above 4
 * back to 1, and _start is set only when a ranking method does that wrap.
 */
using System.Linq;
using UnityEngine;

public class MyCurrentPos : MonoBehaviour
{
    public int _mycurrentPos;
    /// <summary>
    /// Static, so all instances share it; every instance's Start clears it, and this class sets it
    /// true only in CheckCurrentPositionVal.
    /// </summary>
    public static bool _start;
    /// <summary>
    /// One label per car; every ranking path writes a capped place into the labels of the cars it
    /// handles.
    /// </summary>
    public UILabel _posLevel;
    public UILabel _posLevelbot1;
    public UILabel _posLevelbot2;
    public UILabel _posLevelbot3;

    /// <summary>
    /// Each collider's own counters start at 0, so a car only counts its own crossings; Start also
    /// zeroes the other counters in its instance, which then stay 0.
    /// </summary>
    public int wavePointCounterPlayer;
    public int wavePointCounterBot1;
    public int wavePointCounterBot2;
    public int wavePointCounterBot3;

    /// <summary>
    /// Each collider's Start runs this reset. Because every instance writes the same values, the
    /// order in which they start does not matter.
    /// </summary>
    void Start()
    {
        _start = false;
        wavePointCounterPlayer = 0;
        wavePointCounterBot1 = 0;
        wavePointCounterBot2 = 0;
        wavePointCounterBot3 = 0;
        PlayerTimer._currentPos = 1;

        PlayerTimer._playerCurrentPos = 0;
        PlayerTimer._player1CurrentPos = 0;
        PlayerTimer._player2CurrentPos = 0;
        PlayerTimer._player3CurrentPos = 0;
    }
    /// <summary>
    /// Only triggers tagged "Start" count, and a GameObject with any name other than the four
    /// checked below ignores the crossing.
    /// </summary>
    void OnTriggerEnter(Collider _other)
    {
        if (_other.gameObject.tag == "Start")
        {
            if (gameObject.name == "PlayerCollider")
            {
                wavePointCounterPlayer++;
                // Given the zeros held for the other cars, the first crossing gives 1 > max(0, 0,
                // 0), and so does each later one, so this branch places the player on every
                // crossing.
                int[] wavePoints = { wavePointCounterBot1, wavePointCounterBot2, wavePointCounterBot3 };
                if (wavePointCounterPlayer > wavePoints.Max())
                {
                    // Worked example: with _currentPos at 1, the player takes place 1 and the
                    // counter moves to 2, so the next car placed gets 2.
                    PlayerTimer._yourPos = PlayerTimer._currentPos;
                    PlayerTimer._currentPos++;
                    // If several cars are placed before Update wraps the counter, _currentPos can
                    // pass 4, for example to 5, and the label still shows 4.
                    if (PlayerTimer._yourPos >= 4)
                        PlayerTimer._yourPos = 4;
                    _posLevel.text = PlayerTimer._yourPos.ToString();
                    // Then orders the three bots from this instance's counters, advancing the slot
                    // counter for each one placed.
                    GenerateBotRank(wavePoints);
                }
            }
            else if (gameObject.name == "car1Collider")
            {
                wavePointCounterBot1++;
                int[] wavePoints = { wavePointCounterPlayer, wavePointCounterBot2, wavePointCounterBot3 };
                // Same pattern as the player branch, with bot 1's counter tested against the other
                // three.
                if (wavePointCounterBot1 > wavePoints.Max())
                {
                    PlayerTimer._player1Pos = PlayerTimer._currentPos;
                    PlayerTimer._currentPos++;
                    if (PlayerTimer._player1Pos >= 4)
                        PlayerTimer._player1Pos = 4;
                    _posLevelbot1.text = PlayerTimer._player1Pos.ToString();
                    GenerateOtherPlayerRankForPlayer1(wavePoints);
                }
            }
            else if (gameObject.name == "car2Collider")
            {
                wavePointCounterBot2++;
                int[] wavePoints = { wavePointCounterPlayer, wavePointCounterBot1, wavePointCounterBot3 };
                if (wavePointCounterBot2 > wavePoints.Max())
                {
                    PlayerTimer._player2Pos = PlayerTimer._currentPos;
                    // Here the place is capped and shown before _currentPos advances; the result
                    // matches the other branches because the place was already copied.
                    if (PlayerTimer._player2Pos >= 4)
                        PlayerTimer._player2Pos = 4;
                    _posLevelbot2.text = PlayerTimer._player2Pos.ToString();
                    PlayerTimer._currentPos++;
                    GenerateOtherPlayerRankForPlayer2(wavePoints);
                }
            }
            else if (gameObject.name == "car3Collider")
            {
                wavePointCounterBot3++;
                int[] wavePoints = { wavePointCounterPlayer, wavePointCounterBot1, wavePointCounterBot2 };
                if (wavePointCounterBot3 > wavePoints.Max())
                {
                    // If bot 3 takes place 4, _currentPos becomes 5. The unconditional check at
                    // the end of GenerateOtherPlayerRankForPlayer3 then wraps it to 1 and sets
                    // _start.
                    PlayerTimer._player3Pos = PlayerTimer._currentPos;
                    if (PlayerTimer._player3Pos >= 4)
                        PlayerTimer._player3Pos = 4;
                    _posLevelbot3.text = PlayerTimer._player3Pos.ToString();
                    PlayerTimer._currentPos++;
                    GenerateOtherPlayerRankForPlayer3(wavePoints);
                }
            }
        }
    }
    /// <summary>
    /// Wraps the slot counter from 5 back to 1 and sets _start once a full set of four ranks has
    /// been handed out.
    /// </summary>
    void CheckCurrentPositionVal()
    {
        // Every call in this class comes after a ranking branch has placed three cars, except the
        // last call in GenerateOtherPlayerRankForPlayer3, which runs every time.
        if (PlayerTimer._currentPos > 4)
        {
            PlayerTimer._currentPos = 1;
            _start = true;
        }
    }
    /// <summary>
    /// Also wraps _currentPos every frame, without setting _start, so a value above 4 never
    /// survives into the next crossing.
    /// </summary>
    void Update()
    {
        // Example: when the player, bot 1 or bot 2 takes place 4, the counter reaches 5 and is
        // reset here on the next frame, leaving _start as it was.
        if (PlayerTimer._currentPos > 4)
        {
            PlayerTimer._currentPos = 1;
        }
    }
    //only for player
    void GenerateBotRank(int[] wavePoints)
    {

        // A bot leads the others only when it has crossed more often than both other bots; if none
        // does, the stored bot positions are only capped and shown.
        if (wavePointCounterBot1 > Mathf.Max(wavePointCounterBot2, wavePointCounterBot3))
        {
            // Worked trace: bot counters 3, 2, 1 with _currentPos at 2 give bot 1 place 2, bot 2
            // place 3 and bot 3 place 4. The last car placed does not advance the counter, so it
            // ends on 4 and is not wrapped.
            PlayerTimer._player1Pos = PlayerTimer._currentPos;
            PlayerTimer._currentPos++;
            // A tie between bot 2 and bot 3 takes the else branch, putting bot 3 ahead of bot 2.
            if (wavePointCounterBot2 > wavePointCounterBot3)
            {
                PlayerTimer._player2Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player3Pos = PlayerTimer._currentPos;
            }
            else
            {
                PlayerTimer._player3Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player2Pos = PlayerTimer._currentPos;
            }
            CheckCurrentPositionVal();
        }
        else if (wavePointCounterBot2 > Mathf.Max(wavePointCounterBot1, wavePointCounterBot3))
        {
            PlayerTimer._player2Pos = PlayerTimer._currentPos;
            PlayerTimer._currentPos++;
            // A tie between bot 1 and bot 3 puts bot 3 first.
            if (wavePointCounterBot1 > wavePointCounterBot3)
            {
                PlayerTimer._player1Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player3Pos = PlayerTimer._currentPos;
            }
            else
            {
                PlayerTimer._player3Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player1Pos = PlayerTimer._currentPos;
            }
            CheckCurrentPositionVal();
        }
        else if (wavePointCounterBot3 > Mathf.Max(wavePointCounterBot1, wavePointCounterBot2))
        {
            PlayerTimer._player3Pos = PlayerTimer._currentPos;
            PlayerTimer._currentPos++;
            // A tie between bot 1 and bot 2 puts bot 2 first.
            if (wavePointCounterBot1 > wavePointCounterBot2)
            {
                PlayerTimer._player1Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player2Pos = PlayerTimer._currentPos;
            }
            else
            {
                PlayerTimer._player2Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player1Pos = PlayerTimer._currentPos;
            }
            CheckCurrentPositionVal();
        }
        // A stored place above 4, such as 5 from a counter that passed 4 before wrapping, is shown
        // as 4.
        if (PlayerTimer._player1Pos >= 4)
            PlayerTimer._player1Pos = 4;
        _posLevelbot1.text = PlayerTimer._player1Pos.ToString();

        if (PlayerTimer._player2Pos >= 4)
            PlayerTimer._player2Pos = 4;
        _posLevelbot2.text = PlayerTimer._player2Pos.ToString();

        if (PlayerTimer._player3Pos >= 4)
            PlayerTimer._player3Pos = 4;
        _posLevelbot3.text = PlayerTimer._player3Pos.ToString();
    }
    void GenerateOtherPlayerRankForPlayer1(int[] wavePoints)
    {
        // Mirrors GenerateBotRank from bot 1's side: it orders bot 2, bot 3 and the player.
        // Example: counters of player 2, bot 2 at 3 and bot 3 at 1 with _currentPos at 2 give bot
        // 2 place 2, the player 3 and bot 3 place 4.
        if (wavePointCounterBot2 > Mathf.Max(wavePointCounterPlayer, wavePointCounterBot3))
        {
            PlayerTimer._player2Pos = PlayerTimer._currentPos;
            PlayerTimer._currentPos++;
            // A tie between bot 3 and the player goes to the player.
            if (wavePointCounterBot3 > wavePointCounterPlayer)
            {
                PlayerTimer._player3Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._yourPos = PlayerTimer._currentPos;
            }
            else
            {
                PlayerTimer._yourPos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player3Pos = PlayerTimer._currentPos;
            }
            CheckCurrentPositionVal();
        }
        else if (wavePointCounterBot3 > Mathf.Max(wavePointCounterPlayer, wavePointCounterBot2))
        {
            PlayerTimer._player3Pos = PlayerTimer._currentPos;
            PlayerTimer._currentPos++;
            // A tie between bot 2 and the player also puts the player ahead.
            if (wavePointCounterBot2 > wavePointCounterPlayer)
            {
                PlayerTimer._player2Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._yourPos = PlayerTimer._currentPos;
            }
            else
            {
                PlayerTimer._yourPos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player2Pos = PlayerTimer._currentPos;
            }
            CheckCurrentPositionVal();
        }
        else if (wavePointCounterPlayer > Mathf.Max(wavePointCounterBot2, wavePointCounterBot3))
        {
            PlayerTimer._yourPos = PlayerTimer._currentPos;
            PlayerTimer._currentPos++;
            // A tie between bot 2 and bot 3 puts bot 2 first.
            if (wavePointCounterBot3 > wavePointCounterBot2)
            {
                PlayerTimer._player3Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player2Pos = PlayerTimer._currentPos;
            }
            else
            {
                PlayerTimer._player2Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player3Pos = PlayerTimer._currentPos;
            }
            CheckCurrentPositionVal();
        }
        // Bot 1's own label is left out here because OnTriggerEnter wrote it before this call.
        if (PlayerTimer._yourPos >= 4)
            PlayerTimer._yourPos = 4;
        _posLevel.text = PlayerTimer._yourPos.ToString();

        if (PlayerTimer._player2Pos >= 4)
            PlayerTimer._player2Pos = 4;
        _posLevelbot2.text = PlayerTimer._player2Pos.ToString();

        if (PlayerTimer._player3Pos >= 4)
            PlayerTimer._player3Pos = 4;
        _posLevelbot3.text = PlayerTimer._player3Pos.ToString();

    }
    void GenerateOtherPlayerRankForPlayer2(int[] wavePoints)
    {
        // Same scheme from bot 2's side, ordering bot 1, bot 3 and the player from this instance's
        // counters.
        if (wavePointCounterBot1 > Mathf.Max(wavePointCounterPlayer, wavePointCounterBot3))
        {
            PlayerTimer._player1Pos = PlayerTimer._currentPos;
            PlayerTimer._currentPos++;
            // A tie between bot 3 and the player puts the player first.
            if (wavePointCounterBot3 > wavePointCounterPlayer)
            {
                PlayerTimer._player3Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._yourPos = PlayerTimer._currentPos;
            }
            else
            {
                PlayerTimer._yourPos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player3Pos = PlayerTimer._currentPos;
            }
            CheckCurrentPositionVal();
        }
        else if (wavePointCounterBot3 > Mathf.Max(wavePointCounterPlayer, wavePointCounterBot1))
        {
            PlayerTimer._player3Pos = PlayerTimer._currentPos;
            PlayerTimer._currentPos++;
            // A tie between bot 1 and the player again favours the player.
            if (wavePointCounterBot1 > wavePointCounterPlayer)
            {
                PlayerTimer._player1Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._yourPos = PlayerTimer._currentPos;
            }
            else
            {
                PlayerTimer._yourPos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player1Pos = PlayerTimer._currentPos;
            }
            CheckCurrentPositionVal();
        }
        else if (wavePointCounterPlayer > Mathf.Max(wavePointCounterBot1, wavePointCounterBot3))
        {
            PlayerTimer._yourPos = PlayerTimer._currentPos;
            PlayerTimer._currentPos++;
            // A tie between bot 1 and bot 3 puts bot 1 first.
            if (wavePointCounterBot3 > wavePointCounterBot1)
            {
                PlayerTimer._player3Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player1Pos = PlayerTimer._currentPos;
            }
            else
            {
                PlayerTimer._player1Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player3Pos = PlayerTimer._currentPos;
            }
            CheckCurrentPositionVal();
        }
        // Bot 2's label was already set by the caller, so only the other three cars are capped and
        // shown.
        if (PlayerTimer._yourPos >= 4)
            PlayerTimer._yourPos = 4;
        _posLevel.text = PlayerTimer._yourPos.ToString();

        if (PlayerTimer._player1Pos >= 4)
            PlayerTimer._player1Pos = 4;
        _posLevelbot1.text = PlayerTimer._player1Pos.ToString();

        if (PlayerTimer._player3Pos >= 4)
            PlayerTimer._player3Pos = 4;
        _posLevelbot3.text = PlayerTimer._player3Pos.ToString();
    }
    /// <summary>
    /// After bot 3 ranks, orders bot 1, bot 2 and the player the same way.
    /// </summary>
    void GenerateOtherPlayerRankForPlayer3(int[] wavePoints)
    {
        // Same scheme from bot 3's side; one counter above the larger of the player's and bot 2's
        // places bot 1 first.
        if (wavePointCounterBot1 > Mathf.Max(wavePointCounterPlayer, wavePointCounterBot2))
        {
            PlayerTimer._player1Pos = PlayerTimer._currentPos;
            PlayerTimer._currentPos++;
            // A tie between bot 2 and the player goes to the player.
            if (wavePointCounterBot2 > wavePointCounterPlayer)
            {
                PlayerTimer._player2Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._yourPos = PlayerTimer._currentPos;
            }
            else
            {
                PlayerTimer._yourPos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player2Pos = PlayerTimer._currentPos;
            }
            CheckCurrentPositionVal();
        }
        else if (wavePointCounterBot2 > Mathf.Max(wavePointCounterPlayer, wavePointCounterBot1))
        {
            PlayerTimer._player2Pos = PlayerTimer._currentPos;
            PlayerTimer._currentPos++;
            // A tie between bot 1 and the player goes to the player.
            if (wavePointCounterBot1 > wavePointCounterPlayer)
            {
                PlayerTimer._player1Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._yourPos = PlayerTimer._currentPos;
            }
            else
            {
                PlayerTimer._yourPos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player1Pos = PlayerTimer._currentPos;
            }
            CheckCurrentPositionVal();
        }
        else if (wavePointCounterPlayer > Mathf.Max(wavePointCounterBot1, wavePointCounterBot2))
        {
            PlayerTimer._yourPos = PlayerTimer._currentPos;
            PlayerTimer._currentPos++;
            // A tie between bot 1 and bot 2 puts bot 2 first.
            if (wavePointCounterBot1 > wavePointCounterBot2)
            {
                PlayerTimer._player1Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player2Pos = PlayerTimer._currentPos;
            }
            else
            {
                PlayerTimer._player2Pos = PlayerTimer._currentPos;
                PlayerTimer._currentPos++;
                PlayerTimer._player1Pos = PlayerTimer._currentPos;
            }
            CheckCurrentPositionVal();
        }
        if (PlayerTimer._yourPos >= 4)
            PlayerTimer._yourPos = 4;
        _posLevel.text = PlayerTimer._yourPos.ToString();

        if (PlayerTimer._player1Pos >= 4)
            PlayerTimer._player1Pos = 4;
        _posLevelbot1.text = PlayerTimer._player1Pos.ToString();

        if (PlayerTimer._player2Pos >= 4)
            PlayerTimer._player2Pos = 4;
        _posLevelbot2.text = PlayerTimer._player2Pos.ToString();

        // Unlike the other ranking methods, this final call runs even when no branch matched. So a
        // counter left at 5 by bot 3 taking place 4 is wrapped to 1 here and sets _start.
        CheckCurrentPositionVal();
    }
}
