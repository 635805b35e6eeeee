/*
 * Keeps one CoolDownVO per id and advances them all from a single shared frame timer that runs
 * only while some cooldown is left. Starting, clearing and each tick push the id, percent, time
 * left and total to every registered listener.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// Runs the item cooldowns by id, one step a second, and tells every registered ICoolDown
	/// the progress in percent, the seconds left and the total.
	/// </summary>
	public class CoolManager
	{
		private List<ICoolDown> listeners = new List<ICoolDown>();
		private Dictionary<string, CoolDownVO> cools = new Dictionary<string, CoolDownVO>();
		private bool ticking;

		public void registerCoolDown(ICoolDown listener)
		{
			if (!listeners.Contains(listener)) listeners.Add(listener);
		}

		public void startCoolDown(string id, int remainTime, int type = 1, int totalTime = 0)
		{
			CoolDownVO vo = new CoolDownVO();
			vo.id = id;
			// With no total given, remainTime is the whole span: remainTime 30 with totalTime 60
			// gives elapsed 30 and percent 50, while remainTime 30 alone gives elapsed 0 and
			// percent 0.
			vo.totalTime = totalTime > 0 ? totalTime : remainTime;
			vo.elapsedTime = vo.totalTime - remainTime;
			vo.percent = vo.totalTime > 0 ? vo.elapsedTime * 100 / vo.totalTime : 100;
			cools[id] = vo;
			notify(vo);
			// The flag keeps a second start from adding onSecond to the timer again.
			if (!ticking) {
				ticking = true;
				FrameTimerManager.getTimer("default").add(FrameTimer.DEFAULT_FRAME_RATE, 0, onSecond);
			}
		}

		public void clearCoolByID(string id)
		{
			CoolDownVO vo;
			if (!cools.TryGetValue(id, out vo)) return;
			cools.Remove(id);
			vo.elapsedTime = vo.totalTime;
			vo.percent = 100;
			notify(vo);
		}

		private void onSecond()
		{
			// A copy, because finished entries leave the dictionary inside the loop.
			List<CoolDownVO> list = new List<CoolDownVO>(cools.Values);
			foreach (CoolDownVO vo in list) {
				vo.elapsedTime++;
				if (vo.elapsedTime >= vo.totalTime) {
					vo.elapsedTime = vo.totalTime;
					cools.Remove(vo.id);
				}
				vo.percent = vo.totalTime > 0 ? vo.elapsedTime * 100 / vo.totalTime : 100;
				notify(vo);
			}
			if (cools.Count == 0) {
				ticking = false;
				FrameTimerManager.getTimer("default").remove(onSecond);
			}
		}

		private void notify(CoolDownVO vo)
		{
			foreach (ICoolDown listener in listeners.ToArray())
				listener.notifyCooling(vo.id, vo.percent, vo.totalTime - vo.elapsedTime, vo.totalTime);
		}
	}
}
