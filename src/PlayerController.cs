/*
 * Holds the player's current state for other scripts to read.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public EPlayerState currentStateEnum;
}
