using UnityEngine;

/// <summary>
/// The player character, on the object tagged "Player" with a Rigidbody. The actions read its
/// rigidbody; it has no members of its own.
/// </summary>
public class Shu : MonoBehaviour
{
}
