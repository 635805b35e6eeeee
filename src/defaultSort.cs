/*
 * Two comparers for ProtoMailInfo lists. Both put the newer mail_time first and, when times are
 * equal, the larger mail_id first. The second one first groups by has_attach, putting higher
 * values ahead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Proto;

/// <summary>
/// mail 排序器.根据时间来排序
/// </summary>
public class defaultSort : IComparer<ProtoMailInfo>
{
	#region IComparer[ProtoMailInfo]

	public int Compare(ProtoMailInfo x, ProtoMailInfo y)
	{
		//在时间相同的情况下按照id排序.(最近的数据id最大)
		if (y.mail_time == x.mail_time)
		{
			return y.mail_id.CompareTo(x.mail_id);
		}
		return y.mail_time.CompareTo(x.mail_time);
	}

	#endregion
}

/// <summary>
/// mail 排序器.根据时间来排序
/// </summary>
public class defaultSortHaveRead : IComparer<ProtoMailInfo>
{
	#region IComparer[ProtoMailInfo]

	public int Compare(ProtoMailInfo x, ProtoMailInfo y)
	{
		//如果是查看已领取的,插入第一层级查询,
		//在时间相同的情况下按照id排序.(最近的数据id最大)
		if (y.has_attach == x.has_attach)
		{
			if (y.mail_time == x.mail_time)
			{
				return y.mail_id.CompareTo(x.mail_id);
			}
			return y.mail_time.CompareTo(x.mail_time);
		}
		// Example: x with has_attach 1 and y with 0 gives 0.CompareTo(1) = -1, so x sorts ahead of
		// y.
		return y.has_attach.CompareTo(x.has_attach);
	}

	#endregion
}
