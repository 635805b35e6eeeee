using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// The live game state that the scene, the fight and the UI share: the player, the world and
	/// its managers, screen scale, server time and the current modes.
	/// </summary>
	public static class GlobalVar
	{
		public const int LESS_FPS = 15;

		public static RolePlayer player;
		public static GameWorld gameWorld;
		public static MapDraw map;
		public static ThingContainer thingContainer;
		public static FightControl fight;
		public static MainPanel mainPanel;
		public static CoolManager coolManager = new CoolManager();
		public static ToolLockManager toolLockManager = new ToolLockManager();
		public static FullscreenEffect fullscreenEffect;
		public static Collider mapClickCollider;

		public static float scaleRatio = 1f;
		public static float winScale = 1f;
		public static float fullScreenWinScale = 1f;
		public static float fullScreenWidth = 960f;
		public static float fullScreenHeight = 640f;

		public static int cur_tick;
		public static long server_tick;
		public static int fps = 30;

		public static bool hooking;
		public static bool isDramaing;
		public static bool isMovingCam;
		public static bool isJumping;
		public static bool canPetMove;

		public static ArrayList playerWalkingPath;
		public static ArrayList allPlayerWalkingPath;
	}
}
