/*
 * Tool record that adds an integer list, additionalList, which starts empty.
 */
using System.Collections.Generic;

public class InstrumentVO : ToolVO
{
	public List<int> additionalList = new List<int>();
}
