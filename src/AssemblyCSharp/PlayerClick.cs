namespace AssemblyCSharp
{
	/// <summary>
	/// What a click on a monster or another player does: walk to gather what can be gathered,
	/// walk up and fight what can be attacked.
	/// </summary>
	public class PlayerClick
	{
		private RolePlayer _player;

		public PlayerClick (RolePlayer player)
		{
			_player = player;
		}

		public bool clickThing (ThingPlayer target)
		{
			if (target == null || target.data == null)
				return false;
			if (FightControl.canCollect (target.data.cid)) {
				_player.moveToObject (target, RolePlayer.PRODUCE);
				return true;
			}
			if (GlobalVar.fight != null && GlobalVar.fight.canAttack (target)) {
				_player.moveToObject (target, RolePlayer.FIGHT);
				return true;
			}
			return false;
		}
	}
}
