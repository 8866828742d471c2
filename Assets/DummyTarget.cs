using UnityEngine;

/// <summary>
/// Titlescreen sets this count; PlayAnimations lowers it per bullet hit.
/// </summary>
public class DummyTarget : MonoBehaviour {
	public static int countforEnemy; // enemies left in the level
}
