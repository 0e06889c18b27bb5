// Stand-in for the Unity engine's Input: the host sets the mouse (touch) for the next frame.
namespace UnityEngine
{
	public static class Input
	{
		static bool down;

		static bool up;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}

		/// <summary>
		/// Called by the host before a frame: where the pointer is, and whether the button goes down
		/// or up in that frame.
		/// </summary>
		public static void SetMouse(Vector3 position, bool pressed, bool released)
		{
			mousePosition = position;
			down = pressed;
			up = released;
		}

		internal static void EndFrame()
		{
			down = false;
			up = false;
		}
	}
}
