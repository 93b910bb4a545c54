using UnityEngine;

/// <summary>
/// The player's car controller; these files hold only the hand-brake flag that the touch button sets.
/// </summary>
public class CarControllerV2 : MonoBehaviour {

    public static bool andHandBrake;
}
