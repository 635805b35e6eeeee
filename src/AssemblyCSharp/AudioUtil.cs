/*
 * Plays fixed sound names for interface and game events through AudioManager.play, and holds the
 * global mute flag that AudioManager.play checks before it plays anything.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// The named interface and game event sounds, and the switch that silences them all.
	/// </summary>
	public static class AudioUtil
	{
		public const int LEVEL_WINDOW = 1;

		public static bool isAllMute;

		public static void setAllMute(bool mute)
		{
			// The flag stops new sounds from starting, and muting the existing sources as well
			// silences the ones already playing.
			isAllMute = mute;
			if (mute) AudioManager.muteAllMusic();
			else AudioManager.playAllMusic();
		}

		public static void playClickBtnSound()
		{
			AudioManager.play("btn_click", false);
		}

		public static void biaoqianClickBtnSound()
		{
			AudioManager.play("biaoqian_click", false);
		}

		public static void playBeginClickBtnSound(string name)
		{
			AudioManager.play(name, false);
		}

		public static void playFinishTask(bool finish)
		{
			AudioManager.play(finish ? "task_finish" : "task_accept", false);
		}

		public static void playLevelUp()
		{
			AudioManager.play("lvlup", false);
		}

		public static void playMountLvlUp()
		{
			AudioManager.play("mount_lvlup", false);
		}

		public static void playPetSoulUp()
		{
			AudioManager.play("pet_soulup", false);
		}

		public static void playWorldBossSound(string effectId)
		{
			AudioManager.play(effectId, false);
		}

		public static void injury(AttackVO vo)
		{
			// The hurt sound's name comes from the skill id, so skill 1001 plays "injury_1001".
			AudioManager.play("injury_" + vo.skillId, false);
		}
	}
}
