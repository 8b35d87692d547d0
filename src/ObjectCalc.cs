using UnityEngine;

/// <summary>
/// Sits on an obstacle; AmisStar sets calculated once it has searched a detour around it.
/// </summary>
public class ObjectCalc : MonoBehaviour {

    public bool calculated;
}
