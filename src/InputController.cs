/*
 * Treats a press of mouse button 0 as the start of a touch.
 */
namespace GameScripts
{
	using UnityEngine;

	public class InputController
	{
		public static bool isTouchBegan
		{
			get { return Input.GetMouseButtonDown(0); }
		}
	}
}
