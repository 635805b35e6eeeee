/*
 * An NPC that can't be attacked, drops the base frame script timer, and releases its model
 * resource on dispose.
 */
namespace AssemblyCSharp{
	class NpcPlayer:AnimalPlayer  {
		public NpcPlayer():base(){	
			FrameTimerManager.getInstance().remove(frameScript);
		}

		public override bool CanBeAttacked(){
			return false;
		}

		public override void dispose ()
		{
			base.dispose ();
			LoadManager.getInstance().removeResource(UrlManager.ModelPath(data.srcCid, data.category));
		}
	}
}
