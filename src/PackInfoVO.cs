/*
 * Holds item count, slot index, pack type and bind, each zero by default.
 */
using AssemblyCSharp;


public class PackInfoVO
{
	public int counts = 0;
	public int index = 0;
	public int packType = 0;
	public int bind = 0;
}
