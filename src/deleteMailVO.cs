/*
 * Request body for deleting mail: a delete type and the ids to delete.
 */
using System.Collections.Generic;
using AssemblyCSharp;

public class deleteMailVO {
	public int del_type;
	public List<long> del_list;

	/// <summary>
	/// The list is created here so callers can add ids directly.
	/// </summary>
	public deleteMailVO ()
	{
 		this.del_list = new List<long>();
	}
}
