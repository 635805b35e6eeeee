namespace AssemblyCSharp
{
	/// <summary>
	/// The auto-play settings the hook panel edits: potion and scroll thresholds in percent, the
	/// pickup quality, and the switches; SendHookingData hands them to the setting command.
	/// </summary>
	public static class HookUtil
	{
		/// <summary>Lowest and highest value of a threshold slider.</summary>
		public static int[] SliderRange = { 1, 100 };
		/// <summary>Life and magic percent under which a potion is used.</summary>
		public static int[] lifeAndMagic = { 50, 50 };
		/// <summary>Life percent under which each transfer scroll is used.</summary>
		public static int[] transferHp = { 30, 30 };
		public static bool[] autoUseScroll = { false, false };
		/// <summary>0 uses no potion, else the chosen potion option (1 or 2).</summary>
		public static int autoUseDrug = 1;
		public static bool autoBuyDrug;
		public static bool autoRevive;
		public static bool autoAvoidBoss;
		/// <summary>Drops of this quality (0 to 3) or lower are left lying while hooking.</summary>
		public static int autoPickUp;

		public static void SendHookingData()
		{
			AppFacade.getInstance().SendNotification("sEditHookingInfo");
		}
	}
}
