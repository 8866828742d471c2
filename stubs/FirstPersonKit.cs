// Stand-ins for the first-person kit's player scripts: the game only turns them on and off.
using UnityEngine;

public class FPSInputController : MonoBehaviour {}

public class GunHanddle : MonoBehaviour {}
