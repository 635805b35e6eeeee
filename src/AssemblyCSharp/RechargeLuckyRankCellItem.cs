using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class RechargeLuckyRankCellItem : DragListCell
	{
	}
}
