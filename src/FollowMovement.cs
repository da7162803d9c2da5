/*
 * Declares a component type with no members of its own.
 */
namespace GameScripts
{
	using UnityEngine;

	public class FollowMovement : MonoBehaviour
	{
	}
}
